/*
 * Serializable action declaring only a constructor; the ObjectId it receives is forwarded to
 * AbstractAction, and the class stores nothing further of its own.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class WorkspaceActionResetWorkSpaceSettingLoad : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for WorkspaceActionResetWorkSpaceSettingLoad.
        /// </summary>
        /// <param name="id"></param>
        public WorkspaceActionResetWorkSpaceSettingLoad(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
