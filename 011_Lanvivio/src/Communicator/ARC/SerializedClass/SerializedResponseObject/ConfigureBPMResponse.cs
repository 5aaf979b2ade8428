/*
 * Two classes map the same bpmConfigurations XML root: a status element and a bpmCases list of
 * bpmCase entries. Their root names and element layouts match, so one document can be read into
 * either type. They differ only in their property and field names.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    #region XmlRoot
    /// <summary>
    /// Represents the response content for configura Lanvivio.Communicator.ARC.DataTransferObjects.Request.CommunicationManager.BPMRequest
    /// </summary>
    [XmlRoot("bpmConfigurations")]
    public class BPMConfigurationsResponse
    {
        #region Member Variables
        /// <summary>
        /// Backing fields let the XML serializer set values through the public properties.
        /// </summary>
        private status m_status;
        private BPMCase[] m_bpmCaseConfiguration;
        #endregion Member Variables

        #region Public Properties
        [XmlElement("status")]
        public status Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        /// <summary>
        /// Each bpmCase element inside bpmCases becomes one BPMCase entry; an absent wrapper leaves
        /// the field null.
        /// </summary>
        [XmlArray("bpmCases")]
        [XmlArrayItem("bpmCase")]
        public BPMCase[] BPMCaseConfigurations
        {
            get { return m_bpmCaseConfiguration; }
            set { m_bpmCaseConfiguration = value; }
        }
        #endregion Public Properties
    }
    #endregion XmlRoot

    #region XmlRoot
    /// <summary>
    /// Represents the response content for configura Lanvivio.Communicator.ARC.DataTransferObjects.Request.CommunicationManager.BPMRequest
    /// </summary>
    [XmlRoot("bpmConfigurations")]
    public class BPMConfigurationsEntityResponse
    {
        #region Member Variables
        private status m_status;
        private BPMCase[] m_BPMCases;
        #endregion Member Variables
        #region Public Properties
        [XmlElement("status")]
        public status Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        /// <summary>
        /// Reads the same bpmCases and bpmCase elements as BPMCaseConfigurations in the class
        /// above.
        /// </summary>
        [XmlArray("bpmCases")]
        [XmlArrayItem("bpmCase")]
        public BPMCase[] BPMCases
        {
            get { return m_BPMCases; }
            set { m_BPMCases = value; }
        }
        #endregion Public Properties
    } 
    #endregion XmlRoot
}
