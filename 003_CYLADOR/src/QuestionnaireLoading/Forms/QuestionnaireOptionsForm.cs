/*
 * Shows a dialog for choosing the questionnaire circles-check mode, with a panel describing the
 * chosen mode, and writes the choice into the current settings when Ok is pressed. The static
 * opener builds the form and shows it modally. The constructor fills the combo box from the enum,
 * and each selection change rebuilds the description text. Ok stores the selected value, shows a
 * message and closes. Exit closes without storing anything.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Base_Lib.UserControls;
using System.Windows;
using CYLADOR.QuestionnaireLoading.BOL;

namespace CYLADOR.QuestionnaireLoading.Forms
{
    public partial class QuestionnaireOptionsForm : FormBase
    {
        #region Protected parameters

        protected bool _tempDisableEvents = false;

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        protected QuestionnaireOptionsForm()
        {
            InitializeComponent();
            // This must run after InitializeComponent, because the combo box and label it touches
            // are created there.
            InitControlsAtRunTime();           
        }
        #endregion

        #region Methods
        /// <summary>
        /// Initializes the controls at runtime.
        /// </summary>
        protected void InitControlsAtRunTime()
        {
            // The current setting is passed boxed as Enum, so the combo box gets both the enum
            // type and the stored value.
            comboBox_QuestCirclesCheckMode.InitItemsFromEnum((Enum)SpirolaSettings.Settings.CurrSettings.QuestOptions.CirclesCheckMode);

            // Top-left alignment starts the multi-line description at the top of the label, which
            // fills the panel.
            label_CirclesCheckModeDescription.TextAlign = ContentAlignment.TopLeft;
        }

        protected void OnCircleCheckModeSelected()
        {
            // This cast only works while the combo box items come from CirclesCheckModeEnum, as
            // InitControlsAtRunTime sets them up.
            var selectedMode = (SpirolaSettings.Settings.QuestionnaireOptions.CirclesCheckModeEnum)comboBox_QuestCirclesCheckMode.GetSelectedEnumValue();

            var sb = new StringBuilder(1000);

            // The leading newline adds a blank line above the description inside the bordered
            // panel.
            sb.Append(Environment.NewLine);

            // Only CirclesFirmlyFilled gets the poor-quality text, and any other enum value falls
            // through to the good-quality text.
            if (selectedMode == SpirolaSettings.Settings.QuestionnaireOptions.CirclesCheckModeEnum.CirclesFirmlyFilled)
            {
                sb.Append("   Use this option, if some questionnaires are printed using poor quality printers, or scanned using poor quality scanners.");
                sb.Append(Environment.NewLine);
                sb.Append(Environment.NewLine);
                sb.Append("   Note: When poor quality printers and/or scanners are used, then the circles should be firmly filled, so that SPIROLA processes the data correctly.");
            }
            else
            {
                sb.Append("   Use this option, if questionnaires are printed using good quality printers, and are scanned using good quality scanners.");
                sb.Append(Environment.NewLine);
                sb.Append(Environment.NewLine);
                sb.Append("   Note: When good quality printers and scanners are used, and this option is selected, SPIROLA can properly process the data when the circles are either firmly filled (recommended) or crossed out.");
            }

            // This replaces the designer's "N/A" placeholder.
            label_CirclesCheckModeDescription.Text = sb.ToString();
        }

        #region Properties

        protected override bool ShouldHideOpeningForm
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region Event handlers

        private void comboBox_QuestCirclesCheckMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnCircleCheckModeSelected();
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            // The selection is written into the shared current settings object.
            SpirolaSettings.Settings.CurrSettings.QuestOptions.CirclesCheckMode = (SpirolaSettings.Settings.QuestionnaireOptions.CirclesCheckModeEnum)comboBox_QuestCirclesCheckMode.GetSelectedEnumValue();


            CustomMessageBox.Show("The changes to questionnaire settings will take effect after the questionnaires are loaded next time.", "Settings changed...");

            Close();

        }



        private void button_Exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void QuestionnaireOptionsForm_Load(object sender, EventArgs e)
        {

        }

        #endregion

        #endregion

        #region Static methods
        /// <summary>
        /// Opens the Questionnaire Settings form.
        /// </summary>
        public static void OpenQuestionnaireSettingsForm()
        {
            // The constructor is protected, so code outside the class hierarchy opens the form
            // only through this method.
            QuestionnaireOptionsForm form = new QuestionnaireOptionsForm();

            // ShowDialog blocks the caller until Ok or Exit closes the form.
            form.ShowDialog();
        }
        #endregion
    }
}
