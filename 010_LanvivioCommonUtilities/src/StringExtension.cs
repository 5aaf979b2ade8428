/*
 * Extension methods on string for trimming, comparison-aware replacement and UTF-8 Base64
 * encoding.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Lanvivio.Common.Utilities
{
    public static class StringExtension
    {
        /// <summary>
        /// Null and empty input come back as given.
        /// </summary>
        public static string TrimLastCharacter(this String str)
        {
            if (!string.IsNullOrEmpty(str))
            {
                if (str.Length > 0)
                {
                    return str.Substring(0, str.Length - 1);
                }
            }

            return str;
        }

        /// <summary>
        /// Replaces only the first match found with the given StringComparison, so "aXbx" with "x",
        /// "y" and OrdinalIgnoreCase gives "aybx"; no match returns source unchanged.
        /// </summary>
        public static string Replace(this string source, string oldString, string newString, StringComparison comp)
        {
            int index = source.IndexOf(oldString, comp);

            if (index < 0)
            {
                return source;
            }

            source = source.Remove(index, oldString.Length);
            source = source.Insert(index, newString);

            return source;
        }

        public static string Base64Encode(this string source)
        {
            return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(source));
        }
    }
}
