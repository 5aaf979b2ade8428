/*
 * Routes user-level actions to the User object's own operations and adapts each action's payload
 * to a method call. The handler table pairs each action type with a delegate that takes an
 * AbstractAction and returns an object. Each handler casts the action back to its concrete type,
 * reads its properties, calls a method of this class and returns that method's result.
 * Action-typed objects that carry an Id are first resolved through ObjectRegistry so the call
 * works on the registered instance. When the cast fails, the value returned differs by handler:
 * false, null, or an empty WSBResponse.
 */
using System.Collections.Generic;
using System.IO;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.BusinessObject.Reference;
using Lanvivio.Common.BusinessObject.Reference.FileSplit;

namespace Lanvivio.Platform.ObjectImpl
{
  public partial class User : AbstractBusinessObject, IUser
  {
    /// <summary>
    /// Fills the handler table with one entry per action type, keyed by the Type object. Every
    /// handler has the ActionHandler shape (AbstractAction in, object out), so the table can hold
    /// them all. Each handler then narrows the action back to the type it was registered under. Two
    /// separate types, UserActionGetFileSplitMode and UserActionGetFileSplitModeAction, are mapped
    /// to two different handlers, so they are not interchangeable.
    /// </summary>
    protected override void addHandlers()
    {
      addHandler(typeof(CourierPolicyAction), new ActionHandler(handleCourierPolicy));
      addHandler(typeof(CreateCourierAccountAction), new ActionHandler(handleCreateCourierAccount));
      addHandler(typeof(GetCourierAccountListAction), new ActionHandler(handleGetCourierAccount));
      addHandler(typeof(BusinessGroupAction), new ActionHandler(handleGetBusinessGroups));
      addHandler(typeof(UserActionGetSyncJobProxyList), new ActionHandler(handleGetSyncJobProxyList));
      addHandler(typeof(UserActionGetSyncJobs), new ActionHandler(handleGetSyncJobs));
      addHandler(typeof(UserActionGetWorkspaces), new ActionHandler(handleGetWorkspaces));
      addHandler(typeof(UserActionRefreshWorkspaces), new ActionHandler(handleRefreshWorkspaces));
      addHandler(typeof(WorkspaceActionUndoLastAction), new ActionHandler(handleUndoLastAction));
      addHandler(typeof(WorkspaceActionRedoLastAction), new ActionHandler(handleRedoLastAction));
      addHandler(typeof(UserActionGetUndoStackSizeAction), new ActionHandler(handleGetUndoLastActionStackSize));
      addHandler(typeof(UserActionGetRedoStackSizeAction), new ActionHandler(handleGetRedoLastActionStackSize));
      addHandler(typeof(SaveUserOptionAction), new ActionHandler(handleSaveUserOption));
      addHandler(typeof(RetrieveUserOptionAction), new ActionHandler(handleRetrieveUserOption));
      addHandler(typeof(RetrieveDefaultUserOptionAction), new ActionHandler(handleRetrieveDefaultUserOption));
      addHandler(typeof(UserActionRetryUpdateSyncJobs), new ActionHandler(handleRetryUpdateSyncJobs));
      addHandler(typeof(UserActionGetDownloadJob), new ActionHandler(handleGetDownloadJob));
      addHandler(typeof(UserActionGetPrintJob), new ActionHandler(handleGetPrintJob));
      addHandler(typeof(UserActionGetBatchId), new ActionHandler(handleGetBatchId));
      addHandler(typeof(UserActionGetAllWorkspaces), new ActionHandler(handleGetAllWorkspaces));
      addHandler(typeof(UserActionRefreshAllWorkspaces), new ActionHandler(handleRefreshAllWorkspaces));
      addHandler(typeof(UserActionGetIsRollbackRequired), new ActionHandler(handleGetIsRollbackRequired));
      addHandler(typeof(UserActionRemoveIsRollbackRequiredFromDictionary), new ActionHandler(handleRemoveIsRollbackRequiredFromDictionary));
      addHandler(typeof(UserActionFreezeExchange), new ActionHandler(handleFreezeExchange));
      addHandler(typeof(UserActionTrackAnalytics), new ActionHandler(handleTrackAnalytics));
      addHandler(typeof(UserActionTrackAnalytics_MELTEVEL), new ActionHandler(handleTrackAnalytics_MELTEVEL));
      addHandler(typeof(UserActionStartAnalytics), new ActionHandler(handleStartAnalytics));
      addHandler(typeof(UserActionGetWorkspaceById), new ActionHandler(handleGetWorkspaceById));
      addHandler(typeof(UserActionGetLastPasswordResetDateTime), new ActionHandler(handleGetLastPasswordResetDateTime));
      #region FileSplit
      // Entries in this region handle distribution and file-split operations: name validation,
      // create, delete, rollback and setting lists. ReportManagerAction is registered inside the
      // same region and mapped to the export handler.
      addHandler(typeof(UserActionValidateDistributionName), new ActionHandler(HandleValidateDistributionName));
      addHandler(typeof(UserActionValidateDistributionSettingName), new ActionHandler(HandleValidateDistributionSettingName));
      addHandler(typeof(ValidateworkspaceNameAction), new ActionHandler(HandleValidateWorkspaceName));
      addHandler(typeof(ValidateHostNameAction), new ActionHandler(HandleValidateHostName));
      addHandler(typeof(ValidateWorkspaceDescriptionAction), new ActionHandler(HandleValidateWorkspaceDescription));
      addHandler(typeof(UserActionCreateDistribution), new ActionHandler(HandleCreateDistribution));
      addHandler(typeof(UserActionDeleteDistribution), new ActionHandler(HandleDeleteDistribution));
      addHandler(typeof(UserActionRollBackDistribution), new ActionHandler(HandleRollBackDistribution));
      addHandler(typeof(UserActionGetDistributionsSettingList), new ActionHandler(HandleGetDistributionsSettingList));
      addHandler(typeof(ReportManagerAction), new ActionHandler(handleExportSystemCodes));
      addHandler(typeof(GetDefaultSettingAction), new ActionHandler(handleGetDefaultSetting));
      addHandler(typeof(CreateNewDistributionSettingAction), new ActionHandler(handleCreateNewDistributionSettingAction));
      addHandler(typeof(GetDistributionsListAction), new ActionHandler(HandleGetDistributionList));
      #endregion
      // Registration resumes outside the file-split region. Entries are grouped by position only,
      // so the order of these calls carries no meaning visible here.
      addHandler(typeof(UserActionGetLastLoginDate), new ActionHandler(handleGetLastLoginDate));
      addHandler(typeof(GetSessionTokenAction), new ActionHandler(handleGetSessionToken));
      addHandler(typeof(UserActionIsAnyJobRunningAction), new ActionHandler(handleIsAnyJobRunningAAction));

      addHandler(typeof(UserActionGetLanguagePreference), new ActionHandler(handleGetLanguagePreference));
      addHandler(typeof(UserActionSetLanguagePreference), new ActionHandler(handleSetLanguagePreference));
      addHandler(typeof(UserActionSetCurrentCulture), new ActionHandler(handleSetCurrentCulture));
      addHandler(typeof(UserActionGetDataSourceForBulkImport), new ActionHandler(handleGetDataSourceForBulkImport));
      addHandler(typeof(UserActionGetUserDetails), new ActionHandler(handleGetUserDetails));
      addHandler(typeof(UserActionGetUserDetailsWithAllUsers), new ActionHandler(handleUserActionGetUserDetailsWithAllUsers));
      addHandler(typeof(UserActionStartBulkImport), new ActionHandler(handleStartBulkImport));
      addHandler(typeof(UserActionGetTimeZone), new ActionHandler(handleGetTimeZone));
      addHandler(typeof(UserActionGetId), new ActionHandler(handleGetUserId));
      addHandler(typeof(CSAActionSetAdminSettings), new ActionHandler(handleCSAActionSetAdminSettings));
      addHandler(typeof(UserActionGetNextFileForPDFConversion), new ActionHandler(handleGetNextFileForPDFConversion));
      addHandler(typeof(UserActionWriteConvertedPDFToServer), new ActionHandler(handleWriteConvertedPDFToServer));
      addHandler(typeof(UserActionGetBackups), new ActionHandler(handleGetBackups));
      // This type goes to handleGetFileSplitMode. The similarly named
      // UserActionGetFileSplitModeAction further down is registered separately and goes to
      // handleGetFileSplitModeAction.
      addHandler(typeof(UserActionGetFileSplitMode), new ActionHandler(handleGetFileSplitMode));
      addHandler(typeof(UserActionGetArcWSTemplates), new ActionHandler(handleGetWSTemplates));
      addHandler(typeof(UserActionCreateWorkspace), new ActionHandler(handleCreateWorkspace));
      addHandler(typeof(UserActionCreateWorkspaceSingle), new ActionHandler(handleCreateWorkspaceSingle));
      addHandler(typeof(UserActionCreateWorkspaceWithoutDesc), new ActionHandler(handleCreateWorkspaceWithoutDesc));
      addHandler(typeof(UserActionUpdateWSSettings), new ActionHandler(handleUpdateWSSettings));
      addHandler(typeof(UserActionUpdateWorkspaceSettingsWithDesc), new ActionHandler(handleUpdateWSSettingsWithDesc));
      addHandler(typeof(ContentActionGetAvailActions), new ActionHandler(handleGetAvailActions));
      addHandler(typeof(UserActionGetWorkingSets), new ActionHandler(handleUserActionGetWorkingSets));
      addHandler(typeof(UserActionGetExchangeWorkingSets), new ActionHandler(handleUserActionGetExchangeWorkingSets));
      addHandler(typeof(UserActionGetUsersRootItems), new ActionHandler(handleUserActionGetUsersRootItems));
      addHandler(typeof(UserActionRefreshUsersRootItems), new ActionHandler(handleUserActionRefreshUsersRootItems));
      addHandler(typeof(UserActionGetAllWorkingSetList), new ActionHandler(handleGetUserActionGetAllWorkingSetList));
      addHandler(typeof(UserActionRefreshAllWorkingSetList), new ActionHandler(handleUserActionRefreshAllWorkingSetList));
      addHandler(typeof(UserActionGetAllTemplateList), new ActionHandler(handleUserActionGetAllTemplateList));
      addHandler(typeof(UserActionRefreshAllTemplateList), new ActionHandler(handleUserActionRefreshAllTemplateList));
      addHandler(typeof(UserActionGetCloneableWorkspaces), new ActionHandler(handleGetCloneableWorkspaces));
      addHandler(typeof(UserActionCloneWorkspace), new ActionHandler(handleCloneWorkspace));
      addHandler(typeof(UserActionGetNewWorkspaceCopy), new ActionHandler(handleGetNewWorkspaceCopy));
      addHandler(typeof(UserActionCancelCloneWorkspace), new ActionHandler(handleCancelCloneWorkspace));
      addHandler(typeof(UserActionStartTransactions), new ActionHandler(handleStartTransactions));
      addHandler(typeof(UserActionCancelTransactions), new ActionHandler(handleCancelTransactions));
      addHandler(typeof(UserActionCommitTransactions), new ActionHandler(handleCommitTransactions));
      addHandler(typeof(UserActionGetSessionTimeout), new ActionHandler(handleSessionTimeout));
      addHandler(typeof(UserActionGetDealGroupUsers), new ActionHandler(handleGetDealGroupUsers));
      addHandler(typeof(UserActionGetDealGroup), new ActionHandler(handleDealGroup));
      addHandler(typeof(UserActionGetDealGroupForLightStreamer), new ActionHandler(handleDealGroupForLightStreamer));
      addHandler(typeof(UserActionClearCacheDealGroup), new ActionHandler(handleClearCacheDealGroup));
      addHandler(typeof(UserActionCreateGudUsers), new ActionHandler(handleCreateGudUsers));
      addHandler(typeof(UserActionLightStreamerConnect), new ActionHandler(handleLightStreamerConnect));  
      addHandler(typeof(UserActionUpdateDMSTransferStatus), new ActionHandler(handleDMSTransferStatus));
      addHandler(typeof(UserActionPingDownloadDomain), new ActionHandler(handlePingDownloadDomainAndReportFailure));
      addHandler(typeof(UserActionPingUrlForNetworkCheck), new ActionHandler(handlePingUrlForNetworkCheck));
      addHandler(typeof(UserActionSetFileSplitModeAction), new ActionHandler(handleSetFileSplitMode));
      addHandler(typeof(UserActionGetFileSplitModeAction), new ActionHandler(handleGetFileSplitModeAction));
      addHandler(typeof(UserActionStartRefreshSession), new ActionHandler(handleStartRefreshSession));
      addHandler(typeof(UserActionStopRefreshSession), new ActionHandler(handleStopRefreshSession));
      addHandler(typeof(WorkspaceActionGetDocumentsForDownload), new ActionHandler(handleGetDocumentsForDownload));
      addHandler(typeof(CopyDocumentActionGetReviewResults), new ActionHandler(handleGetCopyDocumentReviewResults));
      addHandler(typeof(CopyDocumentActionImportResults), new ActionHandler(handleImportCopyDocumentResults));
      addHandler(typeof(UserActionBulkUpdateWorkspaces), new ActionHandler(handleBulkUpdateWorkspaces));
      addHandler(typeof(UserActionPrecallCheck), new ActionHandler(handlePreCallCheck));
      addHandler(typeof(UserActionIsLongFolderNamesSupported), new ActionHandler(handleIsLongFolderNamesSupported));
      addHandler(typeof(UserActionClearAllWorkspacesFromCache), new ActionHandler(handleClearAllWorkspacesFromCache));
      addHandler(typeof(UserActionDownloadSingleDocument), new ActionHandler(handleDownloadSingleDocument));
      addHandler(typeof(UserActionCheckFileExccedsMaxLimit), new ActionHandler(handleCheckFileExceedsMaxLimit));
      addHandler(typeof(UserActionCheckFilesExceedsMaxLimit), new ActionHandler(handleCheckFilesExceedsMaxLimit));
      addHandler(typeof(UserActionGetMaxSupportedFileSize), new ActionHandler(handleGetMaxSupportedFileSize));
      addHandler(typeof(UserActionGetMaxSupportedDCNFileSize), new ActionHandler(handleGetMaxSupportedDCNFileSize));
      addHandler(typeof(UserActionGetWorkspacesByIds), new ActionHandler(handleGetWorkspacesById));
      addHandler(typeof(UserActionSetConnectionLimit), new ActionHandler(handleSetConnectionLimit));
      addHandler(typeof(UserActionAcceptCurrentWSAgreement), new ActionHandler(handleAcceptCurrentWSAgreement));
      addHandler(typeof(UserActionSessionAliveCall), new ActionHandler(handleSessionAliveCall));  
      addHandler(typeof(UserActionGetFileSplitEmptyDB), new ActionHandler(handleGetFileSplitEmptyDB));
      addHandler(typeof(UserActionProcessSyncJob), new ActionHandler(handleProcessSyncJob));
    }

    /// <summary>
    /// Passes the sync job id, the async-logging flag and the log entries straight through and
    /// returns ProcessSyncJob's result. When the action is not a UserActionProcessSyncJob, no job
    /// runs and the boxed value false is returned.
    /// </summary>
    private object handleProcessSyncJob(AbstractAction baseAction)
    {
      UserActionProcessSyncJob action = baseAction as UserActionProcessSyncJob;
      if (action != null)
      {
        return ProcessSyncJob(action.SyncJobId, action.AsyncLoggingToFile, action.LogEntries);
      }
      return false;
    }
    /// <summary>
    /// Ignores the action's contents, runs the distributions-database creation and returns null
    /// whatever that step does, so a caller can't tell success from the return value.
    /// </summary>
    private object handleGetFileSplitEmptyDB(AbstractAction baseAction)
    {
      CreateDistributionsDB();
      return null;
    }
    /// <summary>
    /// The keep-alive call is made for any action passed in. The reply is a constant false, not an
    /// outcome of the call.
    /// </summary>
    private object handleSessionAliveCall(AbstractAction baseAction)
    {
      SessionAliveCall();
      return false;
    }

    /// <summary>
    /// Returns the acceptance result for the workspace id carried by the action, or false when the
    /// action is some other type.
    /// </summary>
    private object handleAcceptCurrentWSAgreement(AbstractAction baseAction)
    {
      UserActionAcceptCurrentWSAgreement action = baseAction as UserActionAcceptCurrentWSAgreement;
      if (action != null)
      {
        return AcceptCurrentWorkspaceAgreement(action.WorkspaceId);
      }
      return false;
    }

    /// <summary>
    /// The limit is applied only when the cast succeeds. Both paths return null, so the caller gets
    /// no confirmation either way.
    /// </summary>
    private object handleSetConnectionLimit(AbstractAction baseAction)
    {

      UserActionSetConnectionLimit action = baseAction as UserActionSetConnectionLimit;
      if (action != null)
      {
        SetConnectionLimit(action.Limit);
      }
      return null;
    }

    /// <summary>
    /// The call to GetWorkspaces is made even when the cast fails. In that case it receives null
    /// ids and false for the document-create-right filter. With a matching action, for example ids
    /// {"a","b"} and OnlyDocCreateRight true, both values pass through unchanged.
    /// </summary>
    private object handleGetWorkspacesById(AbstractAction baseAction)
    {

      UserActionGetWorkspacesByIds action = baseAction as UserActionGetWorkspacesByIds;
      string[] workspaceIds = null;
      bool withOnlyDocCreateRight = false;
      if (action != null)
      {
        workspaceIds = action.WorkspaceIds;
        withOnlyDocCreateRight = action.OnlyDocCreateRight;
      }
      return GetWorkspaces(workspaceIds, withOnlyDocCreateRight);
    }

    /// <summary>
    /// Reads no parameters from the action and returns the general size limit, boxed as object.
    /// </summary>
    private object handleGetMaxSupportedFileSize(AbstractAction baseAction)
    {
      return GetMaxSupportedFileSize();
    }

    /// <summary>
    /// Same as the general limit, but returns the separate limit used for DCN files.
    /// </summary>
    private object handleGetMaxSupportedDCNFileSize(AbstractAction baseAction)
    {
      return GetMaxSupportedDCNFileSize();
    }
    /// <summary>
    /// A null or empty file string short-circuits to false, so the limit check never sees it. For
    /// example, File "" gives false, while File "x.pdf" with IsDCN true calls
    /// CheckFileExceedsMaxLimit("x.pdf", true).
    /// </summary>
    private object handleCheckFileExceedsMaxLimit(AbstractAction baseAction)
    {
      UserActionCheckFileExccedsMaxLimit action = baseAction as UserActionCheckFileExccedsMaxLimit;
      if (action != null && action.File != null && !string.IsNullOrEmpty(action.File))
      {
        return CheckFileExceedsMaxLimit(action.File, action.IsDCN);
      }
      return false;

    }

    /// <summary>
    /// Unlike the single-file check, a missing action or a null Files collection yields null rather
    /// than false. Callers must therefore handle a null result separately from a boolean answer.
    /// </summary>
    private object handleCheckFilesExceedsMaxLimit(AbstractAction baseAction)
    {
      UserActionCheckFilesExceedsMaxLimit action = baseAction as UserActionCheckFilesExceedsMaxLimit;
      if (action != null && action.Files != null)
      {
        return CheckFilesExceedsMaxLimit(action.Files, action.IsDCN);
      }
      return null;

    }

    /// <summary>
    /// The response object carried by the action is used only for its Id. The instance held in
    /// ObjectRegistry under that Id is what gets downloaded. If the registry has no matching
    /// IDownloadDocumentResponse, the as-cast yields null and that null is passed on together with
    /// the folder path.
    /// </summary>
    private object handleDownloadSingleDocument(AbstractAction baseAction)
    {
      UserActionDownloadSingleDocument action = baseAction as UserActionDownloadSingleDocument;
      if (action != null && action.DownloadDocumentResponse != null)
      {
        IDownloadDocumentResponse downloadDocumentResponse = ObjectRegistry.getInstance().find(action.DownloadDocumentResponse.Id) as IDownloadDocumentResponse;
        return DownloadSingleDocument(downloadDocumentResponse, action.FolderPath);
      }
      return false;
    }

    /// <summary>
    /// Takes no input from the action and reports whether long folder names are supported.
    /// </summary>
    private object handleIsLongFolderNamesSupported(AbstractAction baseAction)
    {
      return IsLongFolderNamesFeatureSupported();
    }

    /// <summary>
    /// Clears every cached workspace regardless of the action's contents and returns what the clear
    /// operation reports.
    /// </summary>
    private object handleClearAllWorkspacesFromCache(AbstractAction baseAction)
    {
      return ClearAllWorkspacesFromCache();
    }

    /// <summary>
    /// The cast is not null-checked. This handler depends on being reached only through its
    /// registered type, so that action is non-null when InputData is read.
    /// </summary>
    private object handleGetCopyDocumentReviewResults(AbstractAction baseAction)
    {
      CopyDocumentActionGetReviewResults action = baseAction as CopyDocumentActionGetReviewResults;
      return GetCopyDocumentReviewResults(action.InputData);
    }

    /// <summary>
    /// Forwards the review results, the document path and the custom field columns in that order.
    /// As above, the cast result is used without a null check.
    /// </summary>
    private object handleImportCopyDocumentResults(AbstractAction baseAction)
    {
      CopyDocumentActionImportResults action = baseAction as CopyDocumentActionImportResults;
      return ImportCopyDocumentResults(action.ReviewResults, action.DocumentPath, action.CustomFieldColumns);
    }
    /// <summary>
    /// Each workspace in the action is swapped for the registered instance with the same Id before
    /// the bulk update. A null or empty array leads to BulkUpdateWorkspaces being called with an
    /// empty array. An Id with no registered IWorkspace adds a null entry rather than being
    /// skipped, so the array length always matches the input length.
    /// </summary>
    private object handleBulkUpdateWorkspaces(AbstractAction baseAction)
    {
        UserActionBulkUpdateWorkspaces action = baseAction as UserActionBulkUpdateWorkspaces;
        List<IWorkspace> workspaceList = new List<IWorkspace>();
        if (action.workspaceList != null && action.workspaceList.Length > 0)
        {
            foreach (IWorkspace workspaces in action.workspaceList)
            {
                IWorkspace workspaceObject = ObjectRegistry.getInstance().find(workspaces.Id) as IWorkspace;
                workspaceList.Add(workspaceObject);
            }
        }
        return BulkUpdateWorkspaces(workspaceList.ToArray());
    }

    /// <summary>
    /// Passes the action's document-info parameter through unchanged to build the download list.
    /// The var-typed cast relies on dispatch by the registered type.
    /// </summary>
    private object handleGetDocumentsForDownload(AbstractAction baseAction)
    {
      var action = baseAction as WorkspaceActionGetDocumentsForDownload;
      return GetDocumentListForDownLoad(action.DocumentInfoParameter);

    }

    /// <summary>
    /// The action carries no data used here. The ping, and any failure report, happen inside
    /// PingDownloadDomainAndReportFailure, whose result is returned.
    /// </summary>
    private object handlePingDownloadDomainAndReportFailure(AbstractAction baseAction)
    {
      return PingDownloadDomainAndReportFailure();
    }

    /// <summary>
    /// Returns the SessionTimeout property's current value instead of calling a method.
    /// </summary>
    private object handleSessionTimeout(AbstractAction baseAction)
    {
      return SessionTimeout;
    }

    /// <summary>
    /// Returns the network-check ping result, ignoring the action.
    /// </summary>
    private object handlePingUrlForNetworkCheck(AbstractAction baseAction)
    {
      return PingUrlForNetworkCheck();
    }
    /// <summary>
    /// The response starts as a fresh WSBResponse. A mismatched action type still returns an
    /// object, with whatever defaults WSBResponse has, instead of null. With a matching action,
    /// that placeholder is replaced by the result of starting the transactional actions.
    /// </summary>
    private object handleStartTransactions(AbstractAction baseAction)
    {
      WSBResponse response = new WSBResponse();
      if (baseAction is UserActionStartTransactions)
      {
        response = StartTransactionalActions();
      }
      return response;
    }

    /// <summary>
    /// Follows the same pattern as starting transactions: an empty WSBResponse unless the action
    /// type matches, in which case the cancel result replaces it.
    /// </summary>
    private object handleCancelTransactions(AbstractAction baseAction)
    {
      WSBResponse response = new WSBResponse();
      if (baseAction is UserActionCancelTransactions)
      {
        response = CancelTransactionalActions();
      }
      return response;
    }
    /// <summary>
    /// Commit follows the same pattern as start and cancel. Only a matching action type reaches
    /// CommitTransactionalActions.
    /// </summary>
    private object handleCommitTransactions(AbstractAction baseAction)
    {
      WSBResponse response = new WSBResponse();
      if (baseAction is UserActionCommitTransactions)
      {
        response = CommitTransactionalActions();
      }
      return response;
    }
    /// <summary>
    /// Returns null unless the action is a UserActionGetNewWorkspaceCopy. The workspace to copy is
    /// resolved through ObjectRegistry by Id, so a stale or unregistered workspace yields null
    /// before GetNewWorkspaceCopy is called. The explicit null check is covered by the is test,
    /// which is false for null.
    /// </summary>
    private object handleGetNewWorkspaceCopy(AbstractAction baseAction)
    {
      IWorkspace response = null;
      if (baseAction != null && (baseAction is UserActionGetNewWorkspaceCopy))
      {
        UserActionGetNewWorkspaceCopy action = baseAction as UserActionGetNewWorkspaceCopy;
        IWorkspace workspace = ObjectRegistry.getInstance().find(action.WorkspaceToCopy.Id) as IWorkspace;
        response = GetNewWorkspaceCopy(workspace);
      }
      return response;
    }
    /// <summary>
    /// Same placeholder pattern as the transaction handlers. An empty WSBResponse comes back unless
    /// the action matches, in which case the clone cancellation's response is returned.
    /// </summary>
    private object handleCancelCloneWorkspace(AbstractAction baseAction)
    {
      WSBResponse response = new WSBResponse();
      if (baseAction is UserActionCancelCloneWorkspace)
      {
        response = CancelCloningWorkspace();
      }
      return response;
    }
  }
}
