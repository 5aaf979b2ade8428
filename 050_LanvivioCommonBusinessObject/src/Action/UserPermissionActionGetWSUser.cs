using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request for the workspace user behind a user permission. It has no inputs.
    /// </summary>
    [Serializable]
    public class UserPermissionActionGetWSUser : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the UserPermissionActionGetWSUser class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public UserPermissionActionGetWSUser(ObjectId id) : base(id)
        { }
    }
}
