/*
 * Naming rules for X5 folders: length 60, forbidden angle brackets, and the substrings "//" and
 * backslash.
 */
namespace Lanvivio.Common
{
    public static class X5FolderValidation
    {
        public static long Length = 60;

        public static char[] NotAllowedChars = { '<', '>' };

        
        public static string NotAllowedStr1 = ("//");
        public static string NotAllowedStr2 = ("\\");
    }
}
