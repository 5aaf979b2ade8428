using System.Xml;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId;
namespace Lanvivio.Platform.Arc.CommunicationManager.SerializedRequestObject
{
    /// <summary>
    /// Summary description for DocumentDeleteRequest.
    /// </summary>
    [XmlRoot("documentDeleteRequest")]
    public class DocumentDeleteRequest
    {
        #region private variables
        /// <summary>
        /// XmlSerializer writes this as the single "entityId" child of the "documentDeleteRequest"
        /// root. A null value omits the element.
        /// </summary>
        private entityId m_entityId;
        #endregion

        #region Get,Set Property
        /// <summary>
        /// Gets or sets the entity id.
        /// </summary>
        /// <value>The entity id.</value>
        [XmlElement("entityId")]
        public entityId EntityId
        {
            get { return this.m_entityId; }
            set { this.m_entityId = value; }
        }
        #endregion Get,Set Property end

        #region Constructor
        #endregion Constructor end

    }
}
