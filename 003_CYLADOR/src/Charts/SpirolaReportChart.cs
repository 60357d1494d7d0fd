/*
 * Base for report charts that keeps the database info and the current participant. Setting
 * ChartStateObject on a non-group chart also moves the shared CurrParticipantStatistics to that
 * participant when it points elsewhere.
 */
using System.Windows.Forms;
using Base_Lib.Charts;
using CYLADOR.SpirometryData;

namespace CYLADOR.Charts
{
    public abstract class SpirolaReportChart : ReportChart, SpirolaChart
    {
     

        #region ChartsData private members

        protected SpirometryDBInfo _spirometryDBInfo;
        protected ParticipantInfo _currParticipantInfo;

        #endregion      
        #region Constructor

        public SpirolaReportChart(ChartsManager chartsManager, Panel reportPanelContainerPanel, SpirometryDBInfo spirometryDBInfo)
            : base(chartsManager, reportPanelContainerPanel)
        {
            _spirometryDBInfo = spirometryDBInfo;
        }

        #endregion

        #region "Override" Chart's data property

        /// <summary>
        /// The getter returns _currParticipantInfo rather than the base value; for group charts the
        /// setter never updates it.
        /// </summary>
        public override object ChartStateObject
        {
            get
            {
                return _currParticipantInfo;
            }
            set
            {
                base.ChartStateObject = value;

                if (!this.IsGroupEvaluationChart)
                {
                    _currParticipantInfo = base.ChartStateObject as ParticipantInfo;
                    // The reference check skips SetParticipantInfo when the statistics already
                    // belong to this participant.
                    if (!ReferenceEquals(ParticipantInfo.CurrParticipantStatistics.CurrParticipantInfo, this._currParticipantInfo))
                    {
                        ParticipantInfo.CurrParticipantStatistics.SetParticipantInfo(this._currParticipantInfo, false);
                    }                    
                }
            }
        }

        #endregion

        #region Helper properties

        /// <summary>
        /// Returns false here, so the setter above binds the participant; a subclass that overrides
        /// this to true skips that binding.
        /// </summary>
        public virtual bool IsGroupEvaluationChart
        {
            get
            {
                return false;
            }
        }            

        #endregion
    }
}
