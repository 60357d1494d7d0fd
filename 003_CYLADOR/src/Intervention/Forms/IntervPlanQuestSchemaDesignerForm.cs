using System.Windows.Forms;
using SpirolaDataProviderBase.DB;
using CYLADOR.Intervention;
using CYLADOR.Intervention.Forms.InterventionPlans;
using CYLADOR.Intervention.Questionnaires;
using SPIROLA_Lib.Printing;

namespace SPIROLA_Lib.Intervention.Forms
{
    /// <summary>
    /// Opened by the main window's Design Intervention Plan / Design Questionnaire items. Plan
    /// templates are designed in the plan template list (ConfigureIntervPlanTemplatesForm). This
    /// version's questionnaire has one fixed schema, built in code
    /// (IntervQuestionnaireSchema.DefaultIntervQuestSchema) and stored nowhere, so for a
    /// questionnaire this form shows that schema's categories, read only.
    /// </summary>
    public class IntervPlanQuestSchemaDesignerForm : Form
    {
        protected TreeView treeViewCategories;

        protected IntervPlanQuestSchemaDesignerForm(IntervPlanQuestSchema schema)
        {
            Text = "Questionnaire Schema";
            Width = 600;
            Height = 600;
            StartPosition = FormStartPosition.CenterParent;
            treeViewCategories = new TreeView();
            treeViewCategories.Dock = DockStyle.Fill;
            Controls.Add(treeViewCategories);
            foreach (IntervPlanQuestCategorySchema category in schema.RootCategorySchema)
                treeViewCategories.Nodes.Add(CreateCategoryNode(category));
            treeViewCategories.ExpandAll();
        }

        protected static TreeNode CreateCategoryNode(IntervPlanQuestCategorySchema category)
        {
            TreeNode node = new TreeNode(CategoryText(category)) { Tag = category };
            foreach (IntervPlanQuestCategorySchema subcategory in category)
                node.Nodes.Add(CreateCategoryNode(subcategory));
            return node;
        }

        /// <summary>
        /// The title, with the answer when the schema is mapped to a questionnaire that answers it.
        /// </summary>
        protected static string CategoryText(IntervPlanQuestCategorySchema category)
        {
            string answer = category.ValueDataType == null || category.IntervPlanQuestCategoryValue == null ? "" :
                category.IntervPlanQuestCategoryValue.ValueToStr();
            return answer == "" ? category.Title : string.Format("{0}  [{1}]", category.Title, answer);
        }

        /// <summary>
        /// Plan templates are kept in the database given by the program's settings; the options
        /// and print manager of the callers are not needed by either branch.
        /// </summary>
        public static void OpenLoadIntervPlanQuestSchemaDesignerForm(bool isIntervPlan, DBConnectionOptions options, PrintManager printManager)
        {
            if (isIntervPlan)
                new ConfigureIntervPlanTemplatesForm().ShowDialog();
            else
                new IntervPlanQuestSchemaDesignerForm(IntervQuestionnaireSchema.DefaultIntervQuestSchema).ShowDialog();
        }
    }
}
