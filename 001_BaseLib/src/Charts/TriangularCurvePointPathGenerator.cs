/*
 * Builds an upward-pointing triangular marker for a curve point inside a square given by its
 * top-left corner and side length, clearing the passed path before refilling it.
 */
using System.Drawing.Drawing2D;
using System.Drawing;

namespace Base_Lib.Charts
{
    public class TriangularCurvePointPathGenerator : Curve.CurvePointPathGenerator
    {
        #region PROTECTED
        public override void InitCurvePointPath(GraphicsPath curvePointPath, float enclosingSquareLocation_X, float enclosingSquareLocation_Y, float enclosingSquareSedeLen)
        {
            // This is the integer half of the truncated side: a side of 7 gives 3, so the apex
            // sits at x + 3 instead of x + 3.5.
            int edgeHalfSede = ((int) enclosingSquareSedeLen) >> 1;

            curvePointPath.Reset();
            // The points are the apex at top centre, the bottom-right corner, the bottom-left
            // corner, and the apex again so the outline closes.
            curvePointPath.AddLines(new PointF[4] { 
                                                new PointF(enclosingSquareLocation_X + edgeHalfSede,   enclosingSquareLocation_Y),                                              
                                                new PointF(enclosingSquareLocation_X + enclosingSquareSedeLen,   enclosingSquareLocation_Y + enclosingSquareSedeLen),
                                                new PointF(enclosingSquareLocation_X,   enclosingSquareLocation_Y + enclosingSquareSedeLen),
                                                new PointF(enclosingSquareLocation_X + edgeHalfSede,   enclosingSquareLocation_Y)
                                                });
        }
        #endregion
    }
}
