using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request for every group that has permissions. It carries only the action id.
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetAllPermissionedGroups : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the WorkspaceActionGetAllPermissionedGroups class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceActionGetAllPermissionedGroups(ObjectId id) : base(id)
        {}
    }
}
