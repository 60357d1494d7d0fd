/*
 * Makes a circular marker for a curve point by clearing the path and adding an ellipse inscribed
 * in the square at the given top-left corner, with width and height both equal to the side length.
 */
using System.Drawing.Drawing2D;

namespace Base_Lib.Charts
{
    public class RoundCurvePointPathGenerator : Curve.CurvePointPathGenerator
    {
        #region PROTECTED

        public override void InitCurvePointPath(GraphicsPath curvePointPath, float enclosingSquareLocation_X, float enclosingSquareLocation_Y, float enclosingSquareSedeLen)
        {
            curvePointPath.Reset();
            curvePointPath.AddEllipse(enclosingSquareLocation_X, enclosingSquareLocation_Y, enclosingSquareSedeLen, enclosingSquareSedeLen);
        }
        #endregion
    }
}
