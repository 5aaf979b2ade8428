/*
 * Describes how group reconciliation is configured: a reconcile type, a flag set of group filters,
 * whether users are removed, and a list of label-and-values attributes. The settings class is
 * shaped for XmlSerializer. Scalar settings are written as XML attributes, while helpers such as
 * First and the indexer are excluded. GroupReconciliationAttribute never hands out an empty value
 * list. Label lookups come in a case-insensitive and a case-sensitive form, and both swallow
 * exceptions and report false.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable()]
    public class GroupReconciliationSettings
    {
        private GroupReconciliationTypes reconcileType;
		/// <summary>
		/// Defaults to Exchange, so a new instance reports IsWorkspace true and IsBuyer and
		/// IsCollaboration false until the filters change.
		/// </summary>
		private GroupFilterTypes groupFilters = GroupFilterTypes.Exchange;
		private bool removeUsersFromExchange;
		private List<GroupReconciliationAttribute> attributes = new List<GroupReconciliationAttribute>();
        [XmlAttribute]
        public GroupReconciliationTypes ReconcileType
        {
            get { return this.reconcileType; }
            set { this.reconcileType = value; }
        }
        [XmlAttribute]
        public bool RemoveUsersFromExchange
        {
            get { return this.removeUsersFromExchange; }
            set { this.removeUsersFromExchange = value; }
        }
		[XmlAttribute]
		public GroupFilterTypes GroupTypeFilters
		{
			get { return this.groupFilters; }
			set { this.groupFilters = value; }
		}
        [XmlIgnore()]
        public GroupReconciliationAttribute First
        {
            // Adds a placeholder attribute when the list is empty, so reading First on an empty
            // list returns a new attribute instead of throwing.
            get
            {
                if (GroupAttributes.Count == 0)
                {
                    GroupReconciliationAttribute grpRec = new GroupReconciliationAttribute();
                    grpRec.AttributeValues = new List<string>();
                    GroupAttributes.Add(grpRec);
                }
                return GroupAttributes[0];
            }
            set
            {
                // A placeholder is added first so that assigning index 0 on an empty list does not
                // throw ArgumentOutOfRangeException.
                if (GroupAttributes.Count == 0)
                {
                    GroupReconciliationAttribute grpRec = new GroupReconciliationAttribute();
                    grpRec.AttributeValues = new List<string>();
                    GroupAttributes.Add(grpRec);
                }
                GroupAttributes[0] = value;
            }
        }
		/// <summary>
		/// Each test requires that flag's bits in GroupTypeFilters, so several can be true at once,
		/// for example with Exchange|Buyer.
		/// </summary>
		public bool IsBuyer { get { return ((GroupTypeFilters & GroupFilterTypes.Buyer) == GroupFilterTypes.Buyer); } }
		public bool IsWorkspace { get { return  ((GroupTypeFilters & GroupFilterTypes.Exchange) == GroupFilterTypes.Exchange); } }
		public bool IsCollaboration { get { return  ((GroupTypeFilters & GroupFilterTypes.Collaboration) == GroupFilterTypes.Collaboration); } }
        
        public List<GroupReconciliationAttribute> GroupAttributes
        {
            get { return this.attributes; }
            set { this.attributes = value; }
        }

        public GroupReconciliationSettings()
        {
        }
        public int Count
        {
            get 
            {
                return this.GroupAttributes.Count;
            }
        }
        /// <summary>
        /// Matches case-insensitively by upper-casing both sides and returns the first match. A
        /// null label or an attribute with a null label throws inside the lambda, and the empty
        /// catch turns that into false with attr null.
        /// </summary>
        public bool GetAttributeLabel(string label, out GroupReconciliationAttribute attr)
        {
            bool bRet = false;
            attr = null;
            try
            {
                attr = this.GroupAttributes.Find((grpAttr => grpAttr.AttributeLabel.ToUpper().CompareTo(label.ToUpper()) == 0));
                bRet = (attr != null);
            }
            catch
            {
            }
            return bRet;
        }
        [XmlIgnore()]
        public GroupReconciliationAttribute this[int ndx]
        {
            get
            {
                return this.GroupAttributes[ndx];
            }
            set
            {
                this.GroupAttributes[ndx] = value;
            }
        }
        public bool GetAttributeByLabel(string label, out GroupReconciliationAttribute grpAttr)
        {
            grpAttr = null;
            try
            {
                // Unlike GetAttributeLabel, this comparison is case-sensitive, so "Dept" does not
                // match "DEPT".
                grpAttr = this.GroupAttributes.Find((GroupReconciliationAttribute grp) => { return grp.AttributeLabel.CompareTo(label) == 0; });
                return grpAttr != null;
            }
            catch
            {
                return false;
            }
        }
    }

    [Serializable()]
    public class GroupReconciliationAttribute
    {
        private string attrLabel = string.Empty;
        private List<string> attrValues;

        [XmlAttribute]
        public string AttributeLabel
        {
            get { return this.attrLabel; }
            set { this.attrLabel = value; }
        }
        public List<string> AttributeValues
        {
            // A null or empty list is replaced on read by a new list holding one empty string, so
            // callers always get at least one element. An empty list assigned through the setter
            // therefore reads back with one element.
            get 
            {
                if (this.attrValues == null || this.attrValues.Count == 0)
                {
                    this.attrValues = new List<string>();
                    this.attrValues.Add("");
                }
                return this.attrValues; 
            }
            set { this.attrValues = value; }
        }
        public GroupReconciliationAttribute()
        {
        }
        public GroupReconciliationAttribute(string label)
        {
            this.attrLabel = label;
        }
        public GroupReconciliationAttribute(string label, string firstValue)
        {
            this.attrLabel = label;
            this.attrValues = new List<string>();
            this.attrValues.Add(firstValue);
        }
        /// <summary>
        /// Searches the values case-insensitively; a null strValue or a null entry throws inside
        /// the lambda and is reported as false.
        /// </summary>
        public bool HasValue(string strValue)
        {
            try
            {
                return (this.AttributeValues.Find((st => st.ToUpper().CompareTo(strValue.ToUpper()) == 0)) != null);
            }
            catch
            {
                return false;
            }
        }
    }
}
