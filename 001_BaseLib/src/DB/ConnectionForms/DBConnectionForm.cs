using System;
using System.Drawing;
using System.Windows.Forms;

using Base_Lib.UserControls;
using SpirolaDataProviderBase.DB;

namespace Base_Lib.DB.ConnectionForms
{
	/// <summary>
	/// Dialog in which the user corrects the settings of a connection that failed. Each try goes
	/// through SpirolaDBConnection, which shows why a try failed; the dialog then stays open.
	/// </summary>
	public class DBConnectionForm : FormBase
	{
		protected SpirolaDBConnection.DatabaseType _databaseType;
		protected DBConnectionOptions _dbConnectionOptions;
		protected SpirolaDBConnection _spirolaDBConnection;

		protected NorvovikSingleLineTextBox _textBox_DataSource, _textBox_DatabaseName, _textBox_UserName,
			_textBox_Password, _textBox_MSAccessDBPassword;

		protected int _nextRowTop = 10;

		protected DBConnectionForm(bool isRetrieveOperation, SpirolaDBConnection.DatabaseType databaseType,
			DBConnectionOptions dbConnectionOptions)
		{
			_databaseType = databaseType;
			_dbConnectionOptions = (DBConnectionOptions)((ICloneable)dbConnectionOptions).Clone();

			Text = isRetrieveOperation ? "Connect to the database..." : "Connect to the database to save...";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;

			DBConnectionOptions.Connection_Type connType = _dbConnectionOptions.ConnectionType;
			_textBox_DataSource = AddRow(connType == DBConnectionOptions.Connection_Type.MSAccess ? "Database File:"
				: connType == DBConnectionOptions.Connection_Type.SQLServer ? "SQL Server Name:" : "Data Source Name:",
				_dbConnectionOptions.DataSource, false);
			if (connType == DBConnectionOptions.Connection_Type.SQLServer)
				_textBox_DatabaseName = AddRow("Database:", _dbConnectionOptions.DatabaseName, false);
			_textBox_UserName = AddRow("User Id:", _dbConnectionOptions.UserName, false);
			_textBox_Password = AddRow("Password:", _dbConnectionOptions.Password, true);
			if (connType == DBConnectionOptions.Connection_Type.MSAccess)
				_textBox_MSAccessDBPassword = AddRow("Database Password:", _dbConnectionOptions.MSAccessDBPassword, true);

			NorvovikButton button_Connect = new NorvovikButton();
			button_Connect.Text = "Connect";
			button_Connect.Location = new Point(260, _nextRowTop + 10);
			button_Connect.Click += new EventHandler(this.button_Connect_Click);
			NorvovikButton button_Cancel = new NorvovikButton();
			button_Cancel.Text = "Cancel";
			button_Cancel.DialogResult = DialogResult.Cancel;
			button_Cancel.Location = new Point(350, _nextRowTop + 10);
			Controls.Add(button_Connect);
			Controls.Add(button_Cancel);
			AcceptButton = button_Connect;
			CancelButton = button_Cancel;
			ClientSize = new Size(440, button_Connect.Bottom + 10);
		}

		protected NorvovikSingleLineTextBox AddRow(string caption, string value, bool isPassword)
		{
			NorvovikLabel_M label = new NorvovikLabel_M();
			label.Text = caption;
			label.AutoSize = true;
			label.Location = new Point(10, _nextRowTop + 4);
			NorvovikSingleLineTextBox textBox = new NorvovikSingleLineTextBox();
			textBox.Text = value;
			textBox.UseSystemPasswordChar = isPassword;
			textBox.SetBounds(150, _nextRowTop, 280, 27);
			Controls.Add(label);
			Controls.Add(textBox);
			_nextRowTop = textBox.Bottom + 6;
			return textBox;
		}

		protected override bool ShouldHideOpeningForm
		{
			get { return false; }
		}

		private void button_Connect_Click(object sender, EventArgs e)
		{
			_dbConnectionOptions.DataSource = _textBox_DataSource.Text;
			if (_textBox_DatabaseName != null)
				_dbConnectionOptions.DatabaseName = _textBox_DatabaseName.Text;
			_dbConnectionOptions.UserName = _textBox_UserName.Text;
			_dbConnectionOptions.Password = _textBox_Password.Text;
			if (_textBox_MSAccessDBPassword != null)
				_dbConnectionOptions.MSAccessDBPassword = _textBox_MSAccessDBPassword.Text;

			_spirolaDBConnection = SpirolaDBConnection.OpenSpirolaDBConnection(_dbConnectionOptions, _databaseType,
				false, false, true, true);
			if (_spirolaDBConnection != null)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		/// <summary>
		/// Returns the opened connection, or null when the user cancels.
		/// </summary>
		public static SpirolaDBConnection OpenDBConnectionForm(bool isRetrieveOperation,
			SpirolaDBConnection.DatabaseType databaseType, DBConnectionOptions dbConnectionOptions)
		{
			using (DBConnectionForm dbConnectionForm = new DBConnectionForm(isRetrieveOperation, databaseType, dbConnectionOptions))
			{
				dbConnectionForm.ShowDialog();
				return dbConnectionForm._spirolaDBConnection;
			}
		}

		/// <summary>
		/// Lets the user pick the MS Access file, then opens it; when that fails the connection
		/// form opens for the password and the other settings. Returns null when the user cancels.
		/// </summary>
		public static SpirolaDBConnection OpenDBConnectionForm_MSAccess(SpirolaDBConnection.DatabaseType databaseType,
			DBConnectionOptions dbConnectionOptions)
		{
			using (OpenFileDialog fileDialog = new OpenFileDialog())
			{
				fileDialog.Filter = "MS Access Files (*.mdb)|*.mdb|All Files (*.*)|*.*";
				fileDialog.FileName = dbConnectionOptions.DataSource;
				if (fileDialog.ShowDialog() != DialogResult.OK)
					return null;
				dbConnectionOptions.DataSource = fileDialog.FileName;
			}

			SpirolaDBConnection spirolaDBConnection = SpirolaDBConnection.OpenSpirolaDBConnection(dbConnectionOptions,
				databaseType, false, true);
			return spirolaDBConnection ?? OpenDBConnectionForm(true, databaseType, dbConnectionOptions);
		}
	}
}
