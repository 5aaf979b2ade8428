using System;
using Lanvivio.Client.ClientCommon.Properties;
using System.Globalization; 

namespace Lanvivio.Client.ClientCommon
{
    /// <summary>
    /// To provide file size formatter 
    /// </summary>
    public class FileSizeFormatter:IFormatProvider,ICustomFormatter
    {
        /// <summary>
        /// Binary units. For example, MB is 1,048,576 and GB is 1,073,741,824.
        /// </summary>
        public const Int64 KB = 1024;
        public const Int64 MB = KB * 1024;
        public const Int64 GB = MB*1024;

        public object GetFormat(Type formatType)
        {
            // The same object serves as both the provider and the formatter for every type asked
            // for.
            return this;
        }
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            // Values that are not long come back from ToString unchanged. A null arg throws here.
            string result = arg.ToString();
            //Checks for type long, only then applies formatting
            if (arg is long)
            {
                //converts to kilobytes, rounded up
                double size = Convert.ToDouble(arg,CultureInfo.CurrentCulture);
                // -1 is treated as "no size" and shown as empty text.
                if (size == -1)
                {
                    
                    result = "";
                }
                else
                {
                    // Always rounds up to whole KB. For example, 1 byte gives "1 KB", 1025 gives
                    // "2 KB", and 0 gives "0 KB".
                    size = Math.Ceiling(size / KB);
                    result = string.Format(CultureInfo.CurrentCulture,"{0} {1}", size, Resource.KB);
                }
            }
            return result;
        }

        /// <summary>
        /// Uses strict greater-than, so exactly 1024 bytes shows as "1024 Bytes" and 1536 bytes
        /// shows as "1.5 KB". The format call uses the current culture.
        /// </summary>
        public static string GetFormattedFileSize( long filesize )
        {
            // Calculate file size
            var size = filesize > GB ? (double)filesize / FileSizeFormatter.GB :
                        filesize > MB ? (double)filesize / FileSizeFormatter.MB :
                        filesize > KB ? (double)filesize / FileSizeFormatter.KB : filesize;

            // Build formatted file size string
            return string.Format( "{0:0.##} {1}", size, filesize > GB ? Resource.GB :
                                                        filesize > MB ? Resource.MB : filesize > KB ? Resource.KB : Resource.Bytes );
        }

        //To show file size in KB only
        public static string GetFormattedFileSizeKB(long filesize)
        {
            //divide and round up when there is a remainder
            long remainder;
            // Integer division plus one if there is any remainder. For example, 2049 gives 2, then
            // 3 KB. A negative size gives a negative remainder and is not bumped up.
            double size = Math.DivRem(filesize, KB, out remainder);
            if (remainder > 0)
                size++;
            // Build formatted file size string
            return string.Format(CultureInfo.CurrentCulture,"{0:#0.##} {1}", size, Resource.KB);
        }
    }   
   
}
