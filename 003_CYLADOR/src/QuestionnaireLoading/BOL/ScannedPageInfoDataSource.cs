/*
 * Bindable list of loaded page information, naming the nested QuestionnairesLoader type by a short
 * alias.
 */
using LoadedPageInfo = CYLADOR.QuestionnaireLoading.BOL.QuestionnairesLoader.LoadedPageInfo;
using System.ComponentModel;
using System.Windows.Forms;

namespace CYLADOR.QuestionnaireLoading.BOL
{
    public class ScannedPageInfoDataSource : BindingList<LoadedPageInfo>
    {
        public ScannedPageInfoDataSource()
        {

        }
    }
}
