/*
 * Serializable action with no fields that carries IUndoIgnoreAction and forwards its ObjectId.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class WorkspaceActionGetIsCustomFieldEnabled : AbstractAction, Interface.IUndoIgnoreAction
    {
        public WorkspaceActionGetIsCustomFieldEnabled(ObjectId id) : base(id){}
    }
}
