using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request for the applied state of the given group permissions. The permissions are its only
    /// input.
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetPermissionApplied : AbstractAction
    {
        /// <summary>
        /// The group permissions
        /// </summary>
        private IGroupPermission[] groupPermissions;

        /// <summary>
        /// Gets or sets GroupPermission
        /// </summary>
        public IGroupPermission[] GroupPermissions
        {
            // Null until assigned, and the array is held by reference.
            get { return groupPermissions; }
            set { groupPermissions = value; }
        }

        /// <summary>
        /// Initializes a new instance of the WorkspaceActionGetPermissionApplied class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceActionGetPermissionApplied(ObjectId id) : base(id)
        { }
    }
}
