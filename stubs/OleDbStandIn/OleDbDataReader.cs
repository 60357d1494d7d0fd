// Stand-in for the MS Access (Jet) OLE DB provider: a data reader over the SQLite ODBC driver's
// reader that hands values back with the .NET types Jet gives for the columns' declared types.
using System.Collections;
using System.Data.Common;
using System.Data.Odbc;
using System.Globalization;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : DbDataReader
    {
        readonly OdbcDataReader _reader;

        internal OleDbDataReader(OdbcDataReader reader)
        {
            _reader = reader;
        }

        public override int Depth { get { return 0; } }
        public override int FieldCount { get { return _reader.FieldCount; } }
        public override bool HasRows { get { return _reader.HasRows; } }
        public override bool IsClosed { get { return _reader.IsClosed; } }
        public override int RecordsAffected { get { return _reader.RecordsAffected; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        public override bool Read()
        {
            try
            {
                return _reader.Read();
            }
            catch (OdbcException exc)
            {
                throw OleDbException.From(exc);
            }
        }

        public override bool NextResult()
        {
            // This stub always gives false, unlike OleDbDataReader, which moves to the next result
            // set of a batch.
            return false;
        }

        public override void Close()
        {
            _reader.Close();
        }

        public override string GetName(int ordinal)
        {
            return _reader.GetName(ordinal);
        }

        public override int GetOrdinal(string name)
        {
            return _reader.GetOrdinal(name);
        }

        public override string GetDataTypeName(int ordinal)
        {
            return _reader.GetDataTypeName(ordinal);
        }

        /// <summary>Jet's type for the column's declared SQLite type (see AccessSql.ColumnTypes).</summary>
        public override Type GetFieldType(int ordinal)
        {
            return AccessSql.JetType(_reader.GetDataTypeName(ordinal)) ?? _reader.GetFieldType(ordinal);
        }

        public override object GetValue(int ordinal)
        {
            if (_reader.IsDBNull(ordinal))
                return DBNull.Value;
            Type type = GetFieldType(ordinal);
            if (type == typeof(byte[]))
                return GetBytesValue(ordinal);
            object value = _reader.GetValue(ordinal);
            // SQLite takes a UNION's column types from its last SELECT, where a NULL has no declared type (the driver's
            // "varchar"): a date there, in the form the stand-in writes, comes back as the date Jet gives.
            DateTime date;
            if (value is string && _reader.GetDataTypeName(ordinal) == "varchar" &&
                DateTime.TryParseExact((string)value, AccessSql.DateForm, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return date;
            if (value.GetType() == type)
                return value;
            if (type == typeof(DateTime) && value is string)
                return DateTime.Parse((string)value, CultureInfo.InvariantCulture);
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        byte[] GetBytesValue(int ordinal)
        {
            long length = _reader.GetBytes(ordinal, 0, null, 0, 0);
            byte[] bytes = new byte[length];
            _reader.GetBytes(ordinal, 0, bytes, 0, (int)length);
            return bytes;
        }

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++)
                values[i] = GetValue(i);
            return count;
        }

        public override bool IsDBNull(int ordinal)
        {
            return _reader.IsDBNull(ordinal);
        }

        public override bool GetBoolean(int ordinal) { return (bool)GetValue(ordinal); }
        /// <summary>
        /// These getters convert the value in this stub, unlike OleDbDataReader, whose typed
        /// getters do no conversion and throw InvalidCastException when the column holds another
        /// type.
        /// </summary>
        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
        public override char GetChar(int ordinal) { return Convert.ToChar(GetValue(ordinal)); }
        public override DateTime GetDateTime(int ordinal) { return (DateTime)GetValue(ordinal); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
        public override Guid GetGuid(int ordinal) { return new Guid(GetValue(ordinal).ToString()); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
        public override string GetString(int ordinal) { return Convert.ToString(GetValue(ordinal), CultureInfo.InvariantCulture); }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            byte[] bytes = GetBytesValue(ordinal);
            if (buffer == null)
                return bytes.Length;
            int count = (int)Math.Max(0, Math.Min(length, bytes.Length - dataOffset));
            Array.Copy(bytes, dataOffset, buffer, bufferOffset, count);
            return count;
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            string text = GetString(ordinal);
            if (buffer == null)
                return text.Length;
            int count = (int)Math.Max(0, Math.Min(length, text.Length - dataOffset));
            text.CopyTo((int)dataOffset, buffer, bufferOffset, count);
            return count;
        }

        /// <summary>The ODBC driver's schema rows, with DataType set to the type GetFieldType gives.</summary>
        public override DataTable GetSchemaTable()
        {
            DataTable schemaTable = _reader.GetSchemaTable();
            if (schemaTable == null)
                return null;
            DataColumn dataType = schemaTable.Columns["DataType"];
            dataType.ReadOnly = false;
            foreach (DataRow row in schemaTable.Rows)
                row[dataType] = GetFieldType(Convert.ToInt32(row["ColumnOrdinal"]));
            dataType.ReadOnly = true;
            return schemaTable;
        }

        public override IEnumerator GetEnumerator()
        {
            return new DbEnumerator(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _reader.Dispose();
            base.Dispose(disposing);
        }
    }
}
