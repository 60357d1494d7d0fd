/*
 * Shows the tag list held in an Access (Jet OLE DB) table and lets the user act on it. The
 * constructor saves the table, database and folder names and calls GetTagged, which loads every
 * row whose id is not null into the grid. GetTagged also fills the summary boxes, enables or
 * disables the action buttons, and builds SelectedIDs, which Evaluate hands to the Form1
 * singleton. Clear List deletes every row and then calls GetTagged again to refresh the view. The
 * static TagThisID adds one row, first creating or rebuilding the table when DetermineTables says
 * it is needed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace CYLADOR
{
	public class TagList : System.Windows.Forms.Form
	{
		/// <summary>
		/// Public so code holding this form can read the chosen ID after Close; it stays null
		/// unless OK_Click reads a cell without error.
		/// </summary>
		public string WantedID = null; 
		/// <summary>
		/// Slot 0 holds the label passed to GetTagged, and slots 1..n hold the ID of each loaded
		/// row in grid order, so the length is row count + 1.
		/// </summary>
		private string[] SelectedIDs;

		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.Button Cancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Kept so Clear List can delete and reload the same table without the caller passing the
		/// names again.
		/// </summary>
		private string DataBase;
		private string DataTable;
		private string DataPath;

		private System.Data.DataViewManager dvmID;
		private System.Windows.Forms.DataGrid dataGridID;
		private System.Data.DataSet dsID;
		private System.Data.DataView dataView1;
		private System.Windows.Forms.Label labelLname;
		private System.Windows.Forms.Label labelFname;
		private System.Windows.Forms.Label labelMinitial;
		private System.Windows.Forms.GroupBox groupBoxSummary;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxCreatdTime;
		private System.Windows.Forms.TextBox textBoxDataBase;
		private System.Windows.Forms.TextBox textBoxDataTable;
		private System.Windows.Forms.TextBox textBoxTotalIndividuals;
		private System.Windows.Forms.Button buttonEvaluate;
		private System.Windows.Forms.Button buttonPrintList;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Windows.Forms.Button buttonClearList;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxLastUpdatedTime;

		public TagList(string TbName, string DbName, string DbPath)
		{

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			DataBase=DbName;
			DataTable=TbName;
			DataPath=DbPath;

			// Must run after InitializeComponent, because GetTagged writes into the grid, text
			// boxes and buttons created there.
			GetTagged("Tagged for QC",TbName, DbName, DbPath);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.OK = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.labelLname = new System.Windows.Forms.Label();
			this.textBoxCreatdTime = new System.Windows.Forms.TextBox();
			this.labelFname = new System.Windows.Forms.Label();
			this.textBoxDataBase = new System.Windows.Forms.TextBox();
			this.labelMinitial = new System.Windows.Forms.Label();
			this.textBoxDataTable = new System.Windows.Forms.TextBox();
			this.groupBoxSummary = new System.Windows.Forms.GroupBox();
			this.textBoxTotalIndividuals = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxLastUpdatedTime = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.dataGridID = new System.Windows.Forms.DataGrid();
			this.buttonEvaluate = new System.Windows.Forms.Button();
			this.buttonPrintList = new System.Windows.Forms.Button();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.buttonClearList = new System.Windows.Forms.Button();
			this.groupBoxSummary.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridID)).BeginInit();
			this.SuspendLayout();
			// 
			// OK
			// 
			this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OK.Location = new System.Drawing.Point(368, 432);
			this.OK.Name = "OK";
			this.OK.Size = new System.Drawing.Size(72, 24);
			this.OK.TabIndex = 7;
			this.OK.Text = "Current ID";
			this.OK.Click += new System.EventHandler(this.OK_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(480, 432);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(72, 24);
			this.Cancel.TabIndex = 8;
			this.Cancel.Text = "Exit";
			this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// labelLname
			// 
			this.labelLname.Location = new System.Drawing.Point(40, 40);
			this.labelLname.Name = "labelLname";
			this.labelLname.Size = new System.Drawing.Size(88, 16);
			this.labelLname.TabIndex = 14;
			this.labelLname.Text = "Created Time:";
			// 
			// textBoxCreatdTime
			// 
			this.textBoxCreatdTime.Location = new System.Drawing.Point(184, 40);
			this.textBoxCreatdTime.Name = "textBoxCreatdTime";
			this.textBoxCreatdTime.Size = new System.Drawing.Size(360, 20);
			this.textBoxCreatdTime.TabIndex = 13;
			this.textBoxCreatdTime.Text = "";
			// 
			// labelFname
			// 
			this.labelFname.Location = new System.Drawing.Point(16, 48);
			this.labelFname.Name = "labelFname";
			this.labelFname.Size = new System.Drawing.Size(72, 16);
			this.labelFname.TabIndex = 16;
			this.labelFname.Text = "DataBase:";
			// 
			// textBoxDataBase
			// 
			this.textBoxDataBase.Location = new System.Drawing.Point(160, 48);
			this.textBoxDataBase.Name = "textBoxDataBase";
			this.textBoxDataBase.Size = new System.Drawing.Size(360, 20);
			this.textBoxDataBase.TabIndex = 15;
			this.textBoxDataBase.Tag = "";
			this.textBoxDataBase.Text = "";
			// 
			// labelMinitial
			// 
			this.labelMinitial.Location = new System.Drawing.Point(16, 72);
			this.labelMinitial.Name = "labelMinitial";
			this.labelMinitial.Size = new System.Drawing.Size(88, 16);
			this.labelMinitial.TabIndex = 18;
			this.labelMinitial.Text = "Data Table:";
			// 
			// textBoxDataTable
			// 
			this.textBoxDataTable.Location = new System.Drawing.Point(160, 72);
			this.textBoxDataTable.Name = "textBoxDataTable";
			this.textBoxDataTable.Size = new System.Drawing.Size(360, 20);
			this.textBoxDataTable.TabIndex = 17;
			this.textBoxDataTable.Text = "";
			// 
			// groupBoxSummary
			// 
			this.groupBoxSummary.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.textBoxTotalIndividuals,
																						   this.label2,
																						   this.textBoxDataBase,
																						   this.textBoxDataTable,
																						   this.labelFname,
																						   this.labelMinitial,
																						   this.textBoxLastUpdatedTime,
																						   this.label1});
			this.groupBoxSummary.Location = new System.Drawing.Point(24, 16);
			this.groupBoxSummary.Name = "groupBoxSummary";
			this.groupBoxSummary.Size = new System.Drawing.Size(536, 160);
			this.groupBoxSummary.TabIndex = 19;
			this.groupBoxSummary.TabStop = false;
			this.groupBoxSummary.Text = "Summary:   ";
			// 
			// textBoxTotalIndividuals
			// 
			this.textBoxTotalIndividuals.Location = new System.Drawing.Point(160, 120);
			this.textBoxTotalIndividuals.Name = "textBoxTotalIndividuals";
			this.textBoxTotalIndividuals.Size = new System.Drawing.Size(360, 20);
			this.textBoxTotalIndividuals.TabIndex = 21;
			this.textBoxTotalIndividuals.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 96);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(144, 16);
			this.label2.TabIndex = 22;
			this.label2.Text = "Last Updated Time:";
			// 
			// textBoxLastUpdatedTime
			// 
			this.textBoxLastUpdatedTime.Location = new System.Drawing.Point(160, 96);
			this.textBoxLastUpdatedTime.Name = "textBoxLastUpdatedTime";
			this.textBoxLastUpdatedTime.Size = new System.Drawing.Size(360, 20);
			this.textBoxLastUpdatedTime.TabIndex = 21;
			this.textBoxLastUpdatedTime.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 120);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(144, 16);
			this.label1.TabIndex = 22;
			this.label1.Text = "Total Individuals Tagged: ";
			// 
			// dataGridID
			// 
			this.dataGridID.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dataGridID.CaptionVisible = false;
			this.dataGridID.DataMember = "";
			this.dataGridID.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridID.Location = new System.Drawing.Point(24, 184);
			this.dataGridID.Name = "dataGridID";
			this.dataGridID.PreferredColumnWidth = 95;
			this.dataGridID.Size = new System.Drawing.Size(536, 232);
			this.dataGridID.TabIndex = 20;
			// 
			// buttonEvaluate
			// 
			this.buttonEvaluate.Location = new System.Drawing.Point(32, 432);
			this.buttonEvaluate.Name = "buttonEvaluate";
			this.buttonEvaluate.Size = new System.Drawing.Size(72, 24);
			this.buttonEvaluate.TabIndex = 8;
			this.buttonEvaluate.Text = "Evaluate";
			this.buttonEvaluate.Click += new System.EventHandler(this.buttonEvaluate_Click);
			// 
			// buttonPrintList
			// 
			this.buttonPrintList.Location = new System.Drawing.Point(144, 432);
			this.buttonPrintList.Name = "buttonPrintList";
			this.buttonPrintList.Size = new System.Drawing.Size(72, 24);
			this.buttonPrintList.TabIndex = 7;
			this.buttonPrintList.Text = "Print List";
			this.buttonPrintList.Click += new System.EventHandler(this.buttonPrintList_Click);
			// 
			// printDocument1
			// 
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
			// 
			// buttonClearList
			// 
			this.buttonClearList.Location = new System.Drawing.Point(256, 432);
			this.buttonClearList.Name = "buttonClearList";
			this.buttonClearList.Size = new System.Drawing.Size(72, 24);
			this.buttonClearList.TabIndex = 8;
			this.buttonClearList.Text = "Clear List";
			this.buttonClearList.Click += new System.EventHandler(this.buttonClearList_Click);
			// 
			// TagList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(594, 472);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		   this.textBoxCreatdTime,
																		   this.labelLname,
																		   this.OK,
																		   this.Cancel,
																		   this.groupBoxSummary,
																		   this.dataGridID,
																		   this.buttonEvaluate,
																		   this.buttonPrintList,
																		   this.buttonClearList});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TagList";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Tag List";
			this.TopMost = true;
			this.groupBoxSummary.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridID)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Closes the list, brings Form1 back, and reloads Form1's whole ID lists only when its
		/// TagListFlag returns true.
		/// </summary>
		private void Cancel_Click(object sender, System.EventArgs e)
		{
			Form1 Form = Form1.GetInstance();

			this.Close();
			Form.Activate();
			Form.Show();

			// update further tagging flags
			if (Form.TagListFlag())
				//load Tag List
				Form.GetWholeIDLists();

		}

		private void OK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Reads column 0 of the grid's current row; if that read throws, the error goes
				// only to the console, WantedID keeps its old value, and the form still closes.
				WantedID=dataGridID[dataGridID.CurrentRowIndex,0].ToString().Trim();
			}
			catch(Exception Ex)
			{
				Console.WriteLine("Error:{0}",Ex.Message);
			}

			this.Close();

		}

		private void GetTagged(string where, string tableName, string databaseName, string databasePath)
		{
			// The data source is the folder and file name joined with "/".
			string connectionstr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+databasePath+"/"+databaseName;
			OleDbConnection conn = new OleDbConnection(connectionstr);

			try
			{
				conn.Open();

				// Rows with a null id are left out, so the count and SelectedIDs cover only rows
				// that have an ID.
				string select = "SELECT * FROM " + tableName + " WHERE id is not null ";
				OleDbCommand objCommand = new OleDbCommand(select,conn);

				dsID=new DataSet();
				OleDbDataAdapter objAdapter=new OleDbDataAdapter(objCommand);
				objAdapter.Fill(dsID,tableName);

				this.dvmID=new System.Data.DataViewManager(dsID);
				this.dataView1=dvmID.CreateDataView(dsID.Tables[tableName]);

				this.dataGridID.DataSource=this.dataView1;

				// set grid style

				DataGridTableStyle myGridTableStyle = new DataGridTableStyle();
				// MappingName must equal the table name used in Fill, or the style is not applied
				// to the bound view; if any named column below is absent, the failure jumps to the
				// general catch and the summary boxes stay unfilled.
				myGridTableStyle.MappingName=tableName;
			
				// Clear the GridTableStylesCollection of any existing tablestyles.
				dataGridID.TableStyles.Clear();

				// Add custom DataGridTableStyle to the DataGrid.
				dataGridID.TableStyles.Add(myGridTableStyle);

				// Modifies the width of a column.
				dataGridID.TableStyles[tableName].GridColumnStyles["ID"].Width = 80;
				dataGridID.TableStyles[tableName].GridColumnStyles["Evaluation"].Width = 120;
				dataGridID.TableStyles[tableName].GridColumnStyles["Tag_Date"].Width = 60;
				dataGridID.TableStyles[tableName].GridColumnStyles["DataBaseName"].Width = 160;
				dataGridID.TableStyles[tableName].GridColumnStyles["DataTable"].Width = 140;


				this.dataGridID.Show();

				// backup selected IDs
				SelectedIDs = new string [dsID.Tables[0].Rows.Count+1];
				// Slot 0 is always set, even when the table is empty, so Evaluate still passes the
				// label.
				SelectedIDs[0]=where;

				// backup table
				this.textBoxDataBase.Text = databaseName;
				this.textBoxDataTable.Text = tableName;

				this.textBoxTotalIndividuals.Text=dsID.Tables[0].Rows.Count.ToString();

				// counting condition
				if (dsID.Tables[0].Rows.Count == 0)
				{	
					// disable to clear list when list is empty
					this.buttonClearList.Enabled = false;
					// disable to evaluate when tag list is empty
					this.buttonEvaluate.Enabled = false;
					// disable to print list when tag list is empty
					this.buttonPrintList.Enabled = false;
					// disable to update current ID when tag list is empty
					this.OK.Enabled = false;
					this.textBoxCreatdTime.Text = "";
					this.textBoxLastUpdatedTime.Text ="";

				}
				else
				{
					this.buttonClearList.Enabled = true;
					this.buttonEvaluate.Enabled = true;
					this.buttonPrintList.Enabled = true;
					this.OK.Enabled = true;

					// Created time is the Tag_Date text of the first returned row and last updated
					// time that of the last one; the query has no ORDER BY, so this follows the
					// order the provider returns rows in.
					string sReadTime = dsID.Tables[0].Rows[0]["Tag_Date"].ToString();
					this.textBoxCreatdTime.Text=sReadTime;

					string sUpdateTime = dsID.Tables[0].Rows[dsID.Tables[0].Rows.Count-1]["Tag_Date"].ToString();
					this.textBoxLastUpdatedTime.Text=sUpdateTime;

					// backup IDs
					for (int i=0; i<dsID.Tables[0].Rows.Count; ++i)
						SelectedIDs[i+1] = Convert.ToString(dsID.Tables[0].Rows[i]["ID"]);
				}

			}
			catch(OleDbException DbException)
			{
				// Only the first provider error is printed, and nothing is shown to the user; the
				// finally block closes the connection on every path.
				Console.WriteLine("Error: {0}",DbException.Errors[0].Message);
			}
			catch(Exception Ex)
			{
				Console.WriteLine("Error:{0}",Ex.Message);
			}
			finally
			{
				conn.Close();
			}

		}

		private void dataGridID_FormatDate(object sender, System.Windows.Forms.ConvertEventArgs e)
		{
			// Leaves the value untouched unless the grid wants a string and the value is a
			// DateTime, which is then cut to its short date form.
			if (e.DesiredType != typeof(string)) return;
			if (e.Value.GetType() != typeof(System.DateTime)) return;

			DateTime dt = (DateTime)e.Value;
			e.Value = dt.ToShortDateString();
		}


		private void buttonFind_Click(object sender, System.EventArgs e)
		{
		}


		private void buttonUpdateRiskList_Click(object sender, System.EventArgs e)
		{
			Form1 Form = Form1.GetInstance();

			// Set before RunRiskList so Form1 treats the run as a risk list update only.
			Form.UpdatingRiskList=true;	// determine that this is for updating risk list only

			this.Hide(); // this form does not need to be removed. We use it later
			Form.Activate();
			Form.Show();


			Form.RunRiskList();

			// again, this form does not exist any more
			this.Close();
		}

			
		private void buttonEvaluate_Click(object sender, System.EventArgs e)
		{
			Form1 Form = Form1.GetInstance();

			this.Hide(); // this form does not need to be removed. We use it later
			Form.Activate();
			Form.Show();

			// Passes SelectedIDs (label at index 0, IDs after it) with the source name "Tag List";
			// the form is hidden first, so Form1 is in front while this runs.
			Form.GetSelectedIDLists(SelectedIDs, "Tag List");

			// again, this form does not exist any more
			this.Close();

		}

		// Print List
		Print.PrinterClass PrintC;
		private void buttonPrintList_Click(object sender, System.EventArgs e)
		{
			
			// A new printer object is built on each click and must exist before Print, because
			// PrintPage calls into it.
			PrintC=new Print.PrinterClass(printDocument1,this.dataGridID);
			printDocument1.Print();

		}
		

		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// A true result sets HasMorePages, so the print system raises PrintPage again; a false
			// result leaves HasMorePages false and ends the job.
			if(PrintC.Print(e.Graphics))
			{
				e.HasMorePages= true;
				return;
			}
		}


		//static function for tag all the selected IDs
		public static void TagThisID(string ID, string Action, string tableName, string databaseName, string databasePath)
		{

			// get current form for update tag and risk list
			Form1 Form = Form1.GetInstance();

			DateTime DateTime1 = System.DateTime.Now;
			// Dropping the time part means only the day is stored, written as a short date string
			// followed by a space.
			DateTime1 = DateTime1.Date;
			string connectionstr2= "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+databasePath+"/"+databaseName;

			OleDbConnection conn2 = new OleDbConnection(connectionstr2);

			try
			{
				conn2.Open();

				// No tag table means create it; when GetAction returns false for "Evaluation", the
				// table is dropped and recreated, which discards its rows; otherwise the insert
				// goes straight into the existing table.
				if(!DetermineTables.GetTagTable(databaseName, databasePath))
				{
					string insert0 = "CREATE TABLE " + tableName + " ( ID CHAR(20), Evaluation CHAR(60), Tag_Date CHAR(32),DataBaseName CHAR(60),DataTable CHAR(50))";						
					OleDbCommand objTblCommand = new OleDbCommand(insert0,conn2);
					int num = objTblCommand.ExecuteNonQuery();
				}
					
				else if (!DetermineTables.GetAction("Evaluation", tableName, databaseName, databasePath))
				{
					//in case the tag list is out-of-date, need to re-build a new database
					string insert0 = "DROP TABLE " + tableName ;						
					OleDbCommand objTblCommand = new OleDbCommand(insert0,conn2);
					int num = objTblCommand.ExecuteNonQuery();

					insert0 = "CREATE TABLE " + tableName + " ( ID CHAR(20), Evaluation CHAR(60), Tag_Date CHAR(32),DataBaseName CHAR(60),DataTable CHAR(50))";						
					objTblCommand = new OleDbCommand(insert0,conn2);
					num = objTblCommand.ExecuteNonQuery();
				}
					
				// OleDb binds "?" placeholders by position, not by name, so the five parameters
				// below must stay in the same order as the CREATE TABLE columns.
				string insert = "INSERT INTO " + tableName + " VALUES ( ?, ?, ?, ?, ?  ) ";


				OleDbCommand objCommand = new OleDbCommand(insert,conn2);
				// A null ID is stored as DBNull, and GetTagged's "id is not null" filter will then
				// never show that row.
				objCommand.Parameters.AddWithValue("@ID", (object)ID ?? DBNull.Value);
				objCommand.Parameters.AddWithValue("@Evaluation", Action + " ");
				objCommand.Parameters.AddWithValue("@Tag_Date", DateTime1.ToShortDateString() + " ");
				// Both names come from Form1's current selection, stored as an empty string when
				// null.
				objCommand.Parameters.AddWithValue("@DataBaseName", Form.SelectedDatabaseName ?? "");
				objCommand.Parameters.AddWithValue("@DataTable", Form.SelectedTableName ?? "");
				int num2 = objCommand.ExecuteNonQuery();

			}
			catch(OleDbException DbException)
			{
				// Only OleDbException is caught here; any other exception reaches the caller after
				// the connection is closed.
				Console.WriteLine("Error: {0}",DbException.Errors[0].Message);
			}
			finally
			{
				conn2.Close();
			}

		}




		private void buttonClearList_Click(object sender, System.EventArgs e)
		{
			// The reload runs even if the delete failed, so the grid, count and buttons always
			// show what the table now holds.
			CleanTagList(DataTable, DataBase, DataPath);

			GetTagged("Tagged for QC",DataTable, DataBase, DataPath);
		}

		private void CleanTagList(string tableName, string databaseName, string databasePath)
		{
			DateTime DateTime1 = System.DateTime.Now;
			DateTime1 = DateTime1.Date;

			string connectionstr2= "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+databasePath+"/"+databaseName;
			OleDbConnection conn2 = new OleDbConnection(connectionstr2);

			try
			{
				conn2.Open();

				// Removes every row but keeps the table and its columns, so later inserts need no
				// CREATE.
				string insert = "DELETE " + "*" + " FROM " + tableName;

				OleDbCommand objCommand = new OleDbCommand(insert,conn2);
				int num2 = objCommand.ExecuteNonQuery();

			}
			catch(OleDbException DbException)
			{
				Console.WriteLine("Error: {0}",DbException.Errors[0].Message);
			}
			finally
			{
				conn2.Close();
			}

		}




	}
}
