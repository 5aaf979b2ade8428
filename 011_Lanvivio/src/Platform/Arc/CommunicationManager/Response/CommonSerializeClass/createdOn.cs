/*
 * Holds a timestamp as the raw text of a <milliseconds> element, counted in milliseconds since
 * 1970-01-01 UTC, and turns it into local time on request. GetAsDateTime and GetDateTime both
 * parse the text and use the private conversion. They differ only in what they return: a nullable
 * DateTime, or text in the current culture's general format.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{
    [Serializable()]
    public class createdOn
    {
        #region Declaration
        private string milliseconds;
        #endregion Declaration
        /// <summary>
        /// Constructor
        /// </summary>
        public createdOn()
        {
            milliseconds = "";
        }

        /// <summary>
        /// Gets or sets Milliseconds
        /// </summary>
        [XmlElement("milliseconds")]
        public string Milliseconds
        {
            get { return milliseconds; }
            set { milliseconds = value;}
        }
        /// <summary>
        /// Converts Java time to date
        /// </summary>
        private DateTime ConvertJavaMiliSecondToDateTime(long javaMS)
        {
            DateTime origin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Adds ms × 10,000 ticks to the epoch, then converts to local time. For example,
            // 86400000 gives 1970-01-02 00:00 UTC, shown in the machine's time zone.
            return origin.Add(new TimeSpan(javaMS * TimeSpan.TicksPerMillisecond)).ToLocalTime();
        }

        public DateTime? GetAsDateTime()
        {
            DateTime? DT;
            DT = null;
            // Empty text gives null. Text that is not a whole number within the long range throws;
            // the exception is caught and the result is also null.
            try
            {
                if (!string.IsNullOrEmpty(milliseconds) && Milliseconds.Length > 0)
                {
                    long createtime = System.Convert.ToInt64(Milliseconds);
                    DT = ConvertJavaMiliSecondToDateTime(createtime);
                }
            }
            catch (Exception)
            {
                DT = null;
            }
            return DT;
        }
        public string GetDateTime()
        {
            string DT = string.Empty;
             try
            {
                if (!string.IsNullOrEmpty(milliseconds) && Milliseconds.Length > 0)
                {
                    long createtime = System.Convert.ToInt64(Milliseconds);
                    // "G" is the general date with long time in the current culture, so the layout
                    // depends on machine settings. Any failure yields an empty string.
                    DT = ConvertJavaMiliSecondToDateTime(createtime).ToString("G");
                }
            }
            catch (Exception)
            {
                DT = string.Empty;
            }
            return DT;
        }
    }
}
