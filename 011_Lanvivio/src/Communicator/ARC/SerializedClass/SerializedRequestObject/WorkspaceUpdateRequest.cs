/*
 * Writes workspaceUpdateRequest carrying a single workspace element of WorkspaceMetadata. Leaving
 * Workspace null produces a root with no children.
 */
using System.Xml.Serialization;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    [XmlRoot("workspaceUpdateRequest")]
    public class WorkspaceUpdateRequest
    {
        private WorkspaceMetadata workspace;

        [XmlElement("workspace")]
        public WorkspaceMetadata Workspace
        {
            get { return workspace; }
            set { workspace = value; }
        }
    }
}
