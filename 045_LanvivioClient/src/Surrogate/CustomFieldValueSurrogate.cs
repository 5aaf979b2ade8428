/*
 * Wraps one value of a custom field behind ICustomFieldValue, pairing the field definition from
 * the core with its current value and error code.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;

namespace Lanvivio.Client.Surrogate
{
    [Serializable]
    public class CustomFieldValueSurrogate : AbstractSurrogate, ICustomFieldValue
    {
        #region Constructor
        public CustomFieldValueSurrogate() { }
        public CustomFieldValueSurrogate(ICustomFieldValue core)
            : base(core) { }
        private ICustomFieldValue getCore()
        {
            return core as ICustomFieldValue;
        }
        #endregion

        public ICustomField CustomField
        {
            get { return getCore().CustomField; }
        }

        /// <summary>
        /// Assigning FieldValue writes the core property directly, while UpdateFieldValue goes
        /// through the core's update call and returns its WSBResponse; the wrapper keeps no copy,
        /// so reads always show the core's current value.
        /// </summary>
        public string FieldValue
        {
            get { return getCore().FieldValue; }
            set { getCore().FieldValue = value; }
        }

        public string ErrorCode
        {
            get { return getCore().ErrorCode; }
        }

        public WSBResponse UpdateFieldValue(string newValue)
        {
            return getCore().UpdateFieldValue(newValue);
        }
    }
}
