/*
 * Prints the default blank questionnaire to page images and checks how many pages come out. On a
 * large sheet it must take more than one page but fewer than twenty. On a small card-sized page it
 * must take more than one, and a PrintPage counter fails the test on reaching 100 pages, so a
 * paging loop that never ends shows as a failure instead of a hang.
 */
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

    [Fact]
    public void TheBlankQuestionnairePrintsOnSixByFourCards_AndPrintingEnds()
    {
        var document = new PrintDocument_IntervQuestionnaire(new SPIROLA_Lib.Printing.PrintManager());
        document.InitBeforePrinting(IntervQuestionnaireSchema.DefaultIntervQuestSchema);
        int printedPages = 0;
        document.PrintPage += delegate { Assert.True(++printedPages < 100, "printing does not end"); };

        Assert.True(document.PrintToImages(new Rectangle(0, 0, 600, 400), new Rectangle(75, 75, 450, 250)).Count > 1);
    }
}
