using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that reads or writes a permission's protection type. IsSet marks whether
    /// ProtectionType is to be applied.
    /// </summary>
    [Serializable]
    public class PermissionActionSetProtectionType : AbstractAction
    {
        /// <summary>
        /// The protection type
        /// </summary>
        private ProtectionType protectionType;

        /// <summary>
        /// The isSet flag
        /// </summary>
        private bool isSet;

        /// <summary>
        /// Gets or sets ProtectionType
        /// </summary>
        public ProtectionType ProtectionType
        {
            // Holds the enum default (zero) until set; it matters only when IsSet is true.
            get { return protectionType; }
            set { protectionType = value; }
        }

        /// <summary>
        /// Gets or sets isSet
        /// </summary>
        public bool IsSet
        {
            // False by default, so a fresh request carries no protection type to write.
            get { return isSet; }
            set { isSet = value; }
        }

        /// <summary>
        /// Initializes a new instance of the PermissionActionSetProtectionType class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public PermissionActionSetProtectionType(ObjectId id) : base(id)
        { }
    }
}
