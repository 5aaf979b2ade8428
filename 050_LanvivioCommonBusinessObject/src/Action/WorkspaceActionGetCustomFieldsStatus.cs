/*
 * Serializable action whose only data is the object id forwarded to AbstractAction.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionGetCustomFieldsStatus : AbstractAction
    {
        public WorkspaceActionGetCustomFieldsStatus(ObjectId id)
            : base(id)
        {
        }
    }
}
