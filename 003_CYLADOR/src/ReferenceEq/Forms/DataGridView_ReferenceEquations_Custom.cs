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
    }
}
