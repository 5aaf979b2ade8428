/*
 * Holds a date as millisecond-since-1970 text from a <milliseconds> element and converts both ways
 * between that count and DateTime. It stays in UTC throughout, unlike createdOn, which converts to
 * local time.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{
    [Serializable()]
    public class effectiveDate
    {
        #region Declaration
        private string milliseconds;
        #endregion Declaration
        /// <summary>
        /// Constructor
        /// </summary>
        public effectiveDate()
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
            return origin.Add(new TimeSpan(javaMS * TimeSpan.TicksPerMillisecond));
        }
        public long ConvertDateTimeToJavaMiliSecond(DateTime dateTime)
        {
            DateTime origin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // 10,000 ticks make one millisecond, and integer division drops any remainder. The
            // input's Kind is not checked, so a local DateTime is counted as if it were UTC. For
            // example, 1970-01-01 00:00:01.0009 gives 1000.
            return ((dateTime.Ticks - origin.Ticks) / 10000);
        }
        public DateTime GetDateTime()
        {
            // Empty or unparsable text returns the current local time instead of failing. A
            // missing date therefore reads as now.
            DateTime DT = DateTime.Now;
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
                DT = DateTime.Now;
            }
            return DT;
        }
    }
}
