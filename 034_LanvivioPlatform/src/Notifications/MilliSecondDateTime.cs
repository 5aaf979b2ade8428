/*
 * Converts between DateTime values and millisecond counts since the Unix epoch, which are carried
 * as strings. GetAsDateTime parses the string, adds it to a UTC epoch and returns local time, or
 * null on any failure. GetDateTime formats that result. ConvertDateTimeToJavaMilliseconds goes the
 * other way.
 */
using System;

namespace Lanvivio.Platform.Notifications
{
    public static class MilliSecondDateTime
    {
        private static DateTime ConvertJavaMiliSecondToDateTime(long javaMS)
        {
            DateTime sTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // The epoch is built as UTC, so ToLocalTime moves the result into the machine's time
            // zone; for example, 1500 becomes 00:00:01.5 UTC shown as local time.
            return sTime.Add(new TimeSpan(javaMS * TimeSpan.TicksPerMillisecond)).ToLocalTime();
        }

        public static string ConvertDateTimeToJavaMilliseconds(DateTime dt)
        {
            // MinValue stands for "no date" and gives an empty string rather than a large negative
            // count.
            if (dt == DateTime.MinValue)
            {
                return string.Empty;
            }

            // A local dt is converted to UTC, and the result is whole milliseconds. For example,
            // 1970-01-01 00:00:01.5 UTC gives "1500".
            DateTime utc = dt.Kind == DateTimeKind.Local ? dt.ToUniversalTime() : dt;
            return ((long)(utc - new DateTime(1970, 01, 01)).TotalMilliseconds).ToString();
        }

        //Returns converted DateTime from milli second string. 
        public static DateTime? GetAsDateTime(string milliseconds)
        {
            DateTime? returnDateTime = null;

            try
            {
                if (!string.IsNullOrEmpty(milliseconds) && milliseconds.Length > 0)
                {
                    // Non-numeric text makes Convert.ToInt64 throw, and so does a count outside
                    // the DateTime range when it is added; the catch below turns both into null.
                    returnDateTime = ConvertJavaMiliSecondToDateTime(Convert.ToInt64(milliseconds));
                }
            }
            catch (Exception)
            {
                returnDateTime = null;
            }
            return returnDateTime;
        }

        //Returns converted DateTime string from milli second string. 
        public static string GetDateTime(string milliseconds)
        {
            DateTime? dt = GetAsDateTime(milliseconds);
            // Empty or unparsable input ends as an empty string; otherwise "G" uses the current
            // culture's short date and long time pattern.
            if (!dt.HasValue)
            {
                return string.Empty;
            }

            return dt.Value.ToString("G");
        }
    }
}
