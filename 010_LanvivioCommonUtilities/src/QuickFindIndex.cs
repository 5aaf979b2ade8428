using System;
using System.Collections.Generic;

namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Maps each key to an index supplied by the caller. Keys must be non-null and orderable by the
    /// default comparer for K, which SortedList requires.
    /// </summary>
    public class QuickFindIndex<K>
    {
        private SortedList<K, int> indexList = new SortedList<K, int>();

        #region Constructors

        public QuickFindIndex() { }

        public QuickFindIndex(IList<K> aList)
        {
            AddRange(aList);
        }

        #endregion


        /// <summary>
        /// Adds an item to build a list.
        /// </summary>
        /// <param name="item">The item to use.</param>
        /// <param name="ndx">The index of where the object will be in the list.</param>
        public void Add(K item, int ndx)
        {
            // The first index wins: a repeated key is ignored here, whereas UpdateItem overwrites.
            // For example, AddRange of {a, b, a} maps a to 0.
            if (!indexList.ContainsKey(item))
                indexList.Add(item, ndx);
        }

        /// <summary>
        /// Add a list of K typed items to build the QuickFind.
        /// </summary>
        public void AddRange(IList<K> itemList)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                Add(itemList[i], i);
            }
        }

        /// <summary>
        /// Replaces an item and it's index into the internal list
        /// </summary>
        public void UpdateItem(K item, int ndx)
        {
            if (indexList.ContainsKey(item))
                indexList[item] = ndx;
            else
                indexList.Add(item, ndx);
        }

        /// <summary>
        /// Removes an item from the internal list
        /// </summary>
        public void RemoveItem(K item)
        {
            // Removing a key that is absent does nothing.
            indexList.Remove(item);
        }

        /// <summary>
        /// Clears all items from the internal collection.
        /// </summary>
        public void Clear()
        {
            indexList.Clear();
        }

        /// <summary>
        /// Will use a sorted list of key value pairs to find the index of an actual item.
        /// </summary>
        public int Find(K item)
        {
            if (indexList.ContainsKey(item))
                return indexList[item];
            else
                return -1;
        }

        /// <summary>
        /// This method does a slow search of the collection using a predicate.
        /// It's recommened you use the plain find if you know the item to look for.
        /// </summary>
        public int Find(Predicate<K> predicate)
        {
            // Copies every key and scans them linearly, so the cost grows with the number of keys.
            List<K> keyList = new List<K>();
            keyList.AddRange(indexList.Keys);
            int pos = keyList.FindIndex(predicate);
            if (pos >= 0)
            {
                return indexList[keyList[pos]];
            }
            return -1;
        }


    }
}
