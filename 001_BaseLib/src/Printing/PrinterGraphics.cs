using System.Drawing;
using System.Drawing.Drawing2D;

using Base_Lib.Drawing;

namespace Base_Lib.Printing
{
	/// <summary>
	/// NorvovikGraphics that draws through a System.Drawing.Graphics: a panel's, a paint event's or
	/// a printed page's. Dispose releases that Graphics.
	/// </summary>
	public class PrinterGraphics : NorvovikGraphics
	{
		protected Graphics _graphics;

		public PrinterGraphics(Graphics graphics)
		{
			_graphics = graphics;
		}

		public override SmoothingMode SmoothingMode { get { return _graphics.SmoothingMode; } set { _graphics.SmoothingMode = value; } }
		public override GraphicsUnit PageUnit { get { return _graphics.PageUnit; } set { _graphics.PageUnit = value; } }
		public override void Clear(Color color) { _graphics.Clear(color); }
		public override void DrawString(string s, Font font, SolidBrush brush, PointF point) { _graphics.DrawString(s, font, brush, point); }
		public override void DrawString(string s, Font font, SolidBrush brush, RectangleF layoutRectangle) { _graphics.DrawString(s, font, brush, layoutRectangle); }
		public override void DrawString(string s, Font font, SolidBrush brush, PointF point, StringFormat format) { _graphics.DrawString(s, font, brush, point, format); }
		public override void DrawString(string s, Font font, SolidBrush brush, RectangleF layoutRectangle, StringFormat format) { _graphics.DrawString(s, font, brush, layoutRectangle, format); }
		public override void DrawString(string s, Font font, SolidBrush brush, float x, float y) { _graphics.DrawString(s, font, brush, x, y); }
		public override void DrawString(string s, Font font, SolidBrush brush, float x, float y, StringFormat format) { _graphics.DrawString(s, font, brush, x, y, format); }

		public override SizeF MeasureString(string text, Font font) { return _graphics.MeasureString(text, font); }
		public override SizeF MeasureString(string text, Font font, int width) { return _graphics.MeasureString(text, font, width); }
		public override SizeF MeasureString(string text, Font font, SizeF layoutArea) { return _graphics.MeasureString(text, font, layoutArea); }
		public override SizeF MeasureString(string text, Font font, int width, StringFormat format) { return _graphics.MeasureString(text, font, width, format); }
		public override SizeF MeasureString(string text, Font font, PointF origin, StringFormat stringFormat) { return _graphics.MeasureString(text, font, origin, stringFormat); }
		public override SizeF MeasureString(string text, Font font, SizeF layoutArea, StringFormat stringFormat) { return _graphics.MeasureString(text, font, layoutArea, stringFormat); }

		public override void DrawLine(Pen pen, int x1, int y1, int x2, int y2) { _graphics.DrawLine(pen, x1, y1, x2, y2); }
		public override void DrawLine(Pen pen, float x1, float y1, float x2, float y2) { _graphics.DrawLine(pen, x1, y1, x2, y2); }

		public override void DrawRectangle(Pen pen, Rectangle rect) { _graphics.DrawRectangle(pen, rect); }
		public override void DrawRectangle(Pen pen, RectangleF rect) { _graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height); }
		public override void DrawRectangle(Pen pen, float x, float y, float width, float height) { _graphics.DrawRectangle(pen, x, y, width, height); }
		public override void DrawRectangle(Pen pen, int x, int y, int width, int height) { _graphics.DrawRectangle(pen, x, y, width, height); }
		public override void DrawImage(Image image, int x, int y, int width, int height) { _graphics.DrawImage(image, x, y, width, height); }
		public override void FillRectangle(SolidBrush brush, int x, int y, int width, int height) { _graphics.FillRectangle(brush, x, y, width, height); }
		public override void FillRectangle(SolidBrush brush, float x, float y, float width, float height) { _graphics.FillRectangle(brush, x, y, width, height); }

		public override void DrawEllipse(Pen pen, float x, float y, float width, float height) { _graphics.DrawEllipse(pen, x, y, width, height); }
		public override void DrawEllipse(Pen pen, int x, int y, int width, int height) { _graphics.DrawEllipse(pen, x, y, width, height); }
		public override void FillEllipse(SolidBrush brush, float x, float y, float width, float height) { _graphics.FillEllipse(brush, x, y, width, height); }
		public override void FillEllipse(SolidBrush brush, int x, int y, int width, int height) { _graphics.FillEllipse(brush, x, y, width, height); }

		public override void DrawPath(Pen pen, GraphicsPath path) { _graphics.DrawPath(pen, path); }
		public override void FillPath(SolidBrush brush, GraphicsPath path) { _graphics.FillPath(brush, path); }

		public override void TranslateTransform(float dx, float dy) { _graphics.TranslateTransform(dx, dy); }
		public override void TranslateTransform(float dx, float dy, MatrixOrder order) { _graphics.TranslateTransform(dx, dy, order); }

		public override RectangleF VisibleClipBounds { get { return _graphics.VisibleClipBounds; } }
		public override float DpiX { get { return _graphics.DpiX; } }
		public override float DpiY { get { return _graphics.DpiY; } }

		public override void Dispose() { _graphics.Dispose(); }
	}
}
