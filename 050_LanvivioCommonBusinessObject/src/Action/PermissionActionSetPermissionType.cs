using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that sets a permission's type. The new type is carried in a single enum field.
    /// </summary>
    [Serializable]
    public class PermissionActionSetPermissionType : AbstractAction
    {
        /// <summary>
        /// The permission type
        /// </summary>
        private PermissionType permissionType;

        /// <summary>
        /// Gets or sets permissionType
        /// </summary>
        public PermissionType PermissionType
        {
            // Holds the enum default (zero) until set, so an unset request still names a type.
            get { return permissionType; }
            set { permissionType = value; }
        }

        /// <summary>
        /// Initializes a new instance of the PermissionActionSetPermissionType class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public PermissionActionSetPermissionType(ObjectId id) : base(id)
        {}
    }
}
