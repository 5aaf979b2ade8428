/*
 * Drives the add-participant and edit-participant dialog by reacting to its events and reading and
 * writing the view's properties. The constructors fill the view from the workspace: roles,
 * languages, member roles and groups. The edit constructor then overwrites those defaults with the
 * participant's own values. Validation handlers answer the view's field checks through
 * StatusEventArgs, and the search handler fills the form from a user lookup. On save, OnAddUser
 * checks that the email is not already used, builds a WorkspaceUserDetails from the view, creates
 * or updates the user, and then brings the user's group memberships in line with the groups ticked
 * in the view.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;
using ILResources = Lanvivio.Common.ILResources;
using P = Lanvivio.Common.Protocol;
using ObjectImplementation = GARRORIX.AdminSettings.Platform.ObjectImplementation;
using ProcessingOptions = GARRORIX.AdminSettings.Platform.ObjectImplementation.Options.ProcessingOptions;
using GARRORIX.AdminSettings.Platform.ObjectImplementation;
using Lanvivio.Common.BusinessObject;
using System.Text.RegularExpressions;

namespace ParticipantManager.Presenters
{
    /// <summary>
    /// Holds the view, the workspace, the participant being edited (null in add mode) and a flag
    /// set by a successful email search. OnAddUser checks the participant field to choose between
    /// creating a user and updating one. OnEmailChanged reads and clears the search flag.
    /// </summary>
    public class AddParticipantPresenter : BasePresenter
    {
        /// <summary>
        /// These fields are being initialized in constructor which isn't getting test,
        /// so excluding them from Code Coverage
        /// </summary>
        #region CodeCoverage Excluded
        //the view object, like the Add User UI
        private IAddParticipant m_view;
        //current workspace
        private IWorkspace m_workspace;
        //current user while in edit mode
        private IUIParticipant m_participant;
        //to know if the user has done the search before save
        private bool m_searchFound;
        #endregion CodeCoverage Excluded
        /// <summary>
        /// Constructor used for add user
        /// </summary>
        /// <param name="view"></param>
        public AddParticipantPresenter(
            IAddParticipant view,
            IWorkspace workspace)
            : base(view)
        {
            m_view = view;
            m_workspace = workspace;
            // The view raises nine events and each is handled here. Every later step in this
            // presenter runs from one of these handlers or from the constructors.
            m_view.AddUser += new EventHandler<AllowCancelEventArg>(OnAddUser);
            m_view.SearchEmail += new EventHandler<EventArgs>(OnSearchEmail);
            m_view.RoleChange += new EventHandler<EventArgs>(OnRoleChange);
            m_view.EmailChanged += new EventHandler<EventArgs>(OnEmailChanged);
            m_view.ValidateEmail += new EventHandler<StatusEventArgs>(OnValidateEmail);
            m_view.ValidatePhone += new EventHandler<StatusEventArgs>(OnValidatePhone);
            m_view.ValidateName += new EventHandler<StatusEventArgs>(OnValidateName);
            m_view.ValidateOrganization += new EventHandler<StatusEventArgs>(OnValidateOrg);
            m_view.ResetDefaultValues += new EventHandler<EventArgs>(OnResetDefaultValues);
            // initialize the roles combo
            InitUserRoles();

            // get the supported languages
            string[] languages = m_workspace.GetLanguagePreferences();
            // When the workspace returns no languages, the view's language list is left as it was.
            if (languages != null)
            {
                m_view.Languages = languages;
            }
            
            // set the group roles
            if (workspace != null)
            {
                // The member-roles toggle is set only when settings are returned; the member roles
                // and the placeholder option are set whenever a workspace was passed in.
                WorkspaceSettings settings = workspace.GetWorkspaceSettings();
                if (settings != null)
                {
                    m_view.ShowMemberRoles = settings.IsGroupMemberRolesEnabled;
                }
                m_view.MemberRoles = workspace.GetWorkspaceGroupMemberRoles();
                // The placeholder-user option is shown only when the workspace's ArcEnabled flag
                // is on.
                m_view.ShowPlaceholderUser = workspace.ArcEnabled;
            }
            // Get the default language from my preferences
            ObjectImplementation.AdapterProvider adapterProvider = new ObjectImplementation.AdapterProvider();
            // The adapter is set to remoting for the signed-in user's name, so SetDefaultLanguage
            // reads that user's processing options.
            adapterProvider.SetAdapterType(AdapterType.REMOTING, AbstractController.m_instance.User.Name);
            SetDefaultLanguage(adapterProvider);

            // get the groups this user is a member of
            IWorkspaceUserGroup[] groupList = m_workspace.GetWorkspaceGroups(true,false);
            // If the workspace returns no groups, neither Groups nor MemberOf is set on the view.
            if (groupList != null)
            {
                // if the current selected node is a group, this group will be
                // check by default
                IWorkspaceUserGroup selectedGroup = null;
                // When the item currently selected in CommonData is a group, that group is
                // pre-ticked in MemberOf.
                if (CommonData.Instance().ParentItem is IWorkspaceUserGroup)
                {
                   selectedGroup = CommonData.Instance().ParentItem as IWorkspaceUserGroup;
                }
                List<IUIWorkspaceUserGroup> uiGroupList = new List<IUIWorkspaceUserGroup>();
                foreach (IWorkspaceUserGroup group in groupList)
                {
                    // Both operands are typed as the interface, so this is a reference comparison
                    // and matches only the same group object. When nothing matches, MemberOf is
                    // not set at all.
                    if (group == selectedGroup)
                    {
                        m_view.MemberOf = new IUIWorkspaceUserGroup[]
                        {
                            new IUIWorkspaceUserGroup(group)
                        };
                    }
                    // Every returned group is listed, including the pre-ticked one, so the view
                    // can offer all of them.
                    uiGroupList.Add(new IUIWorkspaceUserGroup(group));
                }
                m_view.Groups = uiGroupList != null ? uiGroupList.ToArray() : null;
            }

            // The sort and alphabet name fields are enabled only when the thread culture is
            // exactly "ja-JP". The later checks in the edit constructor, OnAddUser and
            // OnSearchEmail require both this flag and that culture.
            m_view.IsLanguageFieldsEnabled = Thread.CurrentThread.CurrentCulture.ToString() == "ja-JP";
            
        }

        /// <summary>
        /// Restores only the role list, the default role and the default language. Names, email,
        /// groups and the other fields keep their current values.
        /// </summary>
        private void OnResetDefaultValues(object sender, EventArgs e)
        {
            InitUserRoles();

            ObjectImplementation.AdapterProvider adapterProvider = new ObjectImplementation.AdapterProvider();
            if (adapterProvider != null)
            {
                adapterProvider.SetAdapterType(AdapterType.REMOTING, AbstractController.m_instance.User.Name);
                SetDefaultLanguage(adapterProvider);
            }
        }
        /// <summary>
        /// Reads the user's ProcessingOptions through the adapter and shows its
        /// DefaultLanguagePreference as the selected language. If the option is missing or is not a
        /// ProcessingOptions, the view's language is left unchanged.
        /// </summary>
        private void SetDefaultLanguage(ObjectImplementation.AdapterProvider userAdapter)
        { 
            ProcessingOptions options = userAdapter.GetAdapter().GetConfigOption(typeof(ProcessingOptions)) as ProcessingOptions;
                if (options != null)
                {
                    m_view.Language = ILResources.ILResources.GetEnumString(options.DefaultLanguagePreference);
                }
        }

        /// <summary>
        /// Fills the role list from the workspace's roles and selects the role with the lowest enum
        /// value as the default. When the workspace offers no roles, the list is empty and the
        /// default stays HIDDENMANAGERPLUS.
        /// </summary>
        private void InitUserRoles()
        {
            List<string> roles = new List<string>();
            // set the default role with least privilege
            WorkspaceUserRoleType defRole = WorkspaceUserRoleType.HIDDENMANAGERPLUS;
            // Each workspace role string is converted to a WorkspaceUserRoleType, and the list
            // shows that type's enum display string rather than the raw entry.
            string[] workspaceRoles = m_workspace.GetWorkspaceRoles();
            if (workspaceRoles != null && workspaceRoles.Length > 0)
            {
                foreach (string entry in workspaceRoles)
                {
                    WorkspaceUserRoleType entryRole = UserRoleConvert.ConvertWorkspaceRoleToRole(entry);
                    roles.Add(ILResources.ILResources.GetEnumString(entryRole));
                    // A role replaces the default only when its enum value is strictly lower. On
                    // ties the earlier entry is kept.
                    if (defRole > entryRole)
                    {
                        defRole = entryRole;
                    }
                }
            }
            // Roles must be set before Role so that the default can be selected from the filled
            // list.
            m_view.Roles = roles.ToArray();
            // Enabled the default Role
            m_view.Role = ILResources.ILResources.GetEnumString(defRole);
        }
        /// <summary>
        /// Constructor used for edit user
        /// </summary>
        /// <param name="view"></param>
        /// <param name="participant"></param>
        public AddParticipantPresenter(
            IAddParticipant view,
            IWorkspace workspace,
            IUIParticipant participant)
            : this(view, workspace)
        {
            // The chained constructor has already filled in all the add-mode defaults. Everything
            // below overwrites them with the participant's values. With a null participant, the
            // view keeps the add-mode state.
            m_participant = participant;
            if (m_participant != null)
            {
                m_view.EMail = participant.EmailID;
                m_view.FirstName = participant.FirstName;
                m_view.LastName = participant.LastName;
                m_view.Phone = participant.Phone;
                m_view.Organization = participant.Organization;
                // Role and language are shown with the same display strings that convertStrToRole
                // and LanguagePreferences.GetLanguageFromString read back in OnAddUser.
                m_view.Role = ILResources.ILResources.GetEnumString(participant.Role);
                m_view.Language = ILResources.ILResources.GetEnumString(participant.Language);
                m_view.KeyContact = participant.KeyContact;
                m_view.IsPlaceholderUser = participant.IsPlaceHolderUser;
                m_view.Declaration = participant.Declaration;

                #region Get Group Roles
                // set the group roles
                if (workspace != null)
                {
                    WorkspaceSettings settings = workspace.GetWorkspaceSettings();
                    if (settings != null)
                    {
                        m_view.ShowMemberRoles = settings.IsGroupMemberRolesEnabled;
                    }
                    m_view.MemberRoles = workspace.GetWorkspaceGroupMemberRoles();
                    m_view.ShowPlaceholderUser = workspace.ArcEnabled;
                }
                #endregion Get Group Roles

                // The sort and alphabet name fields are loaded only when the view enabled them and
                // the culture is "ja-JP", the same pair of checks OnAddUser uses when saving them.
                if(m_view.IsLanguageFieldsEnabled && Thread.CurrentThread.CurrentCulture.ToString() == "ja-JP")
                {
                    SetJPFields(participant.UserDetails);                   
                }

                // switch to edit mode unless the user is newly added
                if(m_participant.Action != ChangeStatus.Added)
                {
                    m_view.EditMode(true);
                }
                // get groups this user is a member of
                IWorkspaceUserGroup[] groupList = m_participant.User.MembersOf;
                if (groupList != null)
                {
                    List<IUIWorkspaceUserGroup> uiGroupList = 
                        new List<IUIWorkspaceUserGroup>();
                    foreach (IWorkspaceUserGroup group in groupList)
                    {
                        // Groups where this user's membership is marked Deleted are left out, so
                        // pending removals do not show as ticked.
                        if (group.getUserGroupStatus(
                            m_participant.User) != ChangeStatus.Deleted)
                        {
                            uiGroupList.Add(new IUIWorkspaceUserGroup(group));
                        }
                    }
                    // The ticked groups set here become the baseline that OnAddUser compares
                    // against when deciding which groups to add or remove.
                    m_view.MemberOf = uiGroupList.ToArray();
                }
            }
        }

        /// <summary>
        /// Set Language cutomzied UserFields
        /// </summary>
        /// <param name="userDetails"></param>        
        private void SetJPFields(WorkspaceUserDetails userDetails)
        {
            // Maps the user's fields onto the four view boxes by field type (Sort or Alphabet) and
            // by the exact names "First Name" and "Last Name"; other names are ignored. When the
            // details have no fields, all four boxes are cleared. When only some fields are
            // present, the missing boxes keep their earlier values.
            if (userDetails != null && userDetails.UserFields != null && userDetails.UserFields.Count > 0)
            {
                foreach (UserField field in userDetails.UserFields)
                {
                    // The names and types matched here are the same four that OnAddUser writes, so
                    // a saved user loads back into the same boxes.
                    if (field.FieldType == UserFieldTypes.Sort)
                    {
                        if (field.FieldName == "First Name")
                        {
                            m_view.SortFirstName = field.FieldValue;
                        }
                        else if (field.FieldName == "Last Name")
                        {
                            m_view.SortLastName = field.FieldValue;
                        }
                    }
                    else if (field.FieldType == UserFieldTypes.Alphabet)
                    {
                        if (field.FieldName == "First Name")
                        {
                            m_view.AlphabetFirstName = field.FieldValue;
                        }
                        else if (field.FieldName == "Last Name")
                        {
                            m_view.AlphabetLastName = field.FieldValue;
                        }
                    }
                }
            }
            else 
            {
                // Cleaning up the values if not present.
                m_view.SortFirstName = String.Empty;
                m_view.SortLastName = String.Empty;
                m_view.AlphabetFirstName = String.Empty;
                m_view.AlphabetLastName = String.Empty;
            }
        }

        /// <summary>
        /// Convert the Role to WorkspaceUserRoleType (or AppUserRoleType)
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        private WorkspaceUserRoleType convertStrToRole(string role)
        {
            // Matches the view's role text against each role's enum display string in turn, so it
            // relies on the same strings InitUserRoles put in the list.
            if (role == ILResources.ILResources.GetEnumString(WorkspaceUserRoleType.HIDDENMANAGERPLUS))
            {
                return WorkspaceUserRoleType.HIDDENMANAGERPLUS;
            }
            else if (role == ILResources.ILResources.GetEnumString(WorkspaceUserRoleType.PUBLISHERPLUS))
            {
                return WorkspaceUserRoleType.PUBLISHERPLUS;
            }
            else if (role == ILResources.ILResources.GetEnumString(WorkspaceUserRoleType.REVIEWERPLUS))
            {
                return WorkspaceUserRoleType.REVIEWERPLUS;
            }
            else if (role == ILResources.ILResources.GetEnumString(WorkspaceUserRoleType.MANAGER))
            {
                return WorkspaceUserRoleType.MANAGER;
            }
            else if (role == ILResources.ILResources.GetEnumString(WorkspaceUserRoleType.MANAGERLTD))
            {
                return WorkspaceUserRoleType.MANAGERLTD;
            }
            else if (role == ILResources.ILResources.GetEnumString(WorkspaceUserRoleType.PUBLISHER))
            {
                return WorkspaceUserRoleType.PUBLISHER;
            }
            else if (role == ILResources.ILResources.GetEnumString(WorkspaceUserRoleType.PREVIEWER))
            {
                return WorkspaceUserRoleType.PREVIEWER;
            }
            else if (role == ILResources.ILResources.GetEnumString(WorkspaceUserRoleType.REVIEWER))
            {
                return WorkspaceUserRoleType.REVIEWER;
            }
            else
            {
                // Any text that is none of the eight display strings, including null, becomes
                // UNKNOWN.
                return WorkspaceUserRoleType.UNKNOWN;
            }
        }

        /// <summary>
        /// Add or update user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddUser(object sender, AllowCancelEventArg e)
        {
            // With no workspace, nothing is saved and the event is not cancelled.
            if (m_workspace != null)
            {
                // check whether user already exists
                IWorkspaceUser dupUser = 
                    (m_participant != null) ? m_participant.User : null;
                // In edit mode dupUser is the user being edited, so it is skipped in the scan. In
                // add mode it stays null until a user is created below.
                IWorkspaceUser[] userList = m_workspace.GetWorkspaceUsers();
                // The duplicate-email scan is skipped for placeholder users and when the workspace
                // returns no users.
                if (userList != null && userList.Length > 0 && !m_view.IsPlaceholderUser)
                {
                    foreach (IWorkspaceUser user in userList)
                    {
                        if (user != null)
                        {
                            // compare own
                            if (dupUser != null && dupUser.CurrentId == user.CurrentId)
                            {
                                // Skipping the user's own record by CurrentId lets an edit keep
                                // its existing email without being flagged as a duplicate.
                                continue;
                            }

                            // The email compare ignores case; a user with null details or email
                            // is skipped, and a null view email throws here.
                            if (user.UserDetails != null && user.UserDetails.EmailId != null &&
                                user.UserDetails.EmailId.ToLower().CompareTo(
                                m_view.EMail.ToLower()) == 0)
                            {
                                // show dup user msg, and cancel adding
                                m_view.ShowDupUserMessage();
                                // Setting Cancel tells the view the save failed, and returning
                                // here means no details are built and no group changes are made.
                                e.Cancel = true;
                                return;
                            }
                        }
                    }
                }
                // verification passed, create the user details
                WorkspaceUserDetails details = new WorkspaceUserDetails();
                // A new details object is built from the view on every save; fields the view does
                // not expose keep their defaults.
                details.EmailId = m_view.EMail;
                details.FirstName = m_view.FirstName;
                details.LastName = m_view.LastName;
                details.Phone = m_view.Phone;
                details.Organization = m_view.Organization;
                // Role text that matches no known display string is stored as UNKNOWN.
                details.Role = convertStrToRole(m_view.Role);                
                // The language display string is turned back into a language value by
                // LanguagePreferences.GetLanguageFromString.
                details.LanguagePreference =  LanguagePreferences.GetLanguageFromString(m_view.Language);
                details.KeyContact = m_view.KeyContact;
                details.IsPlaceHolderUser = m_view.IsPlaceholderUser;
                details.Declaration = m_view.Declaration;
                // All four sort and alphabet name fields are always written together, even when
                // empty, using the names SetJPFields reads back.
                if (m_view.IsLanguageFieldsEnabled && Thread.CurrentThread.CurrentCulture.ToString() == "ja-JP")
                {
                    details.UserFields = new List<UserField>();
                    details.UserFields.Add(new UserField("First Name", 
                        UserFieldTypes.Sort, m_view.SortFirstName));
                    details.UserFields.Add(new UserField("Last Name", 
                        UserFieldTypes.Sort, m_view.SortLastName));
                    details.UserFields.Add(new UserField("First Name", 
                        UserFieldTypes.Alphabet, m_view.AlphabetFirstName));
                    details.UserFields.Add(new UserField("Last Name", 
                        UserFieldTypes.Alphabet, m_view.AlphabetLastName));
                }
                // get the group roles
                IUIWorkspaceUserGroup[] selectedGroupList = m_view.MemberOf;
                // if m_user == null, it is add mode, else is edit mode
                if (dupUser == null)
                {
                    // add mode, call workspace.AddUser
                    if (selectedGroupList == null || selectedGroupList.Length == 0)
                    {
                        // With no groups ticked, the user is created directly and dupUser stays
                        // null, so the group step below is skipped.
                        m_workspace.CreateWorkspaceUser(details);
                    }
                    else
                    {
                         // With groups ticked, the returned user is kept in dupUser so the group
                         // step below can add that user to the selected groups.
                         dupUser = m_workspace.CreateWorkspaceUserWithoutAdd(details);
                    }
                    // The analytics event records which path ran, "Add User" or "Update User",
                    // together with the workspace ID.
                    P.Remoting.AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.SelectionMade, new Dictionary<string, object>{
                        {"Feature", "Add User"} ,
                        {"Exchange ID",m_workspace.WorkSpaceID} });
                }
                else
                {
                    // call update to change the basic user details
                    P.Remoting.AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.SelectionMade, new Dictionary<string, object>{
                        {"Feature", "Update User"} ,
                        {"Exchange ID",m_workspace.WorkSpaceID} });
                    // In edit mode the existing user is updated in place with the new details.
                    dupUser.Update(details);
                }
                // Updating the group list
                List<IWorkspaceUserGroup> groupList = new List<IWorkspaceUserGroup>();
                // Group sync starts from the user's current non-deleted memberships. Each ticked
                // group is then either added or updated, and removed from that list; whatever
                // remains is a group the user was unticked from. For example, if the user is in A
                // and B and the view ticks B and C, then C is added, B's roles are updated and A
                // is removed.
                if (dupUser != null)
                {
                        IWorkspaceUserGroup[] memberOfGroups = dupUser.MembersOf;
                        if (memberOfGroups != null)
                        {
                            foreach (IWorkspaceUserGroup grp in memberOfGroups)
                            {
                                // Memberships already marked Deleted are not counted, so ticking
                                // such a group again goes through AddUsers instead of a role
                                // update.
                                if (grp.getUserGroupStatus(dupUser) != ChangeStatus.Deleted)
                                {
                                    groupList.Add(grp);
                                }
                            }
                        }

                        // When MemberOf is null, no group is added, updated or removed.
                        if (selectedGroupList != null)
                        {
                            IWorkspaceUser[] currentUsers = new IWorkspaceUser[1];
                            currentUsers[0] = dupUser;
                            foreach (IUIWorkspaceUserGroup group in selectedGroupList)
                            {
                                // Groups are compared by reference through List.Contains on the
                                // wrapped Group objects.
                                if (!groupList.Contains(group.Group))
                                {
                                    group.Group.AddUsers(currentUsers,m_view.SelectedMemberRoles);
                                }
                                else
                                {
                                    // Removing an already-held group from the list keeps it out of
                                    // the removal loop below.
                                    group.Group.UpdateGroupMemberRoles(dupUser, m_view.SelectedMemberRoles);
                                    groupList.Remove(group.Group);
                                }
                            }
                            foreach (IWorkspaceUserGroup group in groupList)
                            {
                                // Only groups the user belonged to but which are no longer ticked
                                // reach this loop.
                                group.RemoveUsers(currentUsers);
                            }

                        }
                    }
            }
            return;
        }

        /// <summary>
        /// Handle the Email search click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSearchEmail(object sender, EventArgs e)
        {
            // Looks up the typed email through the signed-in user and fills the form from the
            // first result. Nothing changes if the lookup returns no result or a result without an
            // email.
            IUser currentUser = P.Remoting.AbstractController.m_instance.User;
            string[] emails = new string[1];
            emails[0] = m_view.EMail;
            List<WorkspaceUserDetails> list = currentUser.GetUserDetails(emails);
            if (list != null && list.Count > 0)
            {
                // Only the first entry is used, even when the lookup returns more than one.
                WorkspaceUserDetails user = list[0]; // should only get one
                if (string.IsNullOrEmpty(user.EmailId)) 
                    return;

                // enable Update Menu button
                m_searchFound = true;

                // populate the rest of the fields
                m_view.EMail = user.EmailId;
                m_view.FirstName = user.FirstName;
                m_view.LastName = user.LastName;
                m_view.Phone = user.Phone;
                m_view.Organization = user.Organization;
                m_view.Role = ILResources.ILResources.GetEnumString(user.Role);
                m_view.Language = ILResources.ILResources.GetEnumString(user.LanguagePreference);
                m_view.KeyContact = user.KeyContact;
                m_view.IsPlaceholderUser = user.IsPlaceHolderUser;
                m_view.Declaration = user.Declaration;   
                // The lookup result is passed straight to SetJPFields, so when it has no user
                // fields, the four name boxes are cleared.
                if(m_view.IsLanguageFieldsEnabled && Thread.CurrentThread.CurrentCulture.ToString() == "ja-JP")
                {
                    SetJPFields(user); 
                }
                // This passes false, while the edit constructor passes true. The m_searchFound
                // flag set above lets OnEmailChanged undo this state when the email is edited
                // again.
                m_view.EditMode(false);
            }
        }

        /// <summary>
        /// Handle the role change or select
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRoleChange(object sender, EventArgs e)
        {
            // The key-contact option depends on the placeholder flag first, then on the role.
            // Placeholder users and PUBLISHERPLUS get it disabled, PUBLISHER gets it enabled, and
            // any other role gets it only if its enum value is at least MANAGERLTD.
            WorkspaceUserRoleType selectedRole = convertStrToRole(
                m_view.Role);
            if (m_view.IsPlaceholderUser)
            {
                m_view.EnableKeyContact = false;
            }
            else if (selectedRole == WorkspaceUserRoleType.PUBLISHERPLUS)
            {
                m_view.EnableKeyContact = false;
            }
            else if (selectedRole == WorkspaceUserRoleType.PUBLISHER)
            {
                m_view.EnableKeyContact = true;
            }
            else
            {
                // This branch also covers UNKNOWN, which convertStrToRole returns for unmatched
                // text; its result depends on where UNKNOWN sits relative to MANAGERLTD in the
                // enum.
                m_view.EnableKeyContact = selectedRole >= WorkspaceUserRoleType.MANAGERLTD;
            }
        }

        /// <summary>
        /// Disable/Enable the look up button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEmailChanged(object sender, EventArgs e)
        {
            // if this is a placeholder user, then do not validate
            if (m_view.IsPlaceholderUser) return;

            // The lookup button is enabled only while the email passes
            // CommonUtilities.IsValidEMail.
            m_view.EnableLookup =
                CommonUtilities.IsValidEMail(m_view.EMail);

            // if the user change the email, then disable the edit menu button
            if (m_searchFound)
            {
                // Once a search has filled the form, the next email change resets edit mode once
                // and clears the flag, so later changes skip this step.
                m_view.ResetEditMode();
                m_searchFound = false;
            }
        }

        /// <summary>
        /// Verify the validation of EMail
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnValidateEmail(object sender, StatusEventArgs e)
        {
            // if this is a placeholder user, then do not validate
            if (m_view.IsPlaceholderUser) return;

            // For placeholder users Status is not written, so the event argument keeps whatever
            // value the view gave it.
            e.Status = CommonUtilities.IsValidEMail(m_view.EMail);
        }

        /// <summary>
        /// Verify the validation of Phone number
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnValidatePhone(object sender, StatusEventArgs e)
        {
            
            // Phone validity is decided entirely by CommonUtilities.IsValidPhoneNumber on the
            // view's current phone text.
            e.Status = CommonUtilities.IsValidPhoneNumber(m_view.Phone);
        }

        /// <summary>
        /// Verify the validation of not allowed chars of name
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnValidateName(object sender, StatusEventArgs e)
        {
            // The text to check arrives as the event sender rather than being read from the view,
            // so one handler serves more than one name field. Valid means no character from
            // ParticipantFieldValidation.NotAllowedChars is present.
            string text = sender as string;
            e.Status = text.IndexOfAny(ParticipantFieldValidation.NotAllowedChars) == -1;
        }

        /// <summary>
        /// Verify the validation of not allowed chars of organization
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnValidateOrg(object sender, StatusEventArgs e)
        {
            // The organization uses its own character set, OrganizationNotAllowedChars, and is
            // read from the view rather than from the sender.
            string text = m_view.Organization;
            e.Status =  text.IndexOfAny(ParticipantFieldValidation.OrganizationNotAllowedChars) == -1;
        }

    }
}
