namespace CYLADOR
{
    partial class GroupEvalChartsToShowForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.checkedListBoxCharts = new System.Windows.Forms.CheckedListBox();
            this.buttonApply = new Base_Lib.UserControls.NorvovikButton();
            this.buttonExit = new Base_Lib.UserControls.NorvovikButton();
            this.SuspendLayout();
            // 
            // checkedListBoxCharts
            // 
            this.checkedListBoxCharts.CheckOnClick = true;
            this.checkedListBoxCharts.FormattingEnabled = true;
            this.checkedListBoxCharts.Location = new System.Drawing.Point(7, 7);
            this.checkedListBoxCharts.Name = "checkedListBoxCharts";
            this.checkedListBoxCharts.Size = new System.Drawing.Size(300, 100);
            this.checkedListBoxCharts.TabIndex = 0;
            this.checkedListBoxCharts.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxCharts_ItemCheck);
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(86, 113);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(109, 30);
            this.buttonApply.TabIndex = 1;
            this.buttonApply.Text = "Ok";
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonExit.Location = new System.Drawing.Point(198, 113);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(109, 30);
            this.buttonExit.TabIndex = 2;
            this.buttonExit.Text = "Exit";
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // GroupEvalChartsToShowForm
            // 
            this.AcceptButton = this.buttonApply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonExit;
            this.ClientSize = new System.Drawing.Size(314, 149);
            this.Controls.Add(this.checkedListBoxCharts);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.buttonExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GroupEvalChartsToShowForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Group Evaluation - Charts to Show";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckedListBox checkedListBoxCharts;
        private Base_Lib.UserControls.NorvovikButton buttonApply;
        private Base_Lib.UserControls.NorvovikButton buttonExit;
    }
}
