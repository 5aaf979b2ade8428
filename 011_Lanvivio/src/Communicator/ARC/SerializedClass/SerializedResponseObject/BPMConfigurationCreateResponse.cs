/*
 * Maps a bpmConfigurationCreateResponse document to a status block and a bpmCaseId string. The id
 * stays null when that element is absent.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    [XmlRoot("bpmConfigurationCreateResponse")]
    public class BPMConfigurationCreateResponse
    {

        status m_status;

        [XmlElement("status")]
        public status Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        string m_bpmCaseId;
        [XmlElement("bpmCaseId")]
        public string BPMCaseId
        {
            get { return m_bpmCaseId; }
            set { m_bpmCaseId = value; }
        }

    }
}
