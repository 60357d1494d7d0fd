/*
 * Bundles a font with foreground and background colors for a control, exposed read-only through
 * get-only properties over protected fields that only constructors or subclasses set.
 */
using System.Drawing;

namespace CYLADOR.Styles
{
    public class ControlStyle
    {
        protected Font _font;
        protected Color _foregroundColor;
        protected Color _backgrounColor;

        public ControlStyle(Font font, Color foregroundColor)
        {
            _font = font;
            _foregroundColor = foregroundColor;
        }

        /// <summary>
        /// Chains to the two-argument constructor first, then adds the background color.
        /// </summary>
        public ControlStyle(Font font, Color foregroundColor, Color backgroundColor) 
            : this (font, foregroundColor)
        {
            _backgrounColor = backgroundColor;
        }

        public Font Font
        {
            get
            {
                return _font;
            }
        }

        public Color ForegroundColor
        {
            get
            {
                return _foregroundColor;
            }
        }

        /// <summary>
        /// After the two-argument constructor this returns default(Color), i.e. Color.Empty, whose
        /// IsEmpty shows no background was given.
        /// </summary>
        public Color BackgroundColor
        {
            get
            {
                return _backgrounColor;
            }
        }
    }
}
