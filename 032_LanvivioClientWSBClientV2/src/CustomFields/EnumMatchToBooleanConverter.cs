using System;
using System.Windows.Data;

namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    /// <summary>
    /// Converts an enum value to a boolean telling whether it matches the converter parameter.
    /// </summary>
    public class EnumMatchToBooleanConverter : IValueConverter
    {
        /// <summary>
        /// Returns true if the value matches the parameter (case insensitive).
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The enum member name to compare with.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A missing value or parameter counts as no match, so the bound target reads false
            // instead of throwing.
            if (value == null || parameter == null)
                return false;

            string checkValue = value.ToString();
            string targetValue = parameter.ToString();
            // The comparison is by member name and ignores case, so a parameter of "text" matches
            // a value whose ToString() is "Text".
            return checkValue.Equals(targetValue, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Returns the enum member named by the parameter when the value is true.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The enum member name.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null || parameter == null)
                return null;

            // The target must supply a bool, or this cast throws. Only true writes back the named
            // member; false yields null.
            bool useValue = (bool)value;
            string targetValue = parameter.ToString();
            if (useValue)
                return Enum.Parse(targetType, targetValue);

            return null;
        }
    }
}
