using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request for a user permission's permission. It carries only the action id.
    /// </summary>
    [Serializable]
    public class UserPermissionActionGetPermission : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the UserPermissionActionGetPermission class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public UserPermissionActionGetPermission(ObjectId id) : base(id)
        { }
    }
}
