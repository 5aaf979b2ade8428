using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    /// <summary>
    /// Class that represents structure of serialized BPM configuration creation request.
    /// </summary>
    [Serializable]
    [XmlRoot("bpmConfigurationCreateRequest")]
    public class BPMConfigurationCreateRequest
    {
        /// <summary>
        /// A single case is sent, not an array. A null case leaves the "bpmCase" element out.
        /// </summary>
        private BPMCase m_BPMCase;
        /// <summary>
        /// This property specifies BPMCase of type BPMCase.
        /// </summary>
        [XmlElement("bpmCase")]
        public BPMCase BPMCase
        {
            set { m_BPMCase = value; }
            get { return m_BPMCase; }
        }
    }
}
