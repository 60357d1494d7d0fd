/*
 * Holds loaded questionnaire records in a BindingList, so bound controls see additions and
 * removals, and finds a record by its Id.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Base_Lib.ExceptionHandling;
using Base_Lib.UserControls;
using Base_Lib.DB;
using Base_Lib.Collections;

using SPIROLA_Lib.Settings;

using SpirolaDataProviderBase.DB;

namespace CYLADOR.QuestionnaireLoading.BOL
{
    public class ScannedQuestInfoDataSource : BindingList<QuestionnairesLoader.LoadedQuestInfo>
    {
        public ScannedQuestInfoDataSource()
        {   }

        /// <summary>
        /// Linear scan in list order; returns the first record whose Id matches, or null when none
        /// does, including on an empty list.
        /// </summary>
        public QuestionnairesLoader.LoadedQuestInfo FindLoadedQuestInfo(long loadedQuestId)
        {
            foreach(QuestionnairesLoader.LoadedQuestInfo loadedQuestInfoIter in this)
            {
                if(loadedQuestInfoIter.Id == loadedQuestId)
                {
                    return loadedQuestInfoIter;
                }
            }

            return null;
        }
    }
}
