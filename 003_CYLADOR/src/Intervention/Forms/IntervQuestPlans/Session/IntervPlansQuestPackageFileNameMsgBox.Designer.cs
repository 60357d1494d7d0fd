using System.IO;
using TextFormat = Base_Lib.HelperFunctions.TextFormat;

namespace CYLADOR.Intervention.Forms.IntervQuestPlans.Session
{
    partial class IntervPlansQuestPackageFileNameMsgBox
    {
        private System.ComponentModel.IContainer components = null;

        private Base_Lib.UserControls.NorvovikButton button_Ok;
        private Base_Lib.UserControls.NorvovikGroupBox groupBox_Main;
        private Base_Lib.UserControls.NorvovikSingleLineTextBox textBox_IntervPlansQuestPackageFileName;
        private Base_Lib.UserControls.NorvovikButton button_Cancel;

        protected string _defaultNameForNewFiles;
        protected string _currDirectory;
        private CYLADOR.Intervention.BOL.IntervQuestPlans.Session.IntervPlanQuestSessionManager _intervPlanQuestSessionManager;

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_Ok = new Base_Lib.UserControls.NorvovikButton();
            this.groupBox_Main = new Base_Lib.UserControls.NorvovikGroupBox();
            this.textBox_IntervPlansQuestPackageFileName = new Base_Lib.UserControls.NorvovikSingleLineTextBox();
            this.button_Cancel = new Base_Lib.UserControls.NorvovikButton();
            this.groupBox_Main.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_Ok
            // 
            this.button_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Ok.Location = new System.Drawing.Point(290, 68);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(92, 30);
            this.button_Ok.TabIndex = 0;
            this.button_Ok.Text = "Ok";
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // groupBox_Main
            // 
            this.groupBox_Main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Main.Controls.Add(this.textBox_IntervPlansQuestPackageFileName);
            this.groupBox_Main.Location = new System.Drawing.Point(6, 4);
            this.groupBox_Main.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox_Main.Name = "groupBox_Main";
            this.groupBox_Main.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox_Main.Size = new System.Drawing.Size(472, 60);
            this.groupBox_Main.TabIndex = 1;
            this.groupBox_Main.TabStop = false;
            this.groupBox_Main.Text = "New file name";
            // 
            // textBox_IntervPlansQuestPackageFileName
            // 
            this.textBox_IntervPlansQuestPackageFileName.Location = new System.Drawing.Point(4, 30);
            this.textBox_IntervPlansQuestPackageFileName.Name = "textBox_IntervPlansQuestPackageFileName";
            this.textBox_IntervPlansQuestPackageFileName.Size = new System.Drawing.Size(464, 24);
            this.textBox_IntervPlansQuestPackageFileName.TabIndex = 1;
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.Location = new System.Drawing.Point(386, 68);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(92, 30);
            this.button_Cancel.TabIndex = 2;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // IntervPlansQuestPackageFileNameMsgBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(486, 103);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.groupBox_Main);
            this.Controls.Add(this.button_Ok);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(502, 141);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(502, 141);
            this.Name = "IntervPlansQuestPackageFileNameMsgBox";
            this.Text = "New File for [Replaced_Text]";
            this.groupBox_Main.ResumeLayout(false);
            this.groupBox_Main.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }

    public partial class IntervPlansQuestPackageFileNameMsgBox : Base_Lib.UserControls.FormBase
    {
        protected string _fileName;
        public string FileName { get { return _fileName; } }

        protected IntervPlansQuestPackageFileNameMsgBox(CYLADOR.Intervention.BOL.IntervQuestPlans.Session.IntervPlanQuestSessionManager intervPlanQuestSessionManager, string defaultNameForNewFiles)
        {
            InitializeComponent();

            _intervPlanQuestSessionManager = intervPlanQuestSessionManager;
            _defaultNameForNewFiles = defaultNameForNewFiles;

            InitControlsAtRuntime();
        }

        public static IntervPlansQuestPackageFileNameMsgBox OpenIntervPlansQuestPackageFileNameMsgBox(CYLADOR.Intervention.BOL.IntervQuestPlans.Session.IntervPlanQuestSessionManager intervPlanQuestSessionManager, string defaultNameForNewFiles)
        {
            IntervPlansQuestPackageFileNameMsgBox msgbox = new IntervPlansQuestPackageFileNameMsgBox(intervPlanQuestSessionManager, defaultNameForNewFiles);
            msgbox.ShowDialog();

            return msgbox;
        }

        public void InitControlsAtRuntime()
        {
            string tmpStrToReplace = "[Replaced_Text]";

            if (_intervPlanQuestSessionManager.SessionRequestsType == SPIROLA_Lib.Intervention.BOL.Session.SessionRequestsType.WorkplaceSafety)
            {
                _currDirectory = CYLADOR.SpirolaSettings.Settings.CurrSettings.SentWorkplaceSafetyRequestsFolder;
            }
            else if (_intervPlanQuestSessionManager.SessionRequestsType == SPIROLA_Lib.Intervention.BOL.Session.SessionRequestsType.HealthyLifestyle)
            {
                _currDirectory = CYLADOR.SpirolaSettings.Settings.CurrSettings.SentHealthyLifestyleRequestsFolder;
            }
            else if (_intervPlanQuestSessionManager.SessionRequestsType == SPIROLA_Lib.Intervention.BOL.Session.SessionRequestsType.Questionnaires)
            {
                _currDirectory = CYLADOR.SpirolaSettings.Settings.CurrSettings.SentQuestionnairesFolder;
            }

            this.Text = this.Text.Replace(tmpStrToReplace, SPIROLA_Lib.Intervention.BOL.Session.SessionRequestsTexts.GetText(_intervPlanQuestSessionManager.SessionRequestsType, TextFormat.NameOfPluralItems, true, false));
            textBox_IntervPlansQuestPackageFileName.Text = _defaultNameForNewFiles;
        }

        protected override bool ShouldHideOpeningForm
        {
            get { return false; }
        }

        private void button_Cancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void button_Ok_Click(object sender, System.EventArgs e)
        {
            string fileName = textBox_IntervPlansQuestPackageFileName.Text.Trim();
            if (fileName == string.Empty)
            {
                return;
            }

            if (fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                Base_Lib.UserControls.CustomMessageBox.Show
                            (
                                 string.Format("The file name '{0}' contains invalid characters, please specify different file name!", fileName),
                                 "Warning",
                                 System.Windows.Forms.MessageBoxButtons.OK,
                                 System.Windows.Forms.MessageBoxIcon.Warning
                            );

                return;
            }

            string extension = Path.GetExtension(fileName);
            if (extension != ".spreq")
            {
                fileName = string.Format("{0}.{1}", fileName, "spreq");
            }

            string fileFullName = Path.Combine(_currDirectory, fileName);
            FileInfo fileInfo = new FileInfo(fileFullName);
            if (fileInfo.Exists)
            {
                Base_Lib.UserControls.CustomMessageBox.Show
                            (
                                 string.Format("The file '{0}' already exists in directory '{1}', please specify different file name!", fileName, _currDirectory),
                                 "Warning",
                                 System.Windows.Forms.MessageBoxButtons.OK,
                                 System.Windows.Forms.MessageBoxIcon.Warning
                            );

                return;
            }

            _fileName = fileName;
            this.Close();
        }
    }
}
