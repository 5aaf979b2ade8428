using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request for the details of a group permission. It carries only the action id.
    /// </summary>
    [Serializable]
    public class GroupPermissionGetGroupPermissionDetails : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the GroupPermissionGetGroupPermissionDetails class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public GroupPermissionGetGroupPermissionDetails(ObjectId id): base(id)
        {}
    }
}
