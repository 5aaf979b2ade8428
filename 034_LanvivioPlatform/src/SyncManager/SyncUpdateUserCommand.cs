/*
 * Carries a workspace user through sync as an update command, and reports the user's identifier
 * and version through the base command's overrides.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.SyncManager
{
    [Serializable]
    public class SyncUpdateUserCommand : SyncCommand
    {
        private AbstractWorkspaceUser user = null;

        /// <summary>
        /// Marks the command as an update of a user with progress at zero; the user itself is
        /// assigned afterwards through User.
        /// </summary>
        public SyncUpdateUserCommand()
        {
            this.CommandType = CommandType.Update;
            this.ItemType = ItemType.User;
            this.Progress = 0;
        }

        public AbstractWorkspaceUser User
        {
            get { return this.user; }
            set { this.user = value; }
        }

        public override string CurrentID
        {
            get
            {
                if (user == null || String.IsNullOrEmpty(user.CurrentId))
                {
                    return String.Empty;
                }
                return user.CurrentId;
            }
        }

        public override string Version
        {
            get
            {
                // As with CurrentID, a missing user or a null or empty version gives String.Empty
                // rather than null.
                if (user == null || String.IsNullOrEmpty(user.Version))
                {
                    return String.Empty;
                }
                return user.Version;
            }
        }

        /// <summary>
        /// Null until User has been set.
        /// </summary>
        protected override IBusinessObject getInternalBusinessObject()
        {
            return this.user;
        }                
    }
}
