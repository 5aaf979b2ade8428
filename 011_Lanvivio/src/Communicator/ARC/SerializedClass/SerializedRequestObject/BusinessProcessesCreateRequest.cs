/*
 * Builds the businessProcessRequest XML body from a business process and a definitionId string.
 * The business process reuses the response type BusinessProcessResponse. A member left null is
 * omitted, so either element can be sent alone.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    [Serializable]
    [XmlRoot("businessProcessRequest")]
    public class BusinessProcessesCreateRequest
    {
        private BusinessProcessResponse m_BusinessProcess;
        [XmlElement("businessProcess")]
        public BusinessProcessResponse BusinessProcess
        {
            get { return m_BusinessProcess; }
            set { m_BusinessProcess = value; }
        }

        private string definitionId;
        [XmlElement("definitionId")]
        public string DefinitionId
        {
            get { return definitionId; }
            set { definitionId = value; }
        }

    }
}
