/*
 * Serializes the footer text entries of one workspace: the root holds the workspace id and a
 * workspaceFooterTextList wrapper with one workspaceFooterText element per entry, each carrying
 * id, orderNo, name and url. Fields left null are not written, so an entry with only text and
 * order set produces just name and orderNo.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;


namespace Lanvivio.Communicator.ARC.Response.SerializedRequestObject
{
    [XmlRootAttribute("workspaceFooterTextRequest", Namespace = "", IsNullable = false)]
    public class WorkspaceFooterTextRequest
    {
        private string workspaceid;
        private WorkspaceFooterText[] m_workspaceFooterText;

        /// <summary>
        /// The element name is all lower case, workspaceid, unlike the property.
        /// </summary>
        [XmlElement("workspaceid")]
        public string WorkspaceId
        {
            get
            {
                return workspaceid;
            }
            set
            {
                workspaceid = value;
            }
        }

        /// <summary>
        /// Two entries give one workspaceFooterTextList containing two workspaceFooterText
        /// elements; a null array leaves the list element out.
        /// </summary>
        [XmlArray("workspaceFooterTextList")]
        [XmlArrayItem("workspaceFooterText")]
        public WorkspaceFooterText[] WorkspaceFooterText
        {
            get
            {
                return m_workspaceFooterText;
            }
            set
            {
                m_workspaceFooterText = value;
            }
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
            get
            {
                return footerId;
            }
            set
            {
                footerId = value;
            }
        }

        [XmlElement("orderNo")]
        public string FooterOrderNo
        {
            get
            {
                return footerOrderNo;
            }
            set
            {
                footerOrderNo = value;
            }
        }

        /// <summary>
        /// The footer text is written under the element name name, not text.
        /// </summary>
        [XmlElement("name")]
        public string FooterText
        {
            get
            {
                return footerText;
            }
            set
            {
                footerText = value;
            }
        }

        [XmlElement("url")]
        public string FooterURL
        {
            get
            {
                return footerURL;
            }
            set
            {
                footerURL = value;
            }
        }
    }
}
