using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action class for the WorkspaceActionGetUserMobileNumbers
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetUserMobileNumbers : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the WorkspaceActionGetUserMobileNumbers class.
        /// </summary>
        /// <param name="id"></param>
        public WorkspaceActionGetUserMobileNumbers(ObjectId id) : base(id)
        {
        }
    }
}
