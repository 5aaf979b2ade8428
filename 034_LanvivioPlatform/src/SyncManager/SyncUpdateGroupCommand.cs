/*
 * Carries a workspace user group through sync as an update command, and reports the group's
 * identifier and version through the base command's overrides.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.SyncManager
{
    [Serializable]
    public class SyncUpdateGroupCommand : SyncCommand
    {
        private WorkspaceUserGroup group=null;

        /// <summary>
        /// Marks the command as an update of a group with progress at zero; the group itself is
        /// assigned afterwards through Group.
        /// </summary>
        public SyncUpdateGroupCommand()
        {
            this.CommandType = CommandType.Update;
            this.ItemType = ItemType.Group;
            this.Progress = 0;
        }

        public WorkspaceUserGroup Group
        {
            get { return this.group; }
            set { this.group = value; }
        }

        public override string CurrentID
        {
            get
            {
                // A missing group and a null or empty identifier both give String.Empty, so this
                // property never returns null.
                if (group == null || String.IsNullOrEmpty(group.CurrentID))
                {
                    return String.Empty;
                }
                return group.CurrentID;
            }
        }

        public override string Version
        {
            get
            {
                if (group == null || String.IsNullOrEmpty(group.Version))
                {
                    return String.Empty;
                }
                return group.Version;
            }
        }

        /// <summary>
        /// Null until Group has been set.
        /// </summary>
        protected override IBusinessObject getInternalBusinessObject()
        {
            return this.group;
        }        
    }
}
