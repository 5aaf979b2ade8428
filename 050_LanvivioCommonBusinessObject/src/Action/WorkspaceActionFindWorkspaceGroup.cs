/*
 * Serializable action that carries an object id plus a group name and a group id, both plain
 * strings.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionFindWorkspaceGroup : AbstractAction
    {
        /// <summary>
        /// Both fields start null. The class does not require either one or check that they agree.
        /// </summary>
        private string groupName;
        private string groupId;
        
        public WorkspaceActionFindWorkspaceGroup(ObjectId id)
            : base(id)
        {
        }

        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        public string GroupId
        {
            get { return groupId; }
            set { groupId = value; }
        }
    }
}
