/*
 * Shows a fixed-size modal help dialog on installing a new data provider, with styled instructions
 * built at runtime and two buttons: one opens the providers' home directory and the other closes
 * the dialog. Callers reach it through the static ShowAddNewProviderTipsForm, because the
 * constructor is protected. The constructor builds the designer controls first and then fills the
 * text box, since the styled text takes its font sizes from that box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Base_Lib;
using Base_Lib.UserControls;



namespace CYLADOR.OpenDatasetForms
{
  public class AddNewProviderTipsForm : Base_Lib.UserControls.FormBase
  {

    #region "Designer"

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Panel panel_Main;
    private Base_Lib.UserControls.NorvovikRichTextBox richTextBox_Details;
    private Base_Lib.UserControls.NorvovikButton button_Exit;
    private Base_Lib.UserControls.NorvovikButton button_OpenProvidersHomeDirectory;

    /// <summary>
    /// Designer-created components are disposed before the base form's own cleanup runs.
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
    /// Lays out a 794 by 526 client area. The text box fills it with a 3-pixel margin down to y
    /// 491, and both buttons sit at y 495, anchored bottom-right, with Exit ending at x 791 so the
    /// right margin matches. Layout is suspended while controls are added and resumed once at the
    /// end.
    /// </summary>
    private void InitializeComponent()
    {
      this.panel_Main = new System.Windows.Forms.Panel();
      this.button_OpenProvidersHomeDirectory = new Base_Lib.UserControls.NorvovikButton();
      this.richTextBox_Details = new Base_Lib.UserControls.NorvovikRichTextBox();
      this.button_Exit = new Base_Lib.UserControls.NorvovikButton();
      this.panel_Main.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel_Main
      // 
      this.panel_Main.BackColor = System.Drawing.Color.Cornsilk;
      this.panel_Main.Controls.Add(this.button_OpenProvidersHomeDirectory);
      this.panel_Main.Controls.Add(this.richTextBox_Details);
      this.panel_Main.Controls.Add(this.button_Exit);
      this.panel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel_Main.Location = new System.Drawing.Point(0, 0);
      this.panel_Main.Name = "panel_Main";
      this.panel_Main.Size = new System.Drawing.Size(794, 526);
      this.panel_Main.TabIndex = 2;
      // 
      // button_OpenProvidersHomeDirectory
      // 
      this.button_OpenProvidersHomeDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.button_OpenProvidersHomeDirectory.Location = new System.Drawing.Point(477, 495);
      this.button_OpenProvidersHomeDirectory.Name = "button_OpenProvidersHomeDirectory";
      this.button_OpenProvidersHomeDirectory.Size = new System.Drawing.Size(216, 28);
      this.button_OpenProvidersHomeDirectory.TabIndex = 26;
      this.button_OpenProvidersHomeDirectory.Text = "Open Home Directory";
      this.button_OpenProvidersHomeDirectory.Click += new System.EventHandler(this.button_OpenProvidersHomeDirectory_Click);
      // 
      // richTextBox_Details
      // 
      this.richTextBox_Details.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.richTextBox_Details.BackColor = System.Drawing.Color.Cornsilk;
      this.richTextBox_Details.ForeColor = System.Drawing.SystemColors.WindowText;
      this.richTextBox_Details.Location = new System.Drawing.Point(3, 3);
      this.richTextBox_Details.Name = "richTextBox_Details";
      this.richTextBox_Details.Size = new System.Drawing.Size(788, 488);
      this.richTextBox_Details.TabIndex = 2;
      this.richTextBox_Details.Text = "";
      // 
      // button_Exit
      // 
      this.button_Exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.button_Exit.Image = global::CYLADOR.Properties.Resources.process_stop;
      this.button_Exit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.button_Exit.Location = new System.Drawing.Point(697, 495);
      this.button_Exit.Name = "button_Exit";
      this.button_Exit.Size = new System.Drawing.Size(94, 28);
      this.button_Exit.TabIndex = 1;
      this.button_Exit.Text = "Exit";
      this.button_Exit.Click += new System.EventHandler(this.button_Exit_Click);
      // 
      // AddNewProviderTipsForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(794, 526);
      this.Controls.Add(this.panel_Main);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AddNewProviderTipsForm";
      this.Text = "Installing New Spirola Data Provider";
      this.panel_Main.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion "Designer"


    #region "constructor"
      /// <summary>
      /// InitControlsAtRuntime must come after InitializeComponent, because it reads the text box's
      /// font and appends text to it.
      /// </summary>
      protected AddNewProviderTipsForm()
      {
        InitializeComponent();

        InitControlsAtRuntime();
      }
    #endregion

    #region "Public Functions"

      /// <summary>
      /// Blocks the caller until the user closes the dialog.
      /// </summary>
      public static void ShowAddNewProviderTipsForm()
      {
        AddNewProviderTipsForm frm = new AddNewProviderTipsForm();

        frm.ShowDialog();
      }


    #endregion



    #region "Overriden Properties"

    /// <summary>
    /// Answers false to the base form's question of whether the form that opened this dialog should
    /// be hidden.
    /// </summary>
    protected override bool ShouldHideOpeningForm
    {
      get { return false; }
    }


    #endregion "Overriden Properties"


    #region "Protected Functions"

      /// <summary>
      /// Takes four fonts from the font pool, all based on the text box's designer font size:
      /// regular, bold, and two bold-italic-underline styles, with the header one 2 points larger,
      /// so 8.25 gives 10.25. Text is appended in display order, each run with its own font, so a
      /// new step must be added as runs and newlines at the matching place.
      /// </summary>
      protected void InitControlsAtRuntime()
      {
        System.Drawing.Font generalFont = ObjectPools.Fonts.GetFont(richTextBox_Details.Font.Size, FontStyle.Regular);
        System.Drawing.Font boldFont = ObjectPools.Fonts.GetFont(generalFont.Size, FontStyle.Bold);
        System.Drawing.Font headerFont = ObjectPools.Fonts.GetFont(generalFont.Size + 2, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline);
        System.Drawing.Font heading1Font = ObjectPools.Fonts.GetFont(generalFont.Size, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline);


        // The leading spaces push the header toward the centre; all blank lines and indentation in
        // the text are literal characters.
        richTextBox_Details.AppendText("              ", generalFont);
        richTextBox_Details.AppendText("Installing New Spirola Data Provider  ", headerFont);

        richTextBox_Details.AppendText(Environment.NewLine, generalFont);
        richTextBox_Details.AppendText(Environment.NewLine, generalFont);
        richTextBox_Details.AppendText(Environment.NewLine, generalFont);


        richTextBox_Details.AppendText("   Spirola data providers are DLL or EXE extension files, which enable Spirola to open different format spirometry databases.", generalFont);
        richTextBox_Details.AppendText(Environment.NewLine, generalFont);
        richTextBox_Details.AppendText("   Spirola data providers can be programmed using any .NET programming language, such as C#.NET or VB.NET. For more details on how to create Spirola data providers, refer to Spirola User Manual.", generalFont);
        richTextBox_Details.AppendText(Environment.NewLine, generalFont);

        richTextBox_Details.AppendText(Environment.NewLine, generalFont);

        richTextBox_Details.AppendText("   ", generalFont);
        richTextBox_Details.AppendText("To install new Spirola data provider follow these steps:", heading1Font);
        richTextBox_Details.AppendText(Environment.NewLine, generalFont);

        richTextBox_Details.AppendText(Environment.NewLine, generalFont);
        richTextBox_Details.AppendText("   1) Click on the ", generalFont);
        richTextBox_Details.AppendText("Open Home Directory", boldFont);
        richTextBox_Details.AppendText(" button on this form, to open the directory, where data provider files are saved.", generalFont);
        richTextBox_Details.AppendText(Environment.NewLine, generalFont);

        richTextBox_Details.AppendText(Environment.NewLine, generalFont);
        richTextBox_Details.AppendText("   2) Save the new data provider file (i.e., DLL or EXE extension file) to the directory opened in Step 1.", generalFont);
        richTextBox_Details.AppendText(Environment.NewLine, generalFont);

        richTextBox_Details.AppendText(Environment.NewLine, generalFont);
        richTextBox_Details.AppendText("   3) If Spirola data provider file has dependent files, such as other DLL extension files or image files, that the data provider is using, then do the following:", generalFont);
        richTextBox_Details.AppendText(Environment.NewLine, generalFont);

        richTextBox_Details.AppendText(Environment.NewLine, generalFont);
        richTextBox_Details.AppendText("      A) Create a new directory in the directory opened in Step 1, and rename the new directory data provider so that its name is similar to the Spirola data provider file name without the extension.", generalFont);
        richTextBox_Details.AppendText(Environment.NewLine, generalFont);
        // The example sentence is split into runs so that only the file and directory names appear
        // in bold.
        richTextBox_Details.AppendText("         For example if the Spirola data provider file name is ", generalFont);
        richTextBox_Details.AppendText("MyDataProvider.dll", boldFont);
        richTextBox_Details.AppendText(", then the new directory should have a name ", generalFont);
        richTextBox_Details.AppendText("MyDataProvider", boldFont);
        richTextBox_Details.AppendText(".", generalFont);
        richTextBox_Details.AppendText(Environment.NewLine, generalFont);


        richTextBox_Details.AppendText(Environment.NewLine, generalFont);
        richTextBox_Details.AppendText("      B) Copy the dependent files into the directory, created in Step A.", generalFont);
        richTextBox_Details.AppendText(Environment.NewLine, generalFont);


        richTextBox_Details.AppendText(Environment.NewLine, generalFont);
        richTextBox_Details.AppendText("   4) Restart Spirola.", generalFont);
        
        

      }

      

    #endregion "Protected Functions"




    #region "Events"

    private void button_Exit_Click(object sender, EventArgs e)
    {
      Close();
    }
    private void button_OpenProvidersHomeDirectory_Click(object sender, EventArgs e)
    {
      // Opens the directory held in the current settings, which the button text and step 1 of the
      // instructions both refer to.
      HelperFunctions.OpenFileFolder(SpirolaSettings.Settings.CurrSettings.DbSettings.SpirolaDataProviders.ProvidersHomeDirectory, false);
    }






    #endregion "Events"




  }
}
