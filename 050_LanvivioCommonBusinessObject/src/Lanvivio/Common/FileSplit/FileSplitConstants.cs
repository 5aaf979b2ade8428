/*
 * A fixed delimiter string shared by the file-split code.
 */
namespace Lanvivio.Common.FileSplit
{
    public static class FileSplitConstants
    {
        public static string Delimiter = "URL:LanviVio:PDFDocumentDelimiter";
    }
}
