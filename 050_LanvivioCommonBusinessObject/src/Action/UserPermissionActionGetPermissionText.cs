using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request for a user permission's display text. It carries only the action id.
    /// </summary>
    [Serializable]
    public class UserPermissionActionGetPermissionText : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the UserPermissionActionGetPermissionText class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public UserPermissionActionGetPermissionText(ObjectId id) : base(id)
        { }
    }
}
