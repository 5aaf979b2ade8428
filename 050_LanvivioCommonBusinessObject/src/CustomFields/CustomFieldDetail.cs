using System;
using System.Collections.Generic;

namespace Lanvivio.Common.BusinessObject.CustomFields
{
    /// <summary>
    /// Represents display values for custom field tree
    /// </summary>
    [Serializable()]
    public class CustomFieldDetail
    {
        private string label;
        /// <summary>
        /// Get/Set Label
        /// </summary>
        /// <value>Label value.</value>
        public string Label
        {
            get
            {
                return label;
            }
            set
            {
                label = value;
            }
        }
        private string fieldValue;
        /// <summary>
        /// Gets or sets the field value.
        /// </summary>
        /// <value>FieldValue value.</value>
        public string FieldValue
        {
            get
            {
                return fieldValue;
            }
            set
            {
                fieldValue = value;
            }
        }

        /// <summary>
        /// Child nodes form the custom field tree; null and empty lists are both allowed, and
        /// leaves may carry either.
        /// </summary>
        List<CustomFieldDetail> children;
        /// <summary>
        /// Gets or sets the value of Children
        /// </summary>
        public List<CustomFieldDetail> Children
        {
            get { return children; }
            set { children = value; }
        }
        private bool hasValueMatch;

        /// <summary>
        /// Marks a node whose value matched; the matching itself is not done in this class.
        /// </summary>
        public bool HasValueMatch
        {
            get { return hasValueMatch; }
            set { hasValueMatch = value; }
        }

        /// <summary>
        /// Default .ctor
        /// </summary>
        public CustomFieldDetail() { }
    }
}
