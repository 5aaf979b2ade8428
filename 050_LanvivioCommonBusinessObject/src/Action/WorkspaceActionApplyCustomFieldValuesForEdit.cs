/*
 * A serializable action carrying an array of business objects and the custom field type to edit on
 * them.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionApplyCustomFieldValuesForEdit : AbstractAction
    {
        private IBusinessObject[] businessObjects;
        /// <summary>
        /// Holds the enum's default value until set, so a caller that never sets
        /// CustomFieldTypeForEdit passes that default on.
        /// </summary>
        private CustomFieldType customFieldTypeForEdit;

        public WorkspaceActionApplyCustomFieldValuesForEdit(ObjectId id)
            : base(id)
        { }

        public IBusinessObject[] BusinessObjects
        {
            get { return businessObjects; }
            set { businessObjects = value; }
        }

        public CustomFieldType CustomFieldTypeForEdit
        {
            get { return customFieldTypeForEdit; }
            set { customFieldTypeForEdit = value; }
        }
    }
}
