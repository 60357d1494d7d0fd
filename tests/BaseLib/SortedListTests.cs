/*
 * Exercises the Base_Lib sorted list through a string list ordered by length and through
 * SortedListWithUniqueIds. The tests check insertion order, lookup and removal of a run of equal
 * values, and lookup and removal by id.
 */
using System.Collections.Generic;
using System.Linq;
using Base_Lib.Collections;
using Xunit;

public class SortedListTests
{
    // Items are strings sorted by their length.
    class ByLength : Base_Lib.Collections.SortedList<string, int>
    {
        /// <summary>
        /// The comparison is applied to what GetComparableValue returns, here each string's length,
        /// not to the strings themselves.
        /// </summary>
        public ByLength() : base((x, y) => x.CompareTo(y)) { }
        public override int GetComparableValue(string itemValue) { return itemValue.Length; }
    }

    class Item : IObjectWithId
    {
        public long Id { get; set; }
        public int Rank;
    }

    [Fact]
    public void AddKeepsValueOrderAndArrivalOrderOfEqualValues()
    {
        var list = new ByLength { "ccc", "a", "bb", "x", "dddd", "y" };
        Assert.Equal(new[] { "a", "x", "y", "bb", "ccc", "dddd" }, list.ToArray());
    }

    [Fact]
    public void FindItemReturnsAllEqualValuesAndTheInsertionIndex()
    {
        var list = new ByLength { "a", "x", "bb", "dddd" };
        int first, insertAt;
        // FindItem returns the whole run of equal values, its first index and the index just past
        // it. For the missing length 3 it returns null, -1 and the place such an item would take,
        // before "dddd".
        Assert.Equal(new[] { "a", "x" }, list.FindItem(1, out first, out insertAt));
        Assert.Equal(0, first);
        Assert.Equal(2, insertAt);

        Assert.Null(list.FindItem(3, out first, out insertAt));
        Assert.Equal(-1, first);
        Assert.Equal(3, insertAt);
    }

    [Fact]
    public void RemoveAllWithValueRemovesOnlyThatRun()
    {
        var list = new ByLength { "a", "bb", "cc", "ddd" };
        Assert.True(list.RemoveAllWithValue(2));
        Assert.Equal(new[] { "a", "ddd" }, list.ToArray());
        Assert.False(list.RemoveAllWithValue(2));
        // Removing the run shifts later items down, so "ddd" moves from index 3 to 1.
        Assert.Equal(1, list.IndexOf("ddd"));
    }

    [Fact]
    public void UniqueIdsListOrdersEqualRanksByIdAndFindsById()
    {
        var list = new SortedListWithUniqueIds<Item>(10, (x, y) => x.Rank.CompareTo(y.Rank));
        list.Add(new Item { Id = 7, Rank = 1 });
        list.Add(new Item { Id = 3, Rank = 1 });
        list.Add(new Item { Id = 5, Rank = 0 });
        // Equal ranks are ordered by id, not by arrival, and IndexOf, Remove and Contains here
        // take an id.
        Assert.Equal(new long[] { 5, 3, 7 }, list.Select(i => i.Id).ToArray());
        Assert.Equal(2, list.IndexOf(7));

        // A repeated id is refused even with a different rank.
        Assert.Throws<System.ArgumentException>(() => list.Add(new Item { Id = 3, Rank = 9 }));
        Assert.True(list.Remove(3));
        Assert.Equal(new long[] { 5, 7 }, list.Select(i => i.Id).ToArray());
        Assert.False(list.Contains(3));
    }
}
