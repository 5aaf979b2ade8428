using System;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    /// <summary>
    /// Operations that the 5.x services do not have. Those that work on the user, the session or
    /// account-wide data go to the communicator of the Arc workspaces, as the user profile and the
    /// flags do at sign-in. Those that work on a workspace or on its contents are not offered for
    /// 5.x workspaces.
    /// </summary>
    public partial class X5Communicator : ICommunicator
    {
        private const string NOT_OFFERED_FOR_5X = "This operation is not offered for 5.x workspaces.";

        private ICommunicator GetArcCommunicator()
        {
            return GetDummyArcWorkspace().getCommunicator();
        }

        public Lanvivio.Common.BusinessObject.Workspace.ExchangeStatisticsDetails GetExchangeStatistics(string workspaceId)
        {
            return GetArcCommunicator().GetExchangeStatistics(workspaceId);
        }

        public Lanvivio.Platform.ServerReport GetFolderChildrens(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace, long p_folderID)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ObjectImpl.BusinessProcesses.BusinessProcess> GetBusinessProcesses(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public Lanvivio.Platform.ObjectImpl.AbstractFolder[] GetFolderDetails(Lanvivio.Platform.ObjectImpl.AbstractFolder absfolder)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public Lanvivio.Platform.ObjectImpl.AbstractWorkspace[] GetSearchExchanges()
        {
            return GetArcCommunicator().GetSearchExchanges();
        }

        public void SetWorkingSetChildrens(Lanvivio.Common.BusinessObject.Interface.IWorkspace[] workspaces, Lanvivio.Platform.ObjectImpl.WorkingSet.AbstractWorkingSet workingSet)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public System.Tuple<string, string> RefreshIAMAccessToken()
        {
            return GetArcCommunicator().RefreshIAMAccessToken();
        }

        public bool logout()
        {
            return GetArcCommunicator().logout();
        }

        public bool iamLogout()
        {
            return GetArcCommunicator().iamLogout();
        }

        public string RetrieveSSOPartnerIdpId(string emailAddress)
        {
            return GetArcCommunicator().RetrieveSSOPartnerIdpId(emailAddress);
        }

        public string DoInitialIAMAuthentication(string emailAddress)
        {
            return GetArcCommunicator().DoInitialIAMAuthentication(emailAddress);
        }

        public System.Tuple<string, string> DoIAMAuthentication(string clientId, string clientSecret)
        {
            return GetArcCommunicator().DoIAMAuthentication(clientId, clientSecret);
        }

        public bool IAMLoginPreCheck(string emailAddress)
        {
            return GetArcCommunicator().IAMLoginPreCheck(emailAddress);
        }

        public System.Tuple<string, string, System.Collections.Generic.List<System.Collections.Generic.List<System.Tuple<string, string>>>> DoIAMAuthentication(string username, string password, string deviceToken)
        {
            return GetArcCommunicator().DoIAMAuthentication(username, password, deviceToken);
        }

        public System.Tuple<string, System.Collections.Generic.List<System.Tuple<string, string>>> DoIAM_MFAChallenge(string mfaIdentifier, string jwt)
        {
            return GetArcCommunicator().DoIAM_MFAChallenge(mfaIdentifier, jwt);
        }

        public System.Tuple<string, string> DoIAM_MFAChallengeVerify(string mfaIdentifier, string verificationCode, string jwt)
        {
            return GetArcCommunicator().DoIAM_MFAChallengeVerify(mfaIdentifier, verificationCode, jwt);
        }

        public System.Tuple<string, string> DoIAMProviderCallback(string providerId, string ilAuthCookie)
        {
            return GetArcCommunicator().DoIAMProviderCallback(providerId, ilAuthCookie);
        }

        public bool IsNewIAMAuthServiceAvailable()
        {
            return GetArcCommunicator().IsNewIAMAuthServiceAvailable();
        }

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
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ServerReport> UpdateFolderPermissions(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncUpdateFolderPermissionCommand> syncFolderPermCmds)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ServerReport> UpdateDocumentPermissions(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncUpdateDocumentPermissionCommand> syncDocPermCmds)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public Lanvivio.Platform.ServerReport UpdateDocumentPermissions(Lanvivio.Platform.ObjectImpl.AbstractDocument documentObject)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ServerReport> BulkFolderCreation(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCreateFolderCommand> syncFolderCmds)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ServerReport> CopyDocument(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCopyDocumentCommand> syncDocumentCmds)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ServerReport> UpdateTrancheGroupRelationship(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncUpdateTrancheGroupRelationshipCommand> syncTrancheGroupCmds)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public void GetTrancheGroupRelationship(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace, string processName)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ObjectImpl.AmendmentVoting.VoteCommitment> GetVoteCommitments(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace, string processName)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public void UpdateWorkspaceSettingsData(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncUpdateWorkspaceSettingsDataCommand> syncUpdateWSSettingsDataCommands)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public void UpdateWorkspaceSettingsData(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public void UpdateSortOrder(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncUpdateSortOrderCommand> syncUpdateSortOrderCommands)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public string GetDocumentNote(string workspaceId, string documentId)
        {
            return GetArcCommunicator().GetDocumentNote(workspaceId, documentId);
        }

        public void PopulateDocumentNotes(System.Collections.Generic.List<Lanvivio.Platform.ObjectImpl.AbstractDocument> documents)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public System.Collections.Generic.List<Lanvivio.Common.BusinessObject.DocumentAccessReportRawEntry> GetDocumentAccessReport(Lanvivio.Platform.ObjectImpl.AbstractDocument document)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public System.Collections.Generic.List<string> GetBatchDetails(string batchId, string workspaceId)
        {
            return GetArcCommunicator().GetBatchDetails(batchId, workspaceId);
        }

        public Lanvivio.Common.BusinessObject.Interface.IDocument[] GetCrossWorkspaceBatchDetails(string batchId, Lanvivio.Platform.ObjectImpl.AbstractWorkspace[] workspaceList)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public bool SendWelcomeAlert(string workspaceId, System.Collections.Generic.List<string> userList)
        {
            return GetArcCommunicator().SendWelcomeAlert(workspaceId, userList);
        }

        public Lanvivio.Platform.Alert.DocumentAlertText GetDocumentAlertText(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace, Lanvivio.Common.DocumentAlertType documentAlertType)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public Lanvivio.Platform.Alert.DocumentAlertStatus[] GetDocumentAlertStatus(string worksapceId, System.Collections.Generic.List<string> documentIds)
        {
            return GetArcCommunicator().GetDocumentAlertStatus(worksapceId, documentIds);
        }

        public Lanvivio.Common.BusinessObject.MyBasicUserProfileData GetMyBasicUserProfileData()
        {
            return GetArcCommunicator().GetMyBasicUserProfileData();
        }

        public string GetSessionToken()
        {
            return GetArcCommunicator().GetSessionToken();
        }

        public Lanvivio.Common.BusinessObject.Sessions GetSessionToken(string tempSessionToken)
        {
            return GetArcCommunicator().GetSessionToken(tempSessionToken);
        }

        public int GetSessionTimeout()
        {
            return GetArcCommunicator().GetSessionTimeout();
        }

        public string GetTempSessionToken()
        {
            return GetArcCommunicator().GetTempSessionToken();
        }

        public void GetFlags()
        {
            GetArcCommunicator().GetFlags();
        }

        public string GetSSOOpenToken(Lanvivio.Common.BusinessObject.Credential credential)
        {
            return GetArcCommunicator().GetSSOOpenToken(credential);
        }

        public Lanvivio.Common.BusinessObject.ContentRetrievalItem GetNextFileForPDFConversion(string fileTypesToProcess)
        {
            return GetArcCommunicator().GetNextFileForPDFConversion(fileTypesToProcess);
        }

        public bool WriteConvertedPDFFileToServer(Lanvivio.Common.BusinessObject.ContentWriterItem contentWriterItem)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ObjectImpl.CustomField> GetCustomFieldDefinitions(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public void SetUserProfileData(Lanvivio.Platform.ObjectImpl.User user)
        {
            GetArcCommunicator().SetUserProfileData(user);
        }

        public void GetWorkspaceEntry(string workspaceId, Lanvivio.Platform.ObjectImpl.User user, string oneTimePassword, string challengeAnswer, string deliveryMethodValue)
        {
            GetArcCommunicator().GetWorkspaceEntry(workspaceId, user, oneTimePassword, challengeAnswer, deliveryMethodValue);
        }

        public int GetCGLPMConfigValues()
        {
            return GetArcCommunicator().GetCGLPMConfigValues();
        }

        public Lanvivio.Platform.ServerReport GetWorkspaceContentPermissions(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ObjectImpl.WorkspaceUserGroup> GetPermissionedContentGroups(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace, System.Collections.Generic.List<Lanvivio.Platform.ObjectImpl.AbstractFolder> folderList, System.Collections.Generic.List<Lanvivio.Platform.ObjectImpl.WorkspaceUserGroup> existingGroups)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public void UpdateExchangeCustomFieldsValue(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncUpdateWorkspaceCustomFieldsValueCommand> updateWSCFValueCommands)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public void CopyCustomFieldDefinition(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCopyCustomFieldDefinitionCommand> syncCopyCFCommands)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public void CopyWorkspaceSettings(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCopyWorkspaceSettingsDataCommand> syncCopyWSSettingsCommands)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public void CopySplashSettings(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCopySplashSettingsCommand> syncCopySplashSettingsCommands)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public void CopyFooterSettings(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCopyFooterSettingsCommand> syncCopyFooterSettingsCommands)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public void CopyQnACategories(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCopyQnACategoriesCommand> syncCopyQnACategoriesCommands)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public void CopyCaseProcesses(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCopyCaseProcessesCommand> syncCopyCaseProcessCommands)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public void CopyBPMProcesses(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCopyBPMProcessesCommand> syncCopyBPMProcessCommands)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ServerReport> CopyBusinessProcesses(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCopyBusinessProcessCommand> syncCopyBPCmdList)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public void GetWorkspaceGroupMemberRoles(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public void CopyWorkspaceGroupUserRole(Lanvivio.Platform.ObjectImpl.AbstractWorkspace cloneExchange, Lanvivio.Platform.ObjectImpl.AbstractWorkspace sourceExchange)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ObjectImpl.Tags.TagDefinition> GetTagDefinitions(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public void GetLoginUserRole(Lanvivio.Platform.ObjectImpl.AbstractWorkspace arcWorkspace, string userId)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ObjectImpl.NamingConvention> GetWorkspaceNamingRules(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public void CopyNamingRules(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCopyNamingRuleCommand> commands)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public Lanvivio.Common.BusinessObject.ContentDeclarationDetails GetContentDeclaration(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public void UpdateContentDeclaration(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace, Lanvivio.Common.UserPvPDeclaration userPvPDeclaration)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ObjectImpl.GroupPermission> GetGroupPermissionsOnFolder(Lanvivio.Platform.ObjectImpl.AbstractFolder folderObject)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public System.Collections.Generic.List<Lanvivio.Platform.ObjectImpl.AbstractFolder> LazyLoadGetTopLevelFolders(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public Lanvivio.Common.BusinessObject.EnterWorkspaceFlags EnterWorkspace(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public Lanvivio.Common.BusinessObject.SplashDataDetails GetSplashData(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public void UpdateSplashData(Lanvivio.Common.BusinessObject.SplashDataDetails splashDatas, Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public Lanvivio.Common.BusinessObject.FooterTextData[] GetFooterTextData(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public Lanvivio.Common.BusinessObject.FooterImageData[] GetFooterImageData(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public void SynchronizeFooterTextData(Lanvivio.Common.BusinessObject.FooterTextData[] footerTextDatas, Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public void SynchronizeFooterImageData(Lanvivio.Common.BusinessObject.FooterImageData[] footerImageDatas, Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public void GetUserId()
        {
            GetArcCommunicator().GetUserId();
        }

        public Lanvivio.Common.BusinessObject.PM.WorkspaceUserDetails GetUserData(string emailId)
        {
            return GetArcCommunicator().GetUserData(emailId);
        }

        public System.Collections.Generic.Dictionary<string, string> GetUsersEmailChangeHistory(System.Collections.Generic.List<string> userList)
        {
            return GetArcCommunicator().GetUsersEmailChangeHistory(userList);
        }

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

        public System.Collections.Generic.Dictionary<string, Lanvivio.Common.BusinessObject.DMS.DmsUser> GetDealGroupUsers(string dealGroupId, string role)
        {
            return GetArcCommunicator().GetDealGroupUsers(dealGroupId, role);
        }

        public Lanvivio.Common.WSBResponse UpdateDMSTransferStatus(Lanvivio.Common.BusinessObject.DMSTransferStatus dmsTransferStatus)
        {
            return GetArcCommunicator().UpdateDMSTransferStatus(dmsTransferStatus);
        }

        public System.Collections.Generic.List<Lanvivio.Common.BusinessObject.PM.WorkspaceUserDetails> CreateGudUsers(System.Collections.Generic.List<Lanvivio.Common.BusinessObject.PM.WorkspaceUserDetails> workspaceUserDetails)
        {
            return GetArcCommunicator().CreateGudUsers(workspaceUserDetails);
        }

        public Lanvivio.Platform.ObjectImpl.DealGroup GetDealGroup()
        {
            return GetArcCommunicator().GetDealGroup();
        }

        public Lanvivio.Platform.ObjectImpl.CrmOrganization[] GetCrmOrganizations()
        {
            return GetArcCommunicator().GetCrmOrganizations();
        }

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

        public bool PingURL(string urlToPing, System.Net.WebProxy webProxy)
        {
            return GetArcCommunicator().PingURL(urlToPing, webProxy);
        }

        public bool ReportDownloadDomainPingFailure()
        {
            return GetArcCommunicator().ReportDownloadDomainPingFailure();
        }

        public bool GetSystemSetting(string settingCategory)
        {
            return GetArcCommunicator().GetSystemSetting(settingCategory);
        }

        public Lanvivio.Platform.ObjectImpl.Deal GetDealFromId(string dealId)
        {
            return GetArcCommunicator().GetDealFromId(dealId);
        }

        public string GetBatchId(string workspaceId, System.Collections.Generic.IList<Lanvivio.Common.BusinessObject.Interface.IBusinessObject> selectedObjects)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public System.Collections.Generic.List<Lanvivio.Common.BusinessObject.DocumentInfo> GetDocumentListForDownLoad(Lanvivio.Common.BusinessObject.DocumentParameter documentParameterList)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }

        public System.DateTime? GetLastPasswordResetDateTime(string userId)
        {
            return GetArcCommunicator().GetLastPasswordResetDateTime(userId);
        }

        /// <summary>
        /// The kind of client this communicator works for.
        /// </summary>
        public Lanvivio.Common.Utilities.ClientType ClientType { get; set; }

        public string[] GetAllWorkspaceIDs()
        {
            return GetArcCommunicator().GetAllWorkspaceIDs();
        }

        public bool DownloadSingleDocument(Lanvivio.Common.BusinessObject.Interface.IDownloadDocumentResponse downloadDocumentResponse, string folderPath, Lanvivio.Platform.Context context)
        {
            throw new NotSupportedException(NOT_OFFERED_FOR_5X);
        }
    }
}
