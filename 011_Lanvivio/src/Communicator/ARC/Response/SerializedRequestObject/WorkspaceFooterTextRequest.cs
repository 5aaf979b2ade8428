/*
 * XML request body for workspace footer text. It carries a workspace id and a
 * workspaceFooterTextList wrapper holding one workspaceFooterText element per entry, each with id,
 * orderNo, name and url.
 */
namespace Lanvivio.Communicator.ARC.Response.SerializedRequestObject
{
    using System.Xml.Serialization;

    [XmlRoot("workspaceFooterTextRequest")]
    public class WorkspaceFooterTextRequest
    {
        private string workspaceid;

        private WorkspaceFooterText[] m_workspaceFooterText;

        /// <summary>
        /// The XML uses the all-lowercase element name workspaceid from the attribute, not the
        /// property name.
        /// </summary>
        [XmlElement("workspaceid")]
        public string WorkspaceId
        {
            get { return workspaceid; }
            set { workspaceid = value; }
        }

        /// <summary>
        /// A null array omits the workspaceFooterTextList element entirely, while an empty array
        /// writes it with no children.
        /// </summary>
        [XmlArray("workspaceFooterTextList")]
        [XmlArrayItem("workspaceFooterText")]
        public WorkspaceFooterText[] WorkspaceFooterText
        {
            get { return m_workspaceFooterText; }
            set { m_workspaceFooterText = value; }
        }

    }

    public class WorkspaceFooterText
    {
        private string footerId;
        private string footerOrderNo;
        private string footerText;
        private string footerURL;

        [XmlElement("id")]
        public string FooterId
        {
            get { return footerId; }
            set { footerId = value; }
        }

        [XmlElement("orderNo")]
        public string FooterOrderNo
        {
            get { return footerOrderNo; }
            set { footerOrderNo = value; }
        }

        /// <summary>
        /// FooterText is written under the element name name.
        /// </summary>
        [XmlElement("name")]
        public string FooterText
        {
            get { return footerText; }
            set { footerText = value; }
        }


        [XmlElement("url")]
        public string FooterURL
        {
            get { return footerURL; }
            set { footerURL = value; }
        }
    }
}
