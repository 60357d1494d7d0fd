using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CYLADOR.Intervention.Forms.InterventionPlans
{
    public partial class ConfigureIntervPlanTemplatesForm : Form
    {
        private IContainer components;
        private Button buttonCloseForm;
        private GroupBox groupBoxCenter;
        private DataGridView dataGridViewIntervPlanSchemas;
        private GroupBox groupBoxTop;
        private Label labelNumOfIntervPlanTemplates;
        private Label labelNumOfIntervPlanTemplatesValue;
        private Label labelDefaultIntervPlanTemplate;
        private Label labelDefaultIntervPlanTemplateValue;
        private Button buttonCreateNewIntervPlanTemplate;

        protected System.Data.DataTable _intervPlanSchemasDataTable = new System.Data.DataTable("IntervPlanSchemas");
        protected int _numOfIntervPlaSchemas = -1;
        protected string _defaultIntervPlanSchemaName = "";
        protected int[] colWidths = new int[] { 100, 140, 100, 140, 100 };
        protected string[] colDisplayNames = new string[] { "Interv. Plan Template Name", "Is Default Template", "Set as Default Template", "", "" };
        private enum ColumnNames
        {
            InterPlanTemplateName = 0,
            IsDefaultPlanTemplate = 1,
            SetAsDefaultPlanTemplate = 2,
            ModifyPlanTemplate = 3,
            DeletePlanTemplate = 4,
            InterPlanTemplateId = 5,
            NumOfPlansUsingSchema = 6
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfigureIntervPlanTemplatesForm));
            buttonCloseForm = new Button();
            groupBoxCenter = new GroupBox();
            dataGridViewIntervPlanSchemas = new DataGridView();
            groupBoxTop = new GroupBox();
            labelDefaultIntervPlanTemplate = new Label();
            labelDefaultIntervPlanTemplateValue = new Label();
            labelNumOfIntervPlanTemplates = new Label();
            labelNumOfIntervPlanTemplatesValue = new Label();
            buttonCreateNewIntervPlanTemplate = new Button();
            groupBoxCenter.SuspendLayout();
            ((ISupportInitialize)dataGridViewIntervPlanSchemas).BeginInit();
            groupBoxTop.SuspendLayout();
            SuspendLayout();
            // 
            // buttonCloseForm
            // 
            buttonCloseForm.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCloseForm.FlatStyle = FlatStyle.System;
            buttonCloseForm.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            buttonCloseForm.Location = new Point(592, 360);
            buttonCloseForm.Name = "buttonCloseForm";
            buttonCloseForm.Size = new Size(77, 35);
            buttonCloseForm.TabIndex = 16;
            buttonCloseForm.Text = "Exit";
            buttonCloseForm.UseVisualStyleBackColor = false;
            buttonCloseForm.Click += new System.EventHandler(buttonCloseForm_Click);
            // 
            // groupBoxCenter
            // 
            groupBoxCenter.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxCenter.Controls.Add(dataGridViewIntervPlanSchemas);
            groupBoxCenter.Location = new Point(12, 97);
            groupBoxCenter.Name = "groupBoxCenter";
            groupBoxCenter.Size = new Size(1006, 257);
            groupBoxCenter.TabIndex = 15;
            groupBoxCenter.TabStop = false;
            // 
            // dataGridViewIntervPlanSchemas
            // 
            dataGridViewIntervPlanSchemas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewIntervPlanSchemas.Cursor = Cursors.Arrow;
            dataGridViewIntervPlanSchemas.Dock = DockStyle.Fill;
            dataGridViewIntervPlanSchemas.Location = new Point(3, 16);
            dataGridViewIntervPlanSchemas.Name = "dataGridViewIntervPlanSchemas";
            dataGridViewIntervPlanSchemas.Size = new Size(1000, 238);
            dataGridViewIntervPlanSchemas.TabIndex = 1;
            dataGridViewIntervPlanSchemas.CellContentClick += new DataGridViewCellEventHandler(dataGridViewIntervPlanSchemas_CellContentClick);
            // 
            // groupBoxTop
            // 
            groupBoxTop.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxTop.Controls.Add(labelDefaultIntervPlanTemplate);
            groupBoxTop.Controls.Add(labelDefaultIntervPlanTemplateValue);
            groupBoxTop.Controls.Add(labelNumOfIntervPlanTemplates);
            groupBoxTop.Controls.Add(labelNumOfIntervPlanTemplatesValue);
            groupBoxTop.Location = new Point(12, 12);
            groupBoxTop.Name = "groupBoxTop";
            groupBoxTop.Size = new Size(1009, 79);
            groupBoxTop.TabIndex = 14;
            groupBoxTop.TabStop = false;
            // 
            // labelDefaultIntervPlanTemplate
            // 
            labelDefaultIntervPlanTemplate.AutoSize = true;
            labelDefaultIntervPlanTemplate.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            labelDefaultIntervPlanTemplate.Location = new Point(6, 47);
            labelDefaultIntervPlanTemplate.Name = "labelDefaultIntervPlanTemplate";
            labelDefaultIntervPlanTemplate.Size = new Size(293, 20);
            labelDefaultIntervPlanTemplate.TabIndex = 15;
            labelDefaultIntervPlanTemplate.Text = "Default Intervention Plan Template:";
            // 
            // labelDefaultIntervPlanTemplateValue
            // 
            labelDefaultIntervPlanTemplateValue.AutoSize = true;
            labelDefaultIntervPlanTemplateValue.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            labelDefaultIntervPlanTemplateValue.Location = new Point(379, 47);
            labelDefaultIntervPlanTemplateValue.Name = "labelDefaultIntervPlanTemplateValue";
            labelDefaultIntervPlanTemplateValue.Size = new Size(47, 20);
            labelDefaultIntervPlanTemplateValue.TabIndex = 14;
            labelDefaultIntervPlanTemplateValue.Text = "None";
            // 
            // labelNumOfIntervPlanTemplates
            // 
            labelNumOfIntervPlanTemplates.AutoSize = true;
            labelNumOfIntervPlanTemplates.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            labelNumOfIntervPlanTemplates.Location = new Point(6, 16);
            labelNumOfIntervPlanTemplates.Name = "labelNumOfIntervPlanTemplates";
            labelNumOfIntervPlanTemplates.Size = new Size(326, 20);
            labelNumOfIntervPlanTemplates.TabIndex = 13;
            labelNumOfIntervPlanTemplates.Text = "Number of Intervention Plan Templates:";
            // 
            // labelNumOfIntervPlanTemplatesValue
            // 
            labelNumOfIntervPlanTemplatesValue.AutoSize = true;
            labelNumOfIntervPlanTemplatesValue.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            labelNumOfIntervPlanTemplatesValue.Location = new Point(379, 16);
            labelNumOfIntervPlanTemplatesValue.Name = "labelNumOfIntervPlanTemplatesValue";
            labelNumOfIntervPlanTemplatesValue.Size = new Size(18, 20);
            labelNumOfIntervPlanTemplatesValue.TabIndex = 12;
            labelNumOfIntervPlanTemplatesValue.Text = "0";
            // 
            // buttonCreateNewIntervPlanTemplate
            // 
            buttonCreateNewIntervPlanTemplate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCreateNewIntervPlanTemplate.FlatStyle = FlatStyle.System;
            buttonCreateNewIntervPlanTemplate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            buttonCreateNewIntervPlanTemplate.Location = new Point(416, 360);
            buttonCreateNewIntervPlanTemplate.Name = "buttonCreateNewIntervPlanTemplate";
            buttonCreateNewIntervPlanTemplate.Size = new Size(170, 35);
            buttonCreateNewIntervPlanTemplate.TabIndex = 17;
            buttonCreateNewIntervPlanTemplate.Text = "New Intervention Plan Template";
            buttonCreateNewIntervPlanTemplate.UseVisualStyleBackColor = false;
            buttonCreateNewIntervPlanTemplate.Click += new System.EventHandler(buttonCreateNewIntervPlanTemplate_Click);
            // 
            // ConfigureIntervPlanTemplatesForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1033, 407);
            Controls.Add(buttonCreateNewIntervPlanTemplate);
            Controls.Add(buttonCloseForm);
            Controls.Add(groupBoxCenter);
            Controls.Add(groupBoxTop);
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Name = "ConfigureIntervPlanTemplatesForm";
            Text = "Configure Intervention Plan Templates";
            groupBoxCenter.ResumeLayout(false);
            ((ISupportInitialize)dataGridViewIntervPlanSchemas).EndInit();
            groupBoxTop.ResumeLayout(false);
            groupBoxTop.PerformLayout();
            ResumeLayout(false);
        }
    }
}
