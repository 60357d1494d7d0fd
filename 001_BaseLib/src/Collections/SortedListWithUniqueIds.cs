/*
 * Keeps items of type T in two stores at once: a Dictionary keyed by Id for fast lookup, and a
 * SortedList ordered by a comparison the caller supplies. ItemsComparer wraps that comparison and
 * breaks ties by Id, so two distinct items never compare equal. Add, RemoveAt and Clear change
 * both stores together, so the two stay in step. Remove by id finds the item through the
 * dictionary, finds its position with IndexOfKey, then calls RemoveAt. GetItemAt and enumeration
 * follow sorted order.
 */
using System.Collections;
using System.Collections.Generic;

namespace Base_Lib.Collections
{
    // ##########################################################################
    public class SortedListWithUniqueIds<T> : IEnumerable<T> where T : class, IObjectWithId
    {
		/// <summary>
		/// Returns negative, zero or positive like IComparer.Compare. Zero is a tie, and
		/// ItemsComparer then orders the two items by Id.
		/// </summary>
		public delegate int CompareSortedElements(T x, T y);

		// ##########################################################################
		// ##########################################################################
		
		
		protected class ItemsComparer : IComparer<T>
		{
			protected CompareSortedElements _compareElementsOriginal;

			public ItemsComparer(CompareSortedElements compareElementsOriginal)
			{
				_compareElementsOriginal = compareElementsOriginal;
			}

			// ***************************************************************
			public int Compare(T x, T y)
			{
				// Items with equal Id compare as 0 without calling the supplied comparison, so Id
				// alone decides identity inside the sorted list.
				if (x.Id != y.Id)
				{
					int ret = _compareElementsOriginal(x, y);
					if (ret != 0)
					{
						return ret;
					}
					else
					{
						// The Ids differ here, so >= acts as >. For example, with x.Id 5, y.Id 3
						// and a comparison result of 0, this returns 1 and x sorts after y.
						if (x.Id >= y.Id)
						{ //Abfrage obwohl nur else - Fall ist
							return 1;
						}
						else
						{
							return -1;
						}
					}
				}

				return 0;
			}
		}

		// ##########################################################################
		// ##########################################################################
		
		protected IComparer<T> _soringComparer;
		public IComparer<T> SoringComparer { get { return (_soringComparer); } }
		/// <summary>
		/// Maps Id to item so TryGetValue, Contains and IndexOf find items without searching the
		/// sorted list.
		/// </summary>
		protected Dictionary<long, T> _items;
		/// <summary>
		/// Each item is both key and value. Position comes from _soringComparer when the item is
		/// added, so the fields the comparison reads must not change while the item is stored;
		/// IndexOfKey binary-searches on them.
		/// </summary>
		protected System.Collections.Generic.SortedList<T, T> _sortedItems;

		// ***************************************************************
		public SortedListWithUniqueIds(int capacity, CompareSortedElements compareSortedElements)
		{
			_soringComparer = new ItemsComparer(compareSortedElements);
			_items = new Dictionary<long, T>(capacity);
			_sortedItems = new System.Collections.Generic.SortedList<T, T>(_soringComparer);

			_sortedItems.Capacity = capacity;
		}

		public int Count { get { return (_sortedItems.Count); } }

		public void SetCapacity(int capacity)
		{
			// Does nothing when the requested capacity is not above Count. SortedList throws
			// ArgumentOutOfRangeException for a capacity below Count. Otherwise the dictionary is
			// rebuilt at the new capacity from the sorted values.
			if (capacity <= _sortedItems.Count)
			{
				return;
			}

			_sortedItems.Capacity = capacity;

			_items = new Dictionary<long, T>(capacity);

			foreach (T item in _sortedItems.Values)
			{
				_items.Add(item.Id, item);
			}
		}

		public void Clear()
		{
			_items.Clear();
			_sortedItems.Clear();
		}

		// ***************************************************************
		public T GetItemAt(int index)
		{
			try
			{
				// An index outside 0..Count-1 gives null instead of an exception.
				return (_sortedItems.Values[index]);
			}
			catch
			{
				return (null);
			}
		}

		// ***************************************************************
		public T TryGetValue(long itemId)
		{
			T item;
			if (_items.TryGetValue(itemId, out item))
			{
				return (item);
			}
			else
			{
				return (null);
			}
		}

		// ***************************************************************
		public int IndexOf(long itemId)
		{
			// Returns -1 for an unknown id. Otherwise it returns the item's sorted position, found
			// by looking up the item itself as the key.
			T item = TryGetValue(itemId);

			if (item != null)
			{
				//hier muss auf keyIndex umgestellt werden bei benutzung einer anderen sortinList als SortedList
				return (_sortedItems.IndexOfKey(item));
			}
			else
			{
				return (-1);
			}
		}

		// ***************************************************************
		public bool Contains(long itemId)
		{
			return (!(TryGetValue(itemId) == null));
		}

		// ***************************************************************
		public void Add(T item)
		{
			// The dictionary is filled first. A duplicate Id makes Dictionary.Add throw before the
			// sorted list is touched, so the two stores stay in step.
			_items.Add(item.Id, item);
			_sortedItems.Add(item, item);
		}

		// ***************************************************************
		public bool Remove(long itemId)
		{
			int index = IndexOf(itemId);

			if (index >= 0)
			{
				RemoveAt(index);
				return (true);
			}

			return (false);
		}

		// ***************************************************************
		public void RemoveAt(int index)
		{
			// Unlike GetItemAt, an out-of-range index throws here. The item is read first only to
			// get the Id to drop from the dictionary.
			T item = _sortedItems.Values[index];

			_items.Remove(item.Id);
			_sortedItems.RemoveAt(index);
		}


		/// <summary>
		/// Both enumerators yield items in sorted order, not in insertion order.
		/// </summary>
		IEnumerator<T> IEnumerable<T>.GetEnumerator()
		{
			return _sortedItems.Values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _sortedItems.Values.GetEnumerator();
		}
	}
}
