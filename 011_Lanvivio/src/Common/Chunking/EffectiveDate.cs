/*
 * Keeps a moment as a string count of milliseconds since the Unix epoch, mapped to the XML element
 * milliseconds. GetDateTime parses that string into a local DateTime, and
 * ConvertDateTimeToJavaMiliSecond turns a DateTime back into the count.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Common.Chunking
{
    [Serializable]
    public class effectiveDate
    {
        private string milliseconds;
        

        [XmlElement("milliseconds")]
        public string Milliseconds
        {
            get
            {
                return milliseconds;
            }
            set
            {
                milliseconds = value;
            }
        }

        public effectiveDate()
        {
            milliseconds = "";
        }
        private DateTime ConvertJavaMiliSecondToDateTime(long javaMS)
        {
            DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Each millisecond is 10,000 ticks, so 1500 becomes 15,000,000 ticks, 1.5 seconds past
            // the UTC epoch, before the shift to local time.
            return dateTime.Add(new TimeSpan(javaMS * 10000)).ToLocalTime();
        }

        public long ConvertDateTimeToJavaMiliSecond(DateTime dateTime)
        {
            DateTime dateTime1 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // The input is moved to UTC first, and integer division drops any leftover
            // sub-millisecond ticks.
            return (dateTime.ToUniversalTime().Ticks - dateTime1.Ticks) / 10000L;
        }
        public DateTime GetDateTime()
        {
            // An empty string leaves DateTime.MinValue as the result.
            DateTime effectiveDate = DateTime.MinValue;
            try
            {
                if ((!string.IsNullOrEmpty(milliseconds)) && (milliseconds.Length > 0))
                {
                    long timeinJavaMillisecond = Convert.ToInt64(milliseconds);
                    effectiveDate = ConvertJavaMiliSecondToDateTime(timeinJavaMillisecond);
                }
            }
            catch (Exception)
            {
                // Any exception from parsing or converting, such as a non-numeric string, makes
                // the result the current local time.
                effectiveDate = System.DateTime.Now;
            }
            return effectiveDate;
        }    
    }
}
