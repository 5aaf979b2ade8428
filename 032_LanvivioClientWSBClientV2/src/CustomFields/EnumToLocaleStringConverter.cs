using System;
using System.Windows.Data;
using Lanvivio.Common;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    /// <summary>
    /// Convert data type to string.
    /// </summary>
    [ValueConversion(typeof(DataTypes), typeof(string))]
    public class EnumToLocaleStringConverter : IValueConverter
    {
        /// <summary>
        /// Converts a value
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any value that is not a DataTypes member, null included, shows as an empty string,
            // so the binding target gets no text instead of an error.
            string retVal = string.Empty;
            if (value != null && value is DataTypes)
                retVal = ILResources.GetEnumString(value);

            return retVal;
        }

        /// <summary>
        /// Converts a value
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This converter is one-way only: a two-way binding throws as soon as the target
            // pushes a value back.
            throw new Exception("Can't convert back");
        }
    }
}
