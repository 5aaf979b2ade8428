/*
 * Edits the current workspace's settings through a view. It opens on a global launch event, loads
 * the general workspace data, and builds a tree of setting items for each settings tab, binding
 * every item to its business setting. UI edits flow to the business objects through
 * PropertyChanged, and server-side changes flow back through the dirty-object handler. The Save
 * action validates the general data, then sends general data, footer, splash and setting changes
 * in that order, stopping at the first failure that carries an error code. Cancel asks for
 * confirmation only when something has changed, then discards the pending changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Client.WSBClientV2.Common;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings
{
	public class WorkspaceSettingsPresenter : WSBProgressNotificationPresenter
	{
		private IWorkspaceSettingsView view;
		/// <summary>
		/// True only while OnDirtyObject copies server values into UI items, so that
		/// OnWorkspaceSettingPropertyChanged does not send those same values back through
		/// SetSettingValue.
		/// </summary>
		private bool isUpdating;
		/// <summary>
		/// Kept between launches: if CommonData has no current workspace on a later launch, the
		/// previous one is reused.
		/// </summary>
		private IWorkspace currentWorkspace;
		/// <summary>
		/// Filled only by the WorkspaceData action; until then it is empty, so the validators pass
		/// and IsAnySettingChanged finds no changed entries in it.
		/// </summary>
		private List<WorkspaceData> wsDataList = new List<WorkspaceData>();

		/// <summary>
		/// Subscribes to the global launch event and the dirty-object event, and passes the
		/// description length limit from ExchangeValidation to the view.
		/// </summary>
		public WorkspaceSettingsPresenter(IWorkspaceSettingsView view) : base(view)
		{
			this.view = view;
            CommonData.Instance().LaunchExchangeSettingsView += OnLaunchExchangeSettingsView;
            DirtyObjectsRenderer.dirtyObjectHandler += OnDirtyObject;
			view.ProcessAction += OnProcessAction;
            view.ExchangeDescriptionMaxLength = ExchangeValidation.DescriptionMaxLength;
		}

        private void OnLaunchExchangeSettingsView(object sender, EventArgs e)
        {
            try
            {
                // Clears bindings left from an earlier opening before any setting items are built
                // again.
                UnbindAll();

                if (CommonData.Instance().CurrentWorkspace != null)
                {
                    currentWorkspace = CommonData.Instance().CurrentWorkspace;
                }

                // With no workspace ever set, the view is not shown at all.
                if (currentWorkspace == null)
                {
                    return;
                }

                currentWorkspace.GetWorkspaceData();
                CommonData.Instance().RequestLoadSplashSettings(this, EventArgs.Empty);
                CommonData.Instance().RequestLoadFooterSettings(this, EventArgs.Empty);
                view.ShowWorkspaceSettingsView();
            }
            catch (UserCancelledException ucExcep)
            {
                ILCException.HandleException(ucExcep);
            }
        }

        /// <summary>
        /// Runs when business objects are reported dirty. Each one that maps to a
        /// UIWorkspaceSettingItem has its values and its dependents' values refreshed, and the view
        /// redraws that item.
        /// </summary>
        protected virtual void OnDirtyObject(ICollection<IBusinessObject> bizObjectList)
        {
            // A null or empty collection leaves isUpdating untouched.
            if (bizObjectList == null || bizObjectList.Count < 1) return;
            isUpdating = true;

            foreach (IBusinessObject busObject in bizObjectList)
            {
                if (busObject != null)
                {
                    IUIObject uiObject = findUIObject(busObject);
                    if (uiObject != null && uiObject is UIWorkspaceSettingItem)
                    {
                        // then work on it
                        UpdateWSSettingUIObject(uiObject as UIWorkspaceSettingItem);
                        view.RefreshData(uiObject as UIWorkspaceSettingItem);
                    }
                }
            }

            isUpdating = false;
        }

		/// <summary>
		/// Copies Enable and SettingValue from the bound business setting into the item, then
		/// recurses into its dependents. If an item has no bound setting or no setting data, its
		/// whole subtree is skipped, because the recursion sits inside that check.
		/// </summary>
		private void UpdateWSSettingUIObject(UIWorkspaceSettingItem wsSettingItem)
		{
			if (wsSettingItem == null)
			{
				return;
			}
			IWorkspaceSetting wsSettingBObj = findBusinessObject(wsSettingItem) as IWorkspaceSetting;
			if (wsSettingBObj != null && wsSettingBObj.WorkspaceSettingData != null)
			{
			    wsSettingItem.Enable = wsSettingBObj.WorkspaceSettingData.Enable;
				wsSettingItem.SettingValue = wsSettingBObj.WorkspaceSettingData.SettingValue;
				if (wsSettingItem.DependencySettings != null && wsSettingItem.DependencySettings.Count > 0)
				{
					foreach (UIWorkspaceSettingItem childSettingItem in wsSettingItem.DependencySettings)
					{
						UpdateWSSettingUIObject(childSettingItem);
					}
				}
			}
		}

		/// <summary>
		/// Returns an empty string when no workspace is loaded.
		/// </summary>
		internal string GetWorkspaceName()
		{
			string workspaceName = string.Empty;
			if (currentWorkspace != null)
			{
				workspaceName = currentWorkspace.getName();
			}

			return workspaceName;
		}

		/// <summary>
		/// Builds the UI tree recursively. Null or empty input gives an empty list, and settings
		/// with no data are dropped. Each child list is built before the parent link is set, so
		/// every child in the returned tree points to its parent item.
		/// </summary>
		private List<UIWorkspaceSettingItem> GetUIWorkspaceSettingItems(IWorkspaceSetting[] workspaceSettings)
		{
			List<UIWorkspaceSettingItem> uiWSSettingItems = new List<UIWorkspaceSettingItem>();
			if (workspaceSettings == null || workspaceSettings.Length == 0)
			{
				return uiWSSettingItems;
			}

			foreach (IWorkspaceSetting wsSetting in workspaceSettings)
			{
				if (wsSetting != null && wsSetting.WorkspaceSettingData != null)
				{
					UIWorkspaceSettingItem uiWSSettingItem = new UIWorkspaceSettingItem(wsSetting.WorkspaceSettingData.SettingName, wsSetting.WorkspaceSettingData.SettingDescription, wsSetting.WorkspaceSettingData.SettingValue, wsSetting.WorkspaceSettingData.SettingType, wsSetting.WorkspaceSettingData.OptionValues, wsSetting.WorkspaceSettingData.OptionText, wsSetting.WorkspaceSettingData.Enable, wsSetting.WorkspaceSettingData.GroupSettingDescription, wsSetting.WorkspaceSettingData.GroupSettingId, wsSetting.WorkspaceSettingData.MaxLength);
					// Each item's edits reach the business object through this handler.
					uiWSSettingItem.PropertyChanged += OnWorkspaceSettingPropertyChanged;
					IWorkspaceSetting[] childWSSettings = wsSetting.DependentSettings();
					if (childWSSettings != null && childWSSettings.Length > 0)
					{
						uiWSSettingItem.DependencySettings = GetUIWorkspaceSettingItems(childWSSettings);
						if (uiWSSettingItem.DependencySettings != null && uiWSSettingItem.DependencySettings.Count > 0)
						{
							foreach (UIWorkspaceSettingItem childWSSetting in uiWSSettingItem.DependencySettings)
							{
								childWSSetting.ParentSettingItem = uiWSSettingItem;
							}
						}
					}
					// Any earlier binding of this business setting is removed first, so only the
					// newly built item stays paired with it.
					unbind(wsSetting);
					bind(uiWSSettingItem, wsSetting);

					uiWSSettingItems.Add(uiWSSettingItem);
				}
			}
			return uiWSSettingItems;
		}

		/// <summary>
		/// Counts ancestors through ParentSettingItem. For example, a child of a child of a
		/// top-level item gives 2, and a top-level item gives 0.
		/// </summary>
		internal int GetWorkspaceSettingIndent(UIWorkspaceSettingItem uiWSSettingItem)
		{
			int indent = 0;
			for (UIWorkspaceSettingItem parentWSSetting = uiWSSettingItem.ParentSettingItem; parentWSSetting != null; parentWSSetting = parentWSSetting.ParentSettingItem)
			{
				indent++;
			}
			return indent;
		}

		/// <summary>
		/// Forwards a changed SettingValue to the bound business setting and shows any failure
		/// message. Changes made during a dirty refresh, and changes on unbound items, are ignored.
		/// </summary>
		private void OnWorkspaceSettingPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (isUpdating)
			{
				return;
			}
			UIWorkspaceSettingItem uiWSSettingItem = sender as UIWorkspaceSettingItem;
			if (uiWSSettingItem == null)
			{
				return;
			}
			IWorkspaceSetting wsSetting = GetBusinessObject(uiWSSettingItem) as IWorkspaceSetting;
			if (wsSetting == null)
			{
				return;
			}

			WSBResponse checkResult = new WSBResponse();
			// For any other property name, checkResult stays the newly constructed WSBResponse.
			switch (e.PropertyName)
			{
				case "SettingValue":
					checkResult = wsSetting.SetSettingValue(uiWSSettingItem.SettingValue);
					break;
			}

			// A failure with an empty error code is not shown.
			if (checkResult.MainResponse == Response.Failure && !string.IsNullOrEmpty(checkResult.ErrorCode))
			{
				view.ShowErrorMessage(GetErrorMessage(checkResult.ErrorCode));
			}
		}

		/// <summary>
		/// A pending change on the workspace object counts first, then an edit on the footer or
		/// splash tab (the Save steps that send them). Otherwise an entry counts as changed when
		/// PropertyValue differs from PropertyOriginalValue by reference-type equality.
		/// </summary>
		internal bool IsAnySettingChanged()
		{
			bool isAnySettingChanged = false;

			// With no workspace loaded, nothing counts as changed.
			if (currentWorkspace == null)
			{
				return false;
			}

			if (currentWorkspace.IsContainChanged)
			{
				return true;
			}
			IFooterData footerData = currentWorkspace.GetFooterData();
			ISplashData splashData = currentWorkspace.GetSplashData();
			if ((footerData != null && footerData.hasStatus(ChangeStatus.Updated)) || (splashData != null && splashData.hasStatus(ChangeStatus.Updated)))
			{
				return true;
			}
			if (wsDataList != null && wsDataList.Count > 0)
			{
				foreach (WorkspaceData wsData in wsDataList)
				{
					if (wsData.PropertyOriginalValue != wsData.PropertyValue)
					{
						isAnySettingChanged = true;
						break;
					}
				}
			}

			return isAnySettingChanged;
 		}

		/// <summary>
		/// Dispatches on the view's CurrentAction. The three settings tabs differ only in the
		/// WorkspaceSettingType they request. Each request rebuilds and rebinds the whole item tree
		/// for that tab.
		/// </summary>
		private void OnProcessAction(object sender, EventArgs e)
		{
			try
			{
				if (currentWorkspace == null)
				{
					return;
				}
				WorkspaceSettingAction action = view.CurrentAction;
				switch (action)
				{
					case WorkspaceSettingAction.AdvancedSettings:
						IWorkspaceSetting[] advSettings = currentWorkspace.GetWorkspaceSettings(WorkspaceSettingType.Advanced);
						List<UIWorkspaceSettingItem> uiWSSettingItems = GetUIWorkspaceSettingItems(advSettings);
						view.ShowWorkspaceSettings(uiWSSettingItems);
						break;

					case WorkspaceSettingAction.DocAndFolSettings:
						IWorkspaceSetting[] docFolderSettings = currentWorkspace.GetWorkspaceSettings(WorkspaceSettingType.Documents);
						uiWSSettingItems = GetUIWorkspaceSettingItems(docFolderSettings);
						view.ShowWorkspaceSettings(uiWSSettingItems);
						break;

					case WorkspaceSettingAction.UserAndGroupSettings:
						IWorkspaceSetting[] userAndGroupSettings = currentWorkspace.GetWorkspaceSettings(WorkspaceSettingType.UsersGroups);
						uiWSSettingItems = GetUIWorkspaceSettingItems(userAndGroupSettings);
						view.ShowWorkspaceSettings(uiWSSettingItems);
						break;

					case WorkspaceSettingAction.WorkspaceData:
						// Reads from the cached workspace field; this list is
						// the one the validators and Save step 1 use.
						this.wsDataList = currentWorkspace.GetWorkspaceData();
						view.ShowWorkspaceDataForView(this.wsDataList);
						break;

					// Early returns inside this try still run the finally block, so the wait
					// window is hidden on every exit path.
					case WorkspaceSettingAction.Save:
						IJob saveWsDataJob = null;
                        IJob saveChangesJob = null;
						try
						{
							/* Validations before save settings */
							if (!ValidateWorkspceName())
							{
								((WorkspaceSettingsView)this.view).CurrentAction = WorkspaceSettingAction.None;
								return;
							}

							if (!ValidateHostName())
							{
								((WorkspaceSettingsView)this.view).CurrentAction = WorkspaceSettingAction.None;
								return;
							}

							if (!ValidateDescription())
							{
								((WorkspaceSettingsView)this.view).CurrentAction = WorkspaceSettingAction.None;
								return;
							}

                            // Runs before any save job is started.
                            currentWorkspace.PreCallCheck();

							//1. Workspace Data
							saveWsDataJob = currentWorkspace.SaveWorkspaceData(this.wsDataList);            // save workspace general data to server
							// A job that fails without an error code does not stop the sequence;
							// later steps still run.
							if (saveWsDataJob != null && saveWsDataJob.JobResult.MainResponse == Response.Failure && !string.IsNullOrEmpty(saveWsDataJob.JobResult.ErrorCode))
							{
								view.ShowErrorMessage(GetErrorMessage(saveWsDataJob.JobResult.ErrorCode));
								((WorkspaceSettingsView)this.view).CurrentAction = WorkspaceSettingAction.None;
								return;
							}

                            //2. Footer Settings
                            saveChangesJob = currentWorkspace.SaveFooterDataChanges();
                            if (saveChangesJob != null && saveChangesJob.JobResult.MainResponse == Response.Failure && !string.IsNullOrEmpty(saveChangesJob.JobResult.ErrorCode))
                            {
                                view.ShowErrorMessage(GetErrorMessage(saveChangesJob.JobResult.ErrorCode));
                                ((WorkspaceSettingsView)this.view).CurrentAction = WorkspaceSettingAction.None;
                                return;
                            }

                            //3. Splash Settings
                            saveChangesJob = currentWorkspace.SaveSplashDataChanges();
                            if (saveChangesJob != null && saveChangesJob.JobResult.MainResponse == Response.Failure && !string.IsNullOrEmpty(saveChangesJob.JobResult.ErrorCode))
                            {
                                view.ShowErrorMessage(GetErrorMessage(saveChangesJob.JobResult.ErrorCode));
                                ((WorkspaceSettingsView)this.view).CurrentAction = WorkspaceSettingAction.None;
                                return;
                            }

							//4. Workspace Settings
                            saveChangesJob = currentWorkspace.SaveWorkspaceSettingsChanges();
							if (saveChangesJob != null && saveChangesJob.JobResult.MainResponse == Response.Failure && !string.IsNullOrEmpty(saveChangesJob.JobResult.ErrorCode))
							{
								view.ShowErrorMessage(GetErrorMessage(saveChangesJob.JobResult.ErrorCode));
								((WorkspaceSettingsView)this.view).CurrentAction = WorkspaceSettingAction.None;
								return;
							}

							((WorkspaceSettingsView)this.view).CloseForm();
							// Only after all four steps succeed is the form closed, the workspace
							// reloaded from the server and the begin-open-workspace event raised.
							currentWorkspace.RetrieveWorkspaceFromServer();
							if (currentWorkspace != null)
							{
								CommonData.Instance().RaiseBeginOpenWorkspace(this, new WorkspaceEventArgs(currentWorkspace));
							}
						}
						catch (UserCancelledException ucExcep)
						{
							// On cancellation, pending setting changes are discarded and the form
							// is closed, rather than leaving the view open.
							ILCException.HandleException(ucExcep);
						    if (saveWsDataJob != null)
						    {
						        while (!saveWsDataJob.IsJobCompleted())
						        {
						        }
						    }
                            if (saveChangesJob != null)
                            {
                                while (!saveChangesJob.IsJobCompleted())
                                {
                                }
                            }
                            if (currentWorkspace != null)
                            {
                                currentWorkspace.CancelWorkspaceSettingsChanges();
                            }
							((WorkspaceSettingsView)this.view).CloseForm();
							return;
						}
						catch (ILCBaseApplicationException ilcExc)
						{
							// Falls back to the generic WS_Save_Error text when the error code has
							// no message.
							string errorMessage = GetErrorMessage(ilcExc.ErrorCode);
							if (string.IsNullOrEmpty(errorMessage))
							{
								errorMessage = GetErrorMessage("WS_Save_Error");
							}
							view.ShowErrorMessage(errorMessage);
							((WorkspaceSettingsView)this.view).CurrentAction = WorkspaceSettingAction.None;
							return;
						}
						finally
						{
							view.ShowWaitWindow = false;
						}
						break;
					case WorkspaceSettingAction.Cancel:
						// With nothing changed, the form closes without asking.
						bool isCancelReady = true;
						if (IsAnySettingChanged())
						{
							isCancelReady = view.ShowConfirmationMessage(ILResources.GetString("WS_Cancel_Warning"));
						}
						// Declining the confirmation keeps the form open with its edits and resets
						// CurrentAction to None.
						if (isCancelReady)
						{
							currentWorkspace.CancelWorkspaceSettingsChanges();
							((WorkspaceSettingsView)this.view).CloseForm();
						}
						else
						{
							((WorkspaceSettingsView)this.view).CurrentAction = WorkspaceSettingAction.None;
						}
						break;
				}
			}
			catch (UserCancelledException ucExcep)
			{
			    ILCException.HandleException(ucExcep);
			}
		}

		/// <summary>
		/// Valid when the list is empty or has no entry named exactly WorkspaceName. Otherwise the
		/// value is valid only if CurrentUser.ValidateWorkspaceName returns no error code; on an
		/// error, the code's resource text is shown.
		/// </summary>
		private bool ValidateWorkspceName()
		{
			bool isValid = true;
			if (this.wsDataList != null && this.wsDataList.Count > 0)
			{
				WorkspaceData wsName = this.wsDataList.Find(wsDataObj => wsDataObj.PropertyName == "WorkspaceName");
				if (wsName != null)
				{
					var result = CurrentUser.ValidateWorkspaceName(wsName.PropertyValue);
					if (!string.IsNullOrEmpty(result.ErrorCode))
					{
						view.ShowErrorMessage(ILResources.GetString(result.ErrorCode));
						isValid = false;
					}
				}
			}
			return isValid;
		}

		/// <summary>
		/// Same pattern as ValidateWorkspceName, keyed on the exact, case-sensitive name
		/// WorkSpaceHost.
		/// </summary>
		private bool ValidateHostName()
		{
			bool isValid = true;
			if (this.wsDataList != null && this.wsDataList.Count > 0)
			{
				WorkspaceData wsHost = this.wsDataList.Find(wsDataObj => wsDataObj.PropertyName == "WorkSpaceHost");
				if (wsHost != null)
				{
					var result = CurrentUser.ValidateHostName(wsHost.PropertyValue);
					if (!string.IsNullOrEmpty(result.ErrorCode))
					{
						view.ShowErrorMessage(ILResources.GetString(result.ErrorCode));
						isValid = false;
					}
				}
			}
			return isValid;
		}

		/// <summary>
		/// Same pattern, keyed on WorkSpaceDescription and checked with
		/// ValidateWorkspaceDescription.
		/// </summary>
		private bool ValidateDescription()
		{
			bool isValid = true;
			if (this.wsDataList != null && this.wsDataList.Count > 0)
			{
				WorkspaceData wsDescription = this.wsDataList.Find(wsDataObj => wsDataObj.PropertyName == "WorkSpaceDescription");
				if (wsDescription != null)
				{
					var result = CurrentUser.ValidateWorkspaceDescription(wsDescription.PropertyValue);
					if (!string.IsNullOrEmpty(result.ErrorCode))
					{
						view.ShowErrorMessage(ILResources.GetString(result.ErrorCode));
						isValid = false;
					}
				}
			}
			return isValid;
		}
	}
}
