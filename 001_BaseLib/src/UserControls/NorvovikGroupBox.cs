/*
 * A group box whose font and caption colour are always read from GroupBoxStyle. The getter-only
 * overrides ignore any value that is set.
 */
using System.Windows.Forms;
using System.Drawing;

using Base_Lib.Styles;
using static Base_Lib.Styles.ControlStyles;

namespace Base_Lib.UserControls
{
    /// <summary>
    /// Default GroupBox Class
    /// </summary>
    public class NorvovikGroupBox : System.Windows.Forms.GroupBox
    {
		/// <summary>
		/// Class Constructor
		/// </summary>
        public NorvovikGroupBox() : base()
        {
        }
		public override Font Font 
		{
			get	
			{ 
				return GroupBoxStyle.Font;
			}
		}
		public override Color ForeColor 
		{
			get	
			{ 
				return GroupBoxStyle.ForegroundColor;
			}
		}
    }
}
