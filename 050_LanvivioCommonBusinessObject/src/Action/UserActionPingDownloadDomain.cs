/*
 * Carries no fields; the object id passed to the constructor is all it holds.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionPingDownloadDomain : AbstractAction
    {
        # region Constructor

        public UserActionPingDownloadDomain(ObjectId id)
            : base(id)
        {
        }

        #endregion
    }
}
