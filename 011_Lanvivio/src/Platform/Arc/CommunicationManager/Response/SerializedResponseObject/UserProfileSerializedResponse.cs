/*
 * Maps the userProfileResponse document onto a status and a profile whose fields stay raw strings,
 * except the last successful login, which is held as a milliseconds string. LastLoginSuccessDate
 * turns that string into local time: GetAsDateTime returns a nullable DateTime and GetDateTime
 * returns general date-time text. Both go through the private Unix-epoch converter and both
 * swallow parse errors.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    /// <summary>
    /// Class is used to Serialize , UnSerialize the User profile XML string to the Object
    /// Class for User profile performed.
    /// </summary>
    [XmlRootAttribute(ElementName = "userProfileResponse")]
    public class UserProfileSerializedResponse
    {
        [XmlElement("status")]
        public status Status { get; set; }

        [XmlElement("profile")]
        public UserProfileData UserProfileData { get; set; }

		
    
        
    }
   

    public class UserProfileData
    {
        [XmlElement("email")]
        public string Email { get; set; }

        [XmlElement("firstName")]
        public string FirstName{get;set;}

        [XmlElement("lastName")]
        public string LastName { get; set; }

        [XmlElement("isAdminUser")]
        public string IsAdminUser { get; set; }

        [XmlElement("organization")]
        public string Organization { get; set; }

        [XmlElement("userLocale")]
        public string UserLocale { get; set; }

        [XmlElement("userStatus")]
        public string UserStatus { get; set; }

        [XmlElement("isExlSSOUsr")]
        public string IsExlSSOUsr { get; set; }

        [XmlElement("lastLoginSuccessDate")]
        public LastLoginSuccessDate LastLoginSuccessDate { get; set; }
    }
    public class LastLoginSuccessDate{
        private string milliseconds;

        [XmlElement("milliseconds")]
        public string Milliseconds
        {
            get { return milliseconds; }
            set { milliseconds = value; }
        }

   
        /// <summary>
        /// Counts the value as milliseconds from the Unix epoch in UTC, at 10,000 ticks per
        /// millisecond, so 1000 gives one second past the epoch; ToLocalTime then shifts the result
        /// to the machine's time zone.
        /// </summary>
        private DateTime ConvertJavaMiliSecondToDateTime(long javaMS)
        {
            System.DateTime dtDateTimeDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // DateTime.Add throws when the result leaves the DateTime range, and the callers'
            // catch blocks absorb that.
            dtDateTimeDate = dtDateTimeDate.Add(new TimeSpan(javaMS * 10000)).ToLocalTime();
            return dtDateTimeDate;
        }

        public DateTime? GetAsDateTime()
        {
            DateTime? dtResult= null;
            try { 
            // Null or empty text gives null, and text that is not a whole number makes
            // Convert.ToInt64 throw, which the catch also turns into null.
            if (!string.IsNullOrEmpty(milliseconds) && milliseconds.Length >0)
            {
                long javaMilliSec = System.Convert.ToInt64(milliseconds);
                 dtResult = ConvertJavaMiliSecondToDateTime(javaMilliSec);
            }
            }
            catch
            {
                dtResult = null;
            }
            return dtResult;
        }

        /// <summary>
        /// This method will return the string representing the Date and Time of the LastLoginSuccessDate 
        /// </summary>
        /// <returns></returns>
        public string GetDateTime()
        {
            string sResult = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(milliseconds) && milliseconds.Length > 0)
                {
                    long javaMilliSec = System.Convert.ToInt64(milliseconds);
                    DateTime dtLastLoginSucessDate = ConvertJavaMiliSecondToDateTime(javaMilliSec);
                    // The G format uses the current culture's short date and long time pattern, so
                    // the text differs between cultures.
                    sResult = dtLastLoginSucessDate.ToString("G");
                }
            }
            catch
            {
                sResult = string.Empty;
            }
            return sResult;
        }

    }
}
