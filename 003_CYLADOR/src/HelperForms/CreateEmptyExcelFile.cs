/*
 * Dialog that creates a new .xls file by handing a bundled template, a chosen folder and a file
 * name to CreateExcelFile. The user types a name, picks or types a folder, then clicks OK to run
 * CreateDatabase. On success it shows the resulting path, opens the folder in Explorer and closes
 * itself; on failure it shows the returned error and stays open for another try.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;


namespace CYLADOR.HelperForms
{
    public partial class CreateEmptyExcelFile : Form
    {
        /// <summary>
        /// Holds the creator built by the most recent OK click.
        /// </summary>
        IDatabaseFile _databaseFile;
        public CreateEmptyExcelFile()
        {
            InitializeComponent();
        }

        private void button_Exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSelectLocation_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.ShowNewFolderButton = true;
            folderBrowserDialog.Description = "select location for excel file";

            DialogResult dr = folderBrowserDialog.ShowDialog();
            // Cancelling the dialog leaves any typed location unchanged.
            if (dr == DialogResult.OK)
            {
                this.txtDatabaseLocation.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            string databaseName = this.txtDatabaseName.Text.Trim();
            string path = this.txtDatabaseLocation.Text.Trim();
            // Used only in the success message; for location "C:\Data" and name "survey" it gives
            // "C:\Data\survey.xls".
            string file = System.IO.Path.Combine(this.txtDatabaseLocation.Text.Trim(), this.txtDatabaseName.Text.Trim() + ".xls");
            string _errorMessage = string.Empty;
            // The template is looked up relative to the application's startup folder, not the
            // current directory.
            string fileName = System.IO.Path.Combine(Application.StartupPath, "Template Files\\SPIROLA_Full.xls");

            _databaseFile = new CreateExcelFile(fileName, path, databaseName,
                                                 new FileInformation(fileName));
            
            if (_databaseFile.CreateDatabase(out _errorMessage))
            {
                MessageBox.Show("Excel file created successfully at\n" + file  +".\nPlease enter data and map through ODBC connection before using it with SPIROLA.",
                    "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);


                // The folder is quoted so that a path containing spaces reaches Explorer as one
                // argument.
                Process.Start("explorer.exe", "\"" + this.txtDatabaseLocation.Text.Trim() + "\"");
                this.Close();
            }
            else
                MessageBox.Show(_errorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        private void CreateEmptyExcelFile_Load(object sender, EventArgs e)
        {
        }
    }
}
