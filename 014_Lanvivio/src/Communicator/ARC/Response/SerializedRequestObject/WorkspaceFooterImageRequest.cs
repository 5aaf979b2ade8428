/*
 * Serializes one workspace footer image entry under a workspaceFooterImage root, with its id,
 * order number and image URL as id, orderNo and url elements.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.Response.SerializedRequestObject
{
    [XmlRootAttribute("workspaceFooterImage", Namespace = "", IsNullable = false)]
    public class WorkspaceFooterImageRequest
    {
        private string footerId;
        private string footerOrderNo;        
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

        /// <summary>
        /// The order number is a string, so the caller supplies its text form, such as "3", and a
        /// null value leaves orderNo out.
        /// </summary>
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
