using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action to query presence or absence of pre-processing support on a workspace instance.
    /// </summary>
    [Serializable]
    public class WorkspaceActionIsPreProcessingEnable : AbstractAction, IUndoIgnoreAction
    {
        #region Constructor
        /// <summary>
        /// Only asks for the flag; WorkspaceActionPreProcessingEnable is the one that changes it.
        /// </summary>
        public WorkspaceActionIsPreProcessingEnable(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
