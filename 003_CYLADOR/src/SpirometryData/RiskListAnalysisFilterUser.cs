using Base_Lib;
using SPIROLA_Lib;

namespace CYLADOR.SpirometryData
{
    /// <summary>
    /// Receives filter events. Initialization should stay light; per-participant setup belongs in
    /// OnNewParticipantToBeAddedToFilter, which is called once for each participant added.
    /// </summary>
    public interface RiskListAnalysisFilterUser
    {
        /// <summary>
        /// If a RiskListAnalysis filter is being initialized then the user of the filter should do itself much not much in this method.
        /// Setting participants etc. is better done when RiskListAnalysisFilter.OnNewParticipantToBeAddedToFilter is called.
        /// </summary>
        void OnRiskListAnalysisFilterInitialize();

        /// <summary>
        /// Called when a new participant is added to the filter.
        /// </summary>
        void OnNewParticipantToBeAddedToFilter(ParticipantInfo participantInfo);
    }
}
