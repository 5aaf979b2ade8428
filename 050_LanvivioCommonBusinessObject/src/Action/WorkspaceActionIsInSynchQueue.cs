using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action to determine whether the workspace is in the publication getting released to inboxes or not.
    /// </summary>
    [Serializable()]
    public class WorkspaceActionIsInSynchQueue : AbstractAction, IUndoIgnoreAction
    {
        /// <summary>
        /// Read-only status query, kept out of undo history through IUndoIgnoreAction.
        /// </summary>
        public WorkspaceActionIsInSynchQueue(ObjectId id)
            : base(id)
        { }
    }
}
