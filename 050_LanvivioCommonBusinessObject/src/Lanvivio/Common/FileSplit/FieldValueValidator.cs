using System;

namespace Lanvivio.Common.FileSplit
{
    /// <summary>
    /// Checks whether text typed for a field value can be read as a number or a date.
    /// </summary>
    public static class FieldValueValidator
    {
        /// <summary>
        /// Uses a fixed en-US culture, so "1,234.5" is accepted as a number whatever the machine
        /// locale; null or empty input gives false.
        /// </summary>
        public static bool IsNumeric(string NumToValidate)
        {
            if (!string.IsNullOrEmpty(NumToValidate))
            {
                // parse the string as a Double value
                double value = 0;

                // use a culture that uses '.' as the decimal separator
                System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US", true);

                // pass NumberStyles.Any and the culture's number format to TryParse
                return double.TryParse(NumToValidate, System.Globalization.NumberStyles.Any, culture.NumberFormat, out value);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike IsNumeric, this uses the current culture, so the same text can pass on one
        /// machine and fail on another. Null or empty input gives false.
        /// </summary>
        public static bool IsDate(string dateString)
        {
            if (!string.IsNullOrEmpty(dateString))
            {
                try
                {
                    var dt = DateTime.Parse(dateString);
                }
                catch
                {
                    return false;
                }
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
