/*
 * Opens the Jet database at the given path, reads at most two rows of the named table, checks that
 * the columns the analysis needs are present, and then sets public flags that tell the caller
 * which optional columns exist. The constructor does all the work, so the flags are ready as soon
 * as the object is built. Callers should read ConnStatus first: any failure shows a message box,
 * sets it to false and leaves every flag not yet reached at its default. The optional flags roll
 * up: the three quality columns feed QualityScore, and the second-best columns plus QualityScore
 * feed QC.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
namespace CYLADOR
{
	public class DatabaseInfo
	{
        /// <summary>
        /// Set together with menuItemIdentity_Visible, and true only when First_Name, Last_Name and
        /// Middle_Initial all exist.
        /// </summary>
        public bool menuItem1_Visible = false;
        public bool menuItemIdentity_Visible = false;
        public bool SecondBestFEV1 = false;
        public bool SecondBestFVC = false;
        public bool QGFEV1 = false;
        public bool QGFVC = false;
        public bool QGTest = false;
        public bool QualityScore = false;
        public bool Operator = false;
        public bool VanProvider = false;
        public bool QC = false;
        /// <summary>
        /// Starts true and turns false in any of the catch blocks; nothing in this class sets it
        /// back to true.
        /// </summary>
        public bool ConnStatus = true;

        public DatabaseInfo(string databaseName,string tableName)
        {
            string connectionString =
                @"Provider=Microsoft.Jet.OLEDB.4.0;" +
                @"Data Source=" + databaseName;

            OleDbConnection conn = new OleDbConnection(connectionString);
            // Collects the names of missing columns, each followed by a space; it stays null when
            // no checked column is missing.
            string comment=null;
            try
            {  
                conn.Open();
                // At most two rows are read, which is enough to check the column set and whether
                // the table has any record.
                string sql = "SELECT TOP 2 * FROM "+tableName;

                OleDbCommand cmd = new OleDbCommand(sql, conn);
                DataSet DataSet = new DataSet();

                OleDbDataAdapter myDA = new OleDbDataAdapter(cmd);
                myDA.Fill(DataSet, tableName);
                if (DataSet.HasErrors)
                {
                    this.PrintRowErrs(DataSet);
                }

                if(!DataSet.Tables[0].Columns.Contains("ID")) comment="ID ";
                // Appending to a null string yields just the new text, so a table with ID but
                // without SEX gives "SEX ".
                if(!DataSet.Tables[0].Columns.Contains("SEX")) comment +="SEX ";
                if(!DataSet.Tables[0].Columns.Contains("TestDate")) comment +="TestDate ";
                if(!DataSet.Tables[0].Columns.Contains("FEV1")) comment +="FEV1 ";
                if(!DataSet.Tables[0].Columns.Contains("FVC")) comment +="FVC ";
                if(!DataSet.Tables[0].Columns.Contains("RACE")) comment +="RACE ";
                if(!DataSet.Tables[0].Columns.Contains("HEIGHT")) comment +="HEIGHT ";
                // Age can come from DOB, BirthDate or AGE, so AGE is reported missing only when
                // all three are absent.
                if(!DataSet.Tables[0].Columns.Contains("DOB")&&!DataSet.Tables[0].Columns.Contains("BirthDate")&&!DataSet.Tables[0].Columns.Contains("AGE"))
                { comment +="AGE ";}

                // Only ID, SEX, FEV1, FVC, AGE and TestDate are required; a table lacking only
                // RACE and HEIGHT gives "RACE HEIGHT " and goes on without error.
                if(comment!=null)if (comment.IndexOf("ID")>=0||comment.IndexOf("SEX")>=0||comment.IndexOf("FEV1")>=0||comment.IndexOf("FVC")>=0||comment.IndexOf("AGE")>=0||comment.IndexOf("TestDate")>=0)
                    throw new ApplicationException(comment);

                int TotalCount = DataSet.Tables[0].Rows.Count;
                // The text "empty!" is what the handler below looks for to choose its message.
                if(TotalCount<=0)
                    throw new ApplicationException("the table is empty!");
                if(DataSet.Tables[0].Columns.Contains("First_Name")&&DataSet.Tables[0].Columns.Contains("Last_Name") &&
                    DataSet.Tables[0].Columns.Contains("Middle_Initial"))
                {
                     menuItem1_Visible = true;
                menuItemIdentity_Visible= true;}
                else
                { 
                    menuItem1_Visible = false;
                    menuItemIdentity_Visible= false;}
                if(DataSet.Tables[0].Columns.Contains("FEV12"))
                    SecondBestFEV1 = true;
                else SecondBestFEV1 = false;
                if(DataSet.Tables[0].Columns.Contains("FVC2"))
                    SecondBestFVC = true;
                else SecondBestFVC = false;

                if(DataSet.Tables[0].Columns.Contains("QFEV1"))
                    QGFEV1 = true;
                else QGFEV1 = false;
                if(DataSet.Tables[0].Columns.Contains("QFVC"))
                    QGFVC = true;
                else QGFVC = false;
                if(DataSet.Tables[0].Columns.Contains("QTest"))
                    QGTest = true;
                else QGTest = false;
                // True when any of the three quality columns is present.
                if(QGFEV1||QGFVC||QGTest) QualityScore = true; else QualityScore = false;

                if(DataSet.Tables[0].Columns.Contains("Oper"))
                    Operator = true;
                else Operator = false;

                if(DataSet.Tables[0].Columns.Contains("Provider"))
                    VanProvider = true;
                else VanProvider = false;

                // QC needs at least one second-best column or one quality column.
                if(SecondBestFEV1||SecondBestFVC||QualityScore) this.QC = true; else this.QC = false;

            }
            catch (System.Data.OleDb.OleDbException e)
            {
                MessageBox.Show(e.Errors[0].Message +" 1:\n Alternately, click File->Open from main menu, use open dialog to find your database.", "DataBase Connection...");
                ConnStatus = false;
            }
            catch (ApplicationException e)
            {
                // Tells the empty-table case apart from missing columns by the text of the message
                // thrown above.
                if(e.Message.IndexOf("empty!")>=0)
                    MessageBox.Show("2:Can not find any record in current table. "+e.Message+" Please make sure if select a correct table and database.", "Conlumn name...");
                else MessageBox.Show("3:Can not find conlumn: "+e.Message+"in current table. Please make sure if select a correct table and database.", "Conlumn name...");
                ConnStatus = false;
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "4:DataBase Connection...");
                ConnStatus = false;
            }
            finally
            {
                // Runs on success and failure alike, so the connection is released whichever
                // handler ran.
                conn.Close();
            }
        }
        /// <summary>
        /// Writes the error text of each row that has one to the console; the rows stay in the data
        /// set.
        /// </summary>
        void PrintRowErrs(DataSet dataSet)
        {
            foreach (DataTable t in dataSet.Tables)
                foreach (DataRow r in t.Rows)
                    if (r.HasErrors) Console.WriteLine(r.RowError);
        }
    }
}
