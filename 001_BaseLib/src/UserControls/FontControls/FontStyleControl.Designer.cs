using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Base_Lib.UserControls.FontControls {
   public partial class FontStyleControl {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing) {
         if(disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         this.button_BoldStyle = new Button();
         this.button_ItalicStyle = new Button();
         this.button_UnderlineStyle = new Button();
         this.SuspendLayout();
         // 
         // button_BoldStyle
         // 
         this.button_BoldStyle.BackColor = Color.WhiteSmoke;
         this.button_BoldStyle.Font = new Font("Times New Roman",10F,FontStyle.Bold,GraphicsUnit.Point,((byte)(0)));
         this.button_BoldStyle.Location = new Point(0,0);
         this.button_BoldStyle.Name = "button_BoldStyle";
         this.button_BoldStyle.Size = new Size(28,30);
         this.button_BoldStyle.TabIndex = 0;
         this.button_BoldStyle.Text = "B";
         this.button_BoldStyle.UseVisualStyleBackColor = false;
         this.button_BoldStyle.Click += new EventHandler(this.button_StyleButton_Click);
         // 
         // button_ItalicStyle
         // 
         this.button_ItalicStyle.BackColor = Color.WhiteSmoke;
         this.button_ItalicStyle.Font = new Font("Times New Roman",10F,FontStyle.Italic,GraphicsUnit.Point,((byte)(0)));
         this.button_ItalicStyle.Location = new Point(28,0);
         this.button_ItalicStyle.Name = "button_ItalicStyle";
         this.button_ItalicStyle.Size = new Size(28,30);
         this.button_ItalicStyle.TabIndex = 1;
         this.button_ItalicStyle.Text = "I";
         this.button_ItalicStyle.UseVisualStyleBackColor = false;
         this.button_ItalicStyle.Click += new EventHandler(this.button_StyleButton_Click);
         // 
         // button_UnderlineStyle
         // 
         this.button_UnderlineStyle.BackColor = Color.WhiteSmoke;
         this.button_UnderlineStyle.Font = new Font("Times New Roman",10F,FontStyle.Underline,GraphicsUnit.Point,((byte)(0)));
         this.button_UnderlineStyle.Location = new Point(56,0);
         this.button_UnderlineStyle.Name = "button_UnderlineStyle";
         this.button_UnderlineStyle.Size = new Size(28,30);
         this.button_UnderlineStyle.TabIndex = 2;
         this.button_UnderlineStyle.Text = "U";
         this.button_UnderlineStyle.UseVisualStyleBackColor = false;
         this.button_UnderlineStyle.Click += new EventHandler(this.button_StyleButton_Click);
         // 
         // FontStyleControl
         // 
         this.AutoScaleDimensions = new SizeF(6F,13F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.Controls.Add(this.button_UnderlineStyle);
         this.Controls.Add(this.button_ItalicStyle);
         this.Controls.Add(this.button_BoldStyle);
         this.Font = new Font("Microsoft Sans Serif",8F,FontStyle.Regular,GraphicsUnit.Point,((byte)(0)));
         this.Name = "FontStyleControl";
         this.Size = new Size(84,30);
         this.ResumeLayout(false);
      }

      #endregion

      private Button button_BoldStyle;
      private Button button_ItalicStyle;
      private Button button_UnderlineStyle;

   }
}
