/*
 * Runs a binary search over any ISortedList whose elements are ordered by a comparable value,
 * using a caller-supplied delegate where a negative result means the first argument sorts before
 * the second. The two shorter overloads forward to the full one and discard the out values they
 * don't expose. The full overload narrows a left/right window to the first element equal to the
 * sought value, then walks forward collecting every equal element. It also reports where a new
 * element with that value would go so that the order holds.
 */
using System;
using System.Collections.Generic;

namespace Base_Lib.Collections
{
    public class CollectionsHealper
    {
        static public List<ItemsType> FindItem<ItemsType, ComparableValueType>(ISortedList<ItemsType, ComparableValueType> sortedArray, ComparableValueType comparableValueToFind, CompareValues<ComparableValueType> compareValuesDelegate)
        {
            int indexOfFirstFoundElem, indexAtWhichElementCanBeInserted;

            return FindItem<ItemsType, ComparableValueType>(sortedArray, comparableValueToFind, compareValuesDelegate, out indexOfFirstFoundElem, out indexAtWhichElementCanBeInserted);
        }

        static public List<ItemsType> FindItem<ItemsType, ComparableValueType>(ISortedList<ItemsType, ComparableValueType> sortedArray, ComparableValueType comparableValueToFind, CompareValues<ComparableValueType> compareValuesDelegate, out int indexOfFirstFoundElem)
        {
            int indexAtWhichElementCanBeInserted;

            return FindItem<ItemsType, ComparableValueType>(sortedArray, comparableValueToFind, compareValuesDelegate, out indexOfFirstFoundElem, out indexAtWhichElementCanBeInserted);
        }

        /// <summary>
        /// Returns null when nothing matches, leaving indexOfFirstFoundElem at -1 and
        /// indexAtWhichElementCanBeInserted at the slot that keeps the order. Example with values
        /// [1,3,3,5] and target 3: the window 0..3 shrinks to 0..1 via midpoint 1, the adjacent
        /// step moves left to 1, and the equal test breaks. The walk then returns the items at 1
        /// and 2, with insertion index 3.
        /// </summary>
        static public List<ItemsType> FindItem<ItemsType, ComparableValueType>(ISortedList<ItemsType, ComparableValueType> sortedArray, ComparableValueType comparableValueToFind, CompareValues<ComparableValueType> compareValuesDelegate, out int indexOfFirstFoundElem, out int indexAtWhichElementCanBeInserted)
        {
            List<ItemsType> foundValues = null;

            indexOfFirstFoundElem = -1;
            indexAtWhichElementCanBeInserted = 0;

            int numOfTotalElements = sortedArray.NumOfElements;
            // An empty list matches nothing and takes a new element at index 0, the defaults set
            // just above.
            if (numOfTotalElements == 0)
            {
                // no items at all
                return null;
            }

            int indexBetweenTwoLeft;
            int indexLeft = 0, indexRight = numOfTotalElements - 1;
            ComparableValueType valueLeft, valueRight, valueBetweenTwo;

            ItemsType itemLeft = sortedArray.GetElement(indexLeft, out valueLeft);
            ItemsType itemRight = sortedArray.GetElement(indexRight, out valueRight);

            // Each pass keeps the value at indexLeft below the target and the value at indexRight
            // not below it, so the first equal element, if any, lies inside the window; each end
            // is re-read whenever it moves.
            while (true)
            {
                // The right end is not below the target after any move, so this only fires when
                // even the last element is smaller; the new element then belongs after all of
                // them.
                int compareResult = compareValuesDelegate.Invoke(valueRight, comparableValueToFind);

                if (compareResult < 0)
                {
                    indexAtWhichElementCanBeInserted = sortedArray.NumOfElements;
                    return null;
                }

                compareResult = compareValuesDelegate.Invoke(valueLeft, comparableValueToFind);

                // The target is below the left value, so it belongs at indexLeft; after an
                // adjacent step this is the first element greater than the target.
                if (compareResult > 0)
                {
                    indexAtWhichElementCanBeInserted = indexLeft;
                    return null;
                }

                if (compareResult < 0)
                {
                    if (indexRight - indexLeft <= 1)
                    {
                        // elements indexLeft and indexRight are adjacent
                        if (indexLeft == indexRight)
                        {
                            // this should never go true, because we test this conditions preliminarly 
                            indexAtWhichElementCanBeInserted = indexRight;
                            return null;
                        }
                        // With nothing between the ends, the right end is the first element not
                        // below the target, so the next pass either finds it equal or reports it
                        // as the insertion point.
                        indexLeft = indexRight;
                        itemLeft = itemRight;
                        valueLeft = valueRight;
                    }
                    else
                    {
                        // A midpoint at or above the target becomes the new right end rather than
                        // a match, so the first of several equal values is never skipped.
                        indexBetweenTwoLeft = (indexLeft + indexRight) >> 1;
                        sortedArray.GetElement(indexBetweenTwoLeft, out valueBetweenTwo);
                        compareResult = compareValuesDelegate.Invoke(valueBetweenTwo, comparableValueToFind);
                        if (compareResult >= 0)
                        {
                            indexRight = indexBetweenTwoLeft;
                            itemRight = sortedArray.GetElement(indexRight, out valueRight);
                        }
                        else
                        {
                            indexLeft = indexBetweenTwoLeft;
                            itemLeft = sortedArray.GetElement(indexLeft, out valueLeft);
                        }
                    }
                }
                else
                    break;
            }

            // The initial capacity is only a hint, capped at 5.
            foundValues = new List<ItemsType>(Math.Min(5, indexRight - indexLeft + 1));

            indexOfFirstFoundElem = indexLeft;
            indexBetweenTwoLeft = indexOfFirstFoundElem;
            ItemsType itemBetweenTwo = itemLeft;

            // Values from indexLeft on are not below the target, so the <= 0 test stops at the
            // first greater value; reaching the end of the list also stops the walk.
            do
            {
                foundValues.Add(itemBetweenTwo);

                indexBetweenTwoLeft++;
                if (indexBetweenTwoLeft == numOfTotalElements)
                {
                    break;
                }
                itemBetweenTwo = sortedArray.GetElement(indexBetweenTwoLeft, out valueBetweenTwo);
            }
            while (compareValuesDelegate.Invoke(valueBetweenTwo, comparableValueToFind) <= 0);

            // One past the last equal element, so a later Add of another equal value lands after
            // the existing ones.
            indexAtWhichElementCanBeInserted = indexBetweenTwoLeft;
            return foundValues;
        }
    }
}
