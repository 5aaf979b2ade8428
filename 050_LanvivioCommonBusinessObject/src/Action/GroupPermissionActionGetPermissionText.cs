using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request for a group permission's display text. It carries only the action id and no inputs.
    /// </summary>
    [Serializable]
    public class GroupPermissionActionGetPermissionText : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the GroupPermissionActionGetPermissionText class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public GroupPermissionActionGetPermissionText(ObjectId id): base(id)
        {}
    }
}
