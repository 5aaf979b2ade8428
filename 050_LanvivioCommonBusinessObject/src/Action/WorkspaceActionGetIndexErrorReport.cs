using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This action is used to get the index error report from the server.
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetIndexErrorReport : AbstractAction
    {

        #region Constructor
        /// <summary>
        /// WorkspaceActionGetIndexErrorReport
        /// </summary>
        /// <param name="id"></param>
        public WorkspaceActionGetIndexErrorReport(ObjectId id)
            : base(id)
        { }
        #endregion
    }
}
