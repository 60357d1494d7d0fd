/*
 * Defines the base for PDF page processors: a subclass opens a file, reports its page count and
 * renders pages into PDFPageInfo objects. InitPDFFile closes any current file first, then stores
 * the path and DPI, then calls the subclass's InitPDFFile_Abstr, so subclasses read
 * _currPdfFilePath and _dpi already set. PDFPageInfo holds one page bitmap together with a
 * Graphics created on it. Swapping the bitmap through its setter keeps the two paired.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;


namespace Base_Lib.PDFProcessing
{
    public abstract class PDFPageProcessorAbstr
    {
        public class PDFPageInfo : IDisposable
        {
            public PDFPageInfo()
                : this(-1, null)
            { }

            /// <summary>
            /// The parameterless constructor uses -1 as the page index and no bitmap.
            /// </summary>
            public PDFPageInfo(int currPageInd, Bitmap bitmap_CurrPage)
            {
                _currPageInd = currPageInd;
                this.Bitmap_CurrPage = bitmap_CurrPage;
            }

            protected int _currPageInd;
            public int CurrPageInd
            {
                get { return _currPageInd; }
                set { _currPageInd = value; }
            }



            protected Bitmap _bitmap_CurrPage = null;

            public Bitmap Bitmap_CurrPage
            {
                get { return _bitmap_CurrPage; }
                // Assigning the same bitmap again is ignored. A new non-null bitmap gets a fresh
                // high-quality Graphics, but the previous Graphics is not disposed here. Assigning
                // null disposes the current Graphics.
                set
                {
                    if (value == _bitmap_CurrPage)
                    {
                        return;
                    }
                    _bitmap_CurrPage = value;

                    Graphics graphics_CurrPage = null;
                    if (_bitmap_CurrPage != null)
                    {
                        graphics_CurrPage = Graphics.FromImage(_bitmap_CurrPage);
                        graphics_CurrPage.CompositingQuality = CompositingQuality.HighQuality;
                        graphics_CurrPage.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        graphics_CurrPage.SmoothingMode = SmoothingMode.HighQuality;
                    }
                    else if(_graphics_CurrPage != null)
                    {
                        _graphics_CurrPage.Dispose();
                    }
                    _graphics_CurrPage = graphics_CurrPage;
                }
            }



            protected Graphics _graphics_CurrPage = null;

            public Graphics Graphics_CurrPage
            {
                get { return _graphics_CurrPage; }
            }



            /// <summary>
            /// Rotates the page by angle degrees about its centre into a new bitmap of the same
            /// size, so corners that leave the area are cut off. The old bitmap and Graphics are
            /// disposed afterwards. When a path is given, the result is also saved there as a BMP.
            /// </summary>
            public void RotatePage(float angle, string rotatedImageFilePath)
            {
                Bitmap oldBitmap = this.Bitmap_CurrPage;
                Graphics oldGraphics = this.Graphics_CurrPage;
                // Without a page bitmap there is nothing to rotate.
                if (oldBitmap == null) return;

                this.Bitmap_CurrPage = new Bitmap(oldBitmap.Width, oldBitmap.Height, oldBitmap.PixelFormat);

                // Integer division happens before the float conversion, so a width of 101 gives a
                // centre of 50, not 50.5.
                float centerX = this.Bitmap_CurrPage.Width / 2;
                float centerY = this.Bitmap_CurrPage.Height / 2;
                Rectangle imageArea = new Rectangle(0, 0, this.Bitmap_CurrPage.Width, this.Bitmap_CurrPage.Height);

                // Translate, rotate, translate back: this makes the rotation pivot on the centre
                // instead of the top-left origin.
                this.Graphics_CurrPage.TranslateTransform(centerX, centerY);
                this.Graphics_CurrPage.RotateTransform(angle);
                this.Graphics_CurrPage.TranslateTransform(-centerX, -centerY);

                this.Graphics_CurrPage.DrawImage(oldBitmap, imageArea, imageArea, GraphicsUnit.Pixel);
                // The old Graphics must be disposed here because the setter above replaced it
                // without disposing it.
                oldBitmap.Dispose();
                if (oldGraphics != null)
                {
                    oldGraphics.Dispose();
                }

                if (rotatedImageFilePath != null)
                {
                    this.Bitmap_CurrPage.Save(rotatedImageFilePath, ImageFormat.Bmp);
                }
            }

            void IDisposable.Dispose()
            {
                // Setting the bitmap to null through the setter also disposes its Graphics and
                // clears the field.
                if (this.Bitmap_CurrPage != null)
                {
                    this.Bitmap_CurrPage.Dispose();
                    this.Bitmap_CurrPage = null;
                }
                if (this.Graphics_CurrPage != null)
                {
                    this.Graphics_CurrPage.Dispose();
                    this._graphics_CurrPage = null;
                }
            }

            public void Dispose()
            {
                ((IDisposable)this).Dispose();
            }
        }

        public abstract int NumOfPdfFilePages { get; }

        protected string _currPdfFilePath;
        public string CurrPdfFilePath
        {
            get { return _currPdfFilePath; }
        }

        /// <summary>
        /// True only when the subclass reports at least one page.
        /// </summary>
        public bool DocumentWasLoaded
        {
            get { return this.NumOfPdfFilePages > 0; }
        }
        


        protected PDFPageProcessorAbstr()
        {
        }
        


        protected int _dpi = 100;

        /// <summary>
        /// The current file is closed before the new path and DPI are stored, then the subclass
        /// loads the file.
        /// </summary>
        public void InitPDFFile(string pdfFilePath, int dpi)
        {
            this.CloseCurrPDFFile();

            _dpi = dpi;
            _currPdfFilePath = pdfFilePath;
            this.InitPDFFile_Abstr();
        }

        protected abstract void InitPDFFile_Abstr();
        public abstract void CloseCurrPDFFile();
        public abstract PDFPageInfo GetPDFPageInfo(int pageInd);
    }
}
