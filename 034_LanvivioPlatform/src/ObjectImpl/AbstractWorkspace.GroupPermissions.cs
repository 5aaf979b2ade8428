/*
 * Manages a workspace's users and groups for cloning into a template, loads user lists from the
 * server through the communicator, converts a document's file to PDF, and reads, applies and
 * stages group permissions on content. Each server read first calls GetMultiFactorEntry and then
 * accepts the workspace agreement once per instance, tracked by isAgreementCallDone, before making
 * its request. Cloning works on per-user and per-group fields: the GetCloneable methods assign a
 * cloning role or group type, the UpdateUnassigned methods replace the Observer or Other
 * placeholders, the CancelChanges methods restore the recorded originals, and the Reset methods
 * clear them so the next GetCloneable call starts over. Staged permission edits are cleared from
 * the workspace staging list once SetContentGroupPermission applies them, and groups chosen by
 * SetGroupsToSendAlert feed GetAllPermissionedGroups for limited publishers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Platform.ObjectImpl.AmendmentVoting;
using Lanvivio.Platform.ObjectImpl.CustomFields;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// WorkspaceBO implementation.
    /// </summary>
    public abstract partial class AbstractWorkspace :
                                            AbstractBusinessObject,
                                            IWorkspace
    {
        #region Implemented Methods

        /// <summary>
        /// Returns a Success response without reading any argument; being virtual, a derived
        /// workspace can replace it with real checks.
        /// </summary>
        public virtual WSBResponse UpdateCustomFieldPermissions(ICustomField[] customFields, ICustomFieldPermission custFieldPerm, CustomFieldPermissionType? custFieldPermType)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;
            return response;
        }
        
        /// <summary>
        /// Returns null rather than an empty array, so callers must treat null as "no permissions".
        /// </summary>
        public virtual ICustomFieldPermission[] GetCustomFielPermissions(ICustomField[] customFields)
        {
            return null;
        }

        /// <summary>
        /// Always reports Success and does not look at the passed fields.
        /// </summary>
        public virtual WSBResponse CanApplyCustomFieldPermissions(ICustomField[] customFields)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;
            return response;
        }

        /// <summary>
        /// Does nothing; derived workspaces can override it to store a field value.
        /// </summary>
        public virtual void SetCustomFields(string fieldId, string value)
        {
        }

        public IWorkspaceUser[] GetSelfDeletedUsers()
        {
            // Loaded only once per instance and only while online; offline with no earlier load
            // the list stays null and an empty array is returned.
            if (selfDeletedUsers == null && Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
            {
                // The list is assigned before the server is called, so if the call throws or
                // returns null, later calls find a non-null list and do not query the server
                // again.
                selfDeletedUsers = new List<AbstractWorkspaceUser>();

                ICommunicator commProxy = getCommunicator();

                // GetMultiFactorEntry runs with three null arguments before every communicator
                // request in this file, ahead of the agreement call.
                GetMultiFactorEntry(null, null, null);
                // The agreement is sent at most once per workspace instance; the flag is set only
                // after acceptWorkspaceAgreement returns, so if that call throws, the next request
                // tries it again.
                if (!isAgreementCallDone)
                {
                    commProxy.acceptWorkspaceAgreement(this.ILuri);
                }

                isAgreementCallDone = true;

                AbstractWorkspaceUser[] selfDeletedUsersList = commProxy.GetSelfDeletedUsers(this);

                if (selfDeletedUsersList != null)
                {
                    selfDeletedUsers.AddRange(selfDeletedUsersList);
                }
            }

            // ToArray returns a new array, so callers can reorder or resize the result without
            // touching the cached list.
            return selfDeletedUsers == null ? new AbstractWorkspaceUser[0] : selfDeletedUsers.ToArray();
        }

        /// <summary>
        /// Clearing RoleTypeForCloning makes the next GetCloneableWorkspaceUsers derive each user's
        /// role again from the template, and every user is marked as selected, both now and as the
        /// original selection.
        /// </summary>
        public void ResetUsersForCloning()
        {
            if (workspaceUsers != null && workspaceUsers.Count > 0)
            {
                foreach (AbstractWorkspaceUser workspaceUser in workspaceUsers)
                {
                    workspaceUser.RoleTypeForCloning = null;
                    workspaceUser.IsSelectedForClone = true;
                    workspaceUser.IsSelectedForCloneOrig = true;
                }
            }
        }

        /// <summary>
        /// Gives each user a cloning role and returns either every user except the logged-in one
        /// or, when withoutRoleAssigned is true, only those whose cloning role is Observer.
        /// </summary>
        public IWorkspaceUser[] GetCloneableWorkspaceUsers(IWorkspaceTemplate cloneTemplate, bool withoutRoleAssigned)
        {
            List<AbstractWorkspaceUser> cloneableUserLst = new List<AbstractWorkspaceUser>();

            // Called for its side effect of filling workspaceUsers from the server when that list
            // is empty; the returned array is not used.
            GetWorkspaceUsers();

            if (workspaceUsers != null && workspaceUsers.Count > 0 && cloneTemplate != null)
            {
                List<WorkspaceUserRoleType> availabeRoleList = cloneTemplate.GetRoles();                   

                foreach (AbstractWorkspaceUser workspaceUser in workspaceUsers)
                {
                    // The logged-in user is never returned, even though the list may contain them.
                    if (!workspaceUser.IsLogInUser())
                    {
                        // Only users without a cloning role get a default here, so roles set
                        // through UpdateUnassignedUsersRole or earlier calls persist until
                        // ResetUsersForCloning clears them.
                        if (workspaceUser.RoleTypeForCloning == null)
                        {
                            WorkspaceUserRoleType userRole = workspaceUser.UserDetails.Role;

                            // Example: a user with a role that the template lists keeps that role;
                            // a user whose role the template lacks gets Observer, and that value
                            // is also stored as the original for
                            // CancelChangesCloneableWorkspaceUsers.
                            if (availabeRoleList.Contains(userRole))
                            {
                                workspaceUser.RoleTypeForCloning = userRole;
                                workspaceUser.OriginalRoleTypeForCloning = userRole;
                            }
                            else
                            {
                                workspaceUser.RoleTypeForCloning = WorkspaceUserRoleType.Observer;
                                workspaceUser.OriginalRoleTypeForCloning = WorkspaceUserRoleType.Observer;
                            }
                        }

                        bool isUserAdded = false;

                        // Observer doubles as the "no role assigned" marker, so with
                        // withoutRoleAssigned true the result holds only Observers, including
                        // users who really are Observers in the workspace.
                        if (withoutRoleAssigned)
                        {
                            if (workspaceUser.RoleTypeForCloning == WorkspaceUserRoleType.Observer)
                            {
                                isUserAdded = true;
                            }
                        }
                        else
                        {
                            isUserAdded = true;
                        }

                        if (isUserAdded)
                        {
                            cloneableUserLst.Add(workspaceUser);
                        }
                    }                   
                }
            }

            return cloneableUserLst.ToArray();           
        }

        /// <summary>
        /// Resets only the groups already held in workspaceGroups; a null or empty list leaves
        /// nothing to reset.
        /// </summary>
        public void ResetGroupsForCloning()
        {
            if (workspaceGroups != null && workspaceGroups.Count > 0)
            {
                foreach (WorkspaceUserGroup workspaceGroup in workspaceGroups)
                {
                    workspaceGroup.GroupTypeForCloning = null;
                    workspaceGroup.IsSelectedForClone = true;
                    workspaceGroup.IsSelectedForCloneOrig = true;
                }
            }
        }

        /// <summary>
        /// Same flow as GetCloneableWorkspaceUsers, but for groups, with Other as the placeholder
        /// type; no group is excluded the way the logged-in user is.
        /// </summary>
        public IWorkspaceUserGroup[] GetCloneableWorkspaceGroups(IWorkspaceTemplate cloneTemplate, bool withoutTypeAssigned)
        {
            List<WorkspaceUserGroup> cloneableGroupLst = new List<WorkspaceUserGroup>();

            // If the one-argument overload returns an array whose runtime type is not
            // WorkspaceUserGroup[], the as cast gives null and an empty array is returned.
            WorkspaceUserGroup[] workspaceHierGroups = GetWorkspaceGroups(false) as WorkspaceUserGroup[];

            if (workspaceHierGroups != null && workspaceHierGroups.Length > 0 && cloneTemplate != null)
            {
                List<WorkspaceUserGroupType> availableGroupTypes = cloneTemplate.GetGroupTypes();

                foreach (WorkspaceUserGroup workspaceHierGroup in workspaceHierGroups)
                {
                    if (workspaceHierGroup.GroupTypeForCloning == null)
                    {
                        WorkspaceUserGroupType currWSHierarchGroupType = workspaceHierGroup.GroupDetails.GroupType;

                        // Example: a group whose type is in the template keeps that type; any
                        // other group gets Other, and the same value is recorded in
                        // OriginalGroupTypeForCloning.
                        if (availableGroupTypes.Contains(currWSHierarchGroupType))
                        {
                            workspaceHierGroup.GroupTypeForCloning = currWSHierarchGroupType;
                            workspaceHierGroup.OriginalGroupTypeForCloning = workspaceHierGroup.GroupTypeForCloning;
                        }
                        else
                        {
                            workspaceHierGroup.GroupTypeForCloning = WorkspaceUserGroupType.Other;
                            workspaceHierGroup.OriginalGroupTypeForCloning = workspaceHierGroup.GroupTypeForCloning;
                        }
                    }

                    bool isGroupAdded = false;

                    // With withoutTypeAssigned true only groups still typed Other are returned;
                    // otherwise every group is returned.
                    if (withoutTypeAssigned)
                    {
                        if (workspaceHierGroup.GroupTypeForCloning == WorkspaceUserGroupType.Other)
                        {
                            isGroupAdded = true;
                        }
                    }
                    else
                    {
                        isGroupAdded = true;
                    }

                    if (isGroupAdded)
                    {
                        cloneableGroupLst.Add(workspaceHierGroup);
                    }
                }
            }

            return cloneableGroupLst.ToArray();
        }

        /// <summary>
        /// Returns a new list holding only Banker; the template argument is not read.
        /// </summary>
        public List<WorkspaceUserGroupType> GetCloneableGroupTypes(IWorkspaceTemplate cloneTemplate)
        {
            return new List<WorkspaceUserGroupType>() { WorkspaceUserGroupType.Banker};
        }

        /// <summary>
        /// Puts back the role recorded by GetCloneableWorkspaceUsers, undoing later
        /// UpdateUnassignedUsersRole changes, and always reports Success.
        /// </summary>
        public WSBResponse CancelChangesCloneableWorkspaceUsers()
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (workspaceUsers != null && workspaceUsers.Count > 0)
            {
                foreach (AbstractWorkspaceUser workspaceUser in workspaceUsers)
                {
                    workspaceUser.RoleTypeForCloning = workspaceUser.OriginalRoleTypeForCloning;
                    this.MarkDirty();
                }
            }

            return response;
        }

        /// <summary>
        /// Restores each group's cloning type to the value recorded by GetCloneableWorkspaceGroups;
        /// this only acts on the workspaceGroups field.
        /// </summary>
        public WSBResponse CancelChangesCloneableWorkspaceGroups()
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (workspaceGroups != null && workspaceGroups.Count > 0)
            {
                foreach (WorkspaceUserGroup workspaceGroup in workspaceGroups)
                {
                    workspaceGroup.GroupTypeForCloning = workspaceGroup.OriginalGroupTypeForCloning;
                    this.MarkDirty();
                }
            }

            return response;
        }


        /// <summary>
        /// Only groups still holding the Other placeholder are changed, so groups that already have
        /// a real cloning type keep it; a null groupType is passed through unchanged.
        /// </summary>
        public WSBResponse UpdateUnassignedGroupsType(WorkspaceUserGroupType? groupType)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (workspaceGroups != null && workspaceGroups.Count > 0)
            {
                foreach (WorkspaceUserGroup workspaceGroup in workspaceGroups)
                {
                    if (workspaceGroup.GroupTypeForCloning == WorkspaceUserGroupType.Other)
                    {
                        workspaceGroup.UpdateGroupTypeForCloning(groupType);
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Replaces the cloning role only for users still at Observer; the response is Success
        /// whether or not any user matched.
        /// </summary>
        public WSBResponse UpdateUnassignedUsersRole(WorkspaceUserRoleType? userRole)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (workspaceUsers != null && workspaceUsers.Count > 0)
            {
                foreach (AbstractWorkspaceUser workspaceUser in workspaceUsers)
                {
                    if (workspaceUser.RoleTypeForCloning == WorkspaceUserRoleType.Observer)
                    {
                        workspaceUser.UpdateRoleTypeForCloning(userRole);                        
                    }
                }
            }

            return response;
        }
        
        /// <summary>
        /// Loads from the server only while the cached list is empty, so an empty server result
        /// means each later call queries again; the workspaceUsers field must not be null because
        /// Count() is called on it.
        /// </summary>
        public IWorkspaceUser[] GetWorkspaceUsers()
        {
            if (this.workspaceUsers.Count() == 0)
            {
                ICommunicator commProxy = getCommunicator();

                GetMultiFactorEntry(null, null, null);
                if (!isAgreementCallDone)
                {
                    commProxy.acceptWorkspaceAgreement(this.ILuri);
                }

                isAgreementCallDone = true;

                AbstractWorkspaceUser[] users = commProxy.GetWorkspaceUsers(this);

                if (users != null)
                {
                    this.workspaceUsers.AddRange(users);
                }
            }

            return this.workspaceUsers.ToArray();
        }

        /// <summary>
        /// The fetched user is cached in one field, so userEmailId is used only on the first call;
        /// later calls return that same user whatever email they pass.
        /// </summary>
        public IWorkspaceUser GetWorkspaceUser(string userEmailId)
        {
            if (workspaceUser == null)
            {
                ICommunicator commProxy = getCommunicator();
                GetMultiFactorEntry(null, null, null);
                if (!isAgreementCallDone)
                {
                    commProxy.acceptWorkspaceAgreement(this.ILuri);
                }

                isAgreementCallDone = true;

                workspaceUser = commProxy.GetWorkspaceUser(this, userEmailId);
            }

            return workspaceUser as IWorkspaceUser;
        }
        
        /// <summary>
        /// Returns nothing; whatever the communicator does with the relationship data is not handed
        /// back to the caller here.
        /// </summary>
        public void GetTrancheGroupRelationship(string processName)
        {
            ICommunicator commProxy = getCommunicator();
            GetMultiFactorEntry(null, null, null);
            if (!isAgreementCallDone)
            {
                commProxy.acceptWorkspaceAgreement(this.ILuri);
            }
            isAgreementCallDone = true;

            commProxy.GetTrancheGroupRelationship(this, processName);
        }

        /// <summary>
        /// Not cached: every call goes to the server after the agreement check.
        /// </summary>
        public List<VoteCommitment> GetVoteCommitments(string processName)
        {
            ICommunicator commProxy = getCommunicator();
            GetMultiFactorEntry(null, null, null);
            if (!isAgreementCallDone)
            {
                commProxy.acceptWorkspaceAgreement(this.ILuri);
            }
            isAgreementCallDone = true;
            return commProxy.GetVoteCommitments(this, processName);
        }

        public WSBResponse CanUpdateUserRole(string email, WorkspaceUserRoleType role)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;
            AbstractWorkspaceUser isCallingUserActiveAndAdmin = Array.Find(GetWorkspaceUsers() as AbstractWorkspaceUser[], (AbstractWorkspaceUser user) =>
            {
                return !String.IsNullOrEmpty(user.UserDetails.EmailId) && user.UserDetails.EmailId.ToLower().Trim() == email.ToLower().Trim();
            });
            // Failure only when the matched user is the logged-in user and the requested role
            // differs from their current one; an unknown email or another user's email gives
            // Success.
            response.MainResponse = (isCallingUserActiveAndAdmin != null && isCallingUserActiveAndAdmin.IsLogInUser() && isCallingUserActiveAndAdmin.UserDetails.Role != role) ? Response.Failure : Response.Success;
            return response;
        }

        public IWorkspaceUser[] GetRemovedUsers()
        {
            // Same load-once pattern as GetSelfDeletedUsers: only online, and a null list while
            // offline gives an empty array.
            if (removedUsers == null && Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
            {
                // As in GetSelfDeletedUsers, the list exists before the server call, so a failed
                // or null result is not retried on later calls.
                removedUsers = new List<AbstractWorkspaceUser>();

                ICommunicator commProxy = getCommunicator();

                GetMultiFactorEntry(null, null, null);
                if (!isAgreementCallDone)
                {
                    commProxy.acceptWorkspaceAgreement(this.ILuri);
                }

                isAgreementCallDone = true;

                AbstractWorkspaceUser[] removedUsersList = commProxy.GetRemovedUsersFromWorkspace(this);

                if (removedUsersList != null)
                {
                    removedUsers.AddRange(removedUsersList);
                }
            }

            return removedUsers == null ? new AbstractWorkspaceUser[0] : removedUsers.ToArray();
        }

        
        /// <summary>
        /// Forwards includeSystemGroups to the one-argument overload, then, if asked, drops groups
        /// whose DisplayStatus, cast to ChangeStatus, is Deleted.
        /// </summary>
        public IWorkspaceUserGroup[] GetWorkspaceGroups(bool excludeDeletedGroups, bool includeSystemGroups)
        {
            IWorkspaceUserGroup[] allWorkspaceGroups = GetWorkspaceGroups(includeSystemGroups);

            if (excludeDeletedGroups)
            {
                List<WorkspaceUserGroup> nonDeletedWorkspaceGroups = new List<WorkspaceUserGroup>();

                foreach (IWorkspaceUserGroup workspaceGroup in allWorkspaceGroups)
                {
                    if ((ChangeStatus)workspaceGroup.DisplayStatus != ChangeStatus.Deleted)
                    {
                        // A group that is not a WorkspaceUserGroup is added as null by the as
                        // cast.
                        nonDeletedWorkspaceGroups.Add(workspaceGroup as WorkspaceUserGroup);
                    }
                }

                return nonDeletedWorkspaceGroups.ToArray();
            }

            return allWorkspaceGroups;
        }

        /// <summary>
        /// Replaces the document's file with a PDF when its extension is listed in configuration,
        /// trying the office converter first and the image converter second, and returns the same
        /// object it was given.
        /// </summary>
        public AbstractDocument ConvertDocumentToPDF(AbstractDocument documentObject, bool convertOfficeDocsToPDF, bool convertImagesToPDF)
        {
            if (String.IsNullOrEmpty(documentObject.SysFilePath) == false && documentObject.SysFilePath.Length > 0)
            {
                string tempPdfFile = string.Empty;
                try
                {
                    // Path.GetExtension keeps the leading dot, so configured entries must include
                    // it: an entry " .DOCX" is trimmed and lower-cased to ".docx" and matches
                    // "report.docx".
                    string extension = Path.GetExtension(documentObject.SysFilePath.Trim()).ToLower();

                    if (convertOfficeDocsToPDF)
                    {
                        string validExtensions = BusinessConfiguration.GetConfigurationValue("ConvertOfficeToPDFExtensions");

                        if (!String.IsNullOrEmpty(validExtensions))
                        {
                            string[] extensionArr = validExtensions.Split(',');

                            if (extensionArr != null && extensionArr.Length > 0)
                            {
                                bool isValidExtension = false;

                                foreach (string ext in extensionArr)
                                {
                                    if (ext.ToLower().Trim() == extension.Trim())
                                    {
                                        isValidExtension = true;
                                        break;
                                    }
                                }

                                if (isValidExtension)
                                {
                                    // Exceptions from the office converter are swallowed so that
                                    // the image path can still be tried; an empty result marks the
                                    // document as failed.
                                    try
                                    {
                                        tempPdfFile = CommonUtilities.ConvertOfficeDocsToPDF(documentObject.SysFilePath.Trim(), null, false);
                                    }
                                    catch (Exception) { }

                                    if (String.IsNullOrEmpty(tempPdfFile))
                                    {
                                        documentObject.IsErrorConvertingToPDF = true;
                                    }
                                }
                            }
                        }
                    }

                    // The image converter runs only if the office step produced no file, for
                    // example for a listed ".png" with both flags set.
                    if (convertImagesToPDF && String.IsNullOrEmpty(tempPdfFile))
                    {
                        string validImageExtensions = BusinessConfiguration.GetConfigurationValue("ConvertImagesToPDFExtensions");

                        if (!String.IsNullOrEmpty(validImageExtensions))
                        {
                            string[] extensionArr = validImageExtensions.Split(',');

                            if (extensionArr != null && extensionArr.Length > 0)
                            {
                                bool isValidExtension = false;

                                foreach (string ext in extensionArr)
                                {
                                    if (ext.ToLower().Trim() == extension.Trim())
                                    {
                                        isValidExtension = true;
                                        break;
                                    }
                                }

                                if (isValidExtension)
                                {
                                    // Unlike the office step, this call has no inner try, so its
                                    // exceptions go to the outer catch and the document keeps its
                                    // original file.
                                    tempPdfFile = AsposeConverter.ConvertImagesToPDF(documentObject.SysFilePath.Trim(), null, false);

                                    if (String.IsNullOrEmpty(tempPdfFile))
                                    {
                                        documentObject.IsErrorConvertingToPDF = true;
                                    }
                                }
                            }
                        }
                    }
                    //Only update the doc if the conversion was successful
                    if (!String.IsNullOrEmpty(tempPdfFile))
                    {
                        // The original extension must be read before SysFilePath is overwritten on
                        // the next lines.
                        string originalExtension = Path.GetExtension(documentObject.SysFilePath.Trim());
                        string newExtension = Path.GetExtension(tempPdfFile);

                        documentObject.SysFilePath = tempPdfFile;
                        documentObject.setMimeType(newExtension);
                        // Renames only if the display name ends with the old extension:
                        // "report.docx" becomes "report.pdf", while a name such as "Quarterly
                        // report" is left as it is.
                        if (documentObject.Name.ToLower().EndsWith(originalExtension.ToLower()))
                        {
                            documentObject.Name = Path.GetFileNameWithoutExtension(documentObject.Name) + newExtension;
                        }
                        // Clears a failure flag set by an earlier step, for instance when the
                        // office converter failed but the image converter succeeded.
                        documentObject.IsErrorConvertingToPDF = false;
                        // The update reason is built from a resource format string and the current
                        // user's id.
                        documentObject.UpdateReason = String.Format(Lanvivio.Common.ILResources.ILResources.GetString("PDFConvert_Message"), Context.currentContext.User.GetUserId());
                    }
                }
                catch (Exception ex)
                {
                    // Any error is handed to the exception handler, and the document is still
                    // returned, with whatever changes were made before the error.
                    ILCException.HandleException(ex);
                }
            }
            return documentObject;
        }

        #region IPermissionedGroupContainer Members

        /// <summary>
        /// Gets non permissioned groups from flat content list
        /// </summary>
        /// <param name="contentObjects"></param>
        public IWorkspaceUserGroup[] GetNonPermissionedGroups(IBusinessObject[] contentObjects)
        {                        
                // Delegates to the helper and copies its list into an array.
                return workspaceHelper.GetNonPermissionedGroups(contentObjects).ToArray();
            
        }

        /// <summary>
        /// Gets Workspace content permissions
        /// Branch logic added to maintain the arc and non-arc behavior
        /// </summary>
        /// <param name="contentObjects"></param>
        /// <returns>Workspace content permission list</returns>
        public IGroupPermission[] GetGroupPermissions(IBusinessObject[] contentObjects)
        {
            // Arc disabled or a lazily loaded workspace uses the non-aggregated permission list;
            // otherwise the helper's aggregated list is used.
            List<GroupPermission> permissions = (!ArcEnabled || this.IsWorkspaceLazyLoaded) ? workspaceHelper.GetNonAggregatedGroupPermissions(contentObjects) : workspaceHelper.GetGroupPermissions(contentObjects);
            // The groups staged by SetStagingPermissions that hold no permission yet are listed
            // with their staged default (no right).
            permissions.AddRange(stagingGroupPermissionList.Where(staged => !workspaceHelper.IsWSGrpPermPresentInGrpPermList(staged, permissions.ToArray())));
            return permissions.ToArray();
        }

        /// <summary>
        /// Sets group permissions(both for folder and docs).
        /// Used when apply button is pressed on permission tab.
        /// Branch logic added to maintain the arc and non-arc behavior
        /// </summary>
        /// <param name="contentObject">content objs whose permission to be changed.</param>
        /// <param name="groupPermission">group permission object to be set.</param>
        /// <returns>success/false</returns>
        public WSBResponse SetContentGroupPermission(IBusinessObject[] contentObjects, IGroupPermission[] groupPermission)
        {
            // Starts as Success, so null or empty content leaves everything untouched and still
            // succeeds.
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            try
            {
                if (contentObjects != null && contentObjects.Length > 0)
                {
                    // Without Arc the permissions are set on every object in the flattened content
                    // list, descendants included; with Arc only the selected objects receive them.
                    if (!ArcEnabled)
                    {
                        IBusinessObject[] flatList = GetFlatContentList(contentObjects);
                        if (flatList != null && flatList.Length > 0)
                        {
                            foreach (IBusinessObject content in flatList)
                            {
                                (content as AbstractContent).SetGroupPermissions(groupPermission);
                            }
                        }
                    }
                    else if (ArcEnabled)
                    {
                        foreach (IBusinessObject currentContObj in contentObjects)
                        {
                            (currentContObj as AbstractContent).SetGroupPermissions(groupPermission);
                        }
                    }

                    // Clear the Staged Changes
                    RevertStagedPermissionsFromContent(contentObjects);
                }
            }
            catch (Exception exc)
            {
                ILCException.HandleException(exc);
                // Staged changes are cleared only when no exception occurred, since the revert
                // call sits inside the try after the apply loop.
                response.MainResponse = Response.Failure;
            }

            return response;
        }

        /// <summary>
        /// Method to Set content workspace user group permissions from folder/content context menu.
        /// </summary>
        /// <param name="contentObject">Selected content object, can be folder/document/subdocument/worksapce</param>
        /// <param name="workspaceGroup">workspace group object to be set.</param>
        /// <param name="permissionOptionType">permission option type corresponding to Workspace/Folder/Content permissions</param>
        /// <param name="optionValue">option value - can be true or false</param>
        /// <returns>success/false</returns>
        public Response SetContentGroupPermission(IBusinessObject contentObject, IWorkspaceUserGroup workspaceGroup,
                                PermissionOptionType permissionOptionType, bool optionValue)
        {
            // Applies one permission option to one group on the selected object; when the
            // workspace itself is selected, each top-level folder is changed instead, and the
            // object is then marked dirty without further propagation flags.
            Response response = Response.Success;

            try
            {
                // A null object or group changes nothing and still returns Success.
                if (contentObject != null && workspaceGroup != null)
                {
                    if (contentObject is IWorkspace)
                    {
                        if (this.TopLevelFolders != null && this.TopLevelFolders.Count > 0)
                        {
                            foreach (AbstractFolder currentFolder in this.TopLevelFolders)
                            {
                                this.workspaceHelper.SetContentGroupPermission(currentFolder, workspaceGroup, permissionOptionType, optionValue);
                            }
                        }
                    }
                    else if (contentObject is IContent)
                    {
                        this.workspaceHelper.SetContentGroupPermission(contentObject as AbstractContent, workspaceGroup, permissionOptionType, optionValue);
                    }
                    (contentObject as AbstractBusinessObject).MarkDirty(false);
                }
            }
            catch (Exception exc)
            {
                ILCException.HandleException(exc);
                response = Response.Failure;
            }

            return response;
        }

        /// <summary>
        /// This functions stages the passed group permission in the content object.
        /// If content objects contains the content objects passed in stage the passed group permissions
        /// </summary>
        /// <param name="contentObjects">List of content objects on which the group permissions need to be staged</param>
        /// <param name="groupPermissions">group Permission that need to be staged on the content objects</param>
        /// <param name="workspaceGroups">List of workspace groups to be applied on the content objects</param>
        /// <returns></returns>
        public Response AddStagedGroupPermissionToContent(IBusinessObject[] contentObjects,
                                    IGroupPermission[] groupPermissions, IWorkspaceUserGroup[] workspaceGroups)
        {
            // Builds the staged permission list from the permissions already shown plus a default
            // permission for each newly added group, then stages that whole list on every selected
            // content object.
            Response response = Response.Failure;

            try
            {
                // Null content or groups skip staging but still reach the Success assignment.
                if (contentObjects != null && workspaceGroups != null)
                {
                    List<IGroupPermission> dirtyPermissions = new List<IGroupPermission>();

                    #region Add the existing Group permissions

                    if (groupPermissions != null && groupPermissions.Length > 0)
                    {
                        dirtyPermissions.AddRange(groupPermissions);
                    }

                    #endregion Add the existing Group permissions

                    #region Add new workspace group permissions

                    foreach (IWorkspaceUserGroup workspaceGroup in workspaceGroups)
                    {
                        // Groups that already have an entry in groupPermissions are not
                        // duplicated; groupPermissions may be null here.
                        if (!workspaceHelper.IsWSGroupPresentInGroupPermissionList(workspaceGroup as WorkspaceUserGroup, groupPermissions))
                        {
                            GroupPermission newGroupPermission = new GroupPermission();

                            // Both new objects are registered under the workspace id and brought
                            // online before use.
                            newGroupPermission.Id = ObjectRegistry.getInstance().register(Id.WorkspaceId, newGroupPermission);
                            newGroupPermission.online();

                            //Set the Workspace Group in group permission
                            newGroupPermission.WorkspaceUserGroup = workspaceGroup;
                            //Create Workspace Permission for this user
                            Permission permission = new Permission();
                            permission.Id = ObjectRegistry.getInstance().register(Id.WorkspaceId, permission);
                            permission.online();
                            // New groups default to see Full, control None and no protection, with
                            // create, create-folder and folder custom-field updates off, and
                            // inheritance off.
                            permission.IsSeeAllowed = PermissionApplied.Full;
                            permission.IsControlAllowed = PermissionApplied.None;
                            permission.ProtectionType = ProtectionType.Do_Not_Protect;
                            newGroupPermission.OverridePermission = PermissionApplied.None;
                            newGroupPermission.IsInherited = PermissionApplied.None;
                            newGroupPermission.SetCreate(false);
                            newGroupPermission.SetCreateFolder(false);
                            newGroupPermission.SetUpdateFolderCF(false);

                            // With folder permissioning on, the new permission overrides instead
                            // of leaving override at None.
                            if (this.WorkspaceSettings.FolderPermissioningEnabled)
                                newGroupPermission.OverridePermission = PermissionApplied.Full;

                            newGroupPermission.Permission = permission;

                            dirtyPermissions.Add(newGroupPermission);
                        }
                    }

                    #endregion Add new workspace group permissions

                    // Every content object gets the same combined array, so the staged state of
                    // each replaces rather than merges with what it had.
                    if (dirtyPermissions.Count > 0)
                    {
                        IGroupPermission[] newGroupPermissions = dirtyPermissions.ToArray();
                        foreach (IBusinessObject contentObject in contentObjects)
                        {
                            if (contentObject is AbstractContent)
                            {
                                (contentObject as AbstractContent).SetStagedGroupPermissions(newGroupPermissions);
                            }
                        }
                    }
                }

                response = Response.Success;
            }
            catch (Exception exc)
            {
                ILCException.HandleException(exc);
                response = Response.Failure;
            }

            return response;
        }

        /// <summary>
        /// This functions stages the passed group permission removed from the list of content objects.
        /// </summary>
        /// <param name="contentObjects">List of content objects on which the group permissions need to be staged</param>
        /// <param name="permissionsToBeRemoved">group Permission that are marked to be removed</param>
        /// <param name="groupPermissions">list of all group permissions</param>
        /// <returns></returns>
        public Response RemoveStagedGroupPermissionFromContent(IBusinessObject[] contentObjects,
                            IGroupPermission[] permissionsToBeRemoved, IGroupPermission[] groupPermissions)
        {
            // Stages on each selected content object every permission in groupPermissions except
            // those marked for removal.
            Response response = Response.Failure;

            try
            {
                List<IGroupPermission> groupPermissionsNeeded = new List<IGroupPermission>();

                // If any of the three inputs is null or empty nothing is staged, yet Success is
                // returned.
                if (contentObjects != null && contentObjects.Length > 0 && permissionsToBeRemoved != null
                    && permissionsToBeRemoved.Length > 0 && groupPermissions != null && groupPermissions.Length > 0)
                {
                    #region Check if we can delete the group workspaces

                    // With folder permissioning on, removing an inherited permission throws, which
                    // the catch reports as Failure before anything is staged.
                    if (workspaceSettings.FolderPermissioningEnabled)
                    {
                        foreach (IGroupPermission groupPermRemoved in permissionsToBeRemoved)
                        {
                            if (groupPermRemoved.IsInherited == PermissionApplied.Full)
                                throw new ContentPermissioningException(ILResources.GetString("FolderPermissions_CannotDelete"));
                        }
                    }

                    #endregion Check if we can delete the group workspaces

                    #region Copy over all the permissions we need to set

                    // Matching against the removal list goes through the helper rather than
                    // reference equality.
                    foreach (IGroupPermission permission in groupPermissions)
                    {
                        if (!workspaceHelper.IsWSGrpPermPresentInGrpPermList(permission, permissionsToBeRemoved))
                        {
                            groupPermissionsNeeded.Add(permission);
                        }
                    }

                    #endregion Copy over all the permissions we need to set

                    IGroupPermission[] newGroupPermissions = groupPermissionsNeeded.ToArray();

                    foreach (IBusinessObject contentObject in contentObjects)
                    {
                        if (contentObject is AbstractContent)
                        {
                            (contentObject as AbstractContent).SetStagedGroupPermissions(newGroupPermissions);
                        }
                    }
                }

                response = Response.Success;
            }
            catch (Exception exc)
            {
                ILCException.HandleException(exc);
                response = Response.Failure;
            }

            return response;
        }

        /// <summary>
        /// This function reverts the staged permissions for the picked content objects.
        /// </summary>
        /// <param name="contentObjects">List of selected content objects</param>
        /// <returns>success/failure</returns>
        public Response RevertStagedPermissionsFromContent(IBusinessObject[] contentObjects)
        {
            #region Clear the staged permissions list

            // contentObjects is not read; only the workspace-level staging list and the staging
            // flag are reset, and content objects keep their own staged permissions.
            if (stagingGroupPermissionList != null && stagingGroupPermissionList.Count > 0)
            {
                stagingGroupPermissionList.Clear();
            }

            #endregion Clear the staged permissions list

            this.IsStagingPermission = false;

            return Response.Success;
        }

        /// <summary>
        /// overloaded staged permission revert function that revers staged permissions from
        /// top level folder recursively down to all the content
        /// </summary>
        /// <returns></returns>
        public Response RevertStagedPermissionsFromContent()
        {
            // Walks from the top-level folders down and, on each content object reached, reverts
            // staged permissions and resets its group permission map to empty.
            Response response = Response.Failure;

            try
            {
                List<IBusinessObject> objectList = new List<IBusinessObject>();

                // TopLevelFolders must not be null; otherwise the exception is caught and Failure
                // returned.
                foreach (AbstractFolder folder in TopLevelFolders)
                {
                    objectList.Add(folder);
                }

                IBusinessObject[] objList = GetFlatContentList(objectList.ToArray());

                if (objList != null && objList.Length > 0)
                {
                    foreach (IBusinessObject obj in objList)
                    {
                        if (obj is AbstractContent)
                        {
                            (obj as AbstractContent).RevertStagedGroupPermissions();
                            (obj as AbstractContent).wsGroupPermissionList = new Dictionary<IWorkspaceUserGroup, GroupPermissionSet>();
                        }
                    }
                }

                // A second pass repeats the revert and reset on every entry GetFlatFolderList
                // returns for each top-level folder, so content reached by either walk is covered.
                foreach (IBusinessObject obj in objectList)
                {
                    if (obj is AbstractFolder)
                    {
                        //This may cost performance

                        List<AbstractContent> folderFlatList = new List<AbstractContent>();

                        this.GetFlatFolderList(ref folderFlatList, obj as AbstractFolder);

                        if (folderFlatList != null && folderFlatList.Count > 0)
                        {
                            foreach (AbstractContent content in folderFlatList)
                            {
                                content.RevertStagedGroupPermissions();
                                content.wsGroupPermissionList = new Dictionary<IWorkspaceUserGroup, GroupPermissionSet>();
                            }
                        }
                    }
                }

                // The staging flag is cleared only after both passes succeed.
                this.IsStagingPermission = false;

                response = Response.Success;
            }
            catch (Exception exc)
            {
                ILCException.HandleException(exc);
                response = Response.Failure;
            }

            return response;
        }

        /// <summary>
        /// method to check if any of the newly created content is not permissioned.
        /// </summary>
        /// <returns>status</returns>
        public bool IsAnyNewlyCreatedContentPermissioned()
        {
            // Returns true when there is no new content or when at least one new object has a
            // group permission; example: three new documents with one permissioned gives true,
            // none permissioned gives false.
            bool isPermissioned = true;

            try
            {
                IBusinessObject[] contentObjects = GetNewlyCreatedContentList();

                if (contentObjects != null && contentObjects.Length > 0)
                {
                    //sets to false if no content or a document / subdoc is found.
                    isPermissioned = false;
                    foreach (IBusinessObject currentObj in contentObjects)
                    {
                        // A new object that is not AbstractContent throws here; the catch then
                        // leaves isPermissioned at false.
                        IGroupPermission[] permissions = (currentObj as AbstractContent).GetGroupPermissions();
                        if (permissions != null && permissions.Length > 0)
                        {
                            isPermissioned = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                ILCException.HandleException(exc);
            }

            return isPermissioned;
        }

        /// <summary>
        /// Returns conflicting permission type for Content.
        /// </summary>
        /// <param name="contentObjects">List of selected content objects</param>
        /// <returns>IsConflictingPermissionsForContent</returns>
        public bool IsConflictingPermissionsForContent(IBusinessObject[] contentObjects)
        {
            // Delegates the conflict check for the selection to the helper.
            return workspaceHelper.IsConflictingPermissionForContent(contentObjects);
        }

        /// <summary>
        /// Returns all permissioned groups for the active (not marked for removal) users.
        /// Does not contain all groups since some groups may not have been permissioned
        /// or may be empty. This method should populate the grid - not necessarily matching
        /// the number of Groups available in the workspace
        /// </summary>
        /// 
        /// <example>
        /// The UI is supposed to call this method to populate the initial grid of group-alert combination.
        /// The groups are always in alphabetical order
        /// default group - all selected
        /// added groups - all selected
        /// removed groups - all unselected - permissioning has been removed, but alert check can be based on earlier permissioning
        /// newly permissioned - all selected
        /// </example>
        /// <returns>a list of groups to show on the group-alert grid</returns>
        public IWorkspaceUserGroup[] GetAllPermissionedGroups()
        {
            // Limited publishers get their list from the synchronization manager, which receives
            // the groups stored by SetGroupsToSendAlert; other users get it from the helper.
            List<WorkspaceUserGroup> permissionedGroupList = null;

            // if User is limited publisher then GetContentPermissionedGroups will be called on other client
            // else permissionedGroupList will be created from cms state received from server
            if (this.IsUserLimitedPublisher())
            {
                permissionedGroupList = SynchronizationManager.Instance.GetContentPermissionedGroups(this, groupsToSendAlert);
            }
            else
            {
                permissionedGroupList = workspaceHelper.GetAllPermissionedGroups();
            }

            //4374 - Set groups sorted by group type
            if (permissionedGroupList != null
                && permissionedGroupList.Count > 0)
            {
                // The list is sorted in place by group type before copying; a null or empty list
                // yields null, not an empty array.
                permissionedGroupList.Sort(new SortWSGroupByType());
                return permissionedGroupList.ToArray();
            }

            return null;
        }

        /// <summary>        
        /// 4000D - each removal/add/new/default has to have groups always sorted in the same order
        ///         the UI does not do any re-sorting
        /// </summary>
        /// <param name="selectedGroups"></param>
        /// <returns></returns>
        public Response SetGroupsToSendAlert(IBusinessObject[] selectedGroups)
        {
            // Each call replaces the stored alert groups; items that are not WorkspaceUserGroup
            // are dropped, and null input leaves an empty list with Success.
            Response response = Response.Failure;
            try
            {
                groupsToSendAlert = new List<WorkspaceUserGroup>();

                if (selectedGroups != null && selectedGroups.Length > 0)
                {
                    foreach (IBusinessObject obj in selectedGroups)
                    {
                        if (obj is WorkspaceUserGroup)
                            groupsToSendAlert.Add(obj as WorkspaceUserGroup);
                    }
                }

                response = Response.Success;
            }
            catch (Exception exc)
            {
                ILCException.HandleException(exc);
            }

            return response;
        }

        #endregion IPermissionedGroupContainer Members

        #endregion Implemented Methods
    }
}
