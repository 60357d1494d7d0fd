/*
 * Lays out and paginates reports over the PrintDocument print cycle, both for a printer and,
 * through PrintToImages, onto bitmaps. OnBeginPrint sets the page index to 0. Each OnPrintPage
 * then measures the header and footer to fix the rectangle left for content. On the first page it
 * asks the subclass for the page count, then draws either the summary page or DrawPage, sets
 * HasMorePages, redraws the footer and advances the index. SpirolaPrintPageEventArgs hands the
 * subclass the page as a PrinterGraphics wrapper, its margin bounds and its index.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

using Base_Lib;
using Base_Lib.Drawing;
using Base_Lib.Printing;

#endregion

namespace CYLADOR.Printing
{
    public abstract class SpirolaPrintDocument : PrintDocument
    {
        #region Members
        /// <summary>
        /// Supplies the print controller and the printer and page settings, and its PageSettings
        /// are handed out again for every page in OnQueryPageSettings.
        /// </summary>
        protected SPIROLA_Lib.Printing.PrintManager _spirolaPrintManager;
        /// <summary>
        /// Set once per job on the first page; while it is 0 the footer shows only the page number
        /// without a total.
        /// </summary>
        protected int _numOfPages;

        /// <summary>
        /// Only valid while OnPrintPage runs: it is created at the start and set to null at the
        /// end, and DrawPageFooter draws through it.
        /// </summary>
        protected SpirolaPrintPageEventArgs _printPageEventArgs_CurrPage;
        protected bool _drawPageNumbers = true;

        /// <summary>
        /// One instance reused for every page; its fields are rewritten from the margin bounds in
        /// each OnPrintPage.
        /// </summary>
        protected Rectangle _rectangleWithinWhichToPrint = new Rectangle();
        protected RectangleF _tempRectangle_1 = (RectangleF)new Rectangle();
        protected RectangleF _tempRectangle_2 = (RectangleF)new Rectangle();
        /// <summary>
        /// Stays -1 until OnBeginPrint sets it to 0, and OnPrintPage advances it after each page.
        /// </summary>
        protected int _currPageInd = -1;
        protected StringFormat _tempStringFormat = new StringFormat();

        // The fonts the reports are printed with
        protected Font _reportTitle1_Font = ObjectPools.Fonts.GetFont(14, FontStyle.Bold);
        protected Font _reportLabels_Font = ObjectPools.Fonts.GetFont(10, FontStyle.Bold);
        protected Font _reportText_Font = ObjectPools.Fonts.GetFont(10, FontStyle.Regular);
        protected Font _reportTableColTitles_Font = ObjectPools.Fonts.GetFont(9, FontStyle.Bold);
        protected Font _reportTableCells_Font = ObjectPools.Fonts.GetFont(9, FontStyle.Regular);
        #endregion Members


        #region Constructor & Destructor
        public SpirolaPrintDocument(SPIROLA_Lib.Printing.PrintManager spirolaPrintManager)
        {
            _spirolaPrintManager = spirolaPrintManager;

            //I know that the SpirolaPrintManager class implements the PrintContoller interface.
            PrintController = spirolaPrintManager;

            PrinterSettings = spirolaPrintManager.PrinterSettings;
            DefaultPageSettings = spirolaPrintManager.PageSettings;
        }
        #endregion Constructor & Destructor


        #region Methods: Public
        public virtual void Reset()
        {
        }

        /// <summary>
        /// Runs the print job onto images instead of a printer: each page is drawn on a white bitmap of
        /// the page bounds (print units, hundredths of an inch) within the margin bounds.
        /// </summary>
        public List<Bitmap> PrintToImages(Rectangle pageBounds, Rectangle marginBounds)
        {
            List<Bitmap> pages = new List<Bitmap>();
            OnBeginPrint(new PrintEventArgs());
            PrintPageEventArgs e;
            do
            {
                // The page bounds numbers become the bitmap's size in pixels.
                Bitmap page = new Bitmap(pageBounds.Width, pageBounds.Height);
                pages.Add(page);
                using (Graphics graphics = Graphics.FromImage(page))
                {
                    graphics.Clear(Color.White);
                    e = new PrintPageEventArgs(graphics, marginBounds, pageBounds, DefaultPageSettings);
                    // The loop always renders at least one page and stops on the HasMorePages
                    // value that OnPrintPage sets.
                    OnPrintPage(e);
                }
            } while (e.HasMorePages);
            OnEndPrint(new PrintEventArgs());
            return pages;
        }
        #endregion Methods: Public


        #region Methods: Protected
        protected abstract int InitializeNumOfPages(Rectangle rectangleWithinWhichToPrint);
        /// <summary>
        /// Compares the index of the page just drawn, because OnPrintPage reads this before
        /// incrementing; with 3 pages, index 2 gives 2 &lt; 2, false. A count of 0 ends the job
        /// after one page.
        /// </summary>
        protected virtual bool HasMorePages
        {
            get
            {
                return _currPageInd < _numOfPages - 1;
            }
        }

        protected abstract void DrawPage(SpirolaPrintPageEventArgs e);

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            _currPageInd = 0;
        }

        protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
        {
            base.OnQueryPageSettings(e);
            PageSettings pageSettings = _spirolaPrintManager.PageSettings;
            e.PageSettings = pageSettings;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);

            _printPageEventArgs_CurrPage = new SpirolaPrintPageEventArgs(e, _currPageInd);

            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;

            #region Determine the rectangle within which to print
            // Header and footer are drawn first only to learn their heights, which set the content
            // rectangle below.
            int pageHeaderHeight = 0; DrawPageHeader(out pageHeaderHeight);
            int pageFooterHeight = 0; DrawPageFooter(out pageFooterHeight);

            // A 2-unit inset on each side: margin X=100 and Right=750 give X=102 and Width=646.
            _rectangleWithinWhichToPrint.X = e.MarginBounds.X + 2;
            _rectangleWithinWhichToPrint.Width = e.MarginBounds.Right - _rectangleWithinWhichToPrint.X - 2;

            _rectangleWithinWhichToPrint.Y = e.MarginBounds.Y;
            // Without a header the top inset is 2; with one it is the header height plus a 5-unit
            // gap.
            if (pageHeaderHeight == 0)
                _rectangleWithinWhichToPrint.Y += 2;
            else
                _rectangleWithinWhichToPrint.Y += pageHeaderHeight + 5;
            // Margin Y=100 and Bottom=1000 with no header and a 21-unit footer give Y=102 and
            // Height=1000-102-21-2=875.
            _rectangleWithinWhichToPrint.Height = e.MarginBounds.Bottom - _rectangleWithinWhichToPrint.Y - pageFooterHeight - 2;

            #endregion Determine the rectangle within which to print


            #region Core
            // The count is taken once per job, from the rectangle of the first page.
            if (_currPageInd == 0)
                _numOfPages = this.InitializeNumOfPages(_rectangleWithinWhichToPrint);

            if (IsCurrPageASummaryPage)
                DrawSummaryPage();
            else
                DrawPage(_printPageEventArgs_CurrPage);
            #endregion Core


            #region Make RE-Determinations After Drawing
            // Set before the index is incremented, so HasMorePages sees the page just drawn.
            e.HasMorePages = HasMorePages;

            // Drawn again after the page so the footer text reflects the page count set on the
            // first page.
            DrawPageFooter(out pageFooterHeight);

            _currPageInd++;
            #endregion Make RE-Determinations After Drawing


            _printPageEventArgs_CurrPage = null;
        }

        protected virtual void DrawPageHeader(out int pageHeaderHeight)
        {
            pageHeaderHeight = 0;
        }
        protected virtual void DrawPageFooter(out int pageFooterHeight)
        {
            pageFooterHeight = 0;
            if (_drawPageNumbers)
            {
                Font captionFont = null;
                int captionHeight = 0;

                // Index 0 of 3 pages gives "1/3"; with no count it gives "1".
                string pageNumText = _numOfPages > 0 ?
                    string.Format("{0}/{1}", _currPageInd + 1, _numOfPages) :
                    (_currPageInd + 1).ToString();

                captionFont = ObjectPools.Fonts.GetFont(10, FontStyle.Regular);
                // The height of one measured line is rounded up, so a line of 15.2 units gives 16
                // and a footer height of 21.
                captionHeight = (int)Math.Ceiling(_printPageEventArgs_CurrPage.Graphics.MeasureString("1", captionFont).Height);
                pageFooterHeight = captionHeight + 5;

                // Placed 80 units left of the right margin, with its top one text height above the
                // bottom margin.
                _printPageEventArgs_CurrPage.Graphics.DrawString(pageNumText, captionFont, DrawingObjects.BlackBrush,
                    _printPageEventArgs_CurrPage.MarginBounds.Right - 80,
                    _printPageEventArgs_CurrPage.MarginBounds.Bottom - captionHeight);
            }
        }

        /// <summary>
        /// Hook drawn instead of DrawPage on a summary page; by default it draws nothing.
        /// </summary>
        protected virtual void DrawSummaryPage()
        {
        }

        protected virtual bool HasSummaryPage
        {
            get
            {
                return false;
            }
        }
        protected bool IsCurrPageASummaryPage
        {
            get
            {
                // Only the first page can be the summary page, and only when HasSummaryPage is
                // overridden to return true.
                return _currPageInd == 0 && HasSummaryPage;
            }
        }

        protected override void OnEndPrint(PrintEventArgs e)
        {
            base.OnEndPrint(e);
        }
        #endregion Methods: Protected
    }

    /// <summary>
    /// The page being printed, as the print documents draw it: through NorvovikGraphics over the
    /// page's Graphics.
    /// </summary>
    public class SpirolaPrintPageEventArgs
    {
        protected PrintPageEventArgs _printPageEventArgs;
        protected NorvovikGraphics _graphics;
        protected int _pageInd;

        public SpirolaPrintPageEventArgs(PrintPageEventArgs printPageEventArgs, int pageInd)
        {
            _printPageEventArgs = printPageEventArgs;
            // Drawing goes through a PrinterGraphics wrapper around the page's Graphics, which is
            // exposed as NorvovikGraphics.
            _graphics = new PrinterGraphics(printPageEventArgs.Graphics);
            _pageInd = pageInd;
        }

        public NorvovikGraphics Graphics
        {
            get { return _graphics; }
        }

        public Rectangle MarginBounds
        {
            get { return _printPageEventArgs.MarginBounds; }
        }

        public int PageInd
        {
            get { return _pageInd; }
        }
    }
}
