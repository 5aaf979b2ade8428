/*
 * Describes one workflow business process, listed under a case's bpmWorkflowBusinessProcesses
 * wrapper. XmlSerializer fills every field as raw text, so order, status and enabled are not
 * parsed or checked here and callers must convert them. Any element missing from the XML leaves
 * its field null. The metadata flags arrive in a nested CommonMetaData.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    [Serializable()]
    public class BPMWorkflowBusinessProcess
    {
                string id;

        [XmlElement("id")]
        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        string name;

        [XmlElement("name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        string order;

        /// <summary>
        /// Kept as a string, so sorting processes by this value compares text: "10" sorts before
        /// "9" unless the caller parses it to a number first.
        /// </summary>
        [XmlElement("order")]
        public string Order {
            get { return this.order; }
            set { this.order = value; }
        }

        string status;

        [XmlElement("status")]
        public string Status
        {
            get { return this.status; }
            set { this.status = value; }
        }

        string enabled;

        /// <summary>
        /// Stored as text rather than bool, so whatever the XML carries, such as "true" or "1", is
        /// kept unchanged and the caller must interpret it.
        /// </summary>
        [XmlElement("enabled")]
        public string Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }

        string businessDefinitionId;

        [XmlElement("businessDefinitionId")]
        public string BusinessDefinitionId
        {
            get { return this.businessDefinitionId; }
            set { this.businessDefinitionId = value; }
        }

        string description;

        [XmlElement("description")]
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        string businessProcessId;

        [XmlElement("businessProcessId")]
        public string BusinessProcessId
        {
            get { return this.businessProcessId; }
            set { this.businessProcessId = value; }
        }

        string caseDeclarationName;

        [XmlElement("caseDeclarationName")]
        public string CaseDeclarationName
        {

            get { return this.caseDeclarationName; }
            set { this.caseDeclarationName = value; }
        }

        CommonMetaData commonMetaData;

        [XmlElement("commonMetaData")]
        public CommonMetaData CommonMetaData
        {
            get { return commonMetaData; }
            set { commonMetaData = value; }
        }

    }
}
