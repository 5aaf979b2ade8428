/*
 * Naming rules for groups: a length limit of 49, forbidden characters, and backslash as a
 * substring.
 */
namespace Lanvivio.Common
{
    public static class GroupValidation
    {
        public static long Length = 49;
        
        public static char[] NotAllowedChars = { '<', '>', '\\' };

        public static string NotAllowedStr = ("\\");
    }
}
