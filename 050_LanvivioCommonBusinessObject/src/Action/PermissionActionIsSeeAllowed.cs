using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request asking whether a permission allows see. It has no inputs.
    /// </summary>
    [Serializable]
    public class PermissionActionIsSeeAllowed : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the PermissionActionIsSeeAllowed class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public PermissionActionIsSeeAllowed(ObjectId id) : base(id)
        { }
    }
}
