/*
 * Pairs a font from a FontsFactory with a solid brush of a given colour, so that text can be drawn
 * with both together.
 */
using System.Drawing;

using Base_Lib.Styles;

namespace Base_Lib.Styles
{
    public class FontInfo
    {
        #region Class' Data And Properties
	    protected Font                      _fontOfFontInfo;
	    protected SolidBrush                _brushOfFontInfo;
        #endregion Class' Data And Properties

        #region Constructors
        /// <summary>
        /// The font comes from the factory by size and style. The brush is created here for each
        /// instance, so two FontInfo objects never share a brush.
        /// </summary>
        public FontInfo(FontsFactory fontsFactory, Color fontColor, int fontSize, FontStyle fontStyle)
        {
            _fontOfFontInfo = fontsFactory.GetFont(fontSize, fontStyle);
            _brushOfFontInfo = new SolidBrush(fontColor);
        }
        #endregion Constructors

        #region Properties
        public Font FontOfFontInfo
        {
            get
            {
                return _fontOfFontInfo;
            }
        }
        public SolidBrush BrushOfFontInfo
        {
            get
            {
                return _brushOfFontInfo;
            }
        }
        #endregion Properties
    }
}
