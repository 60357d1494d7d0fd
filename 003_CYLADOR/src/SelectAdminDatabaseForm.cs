/*
 * Shows a modal dialog where the user either locates an existing Access administrative database or
 * creates a new one, and on OK stores the chosen path in the application settings. On load, the
 * form measures two layout gaps from the designer layout and then loads the current path from
 * settings through the CurrAdminDbFilePath property. That property's setter updates the path label
 * and resizes the form to fit it. The locate and create actions both start from
 * GetFileInfoForFileFolderOpenDialog and finish by assigning that property, so nothing reaches the
 * settings until OK is pressed.
 */
using Base_Lib;
using Base_Lib.UserControls;
using CYLADOR.Intervention.DAL;
using CYLADOR.SpirolaSettings;
using static SPIROLA_Lib.DB.AdminDBTables;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SpirolaButton = Base_Lib.UserControls.NorvovikButton;
using SpirolaGroupBox = Base_Lib.UserControls.NorvovikGroupBox;
using SpirolaLabelValue_M = Base_Lib.UserControls.NorvovikLabelValue_M;
using SpirolaLabel_M = Base_Lib.UserControls.NorvovikLabel_M;

namespace CYLADOR
{
  public class SelectAdminDatabaseForm : FormBase
  {
    #region Members

    // The path to the current administrative database file
    protected string _currAdminDbFilePath = string.Empty;

    #endregion // Members

    #region Constructor

    /// <summary>
    /// Subfolder "AdminDB" under the settings temp folder, used only when a new database keeps the
    /// current settings, as the place for a temporary .mdb file.
    /// </summary>
    protected string _tempFolderPath;
    /// <summary>
    /// Measured once at load, before any path is assigned, so that each resize keeps the designer's
    /// spacing between the path label and the button panel.
    /// </summary>
    protected int _distBetweenAdminPathLabelAndPanel;
    protected int _distBetweenControlsMainGroupbox;

    protected SelectAdminDatabaseForm()
    {
      InitializeComponent();
      _tempFolderPath = Path.Combine(Settings.TEMP_FOLDER_PATH, "AdminDB");
    }

    #endregion // Constructor

    #region GUI Event Handling

    private void SelectAdminDatabaseForm_Load(object sender, EventArgs e)
    {
      InitControlsAtRuntime();
    }

    /// <summary>
    /// Any exception from building or showing the dialog is swallowed, and the dialog result is
    /// ignored; callers must read the settings to see whether anything changed.
    /// </summary>
    public static void OpenSelectAdminDatabaseForm()
    {
      try
      {
        SelectAdminDatabaseForm form = new SelectAdminDatabaseForm();
        form.ShowDialog();
      }
      catch (Exception) { }
    }

    /// <summary>
    /// Initializes the GUI controls at runtime
    /// </summary>
    private void InitControlsAtRuntime()
    {
      // Remove the Help Button, since it is not functional now
      button_Help.Parent.Controls.Remove(button_Help);

      // Get the "white-space" between the admin-path-label and the panel with the two function buttons
      _distBetweenAdminPathLabelAndPanel = panelMovableControls.Top - labelCurrAdminDBPathValue.Bottom;

      // Get the "white-space" between the main-groubox and it's last (rightmost) control
      _distBetweenControlsMainGroupbox = groupBoxMain.Width - labelWarning.Right;


      // Assigned after both gaps are measured, because the setter calls
      // AdjustControlsOnAdminDBFileSelected, which depends on them.
      CurrAdminDbFilePath = Settings.CurrSettings.AdminDbFilePath;
    }

    protected void SelectDbFile()
    {
      // Get the current spirola administrative database
      FileInfo fileInfo = GetFileInfoForFileFolderOpenDialog();

      string filenameToSelect = null;
      // The file name is preselected only when the file exists; otherwise the dialog opens in the
      // folder with no name, since Path.GetFileName(null) returns null.
      if (File.Exists(fileInfo.FullName))
      {
        // The current database already exists - 
        // hence the folder open dialog is automatically set to this database!
        filenameToSelect = fileInfo.Name;
      }

      DialogResult selectedResult;
      OpenFileDialog openDialogObj = HelperFunctions.ShowOpenAccessFileDialog("Select Administrative Database", fileInfo.Directory.FullName, Path.GetFileName(filenameToSelect), out selectedResult);
      if (selectedResult == DialogResult.OK && openDialogObj.FileName != null)
      {
        CurrAdminDbFilePath = openDialogObj.FileName;
      }
    }

    protected string CurrAdminDbFilePath
    {
      get { return _currAdminDbFilePath; }
      set
      {
        // Null becomes an empty string and other values are trimmed, so the getter never returns
        // null. An empty value shows "N/A"; any other value is compacted to 500, the same number
        // as the label's maximum width.
        _currAdminDbFilePath = value == null ? string.Empty : value.Trim();

        if (_currAdminDbFilePath == string.Empty)
        {
          labelCurrAdminDBPathValue.Text = "N/A";
        }
        else
        {
          labelCurrAdminDBPathValue.Text = HelperFunctions.CompactFilePath(_currAdminDbFilePath, 500);
        }

        // Adjust the size and the positiono of some controls to suit the size and the path of the selected admin-db-file
        AdjustControlsOnAdminDBFileSelected();
      }
    }

    protected void CreateAdminDBFile()
    {
      DialogResult selectedResult = DialogResult.None;

      FileInfo fileInfo = GetFileInfoForFileFolderOpenDialog();

      SaveFileDialog sdialog = null;
      sdialog = HelperFunctions.ShowSaveFileDialog("Select folder, where the administrative database should be created", //title
                                                                            fileInfo.Directory.FullName,    // initial dir
                                                                            "SPIROLA_Admin.mdb",  // initial filename
                                                                            new HelperFunctions.FileDialogFilter[] { HelperFunctions.FileDialogFilter.MS_Access_97_2003 },
                                                                            HelperFunctions.FileDialogFilter.MS_Access_97_2003,
                                                                            false,
                                                                            out selectedResult);

      // The dialog is called with false as its sixth argument, so an existing file can still be
      // chosen, and the File.Exists check below then refuses it without changing the current path.
      if (selectedResult == DialogResult.OK &&
         sdialog.FileName != null)
      {
        string destFilePath = sdialog.FileName;
        try
        {
          if (File.Exists(destFilePath))
          {
            CustomMessageBox.Show(string.Format("New administrative database cannot be saved into '{0}', since this file already exists!", Path.GetFileName(destFilePath)),
                                  "File already exists...");

            return;
          }

          // Defaults to No, so when there is no usable current database to ask about, a fresh copy
          // of the template is made without prompting.
          selectedResult = DialogResult.No;
          string currAdminDbPath = Settings.CurrSettings.AdminDBConnectionOptions.DataSource;
          if (Settings.CurrSettings.AdminDBConnectionOptions.HasRequiredParameters && File.Exists(currAdminDbPath))
          {
            // 500 << 2 reserves 2000 characters for the two-sentence question.
            StringBuilder sb = new StringBuilder(500 << 2);
            sb.Append("Do you want to keep current settings, such as the designed intervention plans and questionnaires?");
            sb.Append(Environment.NewLine);
            sb.Append("Note, individuals' records, intervention plans and questionnaires will not be transferred regardles of the choice you make.");
            selectedResult = CustomMessageBox.Show(sb.ToString(), "Creating administrative database...", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
          }

          // Cancel, or a false result from CreateBlankAdminDB, returns before the path is
          // assigned, so the selection stays as it was.
          if (selectedResult == DialogResult.Cancel)
            return;

          if (selectedResult == DialogResult.Yes)// Keeps settings, hence copy the contents from the existing db into the new one
          {
            DirectoryInfo tempFolder_Info = null;
            tempFolder_Info = new DirectoryInfo(_tempFolderPath);
            if (!tempFolder_Info.Exists)
            {
              tempFolder_Info.Create();
              tempFolder_Info.Refresh();
            }

            // Each temp file name includes a value from HelperFunctions.GenerateID, so repeated
            // creations within one session use distinct names in the shared temp folder.
            string tempFilePath = Path.Combine(tempFolder_Info.FullName, string.Format("SPIROLA_Admin_{0}.mdb", HelperFunctions.GenerateID()));

            if (!BlankAdminDBGeneratorDao.CreateBlankAdminDB(TypeOfAdminDB.TEMPLATE, Settings.CurrSettings.AdminDBConnectionOptions, destFilePath, tempFilePath))
              return;
          }
          else if (selectedResult == DialogResult.No)// Creates a new admin db from the spirola_templates file, indiependent of the previous admin-db-file
          {
            FileInfo fInfo = new FileInfo(Path.Combine(Settings.TEMPLATE_FILES_DIR_PATH, "SPIROLA_Admin.mdb"));
            // Overwrite is passed as true even though an existing destination was already refused
            // above.
            fInfo.CopyTo(destFilePath, true);
          }
          // Reached only after the new file was produced by one of the two branches. Any exception
          // shown by the catch below leaves the previous path in place.
          CurrAdminDbFilePath = destFilePath;
        }
        catch (Exception ex)
        {
          CustomMessageBox.Show(ex.Message, "Error details...");
        }
      }
    }

    /// <summary>
    /// Returns a FileInfo for the current path. An empty path makes the FileInfo constructor throw,
    /// which is caught, so the fallback is SPIROLA_Admin.mdb in the application's startup folder.
    /// </summary>
    protected FileInfo GetFileInfoForFileFolderOpenDialog()
    {
      FileInfo fileInfo = null;
      try
      {
        // Get the current spirola administrative database
        if (CurrAdminDbFilePath != null)
          fileInfo = new FileInfo(CurrAdminDbFilePath);
      }
      catch (Exception) { }

      if (fileInfo == null)
        fileInfo = new FileInfo(Path.Combine(Application.StartupPath, "SPIROLA_Admin.mdb"));

      return fileInfo;
    }

    private void buttonOk_Click(object sender, EventArgs e)
    {
      if (string.IsNullOrEmpty(CurrAdminDbFilePath))
      {
        CustomMessageBox.Show("Error: No spirola administrative database file was selected!",
                              "Select an administrative database...");
        return;
      }

      bool firstTimeSet = true;
      // The comparison ignores case, so "D:\Db\Admin.mdb" versus "d:\db\admin.mdb" counts as
      // unchanged and nothing is saved. Only a real change calls SetAdminDbFilePath with true and
      // writes the app config.
      if (string.Compare(Settings.CurrSettings.AdminDbFilePath, CurrAdminDbFilePath, true) != 0)// The admin db has been changed
      {
        Settings.CurrSettings.SetAdminDbFilePath(CurrAdminDbFilePath, firstTimeSet);
        Settings.CurrSettings.SaveSettingsToAppConfig();
      }

      Close();
    }

    private void buttonExit_Click(object sender, EventArgs e)
    {
      // Closes without saving, discarding any path located or created in this dialog. A newly
      // created file stays on disk.
      Close();
    }

    private void SelectAdminDatabaseForm_FormClosed(object sender, FormClosedEventArgs e)
    {
    }

    private void buttonSelectAdminDatabase_Click(object sender, EventArgs e)
    {
      SelectDbFile();
    }

    private void buttonCreateAdminDatabase_Click(object sender, EventArgs e)
    {
      CreateAdminDBFile();
    }

    /// <summary>
    /// Depending on the size of the admin-db-path-string, the width and position of the 'panelMovableControls'-panel will be adjusted!
    /// The admin-db-path-string will thus be shown always in full!
    /// </summary>
    protected void AdjustControlsOnAdminDBFileSelected()
    {
      // Check if the form needs to be extended, according to the filepath of the `admin database`.
      int widthDif = Math.Max(labelWarning.Right, labelCurrAdminDBPathValue.Right) + _distBetweenControlsMainGroupbox - groupBoxMain.Right;

      // Get the height-difference between the position of the 'panelMovableControls'-panel and its value
      int heightDif = labelCurrAdminDBPathValue.Bottom + _distBetweenAdminPathLabelAndPanel + panelMovableControls.Height - panelMovableControls.Bottom;

      // Example with the designer layout: the label bottom is 62+17=79 and the panel top is 102,
      // so the gap is 23. If a long path wraps and the label bottom becomes 96, heightDif is
      // 96+23+74−176=17. The form grows by 17, and the bottom-anchored panel slides down by 17.
      if (widthDif != 0 || heightDif != 0)
      {
        // Adjust this form
        this.SuspendLayout();

        // The size limits are cleared first, so the Width and Height changes are not clamped by
        // the size locked in on the previous adjustment.
        MinimumSize = new Size(0, 0);
        MaximumSize = MinimumSize;

        Width += widthDif;
        Height += heightDif;

        // Pins the minimum and maximum to the new size, so the user cannot resize the dialog by
        // hand.
        MinimumSize = Size;
        MaximumSize = Size;

        this.ResumeLayout();
      }
    }

    private void SelectAdminDatabaseForm_Resize(object sender, EventArgs e)
    {
    }

    #endregion GUI Event Handling

    private void button_Help_Click(object sender, EventArgs e)
    {
      UserManualSettings.OpenUserManual(UserManualSettings.NamedDestinations.Open_MS_Access_Database);
    }

    #region Designer

    private System.ComponentModel.IContainer components = null;
    private SpirolaGroupBox groupBoxMain;
    private SpirolaButton button_Ok;
    private SpirolaButton button_Exit;
    private SpirolaLabel_M labelCurrAdminDBPath;
    private SpirolaLabelValue_M labelCurrAdminDBPathValue;
    private SpirolaLabel_M labelWarning;
    private Panel panelMovableControls;
    private SpirolaButton buttonCreateAdminDatabase;
    private SpirolaButton buttonSelectAdminDatabase;
    private SpirolaButton button_Help;

    /// <summary>
    /// Disposes the designer component container when one was created, then lets the base form
    /// release its controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The anchors matter to AdjustControlsOnAdminDBFileSelected. The group box is anchored on all
    /// four sides, so it stretches with the form. The movable panel is anchored bottom-left, so it
    /// follows height changes. The OK, Exit and Help buttons stay at the bottom-right.
    /// </summary>
    private void InitializeComponent()
    {
      this.groupBoxMain = new SpirolaGroupBox();
      this.panelMovableControls = new Panel();
      this.buttonCreateAdminDatabase = new SpirolaButton();
      this.buttonSelectAdminDatabase = new SpirolaButton();
      this.labelWarning = new SpirolaLabel_M();
      this.labelCurrAdminDBPathValue = new SpirolaLabelValue_M();
      this.labelCurrAdminDBPath = new SpirolaLabel_M();
      this.button_Ok = new SpirolaButton();
      this.button_Exit = new SpirolaButton();
      this.button_Help = new SpirolaButton();
      this.groupBoxMain.SuspendLayout();
      this.panelMovableControls.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBoxMain
      // 
      this.groupBoxMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.groupBoxMain.Controls.Add(this.panelMovableControls);
      this.groupBoxMain.Controls.Add(this.labelWarning);
      this.groupBoxMain.Controls.Add(this.labelCurrAdminDBPathValue);
      this.groupBoxMain.Controls.Add(this.labelCurrAdminDBPath);
      this.groupBoxMain.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.groupBoxMain.Location = new Point(3, 0);
      this.groupBoxMain.Name = "groupBoxMain";
      this.groupBoxMain.Size = new Size(647, 186);
      this.groupBoxMain.TabIndex = 17;
      this.groupBoxMain.TabStop = false;
      // 
      // panelMovableControls
      // 
      this.panelMovableControls.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.panelMovableControls.Controls.Add(this.buttonCreateAdminDatabase);
      this.panelMovableControls.Controls.Add(this.buttonSelectAdminDatabase);
      this.panelMovableControls.Location = new Point(34, 102);
      this.panelMovableControls.Name = "panelMovableControls";
      this.panelMovableControls.Size = new Size(328, 74);
      this.panelMovableControls.TabIndex = 25;
      // 
      // buttonCreateAdminDatabase
      // 
      this.buttonCreateAdminDatabase.Location = new Point(5, 38);
      this.buttonCreateAdminDatabase.Name = "buttonCreateAdminDatabase";
      this.buttonCreateAdminDatabase.Size = new Size(310, 30);
      this.buttonCreateAdminDatabase.TabIndex = 23;
      this.buttonCreateAdminDatabase.Text = "Create New Administrative Database";
      this.buttonCreateAdminDatabase.Click += new EventHandler(this.buttonCreateAdminDatabase_Click);
      // 
      // buttonSelectAdminDatabase
      // 
      this.buttonSelectAdminDatabase.Location = new Point(5, 6);
      this.buttonSelectAdminDatabase.Name = "buttonSelectAdminDatabase";
      this.buttonSelectAdminDatabase.Size = new Size(310, 30);
      this.buttonSelectAdminDatabase.TabIndex = 22;
      this.buttonSelectAdminDatabase.Text = "Locate Existing Administrative Database";
      this.buttonSelectAdminDatabase.Click += new EventHandler(this.buttonSelectAdminDatabase_Click);
      // 
      // labelWarning
      // 
      this.labelWarning.AutoSize = true;
      this.labelWarning.Location = new Point(16, 22);
      this.labelWarning.MaximumSize = new Size(700, 0);
      this.labelWarning.Name = "labelWarning";
      this.labelWarning.Size = new Size(593, 17);
      this.labelWarning.TabIndex = 24;
      this.labelWarning.Text = "Important: Use only if the default settings of the administrative database are to be changed.";
      // 
      // labelCurrAdminDBPathValue
      // 
      this.labelCurrAdminDBPathValue.AutoSize = true;
      this.labelCurrAdminDBPathValue.BackColor = Color.FromArgb(236, 233, 216);
      this.labelCurrAdminDBPathValue.Location = new Point(269, 62);
      this.labelCurrAdminDBPathValue.Margin = new Padding(0);
      this.labelCurrAdminDBPathValue.MaximumSize = new Size(500, 0);
      this.labelCurrAdminDBPathValue.Name = "labelCurrAdminDBPathValue";
      this.labelCurrAdminDBPathValue.Size = new Size(132, 17);
      this.labelCurrAdminDBPathValue.TabIndex = 23;
      this.labelCurrAdminDBPathValue.Text = "Sprola_Admin.mdb";
      // 
      // labelCurrAdminDBPath
      // 
      this.labelCurrAdminDBPath.AutoSize = true;
      this.labelCurrAdminDBPath.Location = new Point(16, 62);
      this.labelCurrAdminDBPath.Name = "labelCurrAdminDBPath";
      this.labelCurrAdminDBPath.Size = new Size(219, 17);
      this.labelCurrAdminDBPath.TabIndex = 22;
      this.labelCurrAdminDBPath.Text = "Current administrative database:";
      // 
      // button_Ok
      // 
      this.button_Ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.button_Ok.Location = new Point(436, 191);
      this.button_Ok.Name = "button_Ok";
      this.button_Ok.Size = new Size(105, 30);
      this.button_Ok.TabIndex = 18;
      this.button_Ok.Text = "OK";
      this.button_Ok.Click += new EventHandler(this.buttonOk_Click);
      // 
      // button_Exit
      // 
      this.button_Exit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.button_Exit.Location = new Point(545, 191);
      this.button_Exit.Name = "button_Exit";
      this.button_Exit.Size = new Size(105, 30);
      this.button_Exit.TabIndex = 19;
      this.button_Exit.Text = "Exit";
      this.button_Exit.Click += new EventHandler(this.buttonExit_Click);
      // 
      // button_Help
      // 
      this.button_Help.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.button_Help.Location = new Point(327, 191);
      this.button_Help.Name = "button_Help";
      this.button_Help.Size = new Size(105, 30);
      this.button_Help.TabIndex = 20;
      this.button_Help.Text = "Help";
      this.button_Help.Click += new EventHandler(this.button_Help_Click);
      // 
      // SelectAdminDatabaseForm
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(653, 226);
      this.Controls.Add(this.button_Help);
      this.Controls.Add(this.button_Ok);
      this.Controls.Add(this.button_Exit);
      this.Controls.Add(this.groupBoxMain);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SelectAdminDatabaseForm";
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Select Administrative Database";
      this.FormClosed += new FormClosedEventHandler(this.SelectAdminDatabaseForm_FormClosed);
      this.Load += new EventHandler(this.SelectAdminDatabaseForm_Load);
      this.Resize += new EventHandler(this.SelectAdminDatabaseForm_Resize);
      this.groupBoxMain.ResumeLayout(false);
      this.groupBoxMain.PerformLayout();
      this.panelMovableControls.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion // Designer
  }
}
