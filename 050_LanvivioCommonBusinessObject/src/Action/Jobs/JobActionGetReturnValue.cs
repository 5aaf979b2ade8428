/*
 * Serializable job action carrying no data; the ObjectId goes to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.Jobs
{
   [Serializable]
    public class JobActionGetReturnValue : AbstractAction
    {

        public JobActionGetReturnValue(ObjectId id):base(id)
        {

        }
    }
}
