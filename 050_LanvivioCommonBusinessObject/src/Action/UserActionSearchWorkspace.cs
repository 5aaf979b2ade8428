/*
 * Serializable action that exposes two public fields, a workspace name and a numeric id, which
 * callers set directly rather than through properties.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionSearchWorkspace : AbstractAction
    {
        public string WorkspaceName;
        public long WorkspaceId;
        public UserActionSearchWorkspace(ObjectId id)
            : base(id)
        {

        }
    }
}
