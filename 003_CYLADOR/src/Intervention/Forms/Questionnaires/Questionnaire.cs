/*
 * Walks a participant through a paged respiratory-health questionnaire and saves the answers as
 * one record tied to an intervention. Counter holds the current page index, from 0 to 15. Load,
 * Previous and Next change Counter and call ShowHideQuestionPanel, which shows the tab page whose
 * Tag matches Counter and asks ShowHideControlsOnSelectedTabPage to reveal that page's follow-up
 * panel only when its lead answer is Yes. Answer changes re-run the same panel check, so the
 * follow-up panels track answers as they are given. On save, LoadQuestionnaireFromControls copies
 * the control values into a model and clears follow-up answers whose lead answer is not Yes.
 * QuestionnaireDao.Insert then stores the model, and the form closes only if that succeeds.
 */
#region

using System;
using System.Windows.Forms;
using CYLADOR.Intervention.DAL;
using CYLADOR.Intervention.Forms.Questionnaires.UserControls;
using CYLADOR.Intervention.Questionnaires;
using CYLADOR.Library;
using CYLADOR.SpirometryData;
using CYLADOR.UserControls;

#endregion

namespace CYLADOR.Intervention.Forms.Questionnaires
{
    /// <summary>
    ///   This form is used to enter a single participant's questionnaire data.
    /// </summary>
    public partial class Questionnaire : FormBase
    {
        /// <summary>
        /// The intervention id is stored here without any check. A value of zero or less is only
        /// rejected later, when the InterventionId getter is first read, which happens while
        /// saving.
        /// </summary>
        public Questionnaire(ParticipantInfo participantInfo, int interventionId)
        {
            _participantInfo = participantInfo;
            InterventionId = interventionId;

            InitializeComponent();
        }

        /// <summary>
        /// Wraps _interventionId so that an unset or invalid id fails loudly when it is used rather
        /// than being written to a record.
        /// </summary>
        public int InterventionId
        {
            get
            {
                // If the form was built with an id of 0 or less, it opens and can be filled in
                // normally. It throws only when LoadQuestionnaireFromControls reads this property
                // during save.
                if (_interventionId <= 0)
                {
                    throw new Exception("Intervention Id not set.");
                }
                return _interventionId;
            }
            set { _interventionId = value; }
        }

        /// <summary>
        /// Zero-based index of the page now shown, compared against each TabPage's Tag. The setter
        /// does not enforce the 0 to 15 range. Only the Previous and Next handlers keep Counter
        /// inside it.
        /// </summary>
        public int Counter
        {
            get { return _counter; }
            set { _counter = value; }
        }

        /// <summary>
        /// Pages are switched by toggling Visible on each tab page, not by selecting a tab. Every
        /// TabPage in tabControlQuestions needs an integer Tag, or int.Parse throws. Child controls
        /// that are not tab pages are skipped.
        /// </summary>
        private void ShowHideQuestionPanel()
        {
            foreach (Control control in tabControlQuestions.Controls)
            {
                if (!(control is TabPage))
                {
                    continue;
                }

                // For example, when Counter is 3, the page tagged "3" is shown and every other
                // page is hidden.
                if (int.Parse(control.Tag.ToString()) == Counter)
                {
                    // The follow-up panel is refreshed before the page becomes visible, so the
                    // page appears already in its correct state.
                    ShowHideControlsOnSelectedTabPage();
                    control.Visible = true;
                }
                else
                {
                    control.Visible = false;
                }
            }
        }

        /// <summary>
        ///   Runs when the questionnaire control is loaded.
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void Questionnaire_Load(object sender, EventArgs e)
        {
            // Loading always starts on the first page. Previous is disabled because 0 > 0 is
            // false, and Next is enabled because 0 < 15.
            Counter = 0;

            btnPrevious.Enabled = (Counter > 0);
            // Page 15 is the last index, which gives sixteen pages numbered 0 to 15. The same
            // limit appears in both navigation handlers.
            btnNext.Enabled = (Counter < 15);

            ShowHideQuestionPanel();
            Refresh();
        }

        /// <summary>
        ///   The exit button was clicked, close the form.
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        ///   The save button was clicked, save the questionnaire to the database.
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Only OK continues. Cancel returns before any model is built or any database call is
            // made.
            DialogResult answer =
                MessageBox.Show("Do you want to save this questionnaire?",
                                "SPIROLA - Questionnaire", MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

            if (DialogResult.Cancel == answer)
            {
                return;
            }

            // Insert reports success as a bool. On false, the form stays open with its entries
            // intact so the user can try again.
            var questionnaire = LoadQuestionnaireFromControls();
            if (QuestionnaireDao.Insert(questionnaire))
            {
                MessageBox.Show("Questionnaire successfully saved.");
                Close();
            }
            else
            {
                MessageBox.Show("Failed to save the questionnaire to the database.");
            }
        }

        /// <summary>
        ///   Loads a questionnaire model object based on the data from the controls.
        /// </summary>
        /// <returns></returns>
        private CYLADOR.Intervention.Questionnaires.Questionnaire LoadQuestionnaireFromControls()
        {
            // The model type is fully qualified because this form class is also named
            // Questionnaire.
            var q = new CYLADOR.Intervention.Questionnaires.Questionnaire();
            q.HadAsthma = rbtnsHaveAsthma.SelectedValue;
            // Follow-up answers are copied only when the lead answer is Yes; otherwise they are
            // set to Undefined. If a user answers Yes, fills in the follow-ups, then switches to
            // No, the hidden values are discarded instead of saved.
            if (q.HadAsthma == YesNoValue.Yes)
            {
                q.DiagnosedByDoctor = rbtnsDiagnosedByDoctor.SelectedValue;
                q.StillHaveAsthma = rbtnsStillHaveAsthma.SelectedValue;
                q.PrescribedAasthmaMedication = rbtnsPrescribedAsthmaMedication.SelectedValue;
                q.UseAsthmaInhaler = rbtnsUseAsthmaInhaler.SelectedValue;
            }
            else
            {
                q.DiagnosedByDoctor = YesNoValue.Undefined;
                q.StillHaveAsthma = YesNoValue.Undefined;
                q.PrescribedAasthmaMedication = YesNoValue.Undefined;
                q.UseAsthmaInhaler = YesNoValue.Undefined;
            }
            q.HaveCough = rbtnsHadCough.SelectedValue;
            if (q.HaveCough == YesNoValue.Yes)
            {
                q.HaveCoughMostDays = rbtnsHaveCoughMostDays.SelectedValue;
                // Year counts are taken from numeric text boxes. When the lead answer is not Yes,
                // they are stored as null, not as zero.
                q.HaveCoughYears = numText_NumHaveCoughYears.NumericValue;
            }
            else
            {
                q.HaveCoughMostDays = YesNoValue.Undefined;
                q.HaveCoughYears = null;
            }
            q.BroughtUpPhlegm = rbtnsBroughtUpPhlegm.SelectedValue;
            q.BroughtUpPhlegmInMorning = rbtnsBroughtUpPhlegmInMorning.SelectedValue;
            // Phlegm follow-ups apply when either phlegm question is Yes. This matches the special
            // case for panelPhlegmSub in ShowHideControlsOnSelectedTabPage.
            if ((q.BroughtUpPhlegm == YesNoValue.Yes) ||
                (q.BroughtUpPhlegmInMorning == YesNoValue.Yes))
            {
                q.BroughtUpPhlegmMostDays = rbtnsBroughtUpPhlegmMostDays.SelectedValue;
                q.BroughtUpPhlegmYears = numText_NumBroughtUpPhlegmYears.NumericValue;
            }
            else
            {
                q.BroughtUpPhlegmMostDays = YesNoValue.Undefined;
                q.BroughtUpPhlegmYears = null;
            }
            q.ShortnessOfBreath = rbtnsShortnessOfBreath.SelectedValue;
            if (q.ShortnessOfBreath == YesNoValue.Yes)
            {
                q.WalkSlow = rbtnsWalkSlowerThanPeople.SelectedValue;
                q.StopForBreath = rbtnsStopForBreath.SelectedValue;
            }
            else
            {
                q.WalkSlow = YesNoValue.Undefined;
                q.StopForBreath = YesNoValue.Undefined;
            }
            q.ChestWheezing = rbtnsSoundWheezing.SelectedValue;
            if (q.ChestWheezing == YesNoValue.Yes)
            {
                q.PersistentWheezing = rbtnsPersistentWheezing.SelectedValue;
            }
            else
            {
                q.PersistentWheezing = YesNoValue.Undefined;
            }
            q.ExposureAtWork = rbtnsConditionsAtWork.SelectedValue;
            if (q.ExposureAtWork == YesNoValue.Yes)
            {
                // The free-text explanation is kept only when work exposure is Yes; otherwise an
                // empty string is stored.
                q.ExposureAtWorkComment = txtConditionsAtWork.Text;
            }
            else
            {
                q.ExposureAtWorkComment = string.Empty;
            }
            // The lung-condition answers and the free-text other disease are copied as they are,
            // with no lead question controlling them.
            q.LungProblem = rbtnsLungProblem.SelectedValue;
            q.Asbestosis = rbtnsAsbestosis.SelectedValue;
            q.Pneumonia = rbtnsPneumonia.SelectedValue;
            q.ChronicObstructivePulmonary = rbtnsPulmonary.SelectedValue;
            q.Tuberculosis = rbtnsTuberculosis.SelectedValue;
            q.Silicosis = rbtnsSilicosis.SelectedValue;
            q.Pneumoconiosis = rbtnsPneumoconiosis.SelectedValue;
            q.LungCancer = rbtnsLungCancer.SelectedValue;
            q.ChestInjury = rbtnsChestInjury.SelectedValue;
            q.ChestSurgery = rbtnsChestSurgery.SelectedValue;
            q.OthersDisease = txtLungDiseaseOther.Text;
            q.TreatmentLungProblem = rbtnsPillsForProblem.SelectedValue;

            // The treatment description is kept only when treatment is Yes; otherwise it is stored
            // as an empty string.
            if (q.TreatmentLungProblem == YesNoValue.Yes)
            {
                q.TreatmentLungProblemComment = txtPillsForProblem.Text;
            }
            else
            {
                q.TreatmentLungProblemComment = "";
            }
            q.ExposedMineralDusts = rbtnsRegularlyExposed.SelectedValue;
            if (q.ExposedMineralDusts == YesNoValue.Yes)
            {
                // Mineral dust details follow the same pattern: the kind and the years are
                // recorded only under Yes. Otherwise they become Undefined and null.
                q.CurrentlyExposedKindOfDust = rbtnsKindOfDust.SelectedValue;
                q.KindOfDustYearsExposed = numText_NumYearsExposed.NumericValue;
            }
            else
            {
                q.CurrentlyExposedKindOfDust = YesNoValue.Undefined;
                q.KindOfDustYearsExposed = null;
            }

            q.ExposedOrganicDust = rbtnsOrganicDust.SelectedValue;
            if (q.ExposedOrganicDust == YesNoValue.Yes)
            {
                q.CurrentlyExposedOrganicDust = rbtnsKindOrganicDust.SelectedValue;
                q.KindOfOrganicDustYearsExposed = numText_NumYearsKindOrganicDust.NumericValue;
            }
            else
            {
                q.CurrentlyExposedOrganicDust = YesNoValue.Undefined;
                q.KindOfOrganicDustYearsExposed = null;
            }
            q.ChemicalFumes = rbtnsExposedToChemicalFumes.SelectedValue;
            if (q.ChemicalFumes == YesNoValue.Yes)
            {
                q.CurrentlyExposedChemicalFumes = rbtnsCurrentlyExposedToChemicalFumes.SelectedValue;
                q.ChemicalFumesYearsExposed = numText_NumExposedChemical.NumericValue;
            }
            else
            {
                q.CurrentlyExposedChemicalFumes = YesNoValue.Undefined;
                q.ChemicalFumesYearsExposed = null;
            }
            q.DoneWelding = rbtnsWelding.SelectedValue;
            if (q.DoneWelding == YesNoValue.Yes)
            {
                q.DoingWelding = rbtnsDoingWelding.SelectedValue;
                q.DoneWeldingYears = numText_NumYearsWelding.NumericValue;
            }
            else
            {
                q.DoingWelding = YesNoValue.Undefined;
                q.DoneWeldingYears = null;
            }
            q.WorkedInFoundry = rbtnsWorkFoundry.SelectedValue;
            if (q.WorkedInFoundry == YesNoValue.Yes)
            {
                q.WorkedInFoundryYears = numText_NumYearsFoundry.NumericValue;
            }
            else
            {
                q.WorkedInFoundryYears = null;
            }
            q.CurrentJob = txtCurrentJob.Text;
            q.ExposedGasesAtWork = rbtnsCurrentlyExposed.SelectedValue;
            if (q.ExposedGasesAtWork == YesNoValue.Yes)
            {
                q.WearRespiratorAtWork = rbtnsWearRespirator.SelectedValue;
                q.RespiratorProgramAtWork = rbtnsSafetyProgram.SelectedValue;
                q.ParticipateProgram = rbtnsParticipateProgram.SelectedValue;
                // The safety-program comment is copied only when current exposure is Yes. In every
                // other case it is saved as an empty string.
                q.ParticipateProgramComment = txtJobSafetyComment.Text;
            }
            else
            {
                q.WearRespiratorAtWork = YesNoValue.Undefined;
                q.RespiratorProgramAtWork = YesNoValue.Undefined;
                q.ParticipateProgram = YesNoValue.Undefined;
                q.ParticipateProgramComment = "";
            }
            q.SmokedCigarettes = rbtnsSmokedCigarettes.SelectedValue;
            // Smoking answers are gated at two levels. The quit age is recorded only when the
            // person has smoked and does not smoke now. For example, smoked Yes and currently No
            // stores the quit age, while currently Yes stores null.
            if (q.SmokedCigarettes == YesNoValue.Yes)
            {
                q.AgeStartedSmokingCigarettes = numText_AgeWhenStartedSmoking.NumericValue;
                q.CurrentlySmokeCigarettes = rbtnsCurrentlySmoke.SelectedValue;
                if (q.CurrentlySmokeCigarettes == YesNoValue.No)
                {
                    q.AgeQuitSmokingCigarettes = numText_AgeWhenQuitSmoking.NumericValue;
                }
                else
                {
                    q.AgeQuitSmokingCigarettes = null;
                }
                q.YearsSmoked = numText_NumYearsSmoked.NumericValue;
                q.CigarettesPerDay = numText_NumSmokedPerDay.NumericValue;
                q.SmokingCessationProgram = rbtnsSmokeCessation.SelectedValue;
            }
            else
            {
                q.AgeStartedSmokingCigarettes = null;
                q.CurrentlySmokeCigarettes = YesNoValue.Undefined;
                q.AgeQuitSmokingCigarettes = null;
                q.YearsSmoked = null;
                q.CigarettesPerDay = null;
                q.SmokingCessationProgram = YesNoValue.Undefined;
            }
            // Both timestamps take the local time at the moment the model is built, so a new
            // record starts with identical added and modified dates.
            q.DateAdded = DateTime.Now;
            q.DateLastModified = DateTime.Now;
            // Reading InterventionId here throws if the id is 0 or less. The error therefore
            // surfaces inside btnSave_Click after the confirmation and before the insert.
            q.InterventionId = InterventionId;

            return q;
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            // The guard keeps Counter at 0 or above. The button states are then recomputed, so
            // Previous becomes disabled on the first page.
            if (Counter > 0)
            {
                Counter -= 1;
            }
            btnPrevious.Enabled = (Counter > 0);
            btnNext.Enabled = (Counter < 15);
            ShowHideQuestionPanel();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // The guard stops Counter at 15. Next is disabled once the last page is reached.
            if (Counter < 15)
            {
                Counter += 1;
            }
            btnPrevious.Enabled = (Counter > 0);
            btnNext.Enabled = (Counter < 15);
            ShowHideQuestionPanel();
        }

        /// <summary>
        /// Any change of a yes/no answer re-evaluates only the follow-up panel of the page
        /// currently shown.
        /// </summary>
        private void yesNoUnknownRadioButtons_ValueChangedEvent(
            YesNoUnknownRadioButtons yesNoUnknownRadioButtons)
        {
            ShowHideControlsOnSelectedTabPage();
        }

        /// <summary>
        ///   Shows or hides any sub-questions on the selected tab page.
        /// </summary>
        protected void ShowHideControlsOnSelectedTabPage()
        {
            // Only some pages have a lead question. Pages 5 to 8 and page 15 match no branch, so
            // panel stays null and nothing is changed.
            Panel panel = null;
            YesNoUnknownRadioButtons rbtns = null;

            if (Counter == 0)
            {
                rbtns = rbtnsHaveAsthma;
                panel = panelAsthmaSub;
            }
            else if (Counter == 1)
            {
                rbtns = rbtnsHadCough;
                panel = panelCoughSub;
            }
            else if (Counter == 2)
            {
                // Page 2 names only the morning-phlegm question here. The panelPhlegmSub check
                // below replaces that with a test of both phlegm questions.
                rbtns = rbtnsBroughtUpPhlegmInMorning;
                panel = panelPhlegmSub;
            }
            else if (Counter == 3)
            {
                rbtns = rbtnsShortnessOfBreath;
                panel = panelShortnessOfBreathSub;
            }
            else if (Counter == 4)
            {
                rbtns = rbtnsSoundWheezing;
                panel = panelWheezingSub;
            }
            else if (Counter == 9)
            {
                rbtns = rbtnsRegularlyExposed;
                panel = panelMineralDustSub;
            }
            else if (Counter == 10)
            {
                rbtns = rbtnsOrganicDust;
                panel = panelOrganicDustSub;
            }
            else if (Counter == 11)
            {
                rbtns = rbtnsExposedToChemicalFumes;
                panel = panelChemicalFumesSub;
            }
            else if (Counter == 12)
            {
                rbtns = rbtnsWelding;
                panel = panelWeldingSub;
            }
            else if (Counter == 13)
            {
                rbtns = rbtnsWorkFoundry;
                panel = panelFoundrySub;
            }
            else if (Counter == 14)
            {
                rbtns = rbtnsCurrentlyExposed;
                panel = panelCurrentJobSub;
            }

            if (panel != null)
            {
                if (panel == panelPhlegmSub)
                {
                    // The phlegm panel is shown when either phlegm answer is Yes, which keeps it
                    // in step with the save logic.
                    panel.Visible =
                        (rbtnsBroughtUpPhlegm.SelectedValue == YesNoValue.Yes) ||
                        (rbtnsBroughtUpPhlegmInMorning.SelectedValue == YesNoValue.Yes);
                }
                else
                {
                    // Any selected value other than Yes hides the panel, including when no answer
                    // has been chosen.
                    panel.Visible = (rbtns.SelectedValue == YesNoValue.Yes);
                }
            }
        }

        /// <summary>
        /// Returns the open Summary form found through OpenForms.GetOpenForm.
        /// </summary>
        protected override Form OpeningForm
        {
            get { return OpenForms.GetOpenForm(typeof (Summary)); }
        }
    }
}
