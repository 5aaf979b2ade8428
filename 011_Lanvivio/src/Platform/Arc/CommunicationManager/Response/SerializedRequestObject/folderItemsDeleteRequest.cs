/*
 * Builds a <folderItemsDeleteRequest> document that lists the items to delete as repeated
 * <entityId> elements directly under the root. A null array writes a root with no children.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject
{
    [XmlRootAttribute("folderItemsDeleteRequest")]
    public class folderItemsDeleteRequest
    {
        private entityId[] m_entityId;

        /// <summary>
        /// Gets or sets EntityId
        /// </summary>
        [XmlElement("entityId")]
        public entityId[] EntityId
        {
            get
            {
                return m_entityId;
            }
            set
            {
                m_entityId = value;
            }
        }
    }
}
