/*
 * Holds one actor entry that XmlSerializer reads from or writes to XML, with each property bound
 * to the element named in its attribute. Every value, shouldInherit included, is kept as raw text.
 * Case rules sit inside a caseRules wrapper with one caseRule element each, and the metadata flags
 * come as a nested CommonMetaData.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    [Serializable()]
    public class BPMActor
    {
        string id;

        [XmlElement("id")]
        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        #region MyRegion

        string name;

        [XmlElement("name")]
        public string Name {
            get { return this.name; }
            set { this.name = value; }
        }


        string role;

        [XmlElement("role")]
        public string Role
        {
            get { return this.role; }
            set { this.role = value; }
        }

        string shouldInherit;

        [XmlElement("shouldInherit")]
        public string ShouldInherit {
            get { return this.shouldInherit; }
            set { this.shouldInherit = value; }
        }

        CaseRule[] m_caseRules;
        /// <summary>
        /// A missing caseRules element leaves this array null, while an empty wrapper gives an
        /// empty array, so callers must handle both.
        /// </summary>
        [XmlArray("caseRules")]
        [XmlArrayItem("caseRule")]
        public CaseRule[] CaseRules
        {
            get { return m_caseRules; }
            set { m_caseRules = value; }
        }


        CommonMetaData commonMetaData;

        [XmlElement("commonMetaData")]
        public CommonMetaData CommonMetaData
        {
            get { return commonMetaData; }
            set { commonMetaData = value; }
        }

        #endregion
    }
}
