/*
 * Stateless action marked with IUndoIgnoreAction; it carries only the object id passed to its base
 * constructor.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionRedoLastAction : AbstractAction, IUndoIgnoreAction
    {
        #region Constructor

        public WorkspaceActionRedoLastAction(ObjectId id)
            : base(id)
        { }

        #endregion
    }
}
