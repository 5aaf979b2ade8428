/*
 * Naming rules for archive documents: two length limits, characters and substrings to reject, and
 * a disallowed leading period. Backslash is listed only as a substring, not in the character
 * array.
 */
namespace Lanvivio.Common
{
    public static class ArcDocumentValidation
    {

        public static long Length = 245;
        public static long NewLength = 255;

        public static char[] NotAllowedChars = { '/', ':', '*', '"', '<', '>', '?', '|' };

        public static string NotAllowedStr1 = ("/");
        public static string NotAllowedStr2 = ("\\");
        public static string NotAllowedStartingStr = (".");
    }
}
