using System;
using System.Data;
using System.Data.OleDb;

namespace CYLADOR
{
	/// <summary>
	/// Holds an optional DataSet that receives the distinct-value tables, plus the captions built
	/// from the last call.
	/// </summary>
	public class DataSetAid
	{
        public DataSet ds;
        public string[] ColArray;
        public DataSetAid(ref DataSet DataSet)
        {
            ds = DataSet;
        }
        public DataSetAid()
        {
            ds=null;
        }
        private bool ColumnEqual(object A, object B) {

            // Compares two values to see if they are equal. Also compares DBNULL.Value.
            // Note: If your DataTable contains object fields, you then should
            // make sure that all implement IComparable.

            if (A == DBNull.Value && B == DBNull.Value)
                //  both are DBNull.Value -> also equal
                return true;
            else if (A == DBNull.Value || B == DBNull.Value)
                //  only one is DBNull.Value -> NOT equal
                return false;
            else    // value type standard comparison
                return A.Equals(B);
        }

        /// <summary>
        /// Returns a one-column table of the distinct values of FieldName. Sorting by FieldName
        /// puts equal values next to each other, so comparing each row with the previous one is
        /// enough.
        /// </summary>
        public  DataTable SelectDistinct(string TableName, DataTable SourceTable, string FieldName)
        {
            DataTable dt = new DataTable(TableName);
            dt.Columns.Add(FieldName, SourceTable.Columns[FieldName].DataType);
            object LastValue = null;
            // Select by the given sort order!!!
            foreach (DataRow dr in SourceTable.Select("",FieldName)) {
                // A null LastValue marks the first row; DBNull is a real value here, so a group of
                // DBNull rows yields one row.
                if (LastValue == null || !(ColumnEqual(LastValue, dr[FieldName]))) {
                    LastValue = dr[FieldName];
                    dt.Rows.Add(new object[] { LastValue });
                }
            }
            // The result is attached only when the instance was built around a DataSet.
            if(ds!=null) ds.Tables.Add(dt);
            if(dt != null){
                // Slot 0 is the "Operator" caption, followed by one entry per distinct value; 3
                // distinct values give a 4-element array.
                ColArray= new string[dt.Rows.Count+1];
                ColArray[0] = "Operator";
                for(int i = 1; i<= dt.Rows.Count;i++)
                {
                    ColArray[i] = Convert.ToString(dt.Rows[i-1][FieldName]);
                }
            }
            return dt;
        }
	}
}
