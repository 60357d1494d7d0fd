namespace CYLADOR.Testing 
{
	partial class MonitorSpirolaForm 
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
			this.button_ListOpenForms = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// button_ListOpenForms
			// 
			this.button_ListOpenForms.Location = new System.Drawing.Point(24, 12);
			this.button_ListOpenForms.Name = "button_ListOpenForms";
			this.button_ListOpenForms.Size = new System.Drawing.Size(131, 38);
			this.button_ListOpenForms.TabIndex = 0;
			this.button_ListOpenForms.Text = "List Open Forms";
			this.button_ListOpenForms.UseVisualStyleBackColor = true;
			this.button_ListOpenForms.Click += new System.EventHandler(this.button_ListOpenForms_Click);
			// 
			// MonitorSpirolaForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 85);
			this.Controls.Add(this.button_ListOpenForms);
			this.Name = "MonitorSpirolaForm";
			this.Text = "MonitorSpirolaForm";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MonitorSpirolaForm_FormClosed);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button button_ListOpenForms;
	}
}
