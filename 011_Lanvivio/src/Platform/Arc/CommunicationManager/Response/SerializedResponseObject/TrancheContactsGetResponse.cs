using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    /// <summary>
    /// Contains deserialization methods for response root node
    /// </summary>
    [XmlRoot(ElementName = "xmlTrancheContactsGetResponse")]
    public class TrancheContactsGetResponse
    {
 
        #region Public Properties

        /// <summary>
        /// Gets or sets the status node.
        /// </summary>
        /// <value>The status.</value>
        [XmlElement("status")]
        public status Status { get; set; }

        /// <summary>
        /// Gets or sets the tranche id.
        /// </summary>
        /// <value>The tranche id.</value>
        [XmlElement("trancheId")]
        public string TrancheId { get; set; }


        /// <summary>
        /// Contacts come as profileContact items under profileContacts. A reply without the wrapper
        /// leaves this null rather than an empty array.
        /// </summary>
        [XmlArray("profileContacts"), XmlArrayItem("profileContact")]
        public ProfileContact[] ProfileContacts { get; set; }

        #endregion Public Properties

    }
}
