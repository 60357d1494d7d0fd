using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using Base_Lib;
using Base_Lib.PDFProcessing;
using Base_Lib.TextRecognition;

namespace CYLADOR.QuestionnaireLoading.BOL
{
    /// <summary>
    /// Reads scanned questionnaire pages. A printed page carries a thick frame; inside it, at fixed
    /// places measured from the frame's top-left corner, the page number (top right), on the first
    /// page the participant's name, birthdate and the ID grid (one column of circles 0-9 per digit),
    /// and on every page the answer rows (one circle per option).
    /// </summary>
    public partial class QuestionnairesLoader
    {
        #region Page layout (inches from the frame's top-left corner)

        public const float PageNumBox_Left = 5.5F, PageNumBox_Top = 0.15F, PageNumBox_Width = 1.3F, PageNumBox_Height = 0.45F;
        public const float ParticName_Left = 0.3F, ParticName_Top = 0.8F, ParticName_Width = 3.5F, ParticName_Height = 0.4F;
        public const float ParticBirthdate_Left = 0.3F, ParticBirthdate_Top = 1.3F, ParticBirthdate_Width = 2.0F, ParticBirthdate_Height = 0.4F;
        public const float IDGrid_Left = 4.3F, IDGrid_Top = 0.8F;
        public const int NumOfIdDigits = 6;
        public const float Circle_Diameter = 0.16F, Circle_Step = 0.25F;
        /// <summary>Top of the first answer row on the first page; other pages start at FirstAnswerRow_Top_OtherPages.</summary>
        public const float FirstAnswerRow_Top_FirstPage = 3.5F, FirstAnswerRow_Top_OtherPages = 0.9F;
        public const float AnswerCircles_Left = 4.3F, AnswerRow_Step = 0.35F;
        public const int NumOfAnswerOptions = 5;

        /// <summary>
        /// The font in which page numbers are printed; the number recognition draws its sample digits with it.
        /// </summary>
        public static Font PageNumFont = new Font(FontFamily.GenericSansSerif, 20F, FontStyle.Bold, GraphicsUnit.Point);

        public const int PageBitmapDPI = 150;

        #endregion

        protected static int _numOfPagesInQuestionnaire = 4;
        public static int NumOfPagesInQuestionnaire
        {
            get { return _numOfPagesInQuestionnaire; }
            set { _numOfPagesInQuestionnaire = value; }
        }

        public static int NumOfAnswerRowsOnPage(int pageNum)
        {
            float top = (pageNum == 1) ? FirstAnswerRow_Top_FirstPage : FirstAnswerRow_Top_OtherPages;
            // Rows fit inside a 9.5 inch frame.
            return (int)((9.3F - top) / AnswerRow_Step);
        }

        public partial class LoadedPageInfo
        {
            public enum QuestPageSelectionsMode
            {
                [Description("--Selections Mode--")] Unknown = 0,
                [Description("Made by participant and user")] SelectionAreMadeByParticipantAndUser,
                [Description("Made by user")] SelectionAreMadeByUser,
                [Description("Page data is ignored")] PageDataIsIgnored,
            }

            public enum PageProcessedStatus
            {
                NoStatus,
                PageNumConsistentWithPrevPage,
                UserIsResponsibleForPageSelections,
                PageFrameNotFound,
                PageNumNotRecognized,
                PageNumInconsistentWithPrevPage,
            }

            public enum QuestPageBitmapItem { Page, PageNum }
            public enum QuestFirstPageBitmapItem { ParticName, ParticBirthdate, ID_Grid }

            protected static readonly Image _imageStatusOk = CreateStatusImage(Color.Green);
            protected static readonly Image _imageStatusError = CreateStatusImage(Color.Red);
            protected static readonly Image _imageStatusIgnored = CreateStatusImage(Color.Gray);

            protected string _pageImagesFolder;
            protected int _pageOrderInPDF;
            protected int _dpi;

            public LoadedPageInfo(int pageOrderInPDF, string pageImagesFolder, int dpi)
            {
                _pageOrderInPDF = pageOrderInPDF;
                PageOrderInListOfAllPages = pageOrderInPDF;
                _pageImagesFolder = pageImagesFolder;
                _dpi = dpi;
            }

            public int PageOrderInPDF { get { return _pageOrderInPDF; } }
            public int PageOrderInListOfAllPages { get; set; }
            public QuestPageSelectionsMode PageSelectionsMode { get; protected set; }
            public PageProcessedStatus ProcessedStatus { get; set; }
            /// <summary>Page number as read from the page, or -1.</summary>
            public int ParsedPageNum { get; protected set; } = -1;
            /// <summary>Page number the page is used as: the parsed one, or the one the user chose.</summary>
            public int AssignedPageNum { get; protected set; } = -1;
            public Rectangle? PageBoundingRect { get; protected set; }
            /// <summary>Participant id read from the ID grid of a first page ('?' for a column with no single mark).</summary>
            public string ParticipantIdFromGrid { get; protected set; }
            /// <summary>Per answer row: the index of the one marked option, -1 for none, -2 for several.</summary>
            public int[] Answers { get; protected set; }

            public string PageNumInQuestionnaireToStr { get { return AssignedPageNum >= 1 ? AssignedPageNum.ToString() : "Unknown"; } }
            public string PageOrderInPDFToStr { get { return (_pageOrderInPDF + 1).ToString(); } }

            public Image PageLoadedStatusImage
            {
                get
                {
                    if (PageSelectionsMode == QuestPageSelectionsMode.PageDataIsIgnored) return _imageStatusIgnored;
                    return (ProcessedStatus == PageProcessedStatus.PageNumConsistentWithPrevPage ||
                        ProcessedStatus == PageProcessedStatus.UserIsResponsibleForPageSelections) ? _imageStatusOk : _imageStatusError;
                }
            }

            public void SetPageData(QuestPageSelectionsMode pageSelectionsMode, int assignedPageNum)
            {
                PageSelectionsMode = pageSelectionsMode;
                AssignedPageNum = assignedPageNum;
                if (pageSelectionsMode == QuestPageSelectionsMode.SelectionAreMadeByUser)
                {
                    ProcessedStatus = PageProcessedStatus.UserIsResponsibleForPageSelections;
                }
            }

            public string GetPageProcessedStatusDescription()
            {
                switch (ProcessedStatus)
                {
                    case PageProcessedStatus.PageNumConsistentWithPrevPage:
                        return string.Format("Page {0} was read and follows the previous page.", AssignedPageNum);
                    case PageProcessedStatus.UserIsResponsibleForPageSelections:
                        return "The user enters the selections of this page.";
                    case PageProcessedStatus.PageFrameNotFound:
                        return "The page frame was not found: the page is not a questionnaire page, or it was scanned skewed or cut.";
                    case PageProcessedStatus.PageNumNotRecognized:
                        return "The page number could not be read.";
                    case PageProcessedStatus.PageNumInconsistentWithPrevPage:
                        return string.Format("Page number {0} does not follow the previous page.", ParsedPageNum);
                    default:
                        return "The page has not been processed.";
                }
            }

            public string GetQuestPageBitmapItemPath(QuestPageBitmapItem item)
            {
                return Path.Combine(_pageImagesFolder, string.Format("Page{0}_{1}.png", _pageOrderInPDF, item));
            }

            public string GetQuestFirstPageBitmapItemPath(QuestFirstPageBitmapItem item)
            {
                return Path.Combine(_pageImagesFolder, string.Format("Page{0}_{1}.png", _pageOrderInPDF, item));
            }

            /// <summary>
            /// Reads the page: finds the frame, reads the page number and, when the page number is
            /// read, the ID grid (page 1) and the answer rows. Crops of the read items are saved in the
            /// page images folder so the form can show them.
            /// </summary>
            public void ReadPage(Bitmap page, ImageNumberAnalyzer numberAnalyzer, bool circlesFirmlyFilled)
            {
                page.Save(GetQuestPageBitmapItemPath(QuestPageBitmapItem.Page), ImageFormat.Png);

                PageSelectionsMode = QuestPageSelectionsMode.SelectionAreMadeByParticipantAndUser;
                PageBoundingRect = FindPageFrame(page);
                if (PageBoundingRect == null)
                {
                    ProcessedStatus = PageProcessedStatus.PageFrameNotFound;
                    return;
                }

                Rectangle pageNumRect = InchesToPixels(PageNumBox_Left, PageNumBox_Top, PageNumBox_Width, PageNumBox_Height);
                SaveCrop(page, pageNumRect, GetQuestPageBitmapItemPath(QuestPageBitmapItem.PageNum));

                ImageTextAnalyzer.BitmapRectangle textBounds =
                    new ImageTextAnalyzer.BitmapRectangle(pageNumRect.X, pageNumRect.Y, pageNumRect.Width, pageNumRect.Height);
                List<char> digits = numberAnalyzer.ReadCharacters(page, ref textBounds, 2, false);
                int pageNum;
                if (digits.Count == 0 || !int.TryParse(new string(digits.ToArray()), out pageNum) ||
                    pageNum < 1 || pageNum > NumOfPagesInQuestionnaire)
                {
                    ProcessedStatus = PageProcessedStatus.PageNumNotRecognized;
                    return;
                }
                ParsedPageNum = pageNum;
                AssignedPageNum = pageNum;
                ProcessedStatus = PageProcessedStatus.PageNumConsistentWithPrevPage;

                if (pageNum == 1)
                {
                    SaveCrop(page, InchesToPixels(ParticName_Left, ParticName_Top, ParticName_Width, ParticName_Height),
                        GetQuestFirstPageBitmapItemPath(QuestFirstPageBitmapItem.ParticName));
                    SaveCrop(page, InchesToPixels(ParticBirthdate_Left, ParticBirthdate_Top, ParticBirthdate_Width, ParticBirthdate_Height),
                        GetQuestFirstPageBitmapItemPath(QuestFirstPageBitmapItem.ParticBirthdate));
                    SaveCrop(page, InchesToPixels(IDGrid_Left, IDGrid_Top, NumOfIdDigits * Circle_Step, 10 * Circle_Step),
                        GetQuestFirstPageBitmapItemPath(QuestFirstPageBitmapItem.ID_Grid));

                    char[] id = new char[NumOfIdDigits];
                    for (int col = 0; col < NumOfIdDigits; col++)
                    {
                        int marked = ReadMarkedCircle(page, IDGrid_Left + col * Circle_Step, IDGrid_Top, false, 10, circlesFirmlyFilled);
                        id[col] = marked >= 0 ? (char)('0' + marked) : '?';
                    }
                    ParticipantIdFromGrid = new string(id);
                }

                float firstRowTop = (pageNum == 1) ? FirstAnswerRow_Top_FirstPage : FirstAnswerRow_Top_OtherPages;
                Answers = new int[NumOfAnswerRowsOnPage(pageNum)];
                for (int row = 0; row < Answers.Length; row++)
                {
                    Answers[row] = ReadMarkedCircle(page, AnswerCircles_Left, firstRowTop + row * AnswerRow_Step, true,
                        NumOfAnswerOptions, circlesFirmlyFilled);
                }
            }

            /// <summary>
            /// Index of the one marked circle of a row (horizontal) or column of circles; -1 when none is
            /// marked, -2 when more than one is.
            /// </summary>
            protected int ReadMarkedCircle(Bitmap page, float left, float top, bool horizontal, int numOfCircles,
                bool circlesFirmlyFilled)
            {
                // A printed empty circle darkens about a fifth of its square; a firm fill more than
                // half, a cross about a third.
                float markedThreshold = circlesFirmlyFilled ? 0.5F : 0.3F;
                int marked = -1;
                for (int i = 0; i < numOfCircles; i++)
                {
                    float x = horizontal ? left + i * Circle_Step : left;
                    float y = horizontal ? top : top + i * Circle_Step;
                    if (DarkShare(page, InchesToPixels(x, y, Circle_Diameter, Circle_Diameter)) >= markedThreshold)
                    {
                        marked = (marked == -1) ? i : -2;
                    }
                }
                return marked;
            }

            protected static float DarkShare(Bitmap page, Rectangle rect)
            {
                rect.Intersect(new Rectangle(0, 0, page.Width, page.Height));
                if (rect.Width <= 0 || rect.Height <= 0) return 0;
                int dark = 0;
                for (int x = rect.Left; x < rect.Right; x++)
                    for (int y = rect.Top; y < rect.Bottom; y++)
                        if (ImageTextAnalyzer.GetColorBrightness(page.GetPixel(x, y)) <= 110) dark++;
                return dark / (float)(rect.Width * rect.Height);
            }

            /// <summary>
            /// The frame's outer edges: from the middle of each side of the page, the first dark line
            /// at least 1/50 inch thick, met within a quarter of the page.
            /// </summary>
            protected Rectangle? FindPageFrame(Bitmap page)
            {
                int minThickness = Math.Max(2, _dpi / 50);
                int left = FindFrameLine(page, true, page.Height / 2, 0, 1, page.Width / 4, minThickness);
                int right = FindFrameLine(page, true, page.Height / 2, page.Width - 1, -1, page.Width / 4, minThickness);
                int top = FindFrameLine(page, false, page.Width / 2, 0, 1, page.Height / 4, minThickness);
                int bottom = FindFrameLine(page, false, page.Width / 2, page.Height - 1, -1, page.Height / 4, minThickness);
                if (left < 0 || right < 0 || top < 0 || bottom < 0)
                {
                    return null;
                }
                return new Rectangle(left, top, right - left + 1, bottom - top + 1);
            }

            protected static int FindFrameLine(Bitmap page, bool alongRow, int lineCoord, int start, int step, int maxDistance, int minThickness)
            {
                int run = 0;
                for (int i = 0; i <= maxDistance; i++)
                {
                    int c = start + i * step;
                    Color color = alongRow ? page.GetPixel(c, lineCoord) : page.GetPixel(lineCoord, c);
                    if (ImageTextAnalyzer.GetColorBrightness(color) <= 110)
                    {
                        if (++run >= minThickness) return c - (run - 1) * step;
                    }
                    else
                    {
                        run = 0;
                    }
                }
                return -1;
            }

            protected Rectangle InchesToPixels(float left, float top, float width, float height)
            {
                Rectangle frame = PageBoundingRect.Value;
                return new Rectangle(frame.X + (int)(left * _dpi), frame.Y + (int)(top * _dpi), (int)(width * _dpi), (int)(height * _dpi));
            }

            protected static void SaveCrop(Bitmap page, Rectangle rect, string path)
            {
                rect.Intersect(new Rectangle(0, 0, page.Width, page.Height));
                if (rect.Width <= 0 || rect.Height <= 0) return;
                using (Bitmap crop = page.Clone(rect, page.PixelFormat))
                {
                    crop.Save(path, ImageFormat.Png);
                }
            }

            protected static Image CreateStatusImage(Color color)
            {
                Bitmap bmp = new Bitmap(12, 12);
                using (Graphics g = Graphics.FromImage(bmp))
                using (Brush brush = new SolidBrush(color))
                {
                    g.Clear(Color.Transparent);
                    g.FillEllipse(brush, 1, 1, 10, 10);
                }
                return bmp;
            }
        }

        /// <summary>
        /// Draws or measures a sample digit in the page number font, for the number recognition.
        /// </summary>
        public static void DrawOrMeasurePageNumText(string text, bool measureSampleSymbol, bool drawSampleSymbol, Graphics graphics,
            int x, int y, ref int outerBounds_Width, ref int outerBounds_Height)
        {
            if (measureSampleSymbol)
            {
                SizeF size = graphics.MeasureString(text, PageNumFont);
                outerBounds_Width = (int)Math.Ceiling(size.Width);
                outerBounds_Height = (int)Math.Ceiling(size.Height);
            }
            if (drawSampleSymbol)
            {
                graphics.DrawString(text, PageNumFont, Brushes.Black, x, y);
            }
        }

        /// <summary>
        /// Renders each page of the PDF file and reads it; the page images go to a new folder under the
        /// temp folder.
        /// </summary>
        public static List<LoadedPageInfo> ReadPdfPages(string pdfFilePath, bool circlesFirmlyFilled)
        {
            string pageImagesFolder = Path.Combine(Path.GetTempPath(), "SpirolaQuestPages_" + HelperFunctions.GenerateID());
            Directory.CreateDirectory(pageImagesFolder);

            ImageNumberAnalyzer numberAnalyzer = new ImageNumberAnalyzer(PageBitmapDPI, DrawOrMeasurePageNumText);
            numberAnalyzer.InitImageTextAnalyzer();

            List<LoadedPageInfo> pages = new List<LoadedPageInfo>();
            PDFPageProcessorAbstr pdfPageProcessor = PDFPageProcessorGenerator.CreatePDFPageProcessor();
            try
            {
                pdfPageProcessor.InitPDFFile(pdfFilePath, PageBitmapDPI);
                for (int i = 0; i < pdfPageProcessor.NumOfPdfFilePages; i++)
                {
                    LoadedPageInfo pageInfo = new LoadedPageInfo(i, pageImagesFolder, PageBitmapDPI);
                    pageInfo.ReadPage(pdfPageProcessor.GetPDFPageInfo(i).Bitmap_CurrPage, numberAnalyzer, circlesFirmlyFilled);
                    pages.Add(pageInfo);
                }
            }
            finally
            {
                pdfPageProcessor.CloseCurrPDFFile();
            }

            SetPageNumStatuses(pages);
            return pages;
        }

        /// <summary>
        /// A read page number must follow the previous read page (1 follows the last page).
        /// </summary>
        public static void SetPageNumStatuses(IList<LoadedPageInfo> pages)
        {
            LoadedPageInfo prevPage = null;
            foreach (LoadedPageInfo page in pages)
            {
                if (page.PageSelectionsMode == LoadedPageInfo.QuestPageSelectionsMode.PageDataIsIgnored) continue;
                if (page.ProcessedStatus == LoadedPageInfo.PageProcessedStatus.PageNumConsistentWithPrevPage ||
                    page.ProcessedStatus == LoadedPageInfo.PageProcessedStatus.PageNumInconsistentWithPrevPage)
                {
                    int expected = (prevPage == null || prevPage.AssignedPageNum == NumOfPagesInQuestionnaire) ? 1 : prevPage.AssignedPageNum + 1;
                    page.ProcessedStatus = (prevPage == null && page.AssignedPageNum != 1) || (prevPage != null && prevPage.AssignedPageNum >= 1 && page.AssignedPageNum != expected) ?
                        LoadedPageInfo.PageProcessedStatus.PageNumInconsistentWithPrevPage : LoadedPageInfo.PageProcessedStatus.PageNumConsistentWithPrevPage;
                }
                prevPage = page;
            }
        }
    }
}
