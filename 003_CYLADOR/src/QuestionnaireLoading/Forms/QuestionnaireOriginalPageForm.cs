/*
 * Keeps at most one window in a static field. OpenQuestionnaireOriginalPageForm creates it on
 * first use, or again after it has been closed and disposed, then loads the given page and brings
 * the window to the front. CloseQuestionnaireOriginalPageForm closes the window and clears the
 * field.
 */
using System.Drawing;
using System.Windows.Forms;

using Base_Lib.UserControls;
using CYLADOR.QuestionnaireLoading.BOL;

namespace CYLADOR.QuestionnaireLoading.Forms
{
    /// <summary>
    /// A window beside the loading form that shows the whole scanned page whose selections the user
    /// enters. One such window is open at a time.
    /// </summary>
    public class QuestionnaireOriginalPageForm : FormBase
    {
        protected static QuestionnaireOriginalPageForm _questionnaireOriginalPageForm;

        protected QuestPageControl _questPageControl = new QuestPageControl();

        protected QuestionnaireOriginalPageForm()
        {
            Text = "Original page";
            ClientSize = new Size(700, 800);
            StartPosition = FormStartPosition.CenterParent;
            _questPageControl.Dock = DockStyle.Fill;
            // The page is left-aligned and fitted, so its width follows the window as the user
            // resizes it.
            _questPageControl.InitQuestPageControl(QuestPageControl.PagePictureBoxAlignment.Left, true);
            Controls.Add(_questPageControl);
        }

        protected override bool ShouldHideOpeningForm
        {
            get { return false; }
        }

        /// <summary>
        /// This overload only swaps the page and the caption without making the window visible. The
        /// caption reads loadedPageInfo, so it must not be null.
        /// </summary>
        public void Show(QuestionnairesLoader.LoadedPageInfo loadedPageInfo)
        {
            _questPageControl.LoadedPageInfo = loadedPageInfo;
            Text = string.Format("Original page {0} of the PDF file", loadedPageInfo.PageOrderInPDFToStr);
        }

        public static QuestionnaireOriginalPageForm OpenQuestionnaireOriginalPageForm(
            QuestionnairesLoader.LoadedPageInfo loadedPageInfo, Form owner)
        {
            if (_questionnaireOriginalPageForm == null || _questionnaireOriginalPageForm.IsDisposed)
            {
                _questionnaireOriginalPageForm = new QuestionnaireOriginalPageForm();
                // The owner is set only when the window is created, so later calls keep the first
                // owner, above which the window stays.
                _questionnaireOriginalPageForm.Owner = owner;
            }
            _questionnaireOriginalPageForm.Show(loadedPageInfo);
            _questionnaireOriginalPageForm.Show();
            _questionnaireOriginalPageForm.BringToFront();
            return _questionnaireOriginalPageForm;
        }

        public static void CloseQuestionnaireOriginalPageForm()
        {
            if (_questionnaireOriginalPageForm != null && !_questionnaireOriginalPageForm.IsDisposed)
            {
                _questionnaireOriginalPageForm.Close();
            }
            // The field is cleared even when the window was already disposed, so the next open
            // starts from a new window.
            _questionnaireOriginalPageForm = null;
        }
    }
}
