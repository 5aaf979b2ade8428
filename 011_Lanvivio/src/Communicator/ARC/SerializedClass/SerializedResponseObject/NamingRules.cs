/*
 * Holds a namingRuleListResponse reply: a status plus the naming rules, read from namingRule items
 * inside a namingRules wrapper. Each rule keeps its id, name, type id and workspace id as strings,
 * exactly as they appear in the XML.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    #region NamingRulesResponse
    [XmlRoot("namingRuleListResponse")]
    public class NamingRulesResponse
    {
        private status m_status;
        private NamingRule[] m_NamingRules;

        [XmlElement("status")]
        public status Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        [XmlArray("namingRules")]
        [XmlArrayItem("namingRule")]
        public NamingRule[] NamingRules
        {
            get { return m_NamingRules; }
            set { m_NamingRules = value; }
        }
    }

    [Serializable()]
    public class NamingRule
    {
        private string ruleId;
        private string ruleName;
        private string ruleTypeId;
        private string workspaceId;

        /// <summary>
        /// An empty public constructor for XmlSerializer, which requires a parameterless one. All
        /// four fields start null until their elements are read.
        /// </summary>
        public NamingRule()
        { }

        /// <summary>
        /// The element name is id while the property is RuleId. Changing the element string here
        /// would stop rule ids from being read.
        /// </summary>
        [XmlElement("id")]
        public string RuleId
        {
            get { return ruleId; }
            set { ruleId = value; }
        }

        [XmlElement("ruleName")]
        public string RuleName
        {
            get { return ruleName; }
            set { ruleName = value; }
        }

        [XmlElement("ruleTypeId")]
        public string RuleTypeId
        {
            get { return ruleTypeId; }
            set { ruleTypeId = value; }
        }

        [XmlElement("workspaceId")]
        public string WorkspaceId
        {
            get { return workspaceId;}
            set { workspaceId = value; }
        }
    }
    #endregion
}
