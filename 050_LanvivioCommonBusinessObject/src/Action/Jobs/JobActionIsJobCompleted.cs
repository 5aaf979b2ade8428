/*
 * Serializable job action; its only code forwards the ObjectId to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.Jobs
{
  [Serializable]
    public class JobActionIsJobCompleted : AbstractAction
    {

        public JobActionIsJobCompleted(ObjectId id):base(id)
        {

        }
    }
}
