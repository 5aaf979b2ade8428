/*
 * Drives the participant list: it keeps track of the open workspace, the tree node selected in it
 * (the workspace itself or one of its groups) and the users last loaded for that node, and relays
 * commands between the list view and the application-wide CommonData events. A tree selection
 * change or a changed user reloads the list through showParticipants, which wraps each user and,
 * for a group, adds the user's status in that group and the member roles. Commands such as edit,
 * remove and undelete first pass handleCommand, act on the workspace or the group, and then push
 * the affected users back into the shared selection through OnParticipantSelected. Filtering and
 * export both work from the stored user list, so they depend on an earlier load.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;
using ParticipantManager.Presenters.BulkJob;

namespace ParticipantManager.Presenters
{
    public class ParticipantListPresenter
    {
        private IParticipantList2 m_view;
        /// <summary>
        /// Set when a workspace opens and cleared when the workspace list refreshes; add, paste,
        /// undelete and export read it.
        /// </summary>
        private IWorkspace m_curWorkspace;
        /// <summary>
        /// The full user list last passed to showParticipants; filtering narrows the view from it
        /// without changing it.
        /// </summary>
        private IWorkspaceUser[] m_curUsers;
        /// <summary>
        /// The tree node last focused, expected to be the workspace or an IWorkspaceUserGroup; the
        /// group casts below rely on that.
        /// </summary>
        private IBusinessObject m_curSelectedTreeObj;
        /// <summary>
        /// True only while showParticipants refills the view, so OnParticipantSelected ignores
        /// selection events raised by that refill.
        /// </summary>
        private bool loadingParticipants = false;

        /// <summary>
        /// The view and CommonData can both raise add, edit, remove, copy and undelete, and both
        /// route to the same handlers, so a menu command and a list action behave alike.
        /// </summary>
        public ParticipantListPresenter(IParticipantList2 view)
        {
            m_view = view;

            m_view.ParticipantSelected += OnParticipantSelected;
            m_view.AddUser += OnAddParticipant;
            m_view.EditUser += OnEditParticipant;
            m_view.DeleteUser += OnRemoveParticipant;
            m_view.CopyUser += OnCopyParticipants;
            m_view.Undelete += OnUndelete;
            m_view.EditGroupMember += OnEditGroupMember;
            // Only the exact setting value "1" turns on showing deleted users at start; an absent
            // or different value leaves the view's default.
            if (ConfigurationManager.AppSettings["MarkDeleted"] == "1")
                m_view.MarkDeleted = true;

            DirtyObjectsRenderer.dirtyObjectHandler += new DirtyObjectEventHandler(OnDirtyObject);
            CommonData.Instance().OpenWorkspace += new EventHandler<WorkspaceEventArgs>(OnOpenWorkspace);
            CommonData.Instance().WorkspaceGroupChanged += new EventHandler<TreeFocusChangedEventsArgs>(OnWorkspaceGroupChanged);
            CommonData.Instance().AddParticipant += new EventHandler<EventArgs>(OnAddParticipant);
            CommonData.Instance().EditParticipant += new EventHandler<EventArgs>(OnEditParticipant);
            CommonData.Instance().RemoveParticipant += new EventHandler<EventArgs>(OnRemoveParticipant);
            CommonData.Instance().ImportParticipants += new EventHandler<BulkOperationArgs>(OnImportParticipants);
            CommonData.Instance().ImportGroups += new EventHandler<BulkOperationArgs>(OnImportGroups);
            CommonData.Instance().ExportParticipants += new EventHandler<EventArgs>(OnExportParticipants);
            CommonData.Instance().ParticipantFilterChanged += new EventHandler<FilterEventArg>(OnParticipantFilterChanged);
            CommonData.Instance().CopyParticipants += new EventHandler<EventArgs>(OnCopyParticipants);
            CommonData.Instance().PasteParticipants += new EventHandler<EventArgs>(OnPasteParticipants);
            CommonData.Instance().RefreshWorkspaceListComplete += new EventHandler<WorkspaceListEventArg>(OnRefreshWorkspaceListComplete);
            CommonData.Instance().UndeleteParticipant += new EventHandler<EventArgs>(OnUndelete);
            CommonData.Instance().PreferenceChanged += new EventHandler<PreferenceEventArgs>(OnPreferenceChanged);   
        }

        /// <summary>
        /// Reacts only to the ShowDeleted preference, passing its toggle to the view; null
        /// arguments and other preferences are ignored.
        /// </summary>
        private void OnPreferenceChanged(object sender, PreferenceEventArgs preferenceArgs)
        {
            if (preferenceArgs != null && preferenceArgs.Preference == Preference.ShowDeleted)
            {
                m_view.MarkDeleted = preferenceArgs.ToggleOption;
            }
        }

        /// <summary>
        /// Replaces the stored user list and refills the view with one wrapper per user; a null
        /// list yields an empty view.
        /// </summary>
        private void showParticipants(IWorkspaceUser[] users, bool isGroup)
        {
            loadingParticipants = true;
            m_curUsers = users;
            List<IUIParticipant> ps = new List<IUIParticipant>();
            if (m_curUsers != null)
            {
                foreach (IWorkspaceUser user in m_curUsers)
                {
                    IUIParticipant participant = new IUIParticipant(user);
                    if (isGroup)
                    {
                        // Callers pass isGroup as whether the tree node is an IWorkspaceUserGroup,
                        // so this cast holds; the group then supplies the user's status and member
                        // roles within it.
                        IWorkspaceUserGroup group = (IWorkspaceUserGroup)m_curSelectedTreeObj;
                        ChangeStatus action = group.getUserGroupStatus(user);
                        participant.Action = action;

                        string[] memberRoles = group.GetGroupMemberRoles(user);
                        string memberRoleName = string.Empty;
                        // Roles are joined with " | " and trimmed: roles A and B give "A | B | ",
                        // Trim gives "A | B |", and TrimEnd removes the bar, leaving "A | B ". No
                        // roles leave GroupMemberRoles null.
                        if (memberRoles != null)
                            foreach (string memberRole in memberRoles)
                                memberRoleName = memberRoleName + memberRole + @" | ";
                        if (!string.IsNullOrEmpty(memberRoleName))
                            participant.GroupMemberRoles = memberRoleName.Trim().TrimEnd(new char[] { '|' });
                    }
                    ps.Add(participant);
                }
            }
            /// set the flag for the view mode to show Member Permissions
            m_view.ShowGroupMemberRoles = isGroup;
            m_view.Participants = ps.ToArray();
            loadingParticipants = false;
        }
        /// <summary>
        /// Joins the non-empty roles with a bare "|": roles A, empty and B give "A|B"; a null or
        /// all-empty array gives an empty string.
        /// </summary>
        private string GetGroupMemberRoleList(string[] memberRoles)
        {
            string memberRoleList = string.Empty;
            if (memberRoles != null)
            {
                foreach (string memberRole in memberRoles)
                {
                    if (!string.IsNullOrEmpty(memberRole))
                    {
                        if (string.IsNullOrEmpty(memberRoleList))
                        {
                            memberRoleList = memberRole;
                        }
                        else
                        {
                            memberRoleList = memberRoleList + @"|" + memberRole;
                        }
                    }
                }
            }
            return memberRoleList;
        }

        /// <summary>
        /// Reloads from the current tree node when the batch contains at least one user; the loop
        /// stops at the first user, so several changed users cause one reload, and batches without
        /// users change nothing.
        /// </summary>
        private void OnDirtyObject(ICollection<IBusinessObject> bo)
        {
            foreach (IBusinessObject pbo in bo)
            {
                if (pbo is IWorkspaceUser)
                {
                    // A user changed. 
                    // Need to update current member list. 
                    // If it is a new user, just fake a selection changed for PM to do a GetWorkspaceUsers
                    // If it is an existing user, simply reload the member list. 
                    IWorkspaceUser[] users = null;

                    // A group node uses its Members while a workspace node fetches its users
                    // again; any other node leaves users null and empties the view.
                    if (m_curSelectedTreeObj is IWorkspaceUserGroup)
                    {
                        users = ((IWorkspaceUserGroup)m_curSelectedTreeObj).Members;
                    }
                    else if (m_curSelectedTreeObj is IWorkspace)
                    {
                        users = ((IWorkspace)m_curSelectedTreeObj).GetWorkspaceUsers();
                    }
                    showParticipants(users, m_curSelectedTreeObj is IWorkspaceUserGroup);
                    break;
                }
            }
        }

        /// <summary>
        /// Expects a non-null workspace in the event arguments; declarations are enabled only when
        /// the public/private check returns PUBLIC_PRIVATE_ENABLED.
        /// </summary>
        private void OnOpenWorkspace(object sender, WorkspaceEventArgs e)
        {
            m_curWorkspace = e.CurrentWorkSpace;

            m_view.DeclarationEnabled = (m_curWorkspace.IsPublicPrivateEnabled() == Response.PUBLIC_PRIVATE_ENABLED);
            m_view.IsArcEnabled = m_curWorkspace.ArcEnabled;
        }

        private void OnWorkspaceGroupChanged(object sender, TreeFocusChangedEventsArgs e)
        {
            IWorkspaceUser[] users = null;
            // The node is stored before loading so showParticipants and later commands see the new
            // selection.
            m_curSelectedTreeObj = e.SelectedBusinessObject;

            if (m_curSelectedTreeObj is IWorkspaceUserGroup)
            {
                users = ((IWorkspaceUserGroup)m_curSelectedTreeObj).Members;
            }
            else if (m_curSelectedTreeObj is IWorkspace)
            {
                users = ((IWorkspace)m_curSelectedTreeObj).GetWorkspaceUsers();
            }

            showParticipants(users, m_curSelectedTreeObj is IWorkspaceUserGroup);
        }

        private void OnAddParticipant(object sender, EventArgs e)
        {
            // The analytics event carries an empty exchange ID when no workspace is open; the add
            // form still opens with a wrapper around that null workspace.
            string exchangeId = "";
            if (m_curWorkspace != null)
                exchangeId = m_curWorkspace.WorkSpaceID;
            AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.FeatureInteraction, new Dictionary<string, object>
																			{
																				{ "Action", "Add User" },
																				{ "Feature", "Add User" },
																				{ "Exchange ID", exchangeId },
																			});

            // Passes null as the participant, where OnEditParticipant passes the focused one.
            m_view.AddEditUser(new IUIWorkspace(m_curWorkspace), null);
        }

        private void OnEditParticipant(object sender, EventArgs e)
        {
            // handleCommand stops the command when the list is not focused and the shared
            // selection is not a user.
            if (!handleCommand())
                return;

            m_view.AddEditUser(new IUIWorkspace(m_curWorkspace), m_view.FocusedParticipant);
        }

        private void OnRemoveParticipant(object sender, EventArgs e)
        {
            if (!handleCommand())
                return;

            IUIParticipant[] users = m_view.SelectedParticipants;
            if (users == null || users.Length == 0)
                return;

            IWorkspaceUser[] ps = new IWorkspaceUser[users.Length];

            for (int i = 0; i < users.Length; i++)
            {
                ps[i] = users[i].User;
            }

            // Reference comparison: when the workspace node itself is selected the users are
            // deleted from the workspace; any other node is cast to a group and the users are only
            // removed from that group.
            if (m_curSelectedTreeObj == m_curWorkspace)
            {

                if (m_view.PromptDeleteUsers(users))
                {
                    m_curWorkspace.DeleteWorkspaceUsers(ps, null);
                }
            }
            else
            {
                if (m_view.PromptRemoveUsers(users))
                {
                    ((IWorkspaceUserGroup)m_curSelectedTreeObj).RemoveUsers(ps);
                }
            }

            // Runs whether or not the prompt was accepted, publishing the same participants again
            // as the shared selection.
            GroupSelectedArg arg = new GroupSelectedArg();
            arg.Participants = users;
            OnParticipantSelected(sender, arg);
        }

        /// <summary>
        /// Opens the member permission view for the current group, which is null when the workspace
        /// node is selected: one selected row uses the focused participant, or that row when none
        /// is focused; two or more pass the whole array and no single user; no selection opens
        /// nothing.
        /// </summary>
        private void OnEditGroupMember(object sender, EventArgs e)
        {
            if (m_view.FocusedParticipant != null && m_view.SelectedParticipants != null && m_view.SelectedParticipants.Length == 1)
            {// for regular single select edit member permission form
                {
                    // if user row selection was made
                    CommonData.Instance().RequestShowEditGroupMemberView(sender, new WorkspaceGroupArgs(m_curWorkspace, m_curSelectedTreeObj as IWorkspaceUserGroup, m_view.FocusedParticipant.User, null));
                }
            }
            else if (m_view.SelectedParticipants != null && m_view.SelectedParticipants.Length == 1)
            {// to adjust permission form when context menu invoked even when check box was selected and not focused
                {
                    CommonData.Instance().RequestShowEditGroupMemberView(sender, new WorkspaceGroupArgs(m_curWorkspace, m_curSelectedTreeObj as IWorkspaceUserGroup, m_view.SelectedParticipants[0].User, null));
                }
            }
            else if (m_view.SelectedParticipants != null && m_view.SelectedParticipants.Length >= 1)
            {// for multiple member selection options when selecting check box
                // A length of 1 is handled above, so this branch runs for two or more rows.
                IWorkspaceUser[] users = new IWorkspaceUser[m_view.SelectedParticipants.Length];
                for (int i = 0; i < m_view.SelectedParticipants.Length; i++)
                {
                    users[i] = m_view.SelectedParticipants[i].User;
                }
                CommonData.Instance().RequestShowEditGroupMemberView(sender, new WorkspaceGroupArgs(m_curWorkspace, m_curSelectedTreeObj as IWorkspaceUserGroup, null, users));
            }
        }
        /// <summary>
        /// Copies the underlying users to the shared clipboard; nothing is copied when no workspace
        /// is open, and an empty selection stores an empty array.
        /// </summary>
        private void OnCopyParticipants(object sender, EventArgs e)
        {
            IUIParticipant[] users = m_view.SelectedParticipants;
            if (users == null || m_curWorkspace == null)
                return;
            IBusinessObject[] bo = new IBusinessObject[users.Length];
            for (int i = 0; i < users.Length; i++)
            {
                bo[i] = users[i].User;
            }
            ILClipBoard.PasteCandidates = bo;
        }

        private void OnPasteParticipants(object sender, EventArgs e)
        {
            // Creates each clipboard user in the current workspace from its details; other object
            // types are skipped, and a user needs an open workspace.
            foreach (IBusinessObject o in ILClipBoard.PasteCandidates)
            {
                IWorkspaceUser user = o as IWorkspaceUser;
                if (user != null)
                {
                    m_curWorkspace.CreateWorkspaceUser(user.UserDetails);
                }
            }
        }

        /// <summary>
        /// A refreshed workspace list drops the open workspace, loaded users and tree node, so
        /// later commands start from nothing until a workspace opens again.
        /// </summary>
        private void OnRefreshWorkspaceListComplete(object sender, WorkspaceListEventArg e)
        {
            m_curWorkspace = null;
            m_curUsers = null;
            m_curSelectedTreeObj = null;
        }

        private void OnUndelete(object sender, EventArgs e)
        {
            if (!handleCommand())
                return;

            IUIParticipant[] users = m_view.SelectedParticipants;
            if (users == null || users.Length == 0)
                return;

            IWorkspaceUser[] ps = new IWorkspaceUser[users.Length];

            for (int i = 0; i < users.Length; i++)
            {
                ps[i] = users[i].User;
            }

            // Unlike remove, this tests the node's type: a group restores the users to the group,
            // anything else undeletes them in the workspace.
            if (m_curSelectedTreeObj is IWorkspaceUserGroup)
            {
                ((IWorkspaceUserGroup)m_curSelectedTreeObj).UnRemoveUsers(ps);
            }
            else
            {
                m_curWorkspace.Undelete(ps);
            }

            // Republishes the same participants as the shared selection after the restore.
            GroupSelectedArg arg = new GroupSelectedArg();
            arg.Participants = users;
            OnParticipantSelected(sender, arg);
        }

        private void OnParticipantSelected(object sender, GroupSelectedArg e)
        {
            // During transition we could be loading participants, in such cases, we don't need to do anything as participants received are valid
            if (loadingParticipants)
                return;
            // Unwraps each participant to its workspace user and sends them, with the current tree
            // node, as a single-select update of the shared selection.
            IUIParticipant[] users = e.Participants;
            if (users == null)
                return;

            List<IBusinessObject> bos = new List<IBusinessObject>();

            foreach (IUIParticipant user in users)
            {
                bos.Add(user.User);
            }

            CommonData.Instance().UpdateSelections(
                    bos, // Add or Update
                    m_curSelectedTreeObj,
                    UserGesture.SelectSingle);
        }

        /// <summary>
        /// Logs the import type with the workspace ID, then opens the user import wizard for that
        /// type on the current workspace.
        /// </summary>
        private void OnImportParticipants(object sender, BulkOperationArgs e)
        {
            string exchangeId = "";
            if (m_curWorkspace != null)
                exchangeId = m_curWorkspace.WorkSpaceID;
            AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.FeatureInteraction, new Dictionary<string, object>
																			{
																				{ "Action", "New/Import/Remove/Synchronize Users" },
																				{ "Feature", "Manage Users" },
																				{ "Import Type", e.ImportType.ToString() },
																				{ "Exchange ID", exchangeId },
																			});

            m_view.ShowImportWizard(new IUIWorkspace(m_curWorkspace), e.ImportType);
        }
        /// <summary>
        /// Same as user import, but logs a group import and opens the group import wizard.
        /// </summary>
        private void OnImportGroups(object sender, BulkOperationArgs e)
        {
            string exchangeId = "";
            if (m_curWorkspace != null)
                exchangeId = m_curWorkspace.WorkSpaceID;
            AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.FeatureInteraction, new Dictionary<string, object>
																			{
																				{ "Action", "Import Groups" },
																				{ "Feature", "Manage Groups" },
																				{ "Import Type", e.ImportType.ToString() },
																				{ "Exchange ID", exchangeId },
																			});

            m_view.ShowGroupImportWizard(new IUIWorkspace(m_curWorkspace), e.ImportType);
        }
        /// <summary>
        /// Exports the stored user list, not the filtered rows on screen, and needs an open
        /// workspace when there are users, since each row is built with the workspace's ARC flag.
        /// </summary>
        private void OnExportParticipants(object sender, EventArgs e)
        {
            List<IUIExportParticipant> list = new List<IUIExportParticipant>();
            if (m_curUsers != null)
            {
                foreach (IWorkspaceUser user in m_curUsers)
                {
                    IUIExportParticipant participant = new IUIExportParticipant(user, m_curWorkspace.ArcEnabled);
                    // Member roles are added only while the view shows group roles, which
                    // showParticipants sets for a group node; the cast relies on that, and the
                    // roles are joined as in showParticipants.
                    if (m_view.ShowGroupMemberRoles && m_curSelectedTreeObj != null)
                    {
                        IWorkspaceUserGroup group = (IWorkspaceUserGroup)m_curSelectedTreeObj;
                        if (group != null)
                        {
                            string[] memberRoles = group.GetGroupMemberRoles(user);
                            string memberRoleName = string.Empty;
                            if (memberRoles != null)
                                foreach (string memberRole in memberRoles)
                                    memberRoleName = memberRoleName + memberRole + @" | ";
                            if (!string.IsNullOrEmpty(memberRoleName))
                                participant.GroupMemberRoles = memberRoleName.Trim().TrimEnd(new char[] { '|' });
                        }
                    }
                    list.Add(participant);
                }
            }

            string exchangeId = "";
            if (m_curWorkspace != null)
                exchangeId = m_curWorkspace.WorkSpaceID;
            AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.FeatureInteraction, new Dictionary<string, object>
																			{
																				{ "Action", "Export Users" },
																				{ "Feature", "Export Users" },
																				{ "Exchange ID", exchangeId },
																			});

            m_view.ExportParticipants(list.ToArray());
        }

        private void OnParticipantFilterChanged(object sender, FilterEventArg e)
        {
            if (e == null || e.FilterString == null)
                return;

            // The filter is lowercased once and each field is lowercased before the substring
            // test, so matching ignores case.
            string filter = e.FilterString.ToLower();

            // An empty filter restores the full stored list through showParticipants, including
            // group status and roles.
            if (string.IsNullOrEmpty(filter))
            {
                showParticipants(m_curUsers, m_curSelectedTreeObj is IWorkspaceUserGroup);
                return;
            }


            List<IUIParticipant> users = new List<IUIParticipant>();
            if (m_curUsers != null)
            {
                foreach (IWorkspaceUser user in m_curUsers)
                {
                    WorkspaceUserDetails ud = user.UserDetails;

                    if (ud != null)
                    {
                        // Fields are tried in the order last name, first name, email,
                        // organization, phone, localized role; the else chain adds each user once,
                        // so a filter "sm" matching both last name and email adds that user one
                        // time.
                        if (!string.IsNullOrEmpty(ud.LastName) && ud.LastName.ToLower().IndexOf(filter) != -1)
                        {
                            users.Add(new IUIParticipant(user));
                        }
                        else if (!string.IsNullOrEmpty(ud.FirstName) && ud.FirstName.ToLower().IndexOf(filter) != -1)
                        {
                            users.Add(new IUIParticipant(user));

                        }
                        else if (!string.IsNullOrEmpty(ud.EmailId) && ud.EmailId.ToLower().IndexOf(filter) != -1)
                        {
                            users.Add(new IUIParticipant(user));

                        }
                        else if (!string.IsNullOrEmpty(ud.Organization) && ud.Organization.ToLower().IndexOf(filter) != -1)
                        {
                            users.Add(new IUIParticipant(user));

                        }
                        else if (!string.IsNullOrEmpty(ud.Phone) && ud.Phone.ToLower().IndexOf(filter) != -1)
                        {
                            users.Add(new IUIParticipant(user));

                        }
                        else if (Lanvivio.Common.ILResources.ILResources.GetEnumString(ud.Role).ToLower().IndexOf(filter) != -1)
                        {
                            users.Add(new IUIParticipant(user));
                        }
                    }
                }
            }

            // Filtered rows are fresh wrappers without group status or member roles, and the
            // stored user list stays whole for a later clear.
            m_view.Participants = users.ToArray();
        }

        /// <summary>
        /// Allows a command when the list has focus; otherwise only when the shared selection is
        /// non-empty and its first item implements an interface named IWorkspaceUser, looked up by
        /// name through reflection.
        /// </summary>
        private bool handleCommand()
        {
            if (!m_view.HasFocus)
            {
                if (CommonData.Instance().SelectedItems.Count > 0)
                {
                    IEnumerator<IBusinessObject> enumerator = CommonData.Instance().SelectedItems.GetEnumerator();
                    enumerator.MoveNext();
                    if (enumerator.Current.GetType().GetInterface("IWorkspaceUser") == null)
                        return false;
                }
                else
                {
                    return false;
                }
            }

            return true;
        }
    }
}
