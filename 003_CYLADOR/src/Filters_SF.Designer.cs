namespace CYLADOR
{
    partial class Filters_SF
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.lblVariables = new System.Windows.Forms.Label();
            this.clbVariables = new System.Windows.Forms.CheckedListBox();
            this.lblFilterName = new System.Windows.Forms.Label();
            this.txtFilterName = new System.Windows.Forms.TextBox();
            this.scMain = new System.Windows.Forms.SplitContainer();
            this.pnlNative = new System.Windows.Forms.Panel();
            this.lblNative = new System.Windows.Forms.Label();
            this.lstNative = new System.Windows.Forms.ListBox();
            this.pnlCustom = new System.Windows.Forms.Panel();
            this.lblCustom = new System.Windows.Forms.Label();
            this.lstCustom = new System.Windows.Forms.ListBox();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsbtnNew = new System.Windows.Forms.ToolStripButton();
            this.tsbtnRemove = new System.Windows.Forms.ToolStripButton();
            this.tsbtnEdit = new System.Windows.Forms.ToolStripButton();
            this.tsSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnOK = new System.Windows.Forms.Button();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.grpMode = new System.Windows.Forms.GroupBox();
            this.radOR = new System.Windows.Forms.RadioButton();
            this.radAnd = new System.Windows.Forms.RadioButton();
            this.grpState = new System.Windows.Forms.GroupBox();
            this.radIn = new System.Windows.Forms.RadioButton();
            this.radOut = new System.Windows.Forms.RadioButton();
            this.btnLoad = new System.Windows.Forms.Button();
            this.option_panel_1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.scMain.Panel1.SuspendLayout();
            this.scMain.Panel2.SuspendLayout();
            this.scMain.SuspendLayout();
            this.pnlNative.SuspendLayout();
            this.pnlCustom.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.grpMode.SuspendLayout();
            this.grpState.SuspendLayout();
            this.option_panel_1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(264, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(69, 21);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSelectAll);
            this.panel1.Controls.Add(this.lblVariables);
            this.panel1.Controls.Add(this.clbVariables);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(330, 407);
            this.panel1.TabIndex = 1;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(207, 370);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(117, 21);
            this.btnSelectAll.TabIndex = 4;
            this.btnSelectAll.Text = "Select all";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // lblVariables
            // 
            this.lblVariables.AutoSize = true;
            this.lblVariables.Location = new System.Drawing.Point(208, 8);
            this.lblVariables.Name = "lblVariables";
            this.lblVariables.Size = new System.Drawing.Size(50, 13);
            this.lblVariables.TabIndex = 3;
            this.lblVariables.Text = "Variables";
            // 
            // clbVariables
            // 
            this.clbVariables.ColumnWidth = 115;
            this.clbVariables.FormattingEnabled = true;
            this.clbVariables.Location = new System.Drawing.Point(207, 24);
            this.clbVariables.Name = "clbVariables";
            this.clbVariables.ScrollAlwaysVisible = true;
            this.clbVariables.Size = new System.Drawing.Size(117, 334);
            this.clbVariables.TabIndex = 1;
            this.clbVariables.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbVariables_ItemCheck);
            // 
            // lblFilterName
            // 
            this.lblFilterName.AutoSize = true;
            this.lblFilterName.Location = new System.Drawing.Point(12, 11);
            this.lblFilterName.Name = "lblFilterName";
            this.lblFilterName.Size = new System.Drawing.Size(67, 13);
            this.lblFilterName.TabIndex = 6;
            this.lblFilterName.Text = "Filter Name *";
            // 
            // txtFilterName
            // 
            this.txtFilterName.Location = new System.Drawing.Point(75, 8);
            this.txtFilterName.Name = "txtFilterName";
            this.txtFilterName.ReadOnly = true;
            this.txtFilterName.Size = new System.Drawing.Size(246, 20);
            this.txtFilterName.TabIndex = 7;
            // 
            // scMain
            // 
            this.scMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.scMain.Location = new System.Drawing.Point(13, 40);
            this.scMain.Name = "scMain";
            // 
            // scMain.Panel1
            // 
            this.scMain.Panel1.Controls.Add(this.pnlNative);
            // 
            // scMain.Panel2
            // 
            this.scMain.Panel2.Controls.Add(this.pnlCustom);
            this.scMain.Panel2.Controls.Add(this.tsMain);
            this.scMain.Size = new System.Drawing.Size(659, 431);
            this.scMain.SplitterDistance = 326;
            this.scMain.TabIndex = 15;
            // 
            // pnlNative
            // 
            this.pnlNative.Controls.Add(this.lblNative);
            this.pnlNative.Controls.Add(this.lstNative);
            this.pnlNative.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNative.Location = new System.Drawing.Point(0, 0);
            this.pnlNative.Name = "pnlNative";
            this.pnlNative.Size = new System.Drawing.Size(326, 429);
            this.pnlNative.TabIndex = 0;
            // 
            // lblNative
            // 
            this.lblNative.AutoSize = true;
            this.lblNative.Location = new System.Drawing.Point(3, 9);
            this.lblNative.Name = "lblNative";
            this.lblNative.Size = new System.Drawing.Size(97, 13);
            this.lblNative.TabIndex = 1;
            this.lblNative.Text = "Default Variables *";
            // 
            // lstNative
            // 
            this.lstNative.FormattingEnabled = true;
            this.lstNative.HorizontalScrollbar = true;
            this.lstNative.Location = new System.Drawing.Point(6, 25);
            this.lstNative.Name = "lstNative";
            this.lstNative.ScrollAlwaysVisible = true;
            this.lstNative.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstNative.Size = new System.Drawing.Size(315, 394);
            this.lstNative.TabIndex = 0;
            this.lstNative.SelectedIndexChanged += new System.EventHandler(this.lstNative_SelectedIndexChanged);
            this.lstNative.DoubleClick += new System.EventHandler(this.lstNative_DoubleClick);
            // 
            // pnlCustom
            // 
            this.pnlCustom.Controls.Add(this.lblCustom);
            this.pnlCustom.Controls.Add(this.lstCustom);
            this.pnlCustom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCustom.Location = new System.Drawing.Point(25, 0);
            this.pnlCustom.Name = "pnlCustom";
            this.pnlCustom.Size = new System.Drawing.Size(302, 429);
            this.pnlCustom.TabIndex = 0;
            // 
            // lblCustom
            // 
            this.lblCustom.AutoSize = true;
            this.lblCustom.ForeColor = System.Drawing.Color.Blue;
            this.lblCustom.Location = new System.Drawing.Point(4, 9);
            this.lblCustom.Name = "lblCustom";
            this.lblCustom.Size = new System.Drawing.Size(93, 13);
            this.lblCustom.TabIndex = 2;
            this.lblCustom.Text = "Custom Variables *";
            // 
            // lstCustom
            // 
            this.lstCustom.FormattingEnabled = true;
            this.lstCustom.HorizontalScrollbar = true;
            this.lstCustom.Location = new System.Drawing.Point(3, 25);
            this.lstCustom.Name = "lstCustom";
            this.lstCustom.ScrollAlwaysVisible = true;
            this.lstCustom.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstCustom.Size = new System.Drawing.Size(296, 394);
            this.lstCustom.TabIndex = 0;
            this.lstCustom.SelectedIndexChanged += new System.EventHandler(this.lstCustom_SelectedIndexChanged);
            this.lstCustom.DoubleClick += new System.EventHandler(this.lstCustom_DoubleClick);
            // 
            // tsMain
            // 
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnNew,
            this.tsbtnRemove,
            this.tsbtnEdit,
            this.tsSep1});
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(25, 429);
            this.tsMain.TabIndex = 4;
            // 
            // tsbtnNew
            // 
            this.tsbtnNew.AutoToolTip = false;
            this.tsbtnNew.Image = global::CYLADOR.Properties.Resources.appointment_new;
            this.tsbtnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnNew.Name = "tsbtnNew";
            this.tsbtnNew.Size = new System.Drawing.Size(23, 20);
            this.tsbtnNew.Text = "&New";
            this.tsbtnNew.ToolTipText = "Add New";
            this.tsbtnNew.Click += new System.EventHandler(this.tsbtnNew_Click);
            // 
            // tsbtnRemove
            // 
            this.tsbtnRemove.AutoToolTip = false;
            this.tsbtnRemove.Image = global::CYLADOR.Properties.Resources.remove_item_red;
            this.tsbtnRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnRemove.Name = "tsbtnRemove";
            this.tsbtnRemove.Size = new System.Drawing.Size(23, 20);
            this.tsbtnRemove.Text = "&Remove";
            this.tsbtnRemove.ToolTipText = "Remove";
            this.tsbtnRemove.Click += new System.EventHandler(this.tsbtnRemove_Click);
            // 
            // tsbtnEdit
            // 
            this.tsbtnEdit.AutoToolTip = false;
            this.tsbtnEdit.Image = global::CYLADOR.Properties.Resources.edit_blue;
            this.tsbtnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnEdit.Name = "tsbtnEdit";
            this.tsbtnEdit.Size = new System.Drawing.Size(23, 20);
            this.tsbtnEdit.Text = "&Edit";
            this.tsbtnEdit.ToolTipText = "Edit";
            this.tsbtnEdit.Click += new System.EventHandler(this.tsbtnEdit_Click);
            // 
            // tsSep1
            // 
            this.tsSep1.Name = "tsSep1";
            this.tsSep1.Size = new System.Drawing.Size(23, 6);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(339, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(69, 21);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // bottomPanel
            // 
            this.bottomPanel.AutoScroll = true;
            this.bottomPanel.Controls.Add(this.grpMode);
            this.bottomPanel.Controls.Add(this.btnLoad);
            this.bottomPanel.Controls.Add(this.panel2);
            this.bottomPanel.Controls.Add(this.txtFilterName);
            this.bottomPanel.Controls.Add(this.btnCancel);
            this.bottomPanel.Controls.Add(this.lblFilterName);
            this.bottomPanel.Controls.Add(this.btnOK);
            this.bottomPanel.Controls.Add(this.scMain);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomPanel.TabIndex = 5;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.grpState);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Location = new System.Drawing.Point(675, 56);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(330, 407);
            this.panel2.TabIndex = 17;
            // 
            // grpMode
            // 
            this.grpMode.Controls.Add(this.radOR);
            this.grpMode.Controls.Add(this.radAnd);
            this.grpMode.Location = new System.Drawing.Point(341, 2);
            this.grpMode.Name = "grpMode";
            this.grpMode.Size = new System.Drawing.Size(157, 34);
            this.grpMode.TabIndex = 6;
            this.grpMode.TabStop = false;
            this.grpMode.Text = "Match";
            // 
            // radOR
            // 
            this.radOR.AutoSize = true;
            this.radOR.Location = new System.Drawing.Point(79, 12);
            this.radOR.Name = "radOR";
            this.radOR.Size = new System.Drawing.Size(42, 17);
            this.radOR.TabIndex = 1;
            this.radOR.Text = "Any";
            this.radOR.UseVisualStyleBackColor = true;
            // 
            // radAnd
            // 
            this.radAnd.AutoSize = true;
            this.radAnd.Checked = true;
            this.radAnd.Location = new System.Drawing.Point(13, 12);
            this.radAnd.Name = "radAnd";
            this.radAnd.Size = new System.Drawing.Size(45, 17);
            this.radAnd.TabIndex = 0;
            this.radAnd.TabStop = true;
            this.radAnd.Text = "All *";
            this.radAnd.UseVisualStyleBackColor = true;
            // 
            // grpState
            // 
            this.grpState.Controls.Add(this.radIn);
            this.grpState.Controls.Add(this.radOut);
            this.grpState.Location = new System.Drawing.Point(4, 8);
            this.grpState.Name = "grpState";
            this.grpState.Size = new System.Drawing.Size(144, 34);
            this.grpState.TabIndex = 5;
            this.grpState.TabStop = false;
            this.grpState.Text = "Subjects with event";
            // 
            // radIn
            // 
            this.radIn.AutoSize = true;
            this.radIn.Checked = true;
            this.radIn.Location = new System.Drawing.Point(13, 12);
            this.radIn.Name = "radIn";
            this.radIn.Size = new System.Drawing.Size(41, 17);
            this.radIn.TabIndex = 0;
            this.radIn.TabStop = true;
            this.radIn.Text = "In *";
            this.radIn.UseVisualStyleBackColor = true;
            // 
            // radOut
            // 
            this.radOut.AutoSize = true;
            this.radOut.Location = new System.Drawing.Point(79, 12);
            this.radOut.Name = "radOut";
            this.radOut.Size = new System.Drawing.Size(49, 17);
            this.radOut.TabIndex = 1;
            this.radOut.Text = "Out";
            this.radOut.UseVisualStyleBackColor = true;
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(105, 5);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(69, 21);
            this.btnLoad.TabIndex = 8;
            this.btnLoad.Text = "Load";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // option_panel_1
            // 
            this.option_panel_1.Controls.Add(this.label1);
            this.option_panel_1.Controls.Add(this.label2);
            this.option_panel_1.Location = new System.Drawing.Point(693, 94);
            this.option_panel_1.Name = "option_panel_1";
            this.option_panel_1.Size = new System.Drawing.Size(252, 385);
            this.option_panel_1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Grid Style";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 298);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Number Style";
            // 
            // Filters_SF
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScroll = true;
            this.ChildControl = this.bottomPanel;
            this.ClientSize = new System.Drawing.Size(798, 528);
            this.Controls.Add(this.option_panel_1);
            this.Controls.Add(this.bottomPanel);
            this.MinimizeBox = false;
            this.Name = "Filters_SF";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.option_panel_1, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.scMain.Panel1.ResumeLayout(false);
            this.scMain.Panel2.ResumeLayout(false);
            this.scMain.Panel2.PerformLayout();
            this.scMain.ResumeLayout(false);
            this.pnlNative.ResumeLayout(false);
            this.pnlNative.PerformLayout();
            this.pnlCustom.ResumeLayout(false);
            this.pnlCustom.PerformLayout();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.grpMode.ResumeLayout(false);
            this.grpMode.PerformLayout();
            this.grpState.ResumeLayout(false);
            this.grpState.PerformLayout();
            this.option_panel_1.ResumeLayout(false);
            this.option_panel_1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblVariables;
        private System.Windows.Forms.CheckedListBox clbVariables;
        private System.Windows.Forms.Label lblFilterName;
        private System.Windows.Forms.TextBox txtFilterName;
        private System.Windows.Forms.SplitContainer scMain;
        private System.Windows.Forms.Panel pnlNative;
        private System.Windows.Forms.Label lblNative;
        private System.Windows.Forms.ListBox lstNative;
        private System.Windows.Forms.Panel pnlCustom;
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripButton tsbtnNew;
        private System.Windows.Forms.ToolStripButton tsbtnRemove;
        private System.Windows.Forms.ToolStripButton tsbtnEdit;
        private System.Windows.Forms.ToolStripSeparator tsSep1;
        private System.Windows.Forms.Label lblCustom;
        private System.Windows.Forms.ListBox lstCustom;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.GroupBox grpState;
        private System.Windows.Forms.RadioButton radIn;
        private System.Windows.Forms.RadioButton radOut;
        private System.Windows.Forms.GroupBox grpMode;
        private System.Windows.Forms.RadioButton radOR;
        private System.Windows.Forms.RadioButton radAnd;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Panel panel2;


          private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel option_panel_1;


    }
}
