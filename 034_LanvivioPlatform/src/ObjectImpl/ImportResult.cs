/*
 * Holds the state of one spreadsheet import of workspace users or groups. PopulateWorkspaceUser or
 * PopulateGroups reads a DataTable through MappingField pairs, builds cloned or new user and group
 * objects, and appends per-row notes to the ILDIMPORTSTATUS and ILDIMPORTCOMMENTS columns it adds
 * to the table. The resulting importedUsers and importedGroups arrays are checked by
 * GetErrorCodes, through ProcessValidationJob or the registered action handlers, and applied to
 * the Workspace by CommitChanges according to ImportObjectType and OperationType. After sync
 * commands run, GenerateGroupStatusReport rewrites each group row's status and writes a
 * tab-separated file, and GenerateUserStatusReport stores the user commands that the user
 * FindCreateCommand and FindUpdateCommand search. A populate call has to come first, because
 * commit and the report reread importedData, mappedFields and the skipped-group lists that
 * populating fills.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.Security;
using System.Net.Security;

using Lanvivio.Common;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.BusinessObject.UserManagement;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.ObjectImpl.CustomFields;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Platform.PersistenceHelper;
using Lanvivio.Platform.SyncManager;

using Action = Lanvivio.Common.BusinessObject.Action;
using BusinessObject = Lanvivio.Common.BusinessObject;
using CommonUtilities = Lanvivio.Common.Utilities.CommonUtilities;
using MappingField = Lanvivio.Common.BusinessObject.PM.MappingField;
using RoleHelper = Lanvivio.Common.BusinessObject.PM.RoleHelper;
using Response = Lanvivio.Common.Response;
using Utilities = Lanvivio.Common.Utilities;
using VisualBasic = Microsoft.VisualBasic;
using WSBResponse = Lanvivio.Common.WSBResponse;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// One instance carries a whole import. The populate methods fill its fields, the job methods
    /// validate and commit them, and the report methods reread the same table, mappings and lists,
    /// so the order of those calls on one object matters.
    /// </summary>
    [Serializable()]
    public class ImportResult : AbstractImportBaseResult, IImportResult
    {
        /// <summary>
        /// Users built by PopulateWorkspaceUser; null until that method runs. A row that resolves
        /// to a user object already in the populated list reuses it rather than adding a second
        /// entry.
        /// </summary>
        private AbstractWorkspaceUser[] importedUsers = null;
        /// <summary>
        /// Groups built by PopulateWorkspaceUser or PopulateGroups. In a group import, groups whose
        /// custom fields report errors are left out here and counted in noOfSkippedGroups instead.
        /// </summary>
        private AbstractUserGroup[] importedGroups = null;
        /// <summary>
        /// The source table, kept with its two added result columns so the status report can reread
        /// every row and overwrite its status and comment cells.
        /// </summary>
        private DataTable importedData = null;
        /// <summary>
        /// Picks the branch taken by CommitChanges and GetErrorCodes: Groups takes the group-only
        /// path, and any other value takes the user path.
        /// </summary>
        private ImportObjectTypes importObjectType = 0;
        /// <summary>
        /// Pairs of spreadsheet column (ImportField) and platform field name (ILField). Every row
        /// loop finds a row's cell by exact, case-sensitive column name equality with ImportField.
        /// </summary>
        private MappingField[] mappedFields = null;
        /// <summary>
        /// Reset to empty lists by PopulateWorkspaceUser and replaced by GenerateUserStatusReport;
        /// the user overloads of FindCreateCommand and FindUpdateCommand search them.
        /// </summary>
        private List<SyncCreateUserCommand> createUserCommands = null;
        private List<SyncUpdateUserCommand> updateUserCommands = null;

        /// <summary>
        /// Only stored and returned through IsSyncJobCompleted; no other member of this class reads
        /// or sets it.
        /// </summary>
        private bool isSyncJobCompleted = false;

        /// <summary>
        /// Set by PopulateGroups as soon as any row takes the custom field path. CommitChanges then
        /// copies custom field values onto each matching existing group before updating that
        /// group's details.
        /// </summary>
        bool isCFValuesApplied = false;
        public bool IsCFValuesApplied
        {
            get { return isCFValuesApplied; }
            set { isCFValuesApplied = value; }
        }

        public bool IsSyncJobCompleted
        {
            get
            {
                return isSyncJobCompleted;
            }
            set
            {
                isSyncJobCompleted = value;
            }
        }

        /// <summary>
        /// Filled by PopulateGroups with the names of groups dropped for custom field errors; a
        /// dropped group with an empty name goes into skippedGroupIds by CurrentID instead. The
        /// group status report marks matching rows skipped rather than writing them.
        /// </summary>
        private List<string> skippedGroupNames = null;
        private List<string> skippedGroupIds = null;
        /// <summary>
        /// Reset at the start of PopulateGroups and raised once per skipped group; createProxy
        /// copies it onto the proxy.
        /// </summary>
        private int noOfSkippedGroups = 0;

        public MappingField[] MappedFields
        {
            get { return mappedFields; }
            set { mappedFields = value; }
        }

        public DataTable ImportedData
        {
            get { return importedData; }
            set { importedData = value; }
        }

        /// <summary>
        /// Only stored and returned through the property; nothing else in this class uses it.
        /// </summary>
        private long syncJobId = 0;
        public long SyncJobId
        {
            get
            {
                return syncJobId;
            }
            set
            {
                syncJobId = value;
            }
        }

        /// <summary>
        /// Assigning the value it already holds returns early; a different value is simply stored,
        /// with no other side effect.
        /// </summary>
        public ImportObjectTypes ImportObjectType
        {
            get
            {
                return importObjectType;
            }
            set
            {
                if (importObjectType == value)
                {
                    return;
                }

                // set the import object type
                importObjectType = value;
            }
        }

        /// <summary>
        /// Exposes the same array object held in importedUsers, not a copy, viewed through the
        /// interface type; null before PopulateWorkspaceUser has run.
        /// </summary>
        public IWorkspaceUser[] ImportedUsers
        {
            get
            {
                return importedUsers;
            }
        }

        /// <summary>
        /// Applies the populated data to Workspace. For groups, each imported group is matched by
        /// trimmed, case-insensitive name against the workspace's groups: matches marked UPDATABLE
        /// update the existing group, and unmatched ones become ADDABLE new groups. For users,
        /// CREATE adds the users and then their group memberships, DELETE removes the marked users
        /// and then calls the empty-group cleanup, and SYNCHRONIZE hands both arrays to
        /// Workspace.SynchronizeUsers. The single return reports Success.
        /// </summary>
        public override WSBResponse CommitChanges()
        {
            // Sets the adapter type for the current user's name on the shared settings
            // communicator before any workspace work; both populate methods make the same call
            // first.
            CRSettingsCommunicator.Instance.SetAdapterType(AdapterType.WSBE, Context.currentContext.User.Name);
            WSBResponse response = new WSBResponse();

            // Never assigned in this method; it is passed to SynchronizeUsers as null.
            AdminSettings settings = null;

            // A group import needs a Workspace but no imported users. With a null Workspace
            // nothing is applied and Success is still returned.
            if (this.importObjectType == ImportObjectTypes.Groups)
            {
                if (this.Workspace != null)
                {
                    // Collects the groups to add in one AddGroups call. Searching it before
                    // queuing also keeps two imported groups with the same name from both being
                    // added.
                    List<AbstractUserGroup> newImportedGroups = new List<AbstractUserGroup>();

                    if (this.importedGroups != null)
                    {
                        foreach (Lanvivio.Common.BusinessObject.Interface.IWorkspaceUserGroup importedGroup in this.importedGroups)
                        {
                            bool found = false;
                            // GetWorkspaceGroups(false) is fetched again for every imported group,
                            // and the loop does not stop at the first name match, so every
                            // existing group whose trimmed, case-insensitive name matches is
                            // treated.
                            foreach (WorkspaceUserGroup existinggroup in Workspace.GetWorkspaceGroups(false))
                            {
                                if (importedGroup.GroupDetails.GroupName.ToLower().Trim() == existinggroup.GroupDetails.GroupName.ToLower().Trim())
                                {
                                    found = true;
                                    // PopulateGroups marks a group UPDATABLE only when its note,
                                    // folder, search flag or a custom field changed, so an
                                    // existing group with no changes is found here but left
                                    // untouched.
                                    if (((IBusinessObject)importedGroup).hasStatus(ChangeStatus.UPDATABLE))
                                    {
                                        if (isCFValuesApplied)
                                        {
                                            // Custom field values go onto the existing group
                                            // first, and only when some row applied a custom
                                            // field; Update then receives the imported
                                            // GroupDetails.
                                            existinggroup.UpdateCustomFieldValues(((IBusinessObject)importedGroup).CustomFields);
                                        }
                                        existinggroup.Update(importedGroup.GroupDetails);
                                    }
                                }
                            }

                            // The queued groups are compared by trimmed, case-insensitive name:
                            // with imported names "Sales" and " sales ", only the first group
                            // object is marked ADDABLE and queued, and the second is dropped.
                            if (!found)
                            {
                                if (newImportedGroups.Find(delegate(AbstractUserGroup p)
                                { return p.Name.ToLower().Trim().Equals(importedGroup.GroupDetails.GroupName.ToLower().Trim()); }) == null)
                                {
                                    ((WorkspaceUserGroup)importedGroup).setStatus(ChangeStatus.ADDABLE);
                                    newImportedGroups.Add((AbstractUserGroup)importedGroup);
                                }
                            }
                        }
                    }

                    // AddGroups is called even when the array is empty; the result object is then
                    // registered in Workspace.ImportedResults.
                    Workspace.AddGroups(newImportedGroups.ToArray());
                    Workspace.ImportedResults.Add(this);
                }
            }
            else if (Workspace != null && importedUsers != null)
            {
                if (OperationType == OperationType.CREATE)
                {
                    // All imported users are added to the workspace before any group membership
                    // below is applied.
                    Workspace.AddUser(this.importedUsers);

                    // create groups and add users to the group...
                    List<AbstractUserGroup> newImportedGroups = new List<AbstractUserGroup>();


                    if (this.importedGroups != null)
                    {
                        foreach (Lanvivio.Common.BusinessObject.Interface.IWorkspaceUserGroup importedGroup in this.importedGroups)
                        {
                            bool found = false;
                            // For each existing group whose name matches, every member of the
                            // imported group is added to it one at a time, carrying the roles the
                            // imported group holds for that member.
                            foreach (Lanvivio.Common.BusinessObject.Interface.IWorkspaceUserGroup existinggroup in Workspace.GetWorkspaceGroups(false))
                            {
                                if (importedGroup.GroupDetails.GroupName.ToLower().Trim() == existinggroup.GroupDetails.GroupName.ToLower().Trim())
                                {
                                    found = true;

                                    foreach (AbstractWorkspaceUser importedUser in importedGroup.Members)
                                    {
                                        // A one-element array per member lets each AddUsers call
                                        // carry that member's own role list from
                                        // GetGroupMemberRoles.
                                        List<AbstractWorkspaceUser> newUser = new List<AbstractWorkspaceUser>();
                                        newUser.Add(importedUser);

                                        string[] memberRoles = importedGroup.GetGroupMemberRoles(importedUser);
                                        existinggroup.AddUsers(newUser.ToArray(), memberRoles);
                                    }
                                }
                            }

                            if (!found)
                            {
                                // When the name matches a group already queued from an earlier
                                // imported group, this group's members are merged into the queued
                                // one instead of queuing a second group with the same name.
                                AbstractUserGroup existingNewGroup = newImportedGroups.Find(delegate(AbstractUserGroup p)
                                { return p.Name.ToLower().Trim().Equals(importedGroup.GroupDetails.GroupName.ToLower().Trim()); });

                                if (existingNewGroup != null)
                                {
                                    foreach (AbstractWorkspaceUser user in importedGroup.Members)
                                    {
                                        List<AbstractWorkspaceUser> newUser = new List<AbstractWorkspaceUser>();
                                        newUser.Add(user);

                                        string[] memberRoles = importedGroup.GetGroupMemberRoles(user);
                                        ((IWorkspaceUserGroup)existingNewGroup).AddUsers(newUser.ToArray(), memberRoles);
                                    }
                                }
                                else
                                {
                                    ((WorkspaceUserGroup)importedGroup).setStatus(ChangeStatus.ADDABLE);
                                    // A group with an unseen name is marked ADDABLE and queued
                                    // with its members still on it, and AddGroups receives that
                                    // object.
                                    newImportedGroups.Add((AbstractUserGroup)importedGroup);
                                }
                            }
                        }
                    }

                    Workspace.AddGroups(newImportedGroups.ToArray());
                    Workspace.ImportedResults.Add(this);
                }

                else if (OperationType == OperationType.DELETE)
                {   
                    // Builds the removal list. Users whose email domain or role the settings
                    // communicator excludes are skipped; of the rest, only those who are not the
                    // logged-in user and carry the Removed status are kept.
                    List<AbstractWorkspaceUser> usersToDelete = new List<AbstractWorkspaceUser>();
                    foreach (AbstractWorkspaceUser deletedUser in this.importedUsers)
                    {
                        if (CRSettingsCommunicator.Instance.IsUserDomainOrRoleExcluded(deletedUser.UserDetails.EmailId, deletedUser.UserDetails.Role))
                            continue;
                        if ((deletedUser.IsLogInUser() == false) && (deletedUser.hasStatus(ChangeStatus.Removed) == true))
                        {
                            usersToDelete.Add(deletedUser);
                        }

                    }

                    if (usersToDelete != null)
                    {
                        // RemoveUser runs first and DeleteEmptyWorkspaceGroups afterwards, so the
                        // cleanup call sees the workspace with these users already removed.
                        Workspace.RemoveUser(usersToDelete.ToArray());

                        Workspace.DeleteEmptyWorkspaceGroups();
                    }
                }
                else if (OperationType == OperationType.SYNCHRONIZE)
                {
                    // Both arrays are passed exactly as populated, with settings still null. An
                    // OperationType other than CREATE, DELETE or SYNCHRONIZE falls through every
                    // branch and changes nothing.
                    Workspace.SynchronizeUsers(this.importedUsers, this.importedGroups,settings);
                }
            }

            response.MainResponse = Response.Success;
            return response;
        }

        /// <summary>
        /// Returns the given users minus any whose details CompareTo-match a user from
        /// GetSelfDeletedUsers. When that list is null or empty, the same array is returned;
        /// otherwise a new array keeps the input order. Example: inputs A, B and C with B
        /// self-deleted give A and C.
        /// </summary>
        private AbstractWorkspaceUser[] filterRemovedUsers(AbstractWorkspaceUser[] importedUsers)
        {
            // get self deleted users and then remove them...
            IWorkspaceUser[] swb = this.Workspace.GetSelfDeletedUsers();
            if (swb == null || swb.Length == 0)
            {
                return importedUsers;
            }

            List<AbstractWorkspaceUser> nonDeletedUsers = new List<AbstractWorkspaceUser>();

            foreach (AbstractWorkspaceUser user in importedUsers)
            {
                bool userFound = false;
                foreach (IWorkspaceUser deletedUser in swb)
                {
                    if (deletedUser.UserDetails.CompareTo(user.UserDetails))
                    {
                        userFound = true;
                        break;
                    }
                }
                if (!userFound)
                {
                    nonDeletedUsers.Add(user);
                }
            }
            return nonDeletedUsers.ToArray();
        }

        private object IsUserDomainOrRoleExcluded(string eMailId, WorkspaceUserRoleType workspaceUserRoleType)
        {
            return false;
        }

        /// <summary>
        /// Touches no state and only reports Success.
        /// </summary>
        public override WSBResponse CancelChanges()
        {
            return new WSBResponse() { MainResponse = Response.Success };
        }

        /// <summary>
        /// Record of one sheet row's email and group; MatchingImportedUserFound searches lists of
        /// it.
        /// </summary>
        internal class ImportedUser
        {
            internal string Email { get; set; }
            internal string GroupId { get; set; }
            internal string GroupName { get; set; }
        }

        /// <summary>
        /// Finds the first entry whose Email equals the given address after that address is trimmed
        /// and lower-cased. Stored Email values are compared exactly as held, so they must already
        /// be trimmed and lower-case to match. A null or empty list, or an empty address, gives
        /// null.
        /// </summary>
        private ImportedUser MatchingImportedUserFound(List<ImportedUser> importedUsersList, string emailAddress)
        {
            ImportedUser importedUser = null;
            if (importedUsersList != null && importedUsersList.Count > 0 && !string.IsNullOrEmpty(emailAddress))
            {
                importedUser = importedUsersList.Find(x => x.Email == emailAddress.Trim().ToLower());
            }

            return importedUser;
        }

        /// <summary>
        /// Returns the first group in list order matching either the name (trimmed, ignoring case)
        /// or the id (ignoring case, untrimmed); null entries are passed over. Both tests are made
        /// on each group in turn, so a group matching by id early in the list wins over one
        /// matching by name later. A null or empty list, or both keys empty, gives null.
        /// </summary>
        private IWorkspaceUserGroup GetMatchingWorkspaceGroup(IWorkspaceUserGroup[] groupList, string groupName, string groupId)
        {
            IWorkspaceUserGroup matchingGroup = null;
            if (groupList != null && groupList.Length > 0)
            {
                if (!string.IsNullOrEmpty(groupName) || !string.IsNullOrEmpty(groupId))
                {
                    foreach (IWorkspaceUserGroup group in groupList)
                    {
                        if (group != null)
                        {
                            if (!string.IsNullOrEmpty(groupName) && (string.Compare(group.Name, groupName.Trim(), true) == 0))
                            {
                                matchingGroup = group;
                                break;
                            }
                            else if (!string.IsNullOrEmpty(groupId) && (string.Compare(group.CurrentID, groupId, true) == 0))
                            {
                                matchingGroup = group;
                                break;
                            }
                        }
                    }
                }
            }

            return matchingGroup;
        }

        /// <summary>
        /// Turns the mismatch map into pairs of (email returned by the lookup, address as typed in
        /// the sheet). Returns null, not an empty array, when there is no mismatch.
        /// </summary>
        public Tuple<string, string>[] GetEmailsWithMasterUsers()
        {
            if ((dictMasterUserMismatch != null) && (dictMasterUserMismatch.Count > 0))
            {
                List<Tuple<string, string>> lstTuple = new List<Tuple<string, string>>();
                foreach (KeyValuePair<string, string> item in dictMasterUserMismatch)
                {
                    lstTuple.Add(new Tuple<string, string>(item.Key, item.Value));
                }
                return lstTuple.ToArray();
            }
            return null;
        }

        /// <summary>
        /// Builds importedUsers and importedGroups from a user sheet in three passes: collect the
        /// emails of rows not already in the workspace, look them up and write each returned email
        /// back into its row, then build one user, and possibly a group, per row. Each row's
        /// outcome is appended to its ILDIMPORTCOMMENTS cell. Workspace must be set, and
        /// OperationType changes how existing users are matched, edited, deleted or left alone.
        /// </summary>
        public void PopulateWorkspaceUser(DataTable dataTable, MappingField[] mappingFields)
        {
            CRSettingsCommunicator.Instance.SetAdapterType(AdapterType.WSBE, Context.currentContext.User.Name);

            List<AbstractWorkspaceUser> PopulatedUsers = new List<AbstractWorkspaceUser>();
            List<WorkspaceUserGroup> populatedGroups = new List<WorkspaceUserGroup>();

            // The two result columns are added only when missing, so populating the same table
            // again reuses them and new notes are appended after the earlier cell text.
            DataColumn dcStatus = new DataColumn("ILDIMPORTSTATUS");
            DataColumn dcComment = new DataColumn("ILDIMPORTCOMMENTS");

            if (!dataTable.Columns.Contains("ILDIMPORTSTATUS"))
            {
                dataTable.Columns.Add(dcStatus);
            }

            if (!dataTable.Columns.Contains("ILDIMPORTCOMMENTS"))
            {
                dataTable.Columns.Add(dcComment);
            }

            // persist the data...
            importedData = dataTable;
            // The table and mappings are stored before any row work, so the status report later
            // rereads these same rows, including the added columns.
            mappedFields = mappingFields;

            // Clearing the user command lists makes FindCreateCommand and FindUpdateCommand return
            // null until GenerateUserStatusReport supplies new ones.
            createUserCommands = new List<SyncCreateUserCommand>();
            updateUserCommands = new List<SyncUpdateUserCommand>();

            // get list email ids for validation...
            List<string> emailIds = new List<string>();
            // Existing users and groups are fetched once here; the group list is used only on the
            // DELETE path, for removing a user from a named group.
            IWorkspaceUser[] workspaceusers = this.Workspace.GetWorkspaceUsers();
            IWorkspaceUserGroup[] workspaceuserGroupList = this.Workspace.GetWorkspaceGroups(false);
            // Recreated on each call, with keys compared ignoring case, so mismatches from an
            // earlier populate do not carry over. userDetailsDictionary is not recreated and keeps
            // its entries.
            dictMasterUserMismatch = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            // First pass: each row's EMail-mapped cell is queued for lookup unless it is
            // PLACEHOLDER in any case, already queued, or equal to an existing workspace user's
            // email after trimming and ignoring case. A null workspace user list skips the pass,
            // so no lookup happens at all.
            if (workspaceusers != null)
            {
                foreach (DataRow dr in dataTable.Rows)
                {
                    bool IsUserInWorkspace = false;
                    // Each break below leaves only the column loop; the mapping loop carries on,
                    // so a second mapping that also targets EMail would be checked for the same
                    // row.
                    foreach (MappingField mF in mappingFields)
                    {
                        foreach (DataColumn dc in dataTable.Columns)
                        {
                            if ((mF.ILField == "EMail") && (mF.ImportField == dc.ColumnName))
                            {
                                // The duplicate test is exact, so the same address typed in two
                                // different letter cases in two rows is queued twice.
                                if ((dr[dc].ToString().ToUpper() == "PLACEHOLDER") || emailIds.Contains(dr[dc].ToString()))
                                    break;

                                foreach (var usr in workspaceusers)
                                {
                                    if ((usr.UserDetails != null) && !string.IsNullOrEmpty(usr.UserDetails.EmailId) && (usr.UserDetails.EmailId.ToLower().Trim() == dr[dc].ToString().ToLower().Trim()))
                                    {
                                        IsUserInWorkspace = true;
                                        break;
                                    }
                                }
                                if (IsUserInWorkspace)
                                    break;

                                emailIds.Add(dr[dc].ToString());
                                break;
                            }
                        }
                    }
                }
            }

            // The lookup runs only when some address was queued; otherwise every row keeps its
            // email exactly as typed.
            if (emailIds.Count > 0)
            {
                string[] requestedEmailIds = emailIds.ToArray();

                int userIndex = 0;
                // Details for all queued addresses are requested in a single call to the current
                // user object.
                List<WorkspaceUserDetails> list = Context.currentContext.User.GetUserDetails(true, requestedEmailIds);
                if (list != null && list.Count > 0)
                {
                    foreach (WorkspaceUserDetails item in list)
                    {
                        // The details returned by GetUserDetails are paired with the requested
                        // addresses by position, so the list must come back in the same order as
                        // requestedEmailIds; userIndex walks both together.
                        if (!this.userDetailsDictionary.ContainsKey(requestedEmailIds[userIndex]))
                        {
                            // Keys are addresses as typed in the sheet; an address already in the
                            // dictionary keeps the details it got first.
                            this.userDetailsDictionary.Add(requestedEmailIds[userIndex], item);
                        }
                        userIndex++;
                    }
                }

                // replace email id's
                foreach (DataRow dr in dataTable.Rows)
                {
                    // Second pass: each row whose typed address has looked-up details gets the
                    // returned email written into its cell. When the two differ beyond letter
                    // case, the pair is recorded once per returned email. Example: a row typed as
                    // address A whose lookup returns address B now holds B, and the map gains B
                    // pointing to A.
                    foreach (MappingField mF in mappingFields)
                    {
                        foreach (DataColumn dc in dataTable.Columns)
                        {
                            if ((mF.ILField == "EMail") && (mF.ImportField == dc.ColumnName))
                            {
                                if ((dr[dc].ToString().ToUpper() == "PLACEHOLDER") || !(this.userDetailsDictionary.ContainsKey(dr[dc].ToString())))
                                    break;
                                // The typed address is saved before the cell is overwritten,
                                // because it is still the key into userDetailsDictionary for the
                                // comparisons below.
                                string oldMailId = dr[dc].ToString();
                                dr[dc] = this.userDetailsDictionary[dr[dc].ToString()].EmailId;
                                if ((string.Compare(oldMailId, userDetailsDictionary[oldMailId].EmailId, true) != 0) &&
                                    !dictMasterUserMismatch.ContainsKey(userDetailsDictionary[oldMailId].EmailId))
                                {
                                    dictMasterUserMismatch.Add(userDetailsDictionary[oldMailId].EmailId, oldMailId);
                                }
                                break;
                            }
                        }
                    }
                }
            }



            // Third pass, one user per row. The mapped cells fill a fresh WorkspaceUserDetails
            // plus local group fields and flags; columns named by no mapping are ignored, and a
            // column named by several mappings feeds each of them.
            foreach (DataRow dr in dataTable.Rows)
            {
                WorkspaceUserDetails supUserDetails = new WorkspaceUserDetails();
                WorkspaceUserGroup userGroup = null;

                string groupId = null, groupName = null, excelGroupType = null, groupMemberRoles = null, alertText = null;

                bool doNotSendAlert = false;
                bool isKeyContact = false;

                // The default language is set before reading cells, so rows without a Language
                // Preference mapping still get one.
                supUserDetails.LanguagePreference = CRSettingsCommunicator.Instance.DefaultLanguagePreference;

                foreach (MappingField mF in mappingFields)
                {
                    foreach (DataColumn dc in dataTable.Columns)
                    {
                        if (dc.ColumnName == mF.ImportField)
                        {
                            if (mF.ILField == "Organization")
                            {
                                // A value longer than the organization limit after trimming is cut
                                // to that limit and flagged as truncated; a shorter one is stored
                                // untrimmed. Example: with a limit of 5, "  abcdefg  " trims to
                                // "abcdefg", 7 characters, and is kept as "abcde".
                                if ((dr[dc] != null) && (dr[dc].ToString().Trim().Length > Common.ParticipantFieldValidation.OrganizationValidation.Length))
                                {
                                    supUserDetails.Organization = dr[dc].ToString().Trim().Substring(0, Convert.ToInt16(Common.ParticipantFieldValidation.OrganizationValidation.Length));
                                    supUserDetails.IsOrganizationNameTruncated = true;
                                }
                                else if (dr[dc] != null)
                                {
                                    supUserDetails.Organization = dr[dc].ToString();
                                }
                            }
                            else if (mF.ILField == "Last Name")
                            {
                                supUserDetails.LastName = dr[dc].ToString();
                            }
                            else if (mF.ILField == "First Name")
                            {
                                supUserDetails.FirstName = dr[dc].ToString();
                            }
                            else if (mF.ILField == "EMail")
                            {
                                // The literal PLACEHOLDER in any case marks a placeholder user and
                                // leaves EmailId unset here; any other text is stored as the
                                // second pass left it.
                                if (dr[dc].ToString().ToUpper() == "PLACEHOLDER")
                                {
                                    supUserDetails.IsPlaceHolderUser = true;
                                }
                                else
                                {
                                    supUserDetails.EmailId = dr[dc].ToString();
                                }
                            }
                            else if (mF.ILField == "Phone")
                            {
                                supUserDetails.Phone = dr[dc].ToString();
                            }
                            else if (mF.ILField == "Language Preference")
                            {
                                if (!string.IsNullOrEmpty(dr[dc].ToString()))
                                {
                                    // An empty cell falls back to the default language, the same
                                    // result as having no such mapping.
                                    supUserDetails.LanguagePreference = Lanvivio.Common.BusinessObject.LanguagePreferences.GetLanguageFromString(dr[dc].ToString());
                                }
                                else
                                {
                                    supUserDetails.LanguagePreference = CRSettingsCommunicator.Instance.DefaultLanguagePreference;
                                }
                            }
                            else if (mF.ILField == "Role")
                            {
                                if (dr[dc] != null)
                                {
                                    // The role text is lower-cased and trimmed before RoleHelper
                                    // maps it; code below treats UNKNOWN as no role given.
                                    supUserDetails.Role = RoleHelper.GetWorkspaceUserRoleType(dr[dc].ToString().ToLower().Trim());
                                }
                            }
                            else if (mF.ILField == "Group Id")
                            {
                                if (dr[dc] != null)
                                {
                                    groupId = dr[dc].ToString();
                                }
                            }
                            else if (mF.ILField == "Group Name")
                            {
                                if (dr[dc] != null)
                                {
                                    groupName = dr[dc].ToString();
                                }
                            }
                            else if (mF.ILField == "Group Type")
                            {
                                if (dr[dc] != null)
                                {
                                    excelGroupType = dr[dc].ToString().Trim();
                                }
                            }
                            else if (mF.ILField == "GroupMemberRoles")
                            {
                                if (dr[dc] != null)
                                {
                                    groupMemberRoles = dr[dc].ToString().Trim();
                                }
                            }
                            else if (mF.ILField == "Key Contact")
                            {
                                // Only Y or YES in any letter case set the flag; any other text
                                // leaves it false.
                                if (dr[dc] != null && (dr[dc].ToString().ToUpper() == "YES" || dr[dc].ToString().ToUpper() == "Y"))
                                {
                                    isKeyContact = true;
                                }
                            }
                            else if (mF.ILField == "Send Alert")
                            {
                                // Y or YES sets this local flag. For a new user, DoNotSendAlert
                                // later receives its negation, so a row with yes ends with
                                // DoNotSendAlert false and a blank row with true.
                                if (dr[dc] != null && (dr[dc].ToString().ToUpper() == "YES" || dr[dc].ToString().ToUpper() == "Y"))
                                {
                                    doNotSendAlert = true;
                                }
                            }
                            else if (mF.ILField == "Alert Text")
                            {
                                if (dr[dc] != null)
                                {
                                    alertText = dr[dc].ToString();
                                }
                            }
                            else if (mF.ILField == "Alphabet Last Name")
                            {
                                if (dr[dc] != null)
                                {
                                    // The list is created on first use by any of these four
                                    // mappings; without them UserFields keeps whatever the new
                                    // details object started with.
                                    if (supUserDetails.UserFields == null)
                                        supUserDetails.UserFields = new List<UserField>();

                                    // Alphabet and Sort variants are stored as UserField entries
                                    // tagged by type, under the plain field names Last Name and
                                    // First Name.
                                    supUserDetails.UserFields.Add(new UserField("Last Name", UserFieldTypes.Alphabet, dr[dc].ToString()));
                                }
                            }
                            else if (mF.ILField == "Alphabet First Name")
                            {
                                if (dr[dc] != null)
                                {
                                    if (supUserDetails.UserFields == null)
                                        supUserDetails.UserFields = new List<UserField>();

                                    supUserDetails.UserFields.Add(new UserField("First Name", UserFieldTypes.Alphabet, dr[dc].ToString()));
                                }
                            }
                            else if (mF.ILField == "Sort Last Name")
                            {
                                if (dr[dc] != null)
                                {
                                    if (supUserDetails.UserFields == null)
                                        supUserDetails.UserFields = new List<UserField>();

                                    supUserDetails.UserFields.Add(new UserField("Last Name", UserFieldTypes.Sort, dr[dc].ToString()));
                                }
                            }
                            else if (mF.ILField == "Sort First Name")
                            {
                                if (dr[dc] != null)
                                {
                                    if (supUserDetails.UserFields == null)
                                        supUserDetails.UserFields = new List<UserField>();
                                    supUserDetails.UserFields.Add(new UserField("First Name", UserFieldTypes.Sort, dr[dc].ToString()));
                                }
                            }
                        }
                    }
                }

                // handle unsupported characters
                supUserDetails.FirstName = CRSettingsCommunicator.Instance.HandleUserNameUnsupportedChars(supUserDetails.FirstName);
                // Names, organization, phone and group name pass through the settings
                // communicator's character handlers after all cells are read, so the placeholder
                // match and user lookups below compare the handled values.
                supUserDetails.LastName = CRSettingsCommunicator.Instance.HandleUserNameUnsupportedChars(supUserDetails.LastName);
                supUserDetails.Organization = CRSettingsCommunicator.Instance.HandleOrgNameUnsupportedChars(supUserDetails.Organization);
                supUserDetails.Phone = CRSettingsCommunicator.Instance.HandlePhoneUnsupportedChars(supUserDetails.Phone);
                groupName = CRSettingsCommunicator.Instance.HandleUnsupportedCharacters(groupName);

                // get existing supUserDetails
                AbstractWorkspaceUser supUser = null;

                // Handle Placeholder users.
                if (supUserDetails.IsPlaceHolderUser)
                {
                    // Placeholder rows are refused when the workspace is not Arc-enabled: the row
                    // gets a comment and no user or group is built for it.
                    if (!Workspace.ArcEnabled)
                    {
                        dr["ILDIMPORTCOMMENTS"] = AddImportStatusComment(dr["ILDIMPORTCOMMENTS"].ToString(),
                            ILResources.GetString("PM_PlaceholderUserNotSupported5X"));
                        continue;
                    }

                    // Check if a placeholder user with matching name information already exists among the users populated so far. This search happens only
                    // when the incoming email address is the fixed placeholder value.
                    AbstractWorkspaceUser tmpExistingPlaceholderUser = GetPlaceholderWorkspaceUser(PopulatedUsers, supUserDetails);

                    // If a placeholder user with matching name information is not found then generate a random placeholder user email id.
                    if (tmpExistingPlaceholderUser == null)
                    {
                        // The generated address has 25 random characters, so separate placeholder
                        // rows get separate emails unless their name, organization and phone match
                        // an earlier placeholder, whose email is reused.
                        supUserDetails.EmailId = GeneratePlaceholderUserEmailId();
                    }
                    else
                    {
                        // Since a matching placeholder user already exists, just copy the email id.
                        supUserDetails.EmailId = tmpExistingPlaceholderUser.UserDetails.EmailId;
                    }
                }

                // A row whose EmailId was never set, meaning no EMail mapping, builds nothing;
                // only its comment cell may have changed.
                if (supUserDetails.EmailId != null)
                {
                    // Get a matching user among the users populated so far
                    supUser = GetWorkspaceUser(PopulatedUsers, supUserDetails);
                    bool masterUserFound = false;

                    if (supUser == null)
                    {
                        // if a matching workspace user is not found, try to check if an existing workspace user exists in the workspace
                        supUser = GetWorkspaceUserClone(supUserDetails);
                        if (supUser != null)
                        {
                            WorkspaceUserDetails userDetails = supUser.UserDetails;
                            // Only SYNCHRONIZE rows that give a role may change an existing user;
                            // a row without a role leaves role and key contact untouched.
                            if (supUserDetails.Role != WorkspaceUserRoleType.UNKNOWN && OperationType == OperationType.SYNCHRONIZE)
                            {
                                bool isModified = false;
                                // A key contact needs a role of Reader or above, by enum order,
                                // and a yes cell. If the user is already a key contact only a
                                // comment is added; otherwise a comment is added and the user is
                                // marked modified.
                                if (userDetails.KeyContact && supUserDetails.Role >= WorkspaceUserRoleType.Reader && isKeyContact)
                                {
                                    dr["ILDIMPORTCOMMENTS"] = AddImportStatusComment(dr["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("PM_UserAlreadyMarkedKeyContact"));
                                }
                                else if ((userDetails.KeyContact == false) && (supUserDetails.Role >= WorkspaceUserRoleType.Reader) && isKeyContact)
                                {
                                    dr["ILDIMPORTCOMMENTS"] = AddImportStatusComment(dr["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("PM_UserMarkedKeyContact"));
                                    isModified = true;
                                }

                                // A different role is copied over, marks the user modified and
                                // adds a role-changed comment.
                                if (userDetails.Role != supUserDetails.Role)
                                {
                                    userDetails.Role = supUserDetails.Role;
                                    isModified = true;

                                    dr["ILDIMPORTCOMMENTS"] = AddImportStatusComment(dr["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("PM_RoleChanged"));
                                }

                                // When modified, KeyContact is recomputed from the new role and
                                // the cell, and Update receives the edited details. A role change
                                // with a blank key contact cell therefore also clears an existing
                                // key contact, and so does a new role below Reader.
                                if (isModified)
                                {
                                    userDetails.KeyContact = (supUserDetails.Role >= WorkspaceUserRoleType.Reader) && isKeyContact;
                                    supUser.Update(userDetails);
                                }
                            }

                            // In DELETE mode an existing user other than the logged-in one is
                            // either taken out of the named group only, or, when the row names no
                            // group, marked with Delete(). Naming a group that does not exist sets
                            // masterUserFound, which drops the user from this row's result below.
                            if (this.OperationType == OperationType.DELETE && (supUser.IsLogInUser() == false))
                            {
                                if (!string.IsNullOrEmpty(groupName) || !string.IsNullOrEmpty(groupId))
                                {
                                    IWorkspaceUserGroup matchingGroup = GetMatchingWorkspaceGroup(workspaceuserGroupList, groupName, groupId);

                                    if (matchingGroup != null)
                                    {
                                        matchingGroup.RemoveUsers(new IWorkspaceUser[] { supUser });
                                    }
                                    else
                                    {
                                        masterUserFound = true;
                                    }
                                }
                                else
                                {
                                    supUser.Delete();
                                }
                            }
                        }
                    }

                    // With no existing user, a new one is built as NOTDECLARED with status
                    // Placeholder, the default role when none was given, and the row's alert
                    // settings; CommitChanges later passes it to AddUser in CREATE mode.
                    if (supUser == null)
                    {
                        supUserDetails.Declaration = UserDeclarationType.NOTDECLARED;

                        if (supUserDetails.Role == WorkspaceUserRoleType.UNKNOWN)
                        {
                            supUserDetails.Role = CRSettingsCommunicator.Instance.GetDefaultUserRole();
                        }

                        supUserDetails.DoNotSendAlert = !doNotSendAlert;
                        supUserDetails.CustomAlertText = alertText;

                        supUserDetails.KeyContact = false;
                        // Below Reader the key contact request is dropped and the row says the
                        // role is not eligible.
                        if (supUserDetails.Role >= WorkspaceUserRoleType.Reader)
                        {
                            supUserDetails.KeyContact = isKeyContact;
                        }
                        else
                        {
                            if (isKeyContact)
                            {
                                dr["ILDIMPORTCOMMENTS"] = AddImportStatusComment(dr["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("PM_RoleInEligibleForKeyContact"));
                            }
                        }
                        supUserDetails.Status = UserStatusType.Placeholder;

                        supUser = (AbstractWorkspaceUser)(Workspace.CreateWorkspaceUserWithoutAdd(supUserDetails));

                        // A DELETE row naming an unknown user yields a new object marked ADDABLE;
                        // it is reset to NotChanged and the row notes that the placeholder was not
                        // removed.
                        if (supUser != null && OperationType == OperationType.DELETE && (ChangeStatus)supUser.DisplayStatus == ChangeStatus.ADDABLE)
                        {
                            supUser.AggregateStatus = ChangeStatus.NotChanged;
                            dr["ILDIMPORTCOMMENTS"] = AddImportStatusComment(dr["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("PM_PlaceholderNotRemoved"));
                        }
                    }

                    // Dropping the user here means the group steps below assign nobody for this
                    // row and the user stays out of importedUsers.
                    if (this.OperationType == OperationType.DELETE)
                    {
                        if (masterUserFound)
                        {
                            supUser = null;
                        }
                    }

                    // group validations
                    bool retrieveExisting = true;

                    // excel group id is specified
                    if (!string.IsNullOrEmpty(groupId))
                    {
                        // retrieveExisting stays true unless the user already belongs to the found
                        // group with no roles to apply. A group found by id is checked for that
                        // first, since the check reads the original members, then cloned, brought
                        // online, registered to this workspace, stripped of users and given a null
                        // CurrentID, so the copy holds only users this import assigns.
                        userGroup = Workspace.GetWorkspaceUserGroup(groupId);
                        if (null != userGroup)
                        {
                            retrieveExisting = CheckIfGroupUserAssignmentChanged(supUser, userGroup, groupMemberRoles);
                            userGroup = (WorkspaceUserGroup)userGroup.clone();
                            userGroup.online();
                            userGroup.register(this.Workspace.Id.WorkspaceId);
                            userGroup.RemoveUsers();
                            userGroup.CurrentID = null;

                        }
                        else if (string.IsNullOrEmpty(groupName))
                        {
                            // An id that matches no group is only commented when there is also no
                            // group name; with a name, the lookup by name follows.
                            dr["ILDIMPORTCOMMENTS"] = AddImportStatusComment(dr["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("PM_IncorrectAssignedGroup"));
                        }
                    }

                    // excel group name is specifed
                    if (!string.IsNullOrEmpty(groupName) && userGroup == null)
                    {
                        // Lookup by name runs only when the id gave nothing, and a found group
                        // gets the same check, clone and reset as the id path.
                        userGroup = Workspace.GetWorkspaceUserGroupByName(groupName);
                        if (userGroup != null)
                        {
                            retrieveExisting = CheckIfGroupUserAssignmentChanged(supUser, userGroup, groupMemberRoles);
                            userGroup = (WorkspaceUserGroup)userGroup.clone();
                            userGroup.online();
                            userGroup.register(this.Workspace.Id.WorkspaceId);
                            userGroup.RemoveUsers();
                            userGroup.CurrentID = null;
                        }

                        // A missing group is created only when the settings allow group creation
                        // and the mode is not DELETE. Blank or unknown types become PRIVATE, and
                        // BUYER or COLLABORATION fall back to PRIVATE when the workspace lacks
                        // that feature.
                        if (userGroup == null && CRSettingsCommunicator.Instance.CreateGroup && this.OperationType != OperationType.DELETE)
                        {
                            WorkspaceGroupDetails groupDetails = new WorkspaceGroupDetails();
                            groupDetails.GroupName = groupName;
                            groupDetails.GroupNote = "";
                            groupDetails.GroupType = getWorkspaceGroupType(excelGroupType);

                            if (!Workspace.BuyerGroupEnabled && groupDetails.GroupType == WorkspaceUserGroupType.BUYER)
                            {
                                groupDetails.GroupType = WorkspaceUserGroupType.PRIVATE;
                            }
                            else if (!Workspace.CollaborationGroupEnabled && groupDetails.GroupType == WorkspaceUserGroupType.COLLABORATION)
                            {
                                groupDetails.GroupType = WorkspaceUserGroupType.PRIVATE;
                            }

                            userGroup = (WorkspaceUserGroup)(Workspace.CreateWorkspaceGroupWithoutAdd(groupDetails));
                            userGroup.Name = groupName;
                        }
                    }

                    // Groups built for earlier rows are matched by trimmed, case-insensitive name,
                    // and the user joins that earlier object; the object found for this row is
                    // then not kept.
                    bool isGroupFound = false;

                    if (userGroup != null)
                    {
                        foreach (WorkspaceUserGroup matchingUserGroup in populatedGroups)
                        {
                            if (matchingUserGroup.GroupDetails.GroupName.ToLower().Trim() == userGroup.GroupDetails.GroupName.ToLower().Trim())
                            {
                                isGroupFound = true;

                                string[] memberRoleArray = null;
                                if (groupMemberRoles != null)
                                {
                                    // Roles are split on commas and filtered by
                                    // ValidateGroupMemberRoles, which returns a comment naming
                                    // unknown roles and replaces the array with the known ones.
                                    memberRoleArray = groupMemberRoles.Split(new char[] { ',' });
                                    dr["ILDIMPORTCOMMENTS"] = AddImportStatusComment(dr["ILDIMPORTCOMMENTS"].ToString(), ValidateGroupMemberRoles(ref memberRoleArray));
                                }

                                string groupMemberStatus = AssignUserToGroup(supUser, matchingUserGroup, memberRoleArray);

                                dr["ILDIMPORTCOMMENTS"] = AddImportStatusComment(dr["ILDIMPORTCOMMENTS"].ToString(), groupMemberStatus);

                                break;
                            }
                        }
                    }


                    // A group seen for the first time is always kept, but the user is assigned to
                    // it only when retrieveExisting is true and the group has NotChanged status.
                    if (userGroup != null && !isGroupFound)
                    {
                        string[] memberRoleArray = null;
                        if (retrieveExisting && (userGroup.hasStatus(ChangeStatus.NotChanged)))
                        {
                            if (groupMemberRoles != null)
                            {
                                memberRoleArray = groupMemberRoles.Split(new char[] { ',' });
                                dr["ILDIMPORTCOMMENTS"] = AddImportStatusComment(dr["ILDIMPORTCOMMENTS"].ToString(), ValidateGroupMemberRoles(ref memberRoleArray));
                            }

                            string groupMemberStatus = AssignUserToGroup(supUser, userGroup, memberRoleArray);
                            dr["ILDIMPORTCOMMENTS"] = AddImportStatusComment(dr["ILDIMPORTCOMMENTS"].ToString(), groupMemberStatus);
                        }

                        populatedGroups.Add(userGroup);
                    }

                    // The Contains check keeps a user object already in the list from being added
                    // a second time when several rows resolve to it.
                    if (supUser != null)
                    {
                        if (!PopulatedUsers.Contains(supUser))
                        {
                            PopulatedUsers.Add(supUser);
                        }


                        // A user whose email came from a lookup that changed the typed address
                        // gets a comment naming both addresses.
                        if ((dictMasterUserMismatch != null) && (dictMasterUserMismatch.Count > 0)
                            && (supUser.UserDetails != null) && dictMasterUserMismatch.ContainsKey(supUser.UserDetails.EmailId))
                        {
                            string comments = string.Format(ILResources.GetString("PM_MasterUserAdded")
                                , supUser.UserDetails.EmailId
                                , dictMasterUserMismatch[supUser.UserDetails.EmailId]);

                            dr["ILDIMPORTCOMMENTS"] = AddImportStatusComment(dr["ILDIMPORTCOMMENTS"].ToString(), comments);
                        }
                    }
                }
            }

            // Both arrays are replaced on every call, so a second populate discards the first
            // result.
            if (populatedGroups != null)
            {
                importedGroups = populatedGroups.ToArray();
            }

            if (PopulatedUsers != null)
            {
                importedUsers = PopulatedUsers.ToArray();
            }
        }

        /// <summary>
        /// Keeps each requested role that equals a workspace group member role after trimming and
        /// ignoring case, storing the workspace's spelling, and names the rest in a comment.
        /// Example: " lead , Foo" with workspace roles Lead and Member gives ["Lead"] and a comment
        /// naming Foo. A null or empty input yields an empty comment and an empty array.
        /// </summary>
        private string ValidateGroupMemberRoles(ref string[] groupMemberRolesAry)
        {
            string comment = string.Empty;

            List<string> groupMemberRoles = new List<string>();

            if (groupMemberRolesAry != null && groupMemberRolesAry.Length > 0)
            {
                string[] workspaceRoles = Workspace.GetWorkspaceGroupMemberRoles();
                string invalidRoles = string.Empty;

                foreach (string specifiedRole in groupMemberRolesAry)
                {
                    bool memberRoleNotFound = true;

                    if (workspaceRoles != null)
                    {
                        foreach (string workspaceRole in workspaceRoles)
                        {
                            if (specifiedRole.Trim().ToUpper() == workspaceRole.Trim().ToUpper())
                            {
                                memberRoleNotFound = false;
                                groupMemberRoles.Add(workspaceRole);
                                break;
                            }
                        }
                    }

                    if (memberRoleNotFound)
                    {
                        invalidRoles = invalidRoles + specifiedRole + ", ";
                    }
                }

                // Trimming commas and spaces from both ends removes the trailing separator: with
                // unknown roles A and B the text "A, B, " becomes "A, B".
                invalidRoles = invalidRoles.Trim(new char[] { ',', ' ' });

                if (invalidRoles.Length > 0)
                {
                    comment = string.Format(ILResources.GetString("PM_IgnoredSpecfiedGroupMemberRoles"), invalidRoles);
                }
            }

            groupMemberRolesAry = groupMemberRoles.ToArray();
            return comment;
        }

        /// <summary>
        /// Builds a placeholder address from 25 random characters and a fixed domain.
        /// </summary>
        private string GeneratePlaceholderUserEmailId()
        {
            return CommonUtilities.GenerateRandomString(25) + "@anonymous-accounts.example";
        }

        private AbstractWorkspaceUser GetPlaceholderWorkspaceUser(List<AbstractWorkspaceUser> workspaceUsers, WorkspaceUserDetails workspaceUserDetails)
        {
            // Loop through the list of workspace users looking for a matching placeholder user. In order for a placeholder user to match every piece of
            // information except the email address must match. If a matching placeholder user is found then the method returns that placeholder user else return null.
            foreach (AbstractWorkspaceUser placeholderUser in workspaceUsers)
            {
                // First name, last name, organization and phone are trimmed and upper-cased before
                // comparing, and the placeholder flag must match; each of those four fields must
                // be non-null on both sides, since each is upper-cased.
                if ((placeholderUser.UserDetails != null) && (placeholderUser.UserDetails.FirstName.ToUpper().Trim() == workspaceUserDetails.FirstName.ToUpper().Trim()) && (placeholderUser.UserDetails.LastName.ToUpper().Trim() == workspaceUserDetails.LastName.ToUpper().Trim()) && (placeholderUser.UserDetails.Organization.ToUpper().Trim() == workspaceUserDetails.Organization.ToUpper().Trim()) && (placeholderUser.UserDetails.Phone.ToUpper().Trim() == workspaceUserDetails.Phone.ToUpper().Trim()) && (placeholderUser.UserDetails.IsPlaceHolderUser == workspaceUserDetails.IsPlaceHolderUser))
                {
                    return placeholderUser;
                }
            }

            return null;
        }

        /// <summary>
        /// Joins with "; " and ignores a null or empty addition. Example: "A" plus "B" gives "A;
        /// B", "" plus "B" gives "B", and "A" plus "" stays "A".
        /// </summary>
        private string AddImportStatusComment(string currentComment, string commentToBeAdded)
        {
            if (!string.IsNullOrEmpty(commentToBeAdded))
            {
                if (string.IsNullOrEmpty(currentComment))
                {
                    currentComment = commentToBeAdded;
                }
                else
                {
                    currentComment = currentComment + "; " + commentToBeAdded;
                }
            }

            return currentComment;
        }

        /// <summary>
        /// Maps sheet text ignoring case: workspace gives PRIVATE, buyer gives BUYER, collaboration
        /// gives COLLABORATION, and anything else, blank or null gives PRIVATE. Callers trim the
        /// text before passing it.
        /// </summary>
        private WorkspaceUserGroupType getWorkspaceGroupType(string groupType)
        {
            if (!string.IsNullOrEmpty(groupType))
            {
                if (groupType.ToLower() == "workspace")
                {
                    return WorkspaceUserGroupType.PRIVATE;
                }
                else if (groupType.ToLower() == "buyer")
                {
                    return WorkspaceUserGroupType.BUYER;
                }
                else if (groupType.ToLower() == "collaboration")
                {
                    return WorkspaceUserGroupType.COLLABORATION;
                }
                else
                {
                    return WorkspaceUserGroupType.PRIVATE;
                }
            }
            else
            {
                return WorkspaceUserGroupType.PRIVATE;
            }
        }

        /// <summary>
        /// Returns the first listed user with a non-empty email whose details CompareTo-match the
        /// given details. In DELETE mode it returns null at once, so delete rows never reuse a user
        /// built for an earlier row.
        /// </summary>
        public AbstractWorkspaceUser GetWorkspaceUser(List<AbstractWorkspaceUser> workspaceUsers, WorkspaceUserDetails workspaceUserDetails)
        {
            if (OperationType == OperationType.DELETE)
            {
                return null;
            }

            foreach (AbstractWorkspaceUser workspaceUser in workspaceUsers)
            {
                if ((workspaceUser.UserDetails != null) && !(string.IsNullOrEmpty(workspaceUser.UserDetails.EmailId)) && (workspaceUser.UserDetails.CompareTo(workspaceUserDetails)))
                {
                    return workspaceUser;
                }
            }

            return null;
        }

        /// <summary>
        /// Same match as the list overload but without the DELETE check; each element is cast to
        /// AbstractWorkspaceUser by the loop, so the array must hold only that type.
        /// </summary>
        public AbstractWorkspaceUser GetWorkspaceUser(IWorkspaceUser[] workspaceUsers, WorkspaceUserDetails workspaceUserDetails)
        {
            foreach (AbstractWorkspaceUser workspaceUser in workspaceUsers)
            {
                if ((workspaceUser.UserDetails != null) && !(string.IsNullOrEmpty(workspaceUser.UserDetails.EmailId)) && (workspaceUser.UserDetails.CompareTo(workspaceUserDetails)))
                {
                    return workspaceUser;
                }
            }
            return null;
        }

        /// <summary>
        /// Fetches the workspace users again on each call and returns a clone of the first match,
        /// or null; populate calls it once per row that matched no earlier row.
        /// </summary>
        private AbstractWorkspaceUser GetWorkspaceUserClone(WorkspaceUserDetails workspaceUserDetails)
        {
            IWorkspaceUser[] users = this.Workspace.GetWorkspaceUsers();
            if (users != null)
            {
                foreach (AbstractWorkspaceUser user in users)
                {
                    if ((user.UserDetails != null) && !(string.IsNullOrEmpty(user.UserDetails.EmailId)) && (user.UserDetails.CompareTo(workspaceUserDetails)))
                    {
                        return (AbstractWorkspaceUser)user.clone();
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns false only when the user is already a member of the group and either group
        /// member roles are disabled in the workspace settings or the row gives no roles. A
        /// non-member, a member with roles to apply, or a null group gives true.
        /// </summary>
        private bool CheckIfGroupUserAssignmentChanged(AbstractWorkspaceUser workspaceUser, WorkspaceUserGroup userGroup, string groupMemberRoles)
        {
            if (userGroup != null)
            {
                foreach (IWorkspaceUser owsbeUser in userGroup.Members)
                {
                    if (owsbeUser.UserDetails.CompareTo(workspaceUser.UserDetails))
                    {
                        // supuser was previously assigned to the group. If group member roles have been modified from the excel, then we need to return true here
                        if (this.Workspace.WorkspaceSettings.IsGroupMemberRolesEnabled && !string.IsNullOrEmpty(groupMemberRoles))
                        {
                            return true;
                        }

                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// If the user's MembersOf already lists a group with the same trimmed, case-insensitive
        /// name, the user is added to this group object, its roles are updated and the
        /// already-in-group text is returned. Otherwise a non-null user is added and the added text
        /// returned. A null user changes nothing and returns an empty string, which
        /// AddImportStatusComment ignores.
        /// </summary>
        private string AssignUserToGroup(AbstractWorkspaceUser workspaceUser, WorkspaceUserGroup userGroup, string[] groupMemberRoles)
        {
            if (workspaceUser != null && workspaceUser.MembersOf != null)
            {
                foreach (WorkspaceUserGroup wsbeGroup in workspaceUser.MembersOf)
                {
                    if (userGroup.Name.ToLower().Trim() == wsbeGroup.Name.ToLower().Trim())
                    {
                        IWorkspaceUser[] workspaceUsers = new IWorkspaceUser[1];
                        workspaceUsers[0] = workspaceUser;
                        userGroup.AddUsersWithoutAddingToWorkspace(workspaceUsers, groupMemberRoles);
                        userGroup.UpdateGroupMemberRoles(workspaceUser, groupMemberRoles);
                        return ILResources.GetString("PM_UserAlreadyInGroup").ToString();
                    }
                }
            }

            if (workspaceUser != null)
            {
                IWorkspaceUser[] workspaceUsers = new IWorkspaceUser[1];
                workspaceUsers[0] = workspaceUser;

                userGroup.AddUsersWithoutAddingToWorkspace(workspaceUsers, groupMemberRoles);
                return ILResources.GetString("PM_UserAddedToGroup").ToString();
            }
            return string.Empty;
        }

        #region AbstractBusinessObject Implementation

        /// <summary>
        /// Besides the id, only the skipped-group count is set on the proxy.
        /// </summary>
        protected override AbstractProxy createProxy()
        {
            return new ImportResultProxy(this.Id) { NoOfSkippedGroups = this.NoOfSkippedGroups };
        }

        /// <summary>
        /// Always null for this object.
        /// </summary>
        override public System.ValueType DisplayStatus
        {
            get { return null; }
        }

        /// <summary>
        /// User Vaidations.
        /// </summary>
        /// <param name="workspaceUser"></param>
        /// <returns></returns>
        public string[] GetErrorCodes(IWorkspaceUser workspaceUser)
        {
            // User checks come entirely from UserValidator; this method only passes the user's
            // details.
            return UserValidator.GetErrorCodes(workspaceUser.UserDetails);
        }

        /// <summary>
        /// Group Valdations.
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public string[] GetErrorCodes(IWorkspaceUserGroup group)
        {
            // Returns resource keys, not messages, and an empty array for a null group. In a group
            // import, name and folder checks apply only to ADDABLE groups, while custom field and
            // group type checks apply to every group; in a user import only the name is checked.
            List<string> errorCodes = new List<string>();
            if (group != null)
            {
                if (this.importObjectType == ImportObjectTypes.Groups)
                {
                    if (group.hasStatus(ChangeStatus.ADDABLE))
                    {
                        if (string.IsNullOrEmpty(group.GroupDetails.GroupName))
                        {
                            errorCodes.Add("PM_ImportDataGroupNameRequired");
                        }
                        else
                        {
                            // A name can collect both codes at once: one with a forbidden
                            // character that is also over the length limit gets both.
                            if (group.GroupDetails.GroupName.IndexOfAny(GroupValidation.NotAllowedChars) >= 0)
                            {
                                errorCodes.Add("PM_InvalidCharactersInGroupName");
                            }
                            if (group.GroupDetails.GroupName.Length > GroupValidation.Length)
                            {
                                errorCodes.Add("PM_GroupNameExceedingMaxLimit");
                            }
                        }

                        //Folder
                        if (!string.IsNullOrEmpty(group.GroupDetails.DefaultFolderPath))
                        {
                            // The default folder path is split on '/' and each segment is checked
                            // in order: empty or blank, too long after trimming, forbidden
                            // characters or strings, then a leading dot. A segment gets at most
                            // one code, but codes repeat across segments; "/Reports" yields an
                            // empty-name code for the empty part before the slash.
                            string[] folderlist = group.GroupDetails.DefaultFolderPath.Split(new char[] { '/' });
                            foreach (string folder in folderlist)
                            {
                                if (folder.Trim().Length == 0 || string.IsNullOrEmpty(folder))
                                {
                                    errorCodes.Add("BulkImport_NewNameEmpty");
                                }
                                else if (folder.Trim().Length > Workspace.GetMaxFolderNameLength())
                                {
                                    errorCodes.Add("BulkImport_NewNameFolderExceededLimit");
                                }
                                else if ((folder.IndexOfAny(ArcFolderValidation.NotAllowedChars) >= 0) || folder.Contains(ArcFolderValidation.NotAllowedStr1) || folder.Contains(ArcFolderValidation.NotAllowedStr2))
                                {
                                    errorCodes.Add("BulkImport_NewNameInvalidChars");
                                }
                                else if (folder.Substring(0, 1).ToString() == ".")
                                {
                                    errorCodes.Add("BulkImport_NewNameInvalidFirstChar");
                                }
                            }
                        }
                    }

                    //Custom Field
                    if (group.CustomFields != null && CustomFieldHelper.HasAnyCustomFieldError(group.CustomFields))
                    {
                        errorCodes.Add("PM_HasFewCustomFieldErrors");
                    }

                    if (Workspace != null)
                    {
                        // Any group still typed BUYER or COLLABORATION in a workspace without that
                        // feature is reported, such as an existing one cloned from the workspace;
                        // new groups were already turned to PRIVATE while populating.
                        if (!Workspace.BuyerGroupEnabled && group.GroupDetails.GroupType == WorkspaceUserGroupType.BUYER)
                        {
                            errorCodes.Add("PM_ExchangeNotBuyerGrpEnabled");
                        }
                        else if (!Workspace.CollaborationGroupEnabled && group.GroupDetails.GroupType == WorkspaceUserGroupType.COLLABORATION)
                        {
                            errorCodes.Add("PM_ExchangeNotCollaborationGrpEnabled");

                        }
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(group.GroupDetails.GroupName))
                    {
                        errorCodes.Add("PM_ImportDataGroupNameRequired");
                    }
                    else
                    {
                        if (group.GroupDetails.GroupName.IndexOfAny(GroupValidation.NotAllowedChars) >= 0)
                        {
                            errorCodes.Add("PM_InvalidCharactersInGroupName");
                        }
                        if (group.GroupDetails.GroupName.Length > GroupValidation.Length)
                        {
                            errorCodes.Add("PM_GroupNameExceedingMaxLimit");
                        }
                    }
                }
            }
            return errorCodes.ToArray();
        }

        public int NoOfSkippedGroups
        {
            get
            {
                return noOfSkippedGroups;
            }
            set
            {
                noOfSkippedGroups = value;
            }
        }

        #endregion
        /// <summary>
        /// True only for YES, Y or TRUE in any case; everything else, including null, NO and
        /// unrecognised text, gives false.
        /// </summary>
        private bool IsSearchAllowed(string allowSearch)
        {
            bool retVal = false;

            if (null != allowSearch && (allowSearch.ToUpper() == "YES" || allowSearch.ToUpper() == "Y" || allowSearch.ToUpper() == "TRUE"))
                retVal = true;
            else if (null == allowSearch || allowSearch.ToUpper() == "NO" || allowSearch.ToUpper() == "N" || allowSearch.ToUpper() == "FALSE")
                retVal = false;

            return retVal;
        }

        /// <summary>
        /// Builds importedGroups from a group sheet, row by row: read the mapped cells, look for
        /// the group among groups from earlier rows, then by id in the workspace, then by name, and
        /// otherwise create it. Differences in note, folder and search mark an existing group
        /// UPDATABLE. Custom field cells are validated and applied when the workspace has active
        /// published group custom fields, and groups whose custom fields then report errors are
        /// left out, counted and remembered for the status report.
        /// </summary>
        internal void PopulateGroups(DataTable dataTable, MappingField[] mappingFields)
        {
            CRSettingsCommunicator.Instance.SetAdapterType(AdapterType.WSBE, Context.currentContext.User.Name);
            List<WorkspaceUserGroup> populatedGroups = new List<WorkspaceUserGroup>();

            // Resetting the count here keeps a second populate from adding to the first one's
            // total.
            noOfSkippedGroups = 0;

            // persist the data...
            this.importedData = dataTable;
            DataColumn dcStatus = new DataColumn("ILDIMPORTSTATUS");
            DataColumn dcComment = new DataColumn("ILDIMPORTCOMMENTS");

            if (!dataTable.Columns.Contains("ILDIMPORTSTATUS"))
            {
                dataTable.Columns.Add(dcStatus);
            }

            if (!dataTable.Columns.Contains("ILDIMPORTCOMMENTS"))
            {
                dataTable.Columns.Add(dcComment);
            }

            mappedFields = mappingFields;

            foreach (DataRow dr in dataTable.Rows)
            {
                WorkspaceUserGroup populatedGroup = null;
                string groupId = null, groupName = null, excelGroupType = null, groupNote = null,
                    excelGroupSearch = null, groupFolder = null,
                    parentCustomFieldName = null, parentCustomFieldValue = null,
                    childCustomFieldName = null, childCustomFieldValue = null;
                foreach (MappingField mF in mappingFields)
                {
                    foreach (DataColumn dc in dataTable.Columns)
                    {
                        if (dc.ColumnName == mF.ImportField)
                        {
                            // Group sheets use their own field names, such as GroupId rather than
                            // the Group Id used for user sheets, so one mapping set does not serve
                            // both populate methods.
                            if (mF.ILField == "GroupId")
                            {
                                if (dr[dc] != null)
                                {
                                    groupId = dr[dc].ToString();
                                }
                            }
                            else if (mF.ILField == "GroupName")
                            {
                                if (dr[dc] != null)
                                {
                                    groupName = dr[dc].ToString();
                                }
                            }
                            else if (mF.ILField == "GroupType")
                            {
                                if (dr[dc] != null)
                                {
                                    excelGroupType = dr[dc].ToString().Trim();
                                }
                            }
                            else if (mF.ILField == "GroupNote")
                            {
                                if (dr[dc] != null)
                                {
                                    groupNote = dr[dc].ToString();
                                }
                            }
                            else if (mF.ILField == "AllowSearch")
                            {
                                if (dr[dc] != null)
                                {
                                    excelGroupSearch = dr[dc].ToString();
                                }
                            }
                            else if (mF.ILField == "ParentCustomField")
                            {
                                if (dr[dc] != null)
                                {
                                    parentCustomFieldName = dr[dc].ToString();
                                }
                            }
                            else if (mF.ILField == "ParentCustomFieldValue")
                            {
                                if (dr[dc] != null)
                                {
                                    parentCustomFieldValue = dr[dc].ToString();
                                }
                            }
                            else if (mF.ILField == "ChildCustomField")
                            {
                                if (dr[dc] != null)
                                {
                                    childCustomFieldName = dr[dc].ToString();
                                }
                            }
                            else if (mF.ILField == "ChildCustomFieldValue")
                            {
                                if (dr[dc] != null)
                                {
                                    childCustomFieldValue = dr[dc].ToString();
                                }
                            }
                            else if (mF.ILField == "GroupDefaultFolderPath")
                            {
                                if (dr[dc] != null)
                                {
                                    groupFolder = dr[dc].ToString();
                                }
                            }
                        }
                    }
                }

                // handle unsupported characters
                groupName = CRSettingsCommunicator.Instance.HandleUnsupportedCharacters(groupName);
                // A row whose name, trimmed and ignoring case, or id matches a group from an
                // earlier row edits that same object, and isExistingGroup keeps it from being
                // added twice.
                bool isExistingGroup = false;

                foreach (WorkspaceUserGroup grp in populatedGroups)
                {
                    if (grp.GroupDetails.GroupName.ToLower().Trim() == groupName.ToLower().Trim()
                        || IsMatchingGroupID(grp.CurrentID, groupId))
                    {
                        isExistingGroup = true;
                        populatedGroup = grp;
                        break;
                    }
                }

                // With an id, a group not matched earlier is looked up in the workspace and
                // cloned. Note, folder and search are then compared with the row; each difference
                // is copied over and marks the group UPDATABLE. A blank folder sets folder type
                // None, any other value SelectedFolder.
                if (!string.IsNullOrEmpty(groupId))
                {
                    if (populatedGroup == null)
                    {
                        populatedGroup = (WorkspaceUserGroup)Workspace.FindWorkspaceGroup(null, groupId);
                        if (populatedGroup != null)
                        {
                            populatedGroup = (WorkspaceUserGroup)populatedGroup.clone();
                        }
                    }

                    if (populatedGroup != null)
                    {
                        if (populatedGroup.GroupDetails.GroupNote != groupNote)
                        {
                            populatedGroup.GroupDetails.GroupNote = groupNote;
                            populatedGroup.setStatus(ChangeStatus.UPDATABLE);
                        }

                        if (populatedGroup.GroupDetails.DefaultFolderPath != groupFolder)
                        {
                            if (string.IsNullOrEmpty(groupFolder))
                            {
                                populatedGroup.GroupDetails.DefaultFolderType = GroupDefaultFolderType.None;
                            }
                            else
                            {
                                populatedGroup.GroupDetails.DefaultFolderType = GroupDefaultFolderType.SelectedFolder;
                            }
                            populatedGroup.GroupDetails.DefaultFolderPath = groupFolder;
                            populatedGroup.setStatus(ChangeStatus.UPDATABLE);
                        }

                        // A blank or unmapped AllowSearch cell counts as false, so it turns search
                        // off on a group that had it on.
                        if (populatedGroup.GroupDetails.AllowSearch != IsSearchAllowed(excelGroupSearch))
                        {
                            populatedGroup.GroupDetails.AllowSearch = IsSearchAllowed(excelGroupSearch);
                            populatedGroup.setStatus(ChangeStatus.UPDATABLE);
                        }

                        // Only a group met for the first time is brought online and registered; a
                        // group from an earlier row already was.
                        if (!isExistingGroup)
                        {
                            populatedGroup.online();
                            populatedGroup.register(this.Workspace.Id.WorkspaceId);
                        }
                    }
                }

                // Name lookup runs only when the id path found nothing. Before comparing, each
                // existing custom field value of the clone is set again through SetCustomFields
                // against the active published definitions fetched for edit; then note, search and
                // folder are compared as on the id path, and the clone is always brought online
                // and registered.
                if (!string.IsNullOrEmpty(groupName) && (populatedGroup == null))
                {
                    populatedGroup = Workspace.GetWorkspaceUserGroupByName(groupName);
                    if (populatedGroup != null)
                    {
                        populatedGroup = (WorkspaceUserGroup)populatedGroup.clone();
                        if (populatedGroup.CustomFields != null)
                        {
                            foreach (CustomFieldValue customFieldValue in populatedGroup.CustomFields)
                            {
                                populatedGroup.SetCustomFields(customFieldValue.CustomField.FieldId, customFieldValue.FieldValue, Workspace.GetActivePublishedCustomFieldsForEdit(CustomFieldType.Group, true));
                            }
                        }

                        if (populatedGroup.GroupDetails.GroupNote != groupNote)
                        {
                            populatedGroup.GroupDetails.GroupNote = groupNote;
                            populatedGroup.setStatus(ChangeStatus.UPDATABLE);
                        }

                        if (populatedGroup.GroupDetails.AllowSearch != IsSearchAllowed(excelGroupSearch))
                        {
                            populatedGroup.GroupDetails.AllowSearch = IsSearchAllowed(excelGroupSearch);
                            populatedGroup.setStatus(ChangeStatus.UPDATABLE);
                        }

                        if (populatedGroup.GroupDetails.DefaultFolderPath != groupFolder)
                        {
                            populatedGroup.GroupDetails.DefaultFolderPath = groupFolder;
                            if (string.IsNullOrEmpty(groupFolder))
                            {
                                populatedGroup.GroupDetails.DefaultFolderType = GroupDefaultFolderType.None;
                            }
                            else
                            {
                                populatedGroup.GroupDetails.DefaultFolderType = GroupDefaultFolderType.SelectedFolder;
                            }

                            populatedGroup.setStatus(ChangeStatus.UPDATABLE);
                        }

                        populatedGroup.online();
                        populatedGroup.register(this.Workspace.Id.WorkspaceId);
                    }


                    // A name found nowhere creates a new group from the row, deriving folder type,
                    // search flag and group type from its cells; PRIVATE replaces types the
                    // workspace does not support.
                    if (populatedGroup == null && !isExistingGroup)
                    {
                        WorkspaceGroupDetails groupDetails = new WorkspaceGroupDetails();
                        groupDetails.GroupName = groupName;
                        groupDetails.GroupNote = groupNote;
                        if (string.IsNullOrEmpty(groupFolder))
                        {
                            groupDetails.DefaultFolderType = GroupDefaultFolderType.None;
                        }
                        else
                        {
                            groupDetails.DefaultFolderType = GroupDefaultFolderType.SelectedFolder;
                        }

                        groupDetails.DefaultFolderPath = groupFolder;

                        if (null != excelGroupSearch)
                        {
                            if (excelGroupSearch.ToUpper() == "YES" || excelGroupSearch.ToUpper() == "Y" || excelGroupSearch == "TRUE")
                                groupDetails.AllowSearch = true;
                        }
                        groupDetails.GroupType = getWorkspaceGroupType(excelGroupType);

                        // we are going to import if exchange setting is not enabled as well
                        if (!Workspace.BuyerGroupEnabled && groupDetails.GroupType == WorkspaceUserGroupType.BUYER)
                        {
                            groupDetails.GroupType = WorkspaceUserGroupType.PRIVATE;
                        }
                        else if (!Workspace.CollaborationGroupEnabled && groupDetails.GroupType == WorkspaceUserGroupType.COLLABORATION)
                        {
                            groupDetails.GroupType = WorkspaceUserGroupType.PRIVATE;
                        }



                        populatedGroup = (WorkspaceUserGroup)(Workspace.CreateWorkspaceGroupWithoutAdd(groupDetails));
                        populatedGroup.Name = groupName;
                    }
                }

                // Custom fields apply only when the workspace has active published group custom
                // fields, a group was resolved and the row names a parent field. isCFValuesApplied
                // is set even when the values then fail validation.
                if (Workspace.GetActivePublishedCustomFields(CustomFieldType.Group) != null && Workspace.GetActivePublishedCustomFields(CustomFieldType.Group).Length > 0
                     && populatedGroup != null && !string.IsNullOrEmpty(parentCustomFieldName))
                {
                    isCFValuesApplied = true;

                    CustomField parentCustomField = CustomFieldHelper.FindTopLevelCustomFieldByName(Workspace.GetActivePublishedCustomFieldsForEdit(CustomFieldType.Group, true), parentCustomFieldName, CustomFieldType.Group);
                    if (parentCustomField != null)
                    {
                        // IsValid returns a resource key, and an empty one means valid. A valid
                        // value is set on the group and marks it UPDATABLE; an invalid one becomes
                        // a localized row comment.
                        var parentValidationMessage = parentCustomField.IsValid(parentCustomFieldValue);
                        if (string.IsNullOrEmpty(parentValidationMessage))
                        {
                            populatedGroup.SetCustomFields(parentCustomField.FieldId, parentCustomFieldValue, Workspace.GetActivePublishedCustomFieldsForEdit(CustomFieldType.Group, true));
                            populatedGroup.setStatus(ChangeStatus.UPDATABLE);
                        }
                        else
                        {
                            dr["ILDIMPORTCOMMENTS"] = AddImportStatusComment(dr["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString(parentValidationMessage));
                        }

                        if (!string.IsNullOrEmpty(childCustomFieldName))
                        {
                            if (parentCustomField.Childrens != null && parentCustomField.Childrens.Length > 0)
                            {
                                // The child is looked up among the parent's children using the
                                // parent value; FieldValue is then cleared on the parent
                                // definition, and on the child definition after a successful set.
                                CustomField ChildCustomField = CustomFieldHelper.FindChildCustomFieldByName(parentCustomField.Childrens, childCustomFieldName, CustomFieldType.Group, parentCustomFieldValue);
                                parentCustomField.FieldValue = null;
                                if (ChildCustomField != null)
                                {
                                    var childValidationMessage = ChildCustomField.IsValid(childCustomFieldValue);
                                    if (string.IsNullOrEmpty(childValidationMessage))
                                    {
                                        populatedGroup.SetCustomFields(ChildCustomField.FieldId, childCustomFieldValue, Workspace.GetActivePublishedCustomFieldsForEdit(CustomFieldType.Group, true));
                                        ChildCustomField.FieldValue = null;
                                        populatedGroup.setStatus(ChangeStatus.UPDATABLE);
                                    }
                                    else
                                    {
                                        dr["ILDIMPORTCOMMENTS"] = AddImportStatusComment(dr["ILDIMPORTCOMMENTS"].ToString(),
                                            ILResources.GetString(childValidationMessage));
                                    }
                                }
                                else
                                {
                                    dr["ILDIMPORTCOMMENTS"] = AddImportStatusComment(dr["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("PM_ChildCFInActiveNotPublished"));
                                }
                            }
                        }
                    }
                    else
                    {
                        dr["ILDIMPORTCOMMENTS"] = AddImportStatusComment(dr["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("PM_ParentCFInActiveNotPublished"));
                    }
                }

                // Only groups first met on this row are collected; a group from an earlier row is
                // already in the list.
                if (populatedGroup != null && !isExistingGroup)
                {
                    populatedGroups.Add(populatedGroup);
                }
            }

            // A group is skipped only when its error codes include the custom field error; other
            // codes do not skip it here. A skipped group is recorded by name, or by CurrentID when
            // its name is empty.
            List<WorkspaceUserGroup> newPopulatedGroups = new List<WorkspaceUserGroup>();
            skippedGroupNames = new List<string>();
            skippedGroupIds = new List<string>();

            foreach (WorkspaceUserGroup populatedGroup in populatedGroups)
            {
                bool skipGroup = false;

                foreach (string errorCode in GetErrorCodes(populatedGroup))
                {
                    if (errorCode == "PM_HasFewCustomFieldErrors")
                    {
                        skipGroup = true;
                        break;
                    }
                }

                if (skipGroup)
                {
                    noOfSkippedGroups++;
                    if (!string.IsNullOrEmpty(populatedGroup.GroupDetails.GroupName))
                    {
                        skippedGroupNames.Add(populatedGroup.GroupDetails.GroupName);
                    }
                    else
                    {
                        skippedGroupIds.Add(populatedGroup.CurrentID);
                    }
                }
                else
                {
                    newPopulatedGroups.Add(populatedGroup);
                }
            }

            if (populatedGroups != null)
            {
                importedGroups = newPopulatedGroups.ToArray();
            }
        }

        /// <summary>
        /// Matches an existing group id against an id from the spreadsheet, ignoring case. A bare
        /// spreadsheet id also matches a full id made of one of the listed prefixes plus that id,
        /// for example "12" matches "URN:LANVIVIO:GROUP.BUYER.12". A spreadsheet id that itself
        /// starts with "URN" must match exactly.
        /// </summary>
        private bool IsMatchingGroupID(string groupCurrentId, string excelGroupID)
        {
            bool isExistingGroup = false;
            if (!string.IsNullOrEmpty(groupCurrentId) && !string.IsNullOrEmpty(excelGroupID))
            {
                if (groupCurrentId.Equals(excelGroupID, StringComparison.CurrentCultureIgnoreCase))
                {
                    isExistingGroup = true;
                }
                else if (!excelGroupID.StartsWith("URN", StringComparison.CurrentCultureIgnoreCase) && groupCurrentId.StartsWith("URN", StringComparison.CurrentCultureIgnoreCase))
                {
                    if (groupCurrentId.Equals(("URN:LANVIVIO:GROUP.PRIVATE." + excelGroupID), StringComparison.CurrentCultureIgnoreCase)
                        || groupCurrentId.Equals(("URN:LANVIVIO:GROUP.PUBLIC." + excelGroupID), StringComparison.CurrentCultureIgnoreCase)
                        || groupCurrentId.Equals(("URN:LANVIVIO:GROUP.WORKSPACE." + excelGroupID), StringComparison.CurrentCultureIgnoreCase)
                        || groupCurrentId.Equals(("URN:LANVIVIO:GROUP.BUYER." + excelGroupID), StringComparison.CurrentCultureIgnoreCase)
                        || groupCurrentId.Equals(("URN:LANVIVIO:GROUP.COLLABORATION." + excelGroupID), StringComparison.CurrentCultureIgnoreCase))
                    {
                        isExistingGroup = true;
                    }
                }
            }
            return isExistingGroup;
        }

        /// <summary>
        /// Writes a report of the group rows after sync: a header row, then one line per row that
        /// was not skipped, with cells separated by tabs and the status and comment cells refilled
        /// from the matching create or update command and the workspace's current group. Skipped
        /// rows are not written; their cells in importedData are only marked. An exception is
        /// logged and passed to ILCException.HandleException.
        /// </summary>
        internal void GenerateGroupStatusReport(List<SyncCreateGroupCommand> createGroupCommands, List<SyncUpdateGroupCommand> updateGroupCommands)
        {
            StreamWriter firstFile;
            string reportPath = string.Empty;
            try
            {
                BusinessObject.UserPreferences up = Context.currentContext.User.RetrieveUserOption();
                // The report goes to the user's SynchReportPath when that folder exists, else to
                // the user's app data path. The file name is the workspace display name, a
                // localized label and the current local time with slashes and colons replaced by
                // dots, ending in .csv.
                if (up != null && up.General != null && up.General.SynchReportPath != null && LongPaths.Directory.Exists(up.General.SynchReportPath))
                {
                    reportPath = up.General.SynchReportPath;
                    reportPath = reportPath + @"\" + CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(Workspace.DisplayName) + " " + ILResources.GetString("BulkImport_ImportStatus") + " - " + System.DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + ".csv";
                }
                else
                {
                    string userName = Context.currentContext.User.Name;
                    reportPath = PersistenceHelper.PersistenceHelper.GetAppDataPath(userName, CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(Workspace.DisplayName) + " " + ILResources.GetString("BulkImport_ImportStatus") + " - " + System.DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + ".csv");
                }
                reportPath = Common.Utilities.CommonUtilities.VerifyFilePathForMSProducts(reportPath, Common.Utilities.CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(Workspace.DisplayName));
                // The writer uses UTF-32 encoding and, with append false, replaces any file of the
                // same name.
                firstFile = LongPaths.File.CreateStreamWriter(reportPath, false, new UTF32Encoding());

                // The two result columns get localized headers; every other column keeps its sheet
                // name, and each header cell, the last included, ends with a tab.
                foreach (DataColumn column in importedData.Columns)
                {
                    if (column != null)
                    {
                        if (column.ColumnName.ToString() == "ILDIMPORTSTATUS")
                        {
                            firstFile.Write(ILResources.GetString("ILField_Status") + "\t");
                        }
                        else if (column.ColumnName.ToString() == "ILDIMPORTCOMMENTS")
                        {
                            firstFile.Write(ILResources.GetString("ILField_Comment") + "\t");
                        }
                        else
                        {
                            firstFile.Write(column.ColumnName.ToString() + "\t");
                        }
                    }
                }

                string status = string.Empty, comment = string.Empty;
                foreach (DataRow dataRow in importedData.Rows)
                {
                    WorkspaceUserGroup userGroup = null;
                    string groupId = null, groupName = null, excelGroupType = null, groupNote = null,
                        excelGroupSearch = null, groupFolder = null,
                        parentCustomFieldName = null, parentCustomFieldValue = null,
                        childCustomFieldName = null, childCustomFieldValue = null;

                    // Cells are read just as PopulateGroups reads them, including the character
                    // handling of the name, so the skipped-name check and command lookups use the
                    // same group name that populating used.
                    foreach (MappingField mF in mappedFields)
                    {
                        foreach (DataColumn dc in importedData.Columns)
                        {
                            if (dc.ColumnName == mF.ImportField)
                            {
                                if (mF.ILField == "GroupId")
                                {
                                    if (dataRow[dc] != null)
                                    {
                                        groupId = dataRow[dc].ToString();
                                    }
                                }
                                else if (mF.ILField == "GroupName")
                                {
                                    if (dataRow[dc] != null)
                                    {
                                        groupName = dataRow[dc].ToString();
                                    }
                                }
                                else if (mF.ILField == "GroupType")
                                {
                                    if (dataRow[dc] != null)
                                    {
                                        excelGroupType = dataRow[dc].ToString().Trim();
                                    }
                                }
                                else if (mF.ILField == "GroupNote")
                                {
                                    if (dataRow[dc] != null)
                                    {
                                        groupNote = dataRow[dc].ToString();
                                    }
                                }
                                else if (mF.ILField == "AllowSearch")
                                {
                                    if (dataRow[dc] != null)
                                    {
                                        excelGroupSearch = dataRow[dc].ToString();
                                    }
                                }
                                else if (mF.ILField == "ParentCustomField")
                                {
                                    if (dataRow[dc] != null)
                                    {
                                        parentCustomFieldName = dataRow[dc].ToString();
                                    }
                                }
                                else if (mF.ILField == "ParentCustomFieldValue")
                                {
                                    if (dataRow[dc] != null)
                                    {
                                        parentCustomFieldValue = dataRow[dc].ToString();
                                    }
                                }
                                else if (mF.ILField == "ChildCustomField")
                                {
                                    if (dataRow[dc] != null)
                                    {
                                        childCustomFieldName = dataRow[dc].ToString();
                                    }
                                }
                                else if (mF.ILField == "ChildCustomFieldValue")
                                {
                                    if (dataRow[dc] != null)
                                    {
                                        childCustomFieldValue = dataRow[dc].ToString();
                                    }
                                }
                                else if (mF.ILField == "GroupDefaultFolderPath")
                                {
                                    if (dataRow[dc] != null)
                                    {
                                        groupFolder = dataRow[dc].ToString();
                                    }
                                }
                            }
                        }
                    }


                    // handle unsupported characters
                    groupName = CRSettingsCommunicator.Instance.HandleUnsupportedCharacters(groupName);

                    if (dataRow["ILDIMPORTCOMMENTS"] != null)
                    {
                        comment = dataRow["ILDIMPORTCOMMENTS"].ToString();
                    }
                    if (dataRow["ILDIMPORTSTATUS"] != null)
                    {
                        status = dataRow["ILDIMPORTSTATUS"].ToString();
                    }

                    // A row whose handled name or id is in the skipped lists is marked skipped
                    // below and not written to the file.
                    if (!skippedGroupNames.Contains(groupName) && !skippedGroupIds.Contains(groupId))
                    {
                        SyncCommand createCommand = null;
                        if (createGroupCommands != null && createGroupCommands.Count > 0)
                        {
                            // Commands are matched by exact, case-sensitive group name; when both
                            // exist, the update command's reason wins because it is assigned last.
                            // A reason is the localized text for the command's error code, or its
                            // raw ErrorReason when that code has no text.
                            createCommand = FindCreateCommand(groupName, createGroupCommands.ToArray());
                        }

                        SyncCommand updateCommand = null;
                        if (updateGroupCommands != null && updateGroupCommands.Count > 0)
                        {
                            updateCommand = FindUpdateCommand(groupName, updateGroupCommands.ToArray());
                        }

                        string statusReason = string.Empty;
                        if (createCommand != null)
                        {
                            statusReason = string.IsNullOrEmpty(ILResources.GetString(createCommand.WSBErrorCode)) ? createCommand.ErrorReason : ILResources.GetString(createCommand.WSBErrorCode);
                        }

                        if (updateCommand != null)
                        {
                            statusReason = string.IsNullOrEmpty(ILResources.GetString(updateCommand.WSBErrorCode)) ? updateCommand.ErrorReason : ILResources.GetString(updateCommand.WSBErrorCode);
                        }

                        // Status comes from the workspace's current group. Found by id: a note
                        // differing from the row gives NotChanged, else an update command gives
                        // Updated. Found by name: with an update command a differing note gives
                        // NotChanged and an equal one Updated; else a create command gives
                        // Created, else NotChanged. Not found by name but with a command gives
                        // Failed; otherwise the row's existing status text stays.
                        if (!string.IsNullOrEmpty(groupId))
                        {
                            userGroup = Workspace.GetWorkspaceUserGroup(groupId);
                            if (userGroup != null)
                            {
                                if (userGroup.GroupDetails.GroupNote != groupNote)
                                {
                                    status = ILResources.GetString("ChangeStatus_NotChanged");
                                }
                                else if (updateCommand != null)
                                {
                                    status = ILResources.GetString("ChangeStatus_Updated");
                                    comment = AddImportStatusComment(comment, ILResources.GetString("PM_GroupUpdated"));
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(groupName) && (userGroup == null))
                        {
                            userGroup = Workspace.GetWorkspaceUserGroupByName(groupName);
                            if (userGroup != null)
                            {
                                if (updateCommand != null)
                                {
                                    if (userGroup.GroupDetails.GroupNote != groupNote)
                                    {
                                        status = ILResources.GetString("ChangeStatus_NotChanged");
                                    }
                                    else
                                    {
                                        status = ILResources.GetString("ChangeStatus_Updated");
                                        comment = AddImportStatusComment(comment, ILResources.GetString("PM_GroupUpdated"));
                                    }
                                }
                                else if (createCommand != null)
                                {
                                    status = ILResources.GetString("ChangeStatus_Created");
                                    comment = AddImportStatusComment(comment, ILResources.GetString("PM_GroupCreated"));
                                }
                                else
                                {
                                    status = ILResources.GetString("ChangeStatus_NotChanged");
                                }
                            }
                            else if (updateCommand != null || createCommand != null)
                            {
                                status = ILResources.GetString("SyncJobStatus_Failed");
                            }
                        }

                        // A row folder that differs from the group's stored path, ignoring case,
                        // adds the invalid-folder note; these later notes are joined with a comma
                        // rather than the "; " used by AddImportStatusComment.
                        if ((userGroup != null) && !string.IsNullOrEmpty(groupFolder) && (userGroup.GroupDetails.DefaultFolderPath.ToString().ToUpper() != groupFolder.ToUpper()))
                        {
                            if (string.IsNullOrEmpty(comment))
                            {
                                comment = Lanvivio.Common.ILResources.ILResources.GetString("PM_FolderPathInvalid");
                            }
                            else
                            {
                                comment = comment + "," + Lanvivio.Common.ILResources.ILResources.GetString("PM_FolderPathInvalid");
                            }
                        }

                        if (!string.IsNullOrEmpty(excelGroupType) && userGroup != null)
                        {
                            if (userGroup.GroupDetails.GroupType.ToString().ToUpper() != excelGroupType.ToUpper())
                            {
                                // The ignored-type note is added only when the row says EXCHANGE
                                // and the group's type differs and is not WORKSPACE.
                                if (!(userGroup.GroupDetails.GroupType.ToString().ToUpper() == "WORKSPACE") && (excelGroupType.ToUpper() == "EXCHANGE"))
                                {
                                    if (string.IsNullOrEmpty(comment))
                                    {
                                        comment = Lanvivio.Common.ILResources.ILResources.GetString("BulkImport_GroupTypeImportIgnored");
                                    }
                                    else
                                    {
                                        comment = comment + "," + Lanvivio.Common.ILResources.ILResources.GetString("BulkImport_GroupTypeImportIgnored");
                                    }
                                }
                            }
                        }

                        //Respective for selected custom field (parent) is non-categories, Child custom field value will be ignored and popup a message.
                        if (!string.IsNullOrEmpty(childCustomFieldName) && !string.IsNullOrEmpty(childCustomFieldValue)
                            && string.IsNullOrEmpty(parentCustomFieldValue) && string.IsNullOrEmpty(parentCustomFieldName))
                        {
                            if (string.IsNullOrEmpty(comment))
                            {
                                comment = Lanvivio.Common.ILResources.ILResources.GetString("BulkImport_ChildCustomFieldIgnored");
                            }
                            else
                            {
                                comment = comment + "," + Lanvivio.Common.ILResources.ILResources.GetString("BulkImport_ChildCustomFieldIgnored");
                            }
                        }

                        // The command's reason is appended last, after a comma when earlier notes
                        // exist.
                        if (string.IsNullOrEmpty(comment))
                        {
                            comment = statusReason;
                        }
                        else
                        {
                            comment = comment + "," + statusReason;
                        }

                        // Both result cells are written back to importedData before the row goes
                        // to the file; each row line starts with a line break after the previous
                        // line, and every cell is followed by a tab.
                        dataRow["ILDIMPORTSTATUS"] = status;
                        dataRow["ILDIMPORTCOMMENTS"] = comment;
                        firstFile.WriteLine("");
                        foreach (var item in dataRow.ItemArray)
                        {
                            if (item != null)
                            {
                                firstFile.Write(item.ToString() + "\t");
                            }
                        }
                    }
                    else
                    {
                        // Rows of skipped groups get the custom field error note and the skipped
                        // status, but no line in the file.
                        dataRow["ILDIMPORTCOMMENTS"] = AddImportStatusComment(dataRow["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("PM_HasFewCustomFieldErrors"));
                        dataRow["ILDIMPORTSTATUS"] = ILResources.GetString("BulkImport_ImportStatusSkipped");
                    }
                }
                firstFile.Close();
            }
            catch (Exception ex)
            {
                // Failures anywhere in building the path, writing or closing the file end up here;
                // the log entry is written before the exception is handed on to the shared
                // handler.
                Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Exception raised in ImportResult.ExportDataTableToExcel ", Common.Utilities.LogMessageType.ERROR, Common.Utilities.LogMessagePriority.HIGH);
                ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns the first command whose group name equals the given one exactly, or null;
        /// commands without a group or group details are passed over.
        /// </summary>
        private SyncCommand FindCreateCommand(string groupName, SyncCreateGroupCommand[] commands)
        {
            foreach (SyncCreateGroupCommand command in commands)
            {
                if (command.Group != null && command.Group.GroupDetails != null && command.Group.GroupDetails.GroupName == groupName)
                {
                    return command;
                }
            }

            return null;
        }

        private SyncCommand FindUpdateCommand(string groupName, SyncUpdateGroupCommand[] commands)
        {
            foreach (SyncUpdateGroupCommand command in commands)
            {
                if (command.Group != null && command.Group.GroupDetails != null && command.Group.GroupDetails.GroupName == groupName)
                {
                    return command;
                }
            }

            return null;
        }

        /// <summary>
        /// Only stores the two lists, replacing those PopulateWorkspaceUser reset; no file is
        /// written, and the user lookups below search these lists afterwards.
        /// </summary>
        internal void GenerateUserStatusReport(List<SyncCreateUserCommand> parCreateUserCommands, List<SyncUpdateUserCommand> parUpdateUserCommands)
        {
            this.createUserCommands = parCreateUserCommands;
            this.updateUserCommands = parUpdateUserCommands;
        }

        /// <summary>
        /// Returns the first create command whose user details CompareTo-match, or null when the
        /// list is null, empty or has no match.
        /// </summary>
        internal SyncCommand FindCreateCommand(WorkspaceUserDetails workspaceUserDetails)
        {
            if (createUserCommands != null && createUserCommands.Count > 0)
            {
                foreach (SyncCreateUserCommand command in createUserCommands)
                {
                    if (command.User.UserDetails.CompareTo(workspaceUserDetails))
                    {
                        return command;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first update command whose user details CompareTo-match, or null; an empty
        /// list also gives null.
        /// </summary>
        internal SyncCommand FindUpdateCommand(WorkspaceUserDetails workspaceUserDetails)
        {
            if (updateUserCommands != null)
            {
                foreach (SyncUpdateUserCommand updateUserCommand in updateUserCommands)
                {
                    if (updateUserCommand.User.UserDetails.CompareTo(workspaceUserDetails))
                    {
                        return updateUserCommand;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Checks every imported user and group; the job ends as failed when any of them has
        /// error codes.
        /// </summary>
        public override void ProcessValidationJob()
        {
            bool hasErrors = false;
            if (importedUsers != null)
            {
                foreach (AbstractWorkspaceUser user in importedUsers)
                {
                    string[] errorCodes = GetErrorCodes(user);
                    // The loop does not stop at the first error; the job status records only
                    // whether any item had error codes.
                    hasErrors |= (errorCodes != null && errorCodes.Length > 0);
                }
            }
            if (importedGroups != null)
            {
                foreach (AbstractUserGroup group in importedGroups)
                {
                    string[] errorCodes = GetErrorCodes(group as IWorkspaceUserGroup);
                    hasErrors |= (errorCodes != null && errorCodes.Length > 0);
                }
            }
            // Progress is set to 100 either way; the status is Failed when any user or group had
            // codes. A group that is not an IWorkspaceUserGroup becomes null in the loop above and
            // yields no codes.
            CurrentJob.UpdateStatus(string.Empty, 100, hasErrors ? ProcessingStatus.Failed : ProcessingStatus.Completed, null, null);
        }

        /// <summary>
        /// Runs CommitChanges and maps its response to the job status, passing the response's error
        /// code along.
        /// </summary>
        public override void ProcessCommitStageJob()
        {
            WSBResponse response = CommitChanges();
            CurrentJob.UpdateStatus(string.Empty, 100, response.MainResponse == Response.Success ? ProcessingStatus.Completed : ProcessingStatus.Failed, response.ErrorCode, null);
        }

        /// <summary>
        /// Each call returns a new job object; the commit factory below does the same.
        /// </summary>
        public virtual IJob GetValidateImportJob()
        {
            return new ValidateImportJob();
        }

        public virtual IJob GetCommitImportJob()
        {
            return new CommitImportJob();
        }

        #region Local Handlers
        /// <summary>
        /// Maps an address as typed in a sheet to the details the lookup returned. It is created
        /// once per instance and only added to, so entries from an earlier populate remain.
        /// </summary>
        private Dictionary<string, WorkspaceUserDetails> userDetailsDictionary = new Dictionary<string, WorkspaceUserDetails>();
        /// <summary>
        /// Maps a returned email to the address typed in the sheet, comparing keys ignoring case;
        /// PopulateWorkspaceUser recreates it on each call.
        /// </summary>
        private Dictionary<string, string> dictMasterUserMismatch = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);


        /// <summary>
        /// Registers the actions this object answers: imported users, imported groups, the error
        /// codes of a user or a group, and the master-user list. base.addHandlers runs before these
        /// registrations.
        /// </summary>
        protected override void addHandlers()
        {
            base.addHandlers();

            addHandler(typeof(BusinessObject.Action.ImportedUsersAction), new ActionHandler(HandleImportedUsersAction));

            addHandler(typeof(BusinessObject.Action.GetImportedWorkspaceUserDataErrorsAction), new ActionHandler(HandleGetImportedWorkspaceUserDataErrorsAction));

            addHandler(typeof(BusinessObject.Action.GetImportedWorkspaceGroupDataErrorsAction), new ActionHandler(HandleGetImportedWorkspaceGroupDataErrorsAction));

            addHandler(typeof(BusinessObject.Action.ImportedGroupsAction), new ActionHandler(HandleImportedGroupsAction));
            addHandler(typeof(BusinessObject.Action.GetImportMasterUserListAction), new ActionHandler(HandleImportMasterUserList));
        }

        private object HandleImportMasterUserList(Action.AbstractAction baseAction)
        {
            return GetEmailsWithMasterUsers();
        }

        private object HandleImportedGroupsAction(BusinessObject.Action.AbstractAction baseAction)
        {
            return importedGroups;
        }

        private object HandleImportedUsersAction(BusinessObject.Action.AbstractAction baseAction)
        {
            return this.ImportedUsers;
        }

        /// <summary>
        /// The action carries a user reference whose Id is resolved through ObjectRegistry to the
        /// registered object; without a reference GetErrorCodes is called with null, and an action
        /// of another type gives null.
        /// </summary>
        private object HandleGetImportedWorkspaceUserDataErrorsAction(BusinessObject.Action.AbstractAction baseAction)
        {
            object result = null;
            Action.GetImportedWorkspaceUserDataErrorsAction gs = baseAction as Action.GetImportedWorkspaceUserDataErrorsAction;
            IWorkspaceUser workspaceUser = null;
            if (gs != null)
            {
                if ((gs.WorkspaceUser) != null)
                {
                    workspaceUser = (IWorkspaceUser)ObjectRegistry.getInstance().find(gs.WorkspaceUser.Id);
                }
                result = GetErrorCodes(workspaceUser);
            }

            return result;
        }

        /// <summary>
        /// Resolves the group reference the same way; a missing reference passes null, which
        /// GetErrorCodes answers with an empty array.
        /// </summary>
        private object HandleGetImportedWorkspaceGroupDataErrorsAction(BusinessObject.Action.AbstractAction baseAction)
        {
            object result = null;
            Action.GetImportedWorkspaceGroupDataErrorsAction gs = baseAction as Action.GetImportedWorkspaceGroupDataErrorsAction;
            IWorkspaceUserGroup workspaceUserGroup = null;
            if (gs != null)
            {
                if ((gs.WorkspaceUserGroup) != null)
                {
                    workspaceUserGroup = (IWorkspaceUserGroup)ObjectRegistry.getInstance().find(gs.WorkspaceUserGroup.Id);
                }
                result = GetErrorCodes(workspaceUserGroup);
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Returns a new array of the same groups viewed as IWorkspaceUserGroup, or null before
        /// populating; an entry not of that type becomes null.
        /// </summary>
        public IWorkspaceUserGroup[] ImportedGroups
        {
            get
            {
                return (importedGroups == null) ? null : Array.ConvertAll(importedGroups, group => group as IWorkspaceUserGroup);
            }
        }
    }
}
