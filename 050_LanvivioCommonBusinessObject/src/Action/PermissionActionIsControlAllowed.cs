using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request asking whether a permission allows control. It carries only the action id.
    /// </summary>
    [Serializable]
    public class PermissionActionIsControlAllowed : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the PermissionActionIsControlAllowed class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public PermissionActionIsControlAllowed(ObjectId id) : base(id)
        { }
    }
}
