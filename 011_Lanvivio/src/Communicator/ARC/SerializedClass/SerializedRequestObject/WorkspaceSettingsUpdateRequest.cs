/*
 * Wraps each workspaceSetting item in a workspaceSettings element. When nested in XMLBodyRequest,
 * the whole request appears under the element name workspaceSetting.
 */
using System.Xml.Serialization;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    [XmlRoot("workspaceSettingsUpdateRequest")]
    public class WorkspaceSettingsUpdateRequest
    {
        [XmlArray("workspaceSettings")]
        [XmlArrayItem("workspaceSetting")]
        public workspaceSetting[] m_workspaceSetting;
    }
}
