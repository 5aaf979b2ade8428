/*
 * XML body describing one workspace footer image: a workspaceFooterImage root with id, orderNo and
 * url elements. Each is a plain string left out of the XML when null.
 */
namespace Lanvivio.Communicator.ARC.Response.SerializedRequestObject
{
    using System.Xml.Serialization;

    [XmlRoot("workspaceFooterImage")]
    public class WorkspaceFooterImageRequest
    {
        private string footerId;
        private string footerOrderNo;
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

        [XmlElement("url")]
        public string FooterURL
        {
            get { return footerURL; }
            set { footerURL = value; }
        }
    }
}
