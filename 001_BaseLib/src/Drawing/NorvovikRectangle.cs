/*
 * A mutable integer rectangle that converts to and from System.Drawing rectangles and gives
 * derived edges and centres. Every constructor and CopyFrom funnel into Init; the property setters
 * are the only other writers.
 */
using System.Drawing;

namespace Base_Lib.Drawing
{
public class NorvovikRectangle
{
    #region Fields
    protected int _x;
    protected int _y;
    protected int _width;
    protected int _height;
    #endregion

    #region Constructors

    public NorvovikRectangle()
        : this(0, 0, 0, 0)
    {
    }

    public NorvovikRectangle(NorvovikRectangle norvovikRectangle)
        : this(norvovikRectangle.X, norvovikRectangle.Y, norvovikRectangle.Width, norvovikRectangle.Height)
    { 
    }
    public NorvovikRectangle(Rectangle rectangle)
        : this(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height)
    { 
    }

    public NorvovikRectangle(int x, int y, int width, int height)
    {
        Init(x, y, width, height);
    }

    public void Init(int x, int y, int width, int height)
    {
        _x = x;
        _y = y;
        _width = width;
        _height = height;
    }
    #endregion

    /// <summary>
    /// Takes ref because Rectangle is a struct; the values are written into the caller's own
    /// variable.
    /// </summary>
    public void CopyTo(ref Rectangle rectangle)
    {
        rectangle.X = X;
        rectangle.Y = Y;
        rectangle.Width = Width;
        rectangle.Height = Height;
    }
    public void CopyTo(ref RectangleF rectangle)
    {
        rectangle.X = X;
        rectangle.Y = Y;
        rectangle.Width = Width;
        rectangle.Height = Height;
    }
    public void CopyFrom(Rectangle rectangle)
    {
        Init(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
    }
    /// <summary>
    /// The casts truncate toward zero, and the width is truncated separately from the position. So
    /// X 1.6 and width 1.6 become X 1, width 1 and Right 2, where the float Right was 3.2.
    /// </summary>
    public void CopyFrom(RectangleF rectangle)
    {
        Init((int)rectangle.X, (int)rectangle.Y, (int)rectangle.Width, (int)rectangle.Height);
    }

    public int X
    {
        get
        {
            return _x;
        }
        set
        {
            _x = value;
        }
    }

    public virtual int Right
    {
        get
        {
            return _x + _width;
        }
    }

    public int Y
    {
        get
        {
            return _y;
        }
        set
        {
            _y = value;
        }
    }

    /// <summary>
    /// Reads Height through the property, while Right reads the field; both are virtual.
    /// </summary>
    public virtual int Bottom
    {
        get
        {
            return _y + Height;
        }
    }

    public int Width
    {
        get
        {
            return _width;
        }
        set
        {
            _width = value;
        }
    }
    public int Height
    {
        get
        {
            return _height;
        }
        set
        {
            _height = value;
        }
    }

    /// <summary>
    /// The arithmetic shift halves and rounds toward negative infinity: width 7 gives X+3, and
    /// width −7 gives X−4.
    /// </summary>
    public int Center_X
    {
        get
        {
            return X + (Width >> 1);
        }
    }
    public int Center_Y
    {
        get
        {
            return Y + (Height >> 1);
        }
    }
}
}
