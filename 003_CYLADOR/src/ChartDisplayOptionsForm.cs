/*
 * Shows a dialog of check boxes, grouped on FEV1, FVC and General tabs, that switch chart curves
 * on or off. On construction the boxes are filled from the flags in
 * SpirolaSettings.Settings.CurrSettings.ChartOptions.DisplayedCurves, and the tab the user last
 * viewed is selected again. Edits stay in the boxes until Apply copies every box back into those
 * same flags and asks the SpirolaForm instance to refresh its chart panel. The three Reset to
 * Defaults buttons share one handler that resets only the boxes on its own tab, and Exit closes
 * the form without writing anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Base_Lib.UserControls;

namespace CYLADOR
{
	public class ChartDisplayOptionsForm : FormBase
	{

		#region component designer generated code
		private IContainer components = null;

		/// <summary>

		/// Clean up any resources being used.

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

		/// Required method for Designer support - do not modify

		/// the contents of this method with the code editor.

		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartDisplayOptionsForm));
			this.button_Apply = new Base_Lib.UserControls.NorvovikButton();
			this.button_Exit = new Base_Lib.UserControls.NorvovikButton();
			this.tab_DisplayOptions = new System.Windows.Forms.TabControl();
			this.tabPage_FEV1DisplayOptions = new System.Windows.Forms.TabPage();
			this.checkBox_FEV1_01_Percentile = new Base_Lib.UserControls.NorvovikCheckBox_LabelStylText();
			this.button_FEV1_ResetToDefaults = new Base_Lib.UserControls.NorvovikButton();
			this.checkBox_FEV1_ACCP = new Base_Lib.UserControls.NorvovikCheckBox_LabelStylText();
			this.checkBox_FEV1_LLDr = new Base_Lib.UserControls.NorvovikCheckBox_LabelStylText();
			this.checkBox_FEV1_CYLADOR = new Base_Lib.UserControls.NorvovikCheckBox_LabelStylText();
			this.checkBox_FEV1_ACOEM = new Base_Lib.UserControls.NorvovikCheckBox_LabelStylText();
			this.checkBox_FEV1_LLN = new Base_Lib.UserControls.NorvovikCheckBox_LabelStylText();
			this.tabPage_FVCDisplayOptions = new System.Windows.Forms.TabPage();
			this.checkBox_FVC_01_Percentile = new Base_Lib.UserControls.NorvovikCheckBox_LabelStylText();
			this.button_FVC_ResetToDefaults = new Base_Lib.UserControls.NorvovikButton();
			this.checkBox_FVC_LLN = new Base_Lib.UserControls.NorvovikCheckBox_LabelStylText();
			this.tabPage_GeneralDisplayOptions = new System.Windows.Forms.TabPage();
			this.button_GeneralOptions_ResetToDefaults = new Base_Lib.UserControls.NorvovikButton();
			this.checkBox_ShowProjectedRegrLine = new Base_Lib.UserControls.NorvovikCheckBox_LabelStylText();
			this.label_SelectChartDisplayOptions = new Base_Lib.UserControls.NorvovikLabel_M();
			this.checkBox_FVC_Rate_Decline = new Base_Lib.UserControls.NorvovikCheckBox_LabelStylText();
			this.checkBox_FVC_CYLADOR_Relative = new Base_Lib.UserControls.NorvovikCheckBox_LabelStylText();
			this.checkBox_FVC_CYLADOR_Absolute = new Base_Lib.UserControls.NorvovikCheckBox_LabelStylText();
			this.tab_DisplayOptions.SuspendLayout();
			this.tabPage_FEV1DisplayOptions.SuspendLayout();
			this.tabPage_FVCDisplayOptions.SuspendLayout();
			this.tabPage_GeneralDisplayOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_Apply
			// 
			this.button_Apply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Apply.Location = new System.Drawing.Point(101, 312);
			this.button_Apply.Name = "button_Apply";
			this.button_Apply.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.button_Apply.Size = new System.Drawing.Size(100, 30);
			this.button_Apply.TabIndex = 26;
			this.button_Apply.Text = "Apply";
			this.button_Apply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// button_Exit
			// 
			this.button_Exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Exit.Location = new System.Drawing.Point(204, 312);
			this.button_Exit.Name = "button_Exit";
			this.button_Exit.Size = new System.Drawing.Size(100, 30);
			this.button_Exit.TabIndex = 25;
			this.button_Exit.Text = "Exit";
			this.button_Exit.Click += new System.EventHandler(this.buttonExit_Click);
			// 
			// tab_DisplayOptions
			// 
			this.tab_DisplayOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tab_DisplayOptions.Controls.Add(this.tabPage_FEV1DisplayOptions);
			this.tab_DisplayOptions.Controls.Add(this.tabPage_FVCDisplayOptions);
			this.tab_DisplayOptions.Controls.Add(this.tabPage_GeneralDisplayOptions);
			this.tab_DisplayOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tab_DisplayOptions.Location = new System.Drawing.Point(5, 39);
			this.tab_DisplayOptions.Name = "tab_DisplayOptions";
			this.tab_DisplayOptions.SelectedIndex = 0;
			this.tab_DisplayOptions.Size = new System.Drawing.Size(303, 269);
			this.tab_DisplayOptions.TabIndex = 23;
			this.tab_DisplayOptions.SelectedIndexChanged += new System.EventHandler(this.tabDisplayOptions_SelectedIndexChanged);
			// 
			// tabPage_FEV1DisplayOptions
			// 
			this.tabPage_FEV1DisplayOptions.BackColor = System.Drawing.Color.Transparent;
			this.tabPage_FEV1DisplayOptions.Controls.Add(this.checkBox_FEV1_01_Percentile);
			this.tabPage_FEV1DisplayOptions.Controls.Add(this.button_FEV1_ResetToDefaults);
			this.tabPage_FEV1DisplayOptions.Controls.Add(this.checkBox_FEV1_ACCP);
			this.tabPage_FEV1DisplayOptions.Controls.Add(this.checkBox_FEV1_LLDr);
			this.tabPage_FEV1DisplayOptions.Controls.Add(this.checkBox_FEV1_CYLADOR);
			this.tabPage_FEV1DisplayOptions.Controls.Add(this.checkBox_FEV1_ACOEM);
			this.tabPage_FEV1DisplayOptions.Controls.Add(this.checkBox_FEV1_LLN);
			this.tabPage_FEV1DisplayOptions.Location = new System.Drawing.Point(4, 29);
			this.tabPage_FEV1DisplayOptions.Name = "tabPage_FEV1DisplayOptions";
			this.tabPage_FEV1DisplayOptions.Size = new System.Drawing.Size(295, 236);
			this.tabPage_FEV1DisplayOptions.TabIndex = 0;
			this.tabPage_FEV1DisplayOptions.Text = "FEV1";
			this.tabPage_FEV1DisplayOptions.UseVisualStyleBackColor = true;
			// 
			// checkBox_FEV1_01_Percentile
			// 
			this.checkBox_FEV1_01_Percentile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.checkBox_FEV1_01_Percentile.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_FEV1_01_Percentile.Location = new System.Drawing.Point(8, 39);
			this.checkBox_FEV1_01_Percentile.Name = "checkBox_FEV1_01_Percentile";
			this.checkBox_FEV1_01_Percentile.Size = new System.Drawing.Size(279, 35);
			this.checkBox_FEV1_01_Percentile.TabIndex = 32;
			this.checkBox_FEV1_01_Percentile.Text = "0.1-th Percentile";
			this.checkBox_FEV1_01_Percentile.UseVisualStyleBackColor = true;
			// 
			// button_FEV1_ResetToDefaults
			// 
			this.button_FEV1_ResetToDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.button_FEV1_ResetToDefaults.Location = new System.Drawing.Point(8, 198);
			this.button_FEV1_ResetToDefaults.Name = "button_FEV1_ResetToDefaults";
			this.button_FEV1_ResetToDefaults.Size = new System.Drawing.Size(131, 30);
			this.button_FEV1_ResetToDefaults.TabIndex = 31;
			this.button_FEV1_ResetToDefaults.Text = "Reset to Defaults";
			this.button_FEV1_ResetToDefaults.Click += new System.EventHandler(this.button_ResetToDefaults_Click);
			// 
			// checkBox_FEV1_ACCP
			// 
			this.checkBox_FEV1_ACCP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.checkBox_FEV1_ACCP.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_FEV1_ACCP.Location = new System.Drawing.Point(8, 160);
			this.checkBox_FEV1_ACCP.Name = "checkBox_FEV1_ACCP";
			this.checkBox_FEV1_ACCP.Size = new System.Drawing.Size(279, 35);
			this.checkBox_FEV1_ACCP.TabIndex = 26;
			this.checkBox_FEV1_ACCP.Text = "Running rate of decline";
			this.checkBox_FEV1_ACCP.UseVisualStyleBackColor = true;
			// 
			// checkBox_FEV1_LLDr
			// 
			this.checkBox_FEV1_LLDr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.checkBox_FEV1_LLDr.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_FEV1_LLDr.Location = new System.Drawing.Point(8, 128);
			this.checkBox_FEV1_LLDr.Name = "checkBox_FEV1_LLDr";
			this.checkBox_FEV1_LLDr.Size = new System.Drawing.Size(279, 35);
			this.checkBox_FEV1_LLDr.TabIndex = 24;
			this.checkBox_FEV1_LLDr.Text = "CYLADOR (Relative)";
			this.checkBox_FEV1_LLDr.UseVisualStyleBackColor = true;
			// 
			// checkBox_FEV1_CYLADOR
			// 
			this.checkBox_FEV1_CYLADOR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.checkBox_FEV1_CYLADOR.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_FEV1_CYLADOR.Location = new System.Drawing.Point(8, 98);
			this.checkBox_FEV1_CYLADOR.Name = "checkBox_FEV1_CYLADOR";
			this.checkBox_FEV1_CYLADOR.Size = new System.Drawing.Size(279, 35);
			this.checkBox_FEV1_CYLADOR.TabIndex = 23;
			this.checkBox_FEV1_CYLADOR.Text = "CYLADOR (Absolute)";
			this.checkBox_FEV1_CYLADOR.UseVisualStyleBackColor = true;
			// 
			// checkBox_FEV1_ACOEM
			// 
			this.checkBox_FEV1_ACOEM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.checkBox_FEV1_ACOEM.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_FEV1_ACOEM.Location = new System.Drawing.Point(8, 68);
			this.checkBox_FEV1_ACOEM.Name = "checkBox_FEV1_ACOEM";
			this.checkBox_FEV1_ACOEM.Size = new System.Drawing.Size(279, 35);
			this.checkBox_FEV1_ACOEM.TabIndex = 22;
			this.checkBox_FEV1_ACOEM.Text = "CYLADOR: ACOEM";
			this.checkBox_FEV1_ACOEM.UseVisualStyleBackColor = true;
			// 
			// checkBox_FEV1_LLN
			// 
			this.checkBox_FEV1_LLN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.checkBox_FEV1_LLN.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_FEV1_LLN.Location = new System.Drawing.Point(8, 8);
			this.checkBox_FEV1_LLN.Name = "checkBox_FEV1_LLN";
			this.checkBox_FEV1_LLN.Size = new System.Drawing.Size(279, 35);
			this.checkBox_FEV1_LLN.TabIndex = 21;
			this.checkBox_FEV1_LLN.Text = "LLN (5-th percentile)";
			this.checkBox_FEV1_LLN.UseVisualStyleBackColor = true;
			// 
			// tabPage_FVCDisplayOptions
			// 
			this.tabPage_FVCDisplayOptions.BackColor = System.Drawing.Color.Transparent;
			this.tabPage_FVCDisplayOptions.Controls.Add(this.checkBox_FVC_Rate_Decline);
			this.tabPage_FVCDisplayOptions.Controls.Add(this.checkBox_FVC_CYLADOR_Relative);
			this.tabPage_FVCDisplayOptions.Controls.Add(this.checkBox_FVC_CYLADOR_Absolute);
			this.tabPage_FVCDisplayOptions.Controls.Add(this.checkBox_FVC_01_Percentile);
			this.tabPage_FVCDisplayOptions.Controls.Add(this.button_FVC_ResetToDefaults);
			this.tabPage_FVCDisplayOptions.Controls.Add(this.checkBox_FVC_LLN);
			this.tabPage_FVCDisplayOptions.Location = new System.Drawing.Point(4, 29);
			this.tabPage_FVCDisplayOptions.Name = "tabPage_FVCDisplayOptions";
			this.tabPage_FVCDisplayOptions.Size = new System.Drawing.Size(295, 236);
			this.tabPage_FVCDisplayOptions.TabIndex = 1;
			this.tabPage_FVCDisplayOptions.Text = "FVC";
			this.tabPage_FVCDisplayOptions.UseVisualStyleBackColor = true;
			// 
			// checkBox_FVC_01_Percentile
			// 
			this.checkBox_FVC_01_Percentile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.checkBox_FVC_01_Percentile.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_FVC_01_Percentile.Location = new System.Drawing.Point(8, 39);
			this.checkBox_FVC_01_Percentile.Name = "checkBox_FVC_01_Percentile";
			this.checkBox_FVC_01_Percentile.Size = new System.Drawing.Size(279, 35);
			this.checkBox_FVC_01_Percentile.TabIndex = 34;
			this.checkBox_FVC_01_Percentile.Text = "0.1-th Percentile";
			this.checkBox_FVC_01_Percentile.UseVisualStyleBackColor = true;
			// 
			// button_FVC_ResetToDefaults
			// 
			this.button_FVC_ResetToDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.button_FVC_ResetToDefaults.Location = new System.Drawing.Point(8, 198);
			this.button_FVC_ResetToDefaults.Name = "button_FVC_ResetToDefaults";
			this.button_FVC_ResetToDefaults.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.button_FVC_ResetToDefaults.Size = new System.Drawing.Size(131, 30);
			this.button_FVC_ResetToDefaults.TabIndex = 30;
			this.button_FVC_ResetToDefaults.Text = "Reset to Defaults";
			this.button_FVC_ResetToDefaults.Click += new System.EventHandler(this.button_ResetToDefaults_Click);
			// 
			// checkBox_FVC_LLN
			// 
			this.checkBox_FVC_LLN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.checkBox_FVC_LLN.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_FVC_LLN.Location = new System.Drawing.Point(8, 8);
			this.checkBox_FVC_LLN.Name = "checkBox_FVC_LLN";
			this.checkBox_FVC_LLN.Size = new System.Drawing.Size(279, 35);
			this.checkBox_FVC_LLN.TabIndex = 27;
			this.checkBox_FVC_LLN.Text = "LLN (5-th percentile)";
			this.checkBox_FVC_LLN.UseVisualStyleBackColor = true;
			// 
			// tabPage_GeneralDisplayOptions
			// 
			this.tabPage_GeneralDisplayOptions.BackColor = System.Drawing.Color.Transparent;
			this.tabPage_GeneralDisplayOptions.Controls.Add(this.button_GeneralOptions_ResetToDefaults);
			this.tabPage_GeneralDisplayOptions.Controls.Add(this.checkBox_ShowProjectedRegrLine);
			this.tabPage_GeneralDisplayOptions.Location = new System.Drawing.Point(4, 29);
			this.tabPage_GeneralDisplayOptions.Name = "tabPage_GeneralDisplayOptions";
			this.tabPage_GeneralDisplayOptions.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_GeneralDisplayOptions.Size = new System.Drawing.Size(295, 236);
			this.tabPage_GeneralDisplayOptions.TabIndex = 2;
			this.tabPage_GeneralDisplayOptions.Text = "General";
			this.tabPage_GeneralDisplayOptions.UseVisualStyleBackColor = true;
			// 
			// button_GeneralOptions_ResetToDefaults
			// 
			this.button_GeneralOptions_ResetToDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.button_GeneralOptions_ResetToDefaults.Location = new System.Drawing.Point(8, 198);
			this.button_GeneralOptions_ResetToDefaults.Name = "button_GeneralOptions_ResetToDefaults";
			this.button_GeneralOptions_ResetToDefaults.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.button_GeneralOptions_ResetToDefaults.Size = new System.Drawing.Size(131, 30);
			this.button_GeneralOptions_ResetToDefaults.TabIndex = 33;
			this.button_GeneralOptions_ResetToDefaults.Text = "Reset to Defaults";
			this.button_GeneralOptions_ResetToDefaults.Click += new System.EventHandler(this.button_ResetToDefaults_Click);
			// 
			// checkBox_ShowProjectedRegrLine
			// 
			this.checkBox_ShowProjectedRegrLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.checkBox_ShowProjectedRegrLine.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_ShowProjectedRegrLine.Location = new System.Drawing.Point(8, 8);
			this.checkBox_ShowProjectedRegrLine.Name = "checkBox_ShowProjectedRegrLine";
			this.checkBox_ShowProjectedRegrLine.Size = new System.Drawing.Size(279, 35);
			this.checkBox_ShowProjectedRegrLine.TabIndex = 32;
			this.checkBox_ShowProjectedRegrLine.Text = "Show projected regression line";
			this.checkBox_ShowProjectedRegrLine.UseVisualStyleBackColor = true;
			// 
			// label_SelectChartDisplayOptions
			// 
			this.label_SelectChartDisplayOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.label_SelectChartDisplayOptions.Location = new System.Drawing.Point(14, 8);
			this.label_SelectChartDisplayOptions.Name = "label_SelectChartDisplayOptions";
			this.label_SelectChartDisplayOptions.Size = new System.Drawing.Size(258, 22);
			this.label_SelectChartDisplayOptions.TabIndex = 24;
			this.label_SelectChartDisplayOptions.Text = "Select Display Options:";
			// 
			// checkBox_FVC_Rate_Decline
			// 
			this.checkBox_FVC_Rate_Decline.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.checkBox_FVC_Rate_Decline.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_FVC_Rate_Decline.Location = new System.Drawing.Point(8, 132);
			this.checkBox_FVC_Rate_Decline.Name = "checkBox_FVC_Rate_Decline";
			this.checkBox_FVC_Rate_Decline.Size = new System.Drawing.Size(279, 35);
			this.checkBox_FVC_Rate_Decline.TabIndex = 37;
			this.checkBox_FVC_Rate_Decline.Text = "Running rate of decline";
			this.checkBox_FVC_Rate_Decline.UseVisualStyleBackColor = true;
			// 
			// checkBox_FVC_CYLADOR_Relative
			// 
			this.checkBox_FVC_CYLADOR_Relative.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.checkBox_FVC_CYLADOR_Relative.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_FVC_CYLADOR_Relative.Location = new System.Drawing.Point(8, 100);
			this.checkBox_FVC_CYLADOR_Relative.Name = "checkBox_FVC_CYLADOR_Relative";
			this.checkBox_FVC_CYLADOR_Relative.Size = new System.Drawing.Size(279, 35);
			this.checkBox_FVC_CYLADOR_Relative.TabIndex = 36;
			this.checkBox_FVC_CYLADOR_Relative.Text = "CYLADOR (Relative)";
			this.checkBox_FVC_CYLADOR_Relative.UseVisualStyleBackColor = true;
			// 
			// checkBox_FVC_CYLADOR_Absolute
			// 
			this.checkBox_FVC_CYLADOR_Absolute.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.checkBox_FVC_CYLADOR_Absolute.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_FVC_CYLADOR_Absolute.Location = new System.Drawing.Point(8, 70);
			this.checkBox_FVC_CYLADOR_Absolute.Name = "checkBox_FVC_CYLADOR_Absolute";
			this.checkBox_FVC_CYLADOR_Absolute.Size = new System.Drawing.Size(279, 35);
			this.checkBox_FVC_CYLADOR_Absolute.TabIndex = 35;
			this.checkBox_FVC_CYLADOR_Absolute.Text = "CYLADOR (Absolute)";
			this.checkBox_FVC_CYLADOR_Absolute.UseVisualStyleBackColor = true;
			// 
			// ChartDisplayOptionsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(320, 349);
			this.Controls.Add(this.button_Apply);
			this.Controls.Add(this.button_Exit);
			this.Controls.Add(this.tab_DisplayOptions);
			this.Controls.Add(this.label_SelectChartDisplayOptions);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(328, 383);
			this.MinimumSize = new System.Drawing.Size(328, 383);
			this.Name = "ChartDisplayOptionsForm";
			this.Text = "Chart Display Options";
			this.tab_DisplayOptions.ResumeLayout(false);
			this.tabPage_FEV1DisplayOptions.ResumeLayout(false);
			this.tabPage_FVCDisplayOptions.ResumeLayout(false);
			this.tabPage_GeneralDisplayOptions.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private Base_Lib.UserControls.NorvovikButton button_Apply;
		private Base_Lib.UserControls.NorvovikButton button_Exit;
		/// <summary>
		/// Its SelectedIndex is stored in the static _currentlySelecectedPageInd, so reopening the
		/// form shows the same tab.
		/// </summary>
		private System.Windows.Forms.TabControl tab_DisplayOptions;
		private System.Windows.Forms.TabPage tabPage_FEV1DisplayOptions;
		private System.Windows.Forms.TabPage tabPage_FVCDisplayOptions;
		private Base_Lib.UserControls.NorvovikLabel_M label_SelectChartDisplayOptions;
		private Base_Lib.UserControls.NorvovikCheckBox_LabelStylText checkBox_FEV1_LLN;
		/// <summary>
		/// On screen this box reads "Running rate of decline", checkBox_FEV1_LLDr reads "CYLADOR
		/// (Relative)" and checkBox_FEV1_CYLADOR reads "CYLADOR (Absolute)"; each loads from and
		/// saves to the settings flag with the same suffix as its field name.
		/// </summary>
		private Base_Lib.UserControls.NorvovikCheckBox_LabelStylText checkBox_FEV1_ACCP;
		private Base_Lib.UserControls.NorvovikCheckBox_LabelStylText checkBox_FEV1_LLDr;
		private Base_Lib.UserControls.NorvovikCheckBox_LabelStylText checkBox_FEV1_CYLADOR;
		private Base_Lib.UserControls.NorvovikCheckBox_LabelStylText checkBox_FEV1_ACOEM;
		private Base_Lib.UserControls.NorvovikCheckBox_LabelStylText checkBox_FVC_LLN;
		private Base_Lib.UserControls.NorvovikButton button_FVC_ResetToDefaults;
		private Base_Lib.UserControls.NorvovikButton button_FEV1_ResetToDefaults;
		private System.Windows.Forms.TabPage tabPage_GeneralDisplayOptions;
		private Base_Lib.UserControls.NorvovikButton button_GeneralOptions_ResetToDefaults;
		private Base_Lib.UserControls.NorvovikCheckBox_LabelStylText checkBox_ShowProjectedRegrLine;
		private Base_Lib.UserControls.NorvovikCheckBox_LabelStylText checkBox_FEV1_01_Percentile;
		private Base_Lib.UserControls.NorvovikCheckBox_LabelStylText checkBox_FVC_01_Percentile;
		private Base_Lib.UserControls.NorvovikCheckBox_LabelStylText checkBox_FVC_Rate_Decline;
		private Base_Lib.UserControls.NorvovikCheckBox_LabelStylText checkBox_FVC_CYLADOR_Relative;
		private Base_Lib.UserControls.NorvovikCheckBox_LabelStylText checkBox_FVC_CYLADOR_Absolute;
		#endregion

		#region Constructor
		public ChartDisplayOptionsForm()
		{
			// InitializeComponent must run first, because InitControlsAtRuntime reads and sets the
			// check boxes and the tab control it creates.
			InitializeComponent();
			InitControlsAtRuntime();
		}

		/// <summary>
		/// Only reads settings into the controls and writes nothing back, so opening and closing
		/// the form leaves the settings unchanged.
		/// </summary>
		private void InitControlsAtRuntime()
		{
			checkBox_ShowProjectedRegrLine.Checked = SpirolaSettings.Settings.CurrSettings.ChartOptions.DisplayedCurves.ShowProjectedRegrLine;
			
			checkBox_FEV1_LLN.Checked = SpirolaSettings.Settings.CurrSettings.ChartOptions.DisplayedCurves.FEV1_LLN;
			checkBox_FEV1_01_Percentile.Checked = SpirolaSettings.Settings.CurrSettings.ChartOptions.DisplayedCurves.FEV1_01_PERCENTILE;
			checkBox_FEV1_ACCP.Checked = SpirolaSettings.Settings.CurrSettings.ChartOptions.DisplayedCurves.FEV1_ACCP;
			checkBox_FEV1_LLDr.Checked = SpirolaSettings.Settings.CurrSettings.ChartOptions.DisplayedCurves.FEV1_LLDr;
			checkBox_FEV1_CYLADOR.Checked = SpirolaSettings.Settings.CurrSettings.ChartOptions.DisplayedCurves.FEV1_CYLADOR;
			checkBox_FEV1_ACOEM.Checked = SpirolaSettings.Settings.CurrSettings.ChartOptions.DisplayedCurves.FEV1_ACOEM;

			checkBox_FVC_LLN.Checked = SpirolaSettings.Settings.CurrSettings.ChartOptions.DisplayedCurves.FVC_LLN;
			checkBox_FVC_01_Percentile.Checked = SpirolaSettings.Settings.CurrSettings.ChartOptions.DisplayedCurves.FVC_01_PERCENTILE;
			checkBox_FVC_CYLADOR_Absolute.Checked = SpirolaSettings.Settings.CurrSettings.ChartOptions.DisplayedCurves.FVC_CYLADOR_Absolute;
			checkBox_FVC_CYLADOR_Relative.Checked = SpirolaSettings.Settings.CurrSettings.ChartOptions.DisplayedCurves.FVC_CYLADOR_Relative;
			checkBox_FVC_Rate_Decline.Checked = SpirolaSettings.Settings.CurrSettings.ChartOptions.DisplayedCurves.FVC_Rate_Decline;

			// On the first opening the static field still holds its default 0, which selects the
			// FEV1 tab. Setting the index here raises SelectedIndexChanged, which only stores the
			// same value again.
			tab_DisplayOptions.SelectedIndex = _currentlySelecectedPageInd;
		}
		#endregion


		#region Display Options set at run time.
		/// <summary>
		/// Writes every box on all three tabs, not just the visible one, and leaves the form open
		/// so further changes can be applied.
		/// </summary>
		private void buttonApply_Click(object sender, EventArgs e)
		{
			SpirolaSettings.Settings.CurrSettings.ChartOptions.DisplayedCurves.ShowProjectedRegrLine = checkBox_ShowProjectedRegrLine.Checked;

			SpirolaSettings.Settings.CurrSettings.ChartOptions.DisplayedCurves.FEV1_LLN = checkBox_FEV1_LLN.Checked;
			SpirolaSettings.Settings.CurrSettings.ChartOptions.DisplayedCurves.FEV1_01_PERCENTILE = checkBox_FEV1_01_Percentile.Checked;
			SpirolaSettings.Settings.CurrSettings.ChartOptions.DisplayedCurves.FEV1_ACCP = checkBox_FEV1_ACCP.Checked;
			SpirolaSettings.Settings.CurrSettings.ChartOptions.DisplayedCurves.FEV1_LLDr = checkBox_FEV1_LLDr.Checked;
			SpirolaSettings.Settings.CurrSettings.ChartOptions.DisplayedCurves.FEV1_CYLADOR = checkBox_FEV1_CYLADOR.Checked;
			SpirolaSettings.Settings.CurrSettings.ChartOptions.DisplayedCurves.FEV1_ACOEM = checkBox_FEV1_ACOEM.Checked;

			SpirolaSettings.Settings.CurrSettings.ChartOptions.DisplayedCurves.FVC_LLN = checkBox_FVC_LLN.Checked;
			SpirolaSettings.Settings.CurrSettings.ChartOptions.DisplayedCurves.FVC_01_PERCENTILE = checkBox_FVC_01_Percentile.Checked;
			SpirolaSettings.Settings.CurrSettings.ChartOptions.DisplayedCurves.FVC_CYLADOR_Absolute = checkBox_FVC_CYLADOR_Absolute.Checked;
			SpirolaSettings.Settings.CurrSettings.ChartOptions.DisplayedCurves.FVC_CYLADOR_Relative = checkBox_FVC_CYLADOR_Relative.Checked;
			SpirolaSettings.Settings.CurrSettings.ChartOptions.DisplayedCurves.FVC_Rate_Decline = checkBox_FVC_Rate_Decline.Checked;

		    // Redraws the charts so that they reflect the flags just written.
		    SpirolaForm.GetInstance().RefreshSpirolaChartsPanel(true);
		}
		#endregion

		#region Reset to defaults
		/// <summary>
		/// The sender is compared by reference to find which tab's button was pressed. Only the
		/// check boxes change, so the defaults take effect only after Apply; a sender that matches
		/// no button changes nothing.
		/// </summary>
		private void button_ResetToDefaults_Click(object sender, EventArgs e)
		{
			if (sender == button_GeneralOptions_ResetToDefaults)
			{
				// The projected regression line is off by default.
				checkBox_ShowProjectedRegrLine.Checked = false;
			}
			else if (sender == button_FEV1_ResetToDefaults)
			{
				checkBox_FEV1_LLN.Checked = true;
				checkBox_FEV1_01_Percentile.Checked = true;
				checkBox_FEV1_ACCP.Checked = true;
				checkBox_FEV1_LLDr.Checked = true;
				// The absolute CYLADOR is the only FEV1 curve off by default.
				checkBox_FEV1_CYLADOR.Checked = false;
				checkBox_FEV1_ACOEM.Checked = true;
			}
			else if (sender == button_FVC_ResetToDefaults)
			{
				checkBox_FVC_LLN.Checked = true;
				checkBox_FVC_01_Percentile.Checked = true;
				// The absolute CYLADOR is likewise the only FVC curve off by default.
				checkBox_FVC_CYLADOR_Absolute.Checked = false;
				checkBox_FVC_CYLADOR_Relative.Checked = true;
				checkBox_FVC_Rate_Decline.Checked = true;
			}
		}
		#endregion

		#region Button handlers
		/// <summary>
		/// Box changes not yet applied are dropped, and the next opening reloads the boxes from the
		/// settings.
		/// </summary>
		private void buttonExit_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		#endregion

		#region Tab Selection change
		/// <summary>
		/// Static, so the value is shared by every instance of the form for the life of the
		/// process.
		/// </summary>
		protected static int _currentlySelecectedPageInd;
		private void tabDisplayOptions_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The handler is attached only after InitializeComponent sets SelectedIndex to 0, so
			// building a new form does not overwrite the remembered tab.
			_currentlySelecectedPageInd = tab_DisplayOptions.SelectedIndex;
		}
		#endregion

	}
}
