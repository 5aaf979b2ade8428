using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that assigns a permission to a group permission. The permission goes in as an
    /// interface reference.
    /// </summary>
    [Serializable]
    public class GroupPermissionActionSetPermission : AbstractAction
    {
        /// <summary>
        /// The permission
        /// </summary>
        private IPermission permission;

        /// <summary>
        /// Gets or sets permission
        /// </summary>
        public IPermission Permission
        {
            // Null until assigned, and the stored reference is shared rather than copied.
            get { return permission; }
            set { permission = value; }
        }

        /// <summary>
        /// Initializes a new instance of the GroupPermissionActionSetPermission class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public GroupPermissionActionSetPermission(ObjectId id) : base(id)
        { }
    }
}
