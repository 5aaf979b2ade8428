/*
 * Declares the contract for a platform component that sits between application objects and a
 * remote service. It covers sign-in and session handling, listing and loading workspaces, folders
 * and documents, batched create, update, move and delete commands, user, group and permission
 * management, workspace copying and settings, alerting, and a deal, tranche and contact area. Most
 * batched operations take lists of Sync*Command objects and answer with ServerReport lists.
 * Several members take no arguments yet return session-dependent values, and many return void
 * while taking a workspace object. An implementation therefore has to keep state between calls and
 * may write results into the objects it receives. ClientType is the only property.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.BusinessProcesses;
using Lanvivio.Common.BusinessObject.DMS;
using Lanvivio.Common.BusinessObject.Workspace;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.BusinessObject.Courier;
namespace Lanvivio.Platform
{
    /// <summary>
    /// Every member is an instance member, so callers work through one implementing object for a
    /// whole run; that object is also what holds any login state that later calls rely on.
    /// </summary>
    public interface ICommunicator
    {
        void acceptWorkspaceAgreement(string workspaceUri);
        void CancelWorkspaceAgreement(string workspaceUri);
        ExchangeStatisticsDetails GetExchangeStatistics(string workspaceId);
        /// <summary>
        /// The return type is void, so whatever this produces can only reach the caller through the
        /// workspace object or state kept by the implementation; the same holds for the other void
        /// Get* and Load* members below.
        /// </summary>
        void GetCustomFieldStatus(AbstractWorkspace workspace);
        /// <summary>
        /// The folder is identified by a long here, while most other members identify workspaces
        /// and documents with strings.
        /// </summary>
        ServerReport GetFolderChildrens(AbstractWorkspace workspace, long p_folderID);
        ServerReport UpdateCustomFieldStatus(AbstractWorkspace workspace);
        List<BusinessProcess> GetBusinessProcesses(AbstractWorkspace workspace);
        /// <summary>
        /// This overload and GetFolderDetails(IFolder) resolve on the static type of the argument,
        /// so a variable declared as IFolder binds to the Response overload even when it holds an
        /// AbstractFolder.
        /// </summary>
        ObjectImpl.AbstractFolder[] GetFolderDetails(ObjectImpl.AbstractFolder absfolder);
        ObjectImpl.AbstractWorkspace[] GetAllWorkspaces(IUser user);
        ObjectImpl.AbstractWorkspace[] GetSearchExchanges();
        ObjectImpl.AbstractWorkspace[] GetAllWorkspacesWhereCanUpdate(IUser user);
        ObjectImpl.WorkingSet.AbstractWorkingSet[] GetAllWorkingSetsWhereCanUpdate(IUser user);
        ObjectImpl.WorkingSet.AbstractWorkingSet[] GetWorkingSets(IUser user, WorkingSetType workingSetType);
        /// <summary>
        /// Takes the workspaces as a plain array plus the target working set, and returns nothing.
        /// </summary>
        void SetWorkingSetChildrens(IWorkspace[] workspaces, ObjectImpl.WorkingSet.AbstractWorkingSet workingSet);
        ObjectImpl.AbstractWorkspace GetWorkspaceById(string workspaceId);
        /// <summary>
        /// Six string filters of the same type sit in a row, so the compiler cannot catch swapped
        /// arguments; named arguments make call sites safer.
        /// </summary>
        ObjectImpl.AbstractWorkspace[] searchWorkspaces(IUser user, string p_workspaceName, string p_description, string p_hostName, string p_industryCode, string p_phase, string p_viewType);
        void ResetPassword(Credential cred);
        /// <summary>
        /// user and proxy are passed by ref, so the implementation may replace the caller's
        /// variables, not only change the objects. Callers must pass assignable variables or
        /// fields, since C# does not allow properties or expressions as ref arguments.
        /// </summary>
        ISession login(Credential cred, bool endOtherSessions, ref Lanvivio.Platform.ObjectImpl.User user, ref WProxy proxy);
        /// <summary>
        /// Two overloads share this name: this one starts from a Credential and a Sessions value,
        /// and the next one from raw token strings. Both hand back user and proxy through ref.
        /// </summary>
        ISession loginWithSession(Credential cred, Sessions sessions, ref Lanvivio.Platform.ObjectImpl.User user, ref WProxy proxy);
        /// <summary>
        /// Eight leading parameters mix strings and bools with no distinguishing types. For
        /// example, passing iamAccessToken where iamToken belongs still compiles, so call with
        /// named arguments.
        /// </summary>
        ISession loginWithSession(string sessionId, string iamToken, string connectSid, string iamAccessToken, string iamRefreshToken, bool isRealSession, bool endOtherSessions, string csfToken, ref Lanvivio.Platform.ObjectImpl.User user, ref WProxy proxy);
        /// <summary>
        /// Takes no credential and returns void, so its only outputs are the ref user and proxy and
        /// any state the implementation keeps.
        /// </summary>
        void PublicSystemAccess(ref Lanvivio.Platform.ObjectImpl.User user, ref WProxy proxy);
        /// <summary>
        /// The two strings come back as Item1 and Item2 with no names, so which one is which is set
        /// only by the implementation; the same applies to the other Tuple returns below.
        /// </summary>
        Tuple<string, string> RefreshIAMAccessToken();
        bool logout();
        bool iamLogout();
        bool IsRequireProxyAuth();
        string RetrieveSSOPartnerIdpId(string emailAddress);
        string DoInitialIAMAuthentication(string emailAddress);
        /// <summary>
        /// The overloads differ in parameter count: two strings return a pair, while the
        /// three-string overload on the next line returns a triple whose third item is a list of
        /// lists of string pairs.
        /// </summary>
        Tuple<string, string> DoIAMAuthentication(string clientId, string clientSecret);
        bool IAMLoginPreCheck(string emailAddress);
        Tuple<string, string, List<List<Tuple<string, string>>>> DoIAMAuthentication(string username, string password, string deviceToken);
        /// <summary>
        /// Takes the same mfaIdentifier and jwt pair as DoIAM_MFAChallengeVerify and returns a
        /// string together with a list of string pairs.
        /// </summary>
        Tuple<string, List<Tuple<string, string>>> DoIAM_MFAChallenge(string mfaIdentifier, string jwt);
        Tuple<string, string> DoIAM_MFAChallengeVerify(string mfaIdentifier, string verificationCode, string jwt);
        Tuple<string, string> DoIAMProviderCallback(string providerId, string ilAuthCookie);
        bool IsNewIAMAuthServiceAvailable();
        void RefreshIAMSession();
        /// <summary>
        /// Returns a plain int whose unit is not fixed by the signature; GetSessionTimeout has the
        /// same shape.
        /// </summary>
        int GetIAMSessionTimeout();
        void LoadWorkSapceSettings(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workSpace);
        /// <summary>
        /// Returns a list of reports, while the DownloadOnly* variants below return a single
        /// ServerReport.
        /// </summary>
        List<ServerReport> downloadWorkspace(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace);
        ServerReport DownloadOnlyFolders(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace);
        ServerReport DownloadOnlyDocuments(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace);
        /// <summary>
        /// The folder ids narrow the request; the signature does not fix what an empty list means.
        /// </summary>
        ServerReport DownloadOnlyDocumentsBySmartFilters(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace, List<string> workspaceFolderIds);
        ServerReport SetDocuments(AbstractWorkspace workspace, List<ContentObject> documents);
        ServerReport RetrieveDocumentsByBatchId(ObjectImpl.AbstractWorkspace workspace, string batchId);
        List<ServerReport> DownloadWorkspaceWithComments(AbstractWorkspace workspace);
        WSBResponse SetAssetLocation(ObjectImpl.AbstractWorkspace workspace);
        /// <summary>
        /// The DateTime carries no time zone rule in the signature, so callers and the
        /// implementation must agree on whether it is local or UTC.
        /// </summary>
        List<ServerReport> DownloadWorkspaceByDate(AbstractWorkspace workspace, DateTime retrievalDate);
        List<ServerReport> updateUnIndexFolder(List<SyncUpdateFolderCommand> syncFolderCmds, bool forceImmediateAlert);
        /// <summary>
        /// Accepts four command lists at once, so one call can carry folder and document changes
        /// and both kinds of permission change. forceImmediateAlert is passed through the same
        /// call.
        /// </summary>
        List<ServerReport> update(List<SyncUpdateFolderCommand> syncFolderCmds, List<SyncUpdateDocumentCommand> syncDocumentCmds, List<SyncUpdateFolderPermissionCommand> syncFolderPermissionCmds, List<SyncUpdateDocumentPermissionCommand> syncDocumentPermissionCmds, bool forceImmediateAlert);
        List<ServerReport> MoveDelete(List<SyncMoveFolderCommand> syncMoveFolderCmds, List<SyncMoveDocumentCommand> syncMoveDocumentCmds, List<SyncDeleteFolderCommand> syncDeleteFolderCmds, List<SyncDeleteDocumentCommand> syncDeleteDocumentCmds, bool forceImmediateAlert);
        /// <summary>
        /// Several folder and document operations, including this one, come in pairs. The second
        /// overload adds a RequestProperty, and callers that have one should use that overload
        /// rather than drop it.
        /// </summary>
        List<ServerReport> updateFolder(List<SyncUpdateFolderCommand> syncFolderCmds, bool forceImmediateAlert);
        List<ServerReport> updateFolder(List<SyncUpdateFolderCommand> syncFolderCmds, RequestProperty requestP, bool forceImmediateAlert);
        List<ServerReport> UpdateFolderPermissions(List<SyncUpdateFolderPermissionCommand> syncFolderPermCmds);
        List<ServerReport> UpdateDocumentPermissions(List<SyncUpdateDocumentPermissionCommand> syncDocPermCmds);
        /// <summary>
        /// The single-document overload returns one ServerReport, while the list overload above
        /// returns one list for the whole batch.
        /// </summary>
        ServerReport UpdateDocumentPermissions(AbstractDocument documentObject);
        List<ServerReport> createFolderTree(List<SyncCreateFolderCommand> syncFolderCmds);
        List<ServerReport> BulkFolderCreation(List<SyncCreateFolderCommand> syncFolderCmds);
        List<ServerReport> createFolder(List<SyncCreateFolderCommand> syncFolderCmds, bool forceImmediateAlert);
        List<ServerReport> createFolder(List<SyncCreateFolderCommand> syncFolderCmds, RequestProperty requestP, bool forceImmediateAlert);
        List<ServerReport> moveFolder(List<SyncMoveFolderCommand> syncFolderCmds);
        List<ServerReport> moveFolder(List<SyncMoveFolderCommand> syncFolderCmds, RequestProperty requestP);
        List<ServerReport> deleteFolder(List<SyncDeleteFolderCommand> syncFolderCmds);
        List<ServerReport> deleteFolder(List<SyncDeleteFolderCommand> syncFolderCmds, RequestProperty requestP);
        List<ServerReport> updateDocument(List<SyncUpdateDocumentCommand> syncDocumentCmds);
        List<ServerReport> updateDocument(List<SyncUpdateDocumentCommand> syncDocumentCmds, RequestProperty requestP);
        /// <summary>
        /// Unlike update, create, move and delete, copying and bulk upload have no RequestProperty
        /// overload.
        /// </summary>
        List<ServerReport> CopyDocument(List<SyncCopyDocumentCommand> syncDocumentCmds);
        List<ServerReport> createDocumentBulkUpload(List<SyncCreateDocumentCommand> syncDocumentCmds);
        List<ServerReport> createDocument(List<SyncCreateDocumentCommand> syncDocumentCmds);
        List<ServerReport> createDocument(List<SyncCreateDocumentCommand> syncDocumentCmds, RequestProperty requestP);
        List<ServerReport> moveDocument(List<SyncMoveDocumentCommand> syncDocumentCmds);
        List<ServerReport> moveDocument(List<SyncMoveDocumentCommand> syncDocumentCmds, RequestProperty requestP);
        List<ServerReport> deleteDocument(List<SyncDeleteDocumentCommand> syncDocumentCmds);
        List<ServerReport> deleteDocument(List<SyncDeleteDocumentCommand> syncDocumentCmds, RequestProperty requestP);
        List<ServerReport> UpdateTrancheGroupRelationship(List<SyncUpdateTrancheGroupRelationshipCommand> syncTrancheGroupCmds);
        void GetTrancheGroupRelationship(AbstractWorkspace workspace, string processName);
        List<ObjectImpl.AmendmentVoting.VoteCommitment> GetVoteCommitments(AbstractWorkspace workspace, string processName);
        List<ServerReport> getWorkspacesList();
        List<ServerReport> getWorkspacesList(RequestProperty requestP);
        /// <summary>
        /// Creation, update and removal of users travel in one call with a shared note string and
        /// return void, so failures can only surface as exceptions or implementation state.
        /// </summary>
        void UsersManagement(List<SyncCreateUserCommand> syncCreateUserCmds, List<SyncUpdateUserCommand> syncUpdateUserCmds, List<SyncDeleteUserCommand> syncDeleteUserCmds, string removeUserCustomNote);
        void GroupsManagement(List<SyncCreateGroupCommand> syncCreateGroupCmds, List<SyncUpdateGroupCommand> syncUpdateGroupCmds, List<SyncDeleteGroupCommand> syncDeleteGroupCmds);
        void UpdateWorkspaceData(List<SyncUpdateWorkspaceDataCommand> syncUpdateWSDataCommands);
        void UpdateWorkspaceSettingsData(List<SyncUpdateWorkspaceSettingsDataCommand> syncUpdateWSSettingsDataCommands);
        /// <summary>
        /// The overloads take either explicit command lists or the workspace object itself, so in
        /// the workspace form the data to send has to be read from that object.
        /// </summary>
        void UpdateWorkspaceData(AbstractWorkspace workspace);
        void UpdateWorkspaceSettingsData(AbstractWorkspace workspace);
        void UpdateSortOrder(List<SyncUpdateSortOrderCommand> syncUpdateSortOrderCommands);
        List<ServerReport> GetArcWorkspacesWithUpdateRole(List<AbstractWorkspace> absfolder);
        List<ServerReport> GetArcWorkspacesWithUpdateRole(List<AbstractWorkspace> absfolder, RequestProperty requestP);
        /// <summary>
        /// The one-argument overload leaves out getParticipantGroup, and the signature does not say
        /// which value it uses.
        /// </summary>
        ServerReport GetGroupsInWorkspace(string workspaceId, bool getParticipantGroup);
        ServerReport GetGroupsInWorkspace(string workspaceId);
        ServerReport FreezUnFreezIndex(string workspaceId, FREEZEUNFREEZEINDEX wsSettings);
        bool DownloadDocument(IBulkJobDocumentEntry documentEntry);
        bool DownloadDocumentForView(IBulkJobDocumentEntry documentEntry);
        string GetDocumentNote(string workspaceId, string documentId);
        void PopulateDocumentNotes(List<ObjectImpl.AbstractDocument> documents);
        List<DocumentAccessReportRawEntry> GetDocumentAccessReport(ObjectImpl.AbstractDocument document);
        bool IsServerAlive();
        bool NeedToAcceptWorkspaceAgreement(string workspaceId);
        bool NeedToSetViewPrivatePreference(string workspaceId);
        PublicPrivateContent GetMyPVPPreferences(string workspaceId);
        void SetMyPVPPreferences(string workspaceId, PublicPrivateContent contentType);
        WorkspaceAgreementData GetWorkspaceAgreement(AbstractWorkspace workspace);
        void OpenWorkspaceChecks(AbstractWorkspace workspace);
        void SetWorkspaceSettings(AbstractWorkspace workspace);
        List<string> GetBatchDetails(string batchId, string workspaceId);
        /// <summary>
        /// Takes an array of workspaces, so one batch id can be resolved across several workspaces
        /// in one call.
        /// </summary>
        Lanvivio.Common.BusinessObject.Interface.IDocument[] GetCrossWorkspaceBatchDetails(string batchId, AbstractWorkspace[] workspaceList);
        IWorkspaceUserGroup CreateWorkspaceGroup(ObjectImpl.AbstractUserGroup absCreateGroup);
        bool DeleteWorkspaceGroup(ObjectImpl.AbstractUserGroup absDeleteGroup);
        List<ServerReport> SendAlert(List<ILAlert> ilAlerts);
        bool SendWelcomeAlert(string workspaceId, List<string> userList);
        Alert.DocumentAlertText GetDocumentAlertText(ObjectImpl.AbstractWorkspace workspace, DocumentAlertType documentAlertType);
        Alert.DocumentAlertStatus[] GetDocumentAlertStatus(string worksapceId, List<string> documentIds);
        ObjectImpl.WorkspaceUserGroup[] GetGroupsWorkspace(ObjectImpl.AbstractWorkspace absworkspace);
        ObjectImpl.WorkspaceUserGroup[] GetGroupsWorkspace(ObjectImpl.AbstractWorkspace absworkspace, bool includeGroupMembers);
        ObjectImpl.AbstractWorkspaceUser[] GetWorkspaceUsers(ObjectImpl.AbstractWorkspace absworkspace);
        ObjectImpl.AbstractWorkspaceUser[] GetSelfDeletedUsers(ObjectImpl.AbstractWorkspace absworkspace);
        ObjectImpl.AbstractWorkspaceUser[] GetRemovedUsersFromWorkspace(ObjectImpl.AbstractWorkspace absworkspace);
        ObjectImpl.AbstractWorkspaceUser GetWorkspaceUser(ObjectImpl.AbstractWorkspace absworkspace, string workspaceUserId);
        string[] GetWorkspaceRoles(ObjectImpl.AbstractWorkspace absworkspace);
        ServerReport GetUsersFromGroupInWorkspace(ObjectImpl.AbstractWorkspace absworkspace, ObjectImpl.AbstractUserGroup userGroup);
        ObjectImpl.WorkspaceUserGroup[] GetWorkspaceGroupsContainingUser(ObjectImpl.AbstractWorkspace absWorkspace, ObjectImpl.AbstractWorkspaceUser absWorkspaceUser);
        DateTime GetLastLoginDate();
        MyBasicUserProfileData GetMyBasicUserProfileData();
        string GetSessionToken();
        /// <summary>
        /// Overloads of GetSessionToken differ only by parameters: with no argument it returns a
        /// string, and with a temporary token it returns a Sessions value.
        /// </summary>
        Sessions GetSessionToken(string tempSessionToken);
        int GetSessionTimeout();
        string GetTempSessionToken();

        void GetFlags();
        Lanvivio.Platform.ObjectImpl.AbstractWorkspace GetDummyArcWorkspace();

        Country[] GetAllSupportedCountries();
        ChallengeQuestion[] GetAllSupportedChallengeQuestions();

        ISession AcceptEULA();

        UserProfileData GetMyUserProfileData();

        ISession SetMyBasicUserProfileData(string newPassword, string challengeQuestionId, string challengeAnswer, long countryId);

        ISession ContinueLogonEndOtherSessions();

        ISession AuthenticateUser(Credential cred, bool endOtherSessions, ref Lanvivio.Platform.ObjectImpl.User user, ref WProxy proxy);

        /// <summary>
        /// Maps strings to strings for the given list; the signature does not say whether input
        /// entries with no match appear in the result.
        /// </summary>
        Dictionary<string,string> GetMasterUserNames(List<string> emailIdList);

        /// <summary>
        /// With params, GetMasterUserDetails("a", "b") binds here with a two-element array, and a
        /// call with no arguments gets an empty array rather than null.
        /// </summary>
        List<WorkspaceUserDetails> GetMasterUserDetails(params string[] emailIdList);

        /// <summary>
        /// GetMasterUserDetails(true) binds here with an empty emailIdList, because a bool cannot
        /// convert to string and so the other overload does not fit.
        /// </summary>
        List<WorkspaceUserDetails> GetMasterUserDetails(bool allUserDetails, params string[] emailIdList);
        
        void getWorkspaceData(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace);
        void getTemplateDetails(Lanvivio.Platform.ObjectImpl.WorkspaceTemplate template);
        string GetSSOOpenToken(Credential credential);
        /// <summary>
        /// Works with WriteConvertedPDFFileToServer below: one returns a ContentRetrievalItem
        /// selected by a file-type string, and the other takes a ContentWriterItem and reports
        /// success as a bool.
        /// </summary>
        ContentRetrievalItem GetNextFileForPDFConversion(string fileTypesToProcess);
        bool WriteConvertedPDFFileToServer(ContentWriterItem contentWriterItem);
        List<ObjectImpl.CustomField> GetCustomFieldDefinitions(AbstractWorkspace workspace);
        /// <summary>
        /// Each of these four definition operations takes only the workspace, so the definitions to
        /// change have to be carried on that object.
        /// </summary>
        ServerReport UpdateCustomFieldDefinitions(AbstractWorkspace workspace);
        ServerReport DeleteAllCustomFieldDefinitions(AbstractWorkspace workspace);
        ServerReport CreateCustomFieldDefinitions(AbstractWorkspace workspace);
        ServerReport DeleteCustomFieldDefinitions(AbstractWorkspace workspace);
        void SetUserProfileData(Lanvivio.Platform.ObjectImpl.User user);
        /// <summary>
        /// Three plain strings follow the user parameter with no distinguishing types, so argument
        /// order must be checked by hand.
        /// </summary>
        void GetWorkspaceEntry(string workspaceId, Lanvivio.Platform.ObjectImpl.User user, string oneTimePassword, string challengeAnswer, string deliveryMethodValue);

        ObjectImpl.WorkspaceTemplate[] GetAllWorkspaceTemplates();

        /// <summary>
        /// Returns the result as a single string built from a template id, a name and a host name.
        /// </summary>
        string CreateWorkspace(string templateId, string workspaceName, string hostName);

        bool UpdateWorkspaceSettings(AbstractWorkspace workspace);
        List<ObjectImpl.AbstractDocument> PopulateDeletedDocuments(AbstractWorkspace workspace);

        void PopulateContentVersionInfo(ObjectImpl.AbstractContent contentObject);
        bool DownloadContentVersion(ContentVersion contentVersion, IBulkJobDocumentEntry documentEntry);
        int GetCGLPMConfigValues();
        ServerReport GetWorkspaceContentPermissions(ObjectImpl.AbstractWorkspace workspace);
        /// <summary>
        /// Takes the groups already known to the caller alongside the folders, and returns a list
        /// of the same group type.
        /// </summary>
        List<ObjectImpl.WorkspaceUserGroup> GetPermissionedContentGroups(AbstractWorkspace workspace, List<Lanvivio.Platform.ObjectImpl.AbstractFolder> folderList, List<Lanvivio.Platform.ObjectImpl.WorkspaceUserGroup> existingGroups);
        Response GetFolderDetails(IFolder folderObject);

        void CloneExchange(List<SyncCreateWorkspaceCommand> createWorksapceCommands);
        void UpdateExchangeCustomFieldsValue(List<SyncUpdateWorkspaceCustomFieldsValueCommand> updateWSCFValueCommands);
        void CopyCustomFieldDefinition(List<SyncCopyCustomFieldDefinitionCommand> syncCopyCFCommands);
        void CopyWorkspaceSettings(List<SyncCopyWorkspaceSettingsDataCommand> syncCopyWSSettingsCommands);
        void CopySplashSettings(List<SyncCopySplashSettingsCommand> syncCopySplashSettingsCommands);
        void CopyFooterSettings(List<SyncCopyFooterSettingsCommand> syncCopyFooterSettingsCommands);
        void CopyQnACategories(List<SyncCopyQnACategoriesCommand> syncCopyQnACategoriesCommands);
        void CopyCaseProcesses(List<SyncCopyCaseProcessesCommand> syncCopyCaseProcessCommands);
        void CopyBPMProcesses(List<SyncCopyBPMProcessesCommand> syncCopyBPMProcessCommands);
        List<ServerReport> CopyBusinessProcesses(List<SyncCopyBusinessProcessCommand> syncCopyBPCmdList);
        void GetWorkspaceGroupMemberRoles(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace);
        /// <summary>
        /// Both parameters share a type, so passing source and clone in the wrong order compiles
        /// without error.
        /// </summary>
        void CopyWorkspaceGroupUserRole(Lanvivio.Platform.ObjectImpl.AbstractWorkspace cloneExchange, Lanvivio.Platform.ObjectImpl.AbstractWorkspace sourceExchange);
        List<ObjectImpl.Tags.TagDefinition> GetTagDefinitions(AbstractWorkspace workspace);
        void LoadWorkspaceSettingsData(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace);
        void GetLoginUserRole(Lanvivio.Platform.ObjectImpl.AbstractWorkspace arcWorkspace, string userId);

        List<Lanvivio.Platform.ObjectImpl.NamingConvention> GetWorkspaceNamingRules(ObjectImpl.AbstractWorkspace workspace);
        void CopyNamingRules(List<Lanvivio.Platform.SyncManager.SyncCopyNamingRuleCommand> commands);
        ContentDeclarationDetails  GetContentDeclaration(AbstractWorkspace workspace);
        void UpdateContentDeclaration(AbstractWorkspace workspace, UserPvPDeclaration userPvPDeclaration);
        List<GroupPermission> GetGroupPermissionsOnFolder(ObjectImpl.AbstractFolder folderObject);
        List<ObjectImpl.AbstractFolder> LazyLoadGetTopLevelFolders(AbstractWorkspace workspace);
        EnterWorkspaceFlags EnterWorkspace(AbstractWorkspace workspace);

        SplashDataDetails GetSplashData(ObjectImpl.AbstractWorkspace workspace);
        /// <summary>
        /// Splash and footer writers take the workspace as their last parameter, unlike most
        /// members here, which take it first.
        /// </summary>
        void UpdateSplashData(SplashDataDetails splashDatas, AbstractWorkspace workspace);
        FooterTextData[] GetFooterTextData(AbstractWorkspace workspace);

        FooterImageData[] GetFooterImageData(AbstractWorkspace workspace);
        void SynchronizeFooterTextData(FooterTextData[] footerTextDatas, AbstractWorkspace workspace);
        void SynchronizeFooterImageData(FooterImageData[] footerImageDatas, AbstractWorkspace workspace);
        void GetUserId();
        WorkspaceUserDetails GetUserData(string emailId);
        Dictionary<string, string> GetUsersEmailChangeHistory(List<string> userList);
        #region Courier

        /// <summary>
        /// Courier members take no workspace or user argument, so any scoping has to come from the
        /// implementation's own state.
        /// </summary>
        BusinessGroup[] GetAllBusinessGroups();
        CourierExchangeAccount ProcessCourierAccount(CourierExchangeAccount account);
        CourierExchangeAccount[] GetCourierAccounts();
        CourierPolicy[] GetCourierPolicy();

        #endregion Courier

        Dictionary<string, string> GetResourceBundle(string bundleName, string locale);

        //Added for DMS Implementation

        Dictionary<string, DmsUser> GetDealGroupUsers(string dealGroupId, string role);
        /// <summary>
        /// Returns a WSBResponse, the same type SetAssetLocation uses, rather than a ServerReport.
        /// </summary>
        WSBResponse UpdateDMSTransferStatus(DMSTransferStatus dmsTransferStatus);
        List<WorkspaceUserDetails> CreateGudUsers(List<WorkspaceUserDetails> workspaceUserDetails);
        ObjectImpl.DealGroup GetDealGroup();
        ObjectImpl.CrmOrganization[] GetCrmOrganizations();
        ObjectImpl.CrmOrganization[] CreateCrmOrganizationsCache(List<string> crmOrganizationList);
        void CreateCrmOrganizations(List<SyncCreateCrmOrganizationCommand> syncCreateCrmOrganizationCmds);
        void UpdateCrmOrganizations(List<SyncUpdateCrmOrganizationCommand> SyncUpdateCrmOrganizationCommands);
        ObjectImpl.Deal[] GetDeals();
        ObjectImpl.Deal GetDeal(string dealId);
        /// <summary>
        /// includeInactive widens the result; with false the implementation decides what counts as
        /// inactive.
        /// </summary>
        ObjectImpl.TrancheDetail[] GetTrancheDetails(ObjectImpl.Deal deal, bool includeInactive);
        /// <summary>
        /// The deal id is passed separately from the command list, so every command in one call
        /// goes to the same deal.
        /// </summary>
        void CreateTrancheDetails(string dealId, List<SyncCreateTrancheDetailCommand> syncCreateTrancheDetailCommands);
        void UpdateTrancheDetails(string dealId, List<SyncUpdateTrancheDetailCommand> syncUpdateTrancheDetailCommands);
        void CreateDeals(List<SyncCreateDealCommand> syncCreateDealCommands);
        void UpdateDeal(List<SyncUpdateDealCommand> SyncUpdateDealCommands);
        ObjectImpl.TrancheAllocation GetTrancheAllocation(ObjectImpl.Deal deal, ObjectImpl.TrancheDetail tranche);
        void DeleteTrancheAllocations(string dealId, List<SyncDeleteTrancheAllocationsCommand> syncDeleteTrancheAllocationsCommands);
        void CreateTrancheAllocations(string dealId, List<SyncCreateTrancheAllocationCommand> syncCreateTrancheAllocationCmds);
        void UpdateTrancheAllocations(string dealId, List<SyncUpdateTrancheAllocationCommand> syncUpdateTrancheAllocationCmds);
        void CreateCommentary(List<SyncCreateCommentaryCommand> syncCreateCommentaryCommand);
        ObjectImpl.CrmContact[] GetCrmContacts(ObjectImpl.CrmOrganization crmOrganization);
        void CreateCrmContacts(List<SyncCreateCrmContactCommand> syncCreateCrmContactCmdList);
        void UpdateCrmContacts(List<SyncUpdateCrmContactCommand> syncUpdateCrmContactCmdList);
        DMSWorkingGroupMember[] GetWorkingGroupMembers(ObjectImpl.Deal deal);
        void CreateWorkingGroupMembers(ObjectImpl.Deal deal, List<SyncCreateWorkingGroupMemberCommand> syncCreateWorkingGroupMemberCommands);
        void UpdateWorkingGroupMembers(ObjectImpl.Deal deal, List<SyncUpdateWorkingGroupMemberCommand> syncUpdateWorkingGroupMemberCommands);
        void DeleteWorkingGroupMembers(ObjectImpl.Deal deal, List<SyncDeleteWorkingGroupMemberCommand> syncDeleteWorkingGroupMemberCommands);
        DMSInvestorContact[] GetInvestorContacts(ObjectImpl.TrancheAllocation trancheAllocation, string investorName);
        void CreateInvestorContacts(ObjectImpl.TrancheAllocation trancheAllocation, List<SyncCreateInvestorContactCommand> syncCreateInvestorContactCommands);
        void DeleteInvestorContacts(ObjectImpl.TrancheAllocation trancheAllocation, List<SyncDeleteInvestorContactCommand> syncDeleteInvestorContactCommands);
        /// <summary>
        /// This takes a System.Net.WebProxy, which is a different type from the WProxy values
        /// returned by ref from the login members.
        /// </summary>
        bool PingURL(string urlToPing, System.Net.WebProxy webProxy);
        bool ReportDownloadDomainPingFailure();
        bool GetSystemSetting(string settingCategory);
        ObjectImpl.Deal GetDealFromId(string dealId);
        /// <summary>
        /// Takes the selection as IList&lt;IBusinessObject&gt;, so folders and documents can be
        /// mixed in one batch.
        /// </summary>
        string GetBatchId(string workspaceId, IList<IBusinessObject> selectedObjects);
        List<DocumentInfo> GetDocumentListForDownLoad(DocumentParameter documentParameterList);
		/// <summary>
		/// The return type is nullable, so callers must check HasValue before reading Value, or
		/// reading it throws InvalidOperationException.
		/// </summary>
		Nullable<System.DateTime> GetLastPasswordResetDateTime(string userId);
        /// <summary>
        /// The only property in the contract, with both a getter and a setter, so any holder of the
        /// reference can change it between calls.
        /// </summary>
        ClientType ClientType { get; set; }
        string[] GetAllWorkspaceIDs();
        /// <summary>
        /// Takes a response object, a target folder path and a Context, and reports the outcome as
        /// a bool.
        /// </summary>
        bool DownloadSingleDocument(IDownloadDocumentResponse downloadDocumentResponse, string folderPath, Context context);

    }

}
