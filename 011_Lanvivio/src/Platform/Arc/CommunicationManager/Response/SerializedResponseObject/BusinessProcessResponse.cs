/*
 * Describes, for XmlSerializer, the shape of one business process: identity and workspace fields,
 * its actions, a wrapped list of process nodes, a wrapped list of aspects and a business
 * definition. Each process node can carry an eventFork, voteSelectionNode, submissionNode2 or
 * approvalNode2 element. Three of these share the same layout of actor rules, instructions and
 * properties, and Instructions in turn holds properties plus document and attachment links. Every
 * scalar value is a string, so numbers and flags arrive as text and nothing here parses or checks
 * them. All classes are plain property bags with no logic.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    /// <summary>
    /// XmlSerializer does not read [Serializable]; it maps every public read/write property, using
    /// the XmlElement, XmlArray and XmlArrayItem names given.
    /// </summary>
    [Serializable()]
    public class BusinessProcessResponse
    {
        private string processId;
        private string processName;
        private string description;
        /// <summary>
        /// Unlike the other six strings, status is not set in the constructor, so a response that
        /// omits the status element leaves Status null rather than empty.
        /// </summary>
        private string status;
        private string workspaceId;
        private string workspaceName;
        private string releaseVersion;
        private ActionType[] actions;
        private ProcessNodeResponse[] processNodes;
        private Aspect[] aspect;
        private BusinessDefinition businessDefinition;

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor, and it runs before any
        /// element is read. A missing processId, processName, description, workspaceId,
        /// workspaceName or releaseVersion element therefore keeps the empty string set here
        /// instead of null. The arrays and BusinessDefinition are not created here and stay null
        /// when absent.
        /// </summary>
        public BusinessProcessResponse()
        {
            processId = "";
            processName = "";
            description = "";
            workspaceId = "";
            workspaceName = "";
            releaseVersion = "";
        }

        /// <summary>
        /// Element names are matched case-sensitively, so an element spelled ProcessId would be
        /// ignored and the property would keep its empty default.
        /// </summary>
        [XmlElement("processId")]
        public string ProcessId
        {
            get { return processId; }
            set { processId = value; }
        }

        [XmlElement("processName")]
        public string ProcessName
        {
            get { return processName; }
            set { processName = value; }
        }

        [XmlElement("description")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        [XmlElement("status")]
        public string Status
        {
            get { return this.status; }
            set { this.status = value; }
        }

        [XmlElement("workspaceId")]
        public string WorkspaceId
        {
            get { return workspaceId; }
            set { workspaceId = value; }
        }

        [XmlElement("workspaceName")]
        public string WorkspaceName
        {
            get { return workspaceName; }
            set { workspaceName = value; }
        }

        [XmlElement("releaseVersion")]
        public string ReleaseVersion
        {
            get { return releaseVersion; }
            set { releaseVersion = value; }
        }

        /// <summary>
        /// XmlElement on an array means there is no wrapper: each actions element directly under
        /// businessProcess becomes one ActionType, and its a child fills ActionType.Action. Two
        /// sibling actions elements give an array of length 2.
        /// </summary>
        [XmlElement("actions")]
        public ActionType[] Actions
        {
            get { return actions; }
            set { actions = value; }
        }
        /// <summary>
        /// XmlArray adds a wrapper, so the serializer expects a nodes element holding one
        /// processNode per entry; a nodes element with two processNode children yields two
        /// ProcessNodeResponse objects. If nodes is missing, ProcessNodes stays null, so callers
        /// check it before iterating.
        /// </summary>
        [XmlArray("nodes"), XmlArrayItem("processNode")]
        public ProcessNodeResponse[] ProcessNodes
        {
            get { return processNodes; }
            set { processNodes = value; }
        }

        /// <summary>
        /// Uses the same wrapper pattern as ProcessNodes: an aspects element with aspect children.
        /// The field is named aspect while the property is Aspects; only the attribute names affect
        /// the XML.
        /// </summary>
        [XmlArray("aspects"), XmlArrayItem("aspect")]
        public Aspect[] Aspects
        {
            get { return aspect; }
            set { aspect = value; }
        }

        /// <summary>
        /// A single nested element that stays null when businessDefinition is absent, because the
        /// constructor does not create one.
        /// </summary>
        [XmlElement("businessDefinition")]
        public BusinessDefinition BusinessDefinition
        {
            get { return businessDefinition; }
            set { businessDefinition = value; }
        }

    }

    /// <summary>
    /// Mapped from the businessDefinition element. There is no constructor setting defaults, so
    /// unlike BusinessProcessResponse, a missing child element leaves its string null rather than
    /// empty. releaseVersion is kept as text and never parsed.
    /// </summary>
    [Serializable()]
    public class BusinessDefinition
    {
        private string definitionId;
        private string description;
        private string name;
        private string releaseVersion;

        [XmlElement("definitionId")]
        public string DefinitionId
        {
            get { return definitionId; }
            set { definitionId = value; }
        }

        [XmlElement("description")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        [XmlElement("name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlElement("releaseVersion")]
        public string ReleaseVersion
        {
            get { return releaseVersion; }
            set { releaseVersion = value; }
        }
    }

    /// <summary>
    /// One entry of the aspects list. IsConfigurable is a string, not a bool, so the text is kept
    /// as sent, and a value that is not a valid boolean cannot make deserialization fail. The XML
    /// child is named value while the property is AspectValue.
    /// </summary>
    [Serializable()]
    public class Aspect
    {
        private string aspectId;
        private string isConfigurable;
        private string type;
        private string aspectValue;
        private AvailabilityAspect availabilityAspect;

        [XmlElement("aspectId")]
        public string AspectId
        {
            get { return aspectId; }
            set { aspectId = value; }
        }

        [XmlElement("isConfigurable")]
        public string IsConfigurable
        {
            get { return isConfigurable; }
            set { isConfigurable = value; }
        }

        [XmlElement("type")]
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        [XmlElement("value")]
        public string AspectValue
        {
            get { return aspectValue; }
            set { aspectValue = value; }
        }

        [XmlElement("availabilityAspect")]
        public AvailabilityAspect AvailabilityAspect
        {
            get { return availabilityAspect; }
            set { availabilityAspect = value; }
        }

    }

    /// <summary>
    /// Reads actor rules from a compositeActor wrapper, one CaseRule per actorRule child.
    /// EventFork, SubmissionNode2 and ApprovalNode2 repeat the same compositeActor/actorRule
    /// mapping.
    /// </summary>
    [Serializable()]
    public class AvailabilityAspect
    {
        private CaseRule[] actorRules;

        [XmlArray("compositeActor"), XmlArrayItem("actorRule")]
        public CaseRule[] ActorRules
        {
            get { return actorRules; }
            set { actorRules = value; }
        }
    }

    /// <summary>
    /// The target of each actions element in BusinessProcessResponse; it reads a single a child as
    /// its Action text.
    /// </summary>
    [Serializable()]
    public class ActionType
    {
        private string action;

        [XmlElement("a")]
        public string Action
        {
            get { return action; }
            set { action = value; }
        }
    }

    /// <summary>
    /// One processNode entry. Order, configorder and isInitiatorNode are strings, so sorting nodes
    /// by Order needs an explicit parse; as text, "10" sorts before "2". The class accepts any
    /// combination of the four nested node elements, and those not sent stay null.
    /// </summary>
    [Serializable()]
    public class ProcessNodeResponse
    {
        private string clientContract;
        private string configorder;
        private string isInitiatorNode;
        private string nodeDescId;
        private string nodeDescriptorType;
        private string nodeId;
        private string nodeName;
        private string order;
        private EventFork eventFork;
        private VoteSelectionNode voteSelectionNode;
        private SubmissionNode2 submissionNode2;
        private ApprovalNode2 approvalNode2;

        [XmlElement("clientContract")]
        public string ClientContract
        {
            get { return clientContract; }
            set { clientContract = value; }
        }

        /// <summary>
        /// The element name is all lowercase; an element spelled configOrder would not match and
        /// would be ignored.
        /// </summary>
        [XmlElement("configorder")]
        public string Configorder
        {
            get { return configorder; }
            set { configorder = value; }
        }

        [XmlElement("isInitiatorNode")]
        public string IsInitiatorNode
        {
            get { return isInitiatorNode; }
            set { isInitiatorNode = value; }
        }

        [XmlElement("nodeDescId")]
        public string NodeDescId
        {
            get { return nodeDescId; }
            set { nodeDescId = value; }
        }

        [XmlElement("nodeDescriptorType")]
        public string NodeDescriptorType
        {
            get { return nodeDescriptorType; }
            set { nodeDescriptorType = value; }
        }

        [XmlElement("nodeId")]
        public string NodeId
        {
            get { return nodeId; }
            set { nodeId = value; }
        }

        [XmlElement("nodeName")]
        public string NodeName
        {
            get { return nodeName; }
            set { nodeName = value; }
        }

        [XmlElement("order")]
        public string Order
        {
            get { return order; }
            set { order = value; }
        }

        /// <summary>
        /// EventFork, VoteSelectionNode, SubmissionNode2 and ApprovalNode2 are separate optional
        /// children. A caller finds which kinds a node carries by checking which of these
        /// properties are non-null.
        /// </summary>
        [XmlElement("eventFork")]
        public EventFork EventFork
        {
            get { return eventFork; }
            set { eventFork = value; }
        }

        [XmlElement("voteSelectionNode")]
        public VoteSelectionNode VoteSelectionNode
        {
            get { return voteSelectionNode; }
            set { voteSelectionNode = value; }
        }

        [XmlElement("submissionNode2")]
        public SubmissionNode2 SubmissionNode2
        {
            get { return submissionNode2; }
            set { submissionNode2 = value; }
        }

        [XmlElement("approvalNode2")]
        public ApprovalNode2 ApprovalNode2
        {
            get { return approvalNode2; }
            set { approvalNode2 = value; }
        }
    }

    /// <summary>
    /// EventFork, SubmissionNode2 and ApprovalNode2 have identical members and mappings but are
    /// separate classes, so a change to one is not reflected in the others.
    /// </summary>
    [Serializable()]
    public class EventFork
    {
        private CaseRule[] actorRules;
        private Instructions instructions;
        private Property[] properties;

        [XmlArray("compositeActor"), XmlArrayItem("actorRule")]
        public CaseRule[] ActorRules
        {
            get { return actorRules; }
            set { actorRules = value; }
        }

        [XmlElement("instructions")]
        public Instructions Instructions
        {
            get { return instructions; }
            set { instructions = value; }
        }

        /// <summary>
        /// This Properties maps a properties element that is a direct child of the node, while
        /// Instructions.Properties maps a different properties element inside instructions.
        /// </summary>
        [XmlArray("properties"), XmlArrayItem("property")]
        public Property[] Properties
        {
            get { return properties; }
            set { properties = value; }
        }
    }

    [Serializable()]
    public class SubmissionNode2
    {
        private CaseRule[] actorRules;
        private Instructions instructions;
        private Property[] properties;

        [XmlArray("compositeActor"), XmlArrayItem("actorRule")]
        public CaseRule[] ActorRules
        {
            get { return actorRules; }
            set { actorRules = value; }
        }

        [XmlElement("instructions")]
        public Instructions Instructions
        {
            get { return instructions; }
            set { instructions = value; }
        }

        [XmlArray("properties"), XmlArrayItem("property")]
        public Property[] Properties
        {
            get { return properties; }
            set { properties = value; }
        }
    }

    [Serializable()]
    public class ApprovalNode2
    {
        private CaseRule[] actorRules;
        private Instructions instructions;
        private Property[] properties;

        [XmlArray("compositeActor"), XmlArrayItem("actorRule")]
        public CaseRule[] ActorRules
        {
            get { return actorRules; }
            set { actorRules = value; }
        }

        [XmlElement("instructions")]
        public Instructions Instructions
        {
            get { return instructions; }
            set { instructions = value; }
        }

        [XmlArray("properties"), XmlArrayItem("property")]
        public Property[] Properties
        {
            get { return properties; }
            set { properties = value; }
        }
    }

    /// <summary>
    /// Unlike the other three node kinds, it has no actor rules or properties of its own; its data
    /// sits in instructions and voteSelectionCriteria.
    /// </summary>
    [Serializable()]
    public class VoteSelectionNode
    {
        private Instructions instructions;
        private VoteSelectionCriteria voteSelectionCriteria;

        [XmlElement("instructions")]
        public Instructions Instructions
        {
            get { return instructions; }
            set { instructions = value; }
        }

        [XmlElement("voteSelectionCriteria")]
        public VoteSelectionCriteria VoteSelectionCriteria
        {
            get { return voteSelectionCriteria; }
            set { voteSelectionCriteria = value; }
        }
    }

    /// <summary>
    /// Consent is raw text. Tranches come from a tranches wrapper with one tranche child each, read
    /// into the class Tracnche.
    /// </summary>
    [Serializable()]
    public class VoteSelectionCriteria
    {
        private string consent;
        private Tracnche[] tranches;

        [XmlElement("consent")]
        public string Consent
        {
            get { return consent; }
            set { consent = value; }
        }

        [XmlArray("tranches"), XmlArrayItem("tranche")]
        public Tracnche[] Tranches
        {
            get { return tranches; }
            set { tranches = value; }
        }
    }

    /// <summary>
    /// The class is spelled Tracnche while the XML item name is tranche. Renaming the class would
    /// not change the XML, because the element name comes from the XmlArrayItem attribute on
    /// VoteSelectionCriteria.Tranches.
    /// </summary>
    [Serializable()]
    public class Tracnche
    {
        private string name;
        private string commitmentAgreement;
        private VoteExtensionOptionSet voteExtensionOptionSet;

        [XmlElement("name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlElement("commitmentAgreement")]
        public string CommitmentAgreement
        {
            get { return commitmentAgreement; }
            set { commitmentAgreement = value; }
        }

        [XmlElement("voteExtensionOptionSet")]
        public VoteExtensionOptionSet VoteExtensionOptionSet
        {
            get { return voteExtensionOptionSet; }
            set { voteExtensionOptionSet = value; }
        }
    }

    /// <summary>
    /// Reads exactly two named children, set1 and set2, as strings; any other child elements are
    /// ignored because no property maps them.
    /// </summary>
    [Serializable()]
    public class VoteExtensionOptionSet
    {
        private string set1;
        private string set2;

        [XmlElement("set1")]
        public string Set1
        {
            get { return set1; }
            set { set1 = value; }
        }

        [XmlElement("set2")]
        public string Set2
        {
            get { return set2; }
            set { set2 = value; }
        }
    }

    /// <summary>
    /// Shared by all four node kinds. Its properties use the same properties/property wrapper as
    /// the node-level Properties, and links is a single element holding document and attachment
    /// links.
    /// </summary>
    [Serializable()]
    public class Instructions
    {
        private Property[] properties;
        private Links links;

        [XmlArray("properties"), XmlArrayItem("property")]
        public Property[] Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        [XmlElement("links")]
        public Links Links
        {
            get { return links; }
            set { links = value; }
        }
    }

    [Serializable()]
    public class Links
    {
        private DocumentLink[] documentLink;
        private AttachmentLink[] attachmentLink;

        /// <summary>
        /// Each documentLink element directly inside links adds one entry, with no extra wrapper;
        /// attachmentLink works the same way.
        /// </summary>
        [XmlElement("documentLink")]
        public DocumentLink[] DocumentLink
        {
            get { return documentLink; }
            set { documentLink = value; }
        }

        [XmlElement("attachmentLink")]
        public AttachmentLink[] AttachmentLink
        {
            get { return attachmentLink; }
            set { attachmentLink = value; }
        }
    }

    [Serializable]
    public class AttachmentLink
    {
        private string attachmentId;

        [XmlElement("attachmentId")]
        public string AttachmentId
        {
            get { return attachmentId; }
            set { attachmentId = value; }
        }

        /// <summary>
        /// Has no XmlElement attribute, so XmlSerializer maps it under its own property name,
        /// CloneAttachmentId. It stays null when the response does not send that element, and it is
        /// written out when the object is serialized.
        /// </summary>
        public string CloneAttachmentId { get; set; }
    }

    /// <summary>
    /// Mapped from each documentLink element; holds the document's id and name as strings.
    /// </summary>
    [Serializable()]
    public class DocumentLink
    {
        private string documentId;
        private string documentName;

        [XmlElement("documentId")]
        public string DocumentId
        {
            get { return documentId; }
            set { documentId = value; }
        }

        [XmlElement("documentName")]
        public string DocumentName
        {
            get { return documentName; }
            set { documentName = value; }
        }
    }

}
