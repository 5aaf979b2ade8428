/*
 * Unlike WorkspaceActionFreezeIndex it carries no flag; it is marked IUndoIgnoreAction and holds
 * only the object id.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionIsFreezeIndex : AbstractAction, IUndoIgnoreAction
    {
        #region Constructor
        public WorkspaceActionIsFreezeIndex(ObjectId id)
            : base(id)
        { }
        #endregion
    }
}
