/*
 * Builds the XML body of a naming rule copy: one namingRuleId element, plus a targetWorkspaceIds
 * wrapper holding one workspaceId element per id. The ids w1 and w2, for example, give two
 * workspaceId elements. On serialization, XmlSerializer leaves out the element for a null id or a
 * null array.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    [XmlRootAttribute("namingRuleCopyRequest")]
    public class NamingRuleCopyRequest
    {
        private String namingRuleId;
        private string[] m_targetWorkspaceIds;

        [XmlElement("namingRuleId")]
        public String NamingRuleId
        {
            get { return namingRuleId; }
            set { namingRuleId = value; }
        }
        [XmlArray("targetWorkspaceIds")]
        [XmlArrayItem("workspaceId")]
        public string[] TargetWorkspaceIds
        {
            get
            { return m_targetWorkspaceIds; }
            set
            { m_targetWorkspaceIds = value; }
        }
    }
}
