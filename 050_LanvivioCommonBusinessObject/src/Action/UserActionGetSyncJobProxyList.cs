using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionGetSyncJobProxyList : AbstractAction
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
