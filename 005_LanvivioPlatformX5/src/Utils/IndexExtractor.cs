/*
 * Splits a leading braced index such as "{3}" or "{1.2.5}" off the front of a name and returns the
 * index and the remaining name as a two-element array.
 */
using System;
using System.Text.RegularExpressions;

namespace Lanvivio.Platform.X5.Utils
{
    public static class IndexExtractor
    {
        /// Parse and extract index from name. The index should be in the regular expression {0}, where,
        /// 0 can be any number (any number of digits). If index found, return index and name with regular
        /// expression index eliminated. If not found, index returned as empty string and name returned 
        /// as given. This handles all erroneous conditions like null input etc.
        /// </summary>
        private static Regex matchRegex = new Regex(@"^\s*\{\d+(\.\d+)*\}.*");
        /// <summary>
        /// This pattern is unanchored and takes in leading whitespace. matchRegex has already shown
        /// that the name starts with the index, so the first match found is that leading one.
        /// </summary>
        private static Regex extractRegex = new Regex(@"\s*\{\d+(\.\d+)*\}");
        /// <summary>
        /// Extract index from name.
        /// </summary>
        /// <param name="name">Name from which to extract index.</param>
        /// <returns>Array of size 2. First element is index. Second is name.</returns>
        public static String[] parse(String name)
        {
            String index = String.Empty;
            String modifiedName = null;
            if ((name != null))
            {
                modifiedName = name.Trim();
                if (matchRegex.Match(name).Success)
                {
                    // A match's Captures collection holds the match itself, so coll[0] is the text
                    // from the start through the closing brace. Example: "  {1.2} Name" captures "
                    // {1.2}", which is 7 characters, giving the name "Name" and the index "1.2".
                    CaptureCollection coll = extractRegex.Match(name).Captures;
                    if ((coll != null) && (coll.Count > 0))
                    {
                        Capture capturedItem = coll[0];
                        modifiedName = name.Substring(capturedItem.Length).Trim();
                        index = capturedItem.Value.Trim();
                        index = index.Substring(1, index.Length - 2).Trim();
                    }
                }
            }
            // Null input returns an empty index and a null name. A name without a leading index
            // comes back trimmed, with an empty index.
            return new String[] { index, modifiedName };
        }

    }
}
