/*
 * Renders PDF pages to bitmaps through SolidFramework. InitPDFFile_Abstr opens the document at the
 * inherited _currPdfFilePath and flattens its page tree into _pdfPages. GetPDFPageInfo then
 * renders one page at a time at the inherited _dpi, and CloseCurrPDFFile releases the document and
 * the last rendered page.
 */
using System;
using System.Collections.Generic;
using System.IO;

using CYLADOR;
using CYLADOR.SpirolaSettings;
using CYLADOR.HelperForms;

using Base_Lib;
using Base_Lib.PDFProcessing;
using Base_Lib.UserControls;

namespace CYLADOR.QuestionnaireLoading.BOL
{
    public class PDFPageProcessorGenerator
    {
        public static PDFPageProcessorAbstr CreatePDFPageProcessor()
        {
            return new PDFPageProcessor_SolidFramework();
        }

        protected class PDFPageProcessor_SolidFramework : PDFPageProcessorAbstr
        {
            /// <summary>
            /// The one page info this processor has handed out. It is disposed whenever another
            /// page is requested or the file is closed, so callers must not keep using an earlier
            /// PDFPageInfo.
            /// </summary>
            protected PDFPageInfo _currPageInfo = null;
            protected SolidFramework.Pdf.PdfDocument _pdfDocument = null;
            protected List<SolidFramework.Pdf.Plumbing.PdfPage> _pdfPages = null;

            public override int NumOfPdfFilePages
            {
                // Reports 0 before a file is opened and after CloseCurrPDFFile, because _pdfPages
                // is null then.
                get { return (_pdfPages == null) ? 0 : _pdfPages.Count; }
            }

            protected override void InitPDFFile_Abstr()
            {
                _pdfDocument = new SolidFramework.Pdf.PdfDocument(_currPdfFilePath);
                _pdfDocument.Open();

                // PageCount only sizes the list up front; the pages themselves come from walking
                // the tree below.
                _pdfPages = new List<SolidFramework.Pdf.Plumbing.PdfPage>(_pdfDocument.Catalog.Pages.PageCount);

                SolidFramework.Pdf.Catalog catalog = (SolidFramework.Pdf.Catalog)SolidFramework.Pdf.Catalog.Create(_pdfDocument);
                SolidFramework.Pdf.Plumbing.PdfPages pages = catalog.Pages;

                ProcessPages(ref pages, ref _pdfPages);
            }

            public override void CloseCurrPDFFile()
            {
                if (_currPageInfo != null)
                {
                    _currPageInfo.Dispose();
                    _currPageInfo = null;
                }

                if (_pdfDocument != null)
                {
                    // Errors while disposing the document are swallowed so the remaining fields
                    // are still reset.
                    try { _pdfDocument.Dispose(); }
                    catch { }

                    _pdfDocument = null;
                }

                _currPdfFilePath = null;
                _pdfPages = null;
            }

            public override PDFPageInfo GetPDFPageInfo(int pageInd)
            {
                // The previous page info is disposed before indexing, so even a call that throws
                // on an index outside 0 to NumOfPdfFilePages-1 leaves no page info current.
                if (_currPageInfo != null)
                {
                    _currPageInfo.Dispose();
                    _currPageInfo = null;
                }

                SolidFramework.Pdf.Plumbing.PdfPage pdfPage = _pdfPages[pageInd];
                System.Drawing.Bitmap bmp = pdfPage.DrawBitmap(_dpi);

                _currPageInfo = new PDFPageInfo(pageInd, bmp);
                return _currPageInfo;
            }

            #region PDF processing

            /// <summary>
            /// Walks the page tree depth first, resolving each kid from its indirect reference.
            /// Pages nodes are recursed into and Page leaves are appended, so listPages ends up in
            /// document order. Kids of any other type are skipped.
            /// </summary>
            private static void ProcessPages(ref SolidFramework.Pdf.Plumbing.PdfPages pages,
                ref List<SolidFramework.Pdf.Plumbing.PdfPage> listPages)
            {
                foreach (SolidFramework.Pdf.Plumbing.PdfItem pdfItem in pages.Kids)
                {
                    SolidFramework.Pdf.Plumbing.PdfDictionary obj =
                        (SolidFramework.Pdf.Plumbing.PdfDictionary)SolidFramework.Pdf.Plumbing.PdfItem.GetIndirectionItem(pdfItem);

                    if (obj.Type == "Pages")
                    {
                        SolidFramework.Pdf.Plumbing.PdfPages childPages = (SolidFramework.Pdf.Plumbing.PdfPages)obj;
                        ProcessPages(ref childPages, ref listPages);
                    }
                    else if (obj.Type == "Page")
                    {
                        SolidFramework.Pdf.Plumbing.PdfPage childPage = (SolidFramework.Pdf.Plumbing.PdfPage)obj;
                        listPages.Add(childPage);
                    }

                }
            }

            #endregion
        }
    }

}
