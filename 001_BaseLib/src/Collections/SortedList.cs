/*
 * Keeps items ordered by a key that each subclass extracts through GetComparableValue, compared
 * with the delegate given to the constructor. Items live in _sortedElements, and the explicit
 * ISortedList members expose that list to CollectionsHealper.FindItem. Every lookup, insertion and
 * removal by key goes through that search. Add either appends or inserts at the slot the search
 * reports. The IList members that take an index ignore the index on insert and throw on write.
 */
using System;
using System.Collections.Generic;

using System.Collections;

namespace Base_Lib.Collections
{
    public abstract class SortedList<ItemsType, ComparableValueType> : ISortedList<ItemsType, ComparableValueType>, IList<ItemsType>
    {
        protected List<ItemsType> _sortedElements;
        CompareValues<ComparableValueType> _compareValuesDelegate;

        #region abstract methods
        public abstract ComparableValueType GetComparableValue(ItemsType itemValue);
        #endregion

        #region ctor's
        /// <summary>
        /// Defaults the initial capacity to 100.
        /// </summary>
        public SortedList(CompareValues<ComparableValueType> compareValuesDelegate) : this(compareValuesDelegate, 100)
        {
        }

        public SortedList(CompareValues<ComparableValueType> compareValuesDelegate, int capacity)
        {
            _sortedElements = new List<ItemsType>(capacity);
            _compareValuesDelegate = compareValuesDelegate;
        }
        #endregion

        #region public methods
        public int Capacity
        {
            get
            {
                return _sortedElements.Capacity;
            }
            set
            {
                // Values below the current Count are ignored, since List<T> rejects them with an
                // exception.
                if (value >= _sortedElements.Count)
                {
                    _sortedElements.Capacity = value;
                }
            }
        }

        /// <summary>
        /// Removes the whole run of items whose key equals comparableValue by shifting later items
        /// down over it and cutting the same number off the tail; returns false when no item has
        /// that key. Example: keys [1,3,3,5] and value 3 give first index 1 and two matches, 5 is
        /// copied to index 1, and RemoveRange(2,2) leaves [1,5].
        /// </summary>
        public bool RemoveAllWithValue(ComparableValueType comparableValue)
        {
            int indexOfFirstFoundElem;
            List<ItemsType> foundElements = CollectionsHealper.FindItem<ItemsType, ComparableValueType>(this, comparableValue, _compareValuesDelegate, out indexOfFirstFoundElem);
            if (indexOfFirstFoundElem >= 0)
            {
                // we found the element or first element of the elements that have comparableValue inside
                int index = indexOfFirstFoundElem + foundElements.Count;
                int numOfElemToCopyDown = index - indexOfFirstFoundElem;

                for (int i = index; i < _sortedElements.Count; i++)
                {
                    _sortedElements[i - numOfElemToCopyDown] = _sortedElements[i];
                }
                _sortedElements.RemoveRange(_sortedElements.Count - foundElements.Count, foundElements.Count);
                return true;
            }
            return false;
        }

        public List<ItemsType> FindItem(ComparableValueType comparableValueToFind)
        {
            return CollectionsHealper.FindItem<ItemsType, ComparableValueType>(this, comparableValueToFind, _compareValuesDelegate);
        }

        public List<ItemsType> FindItem(ComparableValueType comparableValueToFind, out int indexOfFirstFoundElem)
        {
            return CollectionsHealper.FindItem<ItemsType, ComparableValueType>(this, comparableValueToFind, _compareValuesDelegate, out indexOfFirstFoundElem);
        }

        public List<ItemsType> FindItem(ComparableValueType comparableValueToFind, out int indexOfFirstFoundElem, out int indexAtWhichElementCanBeInserted)
        {
            return CollectionsHealper.FindItem<ItemsType, ComparableValueType>(this, comparableValueToFind, _compareValuesDelegate, out indexOfFirstFoundElem, out indexAtWhichElementCanBeInserted);
        }
        #endregion

        #region explicit ISortedList methods

        /// <summary>
        /// Computes the key on every read, so the search calls GetComparableValue once per probe.
        /// </summary>
        ItemsType ISortedList<ItemsType, ComparableValueType>.GetElement(int index, out ComparableValueType itemsComparableValue)
        {
            ItemsType item = _sortedElements[index];
            itemsComparableValue = GetComparableValue(item);
            return item;
        }

        int ISortedList<ItemsType, ComparableValueType>.NumOfElements
        {
            get { return _sortedElements.Count; }
        }
        #endregion

        #region explicit IList methods

        /// <summary>
        /// Finds the run of items sharing this item's key, then counts up from the run's start to
        /// the first one for which Equals holds and returns that position; returns -1 when either
        /// the key or the exact item is absent.
        /// </summary>
        public int IndexOf(ItemsType item)
        {
            int indexOfFirstFoundElem = -1;
            ComparableValueType comparableValueToFind = GetComparableValue(item);

            List<ItemsType> foundElements = CollectionsHealper.FindItem<ItemsType, ComparableValueType>(this, comparableValueToFind, _compareValuesDelegate, out indexOfFirstFoundElem);
            if (foundElements != null)
            {
                foreach (ItemsType foundItem in foundElements)
                {
                    if (foundItem.Equals(item))
                    {
                        return indexOfFirstFoundElem;
                    }
                    indexOfFirstFoundElem++;
                }
            }
            return -1;
        }

        /// <summary>
        /// The index is ignored; the item goes to its sorted position through Add.
        /// </summary>
        void IList<ItemsType>.Insert(int index, ItemsType item)
        {
            Add(item);
        }

        void IList<ItemsType>.RemoveAt(int index)
        {
            _sortedElements.RemoveAt(index);
        }

        public ItemsType this[int index]
        {
            get
            {
                return _sortedElements[index];
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }
        #endregion

        #region explicit ICollection methods
        public void Add(ItemsType item)
        {
            // Fast path: in an empty list, or when the new key is not below the last item's key,
            // the item is appended without a search, so equal keys keep their arrival order.
            int numOfElements = _sortedElements.Count;
            if (numOfElements == 0)
            {
                _sortedElements.Add(item);
                return;
            }

            ItemsType lastItem = _sortedElements[numOfElements - 1]; // get the last element
            ComparableValueType comparableValue = GetComparableValue(item);
            ComparableValueType comparableValueLast = GetComparableValue(lastItem);

            int compareResult = _compareValuesDelegate.Invoke(comparableValueLast, comparableValue);
            if (compareResult <= 0)
            {
                // ok we know it belongs at the end
                _sortedElements.Add(item);
                return;
            }

            // Otherwise the search's insertion index is used: key 2 into keys [1,3,5] gives index
            // 1, and key 0 gives index 0.
            int indexOfFoundElem;
            int indexForItemInsertion = -1;
            CollectionsHealper.FindItem(this, comparableValue, _compareValuesDelegate, out indexOfFoundElem, out indexForItemInsertion);
            _sortedElements.Insert(indexForItemInsertion, item);
        }

        public void Clear()
        {
            _sortedElements.Clear();
        }

        public bool Contains(ItemsType item)
        {
            return (IndexOf(item) >= 0);
        }

        public void CopyTo(ItemsType[] array, int arrayIndex)
        {
            _sortedElements.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _sortedElements.Count; }
        }

        bool ICollection<ItemsType>.IsReadOnly
        {
            get { return true; }
        }

        /// <summary>
        /// Removes only the exact item that IndexOf locates, not other items sharing its key.
        /// </summary>
        public bool Remove(ItemsType item)
        {
            int index = IndexOf(item);
            if (index >= 0)
            {
                _sortedElements.RemoveAt(index);
                return true;
            }
            return false;
        }
        #endregion

        #region explicit IEnumerable methods
        /// <summary>
        /// Both enumerators walk _sortedElements directly, so items come out in key order.
        /// </summary>
        IEnumerator<ItemsType> IEnumerable<ItemsType>.GetEnumerator()
        {
            return _sortedElements.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _sortedElements.GetEnumerator();
        }
        #endregion
    }
}
