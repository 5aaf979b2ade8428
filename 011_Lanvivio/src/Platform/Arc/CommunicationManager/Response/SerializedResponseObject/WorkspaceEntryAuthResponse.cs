using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    /// <summary>
    /// This reply has only a status node, and the outcome of the entry check is read from it.
    /// </summary>
    [XmlRoot("workspaceEntryAuthResponse")]
    public class WorkspaceEntryAuthResponse
    {
        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        [XmlElement("status")]
        public status Status
        {
            get;
            set;
        }


    }
}
