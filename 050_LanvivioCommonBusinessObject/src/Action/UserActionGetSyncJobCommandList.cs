/*
 * Stateless action; the object id given to its constructor is the only data it carries.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionGetSyncJobCommandList : AbstractAction
    {
        #region Constructor

        public UserActionGetSyncJobCommandList(ObjectId id)
            : base(id)
        { }

        #endregion
    }
}
