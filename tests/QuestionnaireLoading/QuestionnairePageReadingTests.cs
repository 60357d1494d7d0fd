/*
 * Draws synthetic scanned pages from the loader's own layout constants, then checks that reading a
 * PDF of them gives back the page numbers, ID and answers that were drawn. The other loader tests
 * also use MakePage to build pages to read.
 */
using System.Drawing;
using System.IO;
using CYLADOR.QuestionnaireLoading.BOL;
using Xunit;
using L = CYLADOR.QuestionnaireLoading.BOL.QuestionnairesLoader;

public class QuestionnairePageReadingTests
{
    const int Dpi = L.PageBitmapDPI;
    const float Margin = 0.5F;

    static Rectangle Circle(float left, float top)
    {
        // Positions are inches from the frame's corner plus the 0.5 in margin, scaled by Dpi and
        // truncated to whole pixels. At a Dpi of 200, a left of 1.0 gives x = (0.5 + 1.0) * 200 =
        // 300.
        return new Rectangle((int)((Margin + left) * Dpi), (int)((Margin + top) * Dpi), (int)(L.Circle_Diameter * Dpi), (int)(L.Circle_Diameter * Dpi));
    }

    /// <summary>
    /// A scanned questionnaire page as the layout prints it: frame, page number, the circles of the ID
    /// grid and of the answer rows, with the given circles filled in.
    /// </summary>
    internal static Bitmap MakePage(int pageNum, string id, int[] answers)
    {
        var page = new Bitmap((int)(8.5 * Dpi), 11 * Dpi);
        page.SetResolution(Dpi, Dpi);
        using (var g = Graphics.FromImage(page))
        using (var pen = new Pen(Color.Black, 1))
        {
            g.Clear(Color.White);
            g.FillRectangle(Brushes.Black, Margin * Dpi, Margin * Dpi, 7.5F * Dpi, 10F * Dpi);
            // The white fill, inset by 0.05 in, leaves a black frame 0.05 in thick and 7.5 by 10
            // in, with 0.5 in of margin on every side of the 8.5 by 11 in page.
            g.FillRectangle(Brushes.White, (Margin + 0.05F) * Dpi, (Margin + 0.05F) * Dpi, 7.4F * Dpi, 9.9F * Dpi);
            g.DrawString(pageNum.ToString(), L.PageNumFont, Brushes.Black, (Margin + L.PageNumBox_Left + 0.1F) * Dpi, (Margin + L.PageNumBox_Top + 0.05F) * Dpi);
            for (int col = 0; id != null && col < id.Length; col++)
                for (int digit = 0; digit < 10; digit++)
                {
                    Rectangle c = Circle(L.IDGrid_Left + col * L.Circle_Step, L.IDGrid_Top + digit * L.Circle_Step);
                    // A character that is not a digit, such as '?', matches no row, so its column
                    // is left with no filled circle.
                    if (id[col] - '0' == digit) g.FillEllipse(Brushes.Black, c); else g.DrawEllipse(pen, c);
                }
            // Answer rows start at a different height on page 1 than on the other pages.
            float top = pageNum == 1 ? L.FirstAnswerRow_Top_FirstPage : L.FirstAnswerRow_Top_OtherPages;
            for (int row = 0; row < answers.Length; row++)
                for (int option = 0; option < L.NumOfAnswerOptions; option++)
                {
                    Rectangle c = Circle(L.AnswerCircles_Left + option * L.Circle_Step, top + row * L.AnswerRow_Step);
                    // An answer of -1 fills no circle, which leaves the row unanswered.
                    if (answers[row] == option) g.FillEllipse(Brushes.Black, c); else g.DrawEllipse(pen, c);
                }
        }
        return page;
    }

    [Fact]
    public void ScannedPagesAreReadAsTheirMarks()
    {
        var blank = new Bitmap((int)(8.5 * Dpi), 11 * Dpi);
        blank.SetResolution(Dpi, Dpi);
        using (var g = Graphics.FromImage(blank)) g.Clear(Color.White);
        string pdf = QuestionnairePdfPagesTests.WriteScannedPdf(
            MakePage(1, "204518", new[] { 0, 3, -1, 4 }), MakePage(2, null, new[] { 2, 1 }), blank);

        var pages = L.ReadPdfPages(pdf, true);
        // The PDF is deleted right after reading, yet the ID grid image checked below still
        // exists, so the read pages keep their images in files of their own.
        File.Delete(pdf);

        Assert.Equal(3, pages.Count);
        Assert.Equal(L.LoadedPageInfo.PageProcessedStatus.PageNumConsistentWithPrevPage, pages[0].ProcessedStatus);
        Assert.Equal(1, pages[0].AssignedPageNum);
        Assert.Equal("204518", pages[0].ParticipantIdFromGrid);
        Assert.Equal(new[] { 0, 3, -1, 4 }, System.Linq.Enumerable.Take(pages[0].Answers, 4));
        Assert.Equal(2, pages[1].AssignedPageNum);
        // Only two answers were drawn on page 2, so its third row reads -1.
        Assert.Equal(new[] { 2, 1, -1 }, System.Linq.Enumerable.Take(pages[1].Answers, 3));
        Assert.True(File.Exists(pages[0].GetQuestFirstPageBitmapItemPath(L.LoadedPageInfo.QuestFirstPageBitmapItem.ID_Grid)));

        // A page without the printed frame cannot be read, and says so.
        Assert.Equal(L.LoadedPageInfo.PageProcessedStatus.PageFrameNotFound, pages[2].ProcessedStatus);
        Assert.Equal(-1, pages[2].AssignedPageNum);
        Assert.StartsWith("The page frame was not found", pages[2].GetPageProcessedStatusDescription());
    }
}
