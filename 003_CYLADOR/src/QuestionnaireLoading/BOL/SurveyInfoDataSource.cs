using static Base_Lib.UserControls.GridViews.NorvovikAdvancedDataGridView;
using System.ComponentModel;
using System.Windows.Forms;

namespace CYLADOR.QuestionnaireLoading.BOL
{
    /// <summary>
    /// Data source for a list of Survey Info objects.
    /// </summary>
    public class SurveyInfoDataSource : AdvancedBindingList<SurveyInfo>
    {

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public SurveyInfoDataSource()
            : base(
                "Name",
                ListSortDirection.Ascending)
        { }
        #endregion

    }
}
