/*
 * Maximum character length for a custom field's string default value.
 */
namespace Lanvivio.Common
{
    public static class CustomFieldDefaultValueStringValidation
    {
        public static int Length = 255;
    }
}
