namespace Base_Lib.Drawing
{
/// <summary>
/// Plain mutable point of int coordinates; null stands for "no location given".
/// </summary>
public class NorvovikPoint
{
    public NorvovikPoint(int x, int y)
    {
        X = x;
        Y = y;
    }

    public int X { get; set; }

    public int Y { get; set; }
}
}
