/*
 * A serializable holder for a single IntervQuestionnaire. QuestionnaireDao creates it, passes it
 * to its select, insert and update routine, and afterwards writes the last-modified date, the
 * created date on insert, and the dirty flag back onto the wrapped object.
 */
using System;
namespace CYLADOR.RemovedClasses.QuestFixedSchema.BOL
{
    [Serializable]
    public class Questionnaire
    {
        #region Private Attributes

        private SPIROLA_Lib.Intervention.BOL.Questionnaires.IntervQuestionnaire _intervQuestionnaire;
        #endregion

        #region Constructors

        /// <summary>
        /// The reference is stored as given. QuestionnaireDao dereferences IntervQuestionnaire
        /// directly, so a null here fails there.
        /// </summary>
        public Questionnaire(SPIROLA_Lib.Intervention.BOL.Questionnaires.IntervQuestionnaire intervQuestionnaire)
        {
            _intervQuestionnaire = intervQuestionnaire;
        }
        #endregion

        public SPIROLA_Lib.Intervention.BOL.Questionnaires.IntervQuestionnaire IntervQuestionnaire
        {
            get { return _intervQuestionnaire; }
            set { _intervQuestionnaire = value; }
        }
    }
}
