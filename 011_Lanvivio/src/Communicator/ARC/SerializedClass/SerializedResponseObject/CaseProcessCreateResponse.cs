/*
 * Reads a caseCreationResponse document: its status element and the ids listed as caseId items
 * under a caseIds wrapper. A missing wrapper leaves CaseIds null.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;


namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    [XmlRootAttribute("caseCreationResponse")]
    public class CaseProcessCreateResponse
    {
        private status m_status;
        private string[] m_caseIds;

        [XmlElement("status")]
        public status Status { get => m_status; set => m_status = value; }

        [XmlArray("caseIds")]
        [XmlArrayItem("caseId")]
        public string[] CaseIds { get => m_caseIds; set => m_caseIds = value; }
    }
}
