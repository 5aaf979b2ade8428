using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request for a permission's protection type. It carries only the action id.
    /// </summary>
    [Serializable]
    public class PermissionActionGetProtectionType : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the PermissionActionGetProtectionType class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public PermissionActionGetProtectionType(ObjectId id) : base(id)
        { }
    }
}
