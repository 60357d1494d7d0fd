/*
 * Edits one intervention plan for a participant, taking the plan from the IntervPlanForm passed to
 * the constructor. The constructor fills the header with the participant's id and name, then gives
 * the plan to the details container along with the CategoryPanelChanged callback. The container
 * calls that callback whenever its shown category changes, and the callback enables the Previous
 * and Next buttons, which step the container's top-level index by one. Save creates an
 * intervention record when the plan has none and stores the plan; closing the form makes the
 * opening form reload its category controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CYLADOR.Library;

using CYLADOR.Intervention.DAL;
using CYLADOR.Intervention.InterventionPlans;

using CYLADOR.SpirolaSettings;

namespace CYLADOR.Intervention.Forms.InterventionPlans
{
    public class IntervPlanDetailsForm : Base_Lib.UserControls.FormBase
    {
        #region class members

        private IContainer components = null;
        private Base_Lib.UserControls.NorvovikButton buttonPrevCategory;
        private Base_Lib.UserControls.NorvovikButton buttonNextCategory;
        private Base_Lib.UserControls.NorvovikButton buttonCloseForm;
        private Base_Lib.UserControls.NorvovikButton buttonSavePlan;
        private Base_Lib.UserControls.NorvovikLabelValue_M labelParticipantIdValue;
        private Base_Lib.UserControls.NorvovikLabel_M labelParticipantId;
        private Base_Lib.UserControls.NorvovikLabelValue_M labelParticipantNameValue;
        private Base_Lib.UserControls.NorvovikLabel_M labelParticipantName;
        private Base_Lib.UserControls.NorvovikGroupBox groupBoxIntervPlanHeader;
        private IntervPlanDetailsContainer intervPlanDetailsContainer;

        /// <summary>
        /// Opening form. The plan is read from it at construction, and LoadCategoriesToControls is
        /// called on it when this form closes.
        /// </summary>
        protected IntervPlanForm _intervPlanForm = null;
        protected IntervPlanSchema _currIntervPlanSchema = null;
        /// <summary>
        /// Plan being edited; SaveCategoryValues writes it to the admin database.
        /// </summary>
        protected IntervPlan _currIntervPlan = null;

        #endregion

        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(IntervPlanDetailsForm));
            this.buttonCloseForm = new Base_Lib.UserControls.NorvovikButton();
            this.buttonSavePlan = new Base_Lib.UserControls.NorvovikButton();
            this.buttonNextCategory = new Base_Lib.UserControls.NorvovikButton();
            this.buttonPrevCategory = new Base_Lib.UserControls.NorvovikButton();
            this.labelParticipantIdValue = new Base_Lib.UserControls.NorvovikLabelValue_M();
            this.labelParticipantId = new Base_Lib.UserControls.NorvovikLabel_M();
            this.labelParticipantNameValue = new Base_Lib.UserControls.NorvovikLabelValue_M();
            this.labelParticipantName = new Base_Lib.UserControls.NorvovikLabel_M();
            this.groupBoxIntervPlanHeader = new Base_Lib.UserControls.NorvovikGroupBox();
            this.intervPlanDetailsContainer = new IntervPlanDetailsContainer();
            this.groupBoxIntervPlanHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCloseForm
            // 
            this.buttonCloseForm.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCloseForm.FlatStyle = FlatStyle.System;
            this.buttonCloseForm.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonCloseForm.Location = new Point(720, 517);
            this.buttonCloseForm.Name = "buttonCloseForm";
            this.buttonCloseForm.Size = new Size(148, 35);
            this.buttonCloseForm.TabIndex = 13;
            this.buttonCloseForm.Text = "Exit";
            this.buttonCloseForm.UseVisualStyleBackColor = false;
            this.buttonCloseForm.Click += new EventHandler(this.buttonClose_Click);
            // 
            // buttonSavePlan
            // 
            this.buttonSavePlan.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonSavePlan.FlatStyle = FlatStyle.System;
            this.buttonSavePlan.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonSavePlan.Location = new Point(567, 517);
            this.buttonSavePlan.Name = "buttonSavePlan";
            this.buttonSavePlan.Size = new Size(148, 35);
            this.buttonSavePlan.TabIndex = 12;
            this.buttonSavePlan.Text = "Save";
            this.buttonSavePlan.UseVisualStyleBackColor = false;
            this.buttonSavePlan.Click += new EventHandler(this.buttonSave_Click);
            // 
            // buttonNextCategory
            // 
            this.buttonNextCategory.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonNextCategory.FlatStyle = FlatStyle.System;
            this.buttonNextCategory.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonNextCategory.Location = new Point(567, 476);
            this.buttonNextCategory.Name = "buttonNextCategory";
            this.buttonNextCategory.Size = new Size(148, 35);
            this.buttonNextCategory.TabIndex = 6;
            this.buttonNextCategory.Text = "&Next >>";
            this.buttonNextCategory.UseVisualStyleBackColor = false;
            this.buttonNextCategory.Click += new EventHandler(this.buttonNextCategory_Click);
            // 
            // buttonPrevCategory
            // 
            this.buttonPrevCategory.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonPrevCategory.FlatStyle = FlatStyle.System;
            this.buttonPrevCategory.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonPrevCategory.Location = new Point(414, 476);
            this.buttonPrevCategory.Name = "buttonPrevCategory";
            this.buttonPrevCategory.Size = new Size(148, 35);
            this.buttonPrevCategory.TabIndex = 5;
            this.buttonPrevCategory.Text = "<<&Previous";
            this.buttonPrevCategory.UseVisualStyleBackColor = false;
            this.buttonPrevCategory.Click += new EventHandler(this.buttonPrevCategory_Click);
            // 
            // labelParticipantIdValue
            // 
            this.labelParticipantIdValue.AutoSize = true;
            this.labelParticipantIdValue.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelParticipantIdValue.Location = new Point(180, 11);
            this.labelParticipantIdValue.Name = "labelParticipantIdValue";
            this.labelParticipantIdValue.Size = new Size(18, 20);
            this.labelParticipantIdValue.TabIndex = 14;
            this.labelParticipantIdValue.Text = "1";
            // 
            // labelParticipantId
            // 
            this.labelParticipantId.AutoSize = true;
            this.labelParticipantId.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelParticipantId.Location = new Point(7, 11);
            this.labelParticipantId.Name = "labelParticipantId";
            this.labelParticipantId.Size = new Size(151, 20);
            this.labelParticipantId.TabIndex = 15;
            this.labelParticipantId.Text = "Identification No.:";
            // 
            // labelParticipantNameValue
            // 
            this.labelParticipantNameValue.AutoSize = true;
            this.labelParticipantNameValue.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelParticipantNameValue.Location = new Point(180, 37);
            this.labelParticipantNameValue.Name = "labelParticipantNameValue";
            this.labelParticipantNameValue.Size = new Size(44, 20);
            this.labelParticipantNameValue.TabIndex = 16;
            this.labelParticipantNameValue.Text = "John";
            // 
            // labelParticipantName
            // 
            this.labelParticipantName.AutoSize = true;
            this.labelParticipantName.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelParticipantName.Location = new Point(6, 37);
            this.labelParticipantName.Name = "labelParticipantName";
            this.labelParticipantName.Size = new Size(60, 20);
            this.labelParticipantName.TabIndex = 17;
            this.labelParticipantName.Text = "Name:";
            // 
            // groupBoxIntervPlanHeader
            // 
            this.groupBoxIntervPlanHeader.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxIntervPlanHeader.Controls.Add(this.labelParticipantNameValue);
            this.groupBoxIntervPlanHeader.Controls.Add(this.labelParticipantIdValue);
            this.groupBoxIntervPlanHeader.Controls.Add(this.labelParticipantName);
            this.groupBoxIntervPlanHeader.Controls.Add(this.labelParticipantId);
            this.groupBoxIntervPlanHeader.Location = new Point(2, 0);
            this.groupBoxIntervPlanHeader.Name = "groupBoxIntervPlanHeader";
            this.groupBoxIntervPlanHeader.Size = new Size(888, 65);
            this.groupBoxIntervPlanHeader.TabIndex = 1;
            this.groupBoxIntervPlanHeader.TabStop = false;
            // 
            // intervPlanDetailsContainer
            // 
            this.intervPlanDetailsContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.intervPlanDetailsContainer.BackColor = SystemColors.Control;
            this.intervPlanDetailsContainer.Location = new Point(2, 65);
            this.intervPlanDetailsContainer.Name = "intervPlanDetailsContainer";
            this.intervPlanDetailsContainer.Size = new Size(888, 405);
            this.intervPlanDetailsContainer.TabIndex = 15;
            this.intervPlanDetailsContainer.TabStop = false;
            // 
            // IntervPlanDetailsForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(892, 566);
            this.Controls.Add(this.intervPlanDetailsContainer);
            this.Controls.Add(this.groupBoxIntervPlanHeader);
            this.Controls.Add(this.buttonCloseForm);
            this.Controls.Add(this.buttonNextCategory);
            this.Controls.Add(this.buttonSavePlan);
            this.Controls.Add(this.buttonPrevCategory);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Location = new Point(100, 100);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(700, 400);
            this.Name = "IntervPlanDetailsForm";
            this.Text = "Interv Plan Details";
            this.TopMost = true;
            this.FormClosed += new FormClosedEventHandler(this.IntervPlanDetailsForm_FormClosed);
            this.groupBoxIntervPlanHeader.ResumeLayout(false);
            this.groupBoxIntervPlanHeader.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Init

        /// <summary>
        /// The constructor.
        /// </summary>
        public IntervPlanDetailsForm(IntervPlanForm intervPlanForm)
        {
            // Must run before InitControlsAtRuntime, which sets colors and fonts on the controls
            // created here and would fail on null fields.
            InitializeComponent();

            // prepare controls at runtime
            InitControlsAtRuntime();

            // update class members
            _intervPlanForm = intervPlanForm;
            _currIntervPlan = this._intervPlanForm.IntervPlan;
            // Cast throws InvalidCastException if the plan's schema is another type; the schema's
            // root subcategory count later bounds the Next button.
            _currIntervPlanSchema = (IntervPlanSchema)_currIntervPlan.IntervPlanQuestSchema;
            // Overwrites the designer text of both value labels with the real participant data.
            this.labelParticipantIdValue.Text = _currIntervPlan.ParticipantInfo.Id_Company.ToString();
            this.labelParticipantNameValue.Text = Settings.GenerateParticipantNameForInterForms(_currIntervPlan.ParticipantInfo);

            // load the plan categories panel with the plan
            intervPlanDetailsContainer.LoadPlan(_currIntervPlan, new IntervPlanDetailsContainer.CategoryPanelChangedEvent(this.CategoryPanelChanged));
            // The event handler will initialize the buttons' state.
        }

        /// <summary>
        /// Inits the form on form opened.
        /// </summary>
        public void InitForm()
        {
            // -1 asks the container for no category filter, so CategoryPanelChanged leaves
            // Previous and Next usable.
            intervPlanDetailsContainer.InitOnContainerFormOpened(-1);
        }

        /// <summary>
        /// Inits the form on form opened.
        /// </summary>
        public void InitForm(int filteredCategoryInd)
        {
            // Any index other than -1 filters to one category, and CategoryPanelChanged then
            // disables both navigation buttons.
            intervPlanDetailsContainer.InitOnContainerFormOpened(filteredCategoryInd);
        }

        #endregion

        #region Save

        /// <summary>
        /// Saves the values.
        /// </summary>
        /// <returns></returns>
        public bool SaveCategoryValues()
        {
            // On any exception the message is shown and false is returned. If CreateIntervention
            // succeeded but SaveIntervPlan threw, IntervId keeps its new value, so the next save
            // skips creation.
            try
            {
                // save the plan
                if (_currIntervPlan.IntervId < 0)
                    _currIntervPlan.IntervId = SPIROLA_Lib.Intervention.DAL.IntervPlanQuestDao.CreateIntervention(_currIntervPlan.ParticipantInfo);
                // A negative IntervId is treated as having no intervention yet; the created id is
                // set on the plan before this save runs.
                IntervPlanDao.SaveIntervPlan(Settings.ConnectionStrForAdminDb, _currIntervPlan);

                MessageBox.Show("The plan was saved!");

                return true;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                return false;
            }
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// The event handler that's invokde when an intervention level panel is changed.
        /// </summary>
        private void CategoryPanelChanged(int categoryInd)
        {
            // In filtered mode only one category is shown, so stepping between categories is
            // blocked regardless of the current index.
            if (intervPlanDetailsContainer.FilteredCategoryInd != -1)
            {
                this.buttonPrevCategory.Enabled = false;
                this.buttonNextCategory.Enabled = false;
                return;
            }

            // prev and next buttons
            this.buttonPrevCategory.Enabled = (intervPlanDetailsContainer.CurrLevel1CategoryInd > 0);
            // With 4 subcategories the valid indices are 0 to 3: at 0 only Next is enabled, and at
            // 3 only Previous. With a single subcategory both stay disabled.
            this.buttonNextCategory.Enabled = (intervPlanDetailsContainer.CurrLevel1CategoryInd < (_currIntervPlanSchema.RootCategorySchema.NumOfSubcategories -1));
        }

        /// <summary>
        /// The event handler that's involed when user selects the prev category button.
        /// </summary>
        private void buttonPrevCategory_Click(object sender, EventArgs e)
        {
            // At index 0 this button is disabled, so -1 is not requested from the UI.
            intervPlanDetailsContainer.SelectCategoryPanel(intervPlanDetailsContainer.CurrLevel1CategoryInd - 1);
        }

        /// <summary>
        /// The event handler that's involed when user selects the next category button.
        /// </summary>
        private void buttonNextCategory_Click(object sender, EventArgs e)
        {
            // Next is enabled only below the last index, so the +1 stays in range; the container's
            // callback then refreshes both buttons.
            intervPlanDetailsContainer.SelectCategoryPanel(intervPlanDetailsContainer.CurrLevel1CategoryInd + 1);
        }

        /// <summary>
        /// The event handler that's invoked when user selects the Save button.
        /// </summary>
        /// <remarks>Saves the current form's values.</remarks>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // SaveCategoryValues already reports success or failure in a message box.
            bool res = SaveCategoryValues();
        }

        /// <summary>
        /// The event handler that's invoked when user selects the Exit button. Attempts to
        /// close the form.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosed, which refreshes the opening form.
            Close();
        }

        #endregion

        private void IntervPlanDetailsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Rebuilds the opening form's category controls from the plan once this form has
            // closed.
            _intervPlanForm.LoadCategoriesToControls();
        }

        /// <summary>
        /// Initializes the controls at runtime.
        /// </summary>
        private void InitControlsAtRuntime()
        {
            // init form's back color
            this.BackColor = Base_Lib.Styles.ControlStyles.DefaultBackroundColor;
            this.groupBoxIntervPlanHeader.BackColor = Base_Lib.Styles.ControlStyles.DefaultBackroundColor;

            // init controls
            for (int i = 0; i <= 7; i++)
            {
                // For each i exactly one of these three is set, and the if/else chain below picks
                // the matching style.
                Button b = null;
                Label l = null;
                Label v = null;

                // Indices 0 to 3 are the buttons, 4 and 5 the caption labels, 6 and 7 the value
                // labels; all eight controls are styled exactly once.
                switch (i)
                {
                    // buttons
                    case 0: b = this.buttonNextCategory; break;
                    case 1: b = this.buttonPrevCategory; break;
                    case 2: b = this.buttonSavePlan; break;
                    case 3: b = this.buttonCloseForm; break;

                    // labels
                    case 4: l = this.labelParticipantName; break;
                    case 5: l = this.labelParticipantId; break;

                    // labels' values
                    case 6: v = this.labelParticipantNameValue; break;
                    case 7: v = this.labelParticipantIdValue; break;
                }

                if (b != null)
                {
                    // Buttons take the shared button style, overriding the designer font set in
                    // InitializeComponent.
                    b.BackColor = Base_Lib.Styles.ControlStyles.ButtonsStyle.BackgroundColor;
                    b.ForeColor = Base_Lib.Styles.ControlStyles.ButtonsStyle.ForegroundColor;
                    b.Font = Base_Lib.Styles.ControlStyles.ButtonsStyle.Font;
                }
                else if (l != null)
                {
                    // Caption labels use the medium label style, while value labels below use the
                    // medium control style, so the two look different.
                    l.ForeColor = Base_Lib.Styles.ControlStyles.LabelsStyleMedium.ForegroundColor;
                    l.Font = Base_Lib.Styles.ControlStyles.LabelsStyleMedium.Font;
                }
                else if (v != null)
                {
                    v.ForeColor = Base_Lib.Styles.ControlStyles.ControlsStyleMedium.ForegroundColor;
                    v.Font = Base_Lib.Styles.ControlStyles.ControlsStyleMedium.Font;
                }
            }
        }

        /// <summary>
        /// Gets the form that opened this form.
        /// </summary>
        public override Base_Lib.UserControls.FormBase OpeningForm
        {
            get
            {
                // Finds the open IntervPlanForm in the OpenForms list; the "as" cast yields null
                // when the found form is not a Base_Lib FormBase.
                return OpenForms.GetOpenForm(typeof(IntervPlanForm)) as Base_Lib.UserControls.FormBase;
            }
        }
    }
}
