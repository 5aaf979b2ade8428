/*
 * Label rules for custom fields: a length cap, forbidden characters and a forbidden backslash.
 */
namespace Lanvivio.Common
{
    public static class CustomFieldLabelValidation
    {
        public static int Length = 255;
        public static char[] NotAllowedChars = new char[] { ',', ':', '*', '"', '<', '>', '&', '?', '|', '%' };
        public static string NotAllowedStr = @"\";//<backslash>        
    }
}
