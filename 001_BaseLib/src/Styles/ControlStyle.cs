/*
 * Bundles a font and a foreground colour, plus an optional background colour, all fixed at
 * construction and exposed through getters only. With the two-argument constructor the background
 * stays default(Color), which is Color.Empty; the Font reference is stored as given.
 */
using System.Drawing;

namespace Base_Lib.Styles
{
    public class ControlStyle
    {
        public ControlStyle(Font font, Color foregroundColor)
        {
            _font = font;
            _foregroundColor = foregroundColor;
        }
        public ControlStyle(Font font, Color foregroundColor, Color backgroundColor) : this(font, foregroundColor)
        {
            _backgrounColor = backgroundColor;
        }

        public Font Font
        {
            get { return _font; }
        }

        public Color ForegroundColor
        {
            get { return _foregroundColor; }
        }

        public Color BackgroundColor
        {
            get
            {
                return _backgrounColor;
            }
        }

        protected Font _font;
        protected Color _foregroundColor;
        protected Color _backgrounColor;
    }
}
