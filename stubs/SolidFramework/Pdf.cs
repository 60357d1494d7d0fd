// Stand-in for the SolidFramework PDF toolkit (a commercial library no registry serves). It holds only
// the members that 003's page renderer (QuestionnaireLoading/BOL/QuestionnaireLoading.BOL.cs) calls;
// reading and rendering the PDF is done by the NuGet package Docnet.Core (PDFium).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using Docnet.Core;
using Docnet.Core.Converters;
using Docnet.Core.Models;
using Docnet.Core.Readers;

using SolidFramework.Pdf.Plumbing;

namespace SolidFramework.Pdf
{
    /// <summary>
    /// A PDF file opened for reading. Its page tree is one Pages node whose kids are the leaf pages.
    /// </summary>
    public class PdfDocument : IDisposable
    {
        protected string _path;
        protected Catalog _catalog;
        protected IDocReader _reader;
        protected int _readerDpi = -1;

        public PdfDocument(string path)
        {
            _path = path;
        }

        public Catalog Catalog { get { return _catalog; } }

        public void Open()
        {
            int pageCount;
            using (IDocReader reader = DocLib.Instance.GetDocReader(_path, new PageDimensions(1.0)))
            {
                pageCount = reader.GetPageCount();
            }
            _catalog = new Catalog(this, pageCount);
        }

        /// <summary>
        /// Renders one page on a white background at the given resolution (PDF units are 1/72 inch).
        /// </summary>
        internal Bitmap DrawPage(int pageInd, int dpi)
        {
            if (_reader == null || _readerDpi != dpi)
            {
                if (_reader != null) _reader.Dispose();
                _reader = DocLib.Instance.GetDocReader(_path, new PageDimensions(dpi / 72.0));
                _readerDpi = dpi;
            }

            using (IPageReader pageReader = _reader.GetPageReader(pageInd))
            {
                int width = pageReader.GetPageWidth();
                int height = pageReader.GetPageHeight();
                byte[] bgra = pageReader.GetImage(new NaiveTransparencyRemover(255, 255, 255));

                Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                for (int row = 0; row < height; row++)
                {
                    Marshal.Copy(bgra, row * width * 4, data.Scan0 + row * data.Stride, width * 4);
                }
                bitmap.UnlockBits(data);
                bitmap.SetResolution(dpi, dpi);
                return bitmap;
            }
        }

        public void Dispose()
        {
            if (_reader != null)
            {
                _reader.Dispose();
                _reader = null;
            }
            _catalog = null;
        }
    }

    public class Catalog
    {
        protected PdfPages _pages;

        internal Catalog(PdfDocument document, int pageCount)
        {
            _pages = new PdfPages();
            for (int i = 0; i < pageCount; i++)
            {
                _pages.Kids.Add(new PdfPage(document, i));
            }
        }

        public PdfPages Pages { get { return _pages; } }

        public static Catalog Create(PdfDocument document)
        {
            return document.Catalog;
        }
    }
}

namespace SolidFramework.Pdf.Plumbing
{
    public class PdfItem
    {
        /// <summary>
        /// Items here are never indirect references, so the item itself is returned.
        /// </summary>
        public static PdfItem GetIndirectionItem(PdfItem item)
        {
            return item;
        }
    }

    public class PdfDictionary : PdfItem
    {
        protected string _type;

        protected PdfDictionary(string type)
        {
            _type = type;
        }

        public string Type { get { return _type; } }
    }

    public class PdfPages : PdfDictionary
    {
        protected List<PdfItem> _kids = new List<PdfItem>();

        public PdfPages() : base("Pages") { }

        public List<PdfItem> Kids { get { return _kids; } }

        public int PageCount { get { return _kids.Count; } }
    }

    public class PdfPage : PdfDictionary
    {
        protected PdfDocument _document;
        protected int _pageInd;

        internal PdfPage(PdfDocument document, int pageInd) : base("Page")
        {
            _document = document;
            _pageInd = pageInd;
        }

        public Bitmap DrawBitmap(int dpi)
        {
            return _document.DrawPage(_pageInd, dpi);
        }
    }
}
