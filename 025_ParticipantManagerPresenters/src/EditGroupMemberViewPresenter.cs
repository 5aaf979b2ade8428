using System;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.BaseUI;

namespace ParticipantManager.Presenters
{
    /// <summary>
    /// Representing the Edit Group Member View Presenter
    /// </summary>
    public class EditGroupMemberViewPresenter : BasePresenter
    {
        //the view
        IEditGroupMemberView view;

        /// <summary>
        /// the constructor, which subscribe the ShowEditGroupMemberView event
        /// </summary>
        /// <param name="view"></param>
        public EditGroupMemberViewPresenter(IEditGroupMemberView view) :
            base(view)
        {
            this.view = view;

            CommonData.Instance().ShowEditGroupMemberView +=
                new EventHandler<WorkspaceGroupArgs>(OnShowEditGroupMemberView);
        }

        /// <summary>
        /// For selectionDetailPanel (with auditLog)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnShowEditGroupMemberView(object sender, WorkspaceGroupArgs e)
        {
            // This returns unless there is either a current user with details or a list of
            // selected users, and the workspace, group and group details all exist.
            if ((e.CurrentUser == null || e.CurrentUser.UserDetails == null) &&
                e.SelectedUsers == null ||
                e.CurrentWorkspace == null ||
                e.CurrentGroup == null ||
                e.CurrentGroup.GroupDetails == null)
            {
                return;
            }

            // initialize the view with roles, selected roles and user
            view.GroupName = e.CurrentGroup.GroupDetails.GroupName;
            view.MemberRoles = e.CurrentWorkspace.GetWorkspaceGroupMemberRoles();
            bool addNow = false;
            if (e.CurrentUser != null && e.CurrentUser.UserDetails != null)
            {
                // With a current user that has details the dialog edits that one member, starting from its existing
                // roles; otherwise it applies to the selected users.
                view.OrganizationName = e.CurrentUser.UserDetails.Organization;
                view.UserName = e.CurrentUser.UserDetails.DisplayName;
                view.SelectedMemberRoles = e.CurrentGroup.GetGroupMemberRoles(e.CurrentUser);
                addNow = true;
            }
            else
            {
                addNow = false;
            }
            // show the view
            if (view.ShowEditGroupMemberView(!addNow))
            {
                if (addNow) // single user selection
                {
                    e.CurrentGroup.UpdateGroupMemberRoles(e.CurrentUser, view.SelectedMemberRoles);
                }
                else // bulk user selection
                {
                    e.CurrentGroup.UpdateGroupMemberRoles(e.SelectedUsers, view.SelectedMemberRoles);
                }
            }
        }
    }
}
