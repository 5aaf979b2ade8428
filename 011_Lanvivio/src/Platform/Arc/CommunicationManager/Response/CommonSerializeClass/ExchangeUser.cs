/*
 * Holds one participant as two strings read from <emailId> and <policyId>. CourierAccount
 * serializes these as the <exchangeUser> items of its <exchangeUsers> list.
 */
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{
    public class ExchangeUser
    {
        private string emailID;
        /// <summary>
        /// The property is PolicyID but the element is policyId. Renaming the property leaves the
        /// XML unchanged, while editing the attribute changes it.
        /// </summary>
        private string policyId;

        /// <summary>
        /// Gets or sets EmailID
        /// </summary>
        [XmlElementAttribute("emailId")]
        public string EmailID
        {
            get
            {
                return emailID;
            }
            set
            {
                emailID = value;
            }
        }

        /// <summary>
        /// Gets or sets PolicyID
        /// </summary>
        [XmlElementAttribute("policyId")]
        public string PolicyID
        {
            get
            {
                return policyId;
            }
            set
            {
                policyId = value;
            }
        }
    }
}
