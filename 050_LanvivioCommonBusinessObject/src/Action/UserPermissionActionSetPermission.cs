using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that assigns a permission to a user permission. The permission goes in as an
    /// interface reference.
    /// </summary>
    [Serializable]
    public class UserPermissionActionSetPermission : AbstractAction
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
        /// Initializes a new instance of the UserPermissionActionSetPermission class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public UserPermissionActionSetPermission(ObjectId id) : base(id)
        { }
    }
}
