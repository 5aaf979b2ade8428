/*
 * Stateless action marked with IUndoIgnoreAction; it carries only the object id its constructor
 * forwards to the base.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    ///  Action to get indexed status
    /// </summary>
    [Serializable]
    public class WorkspaceActionIndexed : AbstractAction, IUndoIgnoreAction
    {
        #region Constructor

        public WorkspaceActionIndexed(ObjectId id)
            : base(id)
        { }
        #endregion
    }
}
