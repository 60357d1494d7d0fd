/*
 * Creates an empty Access dataset database from a template file. The user types a file name and a
 * folder, or fills the folder with the "..." folder browser. OK builds the path from the trimmed
 * texts and hands the template, folder and name to CreateDatabaseFile. On success it reports the
 * new file, opens the folder in Explorer and closes. On failure it shows the returned error and
 * keeps the form open so the entries can be corrected.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Base_Lib.UserControls;

namespace CYLADOR.HelperForms
{
    /// <summary>
    /// File > Create Empty Database > Empty Microsoft Access Database: copies the empty dataset database (one table with
    /// the standard spirometry columns) under the name and into the folder the user gives. Laid
    /// out as CreateEmptyExcelFile.
    /// </summary>
    public class CreateEmptyDatasetDatabase : Form
    {
        /// <summary>
        /// Replaced with a new instance on each OK click.
        /// </summary>
        IDatabaseFile _databaseFile;
        NorvovikTextBoxes txtDatabaseName;
        NorvovikTextBoxes txtDatabaseLocation;

        public CreateEmptyDatasetDatabase()
        {
            // Sized first, so the anchored controls keep the places given below.
            ClientSize = new Size(687, 260);
            // Anchored on all four sides, so it stretches with the form while the buttons stay at
            // the bottom right.
            NorvovikGroupBox groupBoxMain = new NorvovikGroupBox();
            groupBoxMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxMain.Font = new Font("Arial", 12F, FontStyle.Bold);
            groupBoxMain.SetBounds(12, 12, 658, 188);

            // The rows start at 12 and 90. With AddRow's offsets, the second text box sits at y
            // 127, lining up with the "..." button at y 126.
            txtDatabaseName = AddRow(groupBoxMain, 12, "Name for database file:", "ex. spiroladb or company-name-participants");
            txtDatabaseLocation = AddRow(groupBoxMain, 90, "Location for database file:", "ex. C:\\Documents and Settings\\MyDocuments\\SPIROLA\\Data");

            NorvovikButton btnSelectLocation = new NorvovikButton();
            btnSelectLocation.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // The button sits just right of the text boxes: they end at x 18 + 564 = 582, and the
            // button starts at 588.
            btnSelectLocation.SetBounds(588, 126, 37, 27);
            btnSelectLocation.Text = "...";
            btnSelectLocation.Click += new EventHandler(btnSelectLocation_Click);
            groupBoxMain.Controls.Add(btnSelectLocation);

            NorvovikButton button_Ok = new NorvovikButton();
            button_Ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button_Ok.SetBounds(456, 206, 105, 30);
            button_Ok.Text = "OK";
            button_Ok.Click += new EventHandler(button_Ok_Click);
            NorvovikButton button_Exit = new NorvovikButton();
            button_Exit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button_Exit.SetBounds(565, 206, 105, 30);
            button_Exit.Text = "Exit";
            // Closes without creating anything.
            button_Exit.Click += delegate { Close(); };

            Controls.Add(button_Ok);
            Controls.Add(button_Exit);
            Controls.Add(groupBoxMain);
            Text = "Create Empty MS Access Database";
        }

        /// <summary>
        /// Adds a caption, a text box and a grey example line, offset from top by 11, 37 and 68
        /// pixels. Returns the box so the caller can read its text.
        /// </summary>
        private static NorvovikTextBoxes AddRow(NorvovikGroupBox groupBox, int top, string caption, string example)
        {
            NorvovikLabel_M label = new NorvovikLabel_M();
            label.AutoSize = true;
            label.Location = new Point(15, top + 11);
            label.Text = caption;
            NorvovikTextBoxes textBox = new NorvovikTextBoxes();
            textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBox.SetBounds(18, top + 37, 564, 24);
            // The example stays visible as a separate grey label beside the box, not as
            // placeholder text inside it.
            Label exampleLabel = new Label();
            exampleLabel.AutoSize = true;
            exampleLabel.Font = new Font("Arial", 10F, FontStyle.Regular);
            exampleLabel.ForeColor = Color.Silver;
            exampleLabel.Location = new Point(18, top + 68);
            exampleLabel.Text = example;
            groupBox.Controls.Add(label);
            groupBox.Controls.Add(textBox);
            groupBox.Controls.Add(exampleLabel);
            return textBox;
        }

        /// <summary>
        /// Only an OK in the dialog changes the location text; cancelling leaves what was typed.
        /// </summary>
        private void btnSelectLocation_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.ShowNewFolderButton = true;
            folderBrowserDialog.Description = "select location for database file";

            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                this.txtDatabaseLocation.Text = folderBrowserDialog.SelectedPath;
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            string databaseName = this.txtDatabaseName.Text.Trim();
            string path = this.txtDatabaseLocation.Text.Trim();
            // For example, folder "C:\Data" and name "spiroladb" give "C:\Data\spiroladb.mdb".
            // This path is only used in the success message.
            string file = System.IO.Path.Combine(path, databaseName + ".mdb");
            string errorMessage;
            // The template is looked up under the application's startup folder, not the current
            // directory.
            string fileName = System.IO.Path.Combine(Application.StartupPath, "Template Files\\SPIROLA_Full.mdb");

            _databaseFile = new CreateDatabaseFile(fileName, path, databaseName, new FileInformation(fileName));

            if (_databaseFile.CreateDatabase(out errorMessage))
            {
                MessageBox.Show("Empty dataset database created successfully at\n" + file + ".\nPlease enter data in its table SPIROLA_Full before opening it with SPIROLA.",
                    "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

                // Quoted so that folder paths with spaces reach Explorer as one argument.
                Process.Start("explorer.exe", "\"" + path + "\"");
                this.Close();
            }
            else
                MessageBox.Show(errorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }
    }
}
