/*
 * Serializable job action with no members beyond a constructor passing the ObjectId on.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.Jobs
{
  [Serializable]
    public class JobActionGetProcessStatus : AbstractAction
    {

        public JobActionGetProcessStatus(ObjectId id):base(id)
        {

        }
    }
}
