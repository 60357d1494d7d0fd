/*
 * Wraps every PlanQuestSessionStatus value in an object whose text is the status description, and
 * offers one shared list of them to a plain combobox and to a grid view combobox column. The list
 * is built once in a static field. The combobox copies its items and maps a selected item back to
 * its status. The grid column binds to the same list by property name.
 */
using Base_Lib.Extensions;
using Base_Lib.UserControls;
using static SPIROLA_Lib.DB.AdminDBTables;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SpirolaComboBox = Base_Lib.UserControls.NorvovikComboBox;

namespace CYLADOR.Intervention.Forms.IntervQuestPlans.Session
{
    /// <summary>
    /// Holds a database object and adds a member ToString.
    /// Because the combobox shows the global item expression which defaults to the databse objects ToString().
    /// </summary>
    public class SessionStatusComboboxDataSourceObj
    {
        protected SPIROLA_Lib.DB.AdminDBTables.PlanQuestSessionStatus _intervPlansQuestSessionStatus;

        public SessionStatusComboboxDataSourceObj(SPIROLA_Lib.DB.AdminDBTables.PlanQuestSessionStatus _intervPlansQuestSessionStatus)
        {
            this._intervPlansQuestSessionStatus = _intervPlansQuestSessionStatus;
        }

        public SPIROLA_Lib.DB.AdminDBTables.PlanQuestSessionStatus SessionStatus
        {
            get { return _intervPlansQuestSessionStatus; }
        }

        public override string ToString()
        {
            return SessionStatusDescription;
        }

        public string SessionStatusDescription
        {
            get { return _intervPlansQuestSessionStatus.EnumToString(); }
        }

    }

    /// <summary>
    /// Filling the combobox with the database objects.
    /// </summary>
    public class SessionStatusComboboxDataSource : BindingList<SessionStatusComboboxDataSourceObj>
    {
        protected SortedList<int, SessionStatusComboboxDataSourceObj> _statusToStatusDataSourceMap;
        
        public SessionStatusComboboxDataSource()
        {
            System.Array arr = System.Enum.GetValues(typeof(SPIROLA_Lib.DB.AdminDBTables.PlanQuestSessionStatus));
            // The map is keyed by the status as an int, so each status needs a distinct integer
            // value or SortedList.Add throws on the repeated key.
            _statusToStatusDataSourceMap = new SortedList<int, SessionStatusComboboxDataSourceObj>(arr.Length);
            for (int i = 0; i < arr.Length; i++)
            {
                SPIROLA_Lib.DB.AdminDBTables.PlanQuestSessionStatus intervPlansQuestSessionStatus = (SPIROLA_Lib.DB.AdminDBTables.PlanQuestSessionStatus)arr.GetValue(i);
                Add(intervPlansQuestSessionStatus);

                // this[i] is the object just appended, because the list starts empty and each pass
                // adds exactly one item.
                _statusToStatusDataSourceMap.Add((int)intervPlansQuestSessionStatus, this[i]);
            }
        }

        public void Add(SPIROLA_Lib.DB.AdminDBTables.PlanQuestSessionStatus intervPlansQuestSessionStatus)
        {
            Add(new SessionStatusComboboxDataSourceObj(intervPlansQuestSessionStatus));
        }

        public SessionStatusComboboxDataSourceObj GetSessionStatusComboboxDataSourceObj(SPIROLA_Lib.DB.AdminDBTables.PlanQuestSessionStatus sessionStatus)
        {
            // A status value with no defined enum member (an int cast, say) is not in the map and
            // throws KeyNotFoundException.
            return _statusToStatusDataSourceMap[(int)sessionStatus];
        }

        /// <summary>
        /// One instance is shared by every combobox and grid column, so all of them show the same
        /// wrapper objects.
        /// </summary>
        protected static SessionStatusComboboxDataSource _comboboxDatasource = new SessionStatusComboboxDataSource();
        public static SessionStatusComboboxDataSource ComboboxDatasource
        {
            get { return _comboboxDatasource; }
        }
    }

    public class SessionStatusesCombobox : SpirolaComboBox
    {
        protected SessionStatusComboboxDataSource _sessionStatusDataSource;

        public SessionStatusesCombobox()
        {
            _sessionStatusDataSource = SessionStatusComboboxDataSource.ComboboxDatasource;
            foreach (SessionStatusComboboxDataSourceObj statusDataSourceObj in _sessionStatusDataSource)
            {
                // The items are the shared wrapper objects themselves, so the
                // SelectedSessionStatus setter, which looks up the same instances in the map,
                // matches an item here.
                this.Items.Add(statusDataSourceObj);
            }

            this.SelectedIndex = 0;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SPIROLA_Lib.DB.AdminDBTables.PlanQuestSessionStatus SelectedSessionStatus
        {
            // Needs an item to be selected, which the constructor's SelectedIndex = 0 ensures
            // until the selection is cleared.
            get { return ((SessionStatusComboboxDataSourceObj)SelectedItem).SessionStatus; }
            set { SelectedItem = _sessionStatusDataSource.GetSessionStatusComboboxDataSourceObj(value); }
        }
    }

    /// <summary>
    /// Support my combobox datasourceObj class.
    /// </summary>
    public class SessionStatusesGridViewCombobox : DataGridViewComboBoxColumn
    {
        public SessionStatusesGridViewCombobox()
        {
            // These strings must match the property names SessionStatus and
            // SessionStatusDescription, so cell values are the status and the shown text is its
            // description.
            this.ValueMember = "SessionStatus";
            this.DisplayMember = "SessionStatusDescription";

            this.DataSource = SessionStatusComboboxDataSource.ComboboxDatasource;
        }
    }

}
