/*
 * Serializable action that carries a list of CustomFieldDetail entries and a CustomFieldType
 * selector. The list is kept by reference rather than copied, so the getter returns the same list
 * the caller assigned. Both fields are unset by default: the list is null and the type holds the
 * enum's default value.
 */
using System;
using Lanvivio.Common.BusinessObject.CustomFields;
using System.Collections.Generic;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class WorkspaceActionGetContentsWithCustomFieldValues : AbstractAction
    {
        List<CustomFieldDetail> customFields;
        CustomFieldType customFieldType;

        public WorkspaceActionGetContentsWithCustomFieldValues(ObjectId id) : base(id){}

        public List<CustomFieldDetail> CustomFields
        {
            get { return customFields; }

            // No copy is made here, so later changes the caller makes to its list are seen through
            // this property.
            set { customFields = value; }
        }

        public CustomFieldType CustomFieldType
        {
            get { return customFieldType; }
            set { customFieldType = value; }
        }  


    }
}
