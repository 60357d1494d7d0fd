/*
 * Modal dialog that edits custom reference equations for one race in a grid. The constructor
 * copies the passed equations into a new RefEquationsForRace_Custom for the same race, and the
 * grid works only on that copy. OK validates the grid and, if it is valid, copies the edits back
 * into the original and sets DialogResult to OK; Close leaves the original as it was. The static
 * opener returns the closed form so the caller can read its DialogResult.
 */
using System;
using System.ComponentModel;

using CYLADOR.ReferenceEq.Custom;


using Base_Lib.UserControls;

namespace CYLADOR.ReferenceEq.Forms
{
	/// <summary>
	/// Summary description for ReferenceEquationsForRaceForm.
	/// </summary>
	public class ReferenceEquationsForRaceForm : FormBase
    {
        private System.ComponentModel.IContainer components;

        private DataGridView_ReferenceEquations_Custom dataGridView_CustomReferenceEquationsForRace;
        private Base_Lib.UserControls.NorvovikButton button_Close;
        private Base_Lib.UserControls.NorvovikButton button_Ok;
        
       
        protected RefEquationsForRace _refEquationsForRaceInitial;
        protected RefEquationsForRace _refEquationsForRace;
        
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_Close = new Base_Lib.UserControls.NorvovikButton();
            this.button_Ok = new Base_Lib.UserControls.NorvovikButton();
            this.dataGridView_CustomReferenceEquationsForRace = new CYLADOR.ReferenceEq.Forms.DataGridView_ReferenceEquations_Custom();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_CustomReferenceEquationsForRace)).BeginInit();
            this.SuspendLayout();
            // 
            // button_Close
            // 
            this.button_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Close.Location = new System.Drawing.Point(570, 269);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(115, 30);
            this.button_Close.TabIndex = 1;
            this.button_Close.Text = "Close";
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // button_Ok
            // 
            this.button_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Ok.Location = new System.Drawing.Point(449, 269);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(115, 30);
            this.button_Ok.TabIndex = 2;
            this.button_Ok.Text = "Ok";
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // dataGridView_CustomReferenceEquationsForRace
            // 
            this.dataGridView_CustomReferenceEquationsForRace.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_CustomReferenceEquationsForRace.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridView_CustomReferenceEquationsForRace.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_CustomReferenceEquationsForRace.Location = new System.Drawing.Point(2, 4);
            this.dataGridView_CustomReferenceEquationsForRace.Name = "dataGridView_CustomReferenceEquationsForRace";
            this.dataGridView_CustomReferenceEquationsForRace.Size = new System.Drawing.Size(682, 259);
            this.dataGridView_CustomReferenceEquationsForRace.TabIndex = 0;
            // 
            // ReferenceEquationsForRaceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(686, 303);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.dataGridView_CustomReferenceEquationsForRace);
            this.Name = "ReferenceEquationsForRaceForm";
            this.Text = "Custom Reference Equations";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_CustomReferenceEquationsForRace)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		#region constructor
        protected ReferenceEquationsForRaceForm( RefEquationsForRace refEquationsForRace)
		{
            InitializeComponent();

            // Starts at None so that only the OK path marks the dialog as accepted.
            DialogResult = System.Windows.Forms.DialogResult.None;

            _refEquationsForRaceInitial = refEquationsForRace;
            // Edits go to a separate copy, so closing without OK leaves the caller's object
            // untouched.
            _refEquationsForRace = new RefEquationsForRace_Custom( _refEquationsForRaceInitial.Race );
            _refEquationsForRace.CopyFrom( _refEquationsForRaceInitial );

            InitControlsAtRuntime();
		}
        #endregion

        #region function members
        protected void InitControlsAtRuntime()
        {
            // The grid takes an array, so the single race is wrapped in a one-element array.
            RefEquationsForRace[] refEquationsForRaces = new RefEquationsForRace[] { _refEquationsForRace };

            dataGridView_CustomReferenceEquationsForRace.InitializeDataGridView( refEquationsForRaces);
        }

        #region ReferenceEquationsForRaceForm.Open
        public static ReferenceEquationsForRaceForm OpenReferenceEquationsForRaceForm( RefEquationsForRace refEquationsForRace )
        {
            ReferenceEquationsForRaceForm formInstance = new ReferenceEquationsForRaceForm( refEquationsForRace );  
            formInstance.ShowDialog();
            // Returned after ShowDialog has finished; the caller checks DialogResult to learn
            // whether the original was updated.
            return formInstance;
        }
        #endregion
            
        protected override bool ShouldHideOpeningForm
        {
            get { return false; }
        }
        #endregion

        private void button_Close_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void button_Ok_Click(object sender, System.EventArgs e)
        {
            // An invalid grid keeps the form open with the original unchanged.
            bool formIsValid = dataGridView_CustomReferenceEquationsForRace.ValidateEquations();

            if ( formIsValid == true )
            {
                _refEquationsForRaceInitial.CopyFrom(_refEquationsForRace);
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }

        }
    }
}
