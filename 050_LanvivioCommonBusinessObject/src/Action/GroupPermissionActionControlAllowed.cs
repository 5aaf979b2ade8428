using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that reads or writes a group's control permission. IsSet separates a write from a
    /// read.
    /// </summary>
    [Serializable]
    public class GroupPermissionActionControlAllowed : AbstractAction
    {
        /// <summary>
        /// The control allowed value
        /// </summary>
        private bool controlAllowed;

        /// <summary>
        /// The isSet flag
        /// </summary>
        private bool isSet;

        /// <summary>
        /// Gets or sets ControlAllowed
        /// </summary>
        public bool ControlAllowed
        {
            // Only matters alongside IsSet; on its own it cannot say whether a value was supplied.
            get { return controlAllowed; }
            set { controlAllowed = value; }
        }

        /// <summary>
        /// Gets or sets isSet
        /// </summary>
        public bool IsSet
        {
            // False by default, so a fresh request carries no value to write.
            get { return isSet; }
            set { isSet = value; }
        }

        /// <summary>
        /// Initializes a new instance of the GroupPermissionActionControlAllowed class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public GroupPermissionActionControlAllowed(ObjectId id): base(id)
        { }
    }
}
