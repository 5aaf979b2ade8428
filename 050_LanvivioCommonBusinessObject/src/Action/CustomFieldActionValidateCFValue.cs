/*
 * Serializable action carrying one string, exposed as FieldValue.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class CustomFieldActionValidateCFValue : AbstractAction
    {
        #region Instance Fields
        /// <summary>
        /// Null until set. This class performs no validation of its own and accepts null or empty
        /// text.
        /// </summary>
        private String fieldValue = null;
        #endregion

        #region Constructors
        public CustomFieldActionValidateCFValue(ObjectId id)
            : base(id)
        { }
        #endregion

        #region Public Properties
        public String FieldValue
        {
            get { return fieldValue; }
            set { fieldValue = value; }
        }
        #endregion
    }
}
