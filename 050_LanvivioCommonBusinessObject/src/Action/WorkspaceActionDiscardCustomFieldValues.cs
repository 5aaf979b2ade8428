/*
 * Serializable action with no fields. The object id handed to AbstractAction is all it carries.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionDiscardCustomFieldValues : AbstractAction
    {
        public WorkspaceActionDiscardCustomFieldValues(ObjectId id)
            : base(id)
        {
        }
    }
}
