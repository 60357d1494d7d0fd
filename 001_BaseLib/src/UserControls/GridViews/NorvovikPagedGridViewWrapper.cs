/*
 * Shows a larger binding list in a supplied grid one fixed-size page at a time, with an optional
 * navigation strip holding a page combobox, previous/next buttons, a record count label and any
 * controls the caller supplies. Callers run Init first, which captures the grid, builds the list
 * of navigation controls and binds the grid to a fresh per-page list; they then assign DataSource
 * and call DataBind. DataBind recomputes the record and page counts, lays out the strip and sets
 * CurrentPageNum, whose setter copies that page's records into the per-page list the grid shows.
 * Every navigation handler goes through that same setter, and _tempDisableEvents keeps combobox
 * changes made from code from re-entering it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Base_Lib.UserControls.GridViews
{
    public partial class NorvovikPagedGridViewWrapper : UserControl
    {
        /// <summary>
        /// Lets callers supply the record count label text; the default prints the raw count.
        /// </summary>
        public delegate string NumberOfFoundRecordsTextGenerator(int numOfFoundRecords);
        /// <summary>
        /// Builds one page combobox item from the zero-based first and last record indexes of a
        /// page; the default adds one to each, so users see 1-based ranges.
        /// </summary>
        public delegate string PagesComboboxItemTextGenerator(int firstRecordIndOnPage, int lastRecordIndOnPage);


        /// <summary>
        /// Bit flags, so any combination can be requested; when a flag value is turned into a list,
        /// the order of the single bits fixes the left-to-right order of the navigation controls.
        /// </summary>
        [Flags]
        public enum PagedGridViewControls
        {
            None = 0,
            PagesCombobox = 1,
            GoToPrevNextPage = 2,
            TotalNumOfRecordsText = 4,
            All = PagesCombobox | GoToPrevNextPage | TotalNumOfRecordsText    // 1 + 2 + 4
        }

        #region Private members
        /// <summary>
        /// Both generators are never null after construction: the constructor assigns the defaults
        /// and Init replaces them only with non-null delegates.
        /// </summary>
        protected NumberOfFoundRecordsTextGenerator _numberOfFoundRecordsTextGenerator;
        protected PagesComboboxItemTextGenerator _pagesComboboxItemTextGenerator;

        /// <summary>
        /// Cleared at the start of DataBind and set again at its end, and also toggled by the
        /// per-page list setter, so it reads false while the grid is detached or a rebind is under
        /// way.
        /// </summary>
        protected bool _gridViewDataSoureSet;

        protected NorvovikAdvancedDataGridView _gridView;
        /// <summary>
        /// Init resets this to None and rebuilds it from the requested controls, so this initial
        /// value matters only before Init runs.
        /// </summary>
        protected PagedGridViewControls _controlsToDisplay = PagedGridViewControls.PagesCombobox;
        /// <summary>
        /// Init forces this to false as soon as any caller-supplied control is given.
        /// </summary>
        protected bool _showNavigationPanelOnlyIfMultiplePages;
        protected bool _navigationControlsAreDisplayed = true;

        /// <summary>
        /// Whole record set across all pages; the grid is never bound to it directly, only to
        /// per-page copies of its items.
        /// </summary>
        protected IBindingList _dataSource;
        protected int _currentPageNum;
        protected int _totalNumOfRecords;
        /// <summary>
        /// Set by DataBind: 1 when DataSource is null, 0 when a non-null but empty list is bound.
        /// </summary>
        protected int _numOfPages = 1;

        /// <summary>
        /// The property setter refuses values below 50, so this default survives an Init call with
        /// a smaller number.
        /// </summary>
        protected int _numOfRecordsPerPage = 500;

        /// <summary>
        /// Type of the grid's per-page list, captured in Init; the DataSource setter rejects lists
        /// that are not assignable to it.
        /// </summary>
        protected Type _dataSourceType;

        /// <summary>
        /// Checked by comboBox_Pages_SelectedIndexChanged so that items or selection changed from
        /// code do not trigger a page change.
        /// </summary>
        protected bool _tempDisableEvents = false;

        /// <summary>
        /// Filled by Init in the order of the requested controls, and that order becomes the
        /// left-to-right order in the panel.
        /// </summary>
        protected List<Control> _allNavPanelControls = new List<Control>(5);    // possibly all NavPanel controls to add panel
        /// <summary>
        /// Rebuilt by each ConfigureNavPanelOnDataBound call; its count decides whether DataBind
        /// shows the panel and whether CurrentPageNum syncs the combobox and buttons.
        /// </summary>
        protected List<Control> _displayedNavPanelControls = new List<Control>(5);    // actually displayed controls
        protected List<Control> _additionalUserSuppliedControls = new List<Control>(10);
        #endregion

        public bool GridViewDataSoureSet
        {
            get { return _gridViewDataSoureSet; }
        }

        /// <summary>
        /// The designer creates the child controls first; the default generators let texts be
        /// produced even when Init receives null generators.
        /// </summary>
        public NorvovikPagedGridViewWrapper()
        {
            InitializeComponent();

            _numberOfFoundRecordsTextGenerator = NumberOfFoundRecordsTextGeneratorDefault;
            _pagesComboboxItemTextGenerator = PagesComboboxItemTextGeneratorDefault;
        }

        /// <summary>
        /// Splits a flag value into single flags, always in the order combobox, previous/next,
        /// record count. Example: All (7) gives three items, GoToPrevNextPage |
        /// TotalNumOfRecordsText (6) gives two, None gives an empty list.
        /// </summary>
        protected List<PagedGridViewControls> PagedGridViewControlsToList(PagedGridViewControls pagedGridViewControls)
        {
            List<PagedGridViewControls> res = new List<PagedGridViewControls>(10);
            if ((pagedGridViewControls & PagedGridViewControls.PagesCombobox) == PagedGridViewControls.PagesCombobox)
            {
                res.Add(PagedGridViewControls.PagesCombobox);
            }

            if ((pagedGridViewControls & PagedGridViewControls.GoToPrevNextPage) == PagedGridViewControls.GoToPrevNextPage)
            {
                res.Add(PagedGridViewControls.GoToPrevNextPage);
            }

            if ((pagedGridViewControls & PagedGridViewControls.TotalNumOfRecordsText) == PagedGridViewControls.TotalNumOfRecordsText)
            {
                res.Add(PagedGridViewControls.TotalNumOfRecordsText);
            }

            return res;
        }

        public void Init(NorvovikAdvancedDataGridView gridView,
            bool showNavigationPanelOnlyIfMultiplePages,
            int numOfRecordsPerPage,
            PagedGridViewControls controlsToDisplay,
            IList<Control> additionalUserSuppliedControls,
            NumberOfFoundRecordsTextGenerator numberOfFoundRecordsTextGenerator,
            PagesComboboxItemTextGenerator pagesComboboxItemTextGenerator)
        {
            // Because the flag value is converted here, this overload always yields the fixed
            // built-in order rather than one chosen by the caller.
            List<PagedGridViewControls> controlsToDisplaySorted = PagedGridViewControlsToList(controlsToDisplay);

            Init(gridView, showNavigationPanelOnlyIfMultiplePages, numOfRecordsPerPage,
                controlsToDisplaySorted,
                additionalUserSuppliedControls,
                numberOfFoundRecordsTextGenerator, pagesComboboxItemTextGenerator);
        }

        protected string NumberOfFoundRecordsTextGeneratorDefault(int numOfFoundRecords)
        {
            return string.Format("Number of records: {0}", numOfFoundRecords);
        }

        protected string PagesComboboxItemTextGeneratorDefault(int firstRecordIndOnPage, int lastRecordIndOnPage)
        {
            return string.Format("Records {0} to {1}", firstRecordIndOnPage + 1, lastRecordIndOnPage + 1);
        }

        /// <summary>
        /// Sets up the user control
        /// </summary>
        /// <param name="controlsToDisplaySorted">In this list, PagedGridViewControls.All enum value may appear only once and only when it is the only list element!!!</param>
        public void Init(NorvovikAdvancedDataGridView gridView,
            bool showNavigationPanelOnlyIfMultiplePages,
            int numOfRecordsPerPage,
            IList<PagedGridViewControls> controlsToDisplaySorted,
            IList<Control> additionalUserSuppliedControls,
            NumberOfFoundRecordsTextGenerator numberOfFoundRecordsTextGenerator,
            PagesComboboxItemTextGenerator pagesComboboxItemTextGenerator)
        {
            // Must be assigned before DataSource_CurrPageRecords is read below, because that
            // property reads straight from the grid.
            _gridView = gridView;
            _showNavigationPanelOnlyIfMultiplePages = showNavigationPanelOnlyIfMultiplePages;

            // Goes through the property, so values below 50 are ignored.
            this.NumOfRecordsPerPage = numOfRecordsPerPage;

            if (numberOfFoundRecordsTextGenerator != null)
            {
                _numberOfFoundRecordsTextGenerator = numberOfFoundRecordsTextGenerator;
            }

            if (pagesComboboxItemTextGenerator != null)
            {
                _pagesComboboxItemTextGenerator = pagesComboboxItemTextGenerator;
            }

            // Caller controls are later placed to the right of the built-in ones; any one of them
            // keeps the navigation panel visible even with a single page.
            if (additionalUserSuppliedControls != null)
            {
                foreach (Control c in additionalUserSuppliedControls)
                {
                    _additionalUserSuppliedControls.Add(c);
                    _showNavigationPanelOnlyIfMultiplePages = false;    // we add controls above the pages combobox to be visible even if there is only one page; so showing navigation panel even in this case!
                }
            }

            _controlsToDisplay = PagedGridViewControls.None;    // resetting _controlsToDisplay

            if (controlsToDisplaySorted != null)
            {
                // All is the only multi-bit member; as the sole entry it is expanded to its three
                // single flags, and mixing it with other entries throws.
                if (controlsToDisplaySorted.Contains(PagedGridViewControls.All))
                {
                    if (controlsToDisplaySorted.Count == 1)
                    {
                        controlsToDisplaySorted = this.PagedGridViewControlsToList(PagedGridViewControls.All);
                    }
                    else
                    {
                        throw new Exception("If controlsToDisplaySorted parameter contains PagedGridViewControls.All element, then this parameter should contain exactly one element!");
                    }
                }

                foreach (PagedGridViewControls pgvc in controlsToDisplaySorted)
                {
                    // Example: listing GoToPrevNextPage twice still adds each button only once.
                    if ((_controlsToDisplay & pgvc) > 0)
                    {   // prevent dublication
                        continue;
                    }
                    else
                    {
                        _controlsToDisplay = _controlsToDisplay | pgvc;

                        // Each entry is expected to be a single flag; exactly one branch adds its
                        // control or controls, two buttons in the GoToPrevNextPage case.
                        if (((int)pgvc & (int)PagedGridViewControls.PagesCombobox) > 0)
                        {
                            _allNavPanelControls.Add(this.comboBox_Pages);
                        }
                        else
                            if (((int)pgvc & (int)PagedGridViewControls.GoToPrevNextPage) > 0)
                            {
                                _allNavPanelControls.Add(this.button_GoPrevPage);
                                _allNavPanelControls.Add(this.button_GoNextPage);
                            }
                            else
                                if (((int)pgvc & (int)PagedGridViewControls.TotalNumOfRecordsText) > 0)
                                {
                                    _allNavPanelControls.Add(this.label_TotalNumOfRecords);
                                }
                    }
                }
            }

            // binding To DataSourceCurrPage
            if ((DataSource_CurrPageRecords == null) || (DataSource_CurrPageRecords.Count == 0))
            {
                // The grid creates its own empty per-page list here; a grid already showing rows
                // makes Init throw instead of dropping them.
                DataSource_CurrPageRecords = gridView.CreateBindingListDataSource();
            }
            else
            {
                throw new Exception("Grid view was already bound to a non-empty datasource");
            }

            // Later DataSource assignments are checked against this type, so Init has to run
            // before a non-null DataSource is set.
            _dataSourceType = DataSource_CurrPageRecords.GetType();

            #region Configure UI
            // Layout is suspended so the moves below happen in one pass; the three are resumed in
            // reverse order at the end.
            this.SuspendLayout();
            panel_NavigationControls.SuspendLayout();
            panel_GridView.SuspendLayout();

            if (_showNavigationPanelOnlyIfMultiplePages)
            {
                // With no data bound the page count is unknown, so the strip stays hidden until
                // DataBind decides.
                AddRemoveNavigationPanel(false);    // we do not know how data to be bound yet
            }
            else
            {
                // The strip is laid out against the current page count of 1, so only the record
                // count label and caller controls can appear at this point.
                ConfigureNavPanelOnDataBound();
                if ((_displayedNavPanelControls.Count == 0)
                    && (_additionalUserSuppliedControls.Count == 0))
                {
                    // no visible controls in the navigation panel
                    AddRemoveNavigationPanel(false);
                }
            }

            // The grid fills panel_GridView, so moving that panel in AddRemoveNavigationPanel
            // resizes the grid as well.
            _gridView.Dock = DockStyle.Fill;

            panel_GridView.Controls.Add(this._gridView);

            panel_GridView.ResumeLayout();
            panel_NavigationControls.ResumeLayout();
            this.ResumeLayout();
            #endregion
        }

        // depends on: _numOfRecordsPerPage, NumOfPages
        protected void ConfigureNavPanelOnDataBound()
        {
            #region Configure navigation Panel
            // comboBox_Pages
            if (((_controlsToDisplay & PagedGridViewControls.PagesCombobox) == PagedGridViewControls.PagesCombobox)
                && (NumOfPages > 1))    // to prevent disabling events on a combobox that is not going to be shown because there is only one page
            {
                // suppressing events
                _tempDisableEvents = true;
                // Items are rebuilt with the selection handler suppressed, since clearing and
                // refilling would otherwise fire SelectedIndexChanged and change the page.
                comboBox_Pages.SuspendLayout();

                comboBox_Pages.Items.Clear();
                // One item per page. Example: 1234 records at 500 per page give three items; the
                // last spans indexes 1000 to 1233, shown by default as "Records 1001 to 1234".
                for (int i = 0; i < NumOfPages; i++)
                {
                    int firstRecordIndOnPage = GetFirstRecordIndOnPage(i);
                    int lastRecordIndOnPage = firstRecordIndOnPage + GetNumOfRecordsOnPage(i) - 1;

                    comboBox_Pages.Items.Add(
                        _pagesComboboxItemTextGenerator(firstRecordIndOnPage, lastRecordIndOnPage));
                }

                comboBox_Pages.ResumeLayout();
                // enabling events again
                _tempDisableEvents = false;
            }

            // label_TotalNumOfRecords
            if ((_controlsToDisplay & PagedGridViewControls.TotalNumOfRecordsText) == PagedGridViewControls.TotalNumOfRecordsText)
            {
                // Uses TotalNumOfRecords from the latest DataBind.
                label_TotalNumOfRecords.Text = _numberOfFoundRecordsTextGenerator(TotalNumOfRecords);
            }

            // Controls are packed left to right from x = 3 with a 3-pixel gap, each keeping its
            // own Y.
            int xStart = 3;
            int xDist = 3;
            int xNext = xStart;

            _displayedNavPanelControls.Clear();

            int i1;
            Control c;
            for (i1 = 0; i1 < _allNavPanelControls.Count; i1++)
            {
                c = _allNavPanelControls[i1];
                // With fewer than two pages the combobox and buttons are taken off the panel and
                // skipped, so they take no space and are not counted as displayed; the record
                // count label stays.
                if ((NumOfPages < 2)
                    && ((c == comboBox_Pages) || (c == this.button_GoPrevPage) || (c == this.button_GoNextPage))
                    )
                {
                    if (c.Parent == this.panel_NavigationControls)
                    {
                        panel_NavigationControls.Controls.Remove(c);
                    }

                    continue;
                }

                if (_displayedNavPanelControls.Count > 0)
                {
                    // Example: a combobox at x = 3 with width 212 has Right 215, so the next
                    // control goes to x = 218.
                    xNext = _displayedNavPanelControls[_displayedNavPanelControls.Count - 1].Right + xDist;
                }

                if (xNext != c.Location.X)
                {
                    c.Location = new Point(xNext, c.Location.Y);
                }

                // Adding only when not already parented avoids duplicates across rebinds; controls
                // removed earlier for a single page come back here once there are more pages.
                if (c.Parent != panel_NavigationControls)
                {
                    panel_NavigationControls.Controls.Add(c);
                }

                _displayedNavPanelControls.Add(c);
            }

            int i2;
            Control c2;
            if (_additionalUserSuppliedControls.Count > 0)
            {
                if (_displayedNavPanelControls.Count > 0)
                {
                    // Caller controls start twice the gap (6 pixels) right of the last built-in
                    // control, or at x = 3 when none is shown.
                    xNext = _displayedNavPanelControls[_displayedNavPanelControls.Count - 1].Right + (xDist << 1);
                }

                for (i2 = 0; i2 < _additionalUserSuppliedControls.Count; i2++)
                {
                    c2 = _additionalUserSuppliedControls[i2];
                    if (i2 > 0)
                    {
                        // Each later caller control follows its predecessor's Right edge plus 3
                        // pixels.
                        xNext = _additionalUserSuppliedControls[i2 - 1].Right + xDist;
                    }

                    // Caller controls take the combobox's height and top, so they line up with it
                    // even when the combobox is hidden.
                    c2.Height = comboBox_Pages.Height;
                    c2.Location = new Point(xNext, comboBox_Pages.Location.Y);

                    if (c2.Parent != panel_NavigationControls)
                    {
                        panel_NavigationControls.Controls.Add(c2);
                    }
                }
            }
            #endregion
        }

        #region View changing

        protected void AddRemoveNavigationPanel(bool addNavPanel)
        {
            // The strip's Top serves both as the strip's place and as the grid panel's top once
            // the strip is removed.
            int navPanelAndGridboxDistance = panel_NavigationControls.Top;
            bool isCurrentlyAdded = this.Controls.Contains(this.panel_NavigationControls);

            if (addNavPanel)
            {
                if (isCurrentlyAdded == false)
                {
                    // The grid panel's top moves below the strip plus 5 pixels while its bottom
                    // stays put. Example: Top 3 and height 31 give a top of 39.
                    int gridViewContainerTop = navPanelAndGridboxDistance + panel_NavigationControls.Height + 5;

                    panel_GridView.Bounds = new Rectangle(panel_GridView.Bounds.X, gridViewContainerTop,
                        panel_GridView.Bounds.Width, panel_GridView.Bounds.Bottom - gridViewContainerTop);

                    this.Controls.Add(this.panel_NavigationControls);
                }
            }
            else
            {
                if (isCurrentlyAdded == true)
                {
                    // Each branch acts only on a change of state, so repeated calls with the same
                    // argument do not shift the grid panel again.
                    this.Controls.Remove(this.panel_NavigationControls);

                    panel_GridView.Bounds = new Rectangle(panel_GridView.Bounds.X, navPanelAndGridboxDistance,
                        panel_GridView.Bounds.Width, panel_GridView.Bounds.Bottom - navPanelAndGridboxDistance);
                }
            }
        }
        #endregion

        public void DataBind()
        {
            // Rebinds and stays on the current page; DataBind clamps it if the new data has fewer
            // pages.
            DataBind(CurrentPageNum);
        }

        /// <param name="pageToSelect">If provided value exceeds maximal page #, will select last
        /// page; if provided value is below minimam, will select 0</param>
        public void DataBind(int pageToSelect)
        {
            _gridViewDataSoureSet = false;

            if (DataSource == null)
            {
                _totalNumOfRecords = 0;
                _numOfPages = 1;
            }
            else
            {
                _totalNumOfRecords = DataSource.Count;
                // Example: 1234 records at 500 per page give Ceiling(2.468) = 3 pages; an empty
                // list gives 0 pages, so pageToSelect becomes -1, which the CurrentPageNum setter
                // turns into 0.
                _numOfPages = (int)Math.Ceiling((double)_totalNumOfRecords / (double)NumOfRecordsPerPage);
            }

            if (pageToSelect >= NumOfPages)
            {
                pageToSelect = NumOfPages - 1;
            }

            #region Configuring UI
            this.SuspendLayout();
            panel_NavigationControls.SuspendLayout();
            panel_GridView.SuspendLayout();

            bool navPanelToBeShown = false;
            // Must run before CurrentPageNum is set, because the setter syncs the combobox and
            // buttons only when _displayedNavPanelControls is non-empty.
            ConfigureNavPanelOnDataBound();
            if ((_displayedNavPanelControls.Count > 0)
                || (_additionalUserSuppliedControls.Count > 0))
            {
                navPanelToBeShown = true;
            }

            AddRemoveNavigationPanel(navPanelToBeShown);

            panel_GridView.ResumeLayout();
            panel_NavigationControls.ResumeLayout();
            this.ResumeLayout();
            #endregion

            // Setting the page fills the grid's per-page list; it comes last so that the counts
            // and navigation controls computed above are already in place.
            CurrentPageNum = pageToSelect;
            _gridViewDataSoureSet = true;
        }

        /// <summary>
        /// Changes page and selects the corresponding row in the grid view.
        /// </summary>
        /// <param name="selectedRowInd"></param>
        public void SelectRow(int selectedRowInd)
        {
            // The bound is TotalNumOfRecords from the latest DataBind; an index outside it is
            // ignored without an error.
            if ((selectedRowInd < 0) || (selectedRowInd >= TotalNumOfRecords))
            {
                return;
            }

            // Example: row 1100 at 500 per page lands on page 2 as row 100 of that page.
            this.CurrentPageNum = GetPageOfRow(selectedRowInd);

            int indInPage = selectedRowInd - GetFirstRecordIndOnPage(CurrentPageNum);

            // The grid gets an index relative to the current page's list, not to DataSource.
            this.GridView.SelectRow(indInPage);
        }

        #region Public Properties
        /// <summary>
        /// Whole data source that is displayed on all pages.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IBindingList DataSource
        {
            get { return _dataSource; }
            set
            {
                // Assigning a list does not refresh what is shown; DataBind does that.
                if (object.ReferenceEquals(value, _dataSource))
                {
                    return;
                }

                if (value == null)
                {
                    if ((this._gridView != null) && (this._gridView.DataSource != null))
                    {
                        // Clears the rows shown for the current page, though the counts keep their
                        // old values until DataBind.
                        this._gridView.DataSource.Clear();
                    }
                }
                else
                {
                    // Compared with the type captured in Init.
                    if (!_dataSourceType.IsAssignableFrom(value.GetType()))
                    {
                        throw new Exception(string.Format("Datasource type should be: {0}!", _dataSourceType.ToString()));
                    }
                }

                _dataSource = value;
            }
        }

        /// <summary>
        /// Datasource with rows that will be actually displayed on the current
        /// page. (Cant' use name DataSourceCurrPage, because can't use this
        /// name to bind grid view to property due to name of class.)
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IBindingList DataSource_CurrPageRecords
        {
            get
            {
                // Reads straight from the grid, so _gridView must already be set.
                return _gridView.DataSource;
            }
            protected set
            {
                // Reassigning the same list returns here without Invalidate, which is why
                // CurrentPageNum detaches the list before refilling it.
                if (object.ReferenceEquals(value, _gridView.DataSource))
                {
                    return;
                }

                if (value == null)
                {
                    _gridViewDataSoureSet = false;
                }

                _gridView.DataSource = value;

                if (value != null)
                {
                    _gridViewDataSoureSet = true;
                }

                _gridView.Invalidate();  // When number of displayed record is chaged, new number of rows is displayed only after Invalidate() call.
            }
        }

        /// <summary>
        /// From 0 to NumOfPages - 1. Corresponding records are put to DataSourceCurrPage
        /// datasource.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int CurrentPageNum
        {
            get { return _currentPageNum; }
            set
            {
                // Clamping example: with 3 pages, 5 becomes 2 and -1 becomes 0; with 0 pages any
                // value becomes 0.
                if ((NumOfPages == 0) || (value < 0))
                {
                    _currentPageNum = 0;
                }
                else if (value >= NumOfPages)
                {
                    _currentPageNum = NumOfPages - 1;
                }
                else
                {
                    _currentPageNum = value;
                }

                if (_displayedNavPanelControls.Count > 0)
                {
                    // on navigation panel controls
                    _tempDisableEvents = true;

                    // Selecting from code with the handler suppressed keeps the handler from
                    // setting the page a second time.
                    if ((comboBox_Pages.Parent == panel_NavigationControls) && (comboBox_Pages.SelectedIndex != CurrentPageNum))
                    {
                        comboBox_Pages.SelectedIndex = CurrentPageNum;
                    }

                    _tempDisableEvents = false;    // enabling events again

                    // Example: on page 0 of 3, Previous is disabled and Next enabled.
                    button_GoPrevPage.Enabled = (CurrentPageNum > 0);
                    button_GoNextPage.Enabled = (CurrentPageNum < NumOfPages - 1);
                }

                // refreshing grid view
                IBindingList dataSourceCurrPageRecords = DataSource_CurrPageRecords;   // keep reference locally, so no need to re-bind
                // The grid is detached while the list is cleared and refilled; reattaching the
                // same reference afterwards then passes the setter's reference check, so
                // Invalidate runs.
                DataSource_CurrPageRecords = null;

                dataSourceCurrPageRecords.Clear();

                int numOfRecordsOnPage = GetNumOfRecordsOnPage(CurrentPageNum);

                int firstRowIndOnPage = -1;
                if (numOfRecordsOnPage > 0)
                {
                    firstRowIndOnPage = GetFirstRecordIndOnPage(CurrentPageNum);
                    int lastRowIndOnPage = firstRowIndOnPage + numOfRecordsOnPage - 1;

                    for (int i = firstRowIndOnPage; i <= lastRowIndOnPage; i++)
                    {
                        // Items are copied by reference from the whole DataSource into the
                        // per-page list.
                        object o = this._dataSource[i];
                        dataSourceCurrPageRecords.Add(o);
                    }
                }

                // -1 for an empty page, otherwise the DataSource index of the page's first record.
                _gridView.FirstRowIndex = firstRowIndOnPage;
                DataSource_CurrPageRecords = dataSourceCurrPageRecords;
            }
        }

        public int NumOfRecordsPerPage
        {
            get { return _numOfRecordsPerPage; }
            set
            {
                // Smaller values are ignored without an error, and a change takes effect on page
                // counts only at the next DataBind.
                if (value >= 50)
                {
                    _numOfRecordsPerPage = value;
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int TotalNumOfRecords
        {
            get { return _totalNumOfRecords; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int NumOfPages
        {
            get { return _numOfPages; }
        }
        #endregion

        #region "Header"
        public int GetPageOfRow(int rowInd)
        {
            // Integer division gives the zero-based page, with no range check.
            return rowInd / _numOfRecordsPerPage;
        }

        public int GetFirstRecordIndOnPage(int pageNum)
        {
            // Example: page 2 at 500 per page starts at index 1000.
            return NumOfRecordsPerPage * pageNum;
        }

        /// <summary>
        /// Returns TotalNumOfRecords if there is at most one page.
        /// </summary>
        public int GetNumOfRecordsOnPage(int pageNum)
        {
            // This covers both 0 pages (an empty list) and a single page.
            if (NumOfPages <= 1)
            {
                return TotalNumOfRecords;
            }

            if (pageNum < NumOfPages - 1)
            {
                return NumOfRecordsPerPage;
            }
            else
            {
                // The last page gets the remainder. Example: 1234 - 500 * 2 = 234.
                return TotalNumOfRecords - NumOfRecordsPerPage * pageNum;
            }
        }

        public int GetNumOfRecordsOnLastPage()
        {
            // With 0 pages this passes -1, which the single-page branch answers with 0.
            return GetNumOfRecordsOnPage(NumOfPages - 1);
        }

        public int GetAbsoluteRecornNum(int recordNumOnCurrPage)
        {
            // Example: record 7 on page 2 at 500 per page is absolute record 1007.
            return NumOfRecordsPerPage * CurrentPageNum + recordNumOnCurrPage;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NorvovikAdvancedDataGridView GridView
        {
            get { return _gridView; }
        }

        public PagedGridViewControls ControlsToDisplay
        {
            get
            {
                return _controlsToDisplay;
            }
        }

        #endregion

        #region Event Handlers

        private void button_GoPrevPage_Click(object sender, EventArgs e)
        {
            // Already on the first page, so nothing is reloaded.
            if (CurrentPageNum == 0)
            {
                return;
            }

            this.CurrentPageNum = this.CurrentPageNum - 1;
        }

        private void button_GoNextPage_Click(object sender, EventArgs e)
        {
            // Already on the last page, so nothing is reloaded.
            if (CurrentPageNum == NumOfPages - 1)
            {
                return;
            }

            this.CurrentPageNum = this.CurrentPageNum + 1;
        }
        
        private void comboBox_Pages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Set while items or the selection are changed from code.
            if (_tempDisableEvents)
            {
                return;
            }

            int selectedPageNum = comboBox_Pages.SelectedIndex;
            // Re-selecting the current page skips a needless reload.
            if (selectedPageNum == CurrentPageNum)
            {
                return;
            }

            // The item index equals the page number because ConfigureNavPanelOnDataBound adds
            // exactly one item per page, in page order.
            this.CurrentPageNum = selectedPageNum;
        }
        #endregion
    }
}
