/*
 * Serializable action with no fields beyond the object id passed to its constructor.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionAcceptWorkspaceAgreement : AbstractAction
    {
        public WorkspaceActionAcceptWorkspaceAgreement(ObjectId id)
            : base(id)
        {
        }
    }
}
