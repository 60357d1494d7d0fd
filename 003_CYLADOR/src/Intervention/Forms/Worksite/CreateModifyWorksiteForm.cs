/*
 * Dialog for creating or editing one worksite. The static opener builds the form with a mode flag
 * and a worksite object, shows it modally and returns it so the caller can read DialogResult. The
 * worksite's name and description are written back only when Ok passes validation, which needs a
 * non-blank trimmed name that no other worksite uses.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using Base_Lib.UserControls;
using SPIROLA_Lib.Worksite;

namespace CYLADOR.Intervention.Forms.Worksite
{
    public partial class CreateModifyWorksiteForm : FormBase
    {
       #region Construction And Destruction

       #region Private vars

        protected bool _isCreateWorksiteOperation;
        /// <summary>
        /// The worksite passed in by the caller; a successful Ok overwrites its name and
        /// description directly.
        /// </summary>
        protected SPIROLA_Lib.Worksite.Worksite _modifiedWorksite;

       #endregion // Private vars

        /// <summary>
        /// Protected, so outside derived classes the form is obtained through
        /// OpenCreateModifyWorksiteForm.
        /// </summary>
        protected CreateModifyWorksiteForm(
            bool isCreateWorksiteOperation,
            SPIROLA_Lib.Worksite.Worksite worksite)
            : base()
        {
            InitializeComponent();
            _isCreateWorksiteOperation = isCreateWorksiteOperation;
            _modifiedWorksite = worksite;
            InitControlsAtRuntime();
        } // CreateModifyWorksiteForm()

        protected void InitControlsAtRuntime()
        {
            // DialogResult starts as Cancel, so closing the dialog any way other than a valid Ok
            // reports Cancel.
            DialogResult = DialogResult.Cancel;
            if (_isCreateWorksiteOperation)
            {
                groupBox_CreateModifyWorksite.Text = "New Worksite";
                button_Ok.Text = "Create";
            }
            else // !_isCreateWorksiteOperation
            {
                groupBox_CreateModifyWorksite.Text = "Worksite";
                button_Ok.Text = "Modify";
            } // if (_isCreateWorksiteOperation) else

            this.textBox_WorksiteName.Text = _modifiedWorksite.WorksiteName;
            this.textBox_WorksiteDescription.Text = _modifiedWorksite.WorksiteDescription;
            // Replaces the 15-character name limit set in the designer with 50.
            this.textBox_WorksiteName.MaxLength = 50;
        } // InitControlsAtRuntime()

        #endregion // Construction And Destruction

        #region Properties

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Blocks until the dialog closes; the caller checks the returned form's DialogResult to
        /// know whether the worksite was changed.
        /// </summary>
        public static CreateModifyWorksiteForm OpenCreateModifyWorksiteForm(
            bool isCreateWorksiteOperation,
            SPIROLA_Lib.Worksite.Worksite worksite)
        {
            CreateModifyWorksiteForm changePasswordDialog;
            changePasswordDialog = new CreateModifyWorksiteForm(isCreateWorksiteOperation, worksite);
            changePasswordDialog.ShowDialog();
            return changePasswordDialog;
        } // OpenCreateModifyWorksiteForm(bool isCreateWorksiteOperation, SPIROLA_Lib.Worksite.Worksite worksite)

        #region Virtual methods

        protected override bool ShouldHideOpeningForm
        {
            get
            {
                return true;
            }
        } // ShouldHideOpeningForm


        #endregion // Virtual methods

        #endregion // Methods

        #region Event handlers

        private void button_Ok_Click(object sender, EventArgs e)
        {
            // On invalid input a warning is shown and the dialog stays open, so the user can
            // correct the name.
            if (CheckWorksiteValidity())
            {
                // everything is OK the user can change the worksite props.
                _modifiedWorksite.WorksiteName = this.textBox_WorksiteName.Text;
                _modifiedWorksite.WorksiteDescription = this.textBox_WorksiteDescription.Text;
                DialogResult = DialogResult.OK;
                Close();
            } // if (CheckWorksiteValidity())
        } // button_Ok_Click(object sender, EventArgs e)

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        } // button_Cancel_Click(object sender, EventArgs e)

        #endregion //  Event handlers

        public bool CheckWorksiteValidity()
        {
            StringBuilder eMess = new StringBuilder(2 * 1000); // approximate string length required.
            // The name is trimmed before checking, so input such as "  A1 " is looked up as "A1",
            // and a name of only spaces counts as empty.
            string wsName = this.textBox_WorksiteName.Text == null ? string.Empty : this.textBox_WorksiteName.Text.Trim();
            if (wsName == string.Empty)
            {
                eMess.Append("Worksite name cannot be empty!");
            }
            else // if (wsName == string.Empty)
            {
                List<SPIROLA_Lib.Worksite.Worksite> wsList = SPIROLA_Lib.Worksite.Worksite.Worksites.FindWorksitesByName(wsName);
                // A match is a conflict unless it is the single worksite being edited, so keeping
                // a worksite's own name passes; two or more matches always fail.
                if (wsList.Count > 1 || (wsList.Count == 1 && wsList[0] != _modifiedWorksite))
                {
                    eMess.Append("There already exists worksite with worksite name:");
                    eMess.Append(wsName);
                    eMess.Append("!");
                    eMess.Append(System.Environment.NewLine);
                    eMess.Append("Please specify different name for the worksite.");
                } // if there already exists worksite with parsedWorksiteName
            } // // if (wsName == string.Empty) ... else

            if (eMess.Length > 0)
            {
                CustomMessageBox.Show(eMess.ToString(), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            } // if (eMess.Length > 0)

            return true;
        } // CheckWorksiteValidity()
    }
}
