using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request asking whether a permission allows create. It carries only the action id.
    /// </summary>
    [Serializable]
    public class PermissionActionIsCreateAllowed : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the PermissionActionIsCreateAllowed class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public PermissionActionIsCreateAllowed(ObjectId id) : base(id)
        { }
    }
}
