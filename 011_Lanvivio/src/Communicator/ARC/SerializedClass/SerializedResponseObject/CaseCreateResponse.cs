/*
 * Maps the case records inside an XML case response onto plain classes that XmlSerializer fills.
 * ILCase sits at the top of a tree. Its caseItems hold CaseItem elements, whose content carries
 * case rules and a task definition. Each CaseRule lists actor ids, permissions and rule criteria,
 * and each RuleCriteria carries a cfRule that can hold list, text, date-range and number-range
 * rules. None of these classes carries an XmlRoot, so they are read as children of an enclosing
 * response such as CaseProcessResponse. Every value, including numbers, dates and flags, stays
 * text, and an element absent from the XML leaves its property null.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    /// <summary>
    /// One case as read from an ilCase element. The attribute strings, not the property names,
    /// decide which XML element fills each property. Renaming a property leaves the mapping intact,
    /// but editing an attribute string stops that property from being filled.
    /// </summary>
    [Serializable]
    public class ILCase
    {
        private string name;
        private string description;        
        private string workspaceId;
        private string caseTypeId;
        private string caseId;
        private string state;
        private CaseProperty[] m_caseProperties;
        private CaseItem[] m_caseItems;

        [XmlElement("name")]
        public string Name { get => name;set=>name=value; }
        [XmlElement("description")]
        public string Description { get => description; set=>description=value; }
        [XmlElement("workspaceId")]
        public string WorkspaceId { get => workspaceId; set=>workspaceId=value; }
        [XmlElement("caseTypeId")]
        public string CaseTypeId { get => caseTypeId; set=>caseTypeId=value; }
        [XmlElement("caseId")]
        public string CaseId { get => caseId; set=>caseId=value; }
        [XmlElement("state")]
        public string State { get => state; set=>state=value; }
        /// <summary>
        /// An XmlArray property reads items from inside a wrapper element. A missing caseProperties
        /// or caseItems wrapper leaves the array null, while an empty wrapper gives an empty array,
        /// so check for null before iterating.
        /// </summary>
        [XmlArray("caseProperties")]
        [XmlArrayItem("caseProperty")]
        public CaseProperty[] CaseProperties { get => m_caseProperties; set=>m_caseProperties=value; }
        [XmlArray("caseItems")]
        [XmlArrayItem("caseItem")]
        public CaseItem[] CaseItems { get => m_caseItems; set=>m_caseItems=value; }
    }

    /// <summary>
    /// A named property that can carry several values.
    /// </summary>
    [Serializable]
    public class CaseProperty
    {
        private string name;
        private string[] values;

        [XmlElement("name")]
        public string Name { get => name; set => name = value; }
        /// <summary>
        /// Values uses XmlElement rather than XmlArray, so the value elements sit directly inside
        /// caseProperty with no wrapper. Two value elements there give a two-item array.
        /// </summary>
        [XmlElement("value")]
        public string[] Values { get => values; set => values = value; }
    }

    /// <summary>
    /// One item of a case: a resource type name, a reason and a content block that holds the rules
    /// and the task definition.
    /// </summary>
    [Serializable]
    public class CaseItem
    {
        private string resourceTypeName;
        private string reason;
        private CaseItemContent content;

        [XmlElement("resourceTypeName")]
        public string ResourceTypeName { get => resourceTypeName; set => resourceTypeName = value; }
        [XmlElement("reason")]
        public string Reason { get => reason; set => reason = value; }
        [XmlElement("content")]
        public CaseItemContent Content { get => content; set => content = value; }
    }

    /// <summary>
    /// caseRules and taskDefinition are read independently, so either one can be null when its
    /// element is absent.
    /// </summary>
    [Serializable]
    public class CaseItemContent
    {
        private CaseRule[] m_caseRules;
        private TaskDefinition taskDefinition;

        [XmlArray("caseRules")]
        [XmlArrayItem("caseRule")]
        public CaseRule[] CaseRules { get => m_caseRules; set => m_caseRules = value; }

        [XmlElement("taskDefinition")]
        public TaskDefinition TaskDefinition {get => taskDefinition; set => taskDefinition = value; }
    }

    /// <summary>
    /// A task attached to a case item. It holds three separate CaseRule lists, and all three use
    /// the same caseRule item name, so only the wrapper element decides which list a rule lands in.
    /// </summary>
    [Serializable]
    public class TaskDefinition
    {
        private string businessProcessDefinitionName;
        private string comment;
        private string distributionTaskName;
        private string submissionTaskName;
        private string documentId;
        private string documentName;
        private string interactionType;
        private string isDeleted;
        private string name;
        private CaseRule[] m_memberCaseRules;
        private CaseRule[] m_docDistributionCaseRules;
        private CaseRule[] m_docSubmissionCaseRules;

        [XmlElement("businessProcessDefinitionName")]
        public string BusinessProcessDefinitionName { get => businessProcessDefinitionName; set => businessProcessDefinitionName = value; }

        [XmlElement("comment")]
        public string Comment { get => comment; set => comment = value; }

        [XmlElement("distributionTaskName")]
        public string DistributionTaskName { get => distributionTaskName; set => distributionTaskName = value; }

        [XmlElement("submissionTaskName")]
        public string SubmissionTaskName { get => submissionTaskName; set => submissionTaskName = value; }

        [XmlElement("documentId")]
        public string DocumentId { get => documentId; set => documentId = value; }

        [XmlElement("documentName")]
        public string DocumentName { get => documentName; set => documentName = value; }

        [XmlElement("interactionType")]
        public string InteractionType { get => interactionType; set => interactionType = value; }

        /// <summary>
        /// Kept as raw element text; nothing here parses it to a bool.
        /// </summary>
        [XmlElement("isDeleted")]
        public string IsDeleted { get => isDeleted; set => isDeleted = value; }

        [XmlArray("memberCaseRules")]
        [XmlArrayItem("caseRule")]
        public CaseRule[] MemberCaseRules { get => m_memberCaseRules; set => m_memberCaseRules = value; }

        [XmlArray("docDistributionCaseRules")]
        [XmlArrayItem("caseRule")]
        public CaseRule[] DocDistributionCaseRules { get => m_docDistributionCaseRules; set => m_docDistributionCaseRules = value; }

        [XmlElement("name")]
        public string Name {get => name; set => name = value; }

        [XmlArray("docSubmissionCaseRules")]
        [XmlArrayItem("caseRule")]
        public CaseRule[] DocSubmissionCaseRules { get => m_docSubmissionCaseRules; set => m_docSubmissionCaseRules = value; }
    }

    /// <summary>
    /// A rule naming an actor type, actor ids, grantee permissions and matching criteria.
    /// </summary>
    [Serializable]
    public class CaseRule
    {
        private string ruleName;
        private string ruleType;
        private string actorType;
        private string[] m_actorIds;
        private CasePermission[] m_casePermission;
        private RuleCriteria[] m_ruleCriteria;

        [XmlElement("ruleName")]
        public string RuleName { get => ruleName; set => ruleName = value; }
        /// <summary>
        /// RuleType reads the element named type, not one named ruleType.
        /// </summary>
        [XmlElement("type")]
        public string RuleType { get => ruleType; set => ruleType = value; }

        [XmlElement("actorType")]
        public string ActorType { get => actorType; set => actorType = value; }

        /// <summary>
        /// Ids come as id items inside an actorIds wrapper.
        /// </summary>
        [XmlArray("actorIds")]
        [XmlArrayItem("id")]
        public string[] ActorIds { get => m_actorIds; set => m_actorIds = value; }


        /// <summary>
        /// The wrapper element is named actors, but its items are casePermission elements, each
        /// holding a grantee type and id.
        /// </summary>
        [XmlArray("actors")]
        [XmlArrayItem("casePermission")]
        public CasePermission[] casePermissions { get => m_casePermission; set => m_casePermission = value; }

        /// <summary>
        /// The wrapper is ruleCriterias with ruleCriteria items. The lowercase property name has no
        /// effect on the mapping.
        /// </summary>
        [XmlArray("ruleCriterias")]
        [XmlArrayItem("ruleCriteria")]
        public RuleCriteria[] ruleCriteria { get => m_ruleCriteria; set => m_ruleCriteria = value; }
    }

    [Serializable]
    public class RuleCriteria
    {
        private string ruleTypeName;
        private cfRule cfRule;

        [XmlElement("ruleTypeName")]
        public string RuleTypeName { get => ruleTypeName; set=>ruleTypeName=value; }
        [XmlElement("cfRule")]
        public cfRule CfRule { get => this.cfRule; set=>this.cfRule=value; }
    }

    /// <summary>
    /// A criterion on one field, identified by fieldId. The four rule properties are independent,
    /// so nothing here stops several of them from being set at once, or all of them from being
    /// null.
    /// </summary>
    [Serializable]
    public class cfRule
    {
        private string fieldId;
        private ListStringRule listStringRule;
        private ContainsTextRule containsTextRule;
        private DateRangeRule dateRangeRule;
        private NumberRangeRule numberRangeRule;

        [XmlElement("fieldId")]
        public string FieldId { get => fieldId; set => fieldId = value; }
        [XmlElement("listStringRule")]
        public ListStringRule ListStringRule { get => listStringRule; set => listStringRule = value; }
        [XmlElement("containsTextRule")]
        public ContainsTextRule ContainsTextRule { get => containsTextRule; set => containsTextRule = value; }
        [XmlElement("dateRangeRule")]
        public DateRangeRule DateRangeRule { get => dateRangeRule; set => dateRangeRule = value; }
        [XmlElement("numberRangeRule")]
        public NumberRangeRule NumberRangeRule {get => numberRangeRule; set => numberRangeRule = value; }
    }

    /// <summary>
    /// Numeric bounds stay strings. No parsing, and no check that numberFrom is not above numberTo,
    /// happens here.
    /// </summary>
    [Serializable]
    public class NumberRangeRule
    {
        private string numberFrom;
        private string numberTo;

        [XmlElement("numberFrom")]
        public string NumberFrom { get => numberFrom; set => numberFrom = value; }

        [XmlElement("numberTo")]
        public string NumberTo { get => numberTo; set => numberTo = value; }
    }


    /// <summary>
    /// Date bounds stay raw text in the same way, with no parsing and no ordering check.
    /// </summary>
    [Serializable]
    public class DateRangeRule
    {
        private string dateFrom;
        private string dateTo;

        [XmlElement("dateFrom")]
        public string DateFrom { get => dateFrom; set => dateFrom = value; }
        [XmlElement("dateTo")]
        public string DateTo { get => dateTo; set => dateTo = value; }
    }

    [Serializable]
    public class ContainsTextRule
    {
        private string textContains;

        [XmlElement("textContains")]
        public string TextContains { get => textContains; set => textContains = value; }
    }

    [Serializable]
    public class ListStringRule
    {
        private string[] m_option;

        /// <summary>
        /// Choices are read from option elements inside an optionValues wrapper.
        /// </summary>
        [XmlArray("optionValues")]
        [XmlArrayItem("option")]
        public string[] option { get => m_option; set => m_option = value; }
    }

    /// <summary>
    /// A grantee, given as a type and an id, read from a casePermission item under a rule's actors
    /// wrapper.
    /// </summary>
    [Serializable]
    public class CasePermission
    {
        private string granteeType;
        private string granteeId;

        [XmlElement("granteeType")]
        public string GranteeType { get => granteeType; set => granteeType = value; }
        [XmlElement("granteeId")]
        public string GranteeId { get => granteeId; set => granteeId = value; }
    }
}
