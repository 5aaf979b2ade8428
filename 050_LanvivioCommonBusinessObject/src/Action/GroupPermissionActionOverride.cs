using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that reads or writes a group permission's override. IsSet separates a write from a
    /// read.
    /// </summary>
    [Serializable]
    public class GroupPermissionActionOverride : AbstractAction
    {
        /// <summary>
        /// The isSet flag
        /// </summary>
        private bool isSet;

        /// <summary>
        /// The override value
        /// </summary>
        private bool overrideValue;

        /// <summary>
        /// Gets or sets isSet
        /// </summary>
        public bool IsSet
        {
            // False by default, so OverrideValue is not applied unless this flag is raised.
            get { return isSet; }
            set { isSet = value; }
        }
        /// <summary>
        /// Gets or sets overrideValue
        /// </summary>
        public bool OverrideValue
        {
            // Defaults to false; it matters only when IsSet is true.
            get { return overrideValue; }
            set { overrideValue = value; }
        }

        /// <summary>
        /// Initializes a new instance of the GroupPermissionActionOverride class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public GroupPermissionActionOverride(ObjectId id) : base(id)
        { }
    }
}
