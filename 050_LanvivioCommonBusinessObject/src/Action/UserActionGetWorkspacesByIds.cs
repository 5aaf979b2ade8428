using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action class for get workspace by ids
    /// </summary>
    [Serializable]
    public class UserActionGetWorkspacesByIds : AbstractAction
    {

        #region Properties
        /// <summary>
        /// Get or sets for Workspace ids.
        /// </summary>
        public string[] WorkspaceIds { get; set; }

        /// <summary>
        /// Get or sets for Only Document Create Right.
        /// </summary>
        public bool OnlyDocCreateRight { get; set; }

        #endregion

        /// <summary>
        /// WorkspaceIds may be left null; this class neither checks it nor defaults it to an empty
        /// array.
        /// </summary>
        public UserActionGetWorkspacesByIds(ObjectId id)
            : base(id)
        {
        }
    }
}
