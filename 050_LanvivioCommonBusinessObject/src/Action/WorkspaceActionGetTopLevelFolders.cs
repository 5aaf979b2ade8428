/*
 * A serializable action with no inputs of its own, implementing IUndoIgnoreAction alongside
 * AbstractAction.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionGetTopLevelFolders : AbstractAction, IUndoIgnoreAction
    {
        public WorkspaceActionGetTopLevelFolders(ObjectId id)
            : base(id)
        { }
    }
}
