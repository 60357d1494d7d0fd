/*
 * Shows a page bitmap in a picture box that stretches the image to whatever bounds it is given, so
 * zooming resizes the box and never the bitmap. Setting the page, the zoom or the alignment and
 * fit mode, and resizing the control, all end in LayoutPage, which recomputes the box's size and
 * position. Setting LoadedPageInfo disposes the previous bitmap before loading the next one from
 * the page's file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Base_Lib;
using CYLADOR.QuestionnaireLoading.BOL;

namespace CYLADOR.QuestionnaireLoading.Forms
{
    /// <summary>
    /// Shows the image of a scanned questionnaire page, scaled by the zoom factor the user chose, and
    /// scrolls when it is larger than the control.
    /// </summary>
    public class QuestPageControl : UserControl
    {
        public enum PagePictureBoxAlignment { Left, Right }

        protected PictureBox _pagePictureBox = new PictureBox();
        protected PagePictureBoxAlignment _alignment = PagePictureBoxAlignment.Left;
        protected bool _fitToControlWidth;
        protected float _userSelectedZoomFactor = 1.0F;
        protected QuestionnairesLoader.LoadedPageInfo _loadedPageInfo;

        public QuestPageControl()
        {
            AutoScroll = true;
            _pagePictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            Controls.Add(_pagePictureBox);
        }

        /// <summary>
        /// With fitToControlWidth the page is scaled to the control's width and the zoom factor is not used.
        /// </summary>
        public void InitQuestPageControl(PagePictureBoxAlignment alignment, bool fitToControlWidth)
        {
            _alignment = alignment;
            _fitToControlWidth = fitToControlWidth;
            LayoutPage();
        }

        public QuestionnairesLoader.LoadedPageInfo LoadedPageInfo
        {
            get { return _loadedPageInfo; }
            set
            {
                _loadedPageInfo = value;
                Image oldImage = _pagePictureBox.Image;
                _pagePictureBox.Image = null;
                // The old bitmap is disposed only after the box has been detached from it, so the
                // box is never left holding a disposed image.
                if (oldImage != null) oldImage.Dispose();
                if (_loadedPageInfo != null)
                {
                    // An unreadable page file shows no image instead of throwing from the setter;
                    // LayoutPage then shrinks the box to empty.
                    try
                    {
                        _pagePictureBox.Image = HelperFunctions.GetImageFromFile(
                            _loadedPageInfo.GetQuestPageBitmapItemPath(QuestionnairesLoader.LoadedPageInfo.QuestPageBitmapItem.Page));
                    }
                    catch
                    {
                        _pagePictureBox.Image = null;
                    }
                }
                LayoutPage();
            }
        }

        public float UserSelectedZoomFactor
        {
            get { return _userSelectedZoomFactor; }
            set
            {
                _userSelectedZoomFactor = value;
                LayoutPage();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutPage();
        }

        protected void LayoutPage()
        {
            Image image = _pagePictureBox.Image;
            if (image == null)
            {
                _pagePictureBox.Size = Size.Empty;
                return;
            }

            // Fitting reserves room for the vertical scroll bar, so a tall page does not also
            // overflow horizontally: client width 1017, scroll bar 17 and image width 2000 give
            // zoom 0.5 and a 1000-pixel-wide page.
            float zoom = _fitToControlWidth ?
                (ClientSize.Width - SystemInformation.VerticalScrollBarWidth) / (float)image.Width : _userSelectedZoomFactor;
            Size size = new Size((int)(image.Width * zoom), (int)(image.Height * zoom));
            // When the page is wider than the client area, Math.Max keeps x at 0, so right
            // alignment never pushes the left edge out of reach.
            int x = (_alignment == PagePictureBoxAlignment.Right) ? Math.Max(0, ClientSize.Width - size.Width) : 0;
            // AutoScrollPosition is negative once scrolled, and adding it keeps the box in place
            // within the scrolled content, whose scroll range AutoScroll takes from these bounds.
            _pagePictureBox.Bounds = new Rectangle(new Point(x + AutoScrollPosition.X, AutoScrollPosition.Y), size);
        }
    }
}
