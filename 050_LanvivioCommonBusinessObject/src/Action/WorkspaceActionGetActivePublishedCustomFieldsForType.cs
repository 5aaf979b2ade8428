/*
 * Serializable action marked IUndoIgnoreAction that carries a single CustomFieldType selector. The
 * selector holds the enum's default value until a caller sets it.
 */
using System;
using Lanvivio.Common.BusinessObject.CustomFields;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class WorkspaceActionGetActivePublishedCustomFieldsForType : AbstractAction, Interface.IUndoIgnoreAction
    {
        private CustomFieldType customFieldType;

        public WorkspaceActionGetActivePublishedCustomFieldsForType(ObjectId id) : base(id){}

        public CustomFieldType CustomFieldType
        {
            get { return customFieldType; }
            set { customFieldType = value; }
        }
    }
}
