using System;
using System.Collections;
using System.Collections.Generic;

namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// An array class that uses Generic types to do quick SORT and can also do a quick BINARY FIND
    /// </summary>
    public class QuickFind<T>
    {
        /// <summary>
        /// Collection of Items
        /// </summary>
        private List<T> itemList;

        /// <summary>
        /// Compare function for a Type T.
        /// </summary>
        public DelegateComparer<T> comparerDelegate;

        /// <summary>
        /// Open comparison Delegate
        /// </summary>
        public DelegateOpenCompare<T> openCompare;

        /// <summary>
        /// Gets and Sets the compare delegate.
        /// </summary>
        public DelegateComparer<T> ComparerDelegate
        {
            get { return comparerDelegate; }
            set { comparerDelegate = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public QuickFind(IEnumerable<T> theArray, DelegateComparer<T> delegateForComparer)
        {
            // Items are copied into a private list, so later changes to the source are not seen. A
            // null sequence makes AddRange throw.
            itemList = new List<T>();
            itemList.AddRange(theArray);
            // Only comparerDelegate is set here. Find, FindIndexOf and FindAll call it, and a null
            // delegate throws inside their try, giving false or -1.
            comparerDelegate = delegateForComparer;
        }

        /// <summary>
        /// Constructor
        /// Use when you don't know absolutely know which type is being compared.
        /// </summary>
        public QuickFind(IEnumerable<T> theArray, DelegateOpenCompare<T> delegateOpenCompare)
        {
            itemList = new List<T>();
            itemList.AddRange(theArray);
            // Only openCompare is set; OpenFind is the search that calls it.
            openCompare = delegateOpenCompare;
        }

        /// <summary>
        /// Sorts the interal array using the comparer delegate
        /// </summary>
        public void Sort()
        {
            // comparerDelegate wins when both are set; with neither, the order is left unchanged.
            // The searches halve the list, so they only give meaningful results after Sort or on
            // input already ordered by the same delegate.
            if (comparerDelegate != null)
                itemList.Sort(new GenericDelegateComparer<T>(comparerDelegate));
            else if (openCompare != null)
                itemList.Sort(new GenericOpenParameterComparer<T>(openCompare));
            return;
        }

        /// <summary>
        /// This method searches for an item using the open comparison delegate.
        /// </summary>
        /// <param name="oToFind">The value to be found</param>
        /// <param name="found">The found item or the default value</param>
        public bool OpenFind(Object oToFind, out T found)
        {
            // found stays default(T) on every false return.
            found = default(T);

            try
            {
                // Check to see if we have a collection to Find from.
                if (itemList.Count <= 0)
                    return false;

                // if there is only one item then just return it.
                if (itemList.Count == 1)
                {
                    // A single item is returned only when it compares equal.
                    if (openCompare(itemList[0], oToFind) != 0)
                        return false;
                    found = itemList[0];
                    return true;
                }

                // Search vars
                T oRetVar;			// the item to return.
                oRetVar = default(T);
                T oProbe;			// the item to use as comparison
                oProbe = default(T);

                // Setup a window to search through the array
                int hi = itemList.Count;
                // Both bounds are exclusive: lo = -1, hi = Count. The loop ends with hi = lo + 1,
                // where hi is the first index at which the compare is not negative. For example,
                // with Count 4 the first probe is (4 + -1) / 2 = 1.
                int lo = -1;
                int probe;

                // Loop until there is only 1 item remaining
                while (hi - lo > 1)
                {
                    // Calc where to probe in the array
                    probe = (hi + lo) / 2;
                    oProbe = itemList[probe];

                    // Every search passes the stored item first and the search value second when
                    // narrowing the window.
                    if (openCompare(oProbe, oToFind) < 0)
                        lo = probe;			// Set new lower limit
                    else
                        hi = probe;			// Set new higher limit
                }

                // hi is now the index of the matching criteria.
                // if hi is equal to the length of the array then we know that nothing was found.
                if (hi == itemList.Count)
                    return false;

                // Get the item
                oRetVar = itemList[hi];

                // Do the comparison on the property
                if (openCompare(oRetVar, oToFind) == 0)
                {
                    found = oRetVar;
                    return true;
                }

                openCompare(oRetVar, oToFind);
                return false;
            }
            catch
            {
                // Any exception from a delegate is swallowed and reported as not found.
                return false;
            }
        }

        /// <summary>
        /// This method searches for an item using the comparer delegate
        /// It uses an array splitting algoritm and performs a binary search for the item.
        /// The object being searched for must be of the same class type as what is being stored.
        /// </summary>
        /// <param name="oToFind">The item to be found</param>
        /// <param name="found">This is the object instance that you will return with a found item or. null value</param>
        public bool Find(T oToFind, out T found)
        {
            found = default(T);

            try
            {
                // Check to see if we have a collection to Find from.
                if (itemList.Count <= 0)
                    return false;

                // if there is only one item then just return it.
                if (itemList.Count == 1)
                {
                    // A single item is returned only when it compares equal, as in OpenFind.
                    if (comparerDelegate(oToFind, itemList[0]) != 0)
                        return false;
                    found = itemList[0];
                    return true;
                }
  
                // Search vars
                T oRetVar;			// the item to return.
                oRetVar = default(T);
                T oProbe;			// the item to use as comparison
                oProbe = default(T);

                // Setup a window to search through the array
                int hi = itemList.Count;
                int lo = -1;
                int probe;

                // Loop until there is only 1 item remaining
                while (hi - lo > 1)
                {
                    // Calc where to probe in the array
                    probe = (hi + lo) / 2;
                    oProbe = itemList[probe];
                    // The argument order is (probe, search value), as in OpenFind.
                    if (comparerDelegate(oProbe, oToFind) < 0)
                        lo = probe;			// Set new lower limit
                    else
                        hi = probe;			// Set new higher limit
                }

                // hi is now the index of the matching criteria.
                // if hi is equal to the length of the array then we know that nothing was found.
                if (hi == itemList.Count)
                    return false;

                // Get the item
                oRetVar = itemList[hi];

                // Do the comparison on the property
                if (comparerDelegate(oToFind, oRetVar) == 0)
                {
                    found = oRetVar;
                    return true;
                }

                comparerDelegate(oToFind, oRetVar);
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// This method searches for an index of an item in the list using the comparer delegate
        /// It uses an array splitting algoritm and performs a binary search for the item.
        /// The object being searched for must be of the same class type as what is being stored.
        /// </summary>
        /// <param name="oToFind">The item to be found</param>
        /// <returns>This is index in the collection if the item is found. Otherwise -1</returns>
        public int FindIndexOf(T oToFind)
        {
            try
            {
                // Check to see if we have a collection to Find from.
                if (itemList.Count <= 0)
                    return -1;

                // Search vars
                T oRetVar;			// the item to return.
                oRetVar = default(T);
                T oProbe;			// the item to use as comparison
                oProbe = default(T);

                // Setup a window to search through the array
                int hi = itemList.Count;
                int lo = -1;
                int probe;

                // Loop until there is only 1 item remaining
                while (hi - lo > 1)
                {
                    // Calc where to probe in the array
                    probe = (hi + lo) / 2;
                    oProbe = itemList[probe];
                    if (comparerDelegate(oProbe, oToFind) < 0)
                        lo = probe;			// Set new lower limit
                    else
                        hi = probe;			// Set new higher limit
                }

                // Clamped so the lo returned below is never -1; if the loop never moved lo, the
                // fallback index is 0.
                if (lo < 0)
                    lo = 0;

                // hi is now the index of the matching criteria.
                // if hi is equal to the length of the array then we know that nothing was found.
				if (hi == itemList.Count)
                    return -1;

                // Get the item
                oRetVar = itemList[hi];

                // Do the comparison on the property
                if (comparerDelegate(oToFind, oRetVar) > 0)
                    return -1;
                else
                {
                    if (comparerDelegate(oToFind, oRetVar) == 0)
                        return hi;
                    else
                        return lo;
                }

            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// This method searches for an item in a soted list
        /// It uses an array splitting algoritm and performs a binary search for the item.
        /// The object being searched for must be of the same class type as what is being stored.
        /// </summary>
        /// <param name="oToFind">An item to search for</param>
        /// <param name="oAllFound">Returns all items found in the collection based on the item parameter</param>
        public bool FindAll(T oToFind, T toFind, out List<T> oAllFound)
        {
            bool found = false;
            oAllFound = new List<T>();

            try
            {
                // Check to see if we have a collection to Find from.
                if (itemList.Count <= 0)
                    return false;

                // if there is only one item then just return it.
                if (itemList.Count == 1)
                {
                    // A single item is added only when it compares equal.
                    if (comparerDelegate(oToFind, itemList[0]) != 0)
                        return false;
                    oAllFound.Add(itemList[0]);
                    return true;
                }

                // Search vars
                T oProbe;			// the item to use as comparison
                oProbe = default(T);
                T oRetVar;			// the item to return.
                oRetVar = default(T);

                // Setup a window to search through the array
                int hi = itemList.Count;
                int lo = -1;
                int probe;

                // Loop until there is only 1 item remaining
                while (hi - lo > 1)
                {
                    // Calc where to probe in the array
                    probe = (hi + lo) / 2;
                    oProbe = itemList[probe];
                    if (comparerDelegate(oProbe, oToFind) < 0)
                        lo = probe;			// Set new lower limit
                    else
                        hi = probe;			// Set new higher limit
                }

                // hi is now the index of the first matching criteria.
                // if hi is equal to the length of the array then we know that nothing was found.
                if (hi != itemList.Count)
                {
                    // Get the item
                    oRetVar = itemList[hi];

                    // Do the comparison on the property
                    if (comparerDelegate(oToFind, oRetVar) == 0)
                    {
                        // Walks forward from the first match while the compare stays zero, so
                        // equal items must sit next to each other.
                        int i = hi;
                        oAllFound.Add(oRetVar);
                        found = true;
                        while (true)
                        {
                            // Get the next item
                            i++;
                            if (i >= itemList.Count)
                                break;

                            T oCompareItem = itemList[i];

                            // The list is sorted, so stop at the first item that does not match
                            if (comparerDelegate(oCompareItem, oToFind) != 0)
                                break;

                            oAllFound.Add(oCompareItem);
                        }
                    }
                }
            }
            catch
            {
                // The out list may already hold items added before the exception, even though
                // false is returned.
                return false;
            }
            return found;
        }
    }
}
