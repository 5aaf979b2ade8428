using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action to update the workspace object (Could be Main, Sort or Sync)
    /// </summary>
    [Serializable]
    public class WorkspaceActionUpdateWorkspace : AbstractAction
    {
        #region Constructor
        /// <summary>
        /// Which kind of workspace is updated is decided from the id alone.
        /// </summary>
        public WorkspaceActionUpdateWorkspace(ObjectId objectId)
            : base(objectId)
        { 
        }
        #endregion Constructor
    }
}
