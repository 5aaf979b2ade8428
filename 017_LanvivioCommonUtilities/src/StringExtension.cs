using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Lanvivio.Common.Utilities
{
    public static class StringExtension
    {
        /// <summary>
        /// Removes the last character from the end of the string.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string TrimLastCharacter(this string str)
        {
            if (!String.IsNullOrEmpty(str) && str.Length > 0)
            {
                // Only the last character goes, so "abcc" becomes "abc". Null and empty strings
                // come back unchanged.
                return str.Substring(0, str.Length - 1); ;
            }
            return str;
        }

        /// <summary>
        /// Replaces only the first occurrence found under comp: "AbcABC" with "abc"→"x" under
        /// OrdinalIgnoreCase gives "xABC". An empty oldString is found at 0, so newString is
        /// prepended.
        /// </summary>
        public static string Replace(this string source, string oldString, string newString, StringComparison comp)
        {
            int index = source.IndexOf(oldString, comp);

            if (index >= 0)
            {
                source = source.Remove(index, oldString.Length);
                source = source.Insert(index, newString);
            }

            return source;
        }

        /// <summary>
        /// encode any string to Base64 string
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string Base64Encode(this string source)
        {
            // Encodes the UTF-8 bytes; a null source throws.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(source));
        }
    }
}
