/*
 * Makes a square marker for a curve point by clearing the path and adding a rectangle that covers
 * exactly the enclosing square, with its top-left corner at the given location.
 */
using System.Drawing.Drawing2D;
using System.Drawing;

namespace Base_Lib.Charts
{
    public class SquareCurvePointPathGenerator : Curve.CurvePointPathGenerator
    {
        #region PROTECTED

        public override void InitCurvePointPath(GraphicsPath curvePointPath, float enclosingSquareLocation_X, float enclosingSquareLocation_Y, float enclosingSquareSedeLen)
        {
            curvePointPath.Reset();
            curvePointPath.AddRectangle(new RectangleF(enclosingSquareLocation_X, enclosingSquareLocation_Y, enclosingSquareSedeLen, enclosingSquareSedeLen));
        }

        #endregion
    }
}
