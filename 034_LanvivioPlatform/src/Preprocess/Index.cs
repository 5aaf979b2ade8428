using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Lanvivio.Platform.Preprocess
{
    /// <summary>
    /// This class encapsulates an index.
    /// </summary>
    [Serializable]
    public class Index : IComparable<Index>
    {
        /// <summary>
        /// Delimiter to separate different levels of an index.
        /// </summary>
        private static char[] delimiter = { '.' };
        /// <summary>
        /// Levels from the top down, for example 2.3.1 is held as [2, 3, 1].
        /// </summary>
        private List<int> numbers;

        /// <summary>
        /// Get the index numbers
        /// </summary>
        public List<int> IndexNumbers
        {
            get { return numbers; }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Index()
        {
            numbers = new List<int>();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="numbers">A list of numbers representing the index.</param>
        public Index(List<int> numbers)
        {
            // The list is stored as given, not copied, so later changes by the caller show
            // through.
            this.numbers = numbers;
        }

        /// <summary>
        /// Create an index from its string representation.
        /// </summary>
        /// <param name="strIdx">The string representation of an index.</param>
        /// <returns>The index encapsulated in the original string or an instance of "IllegalIndex" if the original string does not contain a legal index.</returns>
        public static Index Create(String strIdx)
        {
            // Becomes false on a non-numeric part, a null string or any number at or below zero.
            bool flag = true;
            List<int> numbers = new List<int>();
            if (strIdx != null)
            {
                // An empty string splits into one empty part, which fails to parse and makes the
                // index illegal.
                String[] nums = strIdx.Split(delimiter);
                if (nums != null)
                {
                    foreach (String word in nums)
                    {
                        try
                        {
                            // Int32.Parse accepts surrounding spaces and a sign; "-1" parses here
                            // and is rejected by the zero check below.
                            numbers.Add(Int32.Parse(word));
                        }
                        catch (FormatException)
                        {
                            flag = false;
                            // Only FormatException is caught; an OverflowException from a part too
                            // large for an int escapes to the caller.
                            break;
                        }
                    }
                }
                if (flag)
                {
                    // A second level of zero marks a top-level index: "3.0" becomes [3], matching
                    // how ToString writes top-level indexes.
                    if (numbers.Count == 2 && numbers[1] == 0)
                    {
                        numbers.RemoveAt(1);
                    }

                    //Check each single number. Zero is not allowed.
                    foreach (int num in numbers)
                    {
                        // Zero and negative levels are illegal, so "3.0.1" or "0" give an
                        // IllegalIndex; only the two-level "n.0" form is forgiven above.
                        if (num <= 0)
                        {
                            flag = false;
                            break;
                        }
                    }
                }
            }
            else
            {
                flag = false;
            }
            if (flag)
            {
                return new Index(numbers);
            }
            else
            {
                // Failure never throws for bad format; callers test for IllegalIndex instead.
                return new IllegalIndex(strIdx);
            }
        }

        /// <summary>
        /// Get the last number of an index.
        /// </summary>
        public int Position
        {
            // Throws on an index with no numbers, such as RootIndex or IllegalIndex.
            get { return numbers[numbers.Count - 1]; }
        }

        /// <summary>
        /// Convert an index into the string form.
        /// </summary>
        /// <returns>The string repsentation of an index.</returns>
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < numbers.Count; i++)
            {
                if (i > 0)
                {
                    sb.Append(".");
                }
                sb.Append(numbers[i]);
            }
            //if it contains only one level, add the 2nd level automatically.
            if (numbers.Count == 1)
            {
                // Top-level indexes are written as "n.0", for example [3] gives "3.0"; Create
                // reads that back as [3].
                sb.Append(".0");
            }
            return sb.ToString();
        }

        //Regular expression to extract the index number from a filename.
        static Regex matchRegex = new Regex(@"^\s*\d+(\.\d+)*\s+.*");
        /// <summary>
        /// Same pattern without the anchor and trailing name, used to cut the index prefix once
        /// matchRegex has confirmed one exists.
        /// </summary>
        static Regex extractRegex = new Regex(@"\s*\d+(\.\d+)*\s+");

        /// <summary>
        /// Parse the original file name into index + name.
        /// </summary>
        /// <param name="name">String representing the file name.</param>
        /// <returns>A string array of 2 - first element containing the index and second element containing the file name.</returns>
        public static String[] parseFileName(String name)
        {
            //Put the restult into a 2-element array. index-0: the index number; index-1: document name.
            String[] result = new String[2];
            String index = null;
            String remains = null;
            if (name != null)
            {
                // When no index prefix is found the whole trimmed name is the remainder and the
                // index stays null.
                remains = name.Trim();
                //Check if there is any index-number in the name.
                if (matchRegex.Match(name).Success)
                {
                    // Extract the index number from the name.
                    CaptureCollection cc = extractRegex.Match(name).Captures;
                    // The capture length includes leading whitespace, so the Substring below cuts
                    // from the start of the untrimmed name.
                    if (cc != null && cc.Count > 0)
                    {
                        //There should be only one element in the Captures collection.
                        Capture c = cc[0];
                        //Cut out the index number.
                        remains = name.Substring(c.Length).Trim();
                        //Put the index number into the result array.
                        index = c.Value.Trim();
                    }
                }
            }
            // Example: "  2.1 Report.pdf" gives ["2.1", "Report.pdf"]; "Report.pdf" gives [null,
            // "Report.pdf"].
            result[0] = index;
            result[1] = remains;
            return result;
        }

        /// <summary>
        /// Check if two inex are equal.
        /// </summary>
        /// <param name="obj">the index is compared to.</param>
        /// <returns>Return true if the two index are equal.</returns>
        public override bool Equals(object obj)
        {
            bool result = false;
            // Any two Index objects with the same numbers are equal regardless of subclass, so an
            // IllegalIndex and a RootIndex, both empty, compare equal.
            if (obj != null && obj is Index)
            {
                Index idx = obj as Index;
                if (idx.IndexNumbers.Count == numbers.Count)
                {
                    result = true;
                    for (int i = 0; i < numbers.Count; i++)
                    {
                        if (numbers[i] != idx.IndexNumbers[i])
                        {
                            result = false;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Get the hash code for an index
        /// </summary>
        /// <returns>hash code for an index</returns>
        public override int GetHashCode()
        {
            // A plain sum, so reordered levels collide: 1.2 and 2.1 share a hash code. This stays
            // consistent with Equals.
            int hashcode = 0;
            for (int i = 0; i < numbers.Count; i++)
            {
                hashcode += numbers[i].GetHashCode();
            }
            return hashcode;
        }

        /// <summary>
        /// Check if current index is a direct child of a given index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns>True if the current index is a direct child of the given index</returns>
        public bool IsChildOf(Index index)
        {
            bool result = false;
            if (index != null)
            {
                // A direct child has exactly one more level and the same leading numbers, for
                // example 2.3 is a child of 2 but 2.3.1 is not.
                result = ( index.IndexNumbers.Count == numbers.Count - 1 && IsDecendentOf(index));
            }
            return result;
        }

        /// <summary>
        /// Check if current index is a decendant of a given index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns>True if the current index is a child (any level) decendant of the given index</returns>
        public bool IsDecendentOf(Index index)
        {
            bool result = false;
            // An IllegalIndex is never an ancestor. A RootIndex, with no numbers, is an ancestor
            // of every non-empty index.
            if (index != null && ! (index is IllegalIndex) && index.IndexNumbers.Count < numbers.Count)
            {
                result = true;
                for (int i = 0; i < index.IndexNumbers.Count; i++)
                {
                    if (numbers[i] != index.IndexNumbers[i])
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }    

        /// <summary>
        /// Check if the current index is a top-level index
        /// </summary>
        /// <returns></returns>
        public bool IsTopLevel() 
        {
            return (IndexNumbers.Count == 1);
        } 

        /// <summary>
        /// Retrieve the parent index of the current index.
        /// </summary>
        public Index ParentIndex
        {
            get
            {
                List<int> parentIndexNumbers = new List<int>();
                // Drops the last level, for example 2.3.1 gives 2.3.
                for(int i = 0 ; i < numbers.Count - 1; i++)
                {
                    parentIndexNumbers.Add(numbers[i]);
                }
                // A top-level index has RootIndex as its parent rather than an empty plain Index.
                if (parentIndexNumbers.Count <= 0) {
                    return new RootIndex();
                }
                return new Index(parentIndexNumbers);
            }
        }        

        /// <summary>
        /// Get the presiblings of the current index. 
        /// If the last number of the current index is 10 (i.e. this index represents the 10th child), this method will try to retrieve the presiblings. 
        /// There will be 9 presiblings to be extracted, with the position of the 9 presiblings: from 1 till 9. 
        /// If any of the presiblings is not available, the caller is supposed to provide the task to find an available index for the presiblings.
        /// </summary>
        public List<Index> PreSiblings
        {
            get
            {
                List<Index> presiblings = new List<Index>();
                List<int> parentIndexNumbers = ParentIndex.IndexNumbers;                
                // Example: for 2.4 this yields 2.1, 2.2 and 2.3; for position 1 the list is empty.
                // Throws on an index with no numbers.
                for (int i = 1; i < Position; i++)
                {
                    //Put a copy of parent index numbers into the new list.
                    List<int> preSibIndexNumbers = new List<int>(parentIndexNumbers);
                    //Put a new inted.
                    preSibIndexNumbers.Add(i);
                    //Create a new instance of Index and put it into the preSibling list.
                    presiblings.Add(new Index(preSibIndexNumbers));
                }               
                return presiblings;
            }
        }

        /// <summary>
        /// Compare the current index to a given index.
        /// </summary>
        /// <param name="other">The index to be compared to the current index</param>
        /// <returns>An integer larger than 0 if the current index is after the given index; smaller than 0 if the current index is before the given index; 0 if the two indexes are the same.</returns>
        public int CompareTo(Index other)
        {
            // Null sorts first; a RootIndex sorts after every other index.
            int result = 1; //If the othe rindex is null, the current index should be after.
            if (other != null)
            {
                if (this is RootIndex)
                {
                    if (other is RootIndex)
                    {
                        result = 0;
                    }
                    else
                    {
                        result = 1;
                    }
                }
                else
                {
                    if (other is RootIndex)
                    {
                        result = -1;
                    }
                    else
                    {
                        for (int i = 0; i < numbers.Count; i++)
                        {
                            if (i < other.IndexNumbers.Count)
                            {
                                // Compares level by level, for example 2.3 against 2.10 gives 3
                                // minus 10, so numeric and not textual order.
                                result = numbers[i] - other.IndexNumbers[i];
                            }
                            else
                            {
                                // This branch is never reached once the other index is shorter, as
                                // numbers.Count bounds the loop.
                                result = 1;
                            }
                            if (result != 0)
                            {
                                break;
                            }
                        }
                        if (result == 0)
                        {
                            // With equal leading levels the shorter index comes first, so 2 sorts
                            // before 2.1.
                            result = numbers.Count - other.IndexNumbers.Count;
                        }
                    }
                }
            }
            return result;
        }
    }
}
