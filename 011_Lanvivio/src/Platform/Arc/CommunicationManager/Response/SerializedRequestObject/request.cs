/*
 * Carries one batched call as a relative URL and an XML body, each held as a CDATA section. The
 * serializer writes the text as <![CDATA[…]]> inside <relativeURL> and <xmlBody>, so markup in the
 * body is not escaped. The sections are created through an XmlDocument before assignment.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject
{
    [Serializable]
    public class request
    {
        private XmlCDataSection relativeURL;
        private XmlCDataSection requestXML;

        /// <summary>
        /// Gets or sets RelativeURL
        /// </summary>
        [XmlElement("relativeURL")]
        public XmlCDataSection RelativeURL
        {
            get
            {
                return relativeURL;
            }
            set
            {
                relativeURL = value;
            }
        }

        /// <summary>
        /// Gets or sets RequestXML
        /// </summary>
        [XmlElement("xmlBody")]
        public XmlCDataSection RequestXML
        {
            get
            {
                return requestXML;
            }
            set
            {
                requestXML = value;
            }
        }
    }
}
