/*
 * A button whose font, background and foreground colours always come from the shared ButtonsStyle.
 * Its flat style is pinned to System and its visual-style back colour to false, and the setters
 * for these two pinned properties discard their value.
 */
using System.Windows.Forms;
using static Base_Lib.Styles.ControlStyles;
using System.ComponentModel;
using System.Drawing;
namespace Base_Lib.UserControls
{
    public class NorvovikButton : Button
    {
        public NorvovikButton()
        {
        }

        // using 'ReadOnly' attribute causes VS desginer to complain 
        // if the below paramter is being set (according to 'System.ComponentModel').
        [ReadOnly(true)]
        public override Font Font
        {
            get
            {
                return ButtonsStyle.Font;
            }
        }

        public override Color BackColor
        {
            get
            {
                return ButtonsStyle.BackgroundColor;
            }
        }

        public override Color ForeColor
        {
            get
            {
                return ButtonsStyle.ForegroundColor;
            }
        }

        [ReadOnly(true)]
        public bool UseVisualStyleBackColor
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        [DefaultValue(FlatStyle.System)]
        public new FlatStyle FlatStyle
        {
            get
            {
                return FlatStyle.System;
            }
            set
            {                
            }
        }

        protected static Size _defaultSize = new Size(80, 35); 

        /// <summary>
        /// This is the size a new button gets before any explicit size is set: 70 by 30.
        /// </summary>
        protected override System.Drawing.Size DefaultSize
        {
            get
            {
                return new Size(70, 30);
            }
        }
    }
}
