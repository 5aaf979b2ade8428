/*
 * Turns incoming AbstractAction objects into calls on User operations. Most handlers cast the base
 * action to the action type they expect, read its parameters, call the matching User method and
 * return the result as Object. When the action is of another type, a handler returns a fixed
 * fallback: null, false, true, String.Empty, a new WSBResponse or Response.INVALID_PARAMS. Some
 * handlers ignore the action entirely, and some cast it without checking. Actions tied to a
 * workspace look the workspace up in ObjectRegistry by Id before the call. The nested
 * KeepSessionAlive class runs a thread-pool loop that binds a Context for the user and refreshes
 * the session through SynchronizationManager at a fixed interval until it is told to stop.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Policy;
using System.Threading;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Platform.ObjectImpl
{
	public partial class User : AbstractBusinessObject, IUser
	{
		#region User Action Handlers

		/// <summary>
		/// Returns the result of CreateWorkspace for a UserActionCreateWorkspace, and null when the
		/// action is of any other type.
		/// </summary>
		private Object handleCreateWorkspace(AbstractAction baseAction)
		{
			UserActionCreateWorkspace action = baseAction as UserActionCreateWorkspace;
			if (action != null)
				return CreateWorkspace(action.TemplateId, action.WorkspaceName, action.HostName, action.Description, action.CusipId);
			return null;
		}

		/// <summary>
		/// Looks the workspace up again in the registry by the Id carried on the action, rather
		/// than using the action's own workspace object. Because the result is cast with `as`, an
		/// Id that does not resolve to an IWorkspace reaches UpdateWorkspaceSettings as null. False
		/// means the action type did not match.
		/// </summary>
		private Object handleUpdateWSSettingsWithDesc(AbstractAction baseAction)
		{
			var action = baseAction as UserActionUpdateWorkspaceSettingsWithDesc;
			if (action != null)
			{
				var workspace = ObjectRegistry.getInstance().find(action.Workspace.Id) as IWorkspace;
				return UpdateWorkspaceSettings(workspace, action.Description, action.Cusip);
			}
			return false;
		}

		/// <summary>
		/// Uses the same registry lookup as the overload that takes a description, but calls the
		/// one-argument UpdateWorkspaceSettings, with no description or Cusip.
		/// </summary>
		private Object handleUpdateWSSettings(AbstractAction baseAction)
		{
			var action = baseAction as UserActionUpdateWSSettings;
			if (action != null)
			{
				var workspace = ObjectRegistry.getInstance().find(action.Workspace.Id) as IWorkspace;
				return UpdateWorkspaceSettings(workspace);
			}
			return false;
		}

		/// <summary>
		/// Reads the FileSplitMode property directly and returns null for other action types.
		/// handleGetFileSplitModeAction is separate: it calls IsFileSplitMode() and ignores the
		/// action type.
		/// </summary>
		private Object handleGetFileSplitMode(AbstractAction baseAction)
		{
			Object retVal = null;

			if (baseAction is UserActionGetFileSplitMode)
			{
				retVal = FileSplitMode;
			}

			return retVal;
		}
		/// <summary>
		/// Needs both the right action type and a non-null ContentWriterItem. If either is missing,
		/// it returns false and WriteConvertedPDFFileToServer is never called.
		/// </summary>
		private Object handleWriteConvertedPDFToServer(AbstractAction baseAction)
		{
			var action = baseAction as UserActionWriteConvertedPDFToServer;
			if (action != null && action.ContentWriterItem != null)
			{
				return WriteConvertedPDFFileToServer(action.ContentWriterItem);
			}
			return false;
		}

		private Object handleGetNextFileForPDFConversion(AbstractAction baseAction)
		{
			// FileTypesToProcess on the action limits which files the next-file lookup may
			// consider.
			UserActionGetNextFileForPDFConversion action = baseAction as UserActionGetNextFileForPDFConversion;
			if (action != null)
			{
				return GetNextFileForPDFConversion(action.FileTypesToProcess);
			}
			return null;
		}

		/// <summary>
		/// Returns String.Empty, not null, for other action types, so callers that expect a string
		/// still get one.
		/// </summary>
		private Object handleGetUserId(AbstractAction baseAction)
		{
			if (baseAction is UserActionGetId)
				return GetUserId();
			return String.Empty;
		}

		/// <summary>
		/// Calls the two-argument GetUserDetails, passing AllUserDetails along with EmailIds.
		/// handleGetUserDetails below calls the overload that takes only EmailIds.
		/// </summary>
		private Object handleUserActionGetUserDetailsWithAllUsers(AbstractAction baseAction)
		{
			Object retVal = null;

			UserActionGetUserDetailsWithAllUsers action = baseAction as UserActionGetUserDetailsWithAllUsers;
			if (action != null)
			{
				retVal = GetUserDetails(action.AllUserDetails, action.EmailIds);
			}

			return retVal;
		}

		private Object handleGetUserDetails(AbstractAction baseAction)
		{
			Object retVal = null;

			UserActionGetUserDetails action = baseAction as UserActionGetUserDetails;
			if (action != null)
			{
				retVal = GetUserDetails(action.EmailIds);
			}

			return retVal;
		}

		private Object handleGetDealGroupUsers (AbstractAction baseAction)
		{
			UserActionGetDealGroupUsers action = baseAction as UserActionGetDealGroupUsers;

			if (action == null)
				return null;

			return GetDealGroupUsers(action.DealGroupId, action.Role);
		}

		private Object handleDMSTransferStatus (AbstractAction baseAction)
		{
			UserActionUpdateDMSTransferStatus action = baseAction as UserActionUpdateDMSTransferStatus;
			// Starts with an empty WSBResponse, so a mismatched action still returns a non-null
			// response object instead of null.
			WSBResponse retVal = new WSBResponse();

			if (action != null)
			{
				retVal = UpdateDMSTransferStatus(action.TransferStatus);
			}

			return retVal;
		}

		private Object handleLightStreamerConnect(AbstractAction baseAction)
		{
			// Ignores the action and returns the result of LightStreamerConnect directly.
			return LightStreamerConnect();
		}


		private Object handleCreateGudUsers (AbstractAction baseAction)
		{
			Object retVal = null;

			UserActionCreateGudUsers action = baseAction as UserActionCreateGudUsers;
			if (action != null)
			{
				retVal = CreateGudUsers(action.GudUserDetails);
			}

			return retVal;
		}




		/// <summary>
		/// Passes all three selectors on the action (data source type, operation type and import
		/// object type) straight to GetDataSourceForBulkImport.
		/// </summary>
		private Object handleGetDataSourceForBulkImport (AbstractAction baseAction)
		{
			Object retVal = null;

			UserActionGetDataSourceForBulkImport action = baseAction as UserActionGetDataSourceForBulkImport;
			if (action != null)
			{
				retVal = GetDataSourceForBulkImport(action.DataSourceType, action.OperationType, action.ImportObjectType);
			}

			return retVal;
		}

		/// <summary>
		/// Returns true even when the cast fails and no settings are stored, so true does not
		/// confirm that SetAdminSettings ran.
		/// </summary>
		private Object handleCSAActionSetAdminSettings(AbstractAction baseAction)
		{
			CSAActionSetAdminSettings action = baseAction as CSAActionSetAdminSettings;
			if (action != null)
				SetAdminSettings(action.AdapterSettings);
			return true;
		}

		/// <summary>
		/// Ignores the action, because SetCurrentCulture takes no arguments. Always reports true.
		/// </summary>
		private Object handleSetCurrentCulture(AbstractAction baseAction)
		{
			SetCurrentCulture();
			return true;
		}

		private Object handleGetLanguagePreference(AbstractAction baseAction)
		{
			return LanguagePreference;
		}

		private Object handleSetLanguagePreference(AbstractAction baseAction)
		{
			UserActionSetLanguagePreference action = baseAction as UserActionSetLanguagePreference;
			// Copies the action's LanguagePreference into the property and reports true.
			LanguagePreference = action.LanguagePreference;
			return true;
		}

		/// <summary>
		/// Looks up the workspace named by WorkspaceToInclude in the registry and passes it to
		/// GetILCWorkspaces.
		/// </summary>
		private Object handleGetILCWorkspaces(AbstractAction baseAction)
		{
			UserActionGetILCWorkspaces action = baseAction as UserActionGetILCWorkspaces;
			var workspace = ObjectRegistry.getInstance().find(action.WorkspaceToInclude.Id) as IWorkspace;
			return GetILCWorkspaces(workspace);
		}

		private Object handleGetAllCountries(AbstractAction baseAction)
		{
			return GetAllSupportedCountries();
		}

		private Object handleGetAllChallengeQuestions(AbstractAction baseAction)
		{
			return GetAllSupportedChallengeQuestions();
		}

		private Object handleGetMyUserProfileData(AbstractAction baseAction)
		{
			return GetMyUserProfileData();
		}

		private Object handleGetSessionToken(AbstractAction baseAction)
		{
			return GetSessionToken();
		}
		private Object handleGetLastLoginDate(AbstractAction baseAction)
		{
			return LastLoginDate;
		}

		private Object handleSearchWorkspaces(AbstractAction baseAction)
		{
			Object retVal = null;	
			UserActionSearchWorkspaces action = baseAction as UserActionSearchWorkspaces;
			if (action != null)
			{
				// Passes all seven search criteria through unchanged, including the
				// ExactMatchWithWSName switch.
				retVal = searchWorkspaces(action.WorkspaceName, action.Description, action.HostName, action.IndustryCode, action.Phase, action.ViewType, action.ExactMatchWithWSName);
			}		
			return retVal;
		}
		private Object handleSearchWorkspace(AbstractAction baseAction)
		{
			Object retVal = null;
			UserActionSearchWorkspace action = baseAction as UserActionSearchWorkspace;
			if (action != null)
			{
				retVal = searchWorkspace(action.WorkspaceName, action.WorkspaceId);
			}
			return retVal;
		}
		/// <summary>
		/// Always returns null. The retry runs only when the action is a
		/// UserActionRetryUpdateSyncJobs.
		/// </summary>
		private Object handleRetryUpdateSyncJobs(AbstractAction baseAction)
		{
			if (baseAction is UserActionRetryUpdateSyncJobs)
				RetryUpdateSyncJobs();
			return null;
		}
		private Object handleGetDownloadJob(AbstractAction baseAction)
		{
			return GetDownloadJob();
		}
		/// <summary>
		/// Hands the DownloadJob carried on the action to GetPrintJob.
		/// </summary>
		private Object handleGetPrintJob(AbstractAction baseAction)
		{
			var action = baseAction as UserActionGetPrintJob;
			return GetPrintJob(action.DownloadJob);

		}
		private Object handleGetBatchId(AbstractAction baseAction)
		{
			// The batch id is requested for one workspace together with the objects selected in
			// it.
			var action = baseAction as UserActionGetBatchId;
			return GetBatchId(action.WorkspaceId, action.SelectedObjects);
		}

		private Object handleGetWorkspaces(AbstractAction baseAction)
		{
			return getWorkspaceList();
		}
		private Object handleGetBackups(AbstractAction baseAction)
		{
			return GetBackups();
		}
		private Object handleRefreshWorkspaces(AbstractAction baseAction)
		{
			return RefreshWorkspaceList();
		}

		/// <summary>
		/// Has two paths. When WorkspaceToInclude is set, its registry instance goes to the
		/// getAllWorkspaceList overload that takes a workspace; otherwise the parameterless
		/// overload runs.
		/// </summary>
		private Object handleGetAllWorkspaces(AbstractAction baseAction)
		{
			UserActionGetAllWorkspaces action = baseAction as UserActionGetAllWorkspaces;
			if (action.WorkspaceToInclude != null)
			{
				var workspace = ObjectRegistry.getInstance().find(action.WorkspaceToInclude.Id) as IWorkspace;
				return getAllWorkspaceList(workspace);
			}
			
			return getAllWorkspaceList();
		}

		private Object handleGetWorkspaceById(AbstractAction baseAction)
		{
			var action = baseAction as UserActionGetWorkspaceById;
			return GetWorkspaceById(action.WorkspaceId);
		}

		private Object handlePreCallCheck(AbstractAction baseAction)
		{
			return PreCallCheck();
		}
		
		private Object handleGetLastPasswordResetDateTime(AbstractAction baseAction)
		{
			return GetLastPasswordResetDateTime();
		}

		private Object handleRefreshAllWorkspaces(AbstractAction baseAction)
		{
			return RefreshAllWorkspaceList();
		}


		/// <summary>
		/// The rollback-required state is looked up by WorkspaceId.
		/// handleRemoveIsRollbackRequiredFromDictionary below removes that entry and returns null.
		/// </summary>
		private Object handleGetIsRollbackRequired(AbstractAction baseAction)
		{
			UserActionGetIsRollbackRequired action = baseAction as UserActionGetIsRollbackRequired;
			return GetIsRollbackRequired(action.WorkspaceId);
		}


		private Object handleRemoveIsRollbackRequiredFromDictionary(AbstractAction baseAction)
		{
			UserActionRemoveIsRollbackRequiredFromDictionary action = baseAction as UserActionRemoveIsRollbackRequiredFromDictionary;
			RemoveIsRollbackRequiredFromDictionary(action.WorkspaceId);
			return null;
		}

		private Object handleFreezeExchange(AbstractAction baseAction)
		{
			UserActionFreezeExchange action = baseAction as UserActionFreezeExchange;
			return FreezeExchange(action.WorkspaceId);
		}

		/// <summary>
		/// Properties must hold a Dictionary&lt;string, object&gt;; the explicit cast throws
		/// InvalidCastException for any other type.
		/// </summary>
		private Object handleTrackAnalytics(AbstractAction baseAction)
		{
			UserActionTrackAnalytics action = baseAction as UserActionTrackAnalytics;
			TrackAnalytics(action.EventType, (Dictionary<string, object>)action.Properties);
			return null;
		}

		/// <summary>
		/// Follows the same TrackAnalytics path as handleTrackAnalytics, but accepts the
		/// UserActionTrackAnalytics_MELTEVEL action type.
		/// </summary>
		private Object handleTrackAnalytics_MELTEVEL(AbstractAction baseAction)
		{
			UserActionTrackAnalytics_MELTEVEL action = baseAction as UserActionTrackAnalytics_MELTEVEL;
			TrackAnalytics(action.EventType, (Dictionary<string, object>)action.Properties);
			return null;
		}

		/// <summary>
		/// Ignores the action, starts analytics and returns null.
		/// </summary>
		public object handleStartAnalytics(AbstractAction baseAction)
		{
			StartAnalytics();
			return null;
		}

		/// <summary>
		/// Stores the IsFileSplitMode flag from the action through SetFileSplitMode and returns
		/// null.
		/// </summary>
		private Object handleSetFileSplitMode(AbstractAction baseAction)
		{
			UserActionSetFileSplitModeAction action = baseAction as UserActionSetFileSplitModeAction;
			SetFileSplitMode(action.IsFileSplitMode);
			return null;
		}

		private Object handleGetFileSplitModeAction(AbstractAction baseAction)
		{
			return IsFileSplitMode();
		}
		private Object handleIsAnyJobRunningAAction(AbstractAction baseAction)
		{
			return IsAnyJobRunning();
		}

		private Object handleGetSyncJobProxyList(AbstractAction baseAction)
		{
			return getSyncJobProxyList();
		}

		private Object handleGetSyncJobs(AbstractAction baseAction)
		{
			return GetSyncJobs();
		}

		#endregion User Action Handlers

		/// <summary>
		/// Uses the user's Name as its display name.
		/// </summary>
		public override String getDisplayName()
		{
			return this.Name;
		}

		#region User Option Action Handlers

		/// <summary>
		/// The undo and redo handlers ignore their action and return null. The two stack-size
		/// handlers below report how many steps are left to undo or redo.
		/// </summary>
		private Object handleUndoLastAction(AbstractAction baseAction)
		{
			UndoLastAction();
			return null;
		}

		private Object handleRedoLastAction(AbstractAction baseAction)
		{
			RedoLastAction();
			return null;
		}

		private Object handleGetUndoLastActionStackSize(AbstractAction baseAction)
		{
			return GetUndoStackSize();
		}

		private Object handleGetRedoLastActionStackSize(AbstractAction baseAction)
		{
			return GetRedoStackSize();
		}

		/// <summary>
		/// Uses the same empty-WSBResponse fallback as handleDMSTransferStatus, so a mismatched
		/// action gets a non-null response.
		/// </summary>
		private Object handleSaveUserOption(AbstractAction baseAction)
		{
			SaveUserOptionAction action = baseAction as SaveUserOptionAction;
			WSBResponse retVal = new WSBResponse();

			if (action != null)
			{
				retVal = SaveUserOption(action.UserPreference);
			}

			return retVal;
		}

		private Object handleRetrieveUserOption(AbstractAction baseAction)
		{
			Object retVal = null;

			if (baseAction is RetrieveUserOptionAction)
			{
				retVal = RetrieveUserOption();
			}

			return retVal;
		}

		private Object handleRetrieveDefaultUserOption(AbstractAction baseAction)
		{
			Object retVal = null;

			if (baseAction is RetrieveDefaultUserOptionAction)
			{
				retVal = RetrieveDefaultUserOption();
			}

			return retVal;
		}

		#endregion User Option Action Handlers

		#region File Split Action Handlers

		private Object HandleGetDistributionList(AbstractAction baseAction)
		{
			Object retVal = null;

			GetDistributionsListAction action = baseAction as GetDistributionsListAction;
			if (action != null)
			{
				// Passes the Refresh flag through alongside the search criteria.
				retVal = GetDistributionsList(action.SearchCriteria, action.Refresh);
			}

			return retVal;
		}

		private Object HandleCreateDistribution(AbstractAction baseAction)
		{
			Object retVal = null;

			UserActionCreateDistribution action = baseAction as UserActionCreateDistribution;
			if (action != null)
			{
				retVal = CreateDistribution(action.Name, action.DistributionType);
			}

			return retVal;
		}

		private Object HandleDeleteDistribution(AbstractAction baseAction)
		{
			UserActionDeleteDistribution action = baseAction as UserActionDeleteDistribution;
			// Response.INVALID_PARAMS is returned when the action type does not match; otherwise
			// the caller gets the Response from DeleteDistribution. HandleRollBackDistribution
			// follows the same pattern.
			Response retVal = Response.INVALID_PARAMS;
			if (action != null)
			{
				retVal = DeleteDistribution(action.Distribution);
			}

			return retVal;
		}

		private Object HandleRollBackDistribution(AbstractAction baseAction)
		{
			UserActionRollBackDistribution action = baseAction as UserActionRollBackDistribution;
			Response retVal = Response.INVALID_PARAMS;
			if (action != null)
			{
				retVal = RollBackDistribution(action.Distribution);
			}

			return retVal;
		}

		private Object HandleValidateDistributionName(AbstractAction baseAction)
		{
			Object retVal = null;

			UserActionValidateDistributionName action = baseAction as UserActionValidateDistributionName;
			if (action != null)
			{
				// Passes both the old and the new name to IsValidDistributionName.
				retVal = IsValidDistributionName(action.OldDistributionName, action.DistributionName);
			}

			return retVal;
		}

		private object HandleValidateWorkspaceName(AbstractAction baseAction)
		{
			Object retVal = null;

			ValidateworkspaceNameAction action = baseAction as ValidateworkspaceNameAction;
			if (action != null)
			{
				retVal = ValidateWorkspaceName(action.WorkspaceName);
			}

			return retVal;
		}

		private object HandleValidateWorkspaceDescription(AbstractAction baseAction)
		{
			Object retVal = null;

			ValidateWorkspaceDescriptionAction action = baseAction as ValidateWorkspaceDescriptionAction;
			if (action != null)
			{
				retVal = ValidateWorkspaceDescription(action.WorkspaceDescription);
			}

			return retVal;
		}

		private object HandleValidateHostName(AbstractAction baseAction)
		{
			Object retVal = null;

			ValidateHostNameAction action = baseAction as ValidateHostNameAction;
			if (action != null)
			{
				retVal = ValidateHostName(action.HostName);
			}

			return retVal;
		}

		private Object HandleValidateDistributionSettingName(AbstractAction baseAction)
		{
			Object retVal = null;

			UserActionValidateDistributionSettingName action = baseAction as UserActionValidateDistributionSettingName;
			if (action != null)
			{
				// Passes the new name, the old name and the setting type, in that order.
				retVal = ValidateDistributionSettingName(action.NewSettingName, action.OldSettingName, action.DistributionSettingType);
			}

			return retVal;
		}

		private Object HandleGetDistributionsSettingList(AbstractAction baseAction)
		{
			Object retVal = null;

			UserActionGetDistributionsSettingList action = baseAction as UserActionGetDistributionsSettingList;
			if (action != null)
			{
				// The third argument to GetDistributionsSettingList is always false here; only the
				// setting type and IncludeNone come from the action.
				retVal = GetDistributionsSettingList(action.DistSettingType, action.IncludeNone, false);
			}

			return retVal;
		}

		#endregion File Split Action Handlers

		private Object handleExportSystemCodes(AbstractAction baseAction)
		{
			Object retVal = null;

			ReportManagerAction action = baseAction as ReportManagerAction;
			if (action != null)
			{
				// The report is shaped by the lookup type and format type, and is tied to the
				// workspace and folder content path carried on the ReportManagerAction.
				retVal = ExportSystemCodes(action.SysCodesLookupsType, action.ReportFormatType, action.WorkspaceID, action.FolderContentPath);
			}

			return retVal;
		}
		private Object handleGetDefaultSetting(AbstractAction baseAction)
		{
			Object retVal = null;

			GetDefaultSettingAction action = baseAction as GetDefaultSettingAction;
			if (action != null)
			{
				retVal = GetDefaultSetting(action.DistributionType);
			}

			return retVal;
		}
		private Object handleCreateNewDistributionSettingAction(AbstractAction baseAction)
		{
			Object retVal = null;

			CreateNewDistributionSettingAction action = baseAction as CreateNewDistributionSettingAction;
			if (action != null)
			{
				retVal = CreateNewDistributionSetting(action.DistSettingName, action.DistributionSettingType);
			}

			return retVal;
		}

		private Object handleGetBusinessGroups(AbstractAction baseAction)
		{
			if (baseAction is BusinessGroupAction)
				return GetAllBusinessGroups();
			return null;
		}

		private Object handleCreateCourierAccount(AbstractAction baseAction)
		{
			// The account on the action goes to ProcessCourierAccount; other action types get
			// null.
			CreateCourierAccountAction action = baseAction as CreateCourierAccountAction;
			if (action != null)
				return ProcessCourierAccount(action.Account);
			return null;
		}

		private Object handleGetCourierAccount(AbstractAction baseAction)
		{
			if (baseAction is GetCourierAccountListAction)
				return GetCourierAccounts();
			return null;
		}
		private Object handleCourierPolicy(AbstractAction baseAction)
		{
			if (baseAction is CourierPolicyAction)
				return GetCourierPolicy();
			return null;
		}

		/// <summary>
		/// The three deal-group handlers below ignore their action and return the result of the
		/// User method directly.
		/// </summary>
		private Object handleDealGroup(AbstractAction baseAction)
		{
			return GetDealGroup();
		}
        
        private Object handleDealGroupForLightStreamer(AbstractAction baseAction)
        {
            return GetDealGroupForLightStreamer();
        }

		private Object handleClearCacheDealGroup(AbstractAction baseAction)
		{
			return RemoveDealGroupFromCache();
		}

		/// <summary>
		/// Returns the result of StartRefreshSession for a UserActionStartRefreshSession, and null
		/// otherwise.
		/// </summary>
		private Object handleStartRefreshSession(AbstractAction baseAction)
		{
			Object retVal = null;

			if (baseAction is UserActionStartRefreshSession)
			{
				retVal = StartRefreshSession();
			}

			return retVal;
		}

		/// <summary>
		/// Stops the refresh session identified by the Guid on the action and always returns null.
		/// </summary>
		private Object handleStopRefreshSession(AbstractAction baseAction)
		{
			UserActionStopRefreshSession action = baseAction as UserActionStopRefreshSession;
			if (action != null)
				StopRefreshSession(action.Guid);
			return null;
		}

		#region KeepSessinAlive Class

		/// <summary>
		/// Keeps a user session alive from a background thread. StartRefreshSession queues one loop
		/// on the thread pool and returns this instance's GUID. StopRefreshSession sets a flag that
		/// the loop checks once a second. The flags are cleared when the loop exits, so the same
		/// instance can be started again.
		/// </summary>
		private class KeepSessionAlive
		{
			/// <summary>
			/// Generated once per instance in the parameterless constructor, so every start on this
			/// instance returns the same value.
			/// </summary>
			private string GUID;
			/// <summary>
			/// Holds half of the interval passed to StartRefreshSession. The loop compares it
			/// against the minutes part of the stopwatch's elapsed time.
			/// </summary>
			private int refreshInterval;
			/// <summary>
			/// Set by the worker thread when it begins, not by StartRefreshSession, and cleared in
			/// the worker's finally block.
			/// </summary>
			private bool isRefreshStarted;
			private bool isStopRequested;

			private User user;
			private ISession clientSession;
			private WProxy proxy;

			public KeepSessionAlive()
			{
				GUID = Guid.NewGuid().ToString();
			}

			/// <summary>
			/// Chains to this() so that the GUID is assigned before the collaborators are stored.
			/// </summary>
			public KeepSessionAlive(User user, ISession clientSession, WProxy proxy) :
				this()
			{
				this.user = user;
				this.clientSession = clientSession;
				this.proxy = proxy;
			}

			public string StartRefreshSession(int refreshInterval)
			{
				// Uses integer division, so 20 gives 10 and 15 gives 7. The field is overwritten
				// even while a loop is running, and that loop reads the new value on its next
				// one-second check.
				this.refreshInterval = (refreshInterval / 2);
				// Queues no new work item while a loop is marked as running or a stop is still
				// pending.
				if (!this.isRefreshStarted && !isStopRequested)
				{
					ThreadPool.QueueUserWorkItem(new WaitCallback(RunRefreshSession));
				}
				return GUID;
			}

			/// <summary>
			/// Only sets the flag. The loop sees it within about a second and breaks out.
			/// </summary>
			public void StopRefreshSession()
			{
				isStopRequested = true;
			}

			private void RunRefreshSession(Object thisDoesNothing)
			{
				Context context = null;
				try
				{
					isRefreshStarted = true;
					Stopwatch watch = new Stopwatch();
					watch.Start();
					// The Context is built from the client session, the user and the proxy, and
					// stays bound on this pool thread for the whole loop.
					context = new Context(clientSession, user, proxy);
					context.bind();

					while (true)
					{
						if (isStopRequested)
						{
							break;
						}

						// Elapsed.Minutes is the minutes part (0–59) of the elapsed time, not the
						// total minutes. With refreshInterval 10, the check first passes at 10:00
						// elapsed. The reset right after it means the refresh fires once per
						// interval, not on every one-second tick within that minute.
						if (watch.Elapsed.Minutes == refreshInterval)
						{
							SynchronizationManager.Instance.RefreshUserSession();
							watch.Reset();
							watch.Start();
						}
						// This one-second sleep sets both how quickly a stop request is noticed
						// and how precisely the refresh is timed.
						System.Threading.Thread.Sleep(1000);
					}//End of Loop
					watch.Stop();
				}
				catch (Exception exp)
				{
					// Any exception, including one from RefreshUserSession, ends the loop and goes
					// to ILCException.HandleException. The finally block still runs afterwards.
					ILCException.HandleException(exp);
				}
				finally
				{
					// Context is null only if the code failed before the Context was built, so
					// there is nothing to unbind in that case.
					if (context != null)
						context.unbind();
					// Both flags are reset whenever the loop ends, which lets the same instance be
					// started again.
					isStopRequested = false;
					isRefreshStarted = false;
				}

			} //End of Thread Call Back
		} //KeepSessinAlive

		#endregion
	} //End of class
}
