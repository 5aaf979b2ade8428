/*
 * Maximum character length for a custom field's numeric default value.
 */
namespace Lanvivio.Common
{
    public static class CustomFieldDefaultValueNumberValidation
    {
        public static int Length = 15;
    }
}
