/*
 * Publication name rules: a length cap, forbidden angle brackets, and a forbidden double slash or
 * backslash.
 */
namespace Lanvivio.Common
{
    public static class X5PublicationValidation
    {
        public static long Length = 150;
        public static char[] NotAllowedChars = new char[] { '<', '>' };
        public static string NotAllowedStr1 = "//";
        public static string NotAllowedStr2 = "\\";
    }
}
