/*
 * Serializable action with no data of its own. The object id forwarded to AbstractAction is all it
 * carries.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Summary description for WorkspaceActionGetSelfDeletedUsers.
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetSelfDeletedUsers : AbstractAction
    {
        public WorkspaceActionGetSelfDeletedUsers(ObjectId id) : base(id)
        {
        }
    }
}
