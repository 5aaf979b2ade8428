/*
 * Serializable action that carries an object id and a single boolean setting, exposed as
 * AllowReaddSelfDeletedUsers.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class SyncJobActionSetAdditionForSelfRemovedUsers : AbstractAction
    {
        /// <summary>
        /// Backing field that defaults to false, so the setting stays off unless a caller sets it
        /// to true.
        /// </summary>
        private bool allowReaddSelfDeletedUsers;

        public SyncJobActionSetAdditionForSelfRemovedUsers(ObjectId id)
            : base(id)
        {
            
        }

        public bool AllowReaddSelfDeletedUsers
        {
            get { return allowReaddSelfDeletedUsers; }
            set { allowReaddSelfDeletedUsers = value; }
        }
    }
}
