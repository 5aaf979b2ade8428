/*
 * Reads a caseResponse document into a status and an array of ILCase, one per ilCase element
 * inside the cases wrapper. If the root element is not caseResponse, XmlSerializer rejects the
 * document.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    [XmlRootAttribute("caseResponse")]
    public class CaseProcessResponse
    {
        private status m_status;
        private ILCase[] m_iLCases;

        [XmlElement("status")]
        public status Status { get => m_status; set => m_status = value; }

        [XmlArray("cases")]
        [XmlArrayItem("ilCase")]
        public ILCase[] ILCases {get => m_iLCases; set => m_iLCases = value; }

        
    }
}
