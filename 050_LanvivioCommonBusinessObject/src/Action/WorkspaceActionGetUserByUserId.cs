/*
 * Serializable action that pairs an object id with one user id string.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionGetUserByUserId : AbstractAction
    {
        /// <summary>
        /// Null until assigned. The class does not validate or trim the value.
        /// </summary>
        private string userId;

        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        public WorkspaceActionGetUserByUserId(ObjectId id)
            : base(id)
        {

        }
    }
}
