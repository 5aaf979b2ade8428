/*
 * Binary-searches a private copy of items by the value of one public property, read through
 * reflection on each probe. The constructor fixes how property values are compared: by the type's
 * own IComparable, by a DelegateComparer, by a DelegateOpenCompare or by an IComparer. DoCompare
 * applies that choice inside the search loop and CompareResults applies it in the final check.
 * Sort orders the items through a GenericComparer built from the property name and "ASC", and must
 * run before any search. Searches swallow exceptions and report not found. QuickFindIndex
 * separately maps keys to integer positions in a SortedList.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Lanvivio.Common.Utilities
{
    #region class QuickFindByProperty<T, P>
    public class QuickFindByProperty<T, P>
    {
        private List<T> itemList;
        private GenericComparer<T> itemComparer;
        private PropertyInfo propInfo;
        private IComparer<P> propComparing;
        /// <summary>
        /// True only when no IComparer or delegate was supplied and the property type implements
        /// the non-generic IComparable; CompareTo then decides every comparison.
        /// </summary>
        private bool hasComparer;

        private DelegateComparer<P> compareDelegate;

        private DelegateOpenCompare<P> openCompareDelegate;

        public QuickFindByProperty(IEnumerable<T> theArray, string propName)
        {
            itemList = new List<T>();
            itemList.AddRange(theArray);
            // No delegate or IComparer is stored here, so searching depends on hasComparer. If the
            // property type lacks IComparable, DoCompare falls through to propComparing, which is
            // null, and every search returns not found through its catch.
            SetComparer(propName);
            SetPropertyInfo(propName);
        }


        /// <summary>
        /// Sort here orders the property values with the delegate, as the searches do.
        /// </summary>
        public QuickFindByProperty(IEnumerable<T> theArray, string propName, DelegateComparer<P> compareDelegate)
        {
            itemList = new List<T>();
            itemList.AddRange(theArray);
            // Stored before SetPropertyInfo runs, because that method reads it. With a delegate
            // the property type need not be exactly P, and hasComparer stays false.
            this.compareDelegate = compareDelegate;
            SetPropertyInfo(propName);
            // The lambda reads the field on each call, so sorting and searching use the same
            // delegate.
            itemComparer = new GenericComparer<T>(propName, "ASC", Comparer<P>.Create((x, y) => this.compareDelegate(x, y)));
        }

        public QuickFindByProperty(IEnumerable<T> theArray, string propName, DelegateOpenCompare<P> openCompareDelegate)
        {
            itemList = new List<T>();
            itemList.AddRange(theArray);
            // Unlike compareDelegate, this field does not lift the exact-type check in
            // SetPropertyInfo, so the property must be of type P.
            this.openCompareDelegate = openCompareDelegate;
            SetPropertyInfo(propName);
            itemComparer = new GenericComparer<T>(propName, "ASC", Comparer<P>.Create((x, y) => this.openCompareDelegate(x, y)));
        }

        public QuickFindByProperty(IEnumerable<T> theArray, IComparer<P> propertyComparer, string propName)
        {
            itemList = new List<T>();
            itemList.AddRange(theArray);
            // Set before SetPropertyInfo, so hasComparer stays false and searches use this
            // IComparer.
            this.propComparing = propertyComparer;
            SetPropertyInfo(propName);
            SetComparer(propName);
        }

        private void SetComparer(string propertyName)
        {
            // Passes null as the comparer, so this class supplies no custom comparison to
            // GenericComparer.
            itemComparer = new GenericComparer<T>(propertyName, "ASC", null);
        }

        public void Sort()
        {
            // Must be called before any search, because the searches assume the list is in
            // ascending order by the property.
            itemList.Sort(itemComparer);
        }

        /// <summary>
        /// Throws when T has no public property of that name, or when its type is not exactly P and
        /// no DelegateComparer was given. When the property type implements IComparable and no
        /// IComparer or delegate was given, hasComparer is set and CompareTo is used.
        /// </summary>
        private void SetPropertyInfo(string propName)
        {
            try
            {
                Type type = typeof(T);
                propInfo = type.GetProperty(propName);
                if (propInfo.PropertyType != typeof(P) && compareDelegate == null)
                    throw new Exception("Cannot use Property named " + propName);
                if (propComparing == null && compareDelegate == null && openCompareDelegate == null)
                    hasComparer = propInfo.PropertyType.GetInterface("IComparable") != null;
            }
            catch (Exception)
            {
                throw new Exception("Cannot use Property named " + propName);
            }
        }

        /// <summary>
        /// Narrows the window with DoCompare and confirms the candidate with CompareResults; both
        /// pass the item's value first. Any exception, such as a failed cast of the property value
        /// to P, returns false.
        /// </summary>
        public bool Find(P valueToFind, out T found)
        {
            found = default(T);
            try
            {
                if (itemList.Count <= 0)
                    return false;
                if (itemList.Count == 1)
                {
                    if (CompareResults((P)propInfo.GetValue(itemList[0], null), valueToFind) != 0)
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
                    P oProbeProp = (P)propInfo.GetValue(min, null);

                    DoCompare(oProbeProp, valueToFind, probe, ref low, ref itemCount);
                }

                if (itemCount == itemList.Count)
                    return false;

                T1 = (T)itemList[itemCount];
                P oRetVarProp = (P)propInfo.GetValue(T1, null);
                if (CompareResults(oRetVarProp, valueToFind) == 0)
                {
                    found = T1;
                    return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Concatenates FindAll results for each value in turn. Repeated values add their items
        /// again.
        /// </summary>
        public bool FindAny(IEnumerable<P> valuesToFind, out List<T> allFound)
        {
            bool didFind = false;
            allFound = new List<T>();

            foreach (P value in valuesToFind)
            {
                List<T> found;
                if (FindAll(value, out found))
                {
                    allFound.AddRange(found);
                    if (!didFind)
                        didFind = true;
                }
            }


            return didFind;
        }

        public bool FindAll(P valueToFind, out List<T> allFound)
        {
            allFound = new List<T>();
            try
            {
                if (itemList.Count <= 0)
                    return false;
                if (itemList.Count == 1)
                {
                    if (CompareResults((P)propInfo.GetValue(itemList[0], null), valueToFind) != 0)
                        return false;
                    allFound.Add(itemList[0]);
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

                    P oProbeProp = (P)propInfo.GetValue(min, null);

                    DoCompare(oProbeProp, valueToFind, probe, ref low, ref itemCount);
                }

                if (itemCount == itemList.Count)
                    return false;

                T1 = (T)itemList[itemCount];
                P oRetVarProp = (P)propInfo.GetValue(T1, null);
                if (CompareResults(oRetVarProp, valueToFind) == 0)
                {
                    allFound.Add(T1);

                    // Continues from the first match and collects equal neighbours, stopping at
                    // the end of the list or at the first value that differs; the method returns
                    // true once the first match is found.
                    while (++itemCount < itemList.Count)
                    {
                        T other = (T)itemList[itemCount];

                        P oOtherProp = (P)propInfo.GetValue(other, null);

                        if (CompareResults(oOtherProp, valueToFind) != 0)
                            break;
                        else
                            allFound.Add(other);
                    }
                    return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Follows the same result rules as QuickFind.FindIndexOf: the first equal index, -1 when
        /// the list is empty or every value is smaller, otherwise low clamped to 0. With values
        /// [10,20,30] and key 25, low ends at 1 and 25 sorts before 30, so the result is 1.
        /// </summary>
        public int FindIndexOf(P valueToFind)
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

                    P oProbeProp = (P)propInfo.GetValue(min, null);

                    DoCompare(oProbeProp, valueToFind, probe, ref low, ref itemCount);
                }
                if (low < 0)
                    low = 0;

                if (itemCount == itemList.Count)
                    return -1;

                T1 = (T)itemList[itemCount];
                P oRetVarProp = (P)propInfo.GetValue(T1, null);
                // The key is passed first here, so comp > 0 means the key sorts after the
                // candidate.
                int comp = CompareResults(valueToFind, oRetVarProp);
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
        /// Sets low to probe when the probe value sorts before the key, and high to probe
        /// otherwise. Every branch passes (probe, key).
        /// </summary>
        private void DoCompare(P oProbeProp, P valueToFind, int probe, ref int low, ref int high)
        {
            if (hasComparer)
            {
                // A null probe value makes this null and CompareTo throws; the calling search
                // catches it and reports not found.
                IComparable probePropAsComparable = oProbeProp as IComparable;
                int compVal = probePropAsComparable.CompareTo(valueToFind);
                if (compVal < 0)
                {
                    low = probe;
                }
                else
                    high = probe;
            }
            else
            {
                // Precedence is compareDelegate, then openCompareDelegate, then propComparing, the
                // same order CompareResults uses.
                if (compareDelegate != null)
                {
                    int compVal = compareDelegate(oProbeProp, valueToFind);
                    if (compVal < 0)
                    {
                        low = probe;
                    }
                    else
                        high = probe;
                }
                else if(openCompareDelegate != null)
                {
                    int compVal = openCompareDelegate(oProbeProp, valueToFind);
                    if (compVal < 0)
                    {
                        low = probe;
                    }
                    else
                        high = probe;
                }
                else
                {
                    // Reached only when nothing else is set; a null propComparing throws here.
                    int compVal = propComparing.Compare(oProbeProp, valueToFind);
                    if (compVal < 0)
                    {
                        low = probe;
                    }
                    else
                        high = probe;
                }
            }
        }

        /// <summary>
        /// Returns the comparison result instead of moving a bound; used for the single-item case
        /// and the final equality check.
        /// </summary>
        private int CompareResults(P oRetVarProp, P valueToFind)
        {
            if (hasComparer)
            {
                IComparable oRetVarAsComparable = oRetVarProp as IComparable;
                return oRetVarAsComparable.CompareTo(valueToFind);
            }
            else
            {
                if (compareDelegate != null)
                    return compareDelegate(oRetVarProp, valueToFind);
                else if (openCompareDelegate != null)
                    return openCompareDelegate(oRetVarProp, valueToFind);
                else
                    return propComparing.Compare(oRetVarProp, valueToFind);
            }
        }
    }
    #endregion class QuickFindByProperty<T, P>

    /// <summary>
    /// Holds one position per distinct key, ordered by the default comparer of SortedList for K.
    /// </summary>
    public class QuickFindIndex<K>
    {
        /// <summary>
        /// sorted
        /// </summary>
        private SortedList<K, int> indexList = new SortedList<K, int>();

        public QuickFindIndex() { }

        public QuickFindIndex(IList<K> aList)
        {
            AddRange(aList);
        }

        public void Add(K item, int ndx)
        {
            // A repeated key is ignored, so the first position recorded stays.
            if (!indexList.ContainsKey(item))
                indexList.Add(item, ndx);
        }

        public void AddRange(IList<K> itemList)
        {
            // Positions are list indexes, so ["a","b","a"] gives a→0 and b→1.
            for (int n = 0; n < itemList.Count; n++)
                Add(itemList[n], n);
        }

        public void UpdateItem(K item, int ndx)
        {
            // Unlike Add, this overwrites the position of an existing key.
            if (indexList.ContainsKey(item))
                indexList[item] = ndx;
            else
                indexList.Add(item, ndx);
        }

        public void RemoveItem(K item)
        {
            // Removing an absent key does nothing.
            indexList.Remove(item);
        }

        public void Clear()
        {
            indexList.Clear();
        }

        public int Find(K item)
        {
            // A key that is absent gives -1.
            if (indexList.ContainsKey(item))
                return indexList[item];
            return -1;
        }

        /// <summary>
        /// Keys are tested in sorted order and the first match wins. No match gives -1.
        /// </summary>
        public int Find(Predicate<K> predicate)
        {
            // Copies every key on each call, so the cost grows with the size of the index.
            List<K> keyList = new List<K>();
            keyList.AddRange(indexList.Keys);
            int pos = keyList.FindIndex(predicate);
            if (pos >= 0)
                return indexList[keyList[pos]];
            return -1;
        }
    }
}
