/*
 * Two DataGridView subclasses that draw one-based row numbers in the row header and apply fonts
 * and colours from a DataGridViewStyles set. The base grid does the styling in
 * InitializeDataGridView and paints the numbers after each row is painted. The abstract advanced
 * grid calls that styling, then rebuilds its columns from NumOfColumns and
 * CreateDataGridViewColumn, and expects an IBindingList data source. Its nested
 * AdvancedBindingList sorts by one named property through ObjectComparer, and the grid's Sort
 * reads that property name and direction back from the data source by reflection.
 * InitializeDataGridView should run before data is bound, because the row header width and styles
 * are set there.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Collections;

using Base_Lib.Styles;
using ControlStyles = Base_Lib.Styles.ControlStyles;
using Base_Lib.ExceptionHandling;
using System.Drawing.Text;

namespace Base_Lib.UserControls.GridViews
{
    [Obsolete("This class is deprecated. Use class NorvovikAdvancedDataGridView instead!")]
    public class NorvovikDataGridView_DEPRICATED : DataGridView
    {
        /// <summary>
        /// Offset added to each painted row number, so a grid showing a later slice of rows can
        /// continue the count; e.g. 100 makes the first row read 101.
        /// </summary>
        protected int _firstRowIndex = 0;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int FirstRowIndex
        {
            get { return _firstRowIndex; }
            set { _firstRowIndex = value; }
        }
        protected Font _rowNumbersFont;
        protected SolidBrush _rowNumbersBrush;
        /// <summary>
        /// Row number text is centred both ways and kept on one line inside the header rectangle.
        /// </summary>
        protected StringFormat _rowNumbersStringFormat=new StringFormat();
        /// <summary>
        /// Reused for every row: OnRowPostPaint overwrites all four fields before each draw.
        /// </summary>
        protected Rectangle _rowNumbersRectangle = new Rectangle();
        protected bool _showRowNumbers = true;
        protected bool _useAlternateRows = false;
        protected bool _wrapColTitles = true;
        protected DataGridViewStyles _dataGridViewStyle = ControlStyles.DefaultDataGridViewStyles;

        public NorvovikDataGridView_DEPRICATED()
        {
            BackColor=SystemColors.Control;
            _rowNumbersStringFormat.Alignment = StringAlignment.Center;
            _rowNumbersStringFormat.LineAlignment = StringAlignment.Center;
            _rowNumbersStringFormat.FormatFlags = StringFormatFlags.NoWrap;
            _rowNumbersBrush = new SolidBrush(this.RowHeadersDefaultCellStyle.ForeColor);
            // Runs while _dataGridViewStyle still holds the default style, and
            // InitializeDataGridView does not replace this font, so row numbers keep the default
            // cell font size.
            _rowNumbersFont = ObjectPools.Fonts.GetFont(DataGridViewStyle.CellsStyle.Font.Size, FontStyle.Regular);
        }

        public virtual void InitializeDataGridView(
            bool showRowNumbers,
            bool useAlternateRows,
            bool wrapColTitles,
            DataGridViewTriState defaultCellStyleWrapMode,
            DataGridViewStyles dataGridViewStyle)
        {
            BackColor=SystemColors.Control;
            this._showRowNumbers=showRowNumbers;
            this._useAlternateRows = useAlternateRows;
            this._wrapColTitles = wrapColTitles;
            this._dataGridViewStyle = dataGridViewStyle;

            if (!_showRowNumbers)
            {
                // A narrow header is kept when numbers are off.
                this.RowHeadersWidth = 4;
            }
            else
            {
                // The header is sized to the measured text "150", which fits up to three digits;
                // the advanced grid re-measures from the row count once data is bound.
                RowHeadersWidth = (int)this.CreateGraphics().MeasureString("150", _rowNumbersFont).Width;
            }

            BackgroundColor = ControlStyles.DefaultBackroundColor;

            ColumnHeadersDefaultCellStyle.Font = DataGridViewStyle.ColumnHeadersStyle.Font;
            ColumnHeadersDefaultCellStyle.ForeColor = DataGridViewStyle.ColumnHeadersStyle.ForegroundColor;
            ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            RowsDefaultCellStyle.Font = DataGridViewStyle.CellsStyle.Font;
            // Without alternate rows the rows get fixed black-on-white colours and the alternate
            // style is left untouched.
            if (UseAlternateRows)
            {
                RowsDefaultCellStyle.ForeColor = DataGridViewStyle.CellsStyle.ForegroundColor;
                RowsDefaultCellStyle.BackColor = DataGridViewStyle.CellsStyle.BackgroundColor;

                AlternatingRowsDefaultCellStyle.Font = DataGridViewStyle.AlternativeCellsStyle.Font;
                AlternatingRowsDefaultCellStyle.ForeColor = DataGridViewStyle.AlternativeCellsStyle.ForegroundColor;
                AlternatingRowsDefaultCellStyle.BackColor = DataGridViewStyle.AlternativeCellsStyle.BackgroundColor;
            }
            else
            {
                RowsDefaultCellStyle.ForeColor = Color.Black;
                RowsDefaultCellStyle.BackColor = Color.White;
            }

            // Selection colours apply in both branches.
            RowsDefaultCellStyle.SelectionForeColor = DataGridViewStyle.SelectedCellsStyle.ForegroundColor;
            RowsDefaultCellStyle.SelectionBackColor = DataGridViewStyle.SelectedCellsStyle.BackgroundColor;

            DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DefaultCellStyle.WrapMode = defaultCellStyleWrapMode;

            RowTemplate.Height = DataGridViewStyle.RowHeight;

            if (WrapColTitles)
            {
                ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
                if (DefaultCellStyle.WrapMode == DataGridViewTriState.True)
                {
                    AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                }
                else
                {
                    AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                }
            }
            else
            {
                ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
                if (DefaultCellStyle.WrapMode == DataGridViewTriState.True)
                {
                    AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
                }
                else
                {
                    AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
                }
            }

            // Columns fit all their cells, header included.
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            ScrollBars = ScrollBars.Both;
        }

        public void SelectRow(int selectedRowInd)
        {
            // An index at or past the row count, or a grid with no columns, leaves the selection
            // unchanged; a negative index only clears it.
            if (selectedRowInd >= Rows.Count || Columns.Count < 1) return;
            ClearSelection();
            if (selectedRowInd >= 0)
            {
                Rows[selectedRowInd].Selected = true;
                // The current cell moves to column 0 of the row, which needs at least one column,
                // hence the column check above.
                CurrentCell = this[0, selectedRowInd];
            }
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            // Numbers are drawn after the base painting so they show over the header background.
            base.OnRowPostPaint(e);

            if (ShowRowNumbers)
            {
                _rowNumbersRectangle.X = e.RowBounds.Left;
                _rowNumbersRectangle.Y = e.RowBounds.Y;
                _rowNumbersRectangle.Width = RowHeadersWidth;
                _rowNumbersRectangle.Height = e.RowBounds.Height;
                // Row index 0 with FirstRowIndex 0 draws "1".
                e.Graphics.DrawString((FirstRowIndex + e.RowIndex + 1).ToString(), _rowNumbersFont, _rowNumbersBrush, _rowNumbersRectangle, _rowNumbersStringFormat);
            }
        }

        public bool ShowRowNumbers
        {
            get { return _showRowNumbers; }
        }

        public bool UseAlternateRows
        {
            get { return _useAlternateRows; }
        }

        public bool WrapColTitles
        {
            get { return _wrapColTitles; }
        }

        public DataGridViewStyles DataGridViewStyle
        {
            get { return _dataGridViewStyle; }
        }
    }

    /// <summary>
    /// Grid with generated, read-only, full-row-select columns bound to an IBindingList; subclasses
    /// set the column count, the columns and the accepted list type.
    /// </summary>
    public abstract class NorvovikAdvancedDataGridView : NorvovikDataGridView_DEPRICATED
    {
        /// <summary>
        /// Orders objects by one property read through reflection, as numbers when both values
        /// parse as double and otherwise as text.
        /// </summary>
        public class ObjectComparer<T> : IComparer<T>
        {
            protected string _sortPropertyName1;
            public string SortPropertyName1
            {
                get { return _sortPropertyName1; }
            }

            protected ListSortDirection _property1_SortOrder;
            public ListSortDirection Property1_SortOrder
            {
                get { return _property1_SortOrder; }
            }

            public ObjectComparer(string sortPropertyName1, ListSortDirection property1_SortOrder)
            {
                _sortPropertyName1 = sortPropertyName1;
                _property1_SortOrder = property1_SortOrder;
            }

            #region IComparer<T> Members

            int IComparer<T>.Compare(T x, T y)
            {
                // The property is looked up on the runtime type of x and read from y as well, so
                // both items are expected to expose it.
                PropertyInfo propInfo = x.GetType().GetProperty(_sortPropertyName1);
                object obj1 = propInfo.GetValue(x, null);
                object obj2 = propInfo.GetValue(y, null);

                // A null value becomes the empty string, which does not parse as a number, so it
                // is ordered by text.
                string str1 = obj1 == null ? string.Empty : obj1.ToString();
                string str2 = obj2 == null ? string.Empty : obj2.ToString();

                double num1, num2;
                // Both must parse to take the numeric path: "10" and "9" compare as 10 > 9,
                // returning 1 ascending and -1 descending, where a text compare would put "10"
                // first.
                if (double.TryParse(str1, out num1) && double.TryParse(str2, out num2))
                {
                    if (num1 == num2) return 0;

                    if (_property1_SortOrder == ListSortDirection.Ascending)
                    {
                        if (num1 < num2) return -1;
                        else return 1;
                    }
                    else
                    {
                        if (num1 < num2) return 1;
                        else return -1;
                    }
                }



                // Text compare is current-culture and case-insensitive, so "apple" and "Apple"
                // return 0.
                int res = StringComparer.CurrentCultureIgnoreCase.Compare(str1, str2);
                if (_property1_SortOrder == ListSortDirection.Ascending) return res;
                else
                {
                    // Descending flips the sign of the result and keeps 0 for equal items.
                    if (res < 0) return 1;
                    return res > 0 ? -1 : 0;
                }
            }

            #endregion
        }

        /// <summary>
        /// Binding list that sorts itself by the single property and direction given at
        /// construction.
        /// </summary>
        public class AdvancedBindingList<T> : BindingList<T>
        {
            protected ObjectComparer<T> _itemsComparer;

            protected string _sortPropertyName1;
            public string SortPropertyName1
            {
                get { return _sortPropertyName1; }
            }

            protected ListSortDirection _property1_SortOrder;
            public ListSortDirection Property1_SortOrder
            {
                get { return _property1_SortOrder; }
            }

            protected PropertyDescriptor _sortPropertyDescr;

            public AdvancedBindingList(string sortPropertyName1, ListSortDirection property1_SortOrder)
            {
                _sortPropertyName1=sortPropertyName1;
                _property1_SortOrder=property1_SortOrder;
                _itemsComparer = new ObjectComparer<T>(sortPropertyName1, property1_SortOrder);
            }

            protected override void  ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
            {
                // Only a sort on the configured property name (case-sensitive match) does
                // anything; the direction argument is not used, the comparer's stored direction
                // decides.
                if (string.Compare(prop.Name, _itemsComparer.SortPropertyName1, false) != 0) return;

                _sortPropertyDescr = prop;
                

                // Sorting works on the underlying List<T> in place; any other Items type leaves
                // the list unsorted.
                List<T> l = this.Items as List<T>;
                if (l == null) return;

                l.Sort(_itemsComparer);
                // Raises a reset so bound controls reload the reordered items.
                this.ResetBindings();
            }

            protected override bool SupportsSortingCore
            {
                get
                {
                    return true;
                }
            }

            protected override ListSortDirection SortDirectionCore
            {
                get
                {
                    return ListSortDirection.Ascending;
                }
            }

            protected override PropertyDescriptor SortPropertyCore
            {
                get
                {
                    return _sortPropertyDescr;
                }
            }

        }

        /// <summary>
        /// Zeros string as long as the widest row number measured so far; starting empty forces the
        /// first bind to measure.
        /// </summary>
        private string _currWidestRowNum = string.Empty;

        public NorvovikAdvancedDataGridView()
        {
        }

        public override void InitializeDataGridView(
            bool showRowNumbers,
            bool useAlternateRows,
            bool wrapColTitles,
            DataGridViewTriState defaultCellStyleWrapMode,
            DataGridViewStyles dataGridViewStyle)
        {
            // Styling runs first so the wrap setting is known when each column header is set up.
            base.InitializeDataGridView(showRowNumbers, useAlternateRows, wrapColTitles, defaultCellStyleWrapMode, dataGridViewStyle);

            AutoGenerateColumns=false;
            SelectionMode=DataGridViewSelectionMode.FullRowSelect;
            MultiSelect=false;

            // Existing columns are dropped, so calling this again rebuilds the grid's columns from
            // scratch.
            this.Columns.Clear();
            // Mono sizes the columns to their cells as each column is added, before the row for new
            // records has a cell for it: that row is left out until all columns are in.
            bool allowUserToAddRows = AllowUserToAddRows;
            AllowUserToAddRows = false;
            for (int i = 0, cnt = NumOfColumns; i < cnt; i++)
            {
                DataGridViewColumn c=CreateDataGridViewColumn(i);
                // Each header cell gets its own wrap mode matching the wrapColTitles argument.
                c.HeaderCell.Style.WrapMode = wrapColTitles ? DataGridViewTriState.True : DataGridViewTriState.False;
                Columns.Add(c);
            }
            AllowUserToAddRows = allowUserToAddRows;
        }

        public abstract IBindingList CreateBindingListDataSource();

        /// <summary>
        /// Works only when the data source exposes SortPropertyName1 and Property1_SortOrder, as
        /// AdvancedBindingList does; other sources are left as they are.
        /// </summary>
        public void Sort()
        {
            if (DataSource == null) return;
            Type t = DataSource.GetType();

            PropertyInfo pi1 = t.GetProperty("SortPropertyName1");
            PropertyInfo pi2 = t.GetProperty("Property1_SortOrder");
            if (pi1 != null && pi2 != null)
            {
                // The sort property name is used as a column name, so a column with exactly that
                // name must exist, as with the "Col_n" columns whose name and data property match.
                DataGridViewColumn col=Columns[pi1.GetValue(DataSource, null) as string];
                ListSortDirection sortDirection = (ListSortDirection)pi2.GetValue(DataSource, null);
                Sort(col, sortDirection);
            }
        }

        public void OnInvalidateRequired()
        {
            // Kept before clearing so the same list can be bound again.
            IBindingList src = DataSource;

            if (DataSource != null)
            {
                // Unbinding then rebinding the same list makes the grid reload all rows and fire
                // the data source change again, which re-checks the row header width.
                DataSource = null;
                DataSource = src;
            }

            // The rebind does not restore the sort order, so the list is sorted again afterwards.
            Sort();
        }

        /// <summary>
        /// Default column count used when a subclass does not override it.
        /// </summary>
        protected virtual int NumOfColumns
        {
            get { return 3; }
        }

        /// <summary>
        /// Builds column colInd as a read-only, unsortable text column whose name, header and data
        /// property are all "Col_{colInd}", e.g. "Col_2"; the width of 50 is also its minimum, so
        /// auto sizing never narrows it below that.
        /// </summary>
        protected virtual DataGridViewColumn CreateDataGridViewColumn(int colInd)
        {
            DataGridViewColumn c = new DataGridViewTextBoxColumn();
            string str = string.Format("Col_{0}", colInd);
            c.DataPropertyName = str;
            c.ReadOnly = true;
            c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            c.SortMode = DataGridViewColumnSortMode.NotSortable;
            c.HeaderText = str;
            c.Name = str;
            c.Width = 50;
            c.MinimumWidth = c.Width;

            return c;
        }

        /// <summary>
        /// Mono does not size the auto-sized columns to the rows it binds, so they are sized here.
        /// </summary>
        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            AutoResizeColumns();
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.OnDataSourceChanged(e);

            // A null source (as set briefly by OnInvalidateRequired) skips the type check and the
            // width update.
            if (DataSource == null) return;

            // A source that is not of DataSourceType is reported through ExceptionProcessor with
            // the grid and expected type names.
            if (!DataSourceType.IsAssignableFrom(DataSource.GetType()))
            {
                ExceptionProcessor.ThrowSpirolsException(string.Format("{0}.DataSource should be an instace of {1}!", this.GetType().Name, DataSourceType.Name));
            }

            if (_showRowNumbers)
            {
                int cnt = DataSource.Count;
                // The zeros string has as many digits as the highest row number index: 150 rows
                // give (149) "000", 9 rows give (8) "0".
                string s=new string('0', (cnt-1).ToString().Length);
                // The header is re-measured only when the digit count changes, not on every
                // rebind.
                if (s.Length!=_currWidestRowNum.Length)
                {
                    _currWidestRowNum=s;
                    // Two zeros are added on each side as padding; for 150 rows "0000000" is
                    // measured.
                    int rh=(int)this.CreateGraphics().MeasureString("00" + _currWidestRowNum + "00", _rowNumbersFont).Width;
                    RowHeadersWidth = rh;
                }
            }
        }

        /// <summary>
        /// Overridden by subclasses to demand a narrower list type; checked in OnDataSourceChanged.
        /// </summary>
        protected virtual Type DataSourceType
        {
            get { return typeof(IBindingList); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IBindingList DataSource
        {
            // Hides the base property with an IBindingList view; any other kind of base data
            // source reads as null here.
            get { return base.DataSource as IBindingList; }
            set { base.DataSource = value; }
        }


    }
}
