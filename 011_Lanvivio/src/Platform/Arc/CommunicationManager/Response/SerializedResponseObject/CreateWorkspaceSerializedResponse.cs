/*
 * Describes the workspaceCreateResponse document for XmlSerializer: a status plus zero or more
 * workspacePartial elements, each giving only a workspace id and name.
 */
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Xml.Serialization;


namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    /// <summary>
    /// Class holds workspace data for a single workspace
    /// </summary>
    [XmlRootAttribute(ElementName = "workspaceCreateResponse")]
    public class CreateWorkspaceSerializedResponse
    {
        [XmlElement("status")]
        public status Status { get; set; }

        /// <summary>
        /// There is no wrapper element, so workspacePartial items appear directly under the root
        /// and each repeat adds one array entry.
        /// </summary>
        [XmlElement("workspacePartial")]
        public WorkspacePartial[] WorkspacePartialList { get; set; }
        

    }
           
   
    public class WorkspacePartial
    {
        [XmlElement("workspaceId")]
        public string WorkspaceId { get; set; }

        [XmlElement("workspaceName")]
        public string WorkspaceName { get; set; }
    }
}
