/*
 * A serializable action carrying one custom field type value, set through FieldType after
 * construction.
 */
using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class CustomFieldsImportResultsSetCustomFieldsType : AbstractAction
    {
        /// <summary>
        /// Holds the enum's default value until a caller sets FieldType.
        /// </summary>
        private CustomFieldType fieldType;

        public CustomFieldsImportResultsSetCustomFieldsType(ObjectId id)
            : base(id)
        { }

        public CustomFieldType FieldType
        {
            get { return fieldType; }
            set { fieldType = value; }
        }
    }
}
