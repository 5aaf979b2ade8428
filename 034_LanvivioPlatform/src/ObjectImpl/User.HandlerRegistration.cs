/*
 * Maps each user-level action type to a handler method of User, and defines a group of those
 * handlers. Each handler casts the incoming AbstractAction to its expected type, unpacks its
 * fields and passes them to a User method, returning that method's result as an object. Handlers
 * that receive business objects from the caller do not use them directly: they look up each
 * object's Id in the ObjectRegistry singleton and pass on the registered instance, which is null
 * when the Id is unknown or of another type. When the action is missing or of the wrong type, the
 * fallback differs by handler: false, null, an empty WSBResponse or an empty string, and some
 * handlers throw instead.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Action.FileSplit;

namespace Lanvivio.Platform.ObjectImpl
{
    public partial class User : AbstractBusinessObject, IUser
    {
        /// <summary>
        /// Adding action handlers to the handler collection
        /// </summary>
        protected override void addHandlers()
        {
            // Each call pairs an action type with the handler that receives actions of that type;
            // the types are matched by Type objects, so near-identical names such as
            // UserActionGetFileSplitMode and UserActionGetFileSplitModeAction are separate entries
            // bound to separate handlers.
            addHandler(typeof(CourierPolicyAction), handleCourierPolicy);
            addHandler(typeof(CreateCourierAccountAction), handleCreateCourierAccount);
            addHandler(typeof(GetCourierAccountListAction), handleGetCourierAccount);
            addHandler(typeof(BusinessGroupAction), handleGetBusinessGroups);
            
            addHandler(typeof(UserActionGetSyncJobProxyList), handleGetSyncJobProxyList);
            addHandler(typeof(UserActionGetSyncJobs), handleGetSyncJobs);
            addHandler(typeof(UserActionGetWorkspaces), handleGetWorkspaces);
            addHandler(typeof(UserActionSearchWorkspaces), handleSearchWorkspaces);
            addHandler(typeof(UserActionSearchWorkspace), handleSearchWorkspace);
            addHandler(typeof(UserActionRefreshWorkspaces), handleRefreshWorkspaces);
            addHandler(typeof(WorkspaceActionUndoLastAction), handleUndoLastAction);
            addHandler(typeof(WorkspaceActionRedoLastAction), handleRedoLastAction);
            addHandler(typeof(UserActionGetUndoStackSizeAction), handleGetUndoLastActionStackSize);
            addHandler(typeof(UserActionGetRedoStackSizeAction), handleGetRedoLastActionStackSize);
            addHandler(typeof(SaveUserOptionAction), handleSaveUserOption);
            addHandler(typeof(RetrieveUserOptionAction), handleRetrieveUserOption);
            addHandler(typeof(RetrieveDefaultUserOptionAction), handleRetrieveDefaultUserOption);
            addHandler(typeof(UserActionRetryUpdateSyncJobs), handleRetryUpdateSyncJobs);
            addHandler(typeof(UserActionGetDownloadJob), handleGetDownloadJob);
            addHandler(typeof(UserActionGetPrintJob), handleGetPrintJob);
            addHandler(typeof(UserActionGetBatchId), handleGetBatchId);
            addHandler(typeof(UserActionGetAllWorkspaces), handleGetAllWorkspaces);
            addHandler(typeof(UserActionRefreshAllWorkspaces), handleRefreshAllWorkspaces);
            addHandler(typeof(UserActionGetIsRollbackRequired), handleGetIsRollbackRequired);
            addHandler(typeof(UserActionRemoveIsRollbackRequiredFromDictionary), handleRemoveIsRollbackRequiredFromDictionary);
            addHandler(typeof(UserActionFreezeExchange), handleFreezeExchange);

            addHandler(typeof(UserActionTrackAnalytics), handleTrackAnalytics);
            addHandler(typeof(UserActionTrackAnalytics_MELTEVEL), handleTrackAnalytics_MELTEVEL);
            addHandler(typeof(UserActionStartAnalytics), handleStartAnalytics);
            addHandler(typeof(UserActionGetWorkspaceById), handleGetWorkspaceById);
            addHandler(typeof(UserActionGetLastPasswordResetDateTime), handleGetLastPasswordResetDateTime);


            addHandler(typeof(UserActionValidateDistributionName), HandleValidateDistributionName);
            addHandler(typeof(UserActionValidateDistributionSettingName), HandleValidateDistributionSettingName);
            addHandler(typeof(ValidateworkspaceNameAction), HandleValidateWorkspaceName);
            addHandler(typeof(ValidateHostNameAction), HandleValidateHostName);
            addHandler(typeof(ValidateWorkspaceDescriptionAction), HandleValidateWorkspaceDescription);
            addHandler(typeof(UserActionCreateDistribution), HandleCreateDistribution);
            addHandler(typeof(UserActionDeleteDistribution), HandleDeleteDistribution);
            addHandler(typeof(UserActionRollBackDistribution), HandleRollBackDistribution);
            addHandler(typeof(UserActionGetDistributionsSettingList), HandleGetDistributionsSettingList);
            addHandler(typeof(ReportManagerAction), handleExportSystemCodes);
            addHandler(typeof(GetDefaultSettingAction), handleGetDefaultSetting);
            addHandler(typeof(CreateNewDistributionSettingAction), handleCreateNewDistributionSettingAction);
            addHandler(typeof(GetDistributionsListAction), HandleGetDistributionList);
            addHandler(typeof(UserActionGetLastLoginDate), handleGetLastLoginDate);
            addHandler(typeof(GetSessionTokenAction), handleGetSessionToken);

            addHandler(typeof(UserActionGetAllSupportedCountries), handleGetAllCountries);
            addHandler(typeof(UserActionGetAllSupportedChallengeQuestions), handleGetAllChallengeQuestions);
            addHandler(typeof(UserActionGetMyUserProfileData), handleGetMyUserProfileData);
            addHandler(typeof(UserActionGetILCWorkspaces), handleGetILCWorkspaces);
            addHandler(typeof(UserActionIsAnyJobRunningAction), handleIsAnyJobRunningAAction);
            addHandler(typeof(UserActionGetLanguagePreference), handleGetLanguagePreference);
            addHandler(typeof(UserActionSetLanguagePreference), handleSetLanguagePreference);
            addHandler(typeof(UserActionSetCurrentCulture), handleSetCurrentCulture);
            addHandler(typeof(UserActionGetDataSourceForBulkImport), handleGetDataSourceForBulkImport);
            addHandler(typeof(UserActionGetUserDetails), handleGetUserDetails);
            addHandler(typeof(UserActionGetUserDetailsWithAllUsers), handleUserActionGetUserDetailsWithAllUsers);   
            addHandler(typeof(UserActionStartBulkImport), handleStartBulkImport);
            addHandler(typeof(UserActionGetTimeZone), handleGetTimeZone);
            addHandler(typeof(UserActionGetId), handleGetUserId);
            addHandler(typeof(CSAActionSetAdminSettings), handleCSAActionSetAdminSettings);
            addHandler(typeof(UserActionGetNextFileForPDFConversion), handleGetNextFileForPDFConversion);
            addHandler(typeof(UserActionWriteConvertedPDFToServer), handleWriteConvertedPDFToServer);
            addHandler(typeof(UserActionGetBackups), handleGetBackups);
            addHandler(typeof(UserActionGetFileSplitMode), handleGetFileSplitMode);
            addHandler(typeof(UserActionGetArcWSTemplates), handleGetWSTemplates);
            addHandler(typeof(UserActionCreateWorkspace), handleCreateWorkspace);
            addHandler(typeof(UserActionCreateWorkspaceWithoutDesc),handleCreateWorkspaceWithoutDesc );
            addHandler(typeof(UserActionUpdateWSSettings), handleUpdateWSSettings);
            addHandler(typeof(UserActionUpdateWorkspaceSettingsWithDesc), handleUpdateWSSettingsWithDesc);
            addHandler(typeof(ContentActionGetAvailActions), handleGetAvailActions);
            addHandler(typeof(UserActionGetWorkingSets), handleUserActionGetWorkingSets);
            addHandler(typeof(UserActionGetExchangeWorkingSets), handleUserActionGetExchangeWorkingSets);
            addHandler(typeof(UserActionGetUsersRootItems), handleUserActionGetUsersRootItems);
            addHandler(typeof(UserActionRefreshUsersRootItems), handleUserActionRefreshUsersRootItems);
            addHandler(typeof(UserActionGetAllWorkingSetList), handleGetUserActionGetAllWorkingSetList);
            addHandler(typeof(UserActionRefreshAllWorkingSetList), handleUserActionRefreshAllWorkingSetList);
            addHandler(typeof(UserActionGetAllTemplateList), handleUserActionGetAllTemplateList);
            addHandler(typeof(UserActionRefreshAllTemplateList), handleUserActionRefreshAllTemplateList);
            addHandler(typeof(UserActionGetCloneableWorkspaces), handleGetCloneableWorkspaces);
            addHandler(typeof(UserActionCloneWorkspace), handleCloneWorkspace);
            addHandler(typeof(UserActionGetNewWorkspaceCopy), handleGetNewWorkspaceCopy);
            addHandler(typeof(UserActionCancelCloneWorkspace), handleCancelCloneWorkspace);
            addHandler(typeof(UserActionStartTransactions), handleStartTransactions);
            addHandler(typeof(UserActionCancelTransactions), handleCancelTransactions);
            addHandler(typeof(UserActionCommitTransactions), handleCommitTransactions);
            
            addHandler(typeof(UserActionGetSessionTimeout), handleSessionTimeout);
            addHandler(typeof(UserActionGetDealGroupUsers), handleGetDealGroupUsers);
            addHandler(typeof(UserActionGetDealGroup), handleDealGroup);
            addHandler(typeof(UserActionGetDealGroupForLightStreamer), handleDealGroupForLightStreamer);
            addHandler(typeof(UserActionClearCacheDealGroup), handleClearCacheDealGroup);
            addHandler(typeof(UserActionCreateGudUsers), handleCreateGudUsers);
            addHandler(typeof(UserActionLightStreamerConnect), handleLightStreamerConnect);
            addHandler(typeof(UserActionUpdateDMSTransferStatus), handleDMSTransferStatus);
            addHandler(typeof(UserActionPingDownloadDomain), handlePingDownloadDomainAndReportFailure);
            addHandler(typeof(UserActionPingUrlForNetworkCheck), handlePingUrlForNetworkCheck);
            addHandler(typeof(UserActionSetFileSplitModeAction), handleSetFileSplitMode);
            addHandler(typeof(UserActionGetFileSplitModeAction), handleGetFileSplitModeAction);
            addHandler(typeof(UserActionStartRefreshSession), handleStartRefreshSession);
            addHandler(typeof(UserActionStopRefreshSession), handleStopRefreshSession);
            addHandler(typeof(WorkspaceActionGetDocumentsForDownload), handleGetDocumentsForDownload);

            addHandler(typeof(CopyDocumentActionGetReviewResults), handleGetCopyDocumentReviewResults);
            addHandler(typeof(CopyDocumentActionImportResults), handleImportCopyDocumentResults);
            addHandler(typeof(UserActionBulkUpdateWorkspaces), handleBulkUpdateWorkspaces);
            addHandler(typeof(UserActionPrecallCheck), handlePreCallCheck);
            addHandler(typeof(UserActionIsLongFolderNamesSupported), handleIsLongFolderNamesSupported);
            addHandler(typeof(UserActionClearAllWorkspacesFromCache), handleClearAllWorkspacesFromCache);
            addHandler(typeof(UserActionDownloadSingleDocument), handleDownloadSingleDocument);
            // Runs after all the registrations above, adding the session and limit handlers on top
            // of this set.
            addSessionAndLimitHandlers();
        }

        #region Action Handlers
        /// <summary>
        /// Returns the boxed bool false when the action is not a UserActionDownloadSingleDocument
        /// or carries no DownloadDocumentResponse, so callers must handle a bool result besides
        /// whatever DownloadSingleDocument returns.
        /// </summary>
        private object handleDownloadSingleDocument(AbstractAction baseAction)
        {
            UserActionDownloadSingleDocument action = baseAction as UserActionDownloadSingleDocument;
            if (null != action && null != action.DownloadDocumentResponse)
            {
                // The response is resolved by Id through the registry instead of using the object
                // on the action. A lookup miss or a non-IDownloadDocumentResponse entry yields
                // null, and that null is passed on unchanged together with the folder path.
                IDownloadDocumentResponse downloadResponse =
                            ObjectRegistry.getInstance().find(action.DownloadDocumentResponse.Id) as IDownloadDocumentResponse;

               return  DownloadSingleDocument(downloadResponse, action.FolderPath);
            }
            return false;
        }
        /// <summary>
        /// Delegates with no use of the action argument, so any action routed here, even a null
        /// one, gets the same answer.
        /// </summary>
        private object handleIsLongFolderNamesSupported(AbstractAction baseAction)
        {
            return IsLongFolderNamesFeatureSupported();
        }
        private object handleClearAllWorkspacesFromCache(AbstractAction baseAction)
        {
            return ClearAllWorkspacesFromCache();
        }
        private object handleGetCopyDocumentReviewResults(AbstractAction baseAction)
        {
            // The `as` cast is not checked: an action of another type becomes null and reading
            // InputData then throws a NullReferenceException instead of returning a fallback.
            CopyDocumentActionGetReviewResults action = baseAction as CopyDocumentActionGetReviewResults;
            return GetCopyDocumentReviewResults(action.InputData);
        }
        private object handleImportCopyDocumentResults(AbstractAction baseAction)
        {
            // Same unchecked cast as above; the review results, document path and custom field
            // columns are forwarded in that order without validation.
            CopyDocumentActionImportResults action = baseAction as CopyDocumentActionImportResults;
            return ImportCopyDocumentResults(action.ReviewResults, action.DocumentPath, action.CustomFieldColumns);
        }
        private object handleBulkUpdateWorkspaces(AbstractAction baseAction)
        {
            // A wrong action type makes action null, so the workspaceList read below throws rather
            // than returning a value.
            UserActionBulkUpdateWorkspaces action = baseAction as UserActionBulkUpdateWorkspaces;
            List<IWorkspace> workspaceLst = new List<IWorkspace>();
            // A null or empty list skips the loop, and BulkUpdateWorkspaces then receives an empty
            // array rather than null.
            if (action.workspaceList != null && action.workspaceList.Length > 0)
            {
                foreach (IWorkspace workSpace in action.workspaceList)
                {
                    // Each workspace is swapped for the registry instance with the same Id.
                    // Entries are not filtered, so for three submitted workspaces of which one Id
                    // is unknown, the array passed on has three slots with a null in the unknown
                    // one's position.
                    IWorkspace workspaceToImport = ObjectRegistry.getInstance().find(workSpace.Id) as IWorkspace;
                    workspaceLst.Add(workspaceToImport);
                }
            }
                return BulkUpdateWorkspaces(workspaceLst.ToArray());
        }

        private object handleGetDocumentsForDownload(AbstractAction baseAction)
        {
            // Unchecked cast; a mismatched action throws when DocumentInfoParameter is read.
            WorkspaceActionGetDocumentsForDownload action = baseAction as WorkspaceActionGetDocumentsForDownload;
            return GetDocumentListForDownLoad(action.DocumentInfoParameter);
        }        
        private object handlePingDownloadDomainAndReportFailure(AbstractAction baseAction)
        {
            return PingDownloadDomainAndReportFailure();
        }
        private object handleSessionTimeout(AbstractAction baseAction)
        {
            // Returns the SessionTimeout property value; the action is not inspected.
            return SessionTimeout;
        }
        private object handlePingUrlForNetworkCheck(AbstractAction baseAction)
        {
            return PingUrlForNetworkCheck();
        }
        private object handleStartTransactions(AbstractAction baseAction)
        {
            // The response is created up front so that an action of another type still yields an
            // empty WSBResponse instead of null; the same pattern holds for the cancel and commit
            // handlers below.
            WSBResponse response = new WSBResponse();
            if (baseAction is UserActionStartTransactions)
            {
                response = StartTransactionalActions();
            }
            return response;
        }
        private object handleCancelTransactions(AbstractAction baseAction)
        {
           WSBResponse response = new WSBResponse();
           if (baseAction is UserActionCancelTransactions)
            {
                response = CancelTransactionalActions();
            }
            return response;
        }

        private object handleCommitTransactions(AbstractAction baseAction)
        {
            // Commit only runs for a UserActionCommitTransactions; the type test also rejects
            // null, since `is` is false for null.
            WSBResponse response = new WSBResponse();
            if (baseAction is UserActionCommitTransactions)
            {
                response = CommitTransactionalActions();
            }
            return response;
        }

        private object handleGetNewWorkspaceCopy(AbstractAction baseAction)
        {
            // Stays null when the action is null or of another type, so callers receive null
            // instead of a workspace.
            IWorkspace workspace = null;
            if ((null != baseAction) && (baseAction is UserActionGetNewWorkspaceCopy))
            {
                UserActionGetNewWorkspaceCopy action = baseAction as UserActionGetNewWorkspaceCopy;
                // WorkspaceToCopy is not checked, so an action without it throws here. The
                // registry lookup can still give null, which GetNewWorkspaceCopy then receives.
                IWorkspace workspaceToCopy = ObjectRegistry.getInstance().find(action.WorkspaceToCopy.Id) as IWorkspace;
                workspace = GetNewWorkspaceCopy(workspaceToCopy);
            }
            return workspace;
        }
        private object handleCancelCloneWorkspace(AbstractAction baseAction)
        {
            WSBResponse response = new WSBResponse();
            // Unlike the clone handler, the action carries no data; only its type decides whether
            // cancellation runs.
            if (baseAction is UserActionCancelCloneWorkspace)
            {
                response = CancelCloningWorkspace();
            }
            return response;
        }
        private object handleCloneWorkspace(AbstractAction baseAction)
        {
           // A failed cast leaves this empty WSBResponse as the result, mirroring the transaction
           // handlers.
           WSBResponse response = new WSBResponse();
           UserActionCloneWorkspace action = baseAction as UserActionCloneWorkspace;
            if (action != null)
            {
                // The workspace is looked up by the action's Workspace Id, and a null Workspace
                // throws here. The clone details from the action are passed alongside the
                // looked-up instance.
                IWorkspace workspace = ObjectRegistry.getInstance().find(action.Workspace.Id) as IWorkspace;
                response = CloneWorkspace(workspace, action.WorkspaceDetails);
            }    
            return response;
        }

        private object handleGetCloneableWorkspaces(AbstractAction baseAction)
        {
            // Null is the result for any action that is not a UserActionGetCloneableWorkspaces,
            // including a null action.
            object response = null;
            if (baseAction is UserActionGetCloneableWorkspaces)
            {
                response = GetCloneableWorkspaces();
            }
            return response;
        }

        private object handleUserActionRefreshAllTemplateList(AbstractAction baseAction)
        {
            // This group of list handlers only tests the action for null and never checks its
            // type, so any non-null action routed here triggers the call.
            if (baseAction != null)
            {
                return RefreshTemplateList();
            }
            return null;
        }
        private object handleUserActionGetAllTemplateList(AbstractAction baseAction)
        {
            if (baseAction != null)
            {
                return RefreshTemplateList();
            }
            return null;
        }
        private object handleUserActionRefreshAllWorkingSetList(AbstractAction baseAction)
        {
            if (baseAction != null)
            {
                return RefreshWorkingSetList();
            }
            return null;
        }
        private object handleGetUserActionGetAllWorkingSetList(AbstractAction baseAction)
        {
            if (baseAction != null)
            {
                return GetWorkingSetList();
            }
            return null;
        }
        private object handleUserActionRefreshUsersRootItems(AbstractAction baseAction)
        {
            if (baseAction != null)
            {
                return RefreshUsersRootItems();
            }
            return null;
        }
        private object handleStartBulkImport(AbstractAction baseAction)
        {
            // Runs the import only for a UserActionStartBulkImport (or a subclass); anything else
            // returns null.
            if (baseAction is UserActionStartBulkImport)
            {
                return StartBulkImport();
            }
            return null;
        }

        private object handleUserActionGetWorkingSets(AbstractAction baseAction)
        {
            if (baseAction != null)
            {
                return GetWorkingSets();
            }
            return null;
        }

        private object handleUserActionGetExchangeWorkingSets(AbstractAction baseAction)
        {
            if (baseAction != null)
            {
                return GetExchangeWorkingSets();
            }
            return null;
        }
        private object handleUserActionGetUsersRootItems(AbstractAction baseAction)
        {
            if (baseAction != null)
            {
                return GetUsersRootItems();
            }
            return null;
        }
        private object handleGetTimeZone(AbstractAction baseAction)
        {
            // The empty string is the result only for a null action; any non-null action returns
            // the TimeZone property, whatever its value.
            string timezone = string.Empty;
            if (baseAction != null)
            {
                return TimeZone;
            }
            return timezone;
        }
        private object handleGetAvailActions(AbstractAction baseAction)
        {
            IBusinessObject[] contents = null;
            // The cast is unchecked: an action of another type makes this line throw, so the null
            // test below only covers a missing ContentIds array.
            IBusinessObject[] actionContents = (baseAction as ContentActionGetAvailActions).ContentIds;
            if (actionContents != null)
            {
                // The resolved array keeps the input's length and order, so for two content ids
                // where the second is unknown, getAvailableActions receives an array of two with
                // null at index 1. A null element in ContentIds throws when its Id is read.
                contents = new IBusinessObject[actionContents.Length];
                for (int i = 0; i < actionContents.Length; i++)
                {
                    contents[i] = ObjectRegistry.getInstance().find(actionContents[i].Id);
                }
            }
            // Reached with contents still null when ContentIds was null, so getAvailableActions
            // must handle a null array.
            return getAvailableActions(contents);
        }

        private object handleGetWSTemplates(AbstractAction baseAction)
        {
            UserActionGetArcWSTemplates action = baseAction as UserActionGetArcWSTemplates;
            if (action != null)
            {
                // With a workspace to clone, only templates compatible with that workspace are
                // returned. Without one, the full template list is returned. A wrong action type
                // returns null.
                if (action.WorkspaceToBeClone != null)
                {
                    // The workspace is taken from the registry by Id; a miss passes null to
                    // GetCloneableWorkspaceTemplates.
                    IWorkspace WorkspaceToBeClone = ObjectRegistry.getInstance().find(action.WorkspaceToBeClone.Id) as IWorkspace;
                    return GetCloneableWorkspaceTemplates(WorkspaceToBeClone);
                }
                return GetWorkspaceTemplates();
            }
            return null;
        }
        private object handleCreateWorkspaceWithoutDesc(AbstractAction baseAction)
        {
            UserActionCreateWorkspaceWithoutDesc action = baseAction as UserActionCreateWorkspaceWithoutDesc;
            if (action != null)
            {
                // Uses the three-argument CreateWorkspace overload with template id, name and host
                // name and no description; other action types give null.
                return CreateWorkspace(action.TemplateId, action.WorkspaceName, action.HostName);
            }
            return null;
        }
        #endregion
    }
}
