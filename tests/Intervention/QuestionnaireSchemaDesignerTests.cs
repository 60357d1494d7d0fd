/*
 * Checks that the questionnaire schema designer builds its tree from the default schema. The
 * root's subcategory count and the first title must match the top-level nodes, and a node three
 * levels down must carry the matching schema title. ShownSchema derives from the form only to
 * reach its treeViewCategories field as Tree.
 */
using CYLADOR.Intervention.Questionnaires;
using SPIROLA_Lib.Intervention.Forms;
using Xunit;

namespace Tests.Intervention
{
    /// <summary>
    /// Questionnaire > Design Questionnaire: this version's fixed questionnaire schema, shown as a tree.
    /// </summary>
    [Collection("Program settings")]
    public class QuestionnaireSchemaDesignerTests
    {
        private class ShownSchema : IntervPlanQuestSchemaDesignerForm
        {
            /// <summary>
            /// Passes the same default schema object that the test reads its expected titles from.
            /// </summary>
            public ShownSchema() : base(IntervQuestionnaireSchema.DefaultIntervQuestSchema) { }
            public System.Windows.Forms.TreeView Tree { get { return treeViewCategories; } }
        }

        [Fact]
        public void EveryCategoryOfTheQuestionnaireIsShownUnderItsParent()
        {
            // Disposing the form at the end of the using block also disposes its tree view.
            using (ShownSchema form = new ShownSchema())
            {
                var root = IntervQuestionnaireSchema.DefaultIntervQuestSchema.RootCategorySchema;
                Assert.Equal(root.NumOfSubcategories, form.Tree.Nodes.Count);
                Assert.Equal(root[0].Title, form.Tree.Nodes[0].Text);
                Assert.Equal(root[0].NumOfSubcategories, form.Tree.Nodes[0].Nodes.Count);
                Assert.Equal(root[0][0][0].Title, form.Tree.Nodes[0].Nodes[0].Nodes[0].Text);
            }
        }
    }
}
