/*
 * A button whose font and text colour always come from ErrorMessagesStyle. The overrides have only
 * getters, so values set through the inherited setters are ignored when read.
 */
using System.Windows.Forms;
using System.Drawing;

using Base_Lib.Styles;
using static Base_Lib.Styles.ControlStyles;


namespace Base_Lib.UserControls
{
    public class NorvovikButtonErrorMessages : Base_Lib.UserControls.NorvovikButton
    {
        public NorvovikButtonErrorMessages()
        {
        }

   		public override Font Font
		{
			get 
			{   
				return ErrorMessagesStyle.Font;
			}
		}

		public override System.Drawing.Color ForeColor
		{
			get 
			{ 
				return ErrorMessagesStyle.ForegroundColor;
			}
		}

        /// <summary>
        /// 70 by 30 is the size a new button gets when no size is given.
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                return new Size(70,30);
            }
        }
   }
}
