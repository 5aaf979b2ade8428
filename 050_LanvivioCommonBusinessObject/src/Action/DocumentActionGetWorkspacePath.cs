using System;
using Lanvivio.Common.BusinessObject.Interface;
namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action class to retrive the workspace path
    /// </summary>
    [Serializable]
    public class DocumentActionGetWorkspacePath : AbstractAction, IUndoIgnoreAction
    {
        /// <summary>
        /// Marked IUndoIgnoreAction, so this read-only request is kept out of undo handling.
        /// </summary>
        public DocumentActionGetWorkspacePath(ObjectId id) : base(id)
        { }
    }
}
