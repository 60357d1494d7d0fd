using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using Base_Lib;
using Base_Lib.Collections;
using Base_Lib.DB;
using Base_Lib.ExceptionHandling;
using SpirolaDataProviderBase.DB;

namespace SPIROLA_Lib.Worksite
{
    /// <summary>
    /// A worksite that requests and surveys are meant for. All worksites of the administrative
    /// database are held in the shared Worksites list.
    /// </summary>
    public class Worksite : IObjectWithId
    {
        protected long _worksiteId;
        protected string _worksiteName = "";
        protected string _worksiteDescription = "";
        protected bool _isNullWorksite;

        protected static WorksitesList _worksites = new WorksitesList();
        public static WorksitesList Worksites { get { return _worksites; } }

        /// <summary>
        /// A new worksite gets a generated id.
        /// </summary>
        public Worksite() : this(HelperFunctions.GenerateID(), "", "") { }

        public Worksite(long worksiteId, string worksiteName, string worksiteDescription)
        {
            _worksiteId = worksiteId;
            WorksiteName = worksiteName;
            WorksiteDescription = worksiteDescription;
        }

        /// <summary>
        /// The "no worksite" entry that comboboxes show first.
        /// </summary>
        public static Worksite CreateNullWorksite()
        {
            Worksite worksite = new Worksite(-1, "-- No worksite --", "");
            worksite._isNullWorksite = true;
            return worksite;
        }

        public long Id { get { return _worksiteId; } }
        public long WorksiteId { get { return _worksiteId; } }

        /// <summary>
        /// The id as the comboboxes hold it: null for the "no worksite" entry.
        /// </summary>
        public long? WorksiteIdValue { get { return _isNullWorksite ? (long?)null : _worksiteId; } }

        public string WorksiteName
        {
            get { return _worksiteName; }
            set { _worksiteName = value ?? ""; }
        }

        public string WorksiteDescription
        {
            get { return _worksiteDescription; }
            set { _worksiteDescription = value ?? ""; }
        }

        public bool IsNullWorksie { get { return _isNullWorksite; } }

        public override string ToString() { return WorksiteName; }
    }

    /// <summary>
    /// The worksites sorted by name (then id).
    /// </summary>
    public class WorksitesList : SortedListWithUniqueIds<Worksite>
    {
        public WorksitesList()
            : base(50, (x, y) => string.Compare(x.WorksiteName, y.WorksiteName, StringComparison.CurrentCultureIgnoreCase))
        {
        }

        public List<Worksite> FindWorksitesByName(string worksiteName)
        {
            List<Worksite> found = new List<Worksite>();
            foreach (Worksite worksite in this)
            {
                if (string.Equals(worksite.WorksiteName.Trim(), (worksiteName ?? "").Trim(), StringComparison.CurrentCultureIgnoreCase))
                    found.Add(worksite);
            }
            return found;
        }
    }

    /// <summary>
    /// The worksites list as a list box, combobox or grid column shows it; with a "no worksite"
    /// entry first when asked. It is a view of the shared Worksites list, so a list box that is
    /// bound again, or a grid's combobox as it opens, shows the worksites added since.
    /// </summary>
    public class WorksitesDataSource : BindingList<Worksite>
    {
        public WorksitesDataSource(bool addNullWorksite)
            : base(new WorksitesView(addNullWorksite ? Worksite.CreateNullWorksite() : null))
        {
        }

        protected class WorksitesView : IList<Worksite>
        {
            protected Worksite _nullWorksite;

            public WorksitesView(Worksite nullWorksite) { _nullWorksite = nullWorksite; }

            protected int Offset { get { return _nullWorksite == null ? 0 : 1; } }
            public int Count { get { return Worksite.Worksites.Count + Offset; } }
            public bool IsReadOnly { get { return true; } }

            public Worksite this[int index]
            {
                get { return index < Offset ? _nullWorksite : Worksite.Worksites.GetItemAt(index - Offset); }
                set { throw new NotSupportedException(); }
            }

            public int IndexOf(Worksite item)
            {
                for (int i = 0; i < Count; i++)
                    if (this[i] == item)
                        return i;
                return -1;
            }

            public bool Contains(Worksite item) { return IndexOf(item) >= 0; }

            public void CopyTo(Worksite[] array, int arrayIndex)
            {
                for (int i = 0; i < Count; i++)
                    array[arrayIndex + i] = this[i];
            }

            public IEnumerator<Worksite> GetEnumerator()
            {
                for (int i = 0; i < Count; i++)
                    yield return this[i];
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
            public void Add(Worksite item) { throw new NotSupportedException(); }
            public void Insert(int index, Worksite item) { throw new NotSupportedException(); }
            public bool Remove(Worksite item) { throw new NotSupportedException(); }
            public void RemoveAt(int index) { throw new NotSupportedException(); }
            public void Clear() { throw new NotSupportedException(); }
        }
    }

    public class WorksitesCombobox : Base_Lib.UserControls.NorvovikComboBox
    {
        public void InitFromWorksitesDataSource(WorksitesDataSource worksitesDataSource)
        {
            DataSource = null;
            DisplayMember = "WorksiteName";
            ValueMember = "WorksiteIdValue";
            DataSource = worksitesDataSource;
        }
    }

    public class WorksitesGridViewCombobox : DataGridViewComboBoxColumn
    {
        public WorksitesGridViewCombobox(WorksitesDataSource worksitesDataSource)
        {
            CellTemplate = new WorksitesGridViewComboboxCell();
            DisplayMember = "WorksiteName";
            ValueMember = "WorksiteIdValue";
            DataSource = worksitesDataSource;
        }
    }

    /// <summary>
    /// Takes the chosen worksite's name to its id, as .NET's combobox cell does through DisplayMember
    /// and ValueMember; Mono's converts the name itself to the id's type, which fails, and the cell
    /// cannot be left.
    /// </summary>
    public class WorksitesGridViewComboboxCell : DataGridViewComboBoxCell
    {
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            foreach (Worksite worksite in (WorksitesDataSource)DataSource)
            {
                if (worksite.WorksiteName == (string)formattedValue)
                    return worksite.WorksiteIdValue;
            }
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }
    }

    /// <summary>
    /// Reads and writes the Worksites table of the administrative database.
    /// </summary>
    public class WorksitesDAO
    {
        public enum OperationType { Insert, Modify, Delete }

        public static bool LoadWorksites(DBConnectionOptions adminDBConnOptions)
        {
            SpirolaDBConnection dbConn = null;
            try
            {
                dbConn = SpirolaDBConnection.OpenSpirolaDBConnection(adminDBConnOptions, SpirolaDBConnection.DatabaseType.SpirolaAdminDB, true, false);
                LoadWorksites(dbConn);
                return true;
            }
            catch (Exception ex)
            {
                ExceptionProcessor.ProcessDBOperationError(dbConn, DatabaseOperationType.QueryingDB, ex, false);
                return false;
            }
            finally
            {
                SpirolaDBConnection.CloseConnection(dbConn);
            }
        }

        /// <summary>
        /// Replaces the shared worksites list with the table's rows.
        /// </summary>
        public static void LoadWorksites(SpirolaDBConnection adminDbConn)
        {
            DataTable table = Base_Lib.DB.HelperDBFunctions.GetDataTable(adminDbConn, CommandType.Text, "SELECT WorksiteId, Name, Description FROM Worksites");
            Worksite.Worksites.Clear();
            foreach (DataRow row in table.Rows)
            {
                Worksite.Worksites.Add(new Worksite(Convert.ToInt64(row["WorksiteId"]), row["Name"] as string, row["Description"] as string));
            }
        }

        public static bool InsertModifyDeleteWorksite(DBConnectionOptions adminDBConnOptions, Worksite worksite, OperationType operationType)
        {
            SpirolaDBConnection dbConn = null;
            try
            {
                dbConn = SpirolaDBConnection.OpenSpirolaDBConnection(adminDBConnOptions, SpirolaDBConnection.DatabaseType.SpirolaAdminDB, true, false);
                DbCommand command = dbConn.Connection.CreateCommand();
                if (operationType == OperationType.Insert)
                    command.CommandText = "INSERT INTO Worksites (Name, Description, WorksiteId) VALUES (?, ?, ?)";
                else if (operationType == OperationType.Modify)
                    command.CommandText = "UPDATE Worksites SET Name = ?, Description = ? WHERE WorksiteId = ?";
                else
                    command.CommandText = "DELETE FROM Worksites WHERE WorksiteId = ?";

                if (operationType != OperationType.Delete)
                {
                    AddParameter(dbConn, command, worksite.WorksiteName);
                    AddParameter(dbConn, command, worksite.WorksiteDescription);
                }
                AddParameter(dbConn, command, worksite.WorksiteId);
                command.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                ExceptionProcessor.ProcessDBOperationError(dbConn, DatabaseOperationType.ModifyingDBGeneral, ex, false);
                return false;
            }
            finally
            {
                SpirolaDBConnection.CloseConnection(dbConn);
            }
        }

        protected static void AddParameter(SpirolaDBConnection dbConn, DbCommand command, object value)
        {
            DbParameter parameter = dbConn.CreateDBParameter();
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }
}
