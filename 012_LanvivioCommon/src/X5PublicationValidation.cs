/*
 * Naming rules for X5 publications: length 150, forbidden angle brackets, and the substrings "//"
 * and backslash.
 */
namespace Lanvivio.Common
{
    public static class X5PublicationValidation
    {
        public static long Length = 150;

        public static char[] NotAllowedChars = { '<', '>' };

        public static string NotAllowedStr1 = ("//");
        public static string NotAllowedStr2 = ("\\");

    }
}
