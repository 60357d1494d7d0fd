/*
 * Keeps INumericKeyValuePair items in ascending OrderingValue order when they are added through
 * InsertNumericKeyValuePair. Items are found by Key or by reference, and every lookup is a linear
 * scan. IndexOfValue stops early at a larger ordering value, so it relies on that order.
 */
using System;
using System.Collections.Generic;

using CYLADOR.Library;

namespace CYLADOR.Intervention
{
    public class SortedListWithNumKey : List<INumericKeyValuePair>
    {
        public SortedListWithNumKey()
        {
        }

        public SortedListWithNumKey(int capacity)
            : base(capacity)
        {
        }

        public INumericKeyValuePair GetValue(long key)
        {
            // Returns null when no item has the key; if keys repeat, the first match in list order
            // wins.
            int index = IndexOfKey(key);

            if (index >= 0)
                return this[index];
            else
                return null;
        }

        public int IndexOfValue(INumericKeyValuePair value)
        {
            for (int i = 0; i < Count; i++)
            {
                // On the interface type, == compares references, so an equal but separate object
                // is not found.
                if (value == this[i])
                    return i;

                if (this[i].OrderingValue > value.OrderingValue)
                    return -1;
            }

            return -1;
        }

        private int IndexOfKey(long key)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Key == key)
                    return i;
            }

            return -1;
        }

        private int IndexOfOrderingValue(long orderingValue)
        {
            for (int i = 0; i < Count; i++)
            {
                // Gives the first index whose ordering value is at least the new one, or Count if
                // there is none; with orderings 1, 3, 3, 5, inserting 3 gives index 1, so an item
                // with an equal value goes before the existing ones.
                if (this[i].OrderingValue >= orderingValue)
                    return i;
            }

            return Count;
        }

        public void InsertNumericKeyValuePair(INumericKeyValuePair numericKeyValuePair)
        {
            int index = IndexOfOrderingValue(numericKeyValuePair.OrderingValue);

            if (index == this.Count)//---Add at the end.
            {
                Add(numericKeyValuePair);
            }
            else
            {
                Insert(index, numericKeyValuePair);
            }
        }
    }
}
