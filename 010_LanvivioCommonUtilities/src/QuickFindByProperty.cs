using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;

namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// This class is a Quick find for a Generic List of items based on
    /// a property from the item.
    /// it implements the QuickSort and Binary Split algorithms
    /// 
    /// The item uses generics as the Sortable collection type.
    /// For the Property in the collection, you pass the NAME of the
    /// property to be used when you construct this object.
    /// </summary>
    public class QuickFindByProperty<T,P>
    {

        /// <summary>
        /// The internal list of items to search through
        /// </summary>
        private List<T> itemList;

        /// <summary>
        /// A Comparer class that can sort a List, kept seperate
        /// from the QuickFind, in the event you want to reuse the
        /// list and sort in a different order.
        /// </summary>
        private GenericComparer<T> itemComparer;

        /// <summary>
        /// The Property Info for the property that will be used for the QuickFind
        /// </summary>
        private PropertyInfo propInfo;

        /// <summary>
        /// A Passed in comparer for the Property Type "P"
        /// </summary>
        private IComparer<P> propComparing;

        /// <summary>
        /// Is the property comparable without a passed in Comparer?
        /// </summary>
        private bool hasComparer;

        /// <summary>
        /// Set only by the delegate constructor. DoCompare and CompareResults test hasComparer
        /// before it.
        /// </summary>
        private DelegateComparer<P> compareDelegate;

        /// <summary>
        /// Set only by the open-delegate constructor; tested after compareDelegate.
        /// </summary>
        DelegateOpenCompare<P> openCompareDelegate;

        /// <summary>
        /// This Constructor will use the IComparable interface if it
        /// exists on the Property otherwise you will get an exception
        /// See also Constructors #3 and #4
        /// </summary>
        public QuickFindByProperty(IEnumerable<T> theArray, string propName)
        {
            // Items are copied into a private list; a null sequence makes AddRange throw.
            itemList = new List<T>();
            itemList.AddRange(theArray);
            // Sort uses a GenericComparer built from the property name with "ASC". The searches
            // assume the list is in the order that comparer produces.
            SetComparer(propName);
            // Throws if T has no such property or its type is not P. Sets hasComparer when the
            // property type implements IComparable.
            SetPropertyInfo(propName);
            
        }

        /// <summary>
        /// This Constructor is used if you know the Property will not
        /// support the IComparable interface and instead you have a 
        /// delegate that will compare the property supplied.
        /// (Useful for the string type)
        /// </summary>
        public QuickFindByProperty(IEnumerable<T> theArray, string propName, DelegateComparer<P> compareDelegate)
        {
            itemList = new List<T>();
            itemList.AddRange(theArray);
            // Sort orders the property values with this delegate, as the searches do.
            this.compareDelegate = compareDelegate;
            // Runs after compareDelegate is assigned, so a property of a type other than P passes
            // the check. hasComparer stays false, so the searches use this delegate.
            SetPropertyInfo(propName);
            itemComparer = new GenericComparer<T>(propName, "ASC", Comparer<P>.Create((x, y) => this.compareDelegate(x, y)));
        }

        /// <summary>
        /// This Constructor is used if you don't know the property type being compared
        /// and instead you have a delegate that will compare the property supplied.
        /// (Useful for the string type)
        /// </summary>
        public QuickFindByProperty(IEnumerable<T> theArray, string propName, DelegateOpenCompare<P> openCompareDelegate)
        {
            itemList = new List<T>();
            itemList.AddRange(theArray);
            // Only compareDelegate relaxes the type check, so the property must be exactly of type
            // P here. Sort and the searches use this delegate.
            this.openCompareDelegate = openCompareDelegate;
            SetPropertyInfo(propName);
            itemComparer = new GenericComparer<T>(propName, "ASC", Comparer<P>.Create((x, y) => this.openCompareDelegate(x, y)));
        }

        /// <summary>
        /// This Constructor is used if you know the Property will not
        /// support IComparable and you want to pass a comparer for the property
        /// </summary>
        public QuickFindByProperty(IEnumerable<T> theArray,IComparer<P> propertyComparer,string propName)
        {
            itemList = new List<T>();
            itemList.AddRange(theArray);
            // Assigned before SetPropertyInfo so hasComparer stays false and comparisons fall
            // through to this comparer.
            propComparing = propertyComparer;
            SetPropertyInfo(propName);
            SetComparer(propName); 
        }
       
        /// <summary>
        /// This method sets the comparer to be used for sorting.
        /// You can have mutiple sorts per itemList
        /// by calling this method several times for diferent properties
        /// then re-sort the list
        /// </summary>
        private void SetComparer(string propertyName)
        {
            // Each call replaces the previous comparer; the list keeps its current order until
            // Sort is called again.
            itemComparer = new GenericComparer<T>(propertyName,"ASC",null);
        }
       
        /// <summary>
        /// Sorts the Internal List.
        /// </summary>
        public void Sort()
        {
            itemList.Sort(itemComparer);
        }

        /// <summary>
        /// Sets the property for the Internal Find Algorithm. 
        /// </summary>
        /// <param name="propName">Name of the property</param>
        private void SetPropertyInfo(string propName)
        {
            try
            {
                Type t = typeof(T);
                propInfo = t.GetProperty(propName);
                // The property type must equal P unless a compareDelegate is present.
                if (!(propInfo.PropertyType == typeof(P)) && compareDelegate == null)
                {
                    throw new Exception("Cannot use Property named " + propName);
                }
                else
                {
                    if (propComparing == null && compareDelegate == null && openCompareDelegate == null)
                        hasComparer = (propInfo.PropertyType.GetInterface("IComparable") != null);
                }
            }
            catch (Exception)
            {
                // Every failure, including a missing property (GetProperty returns null), is
                // rethrown with this message and without the original as inner exception.
                throw new Exception("Cannot use Property named " + propName);
            }
            
        }

        /// <summary>
        /// Finds the value in the internal list based on the Property
        /// it uses a Split Array and binary search algorithm.
        /// </summary>
        /// <param name="valueToFind">The value to find</param>
        /// <param name="found">A T object to return</param>
        public bool Find(P valueToFind, out T found)
        {
            found = default(T);
            try
            {
                // Check to see if we have a collection to Find from.
                if (itemList.Count <= 0)
                    return false;

                // if there is only one item then compare it and return it.
                if (itemList.Count == 1)
                {
                    // A single item is returned only when its property matches.
                    if (CompareResults((P)propInfo.GetValue(itemList[0], null), valueToFind) != 0)
                        return false;
                    found = itemList[0];
                    return true;
                }
                


                // Search vars
                T oRetVar;			// the item to return.
                oRetVar = default(T);
                T oProbe;			// the item to use as comparison
                oProbe = default(T);
                P oRetVarProp;	// a temporary holder foe the current property value
                P oProbeProp;	// a temporary holder foe the current property value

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
                    // The value is read by reflection on every probe. If it is not of type P the
                    // cast throws, and the search returns false.
                    oProbeProp = (P)propInfo.GetValue(oProbe,null);
                    
                    // Check that we are going to use a value property
                    // or a comparer delegate
                    DoCompare(oProbeProp, valueToFind,probe,ref  lo,ref  hi);
                    
                }

                // hi is now the index of the matching criteria.
                // if hi is equal to the length of the array then we know that nothing wa found.
                if (hi == itemList.Count)
                    return false;

                // Get the item
                oRetVar = itemList[hi];

                // Get the value of the property of the item.
                oRetVarProp = (P)propInfo.GetValue(oRetVar,null);


                // Do the comparison on the property
                if (CompareResults(oRetVarProp,valueToFind) == 0)
                {
                    found = oRetVar;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// This method will search a collection of sorted values and return only ONE result.
        /// As soon as one value is found in the collection it will return.
        /// </summary>
        public bool FindAny(IEnumerable<P> valuesToFind, out List<T> allFound)
        {
            // Every value is searched and all matches are appended, whatever the summary says.
            // Returns true if at least one value matched. A value repeated in valuesToFind adds
            // its matches once per repeat.
            bool found = false;
            allFound = new List<T>();
            List<T> oCurrentFound;
            foreach (P valueToFind in valuesToFind)
            {
                if (FindAll(valueToFind, out oCurrentFound))
                {
                    allFound.AddRange(oCurrentFound);
                    if (!found)
                        found = true;
                }
            }
            return found;
        }

        /// <summary>
        /// Finds the value in the internal list based on the Property
        /// it uses a Split Array and binary search algorithm.
        /// </summary>
        /// <param name="valueToFind">The value to find</param>
        /// <param name="allFound">The T objects to return</param>
        public bool FindAll(P valueToFind, out List<T> allFound)
        {
            allFound = new List<T>();
            try
            {
                // Check to see if we have a collection to Find from.
                if (itemList.Count <= 0)
                    return false;

                // if there is only one item then compare it and return it.
                if (itemList.Count == 1)
                {
                    if (CompareResults((P)propInfo.GetValue(itemList[0], null), valueToFind) != 0)
                        return false;
                    allFound.Add(itemList[0]);
                    return true;
                }

                // Search vars
                T oRetVar;			// the item to return.
                oRetVar = default(T);
                T oProbe;			// the item to use as comparison
                oProbe = default(T);
                P oRetVarProp;	// a temporary holder foe the current property value
                P oProbeProp;	// a temporary holder foe the current property value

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
                    oProbeProp = (P)propInfo.GetValue(oProbe, null);

                    // Check that we are going to use a value property
                    // or a comparer delegate
                    DoCompare(oProbeProp, valueToFind, probe, ref lo, ref hi);

                }

                // hi is now the index of the matching criteria.
                // if hi is equal to the length of the array then we know that nothing wa found.
                if (hi == itemList.Count)
                    return false;

                // Get the item
                oRetVar = itemList[hi];

                // Get the value of the property of the item.
                oRetVarProp = (P)propInfo.GetValue(oRetVar, null);


                // Do the comparison on the property
                if (CompareResults(oRetVarProp, valueToFind) == 0)
                {
                    // Collects forward from hi while values compare equal; this relies on equal
                    // values being adjacent after sorting.
                    allFound.Add(oRetVar);
                    while (true)
                    {
                        // Get the next item.
                        hi++;
                        // Is it past the bounds of the array
                        if (hi >= itemList.Count)
                            break;
                        T oCurrentItem = itemList[hi];
                        P oFetchedValue = (P)propInfo.GetValue(oCurrentItem, null);
                        // Is same value, so add to all found. or Moved Past the search criteria
                        // I.E. the array was sorted so if the next item in the list does not
                        // match the criteria we know that there is no reason to keep looking only
                        // continue to look while files match given sort property
                        if (CompareResults(oFetchedValue, valueToFind) != 0)
                            break;
                        else
                            allFound.Add(oCurrentItem);

                    }
                    return true;

                }
                else
                {
                    return false;
                }

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// This method searches for an index of an item in the list using the binary search algorithm
        /// The object being searched for must be of the same class type as what is being stored.
        /// </summary>
        /// <param name="valueToFind">The value to be found</param>
        /// <returns>This is index in the collection if the item is found. Otherwise -1</returns>
        public int FindIndexOf(P valueToFind)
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
                P oRetVarProp;	// a temporary holder foe the current property value
                P oProbeProp;	// a temporary holder foe the current property value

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
                    oProbeProp = (P)propInfo.GetValue(oProbe, null);

                    // Check that we are going to use a value property
                    // or a comparer delegate
                    DoCompare(oProbeProp, valueToFind, probe, ref lo, ref hi);

                }
                // Clamped so the lo returned below is never -1.
                if (lo < 0)
                    lo = 0;
                
                // hi is now the index of the matching criteria.
                // if hi is equal to the length of the array then we know that nothing wa found.
                if (hi == itemList.Count)
                    return -1;

                // Get the item
                oRetVar = itemList[hi];

                // Get the value of the property of the item.
                oRetVarProp = (P)propInfo.GetValue(oRetVar, null);


                // Do the comparison on the property
                if (CompareResults(valueToFind, oRetVarProp) > 0)
                    return -1;
                else
                {
                    if (CompareResults(valueToFind, oRetVarProp) == 0)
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
        /// Takes an object of Type P and compares it to the value
        /// given and adjusts the high and low to split
        /// the internal array up evenly.
        /// </summary>
        private void DoCompare(P oProbeProp, P valueToFind, int probe, ref int low,ref int high)
        {

            // Check that we are going to use a value property
            // or a comparer delegate
            if (hasComparer)
            {
                // Probe value first, search value second.
                if (((IComparable)oProbeProp).CompareTo(valueToFind) < 0)
                    low = probe;			// Set new lower limit
                else
                    high = probe;       // Set new higher limit
            }
            else if (compareDelegate != null)
            {
                if (compareDelegate(oProbeProp, valueToFind) < 0)
                    low = probe;		// Set new lower limit
                else
                    high = probe;       // Set new higher limit
            }
            else if (openCompareDelegate != null)
            {
                if (openCompareDelegate(oProbeProp, valueToFind) < 0)
                    low = probe;		// Set new lower limit
                else
                    high = probe;       // Set new higher limit
            }
            else
            {
                // propComparing gets (probe, valueToFind), as the other three branches do.
                if (propComparing.Compare(oProbeProp, valueToFind) < 0)
                    low = probe;			// Set new lower limit
                else
                    high = probe;			// Set new higher limit
            }
        }

        /// <summary>
        /// Same precedence as DoCompare: IComparable, then compareDelegate, then
        /// openCompareDelegate, then propComparing.
        /// </summary>
        private int CompareResults(P oRetVarProp,P valueToFind)
        {
            if (hasComparer)
            {
                // A null stored value throws here; the callers' catch turns that into not found.
                return ((IComparable)oRetVarProp).CompareTo(valueToFind);
            }
            else if (compareDelegate != null)
            {
                return compareDelegate(oRetVarProp, valueToFind);
            }
            else if (openCompareDelegate != null)
            {
                return openCompareDelegate(oRetVarProp, valueToFind);
            }
            else
                return propComparing.Compare(oRetVarProp, valueToFind);
        }


    }
    

}
