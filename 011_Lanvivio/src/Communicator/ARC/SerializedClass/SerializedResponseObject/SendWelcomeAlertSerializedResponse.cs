/*
 * Maps an xmlWorkspaceContainedResponse XML document that carries only a status element; the class
 * reads nothing else from it.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    #region Xml Root
    [XmlRoot("xmlWorkspaceContainedResponse")]
    public class SendWelcomeAlertSerializedResponse
    {
        #region Member Variables
        /// <summary>
        /// Backing field for Status, set by the serializer through the property.
        /// </summary>
        private status m_status;
        #endregion Member Variables        

        #region Public Properties
        [XmlElement("status")]
        public status Status
        {
            get { return m_status; }
            set { m_status = value; }
        }
        #endregion Public Properties

    }
    #endregion Xml Root
}
