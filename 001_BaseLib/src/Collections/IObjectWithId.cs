namespace Base_Lib.Collections
{
    /// <summary>
    /// An object that a unique id names.
    /// </summary>
    public interface IObjectWithId
    {
        long Id { get; }
    }
}
