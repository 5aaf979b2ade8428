/*
 * Describes one case configuration as XmlSerializer maps it: text fields for identity, state and
 * definition names, then lists of actors, modules, properties, workflow processes and nested
 * sub-cases. Actors and modules repeat directly under the case element, while properties,
 * processes and sub-cases each sit inside a wrapper element. Sub-cases reuse this same type, so
 * one deserialize call reads a whole tree of cases, as deep as the XML nests it.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    [Serializable()]
    public class BPMCase
    {
        string id;

        [XmlElement("id")]
        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        string workspaceId;

        [XmlElement("workspaceId")]
        public string WorkspaceId
        {
            get { return this.workspaceId; }
            set { this.workspaceId = value; }
        }

        string caseType;

        [XmlElement("caseType")]
        public string CaseType
        {
            get { return this.caseType; }
            set { this.caseType = value; }
        }
        

        string state;

        [XmlElement("state")]
        public string State
        {
            get { return this.state; }
            set { this.state = value; }
        }

        string name;

        [XmlElement("name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        string description;

        [XmlElement("description")]
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        string definitionId;

        [XmlElement("definitionId")]
        public string DefinitionId
        {
            get { return this.definitionId; }
            set { this.definitionId = value; }
        }

        string definitionCaseName;

        [XmlElement("definitionCaseName")]
        public string DefinitionCaseName
        {
            get { return this.definitionCaseName; }
            set { this.definitionCaseName = value; }
        }

        string caseDeclarationName;

        [XmlElement("caseDeclarationName")]
        public string CaseDeclarationName {

            get { return this.caseDeclarationName; }
            set { this.caseDeclarationName = value; }
        }


        BPMActor[] m_BPMActors;
        /// <summary>
        /// There is no wrapper here: each bpmActor child of the case becomes one entry, in document
        /// order. When there are none, the array stays null rather than empty.
        /// </summary>
        [XmlElement("bpmActor")]
        public BPMActor[] BPMActors
        {
            get { return m_BPMActors; }
            set { m_BPMActors = value; }
        }


        BPMModule[] m_BPMModules;
        /// <summary>
        /// Uses the same repeated-element layout as the actors, so bpmModule children must sit
        /// directly under the case element.
        /// </summary>
        [XmlElement("bpmModule")]
        public BPMModule[] BPMModules
        {
            get { return m_BPMModules; }
            set { m_BPMModules = value; }
        }

        BPMProperty[] m_BPMProperty;
        /// <summary>
        /// Uses a wrapped layout: the bpmProperties element holds bpmProperty children. bpmProperty
        /// elements placed directly under the case are not read into this array.
        /// </summary>
        [XmlArray("bpmProperties")]
        [XmlArrayItem("bpmProperty")]
        public BPMProperty[] BPMProperties
        {
            get { return m_BPMProperty; }
            set { m_BPMProperty = value; }
        }

        BPMWorkflowBusinessProcess[] m_BPMWorkflowBusinessProcesses;
        [XmlArray("bpmWorkflowBusinessProcesses")]
        [XmlArrayItem("bpmWorkflowBusinessProcess")]
        public BPMWorkflowBusinessProcess[] BPMWorkflowBusinessProcesses
        {
            get { return m_BPMWorkflowBusinessProcesses; }
            set { m_BPMWorkflowBusinessProcesses = value; }
        }

        BPMCase[] m_BPMSubCases;
        /// <summary>
        /// Each bpmCaseConfiguration item inside subCases is read as a full BPMCase, with its own
        /// actors, modules and further subCases, so the depth of the tree follows the XML.
        /// </summary>
        [XmlArray("subCases")]
        [XmlArrayItem("bpmCaseConfiguration")]
        public BPMCase[] BPMSubCases
        {
            get { return m_BPMSubCases; }
            set { m_BPMSubCases = value; }
        }
    }
}
