using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Base_Lib.UserControls;
using CYLADOR.SpirolaSettings;
using SPIROLA_Lib.Worksite;

namespace CYLADOR.Intervention.Forms.Worksite
{
    public partial class WorksitesForm : FormBase
    {
        /// <summary>
        /// Worksites are loaded from the database before the list box is bound to its data source.
        /// A failed load calls ThrowNoErrorMessageException.
        /// </summary>
        protected WorksitesForm(
            Boolean shouldHideOpeningForm, 
            IEnumerable<IWorksitesListUser> workitesListUsers) 
            : base(shouldHideOpeningForm)
        {
            InitializeComponent();

            if (!WorksitesDAO.LoadWorksites(Settings.CurrSettings.AdminDBConnectionOptions))
            {
                Base_Lib.ExceptionHandling.ExceptionProcessor.ThrowNoErrorMessageException();
            }

            _worksitesListUsers = workitesListUsers;

            InitControlsAtRuntime();
        }

        /// <summary>
        /// Returns null if construction threw. Otherwise it returns the form after the modal dialog
        /// has closed. Exceptions from the constructor and from ShowDialog are both handed to
        /// ProcessException and not rethrown.
        /// </summary>
        public static WorksitesForm OpenWorksitesForm(Boolean shouldHideOpeningForm, IEnumerable<IWorksitesListUser> workitesListUsers)
        {
            WorksitesForm form = null;

            try
            {
                form = new WorksitesForm(shouldHideOpeningForm, workitesListUsers);

                form.ShowDialog();
            }
            catch (Exception ex)
            {
                Base_Lib.ExceptionHandling.ExceptionProcessor.ProcessException(ex, false);
            }

            return form;
        }
        
        protected void InitControlsAtRuntime()
        {
            // Set data source for worksites list box.
            _worksitesDataSource = new WorksitesDataSource(false);
            listBox_Worksites.DataSource = _worksitesDataSource;
        }

        protected override bool ShouldHideOpeningForm
        {
            get { return false; }
        }

        #region Event handlers

        /// <summary>
        /// A selection index of -1, including after the last worksite is deleted, disables Edit and
        /// Delete.
        /// </summary>
        private void listBox_Worksites_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBox_Worksites.SelectedIndex >= 0)
            {
                // Allow to modify and delete worksite.
                button_ModifyWorksite.Enabled = true;
                button_DeleteWorksite.Enabled = true;
            }
            else
            {
                // Disable modify and delete worksite controls.
                button_ModifyWorksite.Enabled = false;
                button_DeleteWorksite.Enabled = false;
            }
        }

        /// <summary>
        /// Add, Edit and Delete share this handler and are told apart by sender. Even after a
        /// cancel or a failed database call, the list is rebound and every list user is notified.
        /// </summary>
        private void button_AddModifyDeleteWorksite_Click(object sender, EventArgs e)
        {
            // Get selected list box item:
            int selIndex = listBox_Worksites.SelectedIndex;
            // Keeps the current selection when the dialog is cancelled or the database call fails.
            int selectedWorksiteIndex = selIndex;

            CreateModifyWorksiteForm form;

            if (sender == button_AddWorksite)
            {
                // Instantiate a new worksite.
                SPIROLA_Lib.Worksite.Worksite worksite = new SPIROLA_Lib.Worksite.Worksite();

                // Open modify worksite form.
                form = CreateModifyWorksiteForm.OpenCreateModifyWorksiteForm(isCreateWorksiteOperation: true, worksite: worksite);

                // The worksite enters the in-memory list only if the user confirms and the insert
                // succeeds. IndexOf takes the worksite id, not the object.
                if (form.DialogResult == DialogResult.OK)
                {
                    if (WorksitesDAO.InsertModifyDeleteWorksite(Settings.CurrSettings.AdminDBConnectionOptions,
                        worksite, WorksitesDAO.OperationType.Insert))
                    {
                        // Worksite successfully added.
                        SPIROLA_Lib.Worksite.Worksite.Worksites.Add(worksite);
                        
                        // Index of worksite with this id on the list.
                        selectedWorksiteIndex = SPIROLA_Lib.Worksite.Worksite.Worksites.IndexOf(worksite.WorksiteId);
                    }
                }
            }
            else
            {
                // Delete or edit worksite.
                if (selIndex < 0)
                {
                    return;
                }
                
                // The list box index is used directly as an index into Worksite.Worksites, so the
                // data source must show them in the same order.
                SPIROLA_Lib.Worksite.Worksite worksite = SPIROLA_Lib.Worksite.Worksite.Worksites.GetItemAt(selIndex);

                if (sender == button_DeleteWorksite)
                {
                    DialogResult result = CustomMessageBox.Show(
                        String.Format(
                            "Are you sure you want to delete the selected worksite?{0}" +
                            "Note, if you delete this worksite, the worksite field will be set to empty " +
                            "for all requests, which are intended for this worksite!",
                            System.Environment.NewLine),
                        "Deleting worksite...",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);

                    if (result == DialogResult.Yes)
                    {
                        // Delete worksite.
                        if (WorksitesDAO.InsertModifyDeleteWorksite(Settings.CurrSettings.AdminDBConnectionOptions,
                            worksite, WorksitesDAO.OperationType.Delete))
                        {
                            // Worksite successfully deleted.
                            SPIROLA_Lib.Worksite.Worksite.Worksites.RemoveAt(selIndex);

                            // Select another list item:
                            if (SPIROLA_Lib.Worksite.Worksite.Worksites.Count == 0)
                            {
                                selectedWorksiteIndex = -1;
                            }
                            else if (selIndex > 0)
                            {
                                // For example, deleting index 3 selects 2. Deleting index 0
                                // selects the new first item, and an emptied list gives -1.
                                selectedWorksiteIndex = selIndex - 1;
                            }
                            else
                            {
                                selectedWorksiteIndex = 0;
                            }

                            CustomMessageBox.Show(
                                String.Format("Worksite was successfuly deleted!"),
                                "Worksite deleted",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                        }
                    }
                }
                else
                {
                    // Open modify worksite form.
                    form = CreateModifyWorksiteForm.OpenCreateModifyWorksiteForm(isCreateWorksiteOperation: false, worksite: worksite);

                    if (form.DialogResult == DialogResult.OK)
                    {
                        // Modify worksite.
                        if (WorksitesDAO.InsertModifyDeleteWorksite(Settings.CurrSettings.AdminDBConnectionOptions,
                            worksite, WorksitesDAO.OperationType.Modify))
                        {
                            // Worksite successfully updated. Insert it into the list in a right order:
                            SPIROLA_Lib.Worksite.Worksite.Worksites.RemoveAt(selIndex);

                            // The edited worksite may land at a new position, so its index is
                            // found again by id.
                            SPIROLA_Lib.Worksite.Worksite.Worksites.Add(worksite);

                            // Index of worksite with this id on the list.
                            selectedWorksiteIndex = SPIROLA_Lib.Worksite.Worksite.Worksites.IndexOf(worksite.WorksiteId);
                        }
                    }
                }
            }

            // Reset list box's data source to refresh values.
            listBox_Worksites.DataSource = null;
            // Assigning the same object again would not refresh the list box, so DataSource is
            // cleared first.
            listBox_Worksites.DataSource = _worksitesDataSource;

            // Select the item on the list.
            listBox_Worksites.SelectedIndex = selectedWorksiteIndex;

            // Call methods on each worksite list user.
            foreach (IWorksitesListUser user in _worksitesListUsers)
            {
                // Users are notified after every click here, whether or not anything changed.
                user.WorksitesModified();
            }
        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        //---------------------------- Interfaces for whoever is in need of updating worksite list ---------------------------

        #region Worksite list user
        /// <summary>
        /// Interface to be implemented by forms which need to know when a new worksite is added.
        /// </summary>
        public interface IWorksitesListUser
        {
            /// <summary>
            /// Method with which worksite list updating will notify the caller
            /// that it is associated with the worksite list and needs to know
            /// about updates, if any should occur.
            /// </summary>
            void WorksitesModified();
        }
        #endregion

        #region Private data members

        /// <summary>
        /// Components container for the form.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Must not be null, because it is enumerated after every add, edit or delete.
        /// </summary>
        protected System.Collections.Generic.IEnumerable<IWorksitesListUser> _worksitesListUsers;

        protected WorksitesDataSource _worksitesDataSource;
        
        #endregion
    }
}
