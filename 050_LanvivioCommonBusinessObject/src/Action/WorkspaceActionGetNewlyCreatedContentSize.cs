/*
 * Serializable action with no fields that also declares IUndoIgnoreAction. It carries only the
 * object id.
 */
#region Using Directives

using System;
using Lanvivio.Common.BusinessObject.Interface;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionGetNewlyCreatedContentSize : AbstractAction, IUndoIgnoreAction
    {
        public WorkspaceActionGetNewlyCreatedContentSize(ObjectId id)
            : base(id)
        {
        }
    }
}
