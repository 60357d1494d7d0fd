/*
 * Shows a modal lookup dialog that loads distinct person rows (name, ID, sex, race) from a Jet
 * database table into a grid, lets the user narrow them by name, and hands back the chosen row's
 * ID through WantedID. The constructor builds the controls before querying, because GetIdentity
 * binds its results to the grid. GetIdentity fills dsID and dvmID once, and the Find button reuses
 * them to filter in memory without querying the database again. OK reads the current grid row,
 * while Cancel leaves WantedID unset.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data ;
using System.Data.OleDb;

namespace CYLADOR
{
		public class Identity : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.DataGrid dataGridID;
		/// <summary>
		/// Stays null unless OK is clicked while the grid has a valid current row, so callers read
		/// it after the dialog closes.
		/// </summary>
		public string WantedID=null;
		/// <summary>
		/// Keeps the table name so buttonFind_Click can reach the same DataViewSettings entry and
		/// DataTable that GetIdentity filled under that name.
		/// </summary>
		private string DataTable;
		private System.Data.DataViewManager dvmID;
		private System.Data.DataSet dsID;
		private System.Data.DataView dataView1;
		private System.Windows.Forms.Label labelLname;
		private System.Windows.Forms.TextBox textBoxLname;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label labelFname;
		private System.Windows.Forms.TextBox textBoxFname;
		private System.Windows.Forms.Button buttonFind;
		private System.Windows.Forms.Label labelMinitial;
		private System.Windows.Forms.TextBox textBoxMinitial;
		private System.ComponentModel.Container components = null;

		public Identity(string TbName,string DbName)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			DataTable=TbName;
			// With a null filter the dialog opens listing every row whose id is not null.
			GetIdentity(null,TbName,DbName);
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
	
		private void InitializeComponent()
		{
			this.OK = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.labelLname = new System.Windows.Forms.Label();
			this.textBoxLname = new System.Windows.Forms.TextBox();
			this.labelFname = new System.Windows.Forms.Label();
			this.textBoxFname = new System.Windows.Forms.TextBox();
			this.labelMinitial = new System.Windows.Forms.Label();
			this.textBoxMinitial = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.buttonFind = new System.Windows.Forms.Button();
			this.dataGridID = new System.Windows.Forms.DataGrid();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridID)).BeginInit();
			this.SuspendLayout();
			// 
			// OK
			// 
			this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OK.Location = new System.Drawing.Point(128, 456);
			this.OK.Name = "OK";
			this.OK.Size = new System.Drawing.Size(72, 24);
			this.OK.TabIndex = 7;
			this.OK.Text = "OK";
			this.OK.Click += new System.EventHandler(this.OK_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(384, 456);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(72, 24);
			this.Cancel.TabIndex = 8;
			this.Cancel.Text = "Cancel";
			this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// labelLname
			// 
			this.labelLname.Location = new System.Drawing.Point(88, 40);
			this.labelLname.Name = "labelLname";
			this.labelLname.Size = new System.Drawing.Size(72, 16);
			this.labelLname.TabIndex = 14;
			this.labelLname.Text = "Last Name";
			// 
			// textBoxLname
			// 
			this.textBoxLname.Location = new System.Drawing.Point(88, 56);
			this.textBoxLname.Name = "textBoxLname";
			this.textBoxLname.Size = new System.Drawing.Size(120, 20);
			this.textBoxLname.TabIndex = 13;
			this.textBoxLname.Text = "";
			// 
			// labelFname
			// 
			this.labelFname.Location = new System.Drawing.Point(224, 40);
			this.labelFname.Name = "labelFname";
			this.labelFname.Size = new System.Drawing.Size(72, 16);
			this.labelFname.TabIndex = 16;
			this.labelFname.Text = "First Name";
			// 
			// textBoxFname
			// 
			this.textBoxFname.Location = new System.Drawing.Point(224, 56);
			this.textBoxFname.Name = "textBoxFname";
			this.textBoxFname.Size = new System.Drawing.Size(120, 20);
			this.textBoxFname.TabIndex = 15;
			this.textBoxFname.Text = "";
			// 
			// labelMinitial
			// 
			this.labelMinitial.Location = new System.Drawing.Point(360, 40);
			this.labelMinitial.Name = "labelMinitial";
			this.labelMinitial.Size = new System.Drawing.Size(88, 16);
			this.labelMinitial.TabIndex = 18;
			this.labelMinitial.Text = "Middle Initial";
			// 
			// textBoxMinitial
			// 
			this.textBoxMinitial.Location = new System.Drawing.Point(360, 56);
			this.textBoxMinitial.Name = "textBoxMinitial";
			this.textBoxMinitial.Size = new System.Drawing.Size(64, 20);
			this.textBoxMinitial.TabIndex = 17;
			this.textBoxMinitial.Text = "";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.buttonFind);
			this.groupBox2.Location = new System.Drawing.Point(24, 16);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(576, 88);
			this.groupBox2.TabIndex = 19;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Type Name:";
			// 
			// buttonFind
			// 
			this.buttonFind.Location = new System.Drawing.Point(448, 32);
			this.buttonFind.Name = "buttonFind";
			this.buttonFind.Size = new System.Drawing.Size(72, 32);
			this.buttonFind.TabIndex = 0;
			this.buttonFind.Text = "Find...";
			this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
			// 
			// dataGridID
			// 
			this.dataGridID.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dataGridID.CaptionVisible = false;
			this.dataGridID.DataMember = "";
			this.dataGridID.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridID.Location = new System.Drawing.Point(24, 120);
			this.dataGridID.Name = "dataGridID";
			this.dataGridID.Size = new System.Drawing.Size(576, 264);
			this.dataGridID.TabIndex = 20;
			// 
			// Identity
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(626, 488);
			this.ControlBox = false;
			this.Controls.Add(this.dataGridID);
			this.Controls.Add(this.labelMinitial);
			this.Controls.Add(this.textBoxMinitial);
			this.Controls.Add(this.textBoxFname);
			this.Controls.Add(this.textBoxLname);
			this.Controls.Add(this.labelFname);
			this.Controls.Add(this.labelLname);
			this.Controls.Add(this.OK);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.groupBox2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Identity";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Individual Identity ...";
			this.TopMost = true;
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridID)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void Cancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void OK_Click(object sender, System.EventArgs e)
		{
			// This is null if loading failed and nothing was bound, and in that case WantedID
			// stays null.
			DataView shownView=dataGridID.DataSource as DataView;
			if(shownView!=null && dataGridID.CurrentRowIndex>=0 && dataGridID.CurrentRowIndex<shownView.Count)
				WantedID=dataGridID[dataGridID.CurrentRowIndex,3].ToString();
			this.Close();
		}

		/// <summary>
		/// A null where or "Whole Dataset" adds no id restriction; any other value is inserted as
		/// the IN list, e.g. "3,7" gives "AND id in( 3,7 )".
		/// </summary>
		private void GetIdentity(string where , string tableName ,string databaseName)
		{
		
			string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + databaseName;

			OleDbConnection myConnection = new OleDbConnection(connectionString);
			
			try
			{
				myConnection.Open();
				string SqlQuery = "SELECT distinct Last_Name,Middle_Initial ,First_Name, ID, SEX, Race " +
					"FROM " + tableName +" WHERE id is not null ";
				if(where!=null && where!="Whole Dataset")SqlQuery=SqlQuery+" AND id in( "+where+" )";
				SqlQuery= SqlQuery +" ORDER BY Last_Name, First_Name";
				OleDbCommand myCommand = new OleDbCommand(SqlQuery,myConnection );
				dsID = new DataSet();
				OleDbDataAdapter da = new OleDbDataAdapter(myCommand);
				// Names the DataTable after tableName so later lookups by DataTable and the table
				// style's MappingName find it.
				da.Fill(dsID,tableName);
				
				dvmID=new DataViewManager(dsID);
				dataView1=dvmID.CreateDataView(dsID.Tables[tableName]);
				dataGridID.DataSource=dataView1;
				DataGridTableStyle Ts1 = new DataGridTableStyle();
				Ts1.MappingName = tableName;
				dataGridID.TableStyles.Clear();
				dataGridID.TableStyles.Add(Ts1);
				dataGridID.Show();
				
			}
			catch(OleDbException E)
			{
				// Errors only go to the console, and a failure before the view is built leaves
				// dvmID null, which makes Find return at once.
				Console.WriteLine("Error: {0}",E.Errors[0].Message);
			}
			catch(Exception E)
			{
				Console.WriteLine("Error:{0}",E.Message);
			}
			finally
			{
				myConnection.Close();
			}
		}

		/// <summary>
		/// Doubles single quotes so that O'Brien becomes O''Brien inside the quoted RowFilter
		/// literal.
		/// </summary>
		private static string EscapeFilterValue(string value)
		{
			return value.Replace("'","''");
		}

		private void buttonFind_Click(object sender, System.EventArgs e)
		{
			if(dvmID==null)return;
			string ww=null;
			// The most specific combination of filled boxes wins; e.g. with last name and middle
			// initial filled and first name empty, the third branch applies.
			if(textBoxLname.Text.Length>0 && textBoxFname.Text.Length >0 && textBoxMinitial.Text.Length>0)
			{
				ww="Last_Name= '"+EscapeFilterValue(textBoxLname.Text)+
					"' AND First_Name= '"+EscapeFilterValue(textBoxFname.Text)+
					"' AND Middle_Initial= '"+EscapeFilterValue(textBoxMinitial.Text)+"'";
			}
			else if(textBoxLname.Text.Length >0 && textBoxFname.Text.Length >0)
			{
				ww="Last_Name= '"+EscapeFilterValue(textBoxLname.Text)+
					"' AND First_Name= '"+EscapeFilterValue(textBoxFname.Text)+"'";
			}
			else if(textBoxLname.Text.Length >0 && textBoxMinitial.Text.Length>0)
			{
				ww="Last_Name= '"+EscapeFilterValue(textBoxLname.Text)+
					"' AND Middle_Initial= '"+EscapeFilterValue(textBoxMinitial.Text)+"'";
			}
			else if(textBoxFname.Text.Length >0 && textBoxMinitial.Text.Length>0)
			{
				ww="First_Name= '"+EscapeFilterValue(textBoxFname.Text)+
					"' AND Middle_Initial= '"+EscapeFilterValue(textBoxMinitial.Text)+"'";
			}
			else if(textBoxLname.Text.Length >0)ww="Last_Name= '"+EscapeFilterValue(textBoxLname.Text)+"'";
			else if(textBoxFname.Text.Length >0)ww="First_Name='"+EscapeFilterValue(textBoxFname.Text)+"'";
			else if(textBoxMinitial.Text.Length >0)ww="Middle_Initial='"+EscapeFilterValue(textBoxMinitial.Text)+"'";
			else ww="";
			// An empty filter shows all loaded rows again, and the new view created below picks up
			// this filter from the manager's settings.
			dvmID.DataViewSettings[DataTable].RowFilter=ww;
			DataView dataView2=dvmID.CreateDataView(dsID.Tables[DataTable]);
			dataGridID.DataSource=dataView2;
		}

		
		
	}
}
