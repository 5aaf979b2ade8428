/*
 * Reads a <workspaceUpdateResponse> document whose only mapped content is its <status> element,
 * exposed through Status. A response without that element leaves Status null.
 */
using System.Xml.Serialization;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    [XmlRootAttribute("workspaceUpdateResponse")]
    public class WorkspaceUpdateResponse
    {
        private status status;

        /// <summary>
        /// Gets or sets Status
        /// </summary>
        [XmlElement("status")]
        public status Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }
    }
}
