using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that reads or writes a group's create permission. IsSet marks whether
    /// CreateAllowedValue is meant to be applied.
    /// </summary>
    [Serializable]
    public class GroupPermissionActionCreateAllowed : AbstractAction
    {
        /// <summary>
        /// The isSet flag
        /// </summary>
        private bool isSet;

        /// <summary>
        /// The create allowed value
        /// </summary>
        private bool createAllowedValue;

        /// <summary>
        /// Gets or sets isSet
        /// </summary>
        public bool IsSet
        {
            // False by default, so CreateAllowedValue is ignored unless this flag is raised.
            get { return isSet; }
            set { isSet = value; }
        }

        /// <summary>
        /// Gets or sets createAllowedValue
        /// </summary>
        public bool CreateAllowedValue
        {
            // Defaults to false, so raising IsSet alone applies "not allowed".
            get { return createAllowedValue; }
            set { createAllowedValue = value; }
        }

        /// <summary>
        /// Initializes a new instance of the GroupPermissionActionCreateAllowed class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public GroupPermissionActionCreateAllowed(ObjectId id): base(id)
        { }
    }
}
