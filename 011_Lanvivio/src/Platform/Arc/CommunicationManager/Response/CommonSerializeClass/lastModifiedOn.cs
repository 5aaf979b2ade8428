using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{
    /// <summary>
    /// The server sends the timestamp as a string count of milliseconds since the Unix epoch, and
    /// it is kept as text until it is read.
    /// </summary>
    [Serializable]
    public class lastModifiedOn
    {
        /// <summary>
        /// holdes milliseconds attribute and its values for lastModifiedOn tag.
        /// </summary>
        string milliseconds;

        /// <summary>
        /// default constructor 
        /// initialize milliseconds to empty string.
        /// </summary>
        public lastModifiedOn()
        {
            milliseconds = "";
        }
        /// <summary>
        /// convert the milli seconds attribute to DateTime format
        /// </summary>
        /// <returns></returns>
        private DateTime ConvertJavaMiliSecondToDateTime(long javaMS)
        {

            // The epoch is fixed as UTC so that the offset is added in UTC and converted to local
            // time only once. A timestamp of 0 gives midnight on 1 January 1970 UTC, shown in the
            // machine's zone.
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // One millisecond is 10,000 ticks of 100 ns, so 1500 ms becomes 15,000,000 ticks,
            // which is 1.5 seconds.
            return epoch.Add(new TimeSpan(javaMS * 10000)).ToLocalTime();
        }
        /// <summary>
        /// returns the milli seconds attribute value in DateTime (? format).
        /// </summary>
        /// <returns>DateTime</returns>
        public DateTime? GetAsDateTime()
        {
            DateTime? convertedDate = null;
            try
            {
                if (!string.IsNullOrEmpty(milliseconds) && milliseconds.Length>0)
                {
                    long lastAccessMilliseconds = Convert.ToInt64(milliseconds);
                   convertedDate = ConvertJavaMiliSecondToDateTime(lastAccessMilliseconds);
                }
            }
            catch (Exception e)
            {
                convertedDate = null;
            }
            return convertedDate;
        }

        /// <summary>
        /// returns the milli seconds attribute value as a formatted date time string.
        /// </summary>
        /// <returns>string</returns>
        public string GetDateTime()
        {
            string lastAccessedDate = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(milliseconds) && milliseconds.Length > 0)
                {
                    long lastAccessMilliseconds = Convert.ToInt64(milliseconds);
                    lastAccessedDate = ConvertJavaMiliSecondToDateTime(lastAccessMilliseconds).ToString("G");
                }
            }
            catch (Exception e)
            {
                lastAccessedDate = string.Empty;
            }
            return lastAccessedDate;
        }
        /// <summary>
        /// milliseconds
        /// </summary>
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

    }
}
