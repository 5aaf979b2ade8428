/*
 * Length cap and forbidden characters for file-split titles.
 */
namespace Lanvivio.Common.FileSplit
{
    public static class TitleValidator
    {
        public static int Length = 60;
        public static char[] NotAllowedChars = new char[] { '/', ':', '*', '"', '<', '>', '?', '|' };
    }
}
