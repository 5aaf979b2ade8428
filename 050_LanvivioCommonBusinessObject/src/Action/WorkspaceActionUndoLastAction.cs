/*
 * Stateless counterpart of WorkspaceActionRedoLastAction, also marked IUndoIgnoreAction and
 * holding only the object id.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionUndoLastAction : AbstractAction, IUndoIgnoreAction
    {
        #region Constructor

        public WorkspaceActionUndoLastAction(ObjectId id)
            : base(id)
        { }

        #endregion
     }
}
