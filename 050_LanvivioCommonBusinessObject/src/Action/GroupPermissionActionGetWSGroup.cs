using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request for the workspace group that a group permission belongs to. It has no inputs.
    /// </summary>
    [Serializable]
    public class GroupPermissionActionGetWSGroup : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the GroupPermissionActionGetWSGroup class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public GroupPermissionActionGetWSGroup(ObjectId id): base(id)
        {}
    }
}
