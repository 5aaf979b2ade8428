using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Represents the action to perform to get workspace permissioned groups.
    /// </summary>
    [Serializable]
    public class SyncJobActionGetWorkspacePermissionedGroups : AbstractAction
    {
        /// <summary>
        /// Has no payload; the handler returns the groups.
        /// </summary>
        public SyncJobActionGetWorkspacePermissionedGroups (ObjectId id) : base(id)
        { }
    }
}
