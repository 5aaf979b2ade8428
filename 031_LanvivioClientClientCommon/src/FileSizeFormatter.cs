/*
 * Turns byte counts into display strings with localized unit labels, through the ICustomFormatter
 * hook or two static helpers. The constants are binary multiples: 1024, 1024² and 1024³.
 */
using System;
using System.Globalization;
using Lanvivio.Common;
using Lanvivio.Client.ClientCommon.Properties;


namespace Lanvivio.Client.ClientCommon
{
    /// <summary>
    /// Summary description for FileSizeFormatter.
    /// </summary>
    public class FileSizeFormatter : IFormatProvider, ICustomFormatter
    {
        public const long KB = 1024;
        public const long MB = 1048576;
        public const long GB = 1073741824;
        /// <summary>
        /// Returns itself for any requested type, so string.Format with this provider routes every
        /// placeholder through Format below.
        /// </summary>
        public object GetFormat(Type formatType)
        {
            return this;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            string displayValue = arg.ToString();

            // Only long values are converted: -1 gives an empty string, and other longs become
            // kilobytes rounded up, e.g. 1500 → 1.46 → "2 KB". Other types keep ToString.
            if (arg is long)
            {
                double size = Convert.ToDouble(arg, CultureInfo.CurrentCulture);
                if (size == -1)
                {
                    displayValue = "";
                }
                else
                {
                    size = Math.Ceiling(size / KB);
                    displayValue = string.Format(CultureInfo.CurrentCulture, "{0} {1}", size, Resource.KB);
                }
            }
            return displayValue;
        }

        public static string GetFormattedFileSize(long filesize)
        {
            // Comparisons are strict, so 1024 stays in bytes while 1536 gives "1.5" with the KB
            // label; at most two decimals show.
            double size = filesize > GB ? filesize / (double)GB :
                            filesize > MB ? filesize / (double)MB :
                            filesize > KB ? filesize / (double)KB : filesize;
            return string.Format("{0:0.##} {1}", size,
                                       filesize > GB ? Resource.GB :
                                        filesize > MB ? Resource.MB :
                                        filesize > KB ? Resource.KB : Resource.Bytes);

        }

        public static string GetFormattedFileSizeKB(long filesize)
        {
            long remainder;
            // Any positive remainder adds a whole kilobyte: 1025 is 1 remainder 1, giving 2. A
            // negative remainder does not, so -1 gives 0.
            double size = Math.DivRem(filesize, KB, out remainder);
            if (remainder > 0)
            {
                size++;
            }

            return string.Format(CultureInfo.CurrentCulture, "{0:#0.##} {1}", size,
                                     Resource.KB);
        }

    }
}
