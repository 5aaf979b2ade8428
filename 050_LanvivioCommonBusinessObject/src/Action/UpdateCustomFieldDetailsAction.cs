/*
 * Serializable action carrying one whole FieldDefinition object.
 */
using System;
using Lanvivio.Common.BusinessObject.CustomFields;
namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UpdateCustomFieldDetailsAction : AbstractAction
    {
        #region Instance Fields
        /// <summary>
        /// Null until set. The property stores the reference it is given, so the action and its
        /// caller share one FieldDefinition instance.
        /// </summary>
        private FieldDefinition fieldDefinition = null;
        #endregion

        #region Constructors
        public UpdateCustomFieldDetailsAction(ObjectId id)
            : base(id)
        { }
        #endregion

        #region Public Properties
        public FieldDefinition FieldDefinition
        {
            get { return fieldDefinition; }
            set { fieldDefinition = value; }
        }
        #endregion
    }
}
