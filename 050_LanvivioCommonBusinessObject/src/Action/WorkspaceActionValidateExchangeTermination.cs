/*
 * Serializable action with no fields; only the id is passed to the base action.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionValidateExchangeTermination : AbstractAction
    {
        public WorkspaceActionValidateExchangeTermination(ObjectId id)
            : base(id)
        {
        }
    }
}
