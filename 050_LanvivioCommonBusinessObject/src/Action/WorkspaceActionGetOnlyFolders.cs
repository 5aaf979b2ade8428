using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Represents the action to perform for get only folders
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetOnlyFolders : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the WorkspaceActionGetOnlyFolders class.
        /// </summary>
        /// <param name="id"></param>
        public WorkspaceActionGetOnlyFolders(ObjectId id) : base(id)
        {
        }
    }
}
