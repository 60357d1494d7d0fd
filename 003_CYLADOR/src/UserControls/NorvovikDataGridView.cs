/*
 * A grid that takes fonts, colors, alignment and row height from a DataGridViewStyles set and
 * paints 1-based row numbers at the left of each row. InitializeDataGridView stores its options in
 * the fields and applies them to the cell styles once, so changing the properties afterwards
 * restyles nothing until it is called again. OnRowPostPaint reads ShowRowNumbers and the cells
 * font on every paint, so changes to those show on the next repaint.
 */
using System.Windows.Forms;
using System.Globalization;
using System.Drawing;
using CYLADOR;
using CYLADOR.Library;
using Base_Lib.Styles;
using CYLADOR.SpirolaSettings;

namespace CYLADOR.UserControls
{
    class NorvovikDataGridView : DataGridView
    {
        protected bool _useAlternateRows = false;
        protected bool _showRowNumbers = true;
        protected bool _wrapColTitles = true;
        /// <summary>
        /// Used when InitializeDataGridView is never called, in which case row numbers are still
        /// drawn with this style's cell font.
        /// </summary>
        protected DataGridViewStyles _dataGridViewStyle = Settings.ControlStyles.DefaultDataGridViewStyles;

        public NorvovikDataGridView()
        {
        }

        public void InitializeDataGridView(bool showRowNumbers, bool useAlternateRows, bool wrapColTitles, DataGridViewStyles dataGridViewStyle)
        {
            this._showRowNumbers = showRowNumbers;
            this._useAlternateRows = useAlternateRows;
            this._wrapColTitles = wrapColTitles;
            this._dataGridViewStyle = dataGridViewStyle;

            this.ColumnHeadersDefaultCellStyle.Font = DataGridViewStyle.ColumnHeadersStyle.Font;
            this.ColumnHeadersDefaultCellStyle.ForeColor = DataGridViewStyle.ColumnHeadersStyle.ForegroundColor;
            this.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            this.RowsDefaultCellStyle.Font = DataGridViewStyle.CellsStyle.Font;
            // The background comes from the shared Settings, not from the passed style.
            this.BackgroundColor = Settings.ControlStyles.DefaultBackroundColor;

            if (this.UseAlternateRows)
            {
                this.RowsDefaultCellStyle.ForeColor = DataGridViewStyle.CellsStyle.ForegroundColor;
                this.RowsDefaultCellStyle.BackColor = DataGridViewStyle.CellsStyle.BackgroundColor;

                this.AlternatingRowsDefaultCellStyle.Font = DataGridViewStyle.AlternativeCellsStyle.Font;
                this.AlternatingRowsDefaultCellStyle.ForeColor = DataGridViewStyle.AlternativeCellsStyle.ForegroundColor;
                this.AlternatingRowsDefaultCellStyle.BackColor = DataGridViewStyle.AlternativeCellsStyle.BackgroundColor;
            }
            else
            {
                // Without alternate rows, every row gets a white background and the alternating
                // style is left untouched.
                this.RowsDefaultCellStyle.ForeColor = DataGridViewStyle.CellsStyle.ForegroundColor;
                this.RowsDefaultCellStyle.BackColor = Color.White;
            }

            this.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.DefaultCellStyle.WrapMode = DataGridViewTriState.False;

            // Only rows added after this point take the template height; rows that already exist
            // keep theirs.
            this.RowTemplate.Height = DataGridViewStyle.RowHeight;

            if (this.WrapColTitles)
            {
                ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            }
            else
            {
                ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
            }

            // AllCells sizes each column to fit both its header and its cell contents.
            this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            // The base painting runs first so that the number is drawn on top of the painted row.
            base.OnRowPostPaint(e);

            if (this.ShowRowNumbers)
            {
                using (SolidBrush b = new SolidBrush(this.RowHeadersDefaultCellStyle.ForeColor))
                {
                    // The number is RowIndex + 1, drawn 10 pixels right of the row's left edge and
                    // 10 pixels above its vertical middle, e.g. RowIndex 0 with top 40 and bottom
                    // 62 draws "1" at y = 51 - 10 = 41.
                    e.Graphics.DrawString((e.RowIndex + 1).ToString(CultureInfo.CurrentUICulture), DataGridViewStyle.CellsStyle.Font, b, e.RowBounds.Left + 10, 0.5F * (e.RowBounds.Top + e.RowBounds.Bottom) - 10);
                }
            }
        }

        public bool ShowRowNumbers { get => _showRowNumbers; set => _showRowNumbers = value; }
        public bool UseAlternateRows { get => _useAlternateRows; set => _useAlternateRows = value; }
        public bool WrapColTitles { get => _wrapColTitles; set => _wrapColTitles = value; }
        public DataGridViewStyles DataGridViewStyle { get => _dataGridViewStyle; }
    }
}
