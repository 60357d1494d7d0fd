/*
 * Builds a dialog for putting together a filter from variables. A dictionary of variable ids and
 * texts feeds three lists: one list box for positive (native) ids, one for negative (custom) ids,
 * and a checked list that mirrors every variable, each wrapped in a one-element List<object>. The
 * constructors set the flags and the splitter layout, then InitializeControls fills the lists
 * depending on whether the custom pane is collapsed and whether the form edits an earlier
 * selection. Double-clicks, toolbar buttons and check changes move ListItemHashtable entries
 * between the lists, and new or renamed custom variables are written back into the shared
 * dictionary. OK closes the dialog only when a name and at least one variable are present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SPIROLA_Library;
using Base_Lib;
using System.Data;
using CYLADOR.UserControl_Intervention;

namespace CYLADOR
{
    public partial class Filters_SF : CYLADOR.FormBase
    {
        /// <summary>
        /// Maps variable id to display text and is held by reference from the caller, so custom
        /// variables added, renamed or removed here also change the caller's dictionary. Positive
        /// keys are native variables and negative keys are custom ones. The dropdown expansion in
        /// InitializeControls reads it by the selected key and throws KeyNotFoundException if that
        /// key is missing.
        /// </summary>
        private Dictionary<int, string> _VariablesList;
        /// <summary>
        /// Holds the items chosen before the form opened. Keys above zero are listed as they are;
        /// keys of zero or below are expanded into one entry per distinct data value found in
        /// _MainTable.
        /// </summary>
        private Dictionary<int, string> _InitSelectedItems;
        /// <summary>
        /// Holds the source rows for the dropdown expansions and is assigned only by the
        /// five-argument constructor. Its DefaultView.RowFilter is overwritten during
        /// InitializeControls and stays set after it returns.
        /// </summary>
        private DataTable _MainTable;
        /// <summary>
        /// Id of the filter being edited, as passed to the five-argument constructor.
        /// </summary>
        private int _FilterID;
        /// <summary>
        /// When true, InitializeControls rebuilds the lists from the supplied selection instead of
        /// keeping the full variable list in the native pane. Only the five-argument constructor
        /// can set it to true.
        /// </summary>
        private bool _EditFlag;
        /// <summary>
        /// Applied as txtFilterName.MaxLength at the start of InitializeControls.
        /// </summary>
        private const int FILTER_NAME_MAX_LEN = DOMParser_SP_Intervention.FILTER_NAME_MAX_LEN;

         /// <summary>
         /// Options control that both constructors host as ChildControl, with four of its controls
         /// hidden by name. The string indexer returns null for a name it cannot find, so each of
         /// those names must exist on options or the Visible assignment throws.
         /// </summary>
         private options _opt;
        

        /// <summary>
        /// Builds only the designer controls. The fields stay null and InitializeControls is not
        /// called.
        /// </summary>
        public Filters_SF()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the form for a new filter. With reset true, the custom pane is collapsed, Load is
        /// disabled and the native list starts empty; with reset false, both panes are shown. In
        /// both cases InitializeControls then lists every variable.
        /// </summary>
        public Filters_SF(Dictionary<int, string> var, bool reset, Panel Opt)
        {
            InitializeComponent();

            _opt = new options();
            _opt.Controls["label1"].Visible = false;
            _opt.Controls["combo_style"].Visible = false;
            _opt.Controls["pb"].Visible = false;
            _opt.Controls["fontchangeCheckbox"].Visible = false;
            this.ChildControl = _opt;
            this.ClientSize = new System.Drawing.Size(798, 528);
            

            txtFilterName.Text = string.Empty;
            this._VariablesList = var;
            this._InitSelectedItems = new Dictionary<int, string>();
            _EditFlag = false;
            // The In/Out group stays disabled for a new filter.
            grpState.Enabled = false;
            if (reset)
            {
                btnLoad.Enabled = false;
                lstNative.Items.Clear();

                scMain.Panel2Collapsed = true;
                // Sizes the form from the native pane's width plus an 83-pixel margin.
                this.Width = scMain.Panel1.Width + 83;
            }
            else
            {
                scMain.Panel2Collapsed = false;
            }

            // Must run after the flags and Panel2Collapsed are set, because InitializeControls
            // chooses its branch from them.
            InitializeControls();
        }

        /// <summary>
        /// Opens the form for an existing filter. Selected holds the earlier choice, dt holds the
        /// rows used to expand dropdown-style items, and reset becomes _EditFlag. The custom pane
        /// is always collapsed here, so InitializeControls takes its collapsed branch.
        /// </summary>
        public Filters_SF(Dictionary<int, string> Selected, DataTable dt, Dictionary<int, string> var, int FilterID, bool reset)
        {
            InitializeComponent();
           
            _opt = new options();
            _opt.Controls["label1"].Visible = false;
            _opt.Controls["combo_style"].Visible = false;
            _opt.Controls["pb"].Visible = false;
            _opt.Controls["fontchangeCheckbox"].Visible = false;
            this.ChildControl = _opt;

         
            this.Size = new System.Drawing.Size(798, 528);
            // Brings the options panel above bottomPanel and makes the 798 by 528 starting size
            // the minimum size.
            option_panel_1.BringToFront();
            option_panel_1.Show();
            this.MinimumSize = new System.Drawing.Size(798,528);
            this.ClientSize = new System.Drawing.Size(798, 528);


            this._InitSelectedItems = Selected;
            this._MainTable = dt;
            this._VariablesList = var;
            this._FilterID = FilterID;
            this._EditFlag = reset;

            // Load cannot be clicked on this path, so the checked-list panel is never swapped in.
            btnLoad.Enabled = false;

            scMain.Panel2Collapsed = true;
            this.Width = scMain.Panel1.Width + 80;

            InitializeControls();
           
        }

        /// <summary>
        /// After a common first step, takes one of three paths: custom pane collapsed; custom pane
        /// shown with _EditFlag; custom pane shown without it. The first two end in return.
        /// </summary>
        private void InitializeControls()
        {
            this.txtFilterName.MaxLength = FILTER_NAME_MAX_LEN;
            this.btnSelectAll.Enabled = false;

            #region Native table
            // Puts every variable into lstNative and into clbVariables, where each row is a
            // separate copy wrapped in a one-element List<object>. The handlers below always read
            // element 0 of that wrapper. lstNative is empty on a newly constructed form, so this
            // step runs on every constructor path.
            if (scMain.Panel2Collapsed || lstNative.Items.Count <= 0 || _EditFlag)
            {
                foreach (int key in _VariablesList.Keys)
                {
                    ListItemHashtable lt = new ListItemHashtable();
                    lt.ITEM_VARIABLE_ID = key;
                    lt.ITEM_VARIABLE_TEXT = _VariablesList[key];

                    lstNative.Items.Add(lt);
                    ListItemHashtable t = new ListItemHashtable();

                    t.ITEM_VARIABLE_ID = key;
                    t.ITEM_VARIABLE_TEXT = _VariablesList[key];

                    List<object> l = new List<object>();
                    l.Add(t);
                    clbVariables.Items.Add(l);
                
                   
                }
                

            }
            #endregion


            // With the custom pane collapsed, lstNative ends up holding the selection (plus,
            // without _EditFlag, the full list from the first step), and nothing goes into
            // lstCustom.
            if (scMain.Panel2Collapsed)
            {
                // Detaches any data binding before the Items collections are changed, because
                // ListBox throws when Items is modified while DataSource is set.
                lstCustom.DataSource = null;
                clbVariables.DataSource = null;
                // In edit mode, discards the full list added above, keeps every variable in
                // clbVariables only, and lets the loop below put just the earlier selection into
                // lstNative.
                if (_EditFlag)
                {
                    lstCustom.Items.Clear();
                    lstNative.Items.Clear();
                    clbVariables.Items.Clear();
                    foreach (int key in _VariablesList.Keys)
                    {
                        ListItemHashtable t = new ListItemHashtable();

                        t.ITEM_VARIABLE_ID = key;
                        t.ITEM_VARIABLE_TEXT = _VariablesList[key];

                        List<object> l = new List<object>();
                        l.Add(t);
                        clbVariables.Items.Add(l);
                    }


                }

                foreach (KeyValuePair<int, string> kv in _InitSelectedItems)
                {
                    if (kv.Key > 0)
                    {
                        ListItemHashtable lt = new ListItemHashtable();
                        lt.ITEM_VARIABLE_ID = kv.Key;
                        lt.ITEM_VARIABLE_TEXT = kv.Value;

                        lstNative.Items.Add(lt);
                    }
                    else
                    {
                        #region Dropdown control
                        ListItemHashtable lt = new ListItemHashtable();
                        lt.ITEM_VARIABLE_ID = kv.Key;
                        lt.ITEM_VARIABLE_TEXT = kv.Value;

                        // A positive dropdown id means values are translated into component texts
                        // through GetDropdownData; otherwise the raw value is shown.
                        int id = DSpirola_SP_Intervention.ReadDropDownID(kv.Key);
                        if (id > 0)
                        {
                            // Restricts the rows to this item with a data value above zero. The
                            // filter stays on the shared DefaultView afterwards.
                            _MainTable.DefaultView.RowFilter = DSpirola_SP_Intervention.DATA_FIELD + " > 0 AND " + DSpirola_SP_Intervention.ITEM_FIELD + " = " + kv.Key;
                            DataTable tmpDt = _MainTable.DefaultView.ToTable();

                            if (tmpDt.Rows.Count > 0)
                            {
                                DataTable dt = DSpirola.ReadDistictVariableData_SP(kv.Key, DSpirola_SP_Intervention.DATA_FIELD, tmpDt);
                                DataTable dt1 = DSpirola.GetDropdownData(id, tmpDt);

                                // The column starts empty and is filled only for values that have
                                // a matching ITEM_DETAIL_FIELD row in dt1.
                                dt.Columns.Add("COMPONENT");

                                foreach (DataRow dr in dt.Rows)
                                {
                                    // Matches each distinct value against the dropdown table and
                                    // uses only the first match. For example, a value of 3 with a
                                    // dropdown row whose detail is 3 and whose component is Yes
                                    // gives COMPONENT = Yes.
                                    DataRow[] rows = dt1.Select(DSpirola_SP_Intervention.ITEM_DETAIL_FIELD + " = " + dr[DSpirola_SP_Intervention.DATA_FIELD]);
                                    if (rows.Length > 0)
                                        dr["COMPONENT"] = rows[0][DSpirola_SP_Intervention.COMPONENT_FIELD];
                                }

                                foreach (DataRow dr in dt.Rows)
                                {
                                    ListItemHashtable t = new ListItemHashtable();
                                    if (!dr.IsNull("COMPONENT"))
                                    {
                                        // Uses the negated value as the id, so a value of 3 under
                                        // a variable texted V becomes id -3 with text "V -> Yes";
                                        // values without a component are skipped. int.Parse needs
                                        // the data value to be an integer string. The negative id
                                        // is what lstNative_DoubleClick tests before moving an
                                        // entry to lstCustom.
                                        t.ITEM_VARIABLE_ID = 0 - int.Parse(dr[DSpirola_SP_Intervention.DATA_FIELD].ToString());
                                        t.ITEM_VARIABLE_TEXT = _VariablesList[kv.Key] + " -> " + dr["COMPONENT"];

                                        lstNative.Items.Add(t);
                                    }
                                }

                            }
                        }
                        else
                        {
                            _MainTable.DefaultView.RowFilter = DSpirola.DATA_FIELD + " > 0 AND " + DSpirola.ITEM_FIELD + " = " + kv.Key;
                            DataTable tmpDt = _MainTable.DefaultView.ToTable();

                            if (tmpDt.Rows.Count > 0)
                            {
                                DataTable dt = DSpirola.ReadDistictVariableData_SP(kv.Key, DSpirola_SP_Intervention.DATA_FIELD, tmpDt);

                                // The column is new and empty, so every distinct value passes the
                                // IsNull test below and is listed with its raw value; value 4
                                // becomes id -4 with text "V -> 4".
                                dt.Columns.Add("COMPONENT");

                                foreach (DataRow dr in dt.Rows)
                                {
                                    ListItemHashtable t = new ListItemHashtable();
                                    if (dr.IsNull("COMPONENT"))
                                    {
                                        t.ITEM_VARIABLE_ID = 0 - int.Parse(dr[DSpirola_SP_Intervention.DATA_FIELD].ToString());
                                        t.ITEM_VARIABLE_TEXT = _VariablesList[kv.Key] + " -> " + dr[DSpirola_SP_Intervention.DATA_FIELD];

                                        lstNative.Items.Add(t);
                                    }
                                }

                            }
                        }
                        #endregion
                    }
                }
                return;
            }


            // With the custom pane shown in edit mode, lstNative gets the earlier positive
            // selections and lstCustom gets the expanded dropdown values. clbVariables keeps what
            // the first step put in it.
            if (_EditFlag)
            {
                lstCustom.Items.Clear();
                lstNative.Items.Clear();
                foreach (KeyValuePair<int, string> kv in _InitSelectedItems)
                {
                    if (kv.Key > 0)
                    {
                        ListItemHashtable lt = new ListItemHashtable();
                        lt.ITEM_VARIABLE_ID = kv.Key;
                        lt.ITEM_VARIABLE_TEXT = kv.Value;

                        lstNative.Items.Add(lt);
                    }
                    else
                    {
                        #region Dropdown control
                        ListItemHashtable lt = new ListItemHashtable();
                        lt.ITEM_VARIABLE_ID = kv.Key;
                        lt.ITEM_VARIABLE_TEXT = kv.Value;

                        int id = DSpirola_SP_Intervention.ReadDropDownID(kv.Key);
                        if (id > 0)
                        {
                            _MainTable.DefaultView.RowFilter = DSpirola_SP_Intervention.DATA_FIELD + " > 0 AND " + DSpirola_SP_Intervention.ITEM_FIELD + " = " + kv.Key;
                            DataTable tmpDt = _MainTable.DefaultView.ToTable();

                            if (tmpDt.Rows.Count > 0)
                            {
                                DataTable dt = DSpirola.ReadDistictVariableData_SP(kv.Key, DSpirola_SP_Intervention.DATA_FIELD, tmpDt);
                                DataTable dt1 = DSpirola.GetDropdownData(id, tmpDt);

                                dt.Columns.Add("COMPONENT");

                                foreach (DataRow dr in dt.Rows)
                                {
                                    DataRow[] rows = dt1.Select(DSpirola_SP_Intervention.ITEM_DETAIL_FIELD + " = " + dr[DSpirola_SP_Intervention.DATA_FIELD]);
                                    if (rows.Length > 0)
                                        dr["COMPONENT"] = rows[0][DSpirola_SP_Intervention.COMPONENT_FIELD];
                                }

                                foreach (DataRow dr in dt.Rows)
                                {
                                    ListItemHashtable t = new ListItemHashtable();
                                    if (!dr.IsNull("COMPONENT"))
                                    {
                                        t.ITEM_VARIABLE_ID = 0 - int.Parse(dr[DSpirola_SP_Intervention.DATA_FIELD].ToString());
                                        t.ITEM_VARIABLE_TEXT = _VariablesList[kv.Key] + " -> " + dr["COMPONENT"];

                                        lstCustom.Items.Add(t);
                                    }
                                }

                            }
                        }
                        else
                        {
                            _MainTable.DefaultView.RowFilter = DSpirola.DATA_FIELD + " > 0 AND " + DSpirola.ITEM_FIELD + " = " + kv.Key;
                            DataTable tmpDt = _MainTable.DefaultView.ToTable();

                            if (tmpDt.Rows.Count > 0)
                            {
                                DataTable dt = DSpirola.ReadDistictVariableData_SP(kv.Key, DSpirola_SP_Intervention.DATA_FIELD, tmpDt);

                                dt.Columns.Add("COMPONENT");

                                foreach (DataRow dr in dt.Rows)
                                {
                                    ListItemHashtable t = new ListItemHashtable();
                                    if (dr.IsNull("COMPONENT"))
                                    {
                                        t.ITEM_VARIABLE_ID = 0 - int.Parse(dr[DSpirola_SP_Intervention.DATA_FIELD].ToString());
                                        t.ITEM_VARIABLE_TEXT = _VariablesList[kv.Key] + " -> " + dr[DSpirola_SP_Intervention.DATA_FIELD];

                                        lstCustom.Items.Add(t);
                                    }
                                }

                            }
                        }
                        #endregion
                    }
                }

                // Lists every negative-key variable in lstCustom, whether or not it was selected.
                foreach (KeyValuePair<int, string> kv in _VariablesList)
                {
                    if (kv.Key < 0)
                    {
                        ListItemHashtable lt = new ListItemHashtable();
                        lt.ITEM_VARIABLE_ID = kv.Key;
                        lt.ITEM_VARIABLE_TEXT = kv.Value;

                        lstCustom.Items.Add(lt);
                    }
                }

                return;
            }


            // With the custom pane shown outside edit mode, lstNative holds every variable from
            // the first step, and each earlier selection, or each of its expanded values, is
            // removed from it again. ListBox removal finds items through Equals, and these are new
            // instances, so they match only if ListItemHashtable compares by value.
            foreach (KeyValuePair<int, string> kv in _InitSelectedItems)
            {
                if (kv.Key > 0)
                {
                    ListItemHashtable lt = new ListItemHashtable();
                    lt.ITEM_VARIABLE_ID = kv.Key;
                    lt.ITEM_VARIABLE_TEXT = kv.Value;

                    lstNative.Items.Remove(lt);
                }
                else
                {
                    #region Dropdown control
                    ListItemHashtable lt = new ListItemHashtable();
                    lt.ITEM_VARIABLE_ID = kv.Key;
                    lt.ITEM_VARIABLE_TEXT = kv.Value;

                    int id = DSpirola_SP_Intervention.ReadDropDownID(kv.Key);
                    if (id > 0)
                    {
                        _MainTable.DefaultView.RowFilter = DSpirola_SP_Intervention.DATA_FIELD + " > 0 AND " + DSpirola_SP_Intervention.ITEM_FIELD + " = " + kv.Key;
                        DataTable tmpDt = _MainTable.DefaultView.ToTable();

                        if (tmpDt.Rows.Count > 0)
                        {
                            DataTable dt = DSpirola.ReadDistictVariableData_SP(kv.Key, DSpirola_SP_Intervention.DATA_FIELD, tmpDt);
                            DataTable dt1 = DSpirola.GetDropdownData(id, tmpDt);

                            dt.Columns.Add("COMPONENT");

                            foreach (DataRow dr in dt.Rows)
                            {
                                DataRow[] rows = dt1.Select(DSpirola_SP_Intervention.ITEM_DETAIL_FIELD + " = " + dr[DSpirola_SP_Intervention.DATA_FIELD]);
                                if (rows.Length > 0)
                                    dr["COMPONENT"] = rows[0][DSpirola_SP_Intervention.COMPONENT_FIELD];
                            }

                            foreach (DataRow dr in dt.Rows)
                            {
                                ListItemHashtable t = new ListItemHashtable();
                                if (!dr.IsNull("COMPONENT"))
                                {
                                    t.ITEM_VARIABLE_ID = 0 - int.Parse(dr[DSpirola_SP_Intervention.DATA_FIELD].ToString());
                                    t.ITEM_VARIABLE_TEXT = _VariablesList[kv.Key] + " -> " + dr["COMPONENT"];

                                    lstNative.Items.Remove(t);
                                }
                            }
                        }
                    }
                    else
                    {
                        _MainTable.DefaultView.RowFilter = DSpirola.DATA_FIELD + " > 0 AND " + DSpirola.ITEM_FIELD + " = " + kv.Key;
                        DataTable tmpDt = _MainTable.DefaultView.ToTable();

                        if (tmpDt.Rows.Count > 0)
                        {
                            DataTable dt = DSpirola.ReadDistictVariableData_SP(kv.Key, DSpirola_SP_Intervention.DATA_FIELD, tmpDt);

                            foreach (DataRow dr in dt.Rows)
                            {
                                ListItemHashtable t = new ListItemHashtable();
                                if (dr.IsNull("COMPONENT"))
                                {
                                    t.ITEM_VARIABLE_ID = 0 - int.Parse(dr[DSpirola_SP_Intervention.DATA_FIELD].ToString());
                                    t.ITEM_VARIABLE_TEXT = _VariablesList[kv.Key] + " -> " + dr[DSpirola_SP_Intervention.DATA_FIELD];

                                    lstNative.Items.Remove(t);                                  
                                }
                            }
                        }
                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// Moves a negative-id entry from the native list to the custom list and ticks the
        /// clbVariables row with the same id; double-clicking a positive id does nothing.
        /// SetItemCheckState raises clbVariables_ItemCheck for that row when its state changes.
        /// </summary>
        private void lstNative_DoubleClick(object sender, EventArgs e)
        {
            if (lstNative.Items.Count <= 0 || lstNative.SelectedItem == null)
                return;

            ListItemHashtable _lt = (ListItemHashtable)lstNative.SelectedItem;
            if (_lt.ITEM_VARIABLE_ID < 0)
            {
                lstCustom.Items.Add(_lt);
                lstCustom.SelectedItem = _lt;

                for (int i = 0; i < clbVariables.Items.Count; i++)
                {
                    List<object> l = (List<object>)clbVariables.Items[i];
                    ListItemHashtable t = (ListItemHashtable)l[0];
                    ListItemHashtable t1 = (ListItemHashtable)lstNative.SelectedItem;

                    if (t.ITEM_VARIABLE_ID == t1.ITEM_VARIABLE_ID)
                    {
                        CheckState chk = CheckState.Checked;
                        clbVariables.SetItemCheckState(i, chk);
                    }
                }

                
                // Removal comes last because the loop above reads lstNative.SelectedItem on each
                // pass.
                lstNative.Items.RemoveAt(lstNative.SelectedIndex);
            }
        }

        /// <summary>
        /// Moves the selected entry back to lstNative whatever the sign of its id, and leaves
        /// clbVariables untouched.
        /// </summary>
        private void lstCustom_DoubleClick(object sender, EventArgs e)
        {
            if (lstCustom.Items.Count <= 0 || lstCustom.SelectedItem == null)
                return;

            int item = lstCustom.SelectedIndex;

            ListItemHashtable _lt = (ListItemHashtable)lstCustom.SelectedItem;
            lstNative.Items.Add(_lt);

            lstCustom.Items.RemoveAt(lstCustom.SelectedIndex);
            // Keeps the selection at the same position or at the new last item. Removing index 2
            // of 3 items selects index 1; removing the only item gives -1, which clears the
            // selection.
            lstCustom.SelectedIndex = Math.Min(item, lstCustom.Items.Count - 1);
        }

        /// <summary>
        /// Setting DialogResult to None keeps the modal form open after invalid input, while OK
        /// closes it. btnOK has no DialogResult of its own, so this handler is what ends the
        /// dialog.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            StringBuilder message = new StringBuilder();
            if (!FrmValidation(message))
            {
                PopUpMessages("Message-Info", "System", message.ToString());
                this.DialogResult = DialogResult.None;
                message.Length = 0;
                return;
            }
            else
                this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Collects every failing rule into message, one line each, and passes only when none
        /// failed. A name made only of spaces counts as empty, and either list may supply the
        /// variables.
        /// </summary>
        private bool FrmValidation(StringBuilder message)
        {
            if (txtFilterName.Text.Trim().Length <= 0)
                message.Append("*Please specify filter name\n");

            if ((lstCustom.Items.Count + lstNative.Items.Count) <= 0)
                message.Append("*Please select variable(s)\n");

            if (message.Length > 0)
                return false;

            return true;
        }

        /// <summary>
        /// Creates a custom variable from the text typed into Addons. An empty entry after OK adds
        /// nothing.
        /// </summary>
        private void tsbtnNew_Click(object sender, EventArgs e)
        {
            Addons ad = new Addons();
            ad.ShowInTaskbar = false;
            ad.StartPosition = FormStartPosition.CenterParent;
            if (ad.ShowDialog() == DialogResult.OK)
            {
                if (ad.TextEntered.Length <= 0)
                    return;

                ListItemHashtable lt = new ListItemHashtable();
                // Picks an unused negative id, starting at one below minus the dictionary size.
                // With 4 entries it tries -5, then -6 if -5 is taken, and so on.
                lt.ITEM_VARIABLE_ID = ((_VariablesList.Count * -1) - 1);
                while (_VariablesList.ContainsKey(lt.ITEM_VARIABLE_ID))
                    lt.ITEM_VARIABLE_ID--;
                // tsbtnEdit_Click requires this prefix before it allows a rename.
                lt.ITEM_VARIABLE_TEXT = "[Custom] " + ad.TextEntered;

                // Written into the shared dictionary so that btnLoad_Click and the caller see the
                // new variable.
                _VariablesList.Add(lt.ITEM_VARIABLE_ID, lt.ITEM_VARIABLE_TEXT);

                lstCustom.Items.Add(lt);
                lstCustom.SelectedItem = lt;

                ListItemHashtable t = new ListItemHashtable();
                t.ITEM_VARIABLE_ID = lt.ITEM_VARIABLE_ID;
                t.ITEM_VARIABLE_TEXT = lt.ITEM_VARIABLE_TEXT;

                List<object> l = new List<object>();
                l.Add(t);
                // clbVariables gets its own copy, which the edit and remove handlers keep in step
                // by id.
                clbVariables.Items.Add(l);
            }
            ad.Close();
        }

        /// <summary>
        /// Renames a custom variable created by tsbtnNew_Click. The guard accepts only an entry
        /// whose id is in _VariablesList with the same text and the "[Custom] " prefix; other
        /// entries are refused.
        /// </summary>
        private void tsbtnEdit_Click(object sender, EventArgs e)
        {
            if (lstCustom.Items.Count <= 0 || lstCustom.SelectedItem == null)
                return;

            Addons ad = new Addons();
            ad.ShowInTaskbar = false;
            ad.StartPosition = FormStartPosition.CenterParent;
            ad.lblusertext.Text = "Please enter the new name:";

            ListItemHashtable _lt = (ListItemHashtable)lstCustom.SelectedItem;

            string name;
            if (!_VariablesList.TryGetValue(_lt.ITEM_VARIABLE_ID, out name) || name != _lt.ITEM_VARIABLE_TEXT || !_lt.ITEM_VARIABLE_TEXT.StartsWith("[Custom] "))
                return;

            // Nine is the length of the "[Custom] " prefix added on create and rename, so the
            // dialog shows only the user's part.
            ad.TextEntered = _lt.ITEM_VARIABLE_TEXT.Substring(9, (_lt.ITEM_VARIABLE_TEXT.Length - 9));
            if (ad.ShowDialog() == DialogResult.OK)
            {
                // Writes the new name to the dictionary, to the list item and to every
                // clbVariables copy with the same id. Keeping all three identical lets the guard
                // pass again on the next rename.
                _VariablesList[_lt.ITEM_VARIABLE_ID] = "[Custom] " + ad.TextEntered;

                _lt.ITEM_VARIABLE_TEXT = "[Custom] " + ad.TextEntered;

                for (int i = 0; i < clbVariables.Items.Count; i++)
                {
                    List<object> l = (List<object>)clbVariables.Items[i];  

                    ListItemHashtable t = (ListItemHashtable)l[0];
                    ListItemHashtable t1 = (ListItemHashtable)lstCustom.SelectedItem;

                    if(t.ITEM_VARIABLE_ID == t1.ITEM_VARIABLE_ID)
                        t.ITEM_VARIABLE_TEXT = _lt.ITEM_VARIABLE_TEXT;
                }
                lstCustom.SelectedItem = _lt;
            }
            ad.Close();
        }

        /// <summary>
        /// Only checks for an empty list or no selection and changes nothing.
        /// </summary>
        private void lstCustom_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstCustom.Items.Count <= 0 || lstCustom.SelectedItem == null)
                return;
        }
        

        /// <summary>
        /// Only checks for an empty list or no selection and changes nothing.
        /// </summary>
        private void lstNative_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstNative.Items.Count <= 0 || lstNative.SelectedItem == null)
                return;
        }
        
        /// <summary>
        /// Deletes the selected custom entry from lstCustom and every clbVariables row with its id.
        /// The dictionary entry is dropped only when its text still matches, so an expanded value
        /// that shares the id does not remove a variable.
        /// </summary>
        private void tsbtnRemove_Click(object sender, EventArgs e)
        {
            if (lstCustom.Items.Count <= 0 || lstCustom.SelectedItem == null)
                return;

            ListItemHashtable _lt = (ListItemHashtable)lstCustom.SelectedItem;
            string name;
            if (_VariablesList.TryGetValue(_lt.ITEM_VARIABLE_ID, out name) && name == _lt.ITEM_VARIABLE_TEXT)
                _VariablesList.Remove(_lt.ITEM_VARIABLE_ID);

            for(int i = 0; i < clbVariables.Items.Count; i++)
            {
                List<object> l = (List<object>)clbVariables.Items[i];

                ListItemHashtable t = (ListItemHashtable)l[0];
                ListItemHashtable t1 = (ListItemHashtable)lstCustom.SelectedItem;

                if (t.ITEM_VARIABLE_ID == t1.ITEM_VARIABLE_ID)
                {
                    clbVariables.Items.RemoveAt(i);
                }
            }

            // Reselects the same position, or the last item when the removed one was last.
            // Removing index 3 of 4 selects index 2; an emptied list gets no selection.
            int i1 = lstCustom.SelectedIndex;

            lstCustom.Items.RemoveAt(lstCustom.SelectedIndex);

            if (lstCustom.Items.Count > 0)
            {
                if (i1 < lstCustom.Items.Count)
                    lstCustom.SelectedIndex = i1;
                else
                    lstCustom.SelectedIndex = lstCustom.Items.Count - 1;
            }

            
        }

       

        /// <summary>
        /// Rebuilds clbVariables from the current dictionary, so custom variables added so far
        /// appear, then swaps the hosted child from the options control to panel1 and enables
        /// Select all. Load is disabled afterwards, so this runs once per form.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            btnSelectAll.Enabled = true;
            clbVariables.Items.Clear();
            

            foreach (int key in _VariablesList.Keys)
            {
                ListItemHashtable t = new ListItemHashtable();

                t.ITEM_VARIABLE_ID = key;
                t.ITEM_VARIABLE_TEXT = _VariablesList[key];

                List<object> l = new List<object>();
                l.Add(t);
                clbVariables.Items.Add(l);
               
            }

            btnLoad.Enabled = false;

            this.TopMost = true;

            this.ChildControl = panel1;
            this.ClientSize = new System.Drawing.Size(600, 550); 
            panel1.Show();
        }

        
        /// <summary>
        /// Clears both lists, then ticks every row. The refill is left to clbVariables_ItemCheck,
        /// which adds each row whose state changes to checked.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            lstNative.Items.Clear();
            lstCustom.Items.Clear();
            for (int i = 0; i < clbVariables.Items.Count; i++)
            {
                clbVariables.SetItemChecked(i, true);
                
            }

        }

        /// <summary>
        /// Copies a check change into the list that matches the sign of the id: positive ids go to
        /// lstNative, negative ids to lstCustom. Checked adds, Unchecked removes, and Indeterminate
        /// or id zero change nothing. e.NewValue is read because ItemCheck fires before the row's
        /// state is updated. The instance added is the one inside the row's wrapper, so a later
        /// uncheck removes that same object.
        /// </summary>
        private void clbVariables_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            ListItemHashtable t1 = new ListItemHashtable();
            List<object> l1 = new List<object>();
            object item = clbVariables.Items[e.Index];
            {
                l1 = (List<object>)item;
                t1 = (ListItemHashtable)l1[0];

                if(t1.ITEM_VARIABLE_ID > 0)
                {
                    if (e.NewValue == CheckState.Checked)
                    {
                        lstNative.Items.Add(t1);
                    }
                    else if (e.NewValue == CheckState.Unchecked)
                    {
                        lstNative.Items.Remove(t1);
                    }
                }
                
                if(t1.ITEM_VARIABLE_ID < 0)
                {
                    if (e.NewValue == CheckState.Checked)
                    {
                        lstCustom.Items.Add(t1);
                    }
                    else if (e.NewValue == CheckState.Unchecked)
                    {
                        lstCustom.Items.Remove(t1);
                    }
                }
             }
           
        }

        

    }

    

    
}
