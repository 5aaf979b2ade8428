/*
 * Serializable action that holds workspace search criteria as public fields: six strings plus an
 * exact-name-match flag, all written directly by callers.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionSearchWorkspaces : AbstractAction
    {
        public string WorkspaceName;
        public string Description;
        public string HostName;
        public string IndustryCode;
        public string Phase;
        public string ViewType;
        /// <summary>
        /// Defaults to false when not set.
        /// </summary>
        public bool ExactMatchWithWSName;

        public UserActionSearchWorkspaces(ObjectId id)
            : base(id)
        {

        }
    }
}
