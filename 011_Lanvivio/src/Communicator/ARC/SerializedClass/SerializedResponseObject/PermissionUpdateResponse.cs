using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    #region PermissionUpdate
    /// <summary>
    /// This reply carries only a status; the root name must stay xmlWorkspaceContainedResponse or
    /// deserialization fails.
    /// </summary>
    [XmlRoot("xmlWorkspaceContainedResponse")]
    public class PermissionUpdateResponse
    {
        private status m_status;

        [XmlElement("status")]
        public status Status
        {
            get { return m_status; }
            set { m_status = value; }
        }
    }
    #endregion
}
