/*
 * A serializable action with no inputs of its own, implementing IUndoIgnoreAction alongside
 * AbstractAction.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class FolderActionFolderCreateAllowed : AbstractAction, IUndoIgnoreAction
    {
        public FolderActionFolderCreateAllowed(ObjectId id)
            : base(id)
        { }
    }
}
