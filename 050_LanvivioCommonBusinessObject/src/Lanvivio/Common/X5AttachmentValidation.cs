namespace Lanvivio.Common
{
    /// <summary>
    /// Rules for attachment names, which carry a file name: the publication length limit, the
    /// characters a file name may not hold, and no leading dot.
    /// </summary>
    public static class X5AttachmentValidation
    {
        public static long Length = 150;
        public static char[] NotAllowedChars = new char[] { '/', ':', '*', '"', '<', '>', '?', '|' };
        public static string NotAllowedStr2 = "\\";
        public static string NotAllowedStartingStr = ".";
    }
}
