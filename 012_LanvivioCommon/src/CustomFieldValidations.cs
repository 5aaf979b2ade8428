/*
 * Limits for custom fields: maximum lengths for string and number default values and for labels,
 * plus characters and a backslash substring that labels may not contain.
 */
namespace Lanvivio.Common
{
    public static class CustomFieldDefaultValueStringValidation
    {
        public static int Length = 255;
    }

    public static class CustomFieldDefaultValueNumberValidation
    {
        public static int Length = 15;
    }

    public static class CustomFieldLabelValidation
    {
        public static int Length = 255;

        public static char[] NotAllowedChars = { ',', ':', '*', '"', '<', '>', '&', '?', '|', '%' };
        public static string NotAllowedStr = ("\\");
    }
}
