using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request asking whether a group permission is inherited. It carries only the action id.
    /// </summary>
    [Serializable]
    public class GroupPermissionActionIsInherited : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the GroupPermissionActionIsInherited class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public GroupPermissionActionIsInherited(ObjectId id): base(id)
        {}
    }
}
