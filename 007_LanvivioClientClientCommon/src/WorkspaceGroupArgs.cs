/*
 * Carries a workspace and one of its user groups as event data, optionally with a current user and
 * a set of selected users; each of the three constructors fills one more field than the one
 * before, and every value stays writable through its property afterwards.
 */
using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Client.ClientCommon
{
    public class WorkspaceGroupArgs : EventArgs
    {
        private IWorkspace currentWorkspace;
        private IWorkspaceUserGroup currentGroup;
        private IWorkspaceUser currentUser;
        private IWorkspaceUser[] selectedUsers;
        public IWorkspace CurrentWorkspace
        {
            get { return currentWorkspace; }
            set { currentWorkspace = value; }
        }
        public IWorkspaceUser CurrentUser
        {
            get { return currentUser; }
            set { currentUser = value; }
        }
        public IWorkspaceUser[] SelectedUsers
        {
            get { return selectedUsers; }
            set { selectedUsers = value; }
        }
        public IWorkspaceUserGroup CurrentGroup
        {
            get { return currentGroup; }
            set { currentGroup = value; }
        }

        /// <summary>
        /// Leaves CurrentUser and SelectedUsers null; there is no parameterless constructor, so
        /// callers always pass a workspace and a group argument, though either may be null.
        /// </summary>
        public WorkspaceGroupArgs(IWorkspace currentWorkspace, IWorkspaceUserGroup currentGroup)
        {
            this.currentGroup = currentGroup;
            this.currentWorkspace = currentWorkspace;
        }

        public WorkspaceGroupArgs(IWorkspace currentWorkspace, IWorkspaceUserGroup currentGroup, IWorkspaceUser currentUser)
        {
            this.currentGroup = currentGroup;
            this.currentWorkspace = currentWorkspace;
            this.currentUser = currentUser;
        }

        /// <summary>
        /// Stores the array reference as given, so later changes to the caller's array show through
        /// SelectedUsers.
        /// </summary>
        public WorkspaceGroupArgs(IWorkspace currentWorkspace, IWorkspaceUserGroup currentGroup, IWorkspaceUser currentUser, IWorkspaceUser[] selectedUsers)
        {
            this.currentGroup = currentGroup;
            this.currentWorkspace = currentWorkspace;
            this.currentUser = currentUser;
            this.selectedUsers = selectedUsers;
        }
    }
}
