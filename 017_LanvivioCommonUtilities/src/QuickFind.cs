/*
 * Keeps its own copy of the given items, sorts it on demand and finds items by binary search. The
 * constructor that runs decides whether comparerDelegate or openCompare is set. Find, FindIndexOf
 * and FindAll call only comparerDelegate, while OpenFind calls only openCompare and takes an
 * object key. Sort must run before any search, using the ordering the search delegate follows,
 * because the search assumes the list is already in that order. Each search turns any exception,
 * including a call to a delegate that was never set, into a not-found result.
 */
using System;
using System.Collections.Generic;

namespace Lanvivio.Common.Utilities
{
    public class QuickFind<T>
    {
        /// <summary>
        /// A private copy filled once from the constructor argument; later changes to that
        /// collection do not reach it.
        /// </summary>
        private List<T> itemList;
        /// <summary>
        /// Public fields as well as the property, so a caller can replace either delegate after
        /// construction; Sort and the searches read them on every call.
        /// </summary>
        public DelegateComparer<T> comparerDelegate;
        public DelegateOpenCompare<T> openCompare;
        public DelegateComparer<T> ComparerDelegate
        {
            get { return comparerDelegate; }
            set { comparerDelegate = value; }
        }

        public QuickFind(IEnumerable<T> theArray, DelegateComparer<T> delegateForComparer)
        {
            itemList = new List<T>();
            itemList.AddRange(theArray);
            comparerDelegate = delegateForComparer;
        }

        public QuickFind(IEnumerable<T> theArray, DelegateOpenCompare<T> delegateOpenCompare)
        {
            itemList = new List<T>();
            itemList.AddRange(theArray);
            openCompare = delegateOpenCompare;
        }

        /// <summary>
        /// comparerDelegate takes precedence when both are set; with neither set the list keeps its
        /// insertion order.
        /// </summary>
        public void Sort()
        {
            if (comparerDelegate != null)
                itemList.Sort(new GenericDelegateComparer<T>(comparerDelegate));
            else if (openCompare != null)
                itemList.Sort(new GenericOpenParameterComparer<T>(openCompare));
        }

        /// <summary>
        /// Calls openCompare(item, key). While searching, items at or below low compare less than
        /// the key and items at or above itemCount do not, so itemCount ends on the first item not
        /// less than the key. Example: [1,3,5] with key 3 probes index 1, then 0, and stops with
        /// itemCount 1. A one-item list returns that item only when it compares equal.
        /// </summary>
        public bool OpenFind(object oToFind, out T found)
        {
            found = default(T);
            try
            {
                if (itemList.Count <= 0)
                    return false;
                if (itemList.Count == 1)
                {
                    if (openCompare(itemList[0], oToFind) != 0)
                        return false;
                    found = itemList[0];
                    return true;
                }
                T T1 = default(T);
                T min = default(T);
                int itemCount = itemList.Count;
                int low = -1;
                while (itemCount - low > 1)
                {
                    int probe = (itemCount + low) / 2;
                    min = (T)itemList[probe];

                    int compVal = openCompare(min, oToFind);
                    if (compVal < 0)
                    {
                        low = probe;
                    }
                    else
                        itemCount = probe;
                }

                // itemCount still equals Count only when every item compared less than the key, so
                // no candidate exists.
                if (itemCount == itemList.Count)
                    return false;

                T1 = (T)itemList[itemCount];
                if (openCompare(T1, oToFind) == 0)
                {
                    found = T1;
                    return true;
                }
                openCompare(T1, oToFind);

                return false;
            }
            catch
            {
                // Also covers the NullReferenceException from invoking openCompare when the other
                // constructor was used.
                return false;
            }
        }

        /// <summary>
        /// The window is narrowed with (item, key), as in OpenFind, so low advances past items
        /// that sort before the key.
        /// </summary>
        public bool Find(T oToFind, out T found)
        {
            found = default(T);

            try
            {
                if (itemList.Count <= 0)
                    return false;
                if (itemList.Count == 1)
                {
                    if (comparerDelegate(oToFind, itemList[0]) != 0)
                        return false;
                    found = itemList[0];
                    return true;
                }
                T T1 = default(T);
                T min = default(T);
                int itemCount = itemList.Count;
                int low = -1;

                while (itemCount - low > 1)
                {
                    int probe = (itemCount + low) / 2;
                    min = (T)itemList[probe];

                    int compVal = comparerDelegate(min, oToFind);
                    if (compVal < 0)
                    {
                        low = probe;
                    }
                    else
                        itemCount = probe;
                }

                if (itemCount == itemList.Count)
                    return false;

                T1 = (T)itemList[itemCount];
                if (comparerDelegate(oToFind, T1) == 0)
                {
                    found = T1;
                    return true;
                }
                comparerDelegate(oToFind, T1);

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the index of the first item equal to the key, or -1 for an empty list, a key
        /// above every item, or a candidate that sorts below the key. A key that falls between
        /// items returns low instead. In [1,3,5], key 4 stops with itemCount 2 and low 1, and since
        /// 4 sorts before 5 the result is 1. Key 0 leaves low at -1, which is clamped to 0, so the
        /// result is 0.
        /// </summary>
        public int FindIndexOf(T oToFind)
        {
            try
            {
                if (itemList.Count <= 0)
                    return -1;

                T T1 = default(T);
                T min = default(T);
                int itemCount = itemList.Count;
                int low = -1;

                while (itemCount - low > 1)
                {
                    int probe = (itemCount + low) / 2;
                    min = (T)itemList[probe];

                    int compVal = comparerDelegate(min, oToFind);
                    if (compVal < 0)
                    {
                        low = probe;
                    }
                    else
                        itemCount = probe;
                }
                if (low < 0)
                    low = 0;

                if (itemCount == itemList.Count)
                    return -1;

                T1 = (T)itemList[itemCount];
                // The key is passed first here, so comp > 0 means the key sorts after the
                // candidate.
                int comp = comparerDelegate(oToFind, T1);
                if (comp > 0)
                {
                    return -1;
                }
                else if (comp == 0)
                {
                    return itemCount;
                }
                else
                    return low;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// A one-item list returns its item only when it compares equal. After the first match, the
        /// following items are collected while they still compare equal. Sorting keeps equal items
        /// adjacent, so the scan stops at the first that differs.
        /// </summary>
        public bool FindAll(T oToFind, T toFind, out List<T> oAllFound)
        {
            // Stays false unless the first item not less than the key compares equal to it.
            bool foundAFind = false;

            oAllFound = new List<T>();
            try
            {
                if (itemList.Count <= 0)
                    return false;
                if (itemList.Count == 1)
                {
                    if (comparerDelegate(oToFind, itemList[0]) != 0)
                        return false;
                    oAllFound.Add(itemList[0]);
                    return true;
                }
                T T1 = default(T);
                T min = default(T);
                int itemCount = itemList.Count;
                int low = -1;
                while (itemCount - low > 1)
                {
                    int probe = (itemCount + low) / 2;
                    min = (T)itemList[probe];

                    int compVal = comparerDelegate(min, oToFind);
                    if (compVal < 0)
                    {
                        low = probe;
                    }
                    else
                        itemCount = probe;
                }

                if (itemCount == itemList.Count)
                    return foundAFind;

                T1 = (T)itemList[itemCount];
                if (comparerDelegate(oToFind, T1) == 0)
                {
                    foundAFind = true;
                    int tempCount = itemCount;
                    oAllFound.Add(T1);

                    while (++tempCount < itemList.Count)
                    {
                        T other = (T)itemList[tempCount];
                        if (comparerDelegate(other, oToFind) != 0)
                            break;
                        else
                            oAllFound.Add(other);
                    }

                }

                return foundAFind;
            }
            catch
            {
                return false;
            }
        }

    }
}
