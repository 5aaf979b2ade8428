/*
 * Holds a user's language and country from <language> and <country>. Both start as empty strings,
 * so a missing element reads back as "" rather than null.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    [Serializable]
    public class UserLocale
    {
        private string language = string.Empty;
        private string country = string.Empty;
        public UserLocale()
        {
        }

        [XmlElement("language")]
        public string Language
        {
            get { return language;}
            set { language = value;}
        }

        [XmlElement("country")]
        public string Country
        {
            get { return country; }
            set { country = value;}
        }
    }
}
