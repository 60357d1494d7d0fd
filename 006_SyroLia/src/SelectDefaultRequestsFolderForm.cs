/*
 * Lets the user view and change the default folder for assessment request files, kept in
 * Settings.CurrSettings.RequestsDatabaseFolderPath. The constructor copies the current setting
 * into a read-only text box, and the browse button replaces it with a folder picked in a
 * FolderBrowserDialog. Ok writes the text back and persists it, while Exit closes without saving.
 */
using System;
using System.Windows.Forms;

namespace SyroLia
{
    public partial class SelectDefaultRequestsFolderForm : Base_Lib.UserControls.FormBase
    {
        //***********************************************************************
        public SelectDefaultRequestsFolderForm()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which creates the text box.
            InitControlsAtRuntime();
        }

        //***********************************************************************
        public new void InitControlsAtRuntime()
        {
            this.textBox_DefaultFolderForRequestsFiles.Text = Settings.CurrSettings.RequestsDatabaseFolderPath;
        }

        //***********************************************************************
        protected override bool ShouldHideOpeningForm
        {
            get { return false; }
        }

        //***********************************************************************
        private void button_Ok_Click(object sender, EventArgs e)
        {
            Settings.CurrSettings.RequestsDatabaseFolderPath = (this.textBox_DefaultFolderForRequestsFiles.Text);
            // The in-memory setting is changed first, then saved, so the saved configuration holds
            // the new path.
            Settings.CurrSettings.SaveSettingsToAppConfig();
            this.Close();
        }

        //***********************************************************************
        private void button_SelectDefaultFolderForRequestsFiles_Click(object sender, EventArgs e) 
        {
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            DialogResult folderDialogResult  = folderDialog.ShowDialog();
            // A cancelled dialog or empty selection keeps the previous text, so a later Ok saves
            // the unchanged folder.
            if ((folderDialogResult == DialogResult.OK) && !string.IsNullOrEmpty(folderDialog.SelectedPath))
            {
                this.textBox_DefaultFolderForRequestsFiles.Text = folderDialog.SelectedPath;
            }
        }

        //***********************************************************************
        private void button_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
