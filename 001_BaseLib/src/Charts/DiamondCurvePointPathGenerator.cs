/*
 * Builds a diamond-shaped marker outline for a curve point inside a square given by its top-left
 * corner and side length. The path is cleared and refilled on each call, so one GraphicsPath can
 * be reused for each point.
 */
using System.Drawing.Drawing2D;
using System.Drawing;

namespace Base_Lib.Charts
{
    public class DiamondCurvePointPathGenerator : Curve.CurvePointPathGenerator
    {
        #region PROTECTED
        public override void InitCurvePointPath(GraphicsPath curvePointPath, float enclosingSquareLocation_X, float enclosingSquareLocation_Y, float enclosingSquareSedeLen)
        {
            // The side is truncated to an integer before halving. For example, a side of 9.6
            // becomes 9, then 9 >> 1 = 4, so the top and bottom vertices sit at x + 4 rather than
            // x + 4.8.
            int edgeHalfSede = ((int) enclosingSquareSedeLen) >> 1;
            float xOffSet = 2;

            /// 'xOffset' is a x-offset needed for antialiasing of the DecreasingAreaUnderCurve.
            
            curvePointPath.Reset();
            // The points run top, right, bottom, left, then top again to close the outline. The
            // top and bottom vertices extend xOffSet beyond the square vertically.
            curvePointPath.AddLines(new PointF[] { 
                                                new PointF(enclosingSquareLocation_X + edgeHalfSede,   enclosingSquareLocation_Y - xOffSet),                                              
                                                new PointF(enclosingSquareLocation_X + enclosingSquareSedeLen,   enclosingSquareLocation_Y + edgeHalfSede),
                                                new PointF(enclosingSquareLocation_X + edgeHalfSede,    enclosingSquareLocation_Y + enclosingSquareSedeLen +  xOffSet),
                                                new PointF(enclosingSquareLocation_X                ,   enclosingSquareLocation_Y + edgeHalfSede),
                                                new PointF(enclosingSquareLocation_X + edgeHalfSede,   enclosingSquareLocation_Y - xOffSet)
                                                });
        }        
    
        #endregion
    }
}
