/*
 * Data-free serializable action. Its type and the forwarded object id are all it carries.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class SyncJobActionGetSynchronizedUserDetails : AbstractAction
    {
        public SyncJobActionGetSynchronizedUserDetails(ObjectId id)
            : base(id)
        {

        }
    }
}
