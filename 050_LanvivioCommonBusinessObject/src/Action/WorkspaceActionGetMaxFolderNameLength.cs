using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Represents the action to perform to get maximum folder name length.
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetMaxFolderNameLength : AbstractAction
    {
        /// <summary>
        /// Has no payload; the handler returns the length limit.
        /// </summary>
        public WorkspaceActionGetMaxFolderNameLength(ObjectId id) : base(id)
        { }
    }
}
