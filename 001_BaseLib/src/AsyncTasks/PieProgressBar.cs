using System.Windows.Forms;
using System.Drawing;

namespace Base_Lib.AsyncTasks
{
    /// <summary>
    /// A circle that fills in one wedge per call to UpdateProgress and starts over after
    /// _numOfSteps calls.
    /// </summary>
    public class PieProgressBar: Control
    {
        public PieProgressBar()
        {
        }

        protected int _numOfSteps = 8;
        protected int _currStepInd = 1;

        public override Size MinimumSize
        {
            get
            {
                return new Size(20,20);
            }
            // The setter is empty, so the minimum size is always 20 by 20.
            set // define setter to suppress VS warning "The default DesignerSerializationVisibility on a virtual property should be set to Hidden"
            {
            }
        }
               
        protected override void OnPaint(PaintEventArgs e)
        {
            //xPos, yPos, width and height:
            int xPos = 3;
            int yPos = 3;
            int width = this.Width - (xPos * 2);
            // The height is taken from Width, so the drawing is always a circle sized by the
            // control's width. The 3 pixel inset keeps the outline inside the control.
            int height = this.Width - (yPos * 2);
            //Angle percentage (depending on the number of steps and the current step):
            int anglePercentage = 360 / _numOfSteps * _currStepInd;
            //Drawing:
            e.Graphics.DrawEllipse(Pens.DarkBlue,xPos,yPos,width,height);
            // The start angle of 270 degrees is the top of the circle, and the sweep grows
            // clockwise. With 8 steps, step 3 gives 360 / 8 * 3 = 135 degrees. Integer division
            // drops the remainder when the step count does not divide 360 evenly.
            e.Graphics.FillPie(Brushes.DarkBlue, xPos, yPos, width, height, 270, anglePercentage);
        }

        public void UpdateProgress()
        {
            // Invalidate only queues a repaint. The step counter changes before painting happens,
            // so the paint shows the step after the increment.
            this.Invalidate();

            // The counter runs from 1 to _numOfSteps and then wraps to 1. That means the full
            // circle is drawn once per cycle and the empty state is never drawn.
            if(_currStepInd == _numOfSteps)
            {
                _currStepInd = 1;
            }
            else
            {
                _currStepInd++;
            }
        }
    }

}
