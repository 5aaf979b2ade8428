/*
 * Serializable action, also marked IUndoIgnoreAction, carrying one string exposed as FieldValue.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UpdateCustomFieldValueAction : AbstractAction, IUndoIgnoreAction
    {
        #region Instance Fields
        /// <summary>
        /// Null until set. The property keeps the string as given, with no trimming or validation.
        /// </summary>
        private String fieldValue = null;
        #endregion

        #region Constructors
        public UpdateCustomFieldValueAction(ObjectId id)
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
