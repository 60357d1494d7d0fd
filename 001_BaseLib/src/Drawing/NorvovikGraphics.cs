/*
 * Declares an abstract drawing surface that mirrors part of System.Drawing.Graphics: text drawing
 * and measuring, lines, rectangles, ellipses, paths, images, translation, clip bounds and DPI.
 * Drawing code written against this type can therefore target any concrete subclass. The only
 * implemented members are the two scale factors, their properties and the two coordinate helpers.
 * The helpers return their input unchanged and read neither factor. Subclasses supply every other
 * member, including Dispose.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace Base_Lib.Drawing
{
	// ##########################################################################

	public abstract class NorvovikGraphics : IDisposable
	{
		/// <summary>
		/// Scale factors to pixels, reachable both as public fields and through the properties
		/// below. The default of 1 means no scaling. Nothing in this class reads them.
		/// </summary>
		public float _transformToPixel_Factor_X = 1;
		public float _transformToPixel_Factor_Y = 1;

		/// <summary>
		/// An identity mapping: the x value comes back as given, whatever the factors hold.
		/// </summary>
		protected float ToGraphicsPixel_X(float x)
		{
			// NorvovikGraphics wird immer im Pixelmaß angenommen.
			// F.ü.RechnungDrucken wird auf Pixelmaß umgerechnet indem eine style-Konstruktor überladen wird der ein factor angibt.
			return x;
		}

		protected float ToGraphicsPixel_Y(float y)
		{
			// NorvovikGraphics wird immer im Pixelmaß angenommen.
			// F.ü.RechnungDrucken wird auf Pixelmaß umgerechnet indem eine style-Konstruktor überladen wird der ein factor angibt.
			return y;
		}

		/// <summary>
		/// Wraps the public field directly, so writing either one changes the same value.
		/// </summary>
		public float TransformToPixel_Factor_X
		{
			get { return _transformToPixel_Factor_X; }
			set { _transformToPixel_Factor_X = value; }
		}

		public float TransformToPixel_Factor_Y
		{
			get { return _transformToPixel_Factor_Y; }
			set { _transformToPixel_Factor_Y = value; }
		}

		/// <summary>
		/// Every member from here on is abstract. Each subclass must implement the whole set,
		/// including the int and float overloads that differ only in coordinate type.
		/// </summary>
		public abstract SmoothingMode SmoothingMode { get;set; }
		public abstract GraphicsUnit PageUnit { get;set; }
		public abstract void Clear(Color color);
		public abstract void DrawString(string s, Font font, SolidBrush brush, PointF point);
		public abstract void DrawString(string s, Font font, SolidBrush brush, RectangleF layoutRectangle);
		public abstract void DrawString(string s, Font font, SolidBrush brush, PointF point, StringFormat format);
		public abstract void DrawString(string s, Font font, SolidBrush brush, RectangleF layoutRectangle, StringFormat format);
		public abstract void DrawString(string s, Font font, SolidBrush brush, float x, float y);
		public abstract void DrawString(string s, Font font, SolidBrush brush, float x, float y, StringFormat format);

		public abstract SizeF MeasureString(string text, Font font);
		public abstract SizeF MeasureString(string text, Font font, int width);
		public abstract SizeF MeasureString(string text, Font font, SizeF layoutArea);
		public abstract SizeF MeasureString(string text, Font font, int width, StringFormat format);
		public abstract SizeF MeasureString(string text, Font font, PointF origin, StringFormat stringFormat);
		public abstract SizeF MeasureString(string text, Font font, SizeF layoutArea, StringFormat stringFormat);

		public abstract void DrawLine(Pen pen, int x1, int y1, int x2, int y2);
		public abstract void DrawLine(Pen pen, float x1, float y1, float x2, float y2);

		public abstract void DrawRectangle(Pen pen, Rectangle rect);
		public abstract void DrawRectangle(Pen pen, RectangleF rect);
		public abstract void DrawRectangle(Pen pen, float x, float y, float width, float height);
		public abstract void DrawRectangle(Pen pen, int x, int y, int width, int height);
		public abstract void DrawImage(Image image, int x, int y, int width, int height);
		public abstract void FillRectangle(SolidBrush brush, int x, int y, int width, int height);
		public abstract void FillRectangle(SolidBrush brush, float x, float y, float width, float height);

		public abstract void DrawEllipse(Pen pen, float x, float y, float width, float height);
		public abstract void DrawEllipse(Pen pen, int x, int y, int width, int height);
		public abstract void FillEllipse(SolidBrush brush, float x, float y, float width, float height);
		public abstract void FillEllipse(SolidBrush brush, int x, int y, int width, int height);

		public abstract void DrawPath(Pen pen, GraphicsPath path);
		public abstract void FillPath(SolidBrush brush, GraphicsPath path);

		/// <summary>
		/// Shifts the origin for later drawing calls. The MatrixOrder overload sets whether the
		/// shift is applied before or after any existing transform.
		/// </summary>
		public abstract void TranslateTransform(float dx, float dy);
		public abstract void TranslateTransform(float dx, float dy, MatrixOrder order);

		public NorvovikGraphics()
		{
		}

		/// <summary>
		/// Bounds of the visible drawing area and the device resolution that subclasses report, for
		/// sizing layout to the output.
		/// </summary>
		public abstract RectangleF VisibleClipBounds { get; }
		public abstract float DpiX { get; }
		public abstract float DpiY { get; }
		/// <summary>
		/// Abstract, so each subclass decides what it releases.
		/// </summary>
		public abstract void Dispose();


	}
}
