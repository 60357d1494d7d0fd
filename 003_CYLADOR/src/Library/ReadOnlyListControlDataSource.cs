/*
 * An abstract base that turns an indexer and a count into a non-generic IList that cannot be
 * changed. Every mutator throws NotSupportedException, while copying and enumeration walk indexes
 * 0 to Count-1 through the derived class's indexer, so a derived class only supplies items, Count,
 * Contains and IndexOf.
 */
using System;
using System.Collections;

namespace CYLADOR.Library
{
    /// <summary>
    /// A read-only list that a list control (e.g. a combo box) can take as its DataSource; derived
    /// classes supply the items, their count and the search.
    /// </summary>
    public abstract class ReadOnlyListControlDataSource : IList
    {
        public abstract object this[int index] { get; set; }

        public abstract int Count { get; }

        public abstract bool Contains(object item);

        public abstract int IndexOf(object item);

        public bool IsReadOnly
        {
            get { return true; }
        }

        public bool IsFixedSize
        {
            get { return true; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { return this; }
        }

        public int Add(object value)
        {
            throw new NotSupportedException();
        }

        public void Clear()
        {
            throw new NotSupportedException();
        }

        public void Insert(int index, object value)
        {
            throw new NotSupportedException();
        }

        public void Remove(object value)
        {
            throw new NotSupportedException();
        }

        public void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Count is read again on each pass, and each item costs one indexer call; the array needs
        /// room from index onward, else SetValue throws.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            for (int i = 0; i < Count; i++)
                array.SetValue(this[i], index + i);
        }

        /// <summary>
        /// An iterator, so items are fetched lazily through the indexer; if Count changes during
        /// enumeration, what is yielded changes with it.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return this[i];
        }
    }
}
