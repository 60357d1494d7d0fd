using System.Collections.Generic;
using System.Windows.Forms;

namespace CYLADOR.ReferenceEq.Forms
{
    /// <summary>
    /// Grid that shows and edits the custom reference equations of one race. Its column names are
    /// also the attribute names under which ReferenceEquations_Custom saves the coefficients.
    /// </summary>
    public class DataGridView_ReferenceEquations_Custom : DataGridView
    {
        public enum ColumnNames
        {
            Intercept,
            Age,
            Age_2,
            AgeHeight,
            Height,
            Height_2,
            Height_3,
            SSE
        }

        /// <summary>
        /// One row per equation (sex and test type) of the given races; the coefficient columns
        /// edit the equations' parameters directly.
        /// </summary>
        public void InitializeDataGridView(RefEquationsForRace[] refEquationsForRaces)
        {
            List<ReferenceEquationParameters> equations = new List<ReferenceEquationParameters>();
            foreach (RefEquationsForRace refEquationsForRace in refEquationsForRaces)
                equations.AddRange(refEquationsForRace.Equations);

            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            Columns.Clear();
            foreach (string property in new string[] { "RaceToStr", "SexToStr", "TestTypeToStr" })
                AddColumn(property, property.Replace("ToStr", string.Empty), true);
            foreach (ColumnNames columnName in System.Enum.GetValues(typeof(ColumnNames)))
                AddColumn(columnName.ToString(), columnName.ToString(), false);

            DataSource = equations;
        }

        protected void AddColumn(string propertyName, string headerText, bool readOnly)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.Name = propertyName;
            column.DataPropertyName = propertyName;
            column.HeaderText = headerText;
            column.ReadOnly = readOnly;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            Columns.Add(column);
        }

        /// <summary>
        /// Shows the first equation that is not valid, with its errors, and returns false; true when all are.
        /// </summary>
        public bool ValidateEquations()
        {
            EndEdit();
            foreach (DataGridViewRow row in Rows)
            {
                ReferenceEquationParameters equation = (ReferenceEquationParameters)row.DataBoundItem;
                string errorMessage;
                if (!equation.CheckIfEquationIsValid(out errorMessage))
                {
                    CurrentCell = row.Cells[0];
                    MessageBox.Show(string.Format("{0}, {1}, {2}:\n{3}", equation.RaceToStr, equation.SexToStr, equation.TestTypeToStr, errorMessage),
                        "Custom Reference Equations", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }
    }
}
