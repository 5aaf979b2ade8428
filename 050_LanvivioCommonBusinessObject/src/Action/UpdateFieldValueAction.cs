/*
 * Serializable action carrying one string, exposed as FieldValue.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UpdateFieldValueAction : AbstractAction
    {
        #region Instance Fields
        /// <summary>
        /// Starts as null. The property accepts any text, empty included, without checks.
        /// </summary>
        private String fieldValue = null;
        #endregion

        #region Constructors
        public UpdateFieldValueAction(ObjectId id)
            : base(id)
        {}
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
