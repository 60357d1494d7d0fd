/*
 * Five generators each fill a caller-supplied GraphicsPath with the outline of one curve point,
 * drawn inside a square given by its top-left corner and side length. Every drawing generator
 * resets the path first, so one path object can be reused point after point. The square and round
 * shapes fill the square exactly. The triangle and diamond place their middle vertices using half
 * the side truncated to a whole number. The empty generator draws nothing and overrides
 * IsEmptyCurvePoint to return true.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CYLADOR.Charts
	{
	/// <summary>
	/// Square dot.
	/// </summary>
	public class SquareCurvePointPathGenerator : Curve.CurvePointPathGenerator
		{
		public override void InitCurvePointPath(GraphicsPath curvePointPath, float enclosingSquareLocation_X, float enclosingSquareLocation_Y, float enclosingSquareSedeLen)
			{
			// Clears figures left from an earlier point so shapes do not pile up in a reused path.
			curvePointPath.Reset();
			curvePointPath.AddRectangle(new RectangleF(enclosingSquareLocation_X, enclosingSquareLocation_Y, enclosingSquareSedeLen, enclosingSquareSedeLen));
			}
		}

	/// <summary>
	/// Round dot.
	/// </summary>
	public class RoundCurvePointPathGenerator : Curve.CurvePointPathGenerator
		{
		public override void InitCurvePointPath(GraphicsPath curvePointPath, float enclosingSquareLocation_X, float enclosingSquareLocation_Y, float enclosingSquareSedeLen)
			{
			curvePointPath.Reset();
			curvePointPath.AddEllipse(enclosingSquareLocation_X, enclosingSquareLocation_Y, enclosingSquareSedeLen, enclosingSquareSedeLen);
			}
		}

	/// <summary>
	/// Triangular dot.
	/// </summary>
	public class TriangularCurvePointPathGenerator : Curve.CurvePointPathGenerator
		{
		public override void InitCurvePointPath(GraphicsPath curvePointPath, float enclosingSquareLocation_X, float enclosingSquareLocation_Y, float enclosingSquareSedeLen)
			{
			// The side is truncated before halving, so 7.9 gives 7 >> 1 = 3 and the apex sits at X
			// + 3 rather than X + 3.95.
			int halfSedeLen = (int)enclosingSquareSedeLen >> 1;

			curvePointPath.Reset();
			// The points run apex, bottom right, bottom left; repeating the apex draws the closing
			// edge.
			curvePointPath.AddLines(
				new PointF[]
					{
					new PointF(enclosingSquareLocation_X + halfSedeLen, enclosingSquareLocation_Y),
					new PointF(enclosingSquareLocation_X + enclosingSquareSedeLen, enclosingSquareLocation_Y + enclosingSquareSedeLen),
					new PointF(enclosingSquareLocation_X , enclosingSquareLocation_Y + enclosingSquareSedeLen),
					new PointF(enclosingSquareLocation_X + halfSedeLen, enclosingSquareLocation_Y),
					}
				);

			}
		}

	/// <summary>
	/// Diamond dot.
	/// </summary>
	public class DiamondCurvePointPathGenerator : Curve.CurvePointPathGenerator
		{
		public override void InitCurvePointPath(GraphicsPath curvePointPath, float enclosingSquareLocation_X, float enclosingSquareLocation_Y, float enclosingSquareSedeLen)
			{
			int halfSedeLen = (int)enclosingSquareSedeLen >> 1;
			// Pushes the top and bottom vertices 2 units outside the square, so a side of 10 gives
			// a diamond 14 tall and 10 wide.
			const float p = 2f;

			curvePointPath.Reset();
			curvePointPath.AddLines(
				new PointF[]
					{
					new PointF(enclosingSquareLocation_X + halfSedeLen, enclosingSquareLocation_Y - p),
					new PointF(enclosingSquareLocation_X + enclosingSquareSedeLen, enclosingSquareLocation_Y + halfSedeLen),
					new PointF(enclosingSquareLocation_X + halfSedeLen, enclosingSquareLocation_Y + enclosingSquareSedeLen + p),
					new PointF(enclosingSquareLocation_X , enclosingSquareLocation_Y + halfSedeLen),
					new PointF(enclosingSquareLocation_X + halfSedeLen, enclosingSquareLocation_Y - p),
					}
				);

			}
		}

	/// <summary>
	/// Empty dot (an empty curve).
	/// </summary>
	public class EmptyCurvePointPathGenerator : Curve.CurvePointPathGenerator
		{

		/// <summary>
		/// Leaves the path as it is and does not reset it.
		/// </summary>
		public override void InitCurvePointPath(GraphicsPath curvePointPath, float enclosingSquareLocation_X, float enclosingSquareLocation_Y, float enclosingSquareSedeLen)
			{
			}

		public override bool IsEmptyCurvePoint
			{
			get
				{
				return true;
				}
			}

		}

}
