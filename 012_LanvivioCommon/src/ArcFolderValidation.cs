/*
 * Naming rules for archive folders: old and new length limits exposed through getter-only
 * properties, so callers cannot reassign them, plus the same forbidden characters and substrings
 * as archive documents.
 */
namespace Lanvivio.Common
{
    public static class ArcFolderValidation
    {
        private static long oldFolderNameLength = 60;
        private static long newFolderNameLength = 250;

        public static long OldLength { get { return oldFolderNameLength; } }
        public static long NewLength { get { return newFolderNameLength; } }

        public static char[] NotAllowedChars = { '/', ':', '*', '"', '<', '>', '?', '|' };

        public static string NotAllowedStr1 = ("/");
        public static string NotAllowedStr2 = ("\\");
    }
}
