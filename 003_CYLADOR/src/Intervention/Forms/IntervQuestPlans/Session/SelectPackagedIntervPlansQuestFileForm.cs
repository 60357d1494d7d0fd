/*
 * A dialog that picks the path of a .spreq requests file and whether the installation package goes
 * with it. The constructor builds the controls and fills in a default path from the session's
 * sent-requests folder in the settings and the given file name. The static opener shows the dialog
 * modally and returns the closed form. Browse replaces the typed path from a save dialog. Ok
 * normalises the path, creates its folder, stores it and closes the dialog. After the dialog
 * returns, callers read SelectedFilePath, which is null unless Ok accepted a path, and
 * IncludeInstallPackage.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Base_Lib;
using SPIROLA_Lib.Intervention.BOL.Session;
using Settings = CYLADOR.SpirolaSettings.Settings;

namespace CYLADOR.Intervention.Forms.IntervQuestPlans.Session
{
    /// <summary>
    /// Asks where a session's requests file (.spreq) is saved for sending: the file path, in the
    /// sent-requests folder of the session's kind of requests unless the user browses elsewhere,
    /// and whether the installer of the program that answers it is copied beside it.
    /// </summary>
    public class SelectPackagedIntervPlansQuestFileForm : Base_Lib.UserControls.FormBase
    {
        protected string _selectedFilePath;

        private TextBox textBoxFilePath;
        private CheckBox checkBoxIncludeInstallPackage;

        protected SelectPackagedIntervPlansQuestFileForm(AbstrIntervPlanQuestSessionManager sessionManager, string defaultFileName)
        {
            string folder;
            // Workplace-safety and healthy-workenv plan requests each have their own sent folder
            // in the settings. Every other kind of request falls back to the sent-questionnaires
            // folder.
            if (sessionManager.SessionRequestsType == SessionRequestsType.IntervPlans_WorkplaceSafety)
                folder = Settings.CurrSettings.SentWorkplaceSafetyRequestsFolder;
            else if (sessionManager.SessionRequestsType == SessionRequestsType.IntervPlans_HealthyWorkenv)
                folder = Settings.CurrSettings.SentHealthyLifestyleRequestsFolder;
            else
                folder = Settings.CurrSettings.SentQuestionnairesFolder;

            Text = "Save " + SPIROLA_Lib.Intervention.BOL.Session.SessionRequestsTexts.GetText(sessionManager.SessionRequestsType,
                HelperFunctions.TextFormat.Normal, true, false) + " for sending";
            ClientSize = new Size(520, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            BackColor = Base_Lib.Styles.ControlStyles.DefaultBackroundColor;

            textBoxFilePath = new TextBox { Location = new Point(10, 12), Size = new Size(410, 22),
                Text = Path.Combine(folder, Path.ChangeExtension(defaultFileName, "spreq")) };
            Button buttonBrowse = new Button { Text = "Browse...", Location = new Point(428, 10), Size = new Size(82, 26) };
            buttonBrowse.Click += buttonBrowse_Click;
            checkBoxIncludeInstallPackage = new CheckBox { Text = "Include the installation package", Location = new Point(10, 45), AutoSize = true };
            Button buttonOk = new Button { Text = "Ok", Location = new Point(330, 82), Size = new Size(85, 28) };
            buttonOk.Click += buttonOk_Click;
            Button buttonCancel = new Button { Text = "Cancel", Location = new Point(425, 82), Size = new Size(85, 28) };
            buttonCancel.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { textBoxFilePath, buttonBrowse, checkBoxIncludeInstallPackage, buttonOk, buttonCancel });
        }

        /// <summary>
        /// Shows the dialog; SelectedFilePath is null when it was cancelled.
        /// </summary>
        public static SelectPackagedIntervPlansQuestFileForm OpenSelectPackagedIntervPlansFileForm(AbstrIntervPlanQuestSessionManager sessionManager, string defaultFileName)
        {
            SelectPackagedIntervPlansQuestFileForm form = new SelectPackagedIntervPlansQuestFileForm(sessionManager, defaultFileName);
            // A form shown with ShowDialog is not disposed when it closes, so the caller can still
            // read SelectedFilePath and, through IncludeInstallPackage, the checkbox.
            form.ShowDialog();
            return form;
        }

        public string SelectedFilePath { get { return _selectedFilePath; } }

        public bool IncludeInstallPackage { get { return checkBoxIncludeInstallPackage.Checked; } }

        protected override bool ShouldHideOpeningForm { get { return false; } }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult;
            SaveFileDialog fileDialog = HelperFunctions.ShowSaveFileDialog("Save the requests for sending",
                Path.GetDirectoryName(textBoxFilePath.Text), Path.GetFileName(textBoxFilePath.Text),
                HelperFunctions.FileDialogFilter.SPIROLARequestFiles, true, out dialogResult);
            // The save dialog opens on the folder and file name currently typed. The text box
            // changes only when the user confirms that dialog.
            if (dialogResult == DialogResult.OK)
                textBoxFilePath.Text = fileDialog.FileName;
        }

        /// <summary>
        /// A path without a file name is not taken; the .spreq extension is added when missing
        /// and the folder is created when it does not exist.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            string filePath = textBoxFilePath.Text.Trim();
            // A blank entry, or one ending in a separator such as "C:\Requests\", has no file
            // name. The click is then ignored and the dialog stays open.
            if (Path.GetFileName(filePath) == string.Empty)
                return;
            // The extension check ignores case, so "a.SPREQ" is kept as it is, while "a.txt"
            // becomes "a.txt.spreq".
            if (!string.Equals(Path.GetExtension(filePath), ".spreq", StringComparison.OrdinalIgnoreCase))
                filePath += ".spreq";
            // GetFullPath resolves a relative entry against the current directory before its
            // folder is taken. CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
            // The path is set only here, so it stays null when the user cancels or closes the
            // window.
            _selectedFilePath = filePath;
            Close();
        }
    }
}
