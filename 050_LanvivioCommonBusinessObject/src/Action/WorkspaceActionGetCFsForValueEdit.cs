/*
 * Serializable action marked IUndoIgnoreAction that carries a CustomFieldType selector and a
 * SelectAllForEdit flag. Both are plain fields, so an action built without setting them has the
 * enum's default value and a false flag.
 */
using System;
using Lanvivio.Common.BusinessObject.CustomFields;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class WorkspaceActionGetCFsForValueEdit : AbstractAction, Interface.IUndoIgnoreAction
    {
        private CustomFieldType cfType;
        private bool selectAllForEdit;

        public WorkspaceActionGetCFsForValueEdit(ObjectId id) : base(id){}

        public CustomFieldType CFType
        {
            get { return cfType; }
            set { cfType = value; }
        }

        public bool SelectAllForEdit
        {
            get { return selectAllForEdit; }
            set { selectAllForEdit = value; }
        }
    }
}
