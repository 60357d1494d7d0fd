namespace Base_Lib.Collections
{
    /// <summary>
    /// Returns negative, zero or positive as x sorts before, with or after y.
    /// </summary>
    public delegate int CompareValues<ComparableValueType>(ComparableValueType x, ComparableValueType y);

    /// <summary>
    /// A list kept in ascending order of its items' comparable values, as the search helpers of
    /// CollectionsHealper read it.
    /// </summary>
    public interface ISortedList<ItemsType, ComparableValueType>
    {
        ItemsType GetElement(int index, out ComparableValueType itemsComparableValue);

        int NumOfElements { get; }
    }
}
