/*
 * Serializable job action whose constructor only forwards its ObjectId to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.Jobs
{
   [Serializable]
    public class JobActionGetJobResult : AbstractAction
    {

        public JobActionGetJobResult(ObjectId id):base(id)
        {

        }
    }
}
