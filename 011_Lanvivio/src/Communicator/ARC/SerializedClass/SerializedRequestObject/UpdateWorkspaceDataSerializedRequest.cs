/*
 * Shapes the workspaceUpdateRequest XML: the root wraps a single workspace element whose children
 * come from UpdateWorkspaceData.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    /// <summary>
    /// Class that represents structure serialized UpdateWorkspaceDataSerializedRequest.
    /// </summary>
    [XmlRoot("workspaceUpdateRequest")]
    public class UpdateWorkspaceDataSerializedRequest
    {
        [XmlElement("workspace")]
        public UpdateWorkspaceData WorkspaceData { get; set; }
    }

    /// <summary>
    /// Every member is a string, so any value left null is simply omitted from the workspace
    /// element. A request that sets only Id and Phase therefore writes just those two child
    /// elements, plus whatever the receiving side fills in.
    /// </summary>
    public class UpdateWorkspaceData
    {
        [XmlElement("id")]
        public string Id { get; set; }

        [XmlElement("phase")]
        public string Phase { get; set; }

        [XmlElement("description")]
        public string Description { get; set; }

        [XmlElement("host")]
        public string Host { get; set; }

        [XmlElement("parentTemplateId")]
        public string ParentTemplateId { get; set; }

        [XmlElement("industryCodeValue")]
        public string IndustryCodeValue { get; set; }

        [XmlElement("workspaceName")]
        public string WorkspaceName { get; set; }

        [XmlElement("version")]
        public string Version { get; set; }
    }
}
