using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request asking whether an override is available for a group permission. It carries only the
    /// action id.
    /// </summary>
    [Serializable]
    public class GroupPermissionActionIsOverrideAvailable : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the GroupPermissionActionIsOverrideAvailable class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public GroupPermissionActionIsOverrideAvailable(ObjectId id): base(id)
        {}
    }
}
