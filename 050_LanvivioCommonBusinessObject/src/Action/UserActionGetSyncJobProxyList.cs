using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Read-only job list query (the tray polls it), kept out of undo history through IUndoIgnoreAction.
    /// </summary>
    [Serializable]
    public class UserActionGetSyncJobProxyList : AbstractAction, IUndoIgnoreAction
    {
        #region Constructor

        /// <summary>
        /// Carries only the base id.
        /// </summary>
        public UserActionGetSyncJobProxyList(ObjectId id)
            : base(id)
        { }

        #endregion
    }
}
