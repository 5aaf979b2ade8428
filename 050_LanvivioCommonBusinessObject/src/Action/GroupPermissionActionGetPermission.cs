using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request to read a group permission's permission. It carries only the action id.
    /// </summary>
    [Serializable]
    public class GroupPermissionActionGetPermission : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the GroupPermissionActionGetPermission class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public GroupPermissionActionGetPermission(ObjectId id) : base(id)
        { }
    }
}
