/*
 * Provides a modal Windows Forms dialog for creating or editing an intervention plan schema: its
 * name, its description and the category tree shown in an IntervPlanDetailsContainer. The static
 * open methods build the form and call InitForm before showing it. The constructor either loads an
 * existing schema by id or creates a new one through IntervPlanDao, using the admin database
 * connection string. The Previous and Next buttons step the container's top-level category index,
 * and a callback from the container turns those buttons on and off. Save copies the header fields
 * into _currIntervPlanSchema, warns if other plans use the schema, then hands the schema and the
 * deleted category ids to the DAO.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CYLADOR;
using CYLADOR.SpirometryData;
using CYLADOR.Intervention.InterventionPlans;
using CYLADOR.Intervention.DAL;
using CYLADOR.UserControls;
using Base_Lib.UserControls;

namespace CYLADOR.Intervention.Forms.InterventionPlans
{
	/// <summary>
	/// Intervention Plan Template Designer Form
	/// </summary>
	public class IntervPlanTemplateDesignerForm : FormBase
	{
		protected Form _openingForm;
		/// <summary>
		/// Schema being edited. The constructor sets it, the category callback reads its
		/// subcategory count, and the save handler writes the name and description into it before
		/// saving.
		/// </summary>
		protected IntervPlanSchema _currIntervPlanSchema;

		private IContainer components;
		private System.Windows.Forms.GroupBox groupBoxIntervPlanTemplHeader;
		private System.Windows.Forms.Label labelPlanTemplName;
		private System.Windows.Forms.TextBox textBoxPlanTemplName;
		private System.Windows.Forms.TextBox textBoxPlanTemplDescription;
		private System.Windows.Forms.Label labelTemplDescription;
		private System.Windows.Forms.Button buttonCloseForm;
		private System.Windows.Forms.Button buttonNextCategory;
		private System.Windows.Forms.Button buttonSavePlan;
		private System.Windows.Forms.Button buttonPrevCategory;
		private IntervPlanDetailsContainer intervPlanDetailsContainer;
		private System.Windows.Forms.CheckBox checkBoxIsDefaultIntervPlanSchema;
		private System.Windows.Forms.Label labelIsDefaultIntervPlanSchema;

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
		
		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntervPlanTemplateDesignerForm));
			this.groupBoxIntervPlanTemplHeader = new System.Windows.Forms.GroupBox();
			this.checkBoxIsDefaultIntervPlanSchema = new System.Windows.Forms.CheckBox();
			this.labelIsDefaultIntervPlanSchema = new System.Windows.Forms.Label();
			this.textBoxPlanTemplDescription = new System.Windows.Forms.TextBox();
			this.labelTemplDescription = new System.Windows.Forms.Label();
			this.textBoxPlanTemplName = new System.Windows.Forms.TextBox();
			this.labelPlanTemplName = new System.Windows.Forms.Label();
			this.buttonCloseForm = new System.Windows.Forms.Button();
			this.buttonNextCategory = new System.Windows.Forms.Button();
			this.buttonSavePlan = new System.Windows.Forms.Button();
			this.buttonPrevCategory = new System.Windows.Forms.Button();
			this.intervPlanDetailsContainer = new IntervPlanDetailsContainer();
			this.groupBoxIntervPlanTemplHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxIntervPlanTemplHeader
			// 
			this.groupBoxIntervPlanTemplHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxIntervPlanTemplHeader.Controls.Add(this.checkBoxIsDefaultIntervPlanSchema);
			this.groupBoxIntervPlanTemplHeader.Controls.Add(this.labelIsDefaultIntervPlanSchema);
			this.groupBoxIntervPlanTemplHeader.Controls.Add(this.textBoxPlanTemplDescription);
			this.groupBoxIntervPlanTemplHeader.Controls.Add(this.labelTemplDescription);
			this.groupBoxIntervPlanTemplHeader.Controls.Add(this.textBoxPlanTemplName);
			this.groupBoxIntervPlanTemplHeader.Controls.Add(this.labelPlanTemplName);
			this.groupBoxIntervPlanTemplHeader.Location = new System.Drawing.Point(2, 5);
			this.groupBoxIntervPlanTemplHeader.Name = "groupBoxIntervPlanTemplHeader";
			this.groupBoxIntervPlanTemplHeader.Size = new System.Drawing.Size(888, 147);
			this.groupBoxIntervPlanTemplHeader.TabIndex = 2;
			this.groupBoxIntervPlanTemplHeader.TabStop = false;
			// 
			// checkBoxIsDefaultIntervPlanSchema
			// 
			this.checkBoxIsDefaultIntervPlanSchema.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxIsDefaultIntervPlanSchema.AutoSize = true;
			this.checkBoxIsDefaultIntervPlanSchema.Location = new System.Drawing.Point(754, 45);
			this.checkBoxIsDefaultIntervPlanSchema.Name = "checkBoxIsDefaultIntervPlanSchema";
			this.checkBoxIsDefaultIntervPlanSchema.Size = new System.Drawing.Size(15, 14);
			this.checkBoxIsDefaultIntervPlanSchema.TabIndex = 24;
			this.checkBoxIsDefaultIntervPlanSchema.UseVisualStyleBackColor = true;
			// 
			// labelIsDefaultIntervPlanSchema
			// 
			this.labelIsDefaultIntervPlanSchema.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.labelIsDefaultIntervPlanSchema.AutoSize = true;
			this.labelIsDefaultIntervPlanSchema.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelIsDefaultIntervPlanSchema.Location = new System.Drawing.Point(402, 40);
			this.labelIsDefaultIntervPlanSchema.Name = "labelIsDefaultIntervPlanSchema";
			this.labelIsDefaultIntervPlanSchema.Size = new System.Drawing.Size(313, 20);
			this.labelIsDefaultIntervPlanSchema.TabIndex = 23;
			this.labelIsDefaultIntervPlanSchema.Text = "Is Default Intervention Plan Template:";
			// 
			// textBoxPlanTemplDescription
			// 
			this.textBoxPlanTemplDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxPlanTemplDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxPlanTemplDescription.Location = new System.Drawing.Point(6, 67);
			this.textBoxPlanTemplDescription.Multiline = true;
			this.textBoxPlanTemplDescription.Name = "textBoxPlanTemplDescription";
			this.textBoxPlanTemplDescription.Size = new System.Drawing.Size(876, 74);
			this.textBoxPlanTemplDescription.TabIndex = 20;
			// 
			// labelTemplDescription
			// 
			this.labelTemplDescription.AutoSize = true;
			this.labelTemplDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTemplDescription.Location = new System.Drawing.Point(6, 42);
			this.labelTemplDescription.Name = "labelTemplDescription";
			this.labelTemplDescription.Size = new System.Drawing.Size(105, 20);
			this.labelTemplDescription.TabIndex = 19;
			this.labelTemplDescription.Text = "Description:";
			// 
			// textBoxPlanTemplName
			// 
			this.textBoxPlanTemplName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxPlanTemplName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxPlanTemplName.Location = new System.Drawing.Point(323, 10);
			this.textBoxPlanTemplName.Name = "textBoxPlanTemplName";
			this.textBoxPlanTemplName.Size = new System.Drawing.Size(559, 26);
			this.textBoxPlanTemplName.TabIndex = 18;
			// 
			// labelPlanTemplName
			// 
			this.labelPlanTemplName.AutoSize = true;
			this.labelPlanTemplName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelPlanTemplName.Location = new System.Drawing.Point(6, 13);
			this.labelPlanTemplName.Name = "labelPlanTemplName";
			this.labelPlanTemplName.Size = new System.Drawing.Size(280, 20);
			this.labelPlanTemplName.TabIndex = 17;
			this.labelPlanTemplName.Text = "Intervention Plan Template Name:";
			// 
			// buttonCloseForm
			// 
			this.buttonCloseForm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCloseForm.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCloseForm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonCloseForm.Location = new System.Drawing.Point(740, 528);
			this.buttonCloseForm.Name = "buttonCloseForm";
			this.buttonCloseForm.Size = new System.Drawing.Size(148, 35);
			this.buttonCloseForm.TabIndex = 17;
			this.buttonCloseForm.Text = "Exit";
			this.buttonCloseForm.UseVisualStyleBackColor = false;
			this.buttonCloseForm.Click += new System.EventHandler(this.buttonCloseForm_Click);
			// 
			// buttonNextCategory
			// 
			this.buttonNextCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNextCategory.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonNextCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonNextCategory.Location = new System.Drawing.Point(587, 480);
			this.buttonNextCategory.Name = "buttonNextCategory";
			this.buttonNextCategory.Size = new System.Drawing.Size(148, 35);
			this.buttonNextCategory.TabIndex = 15;
			this.buttonNextCategory.Text = "&Next >>";
			this.buttonNextCategory.UseVisualStyleBackColor = false;
			this.buttonNextCategory.Click += new System.EventHandler(this.buttonNextCategory_Click);
			// 
			// buttonSavePlan
			// 
			this.buttonSavePlan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSavePlan.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSavePlan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonSavePlan.Location = new System.Drawing.Point(587, 528);
			this.buttonSavePlan.Name = "buttonSavePlan";
			this.buttonSavePlan.Size = new System.Drawing.Size(148, 35);
			this.buttonSavePlan.TabIndex = 16;
			this.buttonSavePlan.Text = "Save";
			this.buttonSavePlan.UseVisualStyleBackColor = false;
			this.buttonSavePlan.Click += new System.EventHandler(this.buttonSavePlan_Click);
			// 
			// buttonPrevCategory
			// 
			this.buttonPrevCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonPrevCategory.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonPrevCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonPrevCategory.Location = new System.Drawing.Point(434, 480);
			this.buttonPrevCategory.Name = "buttonPrevCategory";
			this.buttonPrevCategory.Size = new System.Drawing.Size(148, 35);
			this.buttonPrevCategory.TabIndex = 14;
			this.buttonPrevCategory.Text = "<<&Previous";
			this.buttonPrevCategory.UseVisualStyleBackColor = false;
			this.buttonPrevCategory.Click += new System.EventHandler(this.buttonPrevCategory_Click);
			// 
			// intervPlanDetailsContainer
			// 
			this.intervPlanDetailsContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.intervPlanDetailsContainer.BackColor = System.Drawing.SystemColors.Control;
			this.intervPlanDetailsContainer.Location = new System.Drawing.Point(2, 158);
			this.intervPlanDetailsContainer.Name = "intervPlanDetailsContainer";
			this.intervPlanDetailsContainer.Size = new System.Drawing.Size(888, 316);
			this.intervPlanDetailsContainer.TabIndex = 18;
			// 
			// IntervPlanTemplateDesignerForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(892, 566);
			this.Controls.Add(this.intervPlanDetailsContainer);
			this.Controls.Add(this.buttonCloseForm);
			this.Controls.Add(this.buttonNextCategory);
			this.Controls.Add(this.buttonSavePlan);
			this.Controls.Add(this.buttonPrevCategory);
			this.Controls.Add(this.groupBoxIntervPlanTemplHeader);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(600, 400);
			this.Name = "IntervPlanTemplateDesignerForm";
			this.Text = "Intervention Plan Template Designer";
			this.groupBoxIntervPlanTemplHeader.ResumeLayout(false);
			this.groupBoxIntervPlanTemplHeader.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Passing -1 makes the protected constructor create a new schema instead of loading one.
		/// </summary>
		public IntervPlanTemplateDesignerForm(Form openingForm)
			: this(openingForm, -1)
		{
		}

		/// <summary>
		/// InitializeComponent must run before InitControlsAtRuntime, because that method touches
		/// controls it creates. Any failure while loading or filling the controls is rethrown as
		/// IntervPlanSchemaFailedToLoadException, and the original exception is dropped.
		/// </summary>
		protected IntervPlanTemplateDesignerForm(Form openingForm, long intervPlanSchemaId)
		{
			InitializeComponent();

			_openingForm = openingForm;
			InitControlsAtRuntime();

			try
			{
				if (intervPlanSchemaId >= 0)
				{
					_currIntervPlanSchema = IntervPlanDao.LoadIntervPlanSchema(SpirolaSettings.Settings.ConnectionStrForAdminDb, intervPlanSchemaId, true);
				}
				else
				{
					_currIntervPlanSchema = IntervPlanDao.CreateIntervPlanSchema(SpirolaSettings.Settings.ConnectionStrForAdminDb);
				}

				// CategoryPanelChanged is passed as the callback so the navigation buttons track
				// which panel is shown.
				intervPlanDetailsContainer.LoadPlanSchema(_currIntervPlanSchema, CategoryPanelChanged);
                // The IntervPlan built here has id -1 and a null participant, and no field keeps
                // it.
                _currIntervPlanSchema.MapToIntervPlanQuest(new IntervPlan(_currIntervPlanSchema, -1, (ParticipantInfo)null), false);
				textBoxPlanTemplName.Text = _currIntervPlanSchema.SchemaName;
				textBoxPlanTemplDescription.Text = _currIntervPlanSchema.SchemaDescription;
                // The checkbox is checked and locked when this schema is the default, or when the
                // default id is negative. For example, if the default id is -1, every schema
                // opened here counts as default.
                if (IntervPlanDao.DEFAULT_INTERV_PLAN_SCHEMA_ID == _currIntervPlanSchema.SchemaID || IntervPlanDao.DEFAULT_INTERV_PLAN_SCHEMA_ID < 0)
				{
					checkBoxIsDefaultIntervPlanSchema.Checked = true;
					checkBoxIsDefaultIntervPlanSchema.Enabled = false;
				}
				else
				{
					checkBoxIsDefaultIntervPlanSchema.Checked = false;
					checkBoxIsDefaultIntervPlanSchema.Enabled = true;
				}
			}
			catch (Exception)
			{
				//make the form unable to show
				throw new IntervPlanDao.IntervPlanSchemaFailedToLoadException();
			}
		}

		public static IntervPlanTemplateDesignerForm OpenCreateIntervPlanTemplateDesignerForm(Form openingForm)
		{
			return OpenLoadIntervPlanTemplateDesignerForm(openingForm, -1);
		}

		/// <summary>
		/// If construction or InitForm throws, the admin database error message is shown and null
		/// is returned without opening the dialog. Otherwise ShowDialog blocks until the user
		/// closes the form, and the closed form is returned.
		/// </summary>
		public static IntervPlanTemplateDesignerForm OpenLoadIntervPlanTemplateDesignerForm(Form openingForm, long intervPlanSchemaId)
		{
			IntervPlanTemplateDesignerForm intervPlanTemplateForm = null;
			try
			{
				if (intervPlanSchemaId >= 0)
					intervPlanTemplateForm = new IntervPlanTemplateDesignerForm(openingForm, intervPlanSchemaId);
				else
					intervPlanTemplateForm = new IntervPlanTemplateDesignerForm(openingForm);
				
				if (intervPlanTemplateForm != null)
					intervPlanTemplateForm.InitForm();
			}
			catch (Exception)
			{
				intervPlanTemplateForm = null;
				IntervPlanDao.ShowErrorMessageOnAdminDBError();
			}

			if (intervPlanTemplateForm != null)
				intervPlanTemplateForm.ShowDialog();

			return intervPlanTemplateForm;
		}
		#endregion

		public void InitForm()
		{
			// The static opener calls this after construction and before ShowDialog.
			intervPlanDetailsContainer.InitOnContainerFormOpened(-1);
		}

		private void buttonPrevCategory_Click(object sender, EventArgs e)
		{
			// CategoryPanelChanged disables this button at index 0, so it cannot move the index
			// below zero.
			intervPlanDetailsContainer.SelectCategoryPanel(intervPlanDetailsContainer.CurrLevel1CategoryInd - 1);
		}

		/// <summary>
		/// The categoryInd argument is ignored, and the current index is read from the container.
		/// With 4 subcategories, index 0 disables Previous and index 3 disables Next, because 3
		/// &lt; 3 is false. An active filter disables both.
		/// </summary>
		private void CategoryPanelChanged(int categoryInd)
		{
			// filtered
			if (intervPlanDetailsContainer.FilteredCategoryInd != -1)
			{
				buttonPrevCategory.Enabled = false;
				buttonNextCategory.Enabled = false;
			}
			else
			{
				//if we are at the first category, disable the previous category button
				buttonPrevCategory.Enabled = (intervPlanDetailsContainer.CurrLevel1CategoryInd > 0);
				//if we are at the last category, disable the next category button
				buttonNextCategory.Enabled = (intervPlanDetailsContainer.CurrLevel1CategoryInd < _currIntervPlanSchema.RootCategorySchema.NumOfSubcategories - 1);
			}
		}



		/// <summary>
		/// The checkbox stays hidden, but the constructor still sets its state and Save still
		/// passes that state to the DAO.
		/// </summary>
		private void InitControlsAtRuntime()
		{
			//make invisible the "is default intervention plan template" checkbox and label
            labelIsDefaultIntervPlanSchema.Visible = false;
            checkBoxIsDefaultIntervPlanSchema.Visible = false;
		}

		private void buttonNextCategory_Click(object sender, EventArgs e)
		{
			intervPlanDetailsContainer.SelectCategoryPanel(intervPlanDetailsContainer.CurrLevel1CategoryInd + 1);
		}

		private void buttonCloseForm_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void buttonSavePlan_Click(object sender, EventArgs e)
		{
			try
			{
				// TrimEnd removes only trailing whitespace. A name made only of spaces is
				// rejected, but leading spaces are kept.
				string templateName = textBoxPlanTemplName.Text.TrimEnd();
				if (templateName == "")
				{
					MessageBox.Show(String.Format("The '{0}' cannot be empty", labelPlanTemplName.Text));
					return;
				}
				_currIntervPlanSchema.SchemaName = templateName;

				_currIntervPlanSchema.SchemaDescription = textBoxPlanTemplDescription.Text.TrimEnd();

				// CHECK WHETHER ANY INTERVENTION PLAN USES THIS INTERVENTION PLAN TEMPLATE
				if (_currIntervPlanSchema.SchemaStatistics != null && _currIntervPlanSchema.SchemaStatistics.NumOfPlansUsingThePlanSchema > 0)
				{
					// Answering anything but Yes stops before the DAO is called. The name and
					// description have already been written into the schema object by then.
					DialogResult dlgRes = MessageBox.Show("Please note that there are intervention plans, that use this template. If you modify or delete some categories in the template, the related data in these intervention plans might be lost. Do you still want to proceed saving the changes?", "WARNING", MessageBoxButtons.YesNo);
					if (dlgRes != DialogResult.Yes)
						return;
				}
                

				// The container's deleted-category ids go along with the schema so the stored
				// categories can match the edit. Once this schema becomes the default, the
				// checkbox is locked.
				IntervPlanDao.SaveIntervPlanSchema(SpirolaSettings.Settings.ConnectionStrForAdminDb, _currIntervPlanSchema, intervPlanDetailsContainer.IdsOfDeletedCategoriesAtLevel,
                                                    checkBoxIsDefaultIntervPlanSchema.Checked);
                if (IntervPlanDao.DEFAULT_INTERV_PLAN_SCHEMA_ID == _currIntervPlanSchema.SchemaID)
					checkBoxIsDefaultIntervPlanSchema.Enabled = false;

				MessageBox.Show("The plan was saved!");
			}
			catch (Exception ex)
			{
				// Every failure, validation or database, is shown only as its message text.
				MessageBox.Show(ex.Message);
			}
		}
	}
}
