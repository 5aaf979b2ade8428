/*
 * Serializable action carrying two inputs, a CustomFieldType in CFType and a boolean
 * IsSelectedForEdit, alongside the ObjectId passed to AbstractAction; both are plain read-write
 * properties.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{

    [Serializable]
    public class GetActivePublishedCustomFieldsForEditSettingAction : AbstractAction
    {
        /// <summary>
        /// Holds default(CustomFieldType) until a caller assigns a value.
        /// </summary>
        private CustomFieldType cFType;
        public CustomFieldType CFType
        {
            get
            {
                return cFType;
            }
            set
            {
                cFType= value;
            }
        }

        /// <summary>
        /// Starts false, so an action built without setting it carries false.
        /// </summary>
        private bool isSelectedForEdit;
        public bool IsSelectedForEdit
        {
            get
            {
                return isSelectedForEdit;
            }
            set
            {
                isSelectedForEdit = value;
            }
        }
        #region [Constructors]

        /// <summary>
        /// Constructor for GetActivePublishedCustomFieldsForEditSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public GetActivePublishedCustomFieldsForEditSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
