/*
 * Marks a curve point as having no marker: IsEmptyCurvePoint reports true, and InitCurvePointPath
 * leaves the given path exactly as it was, without even resetting it.
 */
using System.Drawing.Drawing2D;

namespace Base_Lib.Charts
{
    public class EmptyCurvePointPathGenerator : Curve.CurvePointPathGenerator
    {
        public override bool IsEmptyCurvePoint
        {
            get
            {
                return true;
            }
        }

        public override void InitCurvePointPath(GraphicsPath curvePointPath, float enclosingSquareLocation_X, float enclosingSquareLocation_Y, float enclosingSquareSedeLen)
        {
        }
    }
}
