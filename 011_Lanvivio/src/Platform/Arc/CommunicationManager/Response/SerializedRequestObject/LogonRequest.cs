using System.Xml.Serialization;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject
{
    /// <summary>
    /// The root and child element names are fixed by the service's message format; renaming them
    /// breaks the exchange.
    /// </summary>
    [XmlRootAttribute("logonRequest")]
    public class LogonRequest
    {
        /// <summary>
        /// Gets or sets UserName
        /// </summary>
        [XmlElement("username")]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets Password
        /// </summary>
        [XmlElement("password")]
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets ContinueMultiLogon
        /// </summary>
        [XmlElement("continueMultiLogon")]
        public string ContinueMultiLogon { get; set; }
        /// <summary>
        /// initializing the serialized class
        /// </summary>
        /// <param name="credential"></param>
        public LogonRequest(Credential credential)
        {            
            // This constructor never reads the credential it is given, so the message always
            // carries a single-space user name and password.
            ContinueMultiLogon = "T";

            UserName = " ";

            Password = " ";

        }

        /// <summary>
        /// XmlSerializer requires this parameterless constructor; without it the type cannot be
        /// serialized.
        /// </summary>
        public LogonRequest()
        {
        }
    }
}
