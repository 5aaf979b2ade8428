/*
 * Serializable action with no data of its own. Its type and the object id forwarded to
 * AbstractAction are the whole payload.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Summary description for WorkspaceActionGetLanguagePreferences.
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetLanguagePreferences : AbstractAction
    {
        public WorkspaceActionGetLanguagePreferences(ObjectId id)
            : base(id)
        {
        }
    }
}
