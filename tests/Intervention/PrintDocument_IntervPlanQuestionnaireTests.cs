using System.Collections.Generic;
using System.Drawing;
using CYLADOR.Intervention.Questionnaires;
using CYLADOR.Printing.Intervention;
using Xunit;

public class PrintDocument_IntervPlanQuestionnaireTests
{
    [Fact]
    public void TheBlankQuestionnairePrintsAllItsQuestionsOverSeveralPages()
    {
        var document = new PrintDocument_IntervQuestionnaire(new SPIROLA_Lib.Printing.PrintManager());
        document.InitBeforePrinting(IntervQuestionnaireSchema.DefaultIntervQuestSchema);

        List<Bitmap> pages = document.PrintToImages(new Rectangle(0, 0, 850, 1100), new Rectangle(100, 100, 650, 900));

        Assert.True(pages.Count > 1);
        Assert.True(pages.Count < 20);
    }
}
