/*
 * Length cap and forbidden characters for file-split variable field names.
 */
namespace Lanvivio.Common.FileSplit
{
    public static class VariableFieldNameValidator
    {
        public static int Length = 245;
        public static char[] NotAllowedChars = new char[] { '/', ':', '*', '"', '<', '>', '?', '|' };
    }
}
