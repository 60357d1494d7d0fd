/*
 * Types a new workplace safety request into the list-of-sessions form the way a user would. It
 * picks a worksite in the new row's worksite cell and a date in its start-date cell, then checks
 * the request bound to that row. A worksite is stored first so the combo has one to offer. Dispose
 * deletes the database file and clears the static Worksite.Worksites list.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Base_Lib.UserControls.GridViews;
using CYLADOR.Intervention.Forms.IntervQuestPlans.Session;
using SPIROLA_Lib.Intervention.BOL.Session;
using SPIROLA_Lib.Worksite;
using Xunit;
using Cols = CYLADOR.Intervention.Forms.IntervQuestPlans.Session.ListOfSessionsForm.DataGridViewDataCols;
using SpirolaSettings = CYLADOR.SpirolaSettings.Settings;

/// <summary>
/// A new request typed into the list of safety assessment requests, as a user does it.
/// </summary>
[Collection("Program settings")]
public class ListOfSessionsFormTests : IDisposable
{
    readonly string _adminDbFilePath = AdminDbFile.CreateAndMakeCurrent();

    public void Dispose()
    {
        File.Delete(_adminDbFilePath);
        Worksite.Worksites.Clear();
    }

    /// <summary>
    /// Subclass that fixes the request type passed to the base constructor.
    /// </summary>
    class SafetyRequestsList : ListOfSessionsForm
    {
        public SafetyRequestsList() : base(SessionRequestsType.IntervPlans_WorkplaceSafety) { }
    }

    [Fact]
    public void TheNewRequestRowTakesAWorksiteAndADatePickedInItsDateCell()
    {
        var worksite = new Worksite(634123456789012346, "Paint shop", "");
        Assert.True(WorksitesDAO.InsertModifyDeleteWorksite(SpirolaSettings.CurrSettings.AdminDBConnectionOptions, worksite, WorksitesDAO.OperationType.Insert));

        using (var form = new SafetyRequestsList())
        {
            form.Show();
            var grid = (DataGridView)form.Controls.Find("dataGridView_ListOfSessions", true)[0];
            // The last row is the grid's row for typing a new entry.
            DataGridViewRow newRow = grid.Rows[grid.Rows.Count - 1];

            grid.CurrentCell = newRow.Cells[(int)Cols.WorksiteId];
            Assert.True(grid.BeginEdit(true));
            ((ComboBox)grid.EditingControl).SelectedIndex = 1;
            Assert.True(grid.EndEdit());

            grid.CurrentCell = newRow.Cells[(int)Cols.IntervPlanQuestDateRangeStart];
            Assert.True(grid.BeginEdit(true));
            var datePicker = Assert.IsType<NorvovikDatePickerGridViewControl>(grid.EditingControl);
            datePicker.Value = new DateTime(2026, 12, 1);
            // The picker's text follows the program's short date format setting.
            Assert.Equal(new DateTime(2026, 12, 1).ToString(SpirolaSettings.CurrSettings.ShortDateFormat), datePicker.Text);
            Assert.True(grid.EndEdit());

            // Both edits must have reached the request object bound to the row.
            var request = (IntervPlanQuestSessionInfo)newRow.DataBoundItem;
            Assert.Equal(worksite.WorksiteId, request.WorksiteId);
            Assert.Equal(new DateTime(2026, 12, 1), request.IntervPlanQuestDateRangeStart);
            Assert.Equal(1, grid.Rows.Count);
        }
    }
}
