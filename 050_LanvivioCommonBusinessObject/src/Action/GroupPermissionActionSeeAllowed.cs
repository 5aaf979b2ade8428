using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that reads or writes a group's see permission. IsSet marks whether SeeAllowed is
    /// meant to be applied.
    /// </summary>
    [Serializable]
    public class GroupPermissionActionSeeAllowed : AbstractAction
    {
        /// <summary>
        /// The see allowed value
        /// </summary>
        private bool seeAllowed;

        /// <summary>
        /// The isSet flag
        /// </summary>
        private bool isSet;

        /// <summary>
        /// Gets or sets seeAllowed
        /// </summary>
        public bool SeeAllowed
        {
            // Defaults to false, so a write with IsSet raised alone hides the item.
            get { return seeAllowed; }
            set { seeAllowed = value; }
        }

        /// <summary>
        /// Gets or sets isSet
        /// </summary>
        public bool IsSet
        {
            // False by default, so a fresh request only reads.
            get { return isSet; }
            set { isSet = value; }
        }

        /// <summary>
        /// Initializes a new instance of the GroupPermissionActionSeeAllowed class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public GroupPermissionActionSeeAllowed(ObjectId id): base(id)
        { }
    }
}
