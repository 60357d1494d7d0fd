using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using Base_Lib;
using Base_Lib.ExceptionHandling;
using Base_Lib.PDFProcessing;
using Base_Lib.TextRecognition;

using SPIROLA_Lib.Participant.BOL;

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

            internal static readonly Image _imageStatusOk = CreateStatusImage(Color.Green);
            internal static readonly Image _imageStatusError = CreateStatusImage(Color.Red);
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
            /// <summary>The loaded participants that a first page's participant is looked up in.</summary>
            public ParticipantInfosList<ParticipantInfoBasic> AllLoadedParticipants { get; set; }
            protected LoadedParticipantInfo _loadedParticipantInfo;
            /// <summary>
            /// The participant of a first page: looked up by the ID read from the grid, or chosen by
            /// the user (also for a page the user makes a first page).
            /// </summary>
            public LoadedParticipantInfo LoadedParticipantInfo
            {
                get
                {
                    if (_loadedParticipantInfo == null)
                    {
                        _loadedParticipantInfo = new LoadedParticipantInfo(ParticipantIdFromGrid, AllLoadedParticipants);
                    }
                    return _loadedParticipantInfo;
                }
            }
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

        #region Loaded questionnaires

        /// <summary>
        /// The form that shows the loaded questionnaires; told when a questionnaire's transfer status
        /// changes.
        /// </summary>
        public interface IQuestionnairesLoaderUser
        {
            void OnLoadedQuestionnaireTransferredStatusChanged(LoadedQuestInfo loadedQuestInfo);
        }

        protected IQuestionnairesLoaderUser _questsLoaderUser;
        protected ScannedPageInfoDataSource _scannedPageInfos = new ScannedPageInfoDataSource();
        protected ScannedQuestInfoDataSource _scanedQuestionnaires = new ScannedQuestInfoDataSource();

        public QuestionnairesLoader(IQuestionnairesLoaderUser questsLoaderUser, ParticipantInfosList<ParticipantInfoBasic> allLoadedParticipants,
            string pdfFilePath, IList<LoadedPageInfo> pages)
        {
            _questsLoaderUser = questsLoaderUser;
            PdfFilePath = pdfFilePath;
            foreach (LoadedPageInfo page in pages)
            {
                page.AllLoadedParticipants = allLoadedParticipants;
                _scannedPageInfos.Add(page);
            }
            RecreateQuestionnairesOnPageDataChanged();
        }

        public string PdfFilePath { get; protected set; }
        /// <summary>The PDF's pages, in the order the user arranged them.</summary>
        public ScannedPageInfoDataSource ScannedPageInfos { get { return _scannedPageInfos; } }
        public ScannedQuestInfoDataSource ScanedQuestionnaires { get { return _scanedQuestionnaires; } }
        public LoadedPageInfo CurrLoadedPageInfo { get; set; }
        public LoadedQuestInfo CurrLoadedQuestInfo { get; set; }

        /// <summary>
        /// Previews the printed questionnaire of a read questionnaire: the questionnaire schema with
        /// the read answers.
        /// </summary>
        public void PrintPreviewQuestionnaireFromTempAdminDB(SPIROLA_Lib.Printing.PrintManager printManager,
            LoadedQuestInfo loadedQuestInfo, System.Windows.Forms.IWin32Window owner)
        {
            if (printManager == null || loadedQuestInfo == null)
            {
                return;
            }
            CYLADOR.Printing.Intervention.PrintDocument_IntervQuestionnaire questDocument =
                new CYLADOR.Printing.Intervention.PrintDocument_IntervQuestionnaire(printManager);
            loadedQuestInfo.CreateIntervQuestionnaire(-1);
            questDocument.InitBeforePrinting(CYLADOR.Intervention.Questionnaires.IntervQuestionnaireSchema.DefaultIntervQuestSchema);
            printManager.PrintPreviewDocument(questDocument, owner);
            CYLADOR.Intervention.Questionnaires.IntervQuestionnaireSchema.DefaultIntervQuestSchema.ReleaseIntervPlanQuest();
        }

        /// <summary>
        /// Reads the questionnaires of a PDF file of scanned pages; with a loader whose pages are read
        /// already, reads them again from its pages. Null when no file is chosen or it can't be read.
        /// (The loading form hands its print manager too; reading prints nothing.)
        /// </summary>
        public static QuestionnairesLoader LoadQuestionnairesFromPDF(IQuestionnairesLoaderUser questsLoaderUser, SPIROLA_Lib.Printing.PrintManager printManager,
            ParticipantInfosList<ParticipantInfoBasic> allLoadedParticipants, QuestionnairesLoader questsLoaderWithCachedData)
        {
            if (questsLoaderWithCachedData != null)
            {
                return new QuestionnairesLoader(questsLoaderUser, allLoadedParticipants,
                    questsLoaderWithCachedData.PdfFilePath, questsLoaderWithCachedData.ScannedPageInfos);
            }

            string pdfFilePath;
            using (System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog())
            {
                openFileDialog.Title = "Select a PDF file with scanned questionnaires";
                openFileDialog.Filter = "PDF files (*.pdf)|*.pdf";
                if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return null;
                }
                pdfFilePath = openFileDialog.FileName;
            }

            try
            {
                bool circlesFirmlyFilled = CYLADOR.SpirolaSettings.Settings.CurrSettings.QuestOptions.CirclesCheckMode ==
                    CYLADOR.SpirolaSettings.Settings.QuestionnaireOptions.CirclesCheckModeEnum.CirclesFirmlyFilled;
                return new QuestionnairesLoader(questsLoaderUser, allLoadedParticipants, pdfFilePath,
                    ReadPdfPages(pdfFilePath, circlesFirmlyFilled));
            }
            catch (Exception exc)
            {
                ExceptionProcessor.ProcessException(exc, false);
                return null;
            }
        }

        /// <summary>
        /// Makes the questionnaires again from the pages as they stand: a page used as page 1 starts a
        /// questionnaire, the pages after it belong to it; pages before the first page 1 and ignored
        /// pages belong to none. A questionnaire made from the same first page keeps its Id, its
        /// transfer mark and status, and stays the current questionnaire.
        /// </summary>
        public void RecreateQuestionnairesOnPageDataChanged()
        {
            SetPageNumStatuses(_scannedPageInfos);

            Dictionary<LoadedPageInfo, LoadedQuestInfo> oldQuests = new Dictionary<LoadedPageInfo, LoadedQuestInfo>();
            foreach (LoadedQuestInfo quest in _scanedQuestionnaires)
            {
                oldQuests[quest.QuestPageInfos[0]] = quest;
            }

            List<List<LoadedPageInfo>> questsPages = new List<List<LoadedPageInfo>>();
            for (int i = 0; i < _scannedPageInfos.Count; i++)
            {
                LoadedPageInfo page = _scannedPageInfos[i];
                page.PageOrderInListOfAllPages = i;
                if (page.PageSelectionsMode == LoadedPageInfo.QuestPageSelectionsMode.PageDataIsIgnored) continue;
                if (page.AssignedPageNum == 1) questsPages.Add(new List<LoadedPageInfo>());
                if (questsPages.Count > 0) questsPages[questsPages.Count - 1].Add(page);
            }

            List<LoadedQuestInfo> quests = new List<LoadedQuestInfo>();
            foreach (List<LoadedPageInfo> questPages in questsPages)
            {
                LoadedQuestInfo oldQuest;
                oldQuests.TryGetValue(questPages[0], out oldQuest);
                quests.Add(new LoadedQuestInfo(this, quests.Count, questPages, oldQuest));
            }

            _scanedQuestionnaires.Clear();
            foreach (LoadedQuestInfo quest in quests)
            {
                _scanedQuestionnaires.Add(quest);
            }
            CurrLoadedQuestInfo = CurrLoadedQuestInfo == null ? null : _scanedQuestionnaires.FindLoadedQuestInfo(CurrLoadedQuestInfo.Id);
            SetStatusesForQuestWithSimilarIdMarkedForTransfer();
        }

        public void SetStatusesForQuestWithSimilarIdMarkedForTransfer()
        {
            SetStatusesForQuestWithSimilarIdMarkedForTransfer(null);
        }

        /// <summary>
        /// Of the questionnaires marked for transfer that have the same participant, one stays
        /// marked (the given one, else the first) and the others are unmarked, with a status that
        /// says why.
        /// </summary>
        public void SetStatusesForQuestWithSimilarIdMarkedForTransfer(LoadedQuestInfo questToKeepMarked)
        {
            List<LoadedQuestInfo> marked = new List<LoadedQuestInfo>();
            if (questToKeepMarked != null && questToKeepMarked.ShouldBeTransferredToDB) marked.Add(questToKeepMarked);
            foreach (LoadedQuestInfo quest in _scanedQuestionnaires)
            {
                if (quest == questToKeepMarked || !quest.ShouldBeTransferredToDB) continue;
                if (FindQuestOfSameParticipant(marked, quest) != null) quest.ShouldBeTransferredToDB = false;
                else marked.Add(quest);
            }
            foreach (LoadedQuestInfo quest in _scanedQuestionnaires)
            {
                quest.SameParticipantQuestMarkedForTransfer = !quest.ShouldBeTransferredToDB && FindQuestOfSameParticipant(marked, quest) != null;
            }
        }

        protected static LoadedQuestInfo FindQuestOfSameParticipant(List<LoadedQuestInfo> quests, LoadedQuestInfo quest)
        {
            foreach (LoadedQuestInfo other in quests)
            {
                if (other != quest && other.LoadedParticipantInfo.RelatesToSameParticipant(quest.LoadedParticipantInfo)) return other;
            }
            return null;
        }

        /// <summary>
        /// The participant of a loaded questionnaire: found among the loaded participants by the ID
        /// read from the first page, or chosen by the user. When none is, a participant that exists
        /// only here carries the read ID as participants' IDs are kept (without leading zeros), so a
        /// participant created with that ID is found for it.
        /// </summary>
        public class LoadedParticipantInfo
        {
            protected string _idFromGrid;
            protected ParticipantInfosList<ParticipantInfoBasic> _allLoadedParticipants;
            protected ParticipantInfoBasic _participantInfo;

            public LoadedParticipantInfo(string idFromGrid, ParticipantInfosList<ParticipantInfoBasic> allLoadedParticipants)
            {
                _idFromGrid = idFromGrid ?? string.Empty;
                _allLoadedParticipants = allLoadedParticipants;
                FindParticipant();
            }

            /// <summary>The ID read from the grid ('?' for a digit not read).</summary>
            public string IdFromGrid { get { return _idFromGrid; } }
            public bool IdIsRead { get { return _idFromGrid.Length > 0 && _idFromGrid.IndexOf('?') < 0; } }
            public bool ParticipantDoesNotExistInDB { get; protected set; }
            public string Id_Company { get { return _participantInfo.Id_Company; } }

            public ParticipantInfoBasic ParticipantInfo
            {
                get { return _participantInfo; }
                set
                {
                    _participantInfo = value;
                    ParticipantDoesNotExistInDB = false;
                }
            }

            /// <summary>
            /// Looks the participant up again (the loaded participants changed), unless the one found
            /// or chosen is still among them.
            /// </summary>
            public void FindParticipant()
            {
                if (_participantInfo != null && !ParticipantDoesNotExistInDB &&
                    (_allLoadedParticipants == null || _allLoadedParticipants.Contains(_participantInfo))) return;

                IList<ParticipantInfoBasic> found = null;
                int ind;
                if (IdIsRead && _allLoadedParticipants != null)
                {
                    found = _allLoadedParticipants.FindParticipantInfosWithId(_idFromGrid, out ind);
                    if (found.Count == 0)
                    {
                        // The grid has a circle for every digit; the ID may be kept without leading zeros.
                        found = _allLoadedParticipants.FindParticipantInfosWithId(_idFromGrid.TrimStart('0'), out ind);
                    }
                }
                if (found != null && found.Count > 0)
                {
                    ParticipantInfo = found[0];
                }
                else
                {
                    _participantInfo = new ParticipantInfoBasic(_idFromGrid.TrimStart('0'));
                    ParticipantDoesNotExistInDB = true;
                }
            }

            public bool RelatesToSameParticipant(LoadedParticipantInfo other)
            {
                return ReferenceEquals(_participantInfo, other._participantInfo) ||
                    string.Equals(Id_Company, other.Id_Company, StringComparison.OrdinalIgnoreCase);
            }

            /// <summary>
            /// The loaded participants whose ID matches the read one in every digit read, or in all but
            /// one (a mark may be misread); a participant the user chose comes first. selectedIndex is the
            /// assigned participant's place in the list, -1 while none is assigned (the user picks one).
            /// </summary>
            public IList<ParticipantInfoBasic> FindParticipantsWithSimilarId(out int selectedIndex)
            {
                List<ParticipantInfoBasic> similar = new List<ParticipantInfoBasic>();
                if (!ParticipantDoesNotExistInDB)
                {
                    similar.Add(_participantInfo);
                }
                if (_allLoadedParticipants != null && _idFromGrid.Length > 0)
                {
                    foreach (ParticipantInfoBasic participant in _allLoadedParticipants)
                    {
                        if (!similar.Contains(participant) && IdsDifferInAtMostOneDigit(_idFromGrid, participant.Id_Company))
                        {
                            similar.Add(participant);
                        }
                    }
                }
                selectedIndex = similar.IndexOf(_participantInfo);
                return similar;
            }

            protected static bool IdsDifferInAtMostOneDigit(string idFromGrid, string id)
            {
                if (string.IsNullOrEmpty(id) || id.Length > idFromGrid.Length) return false;
                id = id.PadLeft(idFromGrid.Length, '0');
                int differences = 0;
                for (int i = 0; i < id.Length; i++)
                {
                    if (idFromGrid[i] != '?' && idFromGrid[i] != id[i] && ++differences > 1) return false;
                }
                return true;
            }
        }

        /// <summary>
        /// A questionnaire made of the scanned pages from a first page to the page before the next
        /// first page.
        /// </summary>
        public class LoadedQuestInfo
        {
            public enum QuestTransferedToMainDB_Status
            {
                NoStatus,
                Transferred,
                FailedToTransfer,
                SimilarParticpantExistsInTargetSurvey,
            }

            protected QuestionnairesLoader _questsLoader;
            protected List<LoadedPageInfo> _questPageInfos;
            protected bool _shouldBeTransferredToDB;
            protected QuestTransferedToMainDB_Status _questTransferedToMainDB;

            public LoadedQuestInfo(QuestionnairesLoader questsLoader, int questInd, List<LoadedPageInfo> questPageInfos, LoadedQuestInfo sameQuestBefore)
            {
                _questsLoader = questsLoader;
                QuestInd = questInd;
                _questPageInfos = questPageInfos;
                QuestIdUsedWhenTransferring = -1;
                if (sameQuestBefore != null)
                {
                    Id = sameQuestBefore.Id;
                    _shouldBeTransferredToDB = sameQuestBefore._shouldBeTransferredToDB;
                    _questTransferedToMainDB = sameQuestBefore._questTransferedToMainDB;
                }
                else
                {
                    Id = HelperFunctions.GenerateID();
                    _shouldBeTransferredToDB = true;
                }
            }

            public long Id { get; protected set; }
            /// <summary>The questionnaire's row in the list of loaded questionnaires.</summary>
            public int QuestInd { get; protected set; }
            public List<LoadedPageInfo> QuestPageInfos { get { return _questPageInfos; } }
            public LoadedParticipantInfo LoadedParticipantInfo { get { return _questPageInfos[0].LoadedParticipantInfo; } }
            public string ParticipantID { get { return LoadedParticipantInfo.Id_Company; } }
            public string PageNumbersInPDF
            {
                get { return string.Format("{0}-{1}", _questPageInfos[0].PageOrderInListOfAllPages + 1, _questPageInfos[_questPageInfos.Count - 1].PageOrderInListOfAllPages + 1); }
            }
            /// <summary>Another questionnaire of the same participant stays marked for transfer.</summary>
            public bool SameParticipantQuestMarkedForTransfer { get; set; }
            /// <summary>The Id of the survey's questionnaire this one replaces, -1 for a new one.</summary>
            public long QuestIdUsedWhenTransferring { get; set; }

            /// <summary>
            /// Every page of the questionnaire is there, in order, and read (or filled in by the user),
            /// and the participant is in the database.
            /// </summary>
            public bool QuestCanBeTransferredToDB
            {
                get { return GetQuestionnaireReadProblem() == null; }
            }

            /// <summary>
            /// Marked for transfer (the check box of the questionnaires' list); only a questionnaire
            /// that can be transferred is.
            /// </summary>
            public bool ShouldBeTransferredToDB
            {
                get { return _shouldBeTransferredToDB && QuestCanBeTransferredToDB; }
                set
                {
                    _shouldBeTransferredToDB = value;
                    if (ShouldBeTransferredToDB && _questsLoader != null)
                    {
                        _questsLoader.SetStatusesForQuestWithSimilarIdMarkedForTransfer(this);
                    }
                }
            }

            public QuestTransferedToMainDB_Status QuestTransferedToMainDB
            {
                get { return _questTransferedToMainDB; }
                set
                {
                    _questTransferedToMainDB = value;
                    if (_questsLoader != null && _questsLoader._questsLoaderUser != null)
                    {
                        _questsLoader._questsLoaderUser.OnLoadedQuestionnaireTransferredStatusChanged(this);
                    }
                }
            }

            public Image QuestReadStatusImage
            {
                get { return QuestCanBeTransferredToDB ? LoadedPageInfo._imageStatusOk : LoadedPageInfo._imageStatusError; }
            }

            /// <summary>
            /// The answers of all pages, page after page; a page whose rows were not read (one whose
            /// selections the user makes) answers none of its rows, so the next pages keep their rows.
            /// </summary>
            public List<int> GetAnswers()
            {
                List<int> answers = new List<int>();
                foreach (LoadedPageInfo page in _questPageInfos)
                {
                    answers.AddRange(page.Answers ?? System.Linq.Enumerable.Repeat(-1, NumOfAnswerRowsOnPage(page.AssignedPageNum)));
                }
                return answers;
            }

            /// <summary>
            /// The read questionnaire on the questionnaire schema, which it stays mapped to: the answer
            /// rows, page after page, answer the schema's yes/no questions in order (the first circle
            /// Yes, the second No); the other questions stay empty.
            /// </summary>
            public CYLADOR.Intervention.Questionnaires.IntervQuestionnaire CreateIntervQuestionnaire(long questId)
            {
                CYLADOR.Intervention.Questionnaires.IntervQuestionnaireSchema schema =
                    CYLADOR.Intervention.Questionnaires.IntervQuestionnaireSchema.DefaultIntervQuestSchema;
                CYLADOR.Intervention.Questionnaires.IntervQuestionnaire quest =
                    new CYLADOR.Intervention.Questionnaires.IntervQuestionnaire(questId, LoadedParticipantInfo.ParticipantInfo);
                schema.MapToIntervPlanQuest(quest, true);
                List<int> answers = GetAnswers();
                int row = 0;
                schema.ProcessCategorySchemas_All((CYLADOR.Intervention.IntervPlanQuestCategorySchema categorySchema, ref bool stopProcessing, object[] parameters) =>
                {
                    if (categorySchema.ValueDataType == CYLADOR.Intervention.CustomDataTypes.YES_NO_COMBO_DATATYPE && row < answers.Count)
                    {
                        int answer = answers[row++];
                        if (answer == 0 || answer == 1)
                        {
                            categorySchema.IntervPlanQuestCategoryValue.ListItemValue =
                                CYLADOR.Intervention.CustomDataTypes.YES_NO_COMBO_DATATYPE.GetCustomListItemById(answer == 0 ? 1 : 0);
                        }
                    }
                }, true, null);
                return quest;
            }

            /// <summary>The participant's data changed: look the participant up again.</summary>
            public void OnParticipantDataChanged()
            {
                LoadedParticipantInfo.FindParticipant();
            }

            protected string GetQuestionnaireReadProblem()
            {
                if (_questPageInfos.Count != NumOfPagesInQuestionnaire)
                {
                    return string.Format("The questionnaire has {0} page(s) instead of {1}.", _questPageInfos.Count, NumOfPagesInQuestionnaire);
                }
                for (int i = 0; i < _questPageInfos.Count; i++)
                {
                    LoadedPageInfo page = _questPageInfos[i];
                    if (page.AssignedPageNum != i + 1)
                    {
                        return string.Format("Page {0} of the questionnaire is missing (page {1} of the PDF is used as page {2}).",
                            i + 1, page.PageOrderInListOfAllPages + 1, page.PageNumInQuestionnaireToStr);
                    }
                    if (page.ProcessedStatus != LoadedPageInfo.PageProcessedStatus.PageNumConsistentWithPrevPage &&
                        page.ProcessedStatus != LoadedPageInfo.PageProcessedStatus.UserIsResponsibleForPageSelections)
                    {
                        return string.Format("Page {0} (page {1} of the PDF): {2}", i + 1, page.PageOrderInListOfAllPages + 1,
                            page.GetPageProcessedStatusDescription());
                    }
                }
                if (LoadedParticipantInfo.ParticipantDoesNotExistInDB)
                {
                    return LoadedParticipantInfo.IdIsRead ?
                        string.Format("There is no participant with ID '{0}' in the database: select the participant.", LoadedParticipantInfo.IdFromGrid) :
                        string.Format("The participant ID could not be read ('{0}'): select the participant.", LoadedParticipantInfo.IdFromGrid);
                }
                return null;
            }

            public string GetQuestionnaireReadStatusDescription()
            {
                string problem = GetQuestionnaireReadProblem();
                if (problem != null) return problem;
                if (SameParticipantQuestMarkedForTransfer)
                {
                    return "The questionnaire was read; another questionnaire of the same participant is marked for transfer.";
                }
                return "The questionnaire was read and can be transferred.";
            }

            public string GetQuestionnaireTransferedStatusDescription()
            {
                switch (_questTransferedToMainDB)
                {
                    case QuestTransferedToMainDB_Status.Transferred:
                        return "The questionnaire was transferred to the survey.";
                    case QuestTransferedToMainDB_Status.FailedToTransfer:
                        return "The questionnaire could not be transferred to the survey.";
                    case QuestTransferedToMainDB_Status.SimilarParticpantExistsInTargetSurvey:
                        return "The survey already has a questionnaire of this participant, and it was kept.";
                    default:
                        return "The questionnaire has not been transferred.";
                }
            }
        }

        #endregion
    }
}
