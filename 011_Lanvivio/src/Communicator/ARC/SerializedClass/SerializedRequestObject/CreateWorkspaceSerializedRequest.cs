/*
 * Shapes the workspaceCreateRequest XML body that carries one or more workspaces to create, each
 * described by a WorkspaceToCreate.
 */
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    /// <summary>
    /// Class that represents structure serialized CreateWorkspaceSerializedRequest.
    /// </summary>
    [XmlRoot("workspaceCreateRequest")]
    public class CreateWorkspaceSerializedRequest
    {
        /// <summary>
        /// XmlElement on an array writes each workspace as its own workspacesToCreate element
        /// straight under the root, so three entries give three sibling elements.
        /// </summary>
        [XmlElement("workspacesToCreate")]
        public WorkspaceToCreate[] WorkspacesToCreate { get; set; }
    }
    /// <summary>
    /// Every value, the flag included, is a string, and any left null is omitted from the XML.
    /// </summary>
    public class WorkspaceToCreate
    {
        [XmlElement("hostName")]
        public string HostName { set; get; }

        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("templateId")]
        public string TemplateId { get; set; }

        [XmlElement("phase")]
        public string Phase { get; set; }

        [XmlElement("suppressWelcomeAlert")]
        public string SuppressWelcomeAlert { set; get; }

        [XmlElement("industryCodeValue")]
        public string IndustryCodeValue { set; get; }
    }
}
