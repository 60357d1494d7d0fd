/*
 * Drives CategorySchemaDesignerForm through its named controls. Each Ok click fills the title and
 * distance boxes and presses the button, while a timer closes any message box it opens. The first
 * test expects a blank title, a zero distance and a non-numeric distance to be refused, and a
 * trimmed title with distance 12 to be added under Workplace. The second test sends raw mouse
 * events to the value-type grid and checks that the first ticked type is kept and saved.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CYLADOR.Intervention;
using CYLADOR.Intervention.Forms.InterventionPlans;
using CYLADOR.Intervention.InterventionPlans;
using Xunit;

[Collection("Program settings")]
public class CategorySchemaDesignerFormTests
{
    /// <summary>Clicks Ok with the given title and distance; returns the message boxes it showed (closed at once).</summary>
    static List<string> ClickOk(CategorySchemaDesignerForm designer, string title, string distFromCategoryAbove)
    {
        // Controls.Find searches nested children because its second argument is true; the name is
        // spelled as the form spells it.
        designer.Controls.Find("textBoxCategoyTitle", true)[0].Text = title;
        designer.Controls.Find("textBoxDistFromCategoryAbove", true)[0].Text = distFromCategoryAbove;
        var messages = new List<string>();
        // A Windows Forms timer ticks on the UI thread. A message box's modal loop keeps pumping
        // messages, so Tick fires while PerformClick is still blocked in it.
        var timer = new Timer { Interval = 50 };
        timer.Tick += delegate
        {
            // OpenForms is copied into a list first, because closing a form changes the collection
            // during the loop.
            foreach (Form form in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
                if (form != designer && !(form is CategorySchemaDesignerForm) && form.Visible)
                {
                    // Only the form's type name is recorded; callers check just whether any
                    // message box appeared.
                    messages.Add(form.GetType().Name);
                    form.Close();
                }
        };
        timer.Start();
        ((Button)designer.Controls.Find("buttonOk", true)[0]).PerformClick();
        // Stopping the timer after the click returns keeps it from closing windows opened by later
        // steps.
        timer.Stop();
        return messages;
    }

    [Fact]
    public void TheDesignerRejectsAnEmptyTitleAndANonPositiveDistanceAndAddsAValidCategory()
    {
        var schema = new IntervPlanSchema();
        var root = (IntervPlanCategorySchema)schema.RootCategorySchema;
        var workplace = new IntervPlanCategorySchema(root, "Workplace", CustomDataTypes.TEXT_SINGLE_LINE_DATATYPE);
        root.AddSubcategory(workplace);
        var container = new IntervPlanDetailsContainer();
        container.LoadPlanSchema(schema, null);
        container.InitOnContainerFormOpened(-1);
        var designer = new CategorySchemaDesignerForm(container);
        var newCategory = new IntervPlanCategorySchema(workplace, "", (CustomDataType)null);
        designer.InitFromCategorySchema(newCategory);
        Assert.True(designer.IsNewCategorySchema);
        designer.Show();

        // A whitespace-only title counts as empty, and nothing is added to Workplace.
        Assert.NotEmpty(ClickOk(designer, "   ", ""));
        Assert.Equal(0, workplace.NumOfSubcategories);

        Assert.NotEmpty(ClickOk(designer, "Ventilation", "0"));
        Assert.NotEmpty(ClickOk(designer, "Ventilation", "abc"));
        Assert.Equal(0, workplace.NumOfSubcategories);

        // Trailing spaces are trimmed. The category is placed under Workplace (level 1), so it
        // lands at level 2.
        Assert.Empty(ClickOk(designer, "Ventilation  ", "12"));
        Assert.Equal(1, workplace.NumOfSubcategories);
        Assert.Same(newCategory, workplace[0]);
        Assert.Equal("Ventilation", newCategory.Title);
        Assert.Equal(12, newCategory.DistanceFromCategoyAbove);
        Assert.Equal(2, newCategory.Level);
    }

    /// <summary>Presses and releases the left mouse button on the grid's cell, as a click there does.</summary>
    static void ClickCell(DataGridView grid, int columnIndex, int rowIndex)
    {
        // Aiming at the cell's centre needs the grid laid out on screen, so designer.Show() must
        // run before this.
        System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(columnIndex, rowIndex, false);
        var args = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
        // The protected handlers are reached by reflection and called in the order a real left
        // click raises them.
        foreach (string handler in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
            typeof(DataGridView).GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(grid, new object[] { args });
    }

    [Fact]
    public void AValueTypeTickedWithOneClickStaysSelectedWhenAnotherCellIsClicked_AndIsSaved()
    {
        var schema = new IntervPlanSchema();
        var root = (IntervPlanCategorySchema)schema.RootCategorySchema;
        var workplace = new IntervPlanCategorySchema(root, "Workplace", (CustomDataType)null);
        root.AddSubcategory(workplace);
        var container = new IntervPlanDetailsContainer();
        container.LoadPlanSchema(schema, null);
        container.InitOnContainerFormOpened(-1);
        var designer = new CategorySchemaDesignerForm(container);
        designer.InitFromCategorySchema(workplace);
        designer.Show();
        var grid = (DataGridView)designer.Controls.Find("dataGridViewCategoryValueDataType", true)[0];
        // Column 1 holds the type's display name; row 0's name is kept to compare with the label
        // and the saved type.
        object firstType = grid.Rows[0].Cells[1].Value;

        // First tick row 0, then click a cell in another row; the selection must stay on row 0's
        // type.
        ClickCell(grid, 0, 0);
        ClickCell(grid, 1, 2);

        Assert.Equal(firstType, designer.Controls.Find("labelSelectedValueType_Value", true)[0].Text);
        Assert.Empty(ClickOk(designer, "Workplace", "30"));
        Assert.Equal(firstType, workplace.ValueDataType.DisplayName);
    }
}
