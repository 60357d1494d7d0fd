/*
 * Modal dialog that searches the current participants list and lets the user select a participant
 * in the main form. On construction it takes the database info from the SpirolaForm instance,
 * fetches the current list, and hands it to the embedded search control. The control's selection
 * event enables Apply only while a participant is selected. Apply passes the selection's
 * Id_Company to the main form and keeps the dialog open; Exit closes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CYLADOR.SpirometryData;
using SPIROLA_Lib.Participant.BOL;
using SPIROLA_Lib.Participant;

namespace CYLADOR.Participant.Forms
{
    public class SearchForParticipantForm : Base_Lib.UserControls.FormBase
    {
        /// <summary>
        /// Taken from the main form during initialisation and used only to fetch the participants
        /// list.
        /// </summary>
        private SpirometryDBInfo _spirometryDBInfo;
        private IContainer components;
        private Base_Lib.UserControls.NorvovikButton button_Apply;
        private Base_Lib.UserControls.NorvovikButton buttonExit;
        private SearchForParticipantsControl searchForParticipantsControl;

        #region  Init

        protected SearchForParticipantForm()
        {
            InitializeComponent();
            InitControlsAtRuntime();
        }

        /// <summary>
        /// Returns nothing; any selection takes effect in the main form while the dialog is open.
        /// </summary>
        public static void OpenSearchForParticipantForm()
        {
            SearchForParticipantForm form = new SearchForParticipantForm();
            form.ShowDialog();
        }

        private void InitControlsAtRuntime()
        {
            SpirolaForm spirolaForm = SpirolaForm.GetInstance();
            _spirometryDBInfo = spirolaForm.SpirometryDBInfo;
            ParticipantsList spirometerParticipantsList = _spirometryDBInfo.GetParticipantsList(SpirometryDBInfo.TypeOfParticipantsList.CurrentParticipantsList);

            searchForParticipantsControl.InitSearchForParticipantsControl(spirometerParticipantsList, null,
                ViewModifyParticipantOptions.None, false, null);
        }

        #endregion

        #region Event handlers

        private void buttonApply_Click(object sender, EventArgs e)
        {
            // Guards the Id_Company access in case Apply is clicked with no selection.
            if (searchForParticipantsControl.SelectedParticipantInfo == null)
            {
                return;
            }

            SpirolaForm spirolaForm = SpirolaForm.GetInstance();
            // The form stays open after applying, so several participants can be selected in turn.
            spirolaForm.SelectParticipantById(searchForParticipantsControl.SelectedParticipantInfo.Id_Company);

        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void searchForParticipantsControl_SelectedParticipantsChangedEvent(SearchForParticipantsControl.SelectedParticipantsChangedEventArgs e)
        {
            // Keeps Apply enabled exactly when the control reports a selected participant.
            button_Apply.Enabled = e.SelectedParticipantInfo == null ? false : true;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchForParticipantForm));
            this.button_Apply = new Base_Lib.UserControls.NorvovikButton();
            this.buttonExit = new Base_Lib.UserControls.NorvovikButton();
            this.searchForParticipantsControl = new CYLADOR.Participant.Forms.SearchForParticipantsControl();
            this.SuspendLayout();
            // 
            // button_Apply
            // 
            this.button_Apply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Apply.Enabled = false;
            this.button_Apply.Location = new System.Drawing.Point(427, 403);
            this.button_Apply.Name = "button_Apply";
            this.button_Apply.Size = new System.Drawing.Size(104, 30);
            this.button_Apply.TabIndex = 1;
            this.button_Apply.Text = "Apply";
            this.button_Apply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonExit.Location = new System.Drawing.Point(537, 403);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(104, 30);
            this.buttonExit.TabIndex = 2;
            this.buttonExit.Text = "Exit";
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // searchForParticipantsControl
            // 
            this.searchForParticipantsControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.searchForParticipantsControl.Location = new System.Drawing.Point(2, 2);
            this.searchForParticipantsControl.Name = "searchForParticipantsControl";
            this.searchForParticipantsControl.Size = new System.Drawing.Size(645, 396);
            this.searchForParticipantsControl.TabIndex = 0;
            this.searchForParticipantsControl.SelectedParticipantsChangedEvent += new CYLADOR.Participant.Forms.SearchForParticipantsControl.SelectedParticipantsChangedDelegate(this.searchForParticipantsControl_SelectedParticipantsChangedEvent);
            // 
            // SearchForParticipantForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(648, 438);
            this.Controls.Add(this.searchForParticipantsControl);
            this.Controls.Add(this.button_Apply);
            this.Controls.Add(this.buttonExit);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(656, 300);
            this.Name = "SearchForParticipantForm";
            this.Text = "Search for a Participant";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
