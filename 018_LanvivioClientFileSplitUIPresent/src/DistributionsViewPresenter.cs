/*
 * Shows the user's file-split distributions (postings) in an IDistributionsView and turns the
 * view's action requests into calls on the selected distribution, its workspace and the current
 * user. Construction subscribes to the view's ProcessAction event, to several events on the shared
 * Fecilitator singleton and to dirty-object notifications, then loads the list at once.
 * GetAllDistribution is the common reload path: it caches the workspaces, rebuilds the bound rows,
 * re-reads the selection's available actions and sets the mode flags on the view.
 * mView_ProcessAction switches on mView.CurrentAction; several branches check shared-mode
 * availability, act on Fecilitator.Instance.CurrentDistribution, send an analytics dictionary and
 * reload. OnSelect and OnDistributionSelected set that current distribution from the view's
 * selected row, and the action branches read it from there.
 */
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.FileSplit.UI.Common;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Common.EventArgClasses;
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.LongPaths;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace Lanvivio.Client.FileSplit.UI.Presenters
{
    /// <summary>
    /// Holds one view, a workspace cache and the list kept by the last LoadDistribution action;
    /// every full rebuild of the rows goes through FillDistributions, so each UI row stays bound to
    /// the distribution object it was built from.
    /// </summary>
    public class DistributionsViewPresenter : FileSplitPresenter
    {
        /// <summary>
        /// The same object as the view passed to the base constructor, kept with its
        /// IDistributionsView type so the presenter can reach the distribution-specific members.
        /// </summary>
        IDistributionsView mView;

        /// <summary>
        /// Workspace cache filled by LoadWorkspaces on each GetAllDistribution call; alerts,
        /// rollback, permissions and the unfreeze check look workspaces up here, while resume
        /// fetches a fresh collection through GetWorkspaces. It is left unchanged when there is no
        /// current user.
        /// </summary>
        ICollection<IWorkspace> workspaces;

        /// <summary>
        /// Only OnLoad assigns this field, because GetAllDistribution stores its result in a local
        /// of the same name. OnValidateAndShowUnFreezeMessage therefore works on the list from the
        /// last LoadDistribution action and does nothing before one has run.
        /// </summary>
        IDistribution[] distributions = null;

        /// <summary>
        /// Subscriptions and the first list load both happen during construction, so the view must
        /// already accept Data, WorkspacesList and action updates before this constructor returns.
        /// </summary>
        public DistributionsViewPresenter(IDistributionsView view) : base(view)
        {
            this.mView = view;
            this.Initialize();
        }

        private void Initialize()
        {
            // Every user action in the view arrives through this one event and is dispatched by
            // mView_ProcessAction according to mView.CurrentAction.
            mView.ProcessAction += new EventHandler<EventArgs>(mView_ProcessAction);
            // Fecilitator.Instance is a shared singleton, so these handlers react to wizard,
            // search and save-as-draft requests raised anywhere through it, not only by this
            // presenter.
            Fecilitator.Instance.StartDistributionWizard += new EventHandler<EventArgs>(OnStartDistributionWizard);
            Fecilitator.Instance.SearchDistributions += new EventHandler<SearhEventsArgs>(OnSearchDistributions);
            Fecilitator.Instance.AfterSaveAsDraft += new EventHandler<EventArgs>(OnAfterSaveAsDraft);
            // The first load runs before the dirty-object subscription below, so changes reported
            // while it runs do not reach OnDirtyObject.
            this.GetAllDistribution(false);
            DirtyObjectsRenderer.dirtyObjectHandler += new DirtyObjectEventHandler(this.OnDirtyObject);
            // Gives the view the same maximum name length that DistributionValidations uses, so
            // the view can limit rename input to it.
            this.mView.PostingNameMaxLength = DistributionValidations.MaxLength;
            Fecilitator.Instance.CreateDistributionWizardView += new EventHandler<EventArgs>(OnCreateDistributionWizardView);
        }

        /// <summary>
        /// Forwards the shared request to the view; nothing happens while mView is null.
        /// </summary>
        private void OnCreateDistributionWizardView(object sender , EventArgs e)
        {
            if (mView != null)
                mView.CreateDistributionWizardView();
        }

        /// <summary>
        /// Reloads the rows after a draft is saved, without forcing a refresh from the source and
        /// without reloading workspaces or the mode flags that GetAllDistribution also sets.
        /// </summary>
        private void OnAfterSaveAsDraft(object sender, EventArgs e)
        {
            SearchFilterCriteria criteria = new SearchFilterCriteria();
            criteria.DisplayAll = true;
            // This local shadows the distributions field, so the field kept for the unfreeze check
            // is not updated here.
            IDistribution[] distributions = this.CurrentUser.GetDistributionsList(criteria, false);
            this.FillDistributions(distributions);
            // Re-reads the selection after the rows were replaced, so Fecilitator's current
            // distribution and the enabled actions match the new rows.
            this.OnDistributionSelected();         

        }

        /// <summary>
        /// Common reload path, called after many actions; it returns the list it fetched and passes
        /// refresh through to GetDistributionsList, which is true only after failed shared-mode
        /// delete checks and for RefreshPostingList. Workspaces are cached first because later
        /// handlers look them up, and the selection is re-read only after FillDistributions has
        /// replaced the rows.
        /// </summary>
        IDistribution[] GetAllDistribution(bool refresh)
        {
            this.LoadWorkspaces();
            
            SearchFilterCriteria criteria = new SearchFilterCriteria();
            // Every reload in this class uses these same criteria with DisplayAll set; filtered
            // results only arrive through OnSearchDistributions.
            criteria.DisplayAll = true;
            IDistribution[] distributions = this.CurrentUser.GetDistributionsList(criteria,refresh);
            this.FillDistributions(distributions);
            this.OnDistributionSelected();

            // Hands a newly built exception carrying a marker text to ILCException.HandleException
            // once the rows are filled.
            ILCException.HandleException(new Exception("UI - After - FillDistributions()"));

            this.mView.FileSplitMode = CurrentUser.FileSplitMode;

            //Check for sharedmode message
            bool IsIndividualMode = false;
            if (CurrentUser != null)
            {
                // The flag becomes true when any of three conditions holds: the mode is Shared or
                // FallbackIndividual, the shared-mode preference is on, or a shared-mode path is
                // set. A user in any other mode with the preference off and an empty path gets
                // false; the same user with a path set gets true.
                if (CurrentUser.FileSplitMode == FileSplitModeType.Shared || CurrentUser.FileSplitMode == FileSplitModeType.FallbackIndividual)
                {
                    IsIndividualMode = true;                    
                }

                if (!IsIndividualMode)
                {
                    if (CurrentUser.Preferences != null && CurrentUser.Preferences.General != null && CurrentUser.Preferences.General.FileSplitSharedModeOn)
                    {
                        IsIndividualMode = true;
                    }
                }

                if (!IsIndividualMode)
                {
                    if (CurrentUser.Preferences != null && CurrentUser.Preferences.General != null && !string.IsNullOrEmpty(CurrentUser.Preferences.General.FileSplitSharedModePath))
                    {
                        IsIndividualMode = true;
                    }
                }

            }

            // Stays false when CurrentUser is null, since all three checks sit inside the null
            // guard.
            this.mView.ShowIndividualModeMessage = IsIndividualMode;
            
            return distributions;
        }

        /// <summary>
        /// Search results replace the rows directly; unlike the reload path this neither re-reads
        /// the selection nor updates workspaces or mode flags.
        /// </summary>
        private void OnSearchDistributions(object sender, SearhEventsArgs e)
        {
            this.FillDistributions(e.Distributions);
        }

        /// <summary>
        /// Rebuilds the bound rows from scratch: UnbindAll drops every existing row-to-object link
        /// before new rows are bound, so findBusinessObject and findUIObject only resolve the new
        /// set. A null array or null entries give fewer rows, never an error, and an empty list is
        /// still assigned to the view.
        /// </summary>
        private void FillDistributions(IDistribution[] distributions)
        {
            BindingList<DistributionUIObject> dataList = new BindingList<DistributionUIObject>();
            UnbindAll();
            int i = 0;
            if (distributions != null)
            {
                foreach (IDistribution distribution in distributions)
                {
                    if (distribution != null)
                    {
                        // Copies the distribution's display values into a new row; the row holds
                        // copies, so later changes reach it only through UpdateUIObject.
                        DistributionUIObject uiObject = new DistributionUIObject(i, distribution.Name,
                            distribution.BatchID, distribution.DistributionType, distribution.Stage, distribution.Status, distribution.WorkspaceId, distribution.CreateDateTime, distribution.LastUpdateDateTime, distribution.LastProcessingDateTime, distribution.IsAnyError, distribution.IsValid, distribution.Size, distribution.HasAnyUpload);
                        // The binding is what lets findBusinessObject turn the view's selected row
                        // back into this distribution when an action runs.
                        bind(uiObject, distribution);
                        dataList.Add(uiObject);
                    }
                }
            }

            // The old list is cleared before the new one is assigned, so anything still holding
            // the previous BindingList sees it empty rather than stale.
            if (mView.Data != null)
            {
                mView.Data.Clear();
            }
            mView.Data = dataList;
        }

        private void mView_ProcessAction(object sender, EventArgs e)
        {
            // Only UserCancelledException is caught at this level, where it is logged; any other
            // exception leaves the handler and reaches the code that raised ProcessAction.
            try
            {                
                DistributionAction action = mView.CurrentAction;
                switch (action)
                {
                    case DistributionAction.ActivateAlerts:
                        // The analytics block below runs even when OnActivateAlerts returned
                        // early, and it reads Fecilitator's CurrentDistribution and
                        // CurrentDistributionSetting rather than the view's selected row.
                        this.OnActivateAlerts();
                        #region AnalyticsEvent
                        {
                        bool isFLUPEnabled = false;
                        bool CFAttribValues = false;
                        // Looks the workspace up in the cached collection from the last
                        // GetAllDistribution call.
                        IWorkspace workspace = this.GetWorkspaceById(Fecilitator.Instance.CurrentDistribution.WorkspaceId, workspaces);
                        if (workspace != null)
                        {
                            if (workspace.GetCustomFieldsStatus() == CustomFieldStatus.NONE)
                            {
                                // True when the workspace reports the NONE custom-fields status;
                                // stays false when no workspace is found.
                                CFAttribValues = true;
                            }
                            var wsSettings = workspace.GetWorkspaceSettings();
                            isFLUPEnabled = wsSettings.FolderPermissioningEnabled;
                        }

                        string status = Fecilitator.Instance.CurrentDistribution.Status.ToString();
                        // Inserts a space before each capital letter that is not at a word
                        // boundary, so a PascalCase value such as InProgress is reported as In
                        // Progress.
                        status = Regex.Replace(status, "(\\B[A-Z])", " $1");

                        System.Collections.Generic.Dictionary<string, object> dic = new System.Collections.Generic.Dictionary<string, object>();
                        dic.Add("Feature", "Activate Alerts");
                        dic.Add("Exchange FLP Setting", isFLUPEnabled);
                        dic.Add("Exchange Custom Fields Setting", CFAttribValues);
                        // GetDistributionItems is called only to count the items for the event.
                        dic.Add("Posting Item Count", Fecilitator.Instance.CurrentDistribution.GetDistributionItems().Length);
                        dic.Add("Posting Type", Fecilitator.Instance.CurrentDistribution.DistributionType);
                        dic.Add("Posting Size", Fecilitator.Instance.CurrentDistribution.Size);
                        dic.Add("Create Folders", Fecilitator.Instance.CurrentDistributionSetting.IsCreateFolder);
                        dic.Add("Create Group", Fecilitator.Instance.CurrentDistributionSetting.IsCreateGroup);
                        dic.Add("Assign Permission After Posting", Fecilitator.Instance.CurrentDistributionSetting.AssignPermissionsOnExecution);
                        dic.Add("Group Members Access Type", Fecilitator.Instance.CurrentDistributionSetting.Permission.ToString());
                        dic.Add("Save PDF Locally", Fecilitator.Instance.CurrentDistributionSetting.IsSaveLocally);
                        dic.Add("Prevent Printing", Fecilitator.Instance.CurrentDistributionSetting.PreventPrinting);
                        dic.Add("File Attribute - Protect", Fecilitator.Instance.CurrentDistributionSetting.PreventSaving);
                        dic.Add("Send Alert Setting", Fecilitator.Instance.CurrentDistributionSetting.SendAlertOption.ToString());
                        dic.Add("Alert - Use custom subject text", !Fecilitator.Instance.CurrentDistributionSetting.IsDefaultSubject);
                        dic.Add("Alert - Use custom message text", !Fecilitator.Instance.CurrentDistributionSetting.IsDefaultMessage);
                        dic.Add("Has Errors", Fecilitator.Instance.CurrentDistribution.IsAnyError);
                        dic.Add("Status", status);
                        dic.Add("Exchange ID", Fecilitator.Instance.CurrentDistribution.WorkspaceId);
                        dic.Add("Mode", CurrentUser.FileSplitMode.ToString());
                        dic.Add("Exact Match", Fecilitator.Instance.CurrentDistributionSetting.IsExactMatch);
                        // Each event gets a freshly built dictionary, cleared once TrackAnalytics
                        // returns.
                        CurrentUser.TrackAnalytics(AnalyticsEventType_DALVIRIA.PostingModule, dic);                      
                        dic.Clear();
                        } // End of Analytics Event Scope
                        #endregion
                        // Plain reload, so the list shows the state left by the alert activation.
                        GetAllDistribution(false);
                        break;
                    case DistributionAction.Delete:
                        //Check if the distribution now exists or not in shared mode
                        if (this.mView.FileSplitMode == FileSplitModeType.Shared)
                        {
                            // In shared mode both conditions are re-checked before deleting;
                            // either failure shows a message and forces a refreshed reload so the
                            // list reflects the current state instead of the stale row.
                            if (!Fecilitator.Instance.CurrentDistribution.IsDistributionExisting)
                            {
                                this.mView.ShowErrorMessage(GetErrorMessage("FileSplit_DistributionDoesNotExist"));
                                this.GetAllDistribution(true);
                                return;
                            }
                            if (!Fecilitator.Instance.CurrentDistribution.IsActionAvailable(AvailableActions.DeleteDistribution))
                            {
                                this.mView.ShowErrorMessage(GetErrorMessage("FileSplit_PostingInProgress"));
                                this.GetAllDistribution(true);
                                return;
                            }
                        }                        
                        // Outside shared mode the delete goes straight here; with no user or no
                        // current distribution nothing is deleted and no reload happens.
                        if (CurrentUser != null && Fecilitator.Instance.CurrentDistribution != null)
                        {
                            CurrentUser.DeleteDistribution(Fecilitator.Instance.CurrentDistribution);
                            GetAllDistribution(false);
                        }
                        break;
                    case DistributionAction.Edit:
                        if (Fecilitator.Instance.CurrentDistribution != null)
                        {
                            // Order matters: SetTempDetails runs on the current distribution
                            // before the new-distribution request and the wizard request; with no
                            // current distribution only the two requests are made.
                            Fecilitator.Instance.CurrentDistribution.SetTempDetails();
                        }
                        Fecilitator.Instance.RequestNewDistribution();
                        Fecilitator.Instance.RequestStartDistributionWizard();
                        break;
                    case DistributionAction.CreateDistribution:
                        this.mView.LaunchNewDistribution();
                        break;
                    case DistributionAction.BeginDistribution:
                        // Starts the wizard for whatever Fecilitator currently holds, without the
                        // new-distribution request that Edit makes.
                        Fecilitator.Instance.RequestStartDistributionWizard();
                        break;
                    case DistributionAction.Rename:
                        if (Fecilitator.Instance.CurrentDistribution != null)
                        {
                            // Renames with the name the view currently holds; validation is the
                            // separate ValidateName action, so this branch does not check the name
                            // itself.
                            Fecilitator.Instance.CurrentDistribution.Rename(this.mView.NewDistributionName);
                            GetAllDistribution(false);
                        }
                        break;                    
                    case DistributionAction.ResumePostingExecution:
                        // Nothing happens without a current distribution; the analytics event is
                        // sent before any check, so it is recorded even when the resume is later
                        // refused or fails.
                        if (Fecilitator.Instance.CurrentDistribution != null)
                        {
                            #region AnalyticsEvent
                            {
                                System.Collections.Generic.Dictionary<string, object> dic = new System.Collections.Generic.Dictionary<string, object>();
                                dic.Add("Feature", "Resume Execution");
                                dic.Add("Action", "FileSplit Hub");
                                dic.Add("Exchange ID", Fecilitator.Instance.CurrentDistribution.WorkspaceId);
                                dic.Add("Mode", CurrentUser.FileSplitMode.ToString());
                                CurrentUser.TrackAnalytics(AnalyticsEventType_DALVIRIA.Action, dic);
                            }
                            #endregion Analytics Event

                            // Fetches the workspaces again through GetWorkspaces instead of using
                            // the cached field, and resets the workspace's settings load before
                            // asking whether its index is frozen.
                            IWorkspace workspace = this.GetWorkspaceById(Fecilitator.Instance.CurrentDistribution.WorkspaceId, GetWorkspaces());
                            if (workspace != null)
                            {
                                workspace.ResetWorkSpaceSettingLoad();
                                // A frozen index needs the user's confirmation: confirming marks
                                // that a freeze-index rollback is required, declining stops the
                                // resume without a message.
                                if (workspace.isFreezeIndex() == Response.Success)
                                {
                                    if (this.mView.ShowWsFrozenMessageForResume())
                                        workspace.SetFreezeIndexRollbackRequired(true);
                                    else
                                    {
                                        return;
                                    }
                                }
                            }
                            // This check uses mView.SharedMode, which RefreshSharedModeSettings
                            // sets only when the shared preference is on and the mode is Shared,
                            // whereas the other branches test mView.FileSplitMode.
                            if (this.mView.SharedMode && !Fecilitator.Instance.CurrentDistribution.IsActionAvailable(AvailableActions.ResumePostingExecution))
                            {
                                this.mView.ShowErrorMessage(GetErrorMessage("FileSplit_PostingInProgress"));
                                return;
                            }

                            WSBResponse wsbResponse = Fecilitator.Instance.CurrentDistribution.ResumePostingExecution();
                            if (wsbResponse.MainResponse == Response.Failure)
                            {
                                // The error code is first looked up as a message key; if that
                                // gives nothing the raw code is shown, and if the code is empty
                                // too no message appears, but the branch still returns.
                                string errorMessage = GetErrorMessage(wsbResponse.ErrorCode);
                                if (string.IsNullOrEmpty(errorMessage))
                                    errorMessage = wsbResponse.ErrorCode;
                                if (!string.IsNullOrEmpty(errorMessage))
                                    this.mView.ShowErrorMessage(errorMessage);
                                return;
                            }
                            // On success this branch raises the after-save request instead of
                            // calling GetAllDistribution itself.
                            Fecilitator.Instance.RequestAfterSaveAsDraft();
                        }
                        break;
                    case DistributionAction.Rollback:
                        // A rollback is refused only when services are in maintenance and their
                        // names are known; the names fill the placeholder of the offline warning.
                        // Maintenance with an empty name string lets the rollback continue.
                        if (MaintenanceModeUtility.Instance.IsILServicesInMaintenance())
                        {
                            string ilsvcsInMaintenance = MaintenanceModeUtility.Instance.ILServicesInActiveMaintenance;
                            if (!string.IsNullOrEmpty(ilsvcsInMaintenance))
                            {
                                this.mView.ShowILServiceOfflineWarningMessage(string.Format(GetErrorMessage("Filesplit_Rollback_Offline_ILServices"), ilsvcsInMaintenance));
                                return;
                            }
                        }

                        if (CurrentUser != null && Fecilitator.Instance.CurrentDistribution != null)
                        {
                            bool CFAttribValues = false;
                            bool isFLUPEnabled = false;

                            // Uses the cached workspaces, unlike resume, which fetches them again.
                            IWorkspace workspace = this.GetWorkspaceById(Fecilitator.Instance.CurrentDistribution.WorkspaceId, workspaces);

                            if (workspace != null)
                            {
                                // The frozen-workspace prompt comes before the shared-mode
                                // availability check, so a confirmed prompt can set the
                                // rollback-required flag even when the rollback is then refused as
                                // in progress.
                                workspace.ResetWorkSpaceSettingLoad();
                                if (workspace.isFreezeIndex() == Response.Success)
                                {
                                    if (this.mView.ShowWorkspaceFrozenMessage())
                                        workspace.SetFreezeIndexRollbackRequired(true);
                                    else
                                    {
                                        return;
                                    }
                                }                      
                                // These two values are only gathered for the analytics event sent
                                // after the rollback.
                                if (workspace.GetCustomFieldsStatus() == CustomFieldStatus.NONE)
                                {
                                    CFAttribValues = true;
                                }

                                var wsSettings = workspace.GetWorkspaceSettings();

                                isFLUPEnabled = wsSettings.FolderPermissioningEnabled;
                            }

                            if (this.mView.FileSplitMode == FileSplitModeType.Shared && !Fecilitator.Instance.CurrentDistribution.IsActionAvailable(AvailableActions.RollBackDistribution))
                            {
                                this.mView.ShowErrorMessage(GetErrorMessage("FileSplit_PostingInProgress"));
                                return;
                            }

                            // Outside shared mode result stays true and no warning is shown; in
                            // shared mode a distribution that cannot be saved asks the user to
                            // continue anyway, and declining stops the rollback.
                            bool result = true;
                            if (this.mView.FileSplitMode == FileSplitModeType.Shared)
                            {
                                result = Fecilitator.Instance.CurrentDistribution.CanSaveDistribution();
                            }

                            if((!result) && !this.mView.ShowWarningMessage(ILResources.GetString("FS_PostingSaveErrorMsg")))
                                return;                            
                            // PreCallCheck is called just before RollBack, the same order used for
                            // permission and alert activation.
                            Fecilitator.Instance.CurrentDistribution.PreCallCheck();
                            // Both outcomes go to ProcessActionOnRollbackLog; only a failed
                            // rollback can pass true, and only when the user has the
                            // rollback-required flag for this workspace.
                            if (Fecilitator.Instance.CurrentDistribution.RollBack().JobResult.MainResponse == Response.Success)
                            {
                                ProcessActionOnRollbackLog(false);
                            }
                            else
                            {
                                bool frezingFailed = false;
                                // The flag is removed once read, so a later failed rollback for
                                // the same workspace is not reported as a freeze failure unless
                                // the flag is set again.
                                if (this.CurrentUser.GetIsRollbackRequired(Fecilitator.Instance.CurrentDistribution.WorkspaceId))
                                {
                                    frezingFailed = true;
                                    this.CurrentUser.RemoveIsRollbackRequiredFromDictionary(Fecilitator.Instance.CurrentDistribution.WorkspaceId);
                                }
                                ProcessActionOnRollbackLog(frezingFailed);
                            }
                            // The persistence-failed message appears only when no backup
                            // persistence path exists; with a backup path the failure gives no
                            // message here.
                            if (Fecilitator.Instance.CurrentDistribution != null && Fecilitator.Instance.CurrentDistribution.IsPersistenceFailed() && string.IsNullOrEmpty(Fecilitator.Instance.CurrentDistribution.GetBackupPersistencePath()))
                            {
                                this.mView.ShowErrorMessage(ILResources.GetString("FileSplit_PersistenceFailed"));
                            }
                            #region AnalyticsEvent
                            {
                                System.Collections.Generic.Dictionary<string, object> dic = new System.Collections.Generic.Dictionary<string, object>();
                                // Status is read after the rollback, so the event records the
                                // post-rollback status.
                                string status = Fecilitator.Instance.CurrentDistribution.Status.ToString();
                                status = Regex.Replace(status, "(\\B[A-Z])", " $1");
                                
                                dic.Add("Feature", "Rollback");
                                dic.Add("Exchange FLP Setting", isFLUPEnabled);
                                dic.Add("Exchange Custom Fields Setting", CFAttribValues);
                                dic.Add("Posting Item Count", Fecilitator.Instance.CurrentDistribution.GetDistributionItems().Length);
                                dic.Add("Posting Type", Fecilitator.Instance.CurrentDistribution.DistributionType);
                                dic.Add("Posting Size", Fecilitator.Instance.CurrentDistribution.Size);
                                dic.Add("Create Folders", Fecilitator.Instance.CurrentDistributionSetting.IsCreateFolder);
                                dic.Add("Create Group", Fecilitator.Instance.CurrentDistributionSetting.IsCreateGroup);
                                dic.Add("Assign Permission After Posting", Fecilitator.Instance.CurrentDistributionSetting.AssignPermissionsOnExecution);
                                dic.Add("Group Members Access Type", Fecilitator.Instance.CurrentDistributionSetting.Permission.ToString());
                                dic.Add("Save PDF Locally", Fecilitator.Instance.CurrentDistributionSetting.IsSaveLocally);
                                dic.Add("Prevent Printing", Fecilitator.Instance.CurrentDistributionSetting.PreventPrinting);
                                dic.Add("File Attribute - Protect", Fecilitator.Instance.CurrentDistributionSetting.PreventSaving);
                                dic.Add("Send Alert Setting", Fecilitator.Instance.CurrentDistributionSetting.SendAlertOption.ToString());
                                dic.Add("Alert - Use custom subject text", !Fecilitator.Instance.CurrentDistributionSetting.IsDefaultSubject);
                                dic.Add("Alert - Use custom message text", !Fecilitator.Instance.CurrentDistributionSetting.IsDefaultMessage);
                                dic.Add("Has Errors", Fecilitator.Instance.CurrentDistribution.IsAnyError);
                                dic.Add("Status", status);
                                dic.Add("Exchange ID", Fecilitator.Instance.CurrentDistribution.WorkspaceId);
                                dic.Add("Mode", CurrentUser.FileSplitMode.ToString());
                                dic.Add("Exact Match", Fecilitator.Instance.CurrentDistributionSetting.IsExactMatch);
                                CurrentUser.TrackAnalytics(AnalyticsEventType_DALVIRIA.PostingModule, dic);                                
                                dic.Clear();
                            }
                            #endregion
                            // Raises the workspace-updated notification on the shared CommonData
                            // instance before reloading the list.
                            ClientCommon.CommonData.Instance().RaiseWorkspaceUpdated(sender, EventArgs.Empty);
                            GetAllDistribution(false);
                        }
                        break;
                    case DistributionAction.SaveAsNew:
                        // Needs both a user and a current distribution; otherwise nothing is
                        // tracked or saved.
                        if (CurrentUser != null && Fecilitator.Instance.CurrentDistribution != null)
                        {
                            #region AnalyticsEvent
                            {
                                System.Collections.Generic.Dictionary<string, object> dic = new System.Collections.Generic.Dictionary<string, object>();
                                dic.Add("Feature", "Save As New");
                                dic.Add("Action", "FileSplit Hub");
                                dic.Add("Exchange ID", Fecilitator.Instance.CurrentDistribution.WorkspaceId);
                                dic.Add("Mode", CurrentUser.FileSplitMode.ToString());
                                CurrentUser.TrackAnalytics(AnalyticsEventType_DALVIRIA.Action, dic);
                            }
                            #endregion
                            // SaveAsNew runs after its analytics event and is followed by a plain
                            // reload.
                            Fecilitator.Instance.CurrentDistribution.SaveAsNew();                            
                            GetAllDistribution(false);
                        }
                        break;
                    // Select and DistributionSelected differ: OnSelect also copies the
                    // distribution's settings into Fecilitator and hides alert activation for
                    // FLUP-enabled distributions, while OnDistributionSelected raises the
                    // distribution-selected request.
                    case DistributionAction.Select:
                        this.OnSelect();
                        break;
                    case DistributionAction.ValidateName:
                        this.ValidateDistributionName();
                        break;
                    case DistributionAction.LoadDistribution:
                        this.OnLoad();
                        break;
                    case DistributionAction.ValidateAndShowUnFreezeMessage:
                        this.OnValidateAndShowUnFreezeMessage();
                        break;
                    case DistributionAction.DistributionSelected:
                        this.OnDistributionSelected();
                        break;
                    case DistributionAction.ShowAll:
                        this.GetAllDistribution(false);
                        break;
                    // The only dispatcher case that reloads with refresh set to true; ShowAll
                    // reloads with false.
                    case DistributionAction.RefreshPostingList:
                        this.GetAllDistribution(true);
                        break;
                    case DistributionAction.LoadSettings:
                        Fecilitator.Instance.RequestLoadSettings();
                        break;
                    case DistributionAction.ActivatePermissions:
                        // This availability check sits outside the inner try, so only exceptions
                        // raised after it are caught and logged there.
                        if(this.mView.FileSplitMode == FileSplitModeType.Shared && !Fecilitator.Instance.CurrentDistribution.IsActionAvailable(AvailableActions.ActivateDistributionPermissions))
                        {
                            this.mView.ShowErrorMessage(GetErrorMessage("FileSplit_PostingInProgress"));
                            return;
                        }

                        // Stays null only if something in the try throws; the early returns inside
                        // the try leave the whole handler instead.
                        IJob permissionsResponse = null;
                        try
                        {
                            IWorkspace workspace = this.GetWorkspaceById(Fecilitator.Instance.CurrentDistribution.WorkspaceId, this.workspaces);
                            if (workspace != null)
                            {
                                // Limits are validated before the over-limit flag is read; an
                                // over-limit workspace stops the activation with a message and no
                                // reload.
                                workspace.ValidateLimits();

                                if (workspace.ContentPermissionsOverLimit)
                                {
                                    this.mView.ShowErrorMessage(GetErrorMessage("PermissionsOverLimit_ErrorMessage"));
                                    return;
                                }
                            }

                            // Same shared-mode save check as rollback: only a non-saveable
                            // distribution in shared mode asks the user, and declining stops here.
                            bool result = true;
                            if (this.mView.FileSplitMode == FileSplitModeType.Shared)
                            {
                                result = Fecilitator.Instance.CurrentDistribution.CanSaveDistribution();
                            }

                            if ((!result) && !this.mView.ShowWarningMessage(ILResources.GetString("FS_PostingSaveErrorMsg")))
                                return;

                            Fecilitator.Instance.CurrentDistribution.PreCallCheck();

                            // The returned job is kept so its result can be examined after the
                            // analytics event.
                            permissionsResponse = Fecilitator.Instance.CurrentDistribution.PermissionActivation();

                            #region AnalyticsEvent
                            {
                                bool isFLUPEnabled = false;
                                bool CFAttribValues = false;
                                if (workspace != null)
                                {
                                    if (workspace.GetCustomFieldsStatus() == CustomFieldStatus.NONE)
                                    {
                                        CFAttribValues = true;
                                    }
                                    var wsSettings = workspace.GetWorkspaceSettings();
                                    isFLUPEnabled = wsSettings.FolderPermissioningEnabled;
                                }

                                string status = Fecilitator.Instance.CurrentDistribution.Status.ToString();
                                status = Regex.Replace(status, "(\\B[A-Z])", " $1");

                                System.Collections.Generic.Dictionary<string, object> dic = new System.Collections.Generic.Dictionary<string, object>();
                                dic.Add("Feature", "Activate Permissions");
                                dic.Add("Exchange FLP Setting", isFLUPEnabled);
                                dic.Add("Exchange Custom Fields Setting", CFAttribValues);
                                dic.Add("Posting Item Count", Fecilitator.Instance.CurrentDistribution.GetDistributionItems().Length);
                                dic.Add("Posting Type", Fecilitator.Instance.CurrentDistribution.DistributionType);
                                dic.Add("Posting Size", Fecilitator.Instance.CurrentDistribution.Size);
                                dic.Add("Create Folders", Fecilitator.Instance.CurrentDistributionSetting.IsCreateFolder);
                                dic.Add("Create Group", Fecilitator.Instance.CurrentDistributionSetting.IsCreateGroup);
                                dic.Add("Assign Permission After Posting", Fecilitator.Instance.CurrentDistributionSetting.AssignPermissionsOnExecution);
                                dic.Add("Group Members Access Type", Fecilitator.Instance.CurrentDistributionSetting.Permission.ToString());
                                dic.Add("Save PDF Locally", Fecilitator.Instance.CurrentDistributionSetting.IsSaveLocally);
                                dic.Add("Prevent Printing", Fecilitator.Instance.CurrentDistributionSetting.PreventPrinting);
                                dic.Add("File Attribute - Protect", Fecilitator.Instance.CurrentDistributionSetting.PreventSaving);
                                dic.Add("Send Alert Setting", Fecilitator.Instance.CurrentDistributionSetting.SendAlertOption.ToString());
                                dic.Add("Alert - Use custom subject text", !Fecilitator.Instance.CurrentDistributionSetting.IsDefaultSubject);
                                dic.Add("Alert - Use custom message text", !Fecilitator.Instance.CurrentDistributionSetting.IsDefaultMessage);
                                dic.Add("Has Errors", Fecilitator.Instance.CurrentDistribution.IsAnyError);
                                dic.Add("Status", status);
                                dic.Add("Exchange ID", Fecilitator.Instance.CurrentDistribution.WorkspaceId);
                                dic.Add("Mode", CurrentUser.FileSplitMode.ToString());
                                dic.Add("Exact Match", Fecilitator.Instance.CurrentDistributionSetting.IsExactMatch);
                                CurrentUser.TrackAnalytics(AnalyticsEventType_DALVIRIA.PostingModule, dic);
                                dic.Clear();
                            }
                            #endregion
                            
                        }
                        catch (Exception ex)
                        {
                            // Any exception in the try, a UserCancelledException included, is
                            // logged here and not rethrown, so the outer cancellation handler
                            // never sees it.
                            ILCLogging.HandleLogging(ex.Message, LogMessageType.Error);
                        }
                        // A job whose result is not Success shows its own error code as a message
                        // key, or the generic activation key when the code is null; no job at all
                        // shows the generic key. These errors go through ErrorMessage rather than
                        // ShowErrorMessage.
                        if (permissionsResponse != null)
                        {
                            WSBResponse response = permissionsResponse.JobResult;
                            if (response.MainResponse != Response.Success)
                            {
                                this.mView.ErrorMessage = GetErrorMessage(response.ErrorCode ?? "FileSplit_ActivatePermissionsError");
                            }
                        }
                        else
                        {
                            this.mView.ErrorMessage = GetErrorMessage("FileSplit_ActivatePermissionsError");
                        }

                        if (Fecilitator.Instance.CurrentDistribution != null &&Fecilitator.Instance.CurrentDistribution.IsPersistenceFailed() && string.IsNullOrEmpty(Fecilitator.Instance.CurrentDistribution.GetBackupPersistencePath()))
                        {
                            this.mView.ShowErrorMessage(ILResources.GetString("FileSplit_PersistenceFailed"));
                        }
                        // The reload runs whether activation succeeded, failed or threw.
                        this.GetAllDistribution(false);
                        break;
                    case DistributionAction.AlertStatusReport:
                        // Opens the alert status report through the view; no presenter state
                        // changes.
                        this.mView.LaunchDocumentAlertStatusReportView();
                        break;
                }
            }
            catch (UserCancelledException ex)
            {
                ILCLogging.HandleLogging(ex.Message, LogMessageType.Error);
            }
        }

        /// <summary>
        /// Processes the action on the Rollback Log
        /// Report is generated and shown If the distribution status is RolledBack
        /// else message box is shown warning that no report will be generated.
        /// </summary>
        void ProcessActionOnRollbackLog(bool isFreezeFailed)
        {
            // The sync job is matched to the current distribution by posting name; with no match
            // the method only shows status messages at the end.
            ISyncJob job = this.GetSyncJob();
            if (job != null)
            {
                // With no log path, or a path whose file is missing, two statuses end with a
                // message: ROLLED_BACK_WITH_ERROR and ROLLBACK_FAILED. Any other status continues
                // to the report prompt below.
                string logFilePath = job.getGeneratedSyncReportLogFilePath();
                if (string.IsNullOrEmpty(logFilePath))
                {
                    if (Fecilitator.Instance.CurrentDistribution.Status == DistributionStatus.ROLLED_BACK_WITH_ERROR)
                    {
                        string rollbackLogMessage = GetErrorMessage("FileSplit_PartiallyRolledback_NoLogsGenerated");
                        // When the freeze failed, the freeze-rollback message replaces the no-log
                        // message and a FreezeIssue analytics event is sent.
                        if (isFreezeFailed)
                        {
                            rollbackLogMessage = GetErrorMessage("FS_Freeze_Rollback_Failed");
                            // The Error entry differs in each of the four no-log cases so the
                            // event tells which one applied; the other entries are the same in all
                            // four.
                            CurrentUser.TrackAnalytics(AnalyticsEventType_DALVIRIA.FreezeIssue, new System.Collections.Generic.Dictionary<string, object>() { { "Action", "Freeze Issue" }, {"Error Message", "Because the posting or rollback was not completed, the exchange could not be frozen. Please use Lanvivio Platform on the Web to freeze the exchange." }, { "Origin", "Rollback" }, { "Exchange ID", Fecilitator.Instance.CurrentDistribution.WorkspaceId }, { "Error", "No Rollback Log Generated And Partially Rolledback" }, { "Mode", CurrentUser.FileSplitMode.ToString() } });
                        }
                        this.mView.ShowMessageForRollbackError(rollbackLogMessage);
                        return;
                    }
                    else if (Fecilitator.Instance.CurrentDistribution.Status == DistributionStatus.ROLLBACK_FAILED)
                    {
                        string rollbackLogMessage = GetErrorMessage("FileSplit_RolledBackFailed_NoLogsGenerated");
                        if (isFreezeFailed)
                        {
                            rollbackLogMessage = GetErrorMessage("FS_Freeze_Rollback_Failed");
                            CurrentUser.TrackAnalytics(AnalyticsEventType_DALVIRIA.FreezeIssue, new System.Collections.Generic.Dictionary<string, object>() { { "Action", "Freeze Issue" }, { "Error Message", "Because the posting or rollback was not completed, the exchange could not be frozen. Please use Lanvivio Platform on the Web to freeze the exchange." }, { "Origin", "Rollback" }, { "Exchange ID", Fecilitator.Instance.CurrentDistribution.WorkspaceId }, { "Error", "No Rollback Log Generated And Rollback failed" }, { "Mode", CurrentUser.FileSplitMode.ToString() } });
                        }
                        this.mView.ShowMessageForRollbackError(rollbackLogMessage);
                        return;
                    }
                }
                else if (!string.IsNullOrEmpty(logFilePath) && !(new FileInfo(logFilePath)).Exists)
                {
                    if (Fecilitator.Instance.CurrentDistribution.Status == DistributionStatus.ROLLED_BACK_WITH_ERROR)
                    {
                        string rollbackLogMessage = GetErrorMessage("FileSplit_PartiallyRolledback_NoLogsGenerated");
                        if (isFreezeFailed)
                        {
                            rollbackLogMessage = GetErrorMessage("FS_Freeze_Rollback_Failed");
                            CurrentUser.TrackAnalytics(AnalyticsEventType_DALVIRIA.FreezeIssue, new System.Collections.Generic.Dictionary<string, object>() { { "Action", "Freeze Issue" }, { "Error Message", "Because the posting or rollback was not completed, the exchange could not be frozen. Please use Lanvivio Platform on the Web to freeze the exchange." }, { "Origin", "Rollback" }, { "Exchange ID", Fecilitator.Instance.CurrentDistribution.WorkspaceId }, { "Error", "Rollback Partially Failed" }, { "Mode", CurrentUser.FileSplitMode.ToString() } });
                        }
                        this.mView.ShowMessageForRollbackError(rollbackLogMessage);
                        return;
                    }
                    else if (Fecilitator.Instance.CurrentDistribution.Status == DistributionStatus.ROLLBACK_FAILED)
                    {
                        string rollbackLogMessage = GetErrorMessage("FileSplit_RolledBackFailed_NoLogsGenerated");
                        if (isFreezeFailed)
                        {
                            rollbackLogMessage = GetErrorMessage("FS_Freeze_Rollback_Failed");
                            CurrentUser.TrackAnalytics(AnalyticsEventType_DALVIRIA.FreezeIssue, new System.Collections.Generic.Dictionary<string, object>() { { "Action", "Freeze Issue" }, { "Error Message", "Because the posting or rollback was not completed, the exchange could not be frozen. Please use Lanvivio Platform on the Web to freeze the exchange." }, { "Origin", "Rollback" }, { "Exchange ID", Fecilitator.Instance.CurrentDistribution.WorkspaceId }, { "Error", "Rollback Failed" }, { "Mode", CurrentUser.FileSplitMode.ToString() } });
                        }
                        this.mView.ShowMessageForRollbackError(rollbackLogMessage);
                        return;
                    }
                }

                // Quotes the path so that a path with spaces reaches Excel as a single argument.
                string StringARG2 = "\"" + logFilePath + "\"";
                // The view decides from the status whether to offer the report; Excel is started
                // only when it returns true.
                if (this.mView.ShowMessageForRollbackLog(Fecilitator.Instance.CurrentDistribution.Status))
                {
                    try
                    {
                        // Process.Start throws Win32Exception when the executable cannot be
                        // started, which is reported as Office not being installed; argument,
                        // invalid-operation and any other errors show their own message.
                        Process.Start("excel.exe", StringARG2);
                    }
                    catch (ArgumentException badLogFilePath)
                    {
                        this.mView.ShowMessageForRollbackError(badLogFilePath.Message);
                    }
                    catch (InvalidOperationException invalidOperation)
                    {
                        this.mView.ShowMessageForRollbackError(invalidOperation.Message);
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                        this.mView.ShowMessageForRollbackError(ILResources.GetString("Updater_OfficeNotInstalled"));
                    }
                    catch (Exception ex)
                    {
                        this.mView.ShowMessageForRollbackError(ex.Message);
                    }
                }
            }
            else
            {
                // Without a matching sync job the two failure statuses show their no-log messages
                // and Completed shows the nothing-to-roll-back message; other statuses show
                // nothing. isFreezeFailed is not used on this path.
                if (Fecilitator.Instance.CurrentDistribution.Status == DistributionStatus.ROLLED_BACK_WITH_ERROR)
                {
                    this.mView.ShowMessageForRollbackError(GetErrorMessage("FileSplit_PartiallyRolledback_NoLogsGenerated"));
                }
                else if (Fecilitator.Instance.CurrentDistribution.Status == DistributionStatus.ROLLBACK_FAILED)
                {
                    this.mView.ShowMessageForRollbackError(GetErrorMessage("FileSplit_RolledBackFailed_NoLogsGenerated"));
                }
                else if (Fecilitator.Instance.CurrentDistribution.Status == DistributionStatus.Completed)
                {
                    this.mView.ShowNoItemToRollbackMessage();
                }
            }

        }

        /// <summary>
        /// Returns the first sync job whose PostingName equals the current distribution's name
        /// under case-sensitive string equality, or null when the list is null, empty or has no
        /// match. Fecilitator's current distribution must be set, since its Name is read for each
        /// job.
        /// </summary>
        private ISyncJob GetSyncJob()
        {
            ISyncJob syncJob = null;
            ISyncJob[] syncJobs = CurrentUser.getSyncJobProxyList();

            if (syncJobs != null && syncJobs.Length > 0)
            {
                foreach (ISyncJob job in syncJobs)
                {
                    if (job.PostingName == Fecilitator.Instance.CurrentDistribution.Name)
                    {
                        syncJob = job;
                        break;
                    }
                }
            }
            return syncJob;
        }

        /// <summary>
        /// SharedMode is true only when the shared-mode preference is on and the mode is Shared;
        /// the preference on with FallbackIndividual mode gives false. With no user or no general
        /// preferences the view keeps its previous value.
        /// </summary>
        private void RefreshSharedModeSettings()
        {
            if (CurrentUser != null)
            {
                UserPreferences upref = base.GetUserPreferences();
                if (upref != null && upref.General != null)
                {
                    this.mView.SharedMode = upref.General.FileSplitSharedModeOn && this.CurrentUser.FileSplitMode == FileSplitModeType.Shared;
                }
            }
        }


        /// <summary>
        /// Acts on the distribution behind the view's selected row, while its shared-mode
        /// availability check reads Fecilitator's current distribution, which OnSelect and
        /// OnDistributionSelected set from that same row.
        /// </summary>
        private void OnActivateAlerts()
        {
            IDistribution distribution = this.findBusinessObject(mView.SelectedDistribution) as Lanvivio.Common.BusinessObject.Interface.FileSplit.IDistribution;
            if (distribution == null)
            {
                return;
            }

            if (this.mView.FileSplitMode == FileSplitModeType.Shared && !Fecilitator.Instance.CurrentDistribution.IsActionAvailable(AvailableActions.ActivateDistributionAlert))
            {
                this.mView.ShowErrorMessage(GetErrorMessage("FileSplit_PostingInProgress"));
                return;
            }

            try
            {
                // Resets the settings load and fetches the settings before ValidateLimits, then
                // stops with a message when content permissions are over the limit.
                IWorkspace workspace = GetWorkspaceById(distribution.WorkspaceId, workspaces);

                if (workspace != null)
                {
                    workspace.ResetWorkSpaceSettingLoad();

                    workspace.GetWorkspaceSettings();

                    workspace.ValidateLimits();

                    if (workspace.ContentPermissionsOverLimit)
                    {
                        this.mView.ShowErrorMessage(GetErrorMessage("PermissionsOverLimit_ErrorMessage"));
                        return;
                    }
                }
                bool result = true;
                // In shared mode a distribution that cannot be saved asks the user to continue;
                // declining returns without a message.
                if (this.mView.FileSplitMode == FileSplitModeType.Shared)
                {
                    result = distribution.CanSaveDistribution();
                }

                if ((!result) && !this.mView.ShowWarningMessage(ILResources.GetString("FS_PostingSaveErrorMsg")))
                    return;
                
                // PreCallCheck precedes the activation in the same order used by rollback and
                // permission activation.
                distribution.PreCallCheck();

                distribution.AlertActivation();
            }
            catch
            {
                // Any failure in the workspace checks, the save check or the activation itself
                // shows the alert failure message; the early returns above show their own message
                // or none.
                this.mView.ErrorMessage = GetErrorMessage("Filesplit_FailedToSendAlert");
            }
        }

        private void OnSelect()
        {
            // Sets Fecilitator's current distribution, null included, so a cleared selection also
            // clears what the action branches act on. Settings are copied only for a non-null
            // selection, so after a cleared selection CurrentDistributionSetting keeps the
            // previous distribution's settings.
            IDistribution distribution = this.findBusinessObject(mView.SelectedDistribution) as Lanvivio.Common.BusinessObject.Interface.FileSplit.IDistribution;

            // Set the Current distribution even if it is null
            Fecilitator.Instance.CurrentDistribution = distribution;
            if (distribution != null)
            {
                Fecilitator.Instance.CurrentDistributionSetting = distribution.GetDistributionSettings();
            }
            // Actions come from the business object itself; a null selection offers only New.
            ICollection<AvailableActions> availableActions = new List<AvailableActions>();

            if (distribution == null)
            {
                availableActions = new List<AvailableActions>() { AvailableActions.NewDistribution };
            }
            else
            {
                availableActions = this.GetAvailableActions(distribution);
            }
            
            // Distributions whose settings have FLUP enabled lose the alert activation action even
            // when the business object offers it.
            if (distribution != null && distribution.GetDistributionSettings().IsFLUPEnabled)
                availableActions.Remove(AvailableActions.ActivateDistributionAlert);
            
            mView.SetAvailableActions(availableActions);
        }
        

        /// <summary>
        /// Unlike OnSelect, this raises the distribution-selected request and leaves
        /// CurrentDistributionSetting alone. For a null selection the NewDistribution-only list is
        /// sent first and then replaced by the result of GetAvailableActions(null), which is an
        /// empty list.
        /// </summary>
        private void OnDistributionSelected()
        {
            IDistribution distribution = this.findBusinessObject(mView.SelectedDistribution) as Lanvivio.Common.BusinessObject.Interface.FileSplit.IDistribution;

            if (distribution == null)
            {
                mView.SetAvailableActions(new List<AvailableActions>() { AvailableActions.NewDistribution });
            }
            Fecilitator.Instance.CurrentDistribution = distribution;
            Fecilitator.Instance.RequestDistributionSelected(distribution);

            ICollection<AvailableActions> availableActions = this.GetAvailableActions(distribution);
            mView.SetAvailableActions(availableActions);
        }

        /// <summary>
        /// The only caller that keeps GetAllDistribution's result; afterwards it requests a
        /// workspace reload and updates SharedMode, which GetAllDistribution does not set.
        /// </summary>
        private void OnLoad()
        {
            this.distributions = GetAllDistribution(false);
            Fecilitator.Instance.RequestReloadWorkspaces();
            this.RefreshSharedModeSettings();
        }

        /// <summary>
        /// Finds the most recently updated distribution, skipping null entries and those without
        /// LastUpdateDateTime; the strict comparison keeps the first of equal times, so times
        /// 10:00, 12:00 and 12:00 select the second entry. Only a distribution still flagged
        /// IsUnfreezedCheck whose workspace index is not frozen leads to the freeze prompt.
        /// </summary>
        private void OnValidateAndShowUnFreezeMessage()
        {
            if (distributions != null && distributions.Length > 0)
            {
                IDistribution distribution = null;

                foreach (IDistribution dist in distributions)
                {
                    if (dist == null || !dist.LastUpdateDateTime.HasValue)
                        continue;
                    if (distribution == null || (DateTime.Compare(distribution.LastUpdateDateTime.Value, dist.LastUpdateDateTime.Value)) < 0)
                    {
                        distribution = dist;
                    }

                }

                if (distribution != null && distribution.IsUnfreezedCheck)
                {
                    IWorkspace workspace = this.GetWorkspaceById(distribution.WorkspaceId, workspaces);
                    if (workspace != null)
                    {
                        // Any result other than Success counts as not frozen and leads to the
                        // prompt.
                        if (workspace.isFreezeIndex() != Response.Success)
                        {
                            if (this.mView.ShowFreezeExchangeMessage())
                            {
                                // IsUnfreezedCheck is cleared only after a successful freeze, so a
                                // declined prompt or a failed freeze leaves it set and the prompt
                                // can appear on a later check.
                                if (this.CurrentUser.FreezeExchange(distribution.WorkspaceId))
                                {
                                    distribution.IsUnfreezedCheck = false;
                                    this.mView.ShowFreezeSuccessMessage();
                                }
                                else
                                {
                                    this.mView.ShowFreezeErrorMessage(GetErrorMessage("FS_Freeze_Failed"));
                                }
                            }
                            // The FreezeIssue event is sent whenever the prompt was reached,
                            // whether the user accepted, declined or the freeze failed.
                            if (CurrentUser != null && workspace != null)
                            {
                                #region AnalyticsEvent
                                {
                                    System.Collections.Generic.Dictionary<string, object> dic = new System.Collections.Generic.Dictionary<string, object>();
                                    dic.Add("Action", "Freeze Issue");
                                    dic.Add("Error Message", "Because the posting or rollback was not completed, the exchange could not be frozen. Do you want to freeze the exchange?");
                                    dic.Add("Exchange ID", workspace.WorkSpaceID);
                                    dic.Add("Mode", CurrentUser.FileSplitMode.ToString());
                                    CurrentUser.TrackAnalytics(AnalyticsEventType_DALVIRIA.FreezeIssue, dic);
                                }
                                #endregion
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Publishes the current distribution settings as the selected default value set before the
        /// wizard view is shown, in that order.
        /// </summary>
        private void OnStartDistributionWizard(object sender, EventArgs args)
        {
            LocalSettingsEventsArgs eventArgs = new LocalSettingsEventsArgs();
            eventArgs.SelectedDistributionSetting = Fecilitator.Instance.CurrentDistributionSetting;
            Fecilitator.Instance.RequestDefaultValueSetsSelectChanged(eventArgs);
            Fecilitator.Instance.ShowDistributionWizardView(sender, args);
        }

        /// <summary>
        /// Returns an empty list for null; otherwise the business object computes its own actions
        /// from a one-element array holding itself, and callers receive that collection unchanged.
        /// </summary>
        protected ICollection<AvailableActions> GetAvailableActions(IBusinessObject bizObject)
        {
            ICollection<AvailableActions> availableActions = new List<AvailableActions>();

            if (bizObject == null)
            {
                return availableActions;
            }

            IBusinessObject[] bizObjectList = new IBusinessObject[] { bizObject };
            availableActions = bizObject.getAvailableActions(bizObjectList);
            return availableActions;
        }

        /// <summary>
        /// Refreshes both the workspace cache and the view's workspace list. With no user nothing
        /// changes; with a null or empty collection the cache is set to it but the view's list
        /// keeps its previous content.
        /// </summary>
        private void LoadWorkspaces()
        {
            if (this.CurrentUser == null)
            {
                return;
            }

            workspaces = this.GetWorkspaces();
            if (workspaces == null || workspaces.Count < 1)
            {
                return;
            }

            ICollection<WorkspaceUIObject> wsuiList = new List<WorkspaceUIObject>();
            foreach (IWorkspace workspace in this.workspaces)
            {
                if (workspace != null)
                {
                    // Null workspaces are skipped, so the view's list can be shorter than the
                    // cached collection.
                    wsuiList.Add(new WorkspaceUIObject(workspace.DisplayName, workspace.WorkSpaceID, GetWorkspaceType(workspace)));
                }
            }
            mView.WorkspacesList = wsuiList;
        }

        /// <summary>
        /// Checks run from the most specific Arc combination to the least and the first match wins:
        /// Arc with both HTML view flags gives ArcHTMLViewSecure, Arc with HTML view but not its
        /// secured flag gives ArcHTMLView even when IsSecuredWorkspace is true, and any non-Arc
        /// workspace gives X5 whatever its other flags.
        /// </summary>
        private WorkspaceType GetWorkspaceType(IWorkspace workspace)
        {
            if (workspace.ArcEnabled && workspace.IsHTMLViewEnabledWorkspace && workspace.IsHTMLViewEnabledSecuredWorkspace)
            {
                return WorkspaceType.ArcHTMLViewSecure;
            }
            else if (workspace.ArcEnabled && workspace.IsHTMLViewEnabledWorkspace)
            {
                return WorkspaceType.ArcHTMLView;
            }
            else if (workspace.ArcEnabled && workspace.IsSecuredWorkspace)
            {
                return WorkspaceType.ArcSecure;
            }
            else if (workspace.ArcEnabled)
            {
                return WorkspaceType.Arc;
            }
            else
            {
                return WorkspaceType.X5;
            }
        }

        /// <summary>
        /// Validates through the user by comparing the value before rename with the new name; only
        /// a failure updates the view, so a valid name leaves IsDuplicateName and ErrorMessage as
        /// they were. A null new name or missing user skips validation.
        /// </summary>
        private void ValidateDistributionName()
        {
            if (this.CurrentUser == null || this.mView.NewDistributionName == null)
            {
                return;
            }

            WSBResponse response = this.CurrentUser.IsValidDistributionName(this.mView.ValueBeforeRename, mView.NewDistributionName);
            if (response.MainResponse == Response.Failure)
            {
                mView.IsDuplicateName = false;
                // The duplicate case is found by substring search in the error code, so a code
                // that contains this key among other text also counts as a duplicate.
                if (response.ErrorCode.Contains("FileSplit_DistributionAlreadyExistsWithNameEntered"))
                {
                    mView.IsDuplicateName = true;
                }
                else
                {
                    mView.IsDuplicateName = false;
                }
                mView.ErrorMessage = GetErrorMessage(response.ErrorCode);
            }
        }

        /// <summary>
        /// Virtual so a derived presenter can handle change notifications differently. File-split
        /// objects update their existing row in place; a changed user triggers a full reload, once
        /// for each user object in the list. Objects with a null Id, and objects without a bound
        /// row, are ignored.
        /// </summary>
        protected virtual void OnDirtyObject(ICollection<IBusinessObject> bizObjectList)
        {
            if (bizObjectList == null || bizObjectList.Count < 1)
            {
                return;
            }

            foreach (IBusinessObject bizObject in bizObjectList)
            {
                if (bizObject != null && bizObject.Id != null)
                {
                    if (bizObject is IFileSplitBusinessObject)
                    {
                        Lanvivio.Client.BaseUI.IUIObject uiObject = this.findUIObject(bizObject);
                        if (uiObject != null)
                        {
                            UpdateUIObject(uiObject, bizObject);
                        }
                    }
                    else if ((bizObject is IUser))
                    {
                        this.GetAllDistribution(false);
                    }
                }
            }
        }

        /// <summary>
        /// Only DistributionUIObject rows backed by an IDistribution are updated; others are
        /// ignored. The row takes the distribution's current values with the constant 1 as first
        /// argument, then is unbound and rebound so lookups map it to this business object
        /// instance.
        /// </summary>
        private void UpdateUIObject(Lanvivio.Client.BaseUI.IUIObject uiObject, IBusinessObject bizObject)
        {
            DistributionUIObject duo = uiObject as DistributionUIObject;
            if (duo != null)
            {
                IDistribution distribution = bizObject as Lanvivio.Common.BusinessObject.Interface.FileSplit.IDistribution;
                if (distribution != null)
                {
                    duo.UpdateDistributionUIObject(1, distribution.Name, distribution.BatchID, distribution.DistributionType, distribution.Stage, distribution.Status, distribution.WorkspaceId, distribution.CreateDateTime, distribution.LastUpdateDateTime, distribution.LastProcessingDateTime, distribution.IsAnyError, distribution.IsValid, distribution.Size, distribution.HasAnyUpload);
                    unbind(distribution);
                    bind(duo, distribution);
                }
            }
        }
       
        /// <summary>
        /// Updates rows that already exist for the fetched distributions; fetched distributions
        /// without a row are not added and rows without a fetched distribution are not removed. The
        /// selection handling afterwards matches OnDistributionSelected except that Fecilitator's
        /// current distribution is not reassigned.
        /// </summary>
        void RefreshDistributionList()
        {
            SearchFilterCriteria criteria = new SearchFilterCriteria();
            criteria.DisplayAll = true;
            IDistribution[] distributions = this.CurrentUser.GetDistributionsList(criteria,false);

            if (distributions != null)
            {
                foreach (IDistribution distribution in distributions)
                {
                    if (distribution != null)
                    {
                        Lanvivio.Client.BaseUI.IUIObject uiObject = this.findUIObject(distribution);
                        if (uiObject != null)
                        {
                            UpdateUIObject(uiObject, distribution);
                        }
                    }
                }
            }

            IDistribution distribution1 = this.findBusinessObject(mView.SelectedDistribution) as Lanvivio.Common.BusinessObject.Interface.FileSplit.IDistribution;

            if (distribution1 == null)
            {
                mView.SetAvailableActions(new List<AvailableActions>() { AvailableActions.NewDistribution });
            }
            Fecilitator.Instance.RequestDistributionSelected(distribution1);

            ICollection<AvailableActions> availableActions = this.GetAvailableActions(distribution1);
            mView.SetAvailableActions(availableActions);
        }
    }
}
