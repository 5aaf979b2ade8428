using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request for a permission's type. It carries only the action id and no inputs.
    /// </summary>
    [Serializable]
    public class PermissionActionGetPermissionType: AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the PermissionActionGetPermissionType class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public PermissionActionGetPermissionType(ObjectId id) : base(id)
        {}
    }
}
