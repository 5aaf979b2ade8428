/*
 * A serializable action with no inputs of its own, implementing IUndoIgnoreAction alongside
 * AbstractAction.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class FolderActionFolderCFUpdateAllowed : AbstractAction, IUndoIgnoreAction
    {
        public FolderActionFolderCFUpdateAllowed(ObjectId id)
            : base(id)
        { }
    }
}
