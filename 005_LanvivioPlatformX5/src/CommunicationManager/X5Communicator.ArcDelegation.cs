/*
 * Implements the ICommunicator operations of the 5.x communicator, mostly by handing them to
 * another communicator. GetArcCommunicator fetches that communicator through GetDummyArcWorkspace
 * on every call. Each forwarding method passes its arguments through unchanged, returns the result
 * as is, and lets exceptions propagate; no state is kept here. GetWorkspaceContentPermissions
 * instead builds a FiveXCommunicator from the session of the current context, reads publication
 * permissions and writes them onto the workspace's publications. UpdateWorkspaceSettingsData for a
 * single workspace goes to UpdateWorkspaceSettings in another part of this class.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.X5.ObjectImpl;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    /// <summary>
    /// Operations of the Arc workspaces. Those that work on the user, the session or account-wide
    /// data go to the communicator of the Arc workspaces, as the user profile and the flags do at
    /// sign-in. Those that work on a workspace or on its contents use the 5.x services where they
    /// have the operation; the others are not implemented for 5.x workspaces.
    /// </summary>
    public partial class X5Communicator : ICommunicator
    {
        /// <summary>
        /// Nothing is cached in a field, so every forwarding call repeats this lookup. Whether it
        /// yields the same communicator each time depends on GetDummyArcWorkspace.
        /// </summary>
        private ICommunicator GetArcCommunicator()
        {
            return GetDummyArcWorkspace().getCommunicator();
        }

        /// <summary>
        /// Only the workspace id string is passed on, so no 5.x workspace object needs to be loaded
        /// to get these statistics.
        /// </summary>
        public Lanvivio.Common.BusinessObject.Workspace.ExchangeStatisticsDetails GetExchangeStatistics(string workspaceId)
        {
            return GetArcCommunicator().GetExchangeStatistics(workspaceId);
        }

        public Lanvivio.Platform.ServerReport GetFolderChildrens(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace, long p_folderID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ObjectImpl.BusinessProcesses.BusinessProcess> GetBusinessProcesses(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public Lanvivio.Platform.ObjectImpl.AbstractFolder[] GetFolderDetails(Lanvivio.Platform.ObjectImpl.AbstractFolder absfolder)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// The workspace list comes entirely from the Arc communicator. Nothing here filters it or
        /// adds 5.x workspaces to it.
        /// </summary>
        public Lanvivio.Platform.ObjectImpl.AbstractWorkspace[] GetSearchExchanges()
        {
            return GetArcCommunicator().GetSearchExchanges();
        }

        public void SetWorkingSetChildrens(Lanvivio.Common.BusinessObject.Interface.IWorkspace[] workspaces, Lanvivio.Platform.ObjectImpl.WorkingSet.AbstractWorkingSet workingSet)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// The token pair comes back exactly as the Arc communicator built it. Any session fields
        /// it refreshes belong to that communicator, not to this class.
        /// </summary>
        public System.Tuple<string, string> RefreshIAMAccessToken()
        {
            return GetArcCommunicator().RefreshIAMAccessToken();
        }

        /// <summary>
        /// Both sign-out calls return the Arc communicator's flag unchanged. This class has no
        /// session state of its own to clear afterwards.
        /// </summary>
        public bool logout()
        {
            return GetArcCommunicator().logout();
        }

        public bool iamLogout()
        {
            return GetArcCommunicator().iamLogout();
        }

        /// <summary>
        /// The e-mail address goes through unchanged, both for finding the identity provider and
        /// for starting the first IAM authentication step below.
        /// </summary>
        public string RetrieveSSOPartnerIdpId(string emailAddress)
        {
            return GetArcCommunicator().RetrieveSSOPartnerIdpId(emailAddress);
        }

        public string DoInitialIAMAuthentication(string emailAddress)
        {
            return GetArcCommunicator().DoInitialIAMAuthentication(emailAddress);
        }

        /// <summary>
        /// This overload takes client credentials and returns a pair. The overload further down
        /// takes user name, password and device token and returns a triple.
        /// </summary>
        public System.Tuple<string, string> DoIAMAuthentication(string clientId, string clientSecret)
        {
            return GetArcCommunicator().DoIAMAuthentication(clientId, clientSecret);
        }

        public bool IAMLoginPreCheck(string emailAddress)
        {
            return GetArcCommunicator().IAMLoginPreCheck(emailAddress);
        }

        /// <summary>
        /// The third item of the result is a list of lists of string pairs, passed back unread.
        /// Callers must interpret it in the Arc communicator's terms.
        /// </summary>
        public System.Tuple<string, string, System.Collections.Generic.List<System.Collections.Generic.List<System.Tuple<string, string>>>> DoIAMAuthentication(string username, string password, string deviceToken)
        {
            return GetArcCommunicator().DoIAMAuthentication(username, password, deviceToken);
        }

        /// <summary>
        /// The challenge and its verification both carry the same mfaIdentifier and jwt. A caller
        /// is expected to pass the values from the challenge step into the verify step.
        /// </summary>
        public System.Tuple<string, System.Collections.Generic.List<System.Tuple<string, string>>> DoIAM_MFAChallenge(string mfaIdentifier, string jwt)
        {
            return GetArcCommunicator().DoIAM_MFAChallenge(mfaIdentifier, jwt);
        }

        public System.Tuple<string, string> DoIAM_MFAChallengeVerify(string mfaIdentifier, string verificationCode, string jwt)
        {
            return GetArcCommunicator().DoIAM_MFAChallengeVerify(mfaIdentifier, verificationCode, jwt);
        }

        /// <summary>
        /// The provider id and the cookie value are forwarded unchanged. The pair returned is not
        /// inspected here.
        /// </summary>
        public System.Tuple<string, string> DoIAMProviderCallback(string providerId, string ilAuthCookie)
        {
            return GetArcCommunicator().DoIAMProviderCallback(providerId, ilAuthCookie);
        }

        /// <summary>
        /// The availability answer is taken from the Arc communicator on every call and is not
        /// remembered.
        /// </summary>
        public bool IsNewIAMAuthServiceAvailable()
        {
            return GetArcCommunicator().IsNewIAMAuthServiceAvailable();
        }

        /// <summary>
        /// The call returns nothing here, so any refreshed timeout is read afterwards through
        /// GetIAMSessionTimeout.
        /// </summary>
        public void RefreshIAMSession()
        {
            GetArcCommunicator().RefreshIAMSession();
        }

        public int GetIAMSessionTimeout()
        {
            return GetArcCommunicator().GetIAMSessionTimeout();
        }

        public Lanvivio.Platform.ServerReport RetrieveDocumentsByBatchId(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace, string batchId)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ServerReport> UpdateFolderPermissions(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncUpdateFolderPermissionCommand> syncFolderPermCmds)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ServerReport> UpdateDocumentPermissions(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncUpdateDocumentPermissionCommand> syncDocPermCmds)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public Lanvivio.Platform.ServerReport UpdateDocumentPermissions(Lanvivio.Platform.ObjectImpl.AbstractDocument documentObject)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ServerReport> BulkFolderCreation(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCreateFolderCommand> syncFolderCmds)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ServerReport> CopyDocument(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCopyDocumentCommand> syncDocumentCmds)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ServerReport> UpdateTrancheGroupRelationship(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncUpdateTrancheGroupRelationshipCommand> syncTrancheGroupCmds)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void GetTrancheGroupRelationship(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace, string processName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ObjectImpl.AmendmentVoting.VoteCommitment> GetVoteCommitments(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace, string processName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void UpdateWorkspaceSettingsData(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncUpdateWorkspaceSettingsDataCommand> syncUpdateWSSettingsDataCommands)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void UpdateWorkspaceSettingsData(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            // The 5.x workspace settings are saved through the workspace settings service.
            UpdateWorkspaceSettings(workspace);
        }

        public void UpdateSortOrder(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncUpdateSortOrderCommand> syncUpdateSortOrderCommands)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// The note is fetched by the two id strings alone. The workspace does not need to be open
        /// in this communicator.
        /// </summary>
        public string GetDocumentNote(string workspaceId, string documentId)
        {
            return GetArcCommunicator().GetDocumentNote(workspaceId, documentId);
        }

        public void PopulateDocumentNotes(System.Collections.Generic.List<Lanvivio.Platform.ObjectImpl.AbstractDocument> documents)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public System.Collections.Generic.List<Lanvivio.Common.BusinessObject.DocumentAccessReportRawEntry> GetDocumentAccessReport(Lanvivio.Platform.ObjectImpl.AbstractDocument document)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// The batch id and workspace id are forwarded in the same order they arrive.
        /// </summary>
        public System.Collections.Generic.List<string> GetBatchDetails(string batchId, string workspaceId)
        {
            return GetArcCommunicator().GetBatchDetails(batchId, workspaceId);
        }

        public Lanvivio.Common.BusinessObject.Interface.IDocument[] GetCrossWorkspaceBatchDetails(string batchId, Lanvivio.Platform.ObjectImpl.AbstractWorkspace[] workspaceList)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// The user list is passed as given, with no removal of duplicates or empty entries here.
        /// The boolean result is the Arc communicator's.
        /// </summary>
        public bool SendWelcomeAlert(string workspaceId, System.Collections.Generic.List<string> userList)
        {
            return GetArcCommunicator().SendWelcomeAlert(workspaceId, userList);
        }

        public Lanvivio.Platform.Alert.DocumentAlertText GetDocumentAlertText(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace, Lanvivio.Common.DocumentAlertType documentAlertType)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// The parameter keeps its spelling, worksapceId, and is forwarded with the id list to get
        /// one status array.
        /// </summary>
        public Lanvivio.Platform.Alert.DocumentAlertStatus[] GetDocumentAlertStatus(string worksapceId, System.Collections.Generic.List<string> documentIds)
        {
            return GetArcCommunicator().GetDocumentAlertStatus(worksapceId, documentIds);
        }

        /// <summary>
        /// The profile data belongs to the signed-in user and is not tied to any 5.x workspace.
        /// </summary>
        public Lanvivio.Common.BusinessObject.MyBasicUserProfileData GetMyBasicUserProfileData()
        {
            return GetArcCommunicator().GetMyBasicUserProfileData();
        }

        /// <summary>
        /// Both overloads forward. This one takes no argument and returns a string; the next
        /// exchanges a temporary token for a Sessions object.
        /// </summary>
        public string GetSessionToken()
        {
            return GetArcCommunicator().GetSessionToken();
        }

        public Lanvivio.Common.BusinessObject.Sessions GetSessionToken(string tempSessionToken)
        {
            return GetArcCommunicator().GetSessionToken(tempSessionToken);
        }

        /// <summary>
        /// This is the plain session timeout; the IAM session timeout is read separately through
        /// GetIAMSessionTimeout.
        /// </summary>
        public int GetSessionTimeout()
        {
            return GetArcCommunicator().GetSessionTimeout();
        }

        public string GetTempSessionToken()
        {
            return GetArcCommunicator().GetTempSessionToken();
        }

        /// <summary>
        /// Nothing is returned. Whatever the flags set is kept by the Arc communicator or the
        /// objects it updates, not by this class.
        /// </summary>
        public void GetFlags()
        {
            GetArcCommunicator().GetFlags();
        }

        /// <summary>
        /// The credential object is forwarded as is to obtain the SSO token string.
        /// </summary>
        public string GetSSOOpenToken(Lanvivio.Common.BusinessObject.Credential credential)
        {
            return GetArcCommunicator().GetSSOOpenToken(credential);
        }

        /// <summary>
        /// The file type filter string is forwarded unparsed. An item comes back from the Arc
        /// side's conversion queue.
        /// </summary>
        public Lanvivio.Common.BusinessObject.ContentRetrievalItem GetNextFileForPDFConversion(string fileTypesToProcess)
        {
            return GetArcCommunicator().GetNextFileForPDFConversion(fileTypesToProcess);
        }

        public bool WriteConvertedPDFFileToServer(Lanvivio.Common.BusinessObject.ContentWriterItem contentWriterItem)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ObjectImpl.CustomField> GetCustomFieldDefinitions(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// The user object is handed over for the Arc communicator to fill. Nothing is returned, so
        /// callers read the updated user afterwards.
        /// </summary>
        public void SetUserProfileData(Lanvivio.Platform.ObjectImpl.User user)
        {
            GetArcCommunicator().SetUserProfileData(user);
        }

        /// <summary>
        /// All five values, including the one-time password and the challenge answer, go through
        /// untouched. The outcome shows only in the state the Arc communicator changes.
        /// </summary>
        public void GetWorkspaceEntry(string workspaceId, Lanvivio.Platform.ObjectImpl.User user, string oneTimePassword, string challengeAnswer, string deliveryMethodValue)
        {
            GetArcCommunicator().GetWorkspaceEntry(workspaceId, user, oneTimePassword, challengeAnswer, deliveryMethodValue);
        }

        public int GetCGLPMConfigValues()
        {
            return GetArcCommunicator().GetCGLPMConfigValues();
        }

        /// <summary>
        /// Reads the group permissions of every publication of the workspace from the 5.x
        /// permission service, in the terms SetPermissionToPublication writes them: 1 is view,
        /// 2 is control, and a DRM value of 2 protects. Groups without view are left out.
        /// </summary>
        public Lanvivio.Platform.ServerReport GetWorkspaceContentPermissions(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            // An empty report is always returned. Problems are not recorded in it, so callers
            // cannot tell success from a swallowed failure through this value.
            Lanvivio.Platform.ServerReport result = new Lanvivio.Platform.ServerReport();
            try
            {
                Context context = Context.currentContext;
                // The session ids and connectSid come from the client session. The auth token
                // prefers the IAM access token and falls back to the IAM token when the access
                // token is null or empty.
                FiveXCommunicator impl = new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext() { globalSessionID = context.ClientSession.getGlobalSessionID(), sessionID = context.ClientSession.getSessionID(), authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(), connectSid = context.ClientSession.getConnectSid() });
                // The groups are read once and searched for every publication, so a publication's
                // permissions are always matched against the same group snapshot.
                IWorkspaceUserGroup[] groups = workspace.GetWorkspaceGroups(true, false);
                // Only values of the workspace's server object list are visited. Publications not
                // yet in that list keep whatever permission lists they already had.
                foreach (IBusinessObject bo in workspace.ServerObjectList.Values)
                {
                    X5Publication publication = bo as X5Publication;
                    // Folders, documents and other non-publication objects are skipped and keep
                    // their permission lists untouched.
                    if (publication == null)
                    {
                        continue;
                    }
                    List<GroupPermission> groupPermissions = new List<GroupPermission>();
                    // One permission service call per publication, keyed by the workspace ILuri
                    // and the publication's CurrentID.
                    PlatformX5WebProxies.PermissionService.apiPermissionData[] permissions = impl.getPermission(workspace.ILuri, publication.CurrentID);
                    // With no permissions or no groups, the loop is skipped but the empty list is
                    // still assigned below. The publication's earlier permissions are then
                    // replaced by an empty list.
                    if (permissions != null && groups != null)
                    {
                        foreach (PlatformX5WebProxies.PermissionService.apiPermissionData permission in permissions)
                        {
                            // Array.Find returns the first group whose CurrentID equals the
                            // grantee URI. Grants to anyone not among the workspace groups are
                            // dropped.
                            IWorkspaceUserGroup group = Array.Find(groups, wsGroup => wsGroup.CurrentID == permission.granteeURI);
                            // A permissions value of zero or below is dropped, so a group appears
                            // only when it has at least some grant.
                            if (group != null && permission.permissions > 0)
                            {
                                // For example, permissions equal to PERMISSION_CONTROL with
                                // DRMPermissions 2 give Protect, Full, Full. A view-only grant
                                // with DRMPermissions 1 gives Do_Not_Protect, Full, None, because
                                // only exactly 2 protects.
                                GroupPermission groupPerm = GroupPermissionGenerator.Instance.GenerateGroupPermission(
                                                                workspace,
                                                                group,
                                                                permission.DRMPermissions == 2 ? ProtectionType.Protect : ProtectionType.Do_Not_Protect,
                                                                PermissionApplied.Full,
                                                                permission.permissions == PERMISSION_CONTROL ? PermissionApplied.Full : PermissionApplied.None,
                                                                PermissionApplied.None,
                                                                PermissionApplied.None,
                                                                PermissionApplied.None);
                                // A null from the generator is skipped, so that group simply does
                                // not appear for the publication.
                                if (groupPerm != null)
                                {
                                    groupPermissions.Add(groupPerm);
                                }
                            }
                        }
                    }
                    // The list is assigned even when empty. After this call, the publication
                    // reflects only what the permission service returned.
                    publication.GroupPermissionList = groupPermissions;
                    // A new list holding the same GroupPermission objects is stored. Adding to or
                    // removing from GroupPermissionList later leaves OriginalPermissionList as
                    // read, but changes to a shared entry show in both.
                    publication.OriginalPermissionList = new List<GroupPermission>(groupPermissions);
                }
            }
            catch (Exception ex)
            {
                // The exception is handled and not rethrown. Publications processed before the
                // failure keep their new lists; later ones keep their previous ones.
                ILCException.HandleException(ex);
            }
            return result;
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ObjectImpl.WorkspaceUserGroup> GetPermissionedContentGroups(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace, System.Collections.Generic.List<Lanvivio.Platform.ObjectImpl.AbstractFolder> folderList, System.Collections.Generic.List<Lanvivio.Platform.ObjectImpl.WorkspaceUserGroup> existingGroups)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void UpdateExchangeCustomFieldsValue(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncUpdateWorkspaceCustomFieldsValueCommand> updateWSCFValueCommands)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void CopyCustomFieldDefinition(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCopyCustomFieldDefinitionCommand> syncCopyCFCommands)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void CopyWorkspaceSettings(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCopyWorkspaceSettingsDataCommand> syncCopyWSSettingsCommands)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void CopySplashSettings(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCopySplashSettingsCommand> syncCopySplashSettingsCommands)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void CopyFooterSettings(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCopyFooterSettingsCommand> syncCopyFooterSettingsCommands)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void CopyQnACategories(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCopyQnACategoriesCommand> syncCopyQnACategoriesCommands)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void CopyCaseProcesses(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCopyCaseProcessesCommand> syncCopyCaseProcessCommands)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void CopyBPMProcesses(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCopyBPMProcessesCommand> syncCopyBPMProcessCommands)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ServerReport> CopyBusinessProcesses(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCopyBusinessProcessCommand> syncCopyBPCmdList)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void GetWorkspaceGroupMemberRoles(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void CopyWorkspaceGroupUserRole(Lanvivio.Platform.ObjectImpl.AbstractWorkspace cloneExchange, Lanvivio.Platform.ObjectImpl.AbstractWorkspace sourceExchange)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ObjectImpl.Tags.TagDefinition> GetTagDefinitions(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void GetLoginUserRole(Lanvivio.Platform.ObjectImpl.AbstractWorkspace arcWorkspace, string userId)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ObjectImpl.NamingConvention> GetWorkspaceNamingRules(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void CopyNamingRules(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCopyNamingRuleCommand> commands)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public Lanvivio.Common.BusinessObject.ContentDeclarationDetails GetContentDeclaration(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void UpdateContentDeclaration(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace, Lanvivio.Common.UserPvPDeclaration userPvPDeclaration)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ObjectImpl.GroupPermission> GetGroupPermissionsOnFolder(Lanvivio.Platform.ObjectImpl.AbstractFolder folderObject)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ObjectImpl.AbstractFolder> LazyLoadGetTopLevelFolders(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public Lanvivio.Common.BusinessObject.EnterWorkspaceFlags EnterWorkspace(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public Lanvivio.Common.BusinessObject.SplashDataDetails GetSplashData(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void UpdateSplashData(Lanvivio.Common.BusinessObject.SplashDataDetails splashDatas, Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public Lanvivio.Common.BusinessObject.FooterTextData[] GetFooterTextData(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public Lanvivio.Common.BusinessObject.FooterImageData[] GetFooterImageData(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SynchronizeFooterTextData(Lanvivio.Common.BusinessObject.FooterTextData[] footerTextDatas, Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SynchronizeFooterImageData(Lanvivio.Common.BusinessObject.FooterImageData[] footerImageDatas, Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Nothing is returned. The user id ends up wherever the Arc communicator stores it.
        /// </summary>
        public void GetUserId()
        {
            GetArcCommunicator().GetUserId();
        }

        /// <summary>
        /// The user details are looked up by e-mail id only, not per workspace.
        /// </summary>
        public Lanvivio.Common.BusinessObject.PM.WorkspaceUserDetails GetUserData(string emailId)
        {
            return GetArcCommunicator().GetUserData(emailId);
        }

        /// <summary>
        /// The list of users is forwarded as is. The dictionary comes back with whatever keys the
        /// Arc communicator chooses.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> GetUsersEmailChangeHistory(System.Collections.Generic.List<string> userList)
        {
            return GetArcCommunicator().GetUsersEmailChangeHistory(userList);
        }

        /// <summary>
        /// The business group and courier account and policy calls below are account-wide, so none
        /// of them takes a workspace.
        /// </summary>
        public Lanvivio.Common.BusinessObject.Courier.BusinessGroup[] GetAllBusinessGroups()
        {
            return GetArcCommunicator().GetAllBusinessGroups();
        }

        public Lanvivio.Common.BusinessObject.Courier.CourierExchangeAccount ProcessCourierAccount(Lanvivio.Common.BusinessObject.Courier.CourierExchangeAccount account)
        {
            return GetArcCommunicator().ProcessCourierAccount(account);
        }

        public Lanvivio.Common.BusinessObject.Courier.CourierExchangeAccount[] GetCourierAccounts()
        {
            return GetArcCommunicator().GetCourierAccounts();
        }

        public Lanvivio.Common.BusinessObject.Courier.CourierPolicy[] GetCourierPolicy()
        {
            return GetArcCommunicator().GetCourierPolicy();
        }

        public System.Collections.Generic.Dictionary<string, string> GetResourceBundle(string bundleName, string locale)
        {
            return GetArcCommunicator().GetResourceBundle(bundleName, locale);
        }

        /// <summary>
        /// The deal group id and role strings are forwarded unvalidated.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, Lanvivio.Common.BusinessObject.DMS.DmsUser> GetDealGroupUsers(string dealGroupId, string role)
        {
            return GetArcCommunicator().GetDealGroupUsers(dealGroupId, role);
        }

        public Lanvivio.Common.WSBResponse UpdateDMSTransferStatus(Lanvivio.Common.BusinessObject.DMSTransferStatus dmsTransferStatus)
        {
            return GetArcCommunicator().UpdateDMSTransferStatus(dmsTransferStatus);
        }

        /// <summary>
        /// The user list goes out as given; the list returned is the Arc communicator's, not the
        /// argument.
        /// </summary>
        public System.Collections.Generic.List<Lanvivio.Common.BusinessObject.PM.WorkspaceUserDetails> CreateGudUsers(System.Collections.Generic.List<Lanvivio.Common.BusinessObject.PM.WorkspaceUserDetails> workspaceUserDetails)
        {
            return GetArcCommunicator().CreateGudUsers(workspaceUserDetails);
        }

        /// <summary>
        /// The deal group and CRM organization calls below all work on account-wide data and
        /// forward unchanged.
        /// </summary>
        public Lanvivio.Platform.ObjectImpl.DealGroup GetDealGroup()
        {
            return GetArcCommunicator().GetDealGroup();
        }

        public Lanvivio.Platform.ObjectImpl.CrmOrganization[] GetCrmOrganizations()
        {
            return GetArcCommunicator().GetCrmOrganizations();
        }

        /// <summary>
        /// The organization names go through as a list, and the array built from them is returned
        /// as is.
        /// </summary>
        public Lanvivio.Platform.ObjectImpl.CrmOrganization[] CreateCrmOrganizationsCache(System.Collections.Generic.List<string> crmOrganizationList)
        {
            return GetArcCommunicator().CreateCrmOrganizationsCache(crmOrganizationList);
        }

        public void CreateCrmOrganizations(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCreateCrmOrganizationCommand> syncCreateCrmOrganizationCmds)
        {
            GetArcCommunicator().CreateCrmOrganizations(syncCreateCrmOrganizationCmds);
        }

        public void UpdateCrmOrganizations(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncUpdateCrmOrganizationCommand> SyncUpdateCrmOrganizationCommands)
        {
            GetArcCommunicator().UpdateCrmOrganizations(SyncUpdateCrmOrganizationCommands);
        }

        /// <summary>
        /// The deal, tranche and commentary calls that follow all forward. The create, update and
        /// delete ones take lists of sync commands and return nothing.
        /// </summary>
        public Lanvivio.Platform.ObjectImpl.Deal[] GetDeals()
        {
            return GetArcCommunicator().GetDeals();
        }

        public Lanvivio.Platform.ObjectImpl.Deal GetDeal(string dealId)
        {
            return GetArcCommunicator().GetDeal(dealId);
        }

        public Lanvivio.Platform.ObjectImpl.TrancheDetail[] GetTrancheDetails(Lanvivio.Platform.ObjectImpl.Deal deal, bool includeInactive)
        {
            return GetArcCommunicator().GetTrancheDetails(deal, includeInactive);
        }

        public void CreateTrancheDetails(string dealId, System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCreateTrancheDetailCommand> syncCreateTrancheDetailCommands)
        {
            GetArcCommunicator().CreateTrancheDetails(dealId, syncCreateTrancheDetailCommands);
        }

        public void UpdateTrancheDetails(string dealId, System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncUpdateTrancheDetailCommand> syncUpdateTrancheDetailCommands)
        {
            GetArcCommunicator().UpdateTrancheDetails(dealId, syncUpdateTrancheDetailCommands);
        }

        public void CreateDeals(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCreateDealCommand> syncCreateDealCommands)
        {
            GetArcCommunicator().CreateDeals(syncCreateDealCommands);
        }

        public void UpdateDeal(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncUpdateDealCommand> SyncUpdateDealCommands)
        {
            GetArcCommunicator().UpdateDeal(SyncUpdateDealCommands);
        }

        /// <summary>
        /// The allocation is looked up from the deal and tranche objects, which are passed rather
        /// than their ids.
        /// </summary>
        public Lanvivio.Platform.ObjectImpl.TrancheAllocation GetTrancheAllocation(Lanvivio.Platform.ObjectImpl.Deal deal, Lanvivio.Platform.ObjectImpl.TrancheDetail tranche)
        {
            return GetArcCommunicator().GetTrancheAllocation(deal, tranche);
        }

        public void DeleteTrancheAllocations(string dealId, System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncDeleteTrancheAllocationsCommand> syncDeleteTrancheAllocationsCommands)
        {
            GetArcCommunicator().DeleteTrancheAllocations(dealId, syncDeleteTrancheAllocationsCommands);
        }

        public void CreateTrancheAllocations(string dealId, System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCreateTrancheAllocationCommand> syncCreateTrancheAllocationCmds)
        {
            GetArcCommunicator().CreateTrancheAllocations(dealId, syncCreateTrancheAllocationCmds);
        }

        public void UpdateTrancheAllocations(string dealId, System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncUpdateTrancheAllocationCommand> syncUpdateTrancheAllocationCmds)
        {
            GetArcCommunicator().UpdateTrancheAllocations(dealId, syncUpdateTrancheAllocationCmds);
        }

        public void CreateCommentary(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCreateCommentaryCommand> syncCreateCommentaryCommand)
        {
            GetArcCommunicator().CreateCommentary(syncCreateCommentaryCommand);
        }

        /// <summary>
        /// Contacts are fetched per organization object; creating and updating contacts takes
        /// command lists.
        /// </summary>
        public Lanvivio.Platform.ObjectImpl.CrmContact[] GetCrmContacts(Lanvivio.Platform.ObjectImpl.CrmOrganization crmOrganization)
        {
            return GetArcCommunicator().GetCrmContacts(crmOrganization);
        }

        public void CreateCrmContacts(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCreateCrmContactCommand> syncCreateCrmContactCmdList)
        {
            GetArcCommunicator().CreateCrmContacts(syncCreateCrmContactCmdList);
        }

        public void UpdateCrmContacts(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncUpdateCrmContactCommand> syncUpdateCrmContactCmdList)
        {
            GetArcCommunicator().UpdateCrmContacts(syncUpdateCrmContactCmdList);
        }

        /// <summary>
        /// The working group calls below all take the deal object first and forward it with their
        /// command list.
        /// </summary>
        public Lanvivio.Common.BusinessObject.DMSWorkingGroupMember[] GetWorkingGroupMembers(Lanvivio.Platform.ObjectImpl.Deal deal)
        {
            return GetArcCommunicator().GetWorkingGroupMembers(deal);
        }

        public void CreateWorkingGroupMembers(Lanvivio.Platform.ObjectImpl.Deal deal, System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCreateWorkingGroupMemberCommand> syncCreateWorkingGroupMemberCommands)
        {
            GetArcCommunicator().CreateWorkingGroupMembers(deal, syncCreateWorkingGroupMemberCommands);
        }

        public void UpdateWorkingGroupMembers(Lanvivio.Platform.ObjectImpl.Deal deal, System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncUpdateWorkingGroupMemberCommand> syncUpdateWorkingGroupMemberCommands)
        {
            GetArcCommunicator().UpdateWorkingGroupMembers(deal, syncUpdateWorkingGroupMemberCommands);
        }

        public void DeleteWorkingGroupMembers(Lanvivio.Platform.ObjectImpl.Deal deal, System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncDeleteWorkingGroupMemberCommand> syncDeleteWorkingGroupMemberCommands)
        {
            GetArcCommunicator().DeleteWorkingGroupMembers(deal, syncDeleteWorkingGroupMemberCommands);
        }

        /// <summary>
        /// Investor contacts are looked up per tranche allocation and investor name; create and
        /// delete reuse the same allocation.
        /// </summary>
        public Lanvivio.Common.BusinessObject.DMSInvestorContact[] GetInvestorContacts(Lanvivio.Platform.ObjectImpl.TrancheAllocation trancheAllocation, string investorName)
        {
            return GetArcCommunicator().GetInvestorContacts(trancheAllocation, investorName);
        }

        public void CreateInvestorContacts(Lanvivio.Platform.ObjectImpl.TrancheAllocation trancheAllocation, System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCreateInvestorContactCommand> syncCreateInvestorContactCommands)
        {
            GetArcCommunicator().CreateInvestorContacts(trancheAllocation, syncCreateInvestorContactCommands);
        }

        public void DeleteInvestorContacts(Lanvivio.Platform.ObjectImpl.TrancheAllocation trancheAllocation, System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncDeleteInvestorContactCommand> syncDeleteInvestorContactCommands)
        {
            GetArcCommunicator().DeleteInvestorContacts(trancheAllocation, syncDeleteInvestorContactCommands);
        }

        /// <summary>
        /// The proxy object is forwarded with the URL, so the ping's route is set by the caller.
        /// </summary>
        public bool PingURL(string urlToPing, System.Net.WebProxy webProxy)
        {
            return GetArcCommunicator().PingURL(urlToPing, webProxy);
        }

        /// <summary>
        /// The boolean returned is the Arc communicator's.
        /// </summary>
        public bool ReportDownloadDomainPingFailure()
        {
            return GetArcCommunicator().ReportDownloadDomainPingFailure();
        }

        /// <summary>
        /// Only the setting category is passed, and the answer comes back as a boolean.
        /// </summary>
        public bool GetSystemSetting(string settingCategory)
        {
            return GetArcCommunicator().GetSystemSetting(settingCategory);
        }

        /// <summary>
        /// Unlike GetDeal above, this looks the deal up through GetDealFromId, though both forward
        /// a single id string.
        /// </summary>
        public Lanvivio.Platform.ObjectImpl.Deal GetDealFromId(string dealId)
        {
            return GetArcCommunicator().GetDealFromId(dealId);
        }

        public string GetBatchId(string workspaceId, System.Collections.Generic.IList<Lanvivio.Common.BusinessObject.Interface.IBusinessObject> selectedObjects)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public System.Collections.Generic.List<Lanvivio.Common.BusinessObject.DocumentInfo> GetDocumentListForDownLoad(Lanvivio.Common.BusinessObject.DocumentParameter documentParameterList)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// A null result passes through unchanged, since the return type allows it.
        /// </summary>
        public System.DateTime? GetLastPasswordResetDateTime(string userId)
        {
            return GetArcCommunicator().GetLastPasswordResetDateTime(userId);
        }

        /// <summary>
        /// The kind of client this communicator works for.
        /// </summary>
        public Lanvivio.Common.Utilities.ClientType ClientType { get; set; }

        /// <summary>
        /// The id list comes from the Arc communicator and is not filtered or extended here.
        /// </summary>
        public string[] GetAllWorkspaceIDs()
        {
            return GetArcCommunicator().GetAllWorkspaceIDs();
        }

        public bool DownloadSingleDocument(Lanvivio.Common.BusinessObject.Interface.IDownloadDocumentResponse downloadDocumentResponse, string folderPath, Lanvivio.Platform.Context context)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
