/*
 * Serializable action carrying one string, exposed as FieldLabel.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class ValidateCustomFieldLabelAction : AbstractAction
    {
        #region Instance Fields
        /// <summary>
        /// Null until set. No validation happens in this class; it only holds the text.
        /// </summary>
        private String fieldLabel = null;
        #endregion

        #region Constructors
        public ValidateCustomFieldLabelAction(ObjectId id)
            : base(id)
        { }
        #endregion

        #region Public Properties
        public String FieldLabel
        {
            get { return fieldLabel; }
            set { fieldLabel = value; }
        }
        #endregion
    }
}
