using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that sets group permissions on content. It carries the permissions to write and a
    /// flag choosing between replacing or adding to the existing set.
    /// </summary>
    [Serializable]
    public class ContentActionSetContentGroupPermissions : AbstractAction
    {
        /// <summary>
        /// The group permissions
        /// </summary>
        private GroupPermissionObject[] groupPermissions;

        /// <summary>
        /// The replace flag
        /// </summary>
        private bool replace;

        /// <summary>
        /// Gets or sets GroupPermissions
        /// </summary>
        public GroupPermissionObject[] GroupPermissions
        {
            // The array is handed out by reference, so edits made after assignment show up in the
            // request.
            get { return groupPermissions; }
            set { groupPermissions = value; }
        }

        /// <summary>
        /// Gets or sets Replace Flag
        /// </summary>
        public bool Replace
        {
            // Defaults to false when never set, since bool fields start as false.
            get { return replace; }
            set { replace = value; }
        }

        /// <summary>
        /// Initializes a new instance of the ContentActionSetContentGroupPermissions class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public ContentActionSetContentGroupPermissions(ObjectId id) : base(id)
        { }
    }
}
