using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.FileSplit.UI.Common;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Common.EventArgClasses;
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.FileSplit;
using MappingColumn = Lanvivio.Common.BusinessObject.FileSplit.MappingColumn;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Lanvivio.Client.FileSplit.UI.Presenters
{
    /// <summary>
    /// Holds one view and keeps its UI objects and business objects paired. The load, save-as,
    /// selection and reload paths all end by running UpdateCustomFieldsToView and
    /// UpdateControlsForFLPSetting, which both read mView.SelectedDistributionSetting, so the
    /// selected setting must be assigned before they run.
    /// </summary>
    public class DistributionSettingsViewPresenter : FileSplitPresenter
    {
        /// <summary>
        /// Local reference to the Distribution Settings view
        /// </summary>
        IDistributionSettingsView mView;
        public DistributionSettingsViewPresenter(IDistributionSettingsView mView)
            : base(mView)
        {
            // The view is stored before Initialize runs, because Initialize subscribes to
            // mView.ProcessAction.
            this.mView = mView;

            // Wiring happens before the two view flags below are set, so no handler is attached
            // yet when the constructor writes them.
            Initialize();
            // Apply common controls
            mView.ShowCreateFolders = true;
            // These two flags are only starting values; UpdateControlsForFLPSetting later
            // overwrites both, hiding them when the selected setting has IsFLUPEnabled.
            mView.ShowAlertSection = true;
        }

        /// <summary>
        /// Initialize Presenter
        /// </summary>
        private void Initialize()
        {
            // Event Handler for new Process Action e.g SaveNew, Save
            mView.ProcessAction += new EventHandler<EventArgs>(OnProcessAction);

            // RemoveHandlers runs before the four Fecilitator subscriptions, so calling Initialize
            // again on this instance does not attach each handler twice. Delegate removal matches
            // only this instance's methods, so handlers of other presenters stay attached to the
            // singleton.
            RemoveHandlers();
            // Event when there is a change in the value sets selection
            Fecilitator.Instance.ValueSetsSelectChanged += new EventHandler<LocalSettingsEventsArgs>(OnValueSetsSelectChanged);
            
            // Event when a folder is selected
            Fecilitator.Instance.FolderSelected += new EventHandler<SelectFolderEventsArgs>(OnFolderSelected);

            // Reload the Distribution Settings
            Fecilitator.Instance.UpdateDistributionSetting += new EventHandler<EventArgs>(OnUpdateDistributionSetting);

            // Reload the Workspace list as there can be new additon
            Fecilitator.Instance.ReloadWorkspaces += new EventHandler<EventArgs>(OnReloadWorkspaces);

            // Marks on the shared singleton that the value-set selection handler is now attached.
            Fecilitator.Instance.IsValueSetsEventWired = true;

            //Subscribe to listeners
            DirtyObjectsRenderer.dirtyObjectHandler += new DirtyObjectEventHandler(OnDirtyObject);
        }

        /// <summary>
        /// Detaches only the four Fecilitator singleton events; the view's ProcessAction and the
        /// DirtyObjectsRenderer subscription made in Initialize stay in place. It is reached from
        /// Initialize and from the DetachHandlers action. Removing a handler that is not attached
        /// has no effect in .NET, so repeated calls change nothing.
        /// </summary>
        public void RemoveHandlers()
        {
            // Event when there is a change in the value sets selection
            Fecilitator.Instance.ValueSetsSelectChanged -= new EventHandler<LocalSettingsEventsArgs>(OnValueSetsSelectChanged);

            // Event when a folder is selected
            Fecilitator.Instance.FolderSelected -= new EventHandler<SelectFolderEventsArgs>(OnFolderSelected);

            // Reload the Distribution Settings
            Fecilitator.Instance.UpdateDistributionSetting -= new EventHandler<EventArgs>(OnUpdateDistributionSetting);

            // Reload the Workspace list as there can be new additon
            Fecilitator.Instance.ReloadWorkspaces -= new EventHandler<EventArgs>(OnReloadWorkspaces);
        }

        /// <summary>
        /// Reload the workspaces
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnReloadWorkspaces(object sender, EventArgs e)
        {
            // Rebuilding the list assigns mView.WorkspaceList, and the flag keeps change handlers
            // from treating that assignment as a user edit. SetWorkspaceList also lowers
            // isUpdating itself when it finishes, so the flag is already false before the line
            // below.
            isUpdating = true;
            SetWorkspaceList();
            isUpdating = false;
        }

        /// <summary>
        /// Folder selected, update the example target folder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnFolderSelected(object sender, SelectFolderEventsArgs e)
        {
            // A null argument is ignored, and the folder itself is used only while a lookup
            // started by OnSelectFolder is in progress.
            if (e != null)
            {
                UpdateSelectedFolder(e.SelectedFolder);
            }
        }

        /// <summary>
        /// True only while OnSelectFolder has the workspace browser open. It gates
        /// UpdateSelectedFolder, so FolderSelected events raised at other times do not change the
        /// example target folder.
        /// </summary>
        private bool IsFolderLookupRequested;
        private void UpdateSelectedFolder(IFolder folder)
        {
            // Outside a requested lookup the call does nothing; this covers both the
            // FolderSelected event and the direct call made after the browser closes.
            if (!IsFolderLookupRequested)
                return;
            // The folder is turned into its full path string and written to the shared current
            // setting, not to the UI object. The UI object's ExampleFolderPath follows only on a
            // later refresh, such as OnDirtyObject copying ExampleTargetFolder.
            string targetFolderPath = FileSplitHelper.GetFullPath(folder);

            // Without a current setting, the resolved path is discarded.
            if (Fecilitator.Instance.CurrentDistributionSetting != null)
            {
                Fecilitator.Instance.CurrentDistributionSetting.UpdateExampleTargetFolder(targetFolderPath);
            }
        }

        /// <summary>
        /// Raised while the presenter itself writes to the view or to UI objects. The two property
        /// change handlers, SelectedSettingChanged and OnUpdateDistributionSetting all return at
        /// once while it is true. It is a plain flag, not a counter, so a nested method that lowers
        /// it also lowers it for its caller.
        /// </summary>
        private bool isUpdating = false;
        /// <summary>
        /// Value Sets Selection changed and load the Distribution Setting and post files carousel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnValueSetsSelectChanged(object sender, LocalSettingsEventsArgs e)
        {
            // Only the local-settings context reacts here; in the wizard, selection goes through
            // SelectedSettingChanged instead.
            if (mView.SettingsContext != ShowDistributionSettings.LocalSetting)
                return;

            if (e.SelectedDistributionSetting == null)
            {
                // A cleared selection empties the view only for SettingOption.One; for other
                // setting options the view keeps its current selection.
                if (e.SettingType == SettingOption.One)
                {
                    mView.ClearSelections();
                }

                return;
            }

            // Only Ls2 settings are shown here; a selection of any other setting type is ignored.
            if (e.SelectedDistributionSetting == null || e.SelectedDistributionSetting.DistSettingType != DistributionSettingType.Ls2)
                return;

            // The workspace list is built lazily on the first selection that gets this far, before
            // isUpdating is raised below.
            if (mView.WorkspaceList == null)
                SetWorkspaceList();

            // Get the UI object from the hash table
            DistributionSettingsUIObject distributionSettingsUIObject = findUIObject(e.SelectedDistributionSetting) as DistributionSettingsUIObject;
            // Reuses the UI object already bound to this setting, so its state and change
            // subscription carry over. A new one is created and bound only when none is found.
            if (distributionSettingsUIObject == null)
            {
                // Create a new UI Object
                distributionSettingsUIObject = CreateSettingsUIObject(e.SelectedDistributionSetting);

                // Remove the distributionSetting and UIObject from the hashtables
                this.unbind(e.SelectedDistributionSetting);

                // Binding the UIObject with Business object
                this.bind(distributionSettingsUIObject, e.SelectedDistributionSetting);
            }

            // From here on, the view assignment and the custom field rebuild are presenter writes
            // and must not be echoed back.
            isUpdating = true;

            // Update the view with the new setting
            if (mView.SelectedDistributionSetting != distributionSettingsUIObject)
            {
                // Update the selected Setting
                mView.SelectedDistributionSetting = distributionSettingsUIObject;

                // Update data with the CustomField in UI
                UpdateCustomFieldsToView();

                // Runs only when the selection actually changed, judged by reference equality on
                // the UI object; raising the same setting again leaves the view untouched.
                UpdateControlsForFLPSetting();
            }

            isUpdating = false;
        }

        /// <summary>
        /// Get the Exchange list for all the settings
        /// </summary>
        private void SetWorkspaceList()
        {
            // GetWorkspaces comes from the base presenter. A result that is null, or is not an
            // IList<IWorkspace>, leaves the current view list unchanged.
            var workSpaceList = GetWorkspaces() as IList<IWorkspace>;
            if (workSpaceList == null)
                return;

            List<ExchangeUIObject> exchanges = new List<ExchangeUIObject>();
            foreach (var exchange in workSpaceList)
            {
                // The exchange type is computed per workspace and stored on the UI object together
                // with its display name, ID and ArcEnabled flag.
                var exchangeType = GetExchangeType(exchange);
                ExchangeUIObject exchangeUIObject = new ExchangeUIObject(exchange.DisplayName, exchange.WorkSpaceID,
                    exchange.ArcEnabled, exchangeType);

                // Unbinding first replaces any UI object left from an earlier build. Each
                // workspace then stays paired with the newest ExchangeUIObject, which is the one
                // OnSelectFolder resolves from mView.SelectedExchange.
                this.unbind(exchange);
                this.bind(exchangeUIObject, exchange);

                exchanges.Add(exchangeUIObject);
            }

            isUpdating = true;
            // The whole list is replaced in one assignment. For example, three workspaces produce
            // three new ExchangeUIObjects even if the same three were listed before.
            mView.WorkspaceList = exchanges;
            isUpdating = false;
        }

        /// <summary>
        /// Process Action for all the sub actions for the given view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnProcessAction(object sender, EventArgs e)
        {
            try
            {
                // Dispatches on the action the view set before raising ProcessAction; an action
                // not listed here falls through without effect.
                switch (mView.CurrentAction)
                {
                    // View Initialized
                    case DistributionSettingsAction.Refresh:
                        // Refresh only rebuilds the workspaces; the settings list itself is loaded
                        // by the Load action.
                        SetWorkspaceList();
                        break;

                    // Save the Distribution Settings
                    case DistributionSettingsAction.Save:
                        // Save writes the selected setting, possibly after a shared-mode
                        // confirmation, and then disables Save.
                        OnSave();
                        break;

                    // Save as Distribution Settings
                    case DistributionSettingsAction.SaveAsDefault:
                        // SaveAsDefault and SaveNew both end in
                        // OnSaveAsDefaultDistributionSetting, which saves the current setting
                        // under mView.NewName.
                        OnSaveAsDefaultDistributionSetting();
                        break;

                    // Save the modified Custom Fields
                    case DistributionSettingsAction.SaveModifiedCF:
                        // Hands the custom field edits to the current distribution.
                        OnSaveModifiedCFs();
                        break;

                    //Refresh
                    case DistributionSettingsAction.Load:
                        // Order matters here. LoadPostingSettings rebuilds every binding,
                        // UpdateSettingToView then selects the current setting among the new
                        // objects, and the two calls after it read that selection.
                        LoadPostingSettings();
                        UpdateSettingToView();
                        UpdateCustomFieldsToView();
                        UpdateControlsForFLPSetting();
                        break;

                    // Select Folder
                    case DistributionSettingsAction.SelectFolder:
                        // The sender is forwarded unchanged to ShowWorkspaceBrowser.
                        OnSelectFolder(sender);
                        break;

                    // Selected Distribution Setting
                    case DistributionSettingsAction.SelectedSettingChanged:
                        SelectedSettingChanged();
                        break;

                    // Validate New Name, if duplicate reset the message
                    case DistributionSettingsAction.ValidateName:
                        // ValidateName and ValidateNameShared run the same name check and differ
                        // only in how the result reaches the view.
                        ValidateNewName();
                        break;

                    // Validate New Name, if duplicate reset the message
                    case DistributionSettingsAction.ValidateNameShared:
                        ValidateNewNameShared();
                        break;

                    // Save as Distribution Settings

                    case DistributionSettingsAction.SaveNew:
                        OnSaveAsDefaultDistributionSetting();
                        break;

                    case DistributionSettingsAction.DetachHandlers:
                        // Detaches the singleton subscriptions but leaves ProcessAction attached,
                        // so later actions are still handled.
                        RemoveHandlers();
                        break;
                }
            }
            catch (UserCancelledException le)
            {
                // A user cancellation raised inside any branch is only logged at trace level;
                // every other exception type leaves this method.
                ILCLogging.HandleLogging(le.Message, LogMessageType.TRACE);
            }
        }
        /// <summary>
        /// Create a new Distribution Setting with the new name
        /// </summary>
        private void OnSaveNew()
        {
            // Needs a current setting to take its type from; nothing is created when there is
            // none.
            var currentDistributionSetting = Fecilitator.Instance.CurrentDistributionSetting;
            if (currentDistributionSetting == null)
                return;

            // Save the General settings with new name

            var newSetting = CurrentUser.CreateNewDistributionSetting(mView.NewName, currentDistributionSetting.DistSettingType);
            // If creation returns null, the previous setting stays current, but the list and the
            // view are still reloaded below.
            if (newSetting != null)
            {
                // Store current Distribution setting for this user
                Fecilitator.Instance.CurrentDistributionSetting = newSetting;
            }

            // Reload the list with new Distribution Settings
            LoadPostingSettings();

            // Update View for current Distribution Settings
            UpdateSettingToView();

            // Same refresh order as the Load action, so the new setting is found among the freshly
            // bound objects.
            UpdateCustomFieldsToView();

            UpdateControlsForFLPSetting();
        }

        /// <summary>
        /// Verify the new setting name
        /// </summary>
        private void ValidateNewName()
        {
            // Validation is skipped when there is no user or no name; an empty string is still
            // validated.
            if (CurrentUser == null || mView.NewName == null)
                return;

            var currentDistributionSetting = Fecilitator.Instance.CurrentDistributionSetting;
            if (currentDistributionSetting == null)
                return;

            // The new name is checked against the selected setting's name and the current
            // setting's type.
            var response = CurrentUser.ValidateDistributionSettingName(mView.NewName,
                mView.SelectedDistributionSetting.Name, currentDistributionSetting.DistSettingType);

            // Only a failure writes ErrorMessage; a passing name leaves any earlier message as it
            // was.
            if (response.MainResponse == Response.Failure)
            {
                mView.ErrorMessage = GetErrorMessage(response.ErrorCode);
            }
        }

        /// <summary>
        ///  Verify the new setting name and mark the HasError Flag
        /// </summary>
        private void ValidateNewNameShared()
        {
            if (CurrentUser == null || mView.NewName == null)
                return;

            var currentDistributionSetting = Fecilitator.Instance.CurrentDistributionSetting;
            if (currentDistributionSetting == null)
                return;

            var response = CurrentUser.ValidateDistributionSettingName(mView.NewName,
                mView.SelectedDistributionSetting.Name, currentDistributionSetting.DistSettingType);

            if (response.MainResponse == Response.Failure)
            {
                // Shows the message through ShowErrorMessage and keeps HasError in step with the
                // result: true on failure, false on success.
                mView.ShowErrorMessage(GetErrorMessage(response.ErrorCode));
                mView.HasError = true;
            }
            else
            {
                mView.HasError = false;
            }
        }

        /// <summary>
        /// Distribution Settings changed and update the settings
        /// </summary>
        private void SelectedSettingChanged()
        {
            // Wizard-only counterpart of OnValueSetsSelectChanged.
            if (mView.SettingsContext != ShowDistributionSettings.Wizard)
                return;

            // Ignores selection changes the presenter causes itself, such as assigning
            // SelectedDistributionSetting below or rebuilding the list in LoadPostingSettings.
            if (isUpdating)
                return;

            if (mView.NewlySelectedDistributionSetting == null)
                return;

            // Maps the picked UI object back to its business setting; an unbound UI object ends
            // the handler.
            var distSetting = findBusinessObject(mView.NewlySelectedDistributionSetting) as IDistributionSetting;
            if (distSetting == null)
                return;

            isUpdating = true;

            // Store current Distribution setting for this user
            if (Fecilitator.Instance.CurrentDistribution != null)
            {
                // The picked setting is applied by name to the current distribution, and the
                // setting the distribution then reports becomes the shared current setting. With
                // no current distribution, the shared setting is left as it was.
                Fecilitator.Instance.CurrentDistribution.SetValueSet(distSetting.Name);
                Fecilitator.Instance.CurrentDistributionSetting = Fecilitator.Instance.CurrentDistribution.GetDistributionSettings();
            }

            // Get Current Distribution setting for this user and update UI
            DistributionSettingsUIObject distributionSettingsUIObject = Fecilitator.Instance.CurrentDistributionSetting != null ? findUIObject(Fecilitator.Instance.CurrentDistributionSetting) as DistributionSettingsUIObject : null;
            // Same reuse-or-create rule as in OnValueSetsSelectChanged, but keyed on the shared
            // current setting rather than on the object that was picked.
            if (distributionSettingsUIObject == null)
            {
                // Create a new UI Object
                distributionSettingsUIObject = CreateSettingsUIObject(Fecilitator.Instance.CurrentDistributionSetting);

                // Remove the distributionSetting and UIObject from the hashtables
                this.unbind(Fecilitator.Instance.CurrentDistributionSetting);

                // Binding the UIObject with Business object
                this.bind(distributionSettingsUIObject, Fecilitator.Instance.CurrentDistributionSetting);
            }

            // Assigned while isUpdating is true, so any selection change this assignment raises
            // returns early at the guard above.
            mView.SelectedDistributionSetting = distributionSettingsUIObject;

            UpdateCustomFieldsToView();

            UpdateControlsForFLPSetting();

            isUpdating = false;
        }

        /// <summary>
        ///  Action for select folder
        /// </summary>
        /// <param name="sender"></param>
        private void OnSelectFolder(object sender)
        {
            // Validate the Exchange ID
            if (mView.SelectedExchange == null)
                return;

            // The selected exchange UI object must still be bound to a workspace; if a rebuild has
            // replaced it, the lookup fails and no browser opens.
            var workspace = findBusinessObject(mView.SelectedExchange) as IWorkspace;
            if (workspace == null)
                return;

            // Validate the current context
            DistributionSettingsUIObject distributionSettingsUIObject = mView.SelectedDistributionSetting;
            // A setting without an ExchangeID has no workspace to browse, so the browser is not
            // shown.
            if (distributionSettingsUIObject == null || String.IsNullOrEmpty(distributionSettingsUIObject.ExchangeID))
                return;

            // Opens the window during which UpdateSelectedFolder accepts folders; it is closed
            // again after the browser returns.
            IsFolderLookupRequested = true;
            // Show Workspace browser

            var workspaceEvt = new WorkspaceEventArgs(workspace);
            // The browser fills in the event args, and Cancel and BusinessObject are read from
            // that same instance afterwards.
            CommonData.Instance().ShowWorkspaceBrowser(sender, workspaceEvt);

            // On confirmation, the chosen business object is applied if it is an IFolder; any
            // other type arrives as null.
            if (!workspaceEvt.Cancel)
            {
                var bizObject = workspaceEvt.BusinessObject;
                UpdateSelectedFolder(bizObject as IFolder);
            }

            // Reset after both the event path and the direct call have had their chance, so later
            // FolderSelected events are ignored.
            IsFolderLookupRequested = false;
        }

        /// <summary>
        /// Create DistributionSettings UI Object
        /// </summary>
        /// <param name="distributionSettings"></param>
        /// <returns></returns>
        private DistributionSettingsUIObject CreateSettingsUIObject(IDistributionSetting distributionSetting)
        {
            // Copies a business setting into a new UI object by position, so the argument order
            // must match the constructor exactly. Each mapping column (file name, folder, group,
            // publication title) supplies after-text, before-text and column, or three nulls when
            // it is absent. Several values are derived: IsDRMEnabled && PreventSaving, the negated
            // default-subject and default-message flags, and IsDRMEnabled passed twice. For
            // example, DRM on with PreventSaving off gives false for the combined flag.
            // UpdateDistributionSetting must write the same values so created and refreshed
            // objects agree.
            var distributionSettingsUIObject = new DistributionSettingsUIObject(
                distributionSetting.Name,
                distributionSetting.DateFormat,
                distributionSetting.EffectiveDate,
                distributionSetting.FileNameasPDF != null ? distributionSetting.FileNameasPDF.AfterMappingColumnText : null,
                distributionSetting.FileNameasPDF != null ? distributionSetting.FileNameasPDF.BeforeMappingColumnText : null,
                distributionSetting.FileNameasPDF != null ? distributionSetting.FileNameasPDF.UseMapingColumn : null,
                distributionSetting.FolderNameLookup != null ? distributionSetting.FolderNameLookup.AfterMappingColumnText : null,
                distributionSetting.FolderNameLookup != null ? distributionSetting.FolderNameLookup.BeforeMappingColumnText : null,
                distributionSetting.FolderNameLookup != null ? distributionSetting.FolderNameLookup.UseMapingColumn : null,
                distributionSetting.GroupLookup != null ? distributionSetting.GroupLookup.AfterMappingColumnText : null,
                distributionSetting.GroupLookup != null ? distributionSetting.GroupLookup.BeforeMappingColumnText : null,
                distributionSetting.GroupLookup != null ? distributionSetting.GroupLookup.UseMapingColumn : null,
                distributionSetting.PublicationTitle != null ? distributionSetting.PublicationTitle.AfterMappingColumnText : null,
                distributionSetting.PublicationTitle != null ? distributionSetting.PublicationTitle.BeforeMappingColumnText : null,
                distributionSetting.PublicationTitle != null ? distributionSetting.PublicationTitle.UseMapingColumn : null,
                distributionSetting.Upload,
                distributionSetting.IsCreateFolder,
                distributionSetting.IsCreateGroup,
                distributionSetting.IsDefault,
                distributionSetting.PreventPrinting,
                distributionSetting.PreventSaving,
                distributionSetting.IsSaveLocally,
                distributionSetting.SendAlertOption,
                distributionSetting.OverrideUserAlertPreference,
                distributionSetting.Subject,
                distributionSetting.Message,
                distributionSetting.IsDefaultSubject,
                distributionSetting.IsDefaultMessage,
                GetErrorMessage(distributionSetting.SubjectErrorCode),
                GetErrorMessage(distributionSetting.MessageErrorCode),
                distributionSetting.CanAssignPermissionsOnExecution,
                distributionSetting.AssignPermissionsOnExecution,
                distributionSetting.CanApplyPermissions,
                distributionSetting.ApplyPermissions,
                distributionSetting.Permission,
                distributionSetting.LocalPath,
                distributionSetting.ExampleTargetFolder,
                distributionSetting.IsCustomAlertAvailable,
                distributionSetting.EnableOverrideAlertPreference,
                distributionSetting.IsDRMEnabled && distributionSetting.PreventSaving,
                distributionSetting.WorkspaceID, GetErrorMessage(distributionSetting.WorkspaceIdErrorCode),
                distributionSetting.IsFolderPermissionEnabled,
                distributionSetting.IsDRMEnabled,
                distributionSetting.IsEffectiveDateEnabled,
                distributionSetting.IsDRMEnabled,
                !distributionSetting.IsDefaultSubject,
                !distributionSetting.IsDefaultMessage,
                GetErrorMessage(distributionSetting.LocalPathErrorCode),
                distributionSetting.ApplyPermissions,
                distributionSetting.IsExactMatch,
                distributionSetting.SendMeAlertCopy);

            // Each UI object gets exactly one subscription, at creation, which routes its edits to
            // OnDistributionSettingsUIObjectPropertyChanged; reusing a bound object elsewhere
            // avoids adding a second one.
            distributionSettingsUIObject.PropertyChanged += OnDistributionSettingsUIObjectPropertyChanged;
            return distributionSettingsUIObject;
        }

        /// <summary>
        /// Update the existing DistributionSettings UI Object
        /// </summary>
        /// <param name="distributionSettingsUIObject"></param>
        /// <param name="distributionSettings"></param>
        private void UpdateDistributionSetting(
            DistributionSettingsUIObject distributionSettingsUIObject,
            IDistributionSetting distributionSetting)
        {
            // Mirror of CreateSettingsUIObject, done through property setters. OnDirtyObject calls
            // it with isUpdating raised, so any PropertyChanged events these setters raise do not
            // flow back into the business setting.
            distributionSettingsUIObject.Name = distributionSetting.Name;
            distributionSettingsUIObject.DateFormat = distributionSetting.DateFormat;
            distributionSettingsUIObject.EffectiveDate = distributionSetting.EffectiveDate;

            // An absent mapping column clears all three related UI properties to null rather than
            // keeping the old text.
            distributionSettingsUIObject.FileNameAfterMappingColumnText =
                distributionSetting.FileNameasPDF != null ? distributionSetting.FileNameasPDF.AfterMappingColumnText : null;
            distributionSettingsUIObject.FileNameBeforeMappingColumnText =
                distributionSetting.FileNameasPDF != null ? distributionSetting.FileNameasPDF.BeforeMappingColumnText : null;
            distributionSettingsUIObject.FileNameUseMapingColumn =
                distributionSetting.FileNameasPDF != null ? distributionSetting.FileNameasPDF.UseMapingColumn : null;
            distributionSettingsUIObject.FolderNameAfterMappingColumnText =
                distributionSetting.FolderNameLookup != null ? distributionSetting.FolderNameLookup.AfterMappingColumnText : null;
            distributionSettingsUIObject.FolderNameBeforeMappingColumnText =
                distributionSetting.FolderNameLookup != null ? distributionSetting.FolderNameLookup.BeforeMappingColumnText : null;
            distributionSettingsUIObject.FolderNameUseMapingColumn =
                distributionSetting.FolderNameLookup != null ? distributionSetting.FolderNameLookup.UseMapingColumn : null;
            distributionSettingsUIObject.GroupAfterMappingColumnText =
                distributionSetting.GroupLookup != null ? distributionSetting.GroupLookup.AfterMappingColumnText : null;
            distributionSettingsUIObject.GroupBeforeMappingColumnText =
                distributionSetting.GroupLookup != null ? distributionSetting.GroupLookup.BeforeMappingColumnText : null;
            distributionSettingsUIObject.GroupUseMapingColumn =
                distributionSetting.GroupLookup != null ? distributionSetting.GroupLookup.UseMapingColumn : null;
            distributionSettingsUIObject.PublicationAfterMappingColumnText =
                distributionSetting.PublicationTitle != null ? distributionSetting.PublicationTitle.AfterMappingColumnText : null;
            distributionSettingsUIObject.PublicationBeforeMappingColumnText =
                distributionSetting.PublicationTitle != null ? distributionSetting.PublicationTitle.BeforeMappingColumnText : null;
            distributionSettingsUIObject.PublicationUseMapingColumn =
                distributionSetting.PublicationTitle != null ? distributionSetting.PublicationTitle.UseMapingColumn : null;
            distributionSettingsUIObject.Upload = distributionSetting.Upload;
            distributionSettingsUIObject.IsCreateFolder = distributionSetting.IsCreateFolder;
            distributionSettingsUIObject.IsCreateGroup = distributionSetting.IsCreateGroup;
            distributionSettingsUIObject.IsDefault = distributionSetting.IsDefault;
            distributionSettingsUIObject.PreventPrinting = distributionSetting.PreventPrinting;
            distributionSettingsUIObject.PreventSaving = distributionSetting.PreventSaving;
            distributionSettingsUIObject.IsSaveLocally = distributionSetting.IsSaveLocally;
            distributionSettingsUIObject.SendAlertOption = distributionSetting.SendAlertOption;
            distributionSettingsUIObject.OverrideAlertPreference = distributionSetting.OverrideUserAlertPreference;
            distributionSettingsUIObject.AlertSubject = distributionSetting.Subject;
            distributionSettingsUIObject.AlertNote = distributionSetting.Message;
            distributionSettingsUIObject.UseDefaultAlertSubject = distributionSetting.IsDefaultSubject;
            distributionSettingsUIObject.UseDefaultAlertNote = distributionSetting.IsDefaultMessage;
            distributionSettingsUIObject.AlertSubjectError = GetErrorMessage(distributionSetting.SubjectErrorCode);
            distributionSettingsUIObject.AlertNoteError = GetErrorMessage(distributionSetting.MessageErrorCode);

            distributionSettingsUIObject.CanAssignPermissionsOnExecution =
                    distributionSetting.CanAssignPermissionsOnExecution;
            distributionSettingsUIObject.AssignPermissionsOnExecution =
                distributionSetting.AssignPermissionsOnExecution;
            distributionSettingsUIObject.CanApplyPermissions = distributionSetting.CanApplyPermissions;
            distributionSettingsUIObject.ApplyPermissions = distributionSetting.ApplyPermissions;
            distributionSettingsUIObject.Permission = distributionSetting.Permission;
            distributionSettingsUIObject.LocalPath = distributionSetting.LocalPath;
            distributionSettingsUIObject.ExampleFolderPath = distributionSetting.ExampleTargetFolder;
            distributionSettingsUIObject.EnableAlerts = distributionSetting.IsCustomAlertAvailable;
            distributionSettingsUIObject.EnableOverrideAlertPreference = distributionSetting.EnableOverrideAlertPreference;
            distributionSettingsUIObject.ExchangeID = distributionSetting.WorkspaceID;

            distributionSettingsUIObject.ExchangeError = GetErrorMessage(distributionSetting.WorkspaceIdErrorCode);
            distributionSettingsUIObject.IsDRMEnabled = distributionSetting.IsDRMEnabled;
            distributionSettingsUIObject.IsFolderPermissionEnabled = distributionSetting.IsFolderPermissionEnabled;
            distributionSettingsUIObject.IsEffectiveDateEnabled = distributionSetting.IsEffectiveDateEnabled;
            // Same derived value as the constructor argument: prevent-print is enabled only when
            // both PreventSaving and IsDRMEnabled are true.
            distributionSettingsUIObject.EnablePreventPrint = distributionSetting.PreventSaving && distributionSetting.IsDRMEnabled;
            distributionSettingsUIObject.EnableProtect = distributionSetting.IsDRMEnabled;
            // Custom subject and note entry is enabled exactly when the default is not used, so
            // IsDefaultSubject true gives EnableAlertSubject false.
            distributionSettingsUIObject.EnableAlertSubject = !distributionSetting.IsDefaultSubject;
            distributionSettingsUIObject.EnableAlertNote = !distributionSetting.IsDefaultMessage;
            distributionSettingsUIObject.LocalPathError = GetErrorMessage(distributionSetting.LocalPathErrorCode);
            // The permission type control follows ApplyPermissions.
            distributionSettingsUIObject.EnablePermissionType = distributionSetting.ApplyPermissions;
            distributionSettingsUIObject.IsExactMatch = distributionSetting.IsExactMatch;
            distributionSettingsUIObject.SendMeAlertCopy = distributionSetting.SendMeAlertCopy;
        }

        /// <summary>
        /// Update CustomFields in the View
        /// </summary>
        private void UpdateCustomFieldsToView()
        {
            // Without a selected UI object the custom field section is hidden. With a selected
            // object that is not bound to a setting, the section is left as it was.
            if (mView.SelectedDistributionSetting != null)
            {
                var distributionSetting = findBusinessObject(mView.SelectedDistributionSetting) as IDistributionSetting;
                if (distributionSetting != null)
                {
                    // Visibility follows the setting's IsCustomFieldsAvailable. Items are rebuilt
                    // only when that is true, so hiding the section leaves the previous items in
                    // the view.
                    mView.ShowCustomFields = distributionSetting.IsCustomFieldsAvailable;

                    if (distributionSetting.IsCustomFieldsAvailable)
                    {
                        // Fetches the active published Document fields with isSelectedForEdit
                        // false and turns them into bound UI items, rebinding each field and its
                        // children.
                        mView.ShowItemsForCustomFields(GetCustomFieldUIColumns(GetActivePublishedCustomFields(distributionSetting, CustomFieldType.Document, false)));
                    }
                }
            }
            else
            {
                mView.ShowCustomFields = false;
            }
        }

        /// <summary>
        /// Save the modified CF
        /// </summary>
        private void OnSaveModifiedCFs()
        {
            // Delegates to the current distribution; this action requires a distribution to be
            // active.
            Fecilitator.Instance.CurrentDistribution.PopulateCustomFieldDictionary();
        }

        /// <summary>
        /// Distribution Setting Property Change Listner
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDistributionSettingsUIObjectPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Presenter-driven writes are ignored; only edits made while isUpdating is false reach
            // the business setting.
            if (isUpdating) return;

            var distributionSettingsUIObject = sender as DistributionSettingsUIObject;
            if (distributionSettingsUIObject == null)
                return;

            // An edit on a UI object that is no longer bound is dropped.
            var distributionSetting = findBusinessObject(distributionSettingsUIObject) as IDistributionSetting;
            if (distributionSetting == null)
                return;

            // Routes by property name string, so each case must match the UI object's property
            // name exactly. Names not listed, such as Name or DateFormat, reach no update but
            // still enable Save below.
            switch (e.PropertyName)
            {
                case "ExchangeID":
                    {
                        // Changing the workspace first updates the setting. An error code shows
                        // its message and skips both the limit checks and the custom field
                        // refresh, though Save is still enabled after the switch.
                        var response = distributionSetting.UpdateWorkspaceID(distributionSettingsUIObject.ExchangeID);
                        if (!String.IsNullOrEmpty(response.ErrorCode))
                        {
                            mView.ShowErrorMessage(GetErrorMessage(response.ErrorCode));
                            break;
                        }
                        else
                        {
                            if (distributionSetting != null && !String.IsNullOrEmpty(distributionSetting.WorkspaceID) &&
                            Fecilitator.Instance.CurrentDistribution != null)
                            {
                                // With a workspace set and a distribution active, the
                                // distribution's total row count is checked against its limit.
                                var res = Fecilitator.Instance.CurrentDistribution.ValidateFileSplitTotalRowsLimit();

                                if (res.MainResponse == Response.Failure)
                                {
                                    // Both codes show the same message text. Only the number
                                    // substituted for <ROWLIMIT> differs, taken from the
                                    // FileSplitTotalRowsLimit or FileSplitFlupTotalRowsLimit
                                    // configuration value.
                                    if (res.ErrorCode == "FileSplit_TotalRowsExceedsLimit")
                                    {
                                        mView.ShowErrorMessage(GetErrorMessage("FileSplit_TotalRowsExceedsLimit").Replace("<ROWLIMIT>", BusinessConfiguration.GetComparedOptimalConfigValue("FileSplitTotalRowsLimit")));
                                    }
                                    else if (res.ErrorCode == "FileSplit_Flup_TotalRowsExceedsLimit")
                                    {
                                        mView.ShowErrorMessage(GetErrorMessage("FileSplit_TotalRowsExceedsLimit").Replace("<ROWLIMIT>", BusinessConfiguration.GetComparedOptimalConfigValue("FileSplitFlupTotalRowsLimit")));
                                    }

                                    // On any row-limit failure the workspace choice is cleared and
                                    // the distribution is sent back to the Data stage, even for a
                                    // failure code that matched neither message.
                                    distributionSetting.UpdateWorkspaceID(String.Empty);

                                    GoBackToPreviousStage();
                                }
                                else
                                {
                                    // Exchange limit problems are only warnings; the workspace
                                    // stays selected.
                                    string exchangeLimitExceedError = distributionSetting.ValidateExchangeLimits();
                                    if (!String.IsNullOrEmpty(exchangeLimitExceedError))
                                    {
                                        mView.ShowWarningMessage(exchangeLimitExceedError);
                                    }

                                    // SAAS-12184 show content permission over limit warning
                                    if (CurrentUser != null && !String.IsNullOrEmpty(distributionSetting.WorkspaceID))
                                    {
                                        // Warns, without blocking, when the chosen workspace
                                        // reports its content permissions over the limit.
                                        IWorkspace selectedWorkspace = CurrentUser.GetWorkspaceById(distributionSetting.WorkspaceID);
                                        if (selectedWorkspace != null && selectedWorkspace.ContentPermissionsOverLimit)
                                        {
                                            mView.ShowWarningMessage(GetErrorMessage(
                                                "PermissionsOverLimit_ErrorMessage"));
                                        }
                                    }

                                    // SAAS-8080 IM3 unable to remove subject & message because esaminer Name pattern is complex
                                    if (distributionSetting != null && !string.IsNullOrEmpty(distributionSetting.WorkspaceID))
                                    {
                                        // When a default subject or message is chosen but still
                                        // empty, the same workspace ID is applied once more, so
                                        // the setting's workspace update runs again.
                                        if ((distributionSetting.IsDefaultSubject && string.IsNullOrEmpty(distributionSetting.Subject))
                                            || (distributionSetting.IsDefaultMessage && string.IsNullOrEmpty(distributionSetting.Message)))
                                            distributionSetting.UpdateWorkspaceID(distributionSetting.WorkspaceID);
                                    }
                                }
                            }
                        }

                        // Runs after a success or a row-limit failure alike, re-reading custom
                        // fields and FLUP state from the selected setting.
                        UpdateCustomFieldsToView();
                        UpdateControlsForFLPSetting();

                        break;
                    }

                case "AlertNote":
                    // The remaining plain cases pass one UI property value to the matching Update
                    // method on the setting.
                    distributionSetting.UpdateMessage(distributionSettingsUIObject.AlertNote);
                    break;

                case "AlertSubject":
                    distributionSetting.UpdateSubject(distributionSettingsUIObject.AlertSubject);
                    break;

                case "AssignPermissionsOnExecution":
                    distributionSetting.UpdateAssignPermissionsOnExecution(
                        distributionSettingsUIObject.AssignPermissionsOnExecution);
                    break;

                case "ApplyPermissions":
                    distributionSetting.UpdateApplyPermissions(distributionSettingsUIObject.ApplyPermissions);
                    break;

                case "EffectiveDate":
                    distributionSetting.UpdateEffectiveDate(distributionSettingsUIObject.EffectiveDate);
                    break;

                case "ExampleFolderPath":
                    distributionSetting.UpdateExampleTargetFolder(distributionSettingsUIObject.ExampleFolderPath);
                    break;

                case "FileNameAfterMappingColumnText":
                    {
                        // Mapping column edits change the setting's own MappingColumn in place and
                        // then pass the same object back through its update method; the cast
                        // expects the concrete MappingColumn type.
                        var value = distributionSetting.FileNameasPDF as MappingColumn;
                        value.AfterMappingColumnText = distributionSettingsUIObject.FileNameAfterMappingColumnText;
                        distributionSetting.UpdateFileNameasPDF(value);
                    }
                    break;

                case "FileNameBeforeMappingColumnText":
                    {
                        var value = distributionSetting.FileNameasPDF as MappingColumn;
                        value.BeforeMappingColumnText = distributionSettingsUIObject.FileNameBeforeMappingColumnText;
                        distributionSetting.UpdateFileNameasPDF(value);
                    }
                    break;

                case "FileNameUseMapingColumn":
                    {
                        var value = distributionSetting.FileNameasPDF as MappingColumn;
                        value.UseMapingColumn = distributionSettingsUIObject.FileNameUseMapingColumn;
                        distributionSetting.UpdateFileNameasPDF(value);
                    }
                    break;

                case "FolderNameAfterMappingColumnText":
                    {
                        // Same in-place pattern for the folder name lookup, passed back through
                        // UpdateFolderNameLookup.
                        var value = distributionSetting.FolderNameLookup as MappingColumn;
                        value.AfterMappingColumnText = distributionSettingsUIObject.FolderNameAfterMappingColumnText;
                        distributionSetting.UpdateFolderNameLookup(value);
                    }
                    break;

                case "FolderNameBeforeMappingColumnText":
                    {
                        var value = distributionSetting.FolderNameLookup as MappingColumn;
                        value.BeforeMappingColumnText = distributionSettingsUIObject.FolderNameBeforeMappingColumnText;
                        distributionSetting.UpdateFolderNameLookup(value);
                    }
                    break;

                case "FolderNameUseMapingColumn":
                    {
                        var value = distributionSetting.FolderNameLookup as MappingColumn;
                        value.UseMapingColumn = distributionSettingsUIObject.FolderNameUseMapingColumn;
                        distributionSetting.UpdateFolderNameLookup(value);
                    }
                    break;

                case "GroupAfterMappingColumnText":
                    {
                        // Same in-place pattern for the group lookup, passed back through
                        // UpdateGroupLookup.
                        var value = distributionSetting.GroupLookup as MappingColumn;
                        value.AfterMappingColumnText = distributionSettingsUIObject.GroupAfterMappingColumnText;
                        distributionSetting.UpdateGroupLookup(value);
                    }
                    break;

                case "GroupBeforeMappingColumnText":
                    {
                        var value = distributionSetting.GroupLookup as MappingColumn;
                        value.BeforeMappingColumnText = distributionSettingsUIObject.GroupBeforeMappingColumnText;
                        distributionSetting.UpdateGroupLookup(value);
                    }
                    break;

                case "GroupUseMapingColumn":
                    {
                        var value = distributionSetting.GroupLookup as MappingColumn;
                        value.UseMapingColumn = distributionSettingsUIObject.GroupUseMapingColumn;
                        distributionSetting.UpdateGroupLookup(value);
                    }
                    break;

                case "IsCreateFolder":
                    distributionSetting.UpdateIsCreateFolder(distributionSettingsUIObject.IsCreateFolder);
                    break;

                case "IsExactMatch":
                    distributionSetting.UpdateIsExactMatch(distributionSettingsUIObject.IsExactMatch);
                    break;

                case "IsCreateGroup":
                    distributionSetting.UpdateIsCreateGroup(distributionSettingsUIObject.IsCreateGroup);
                    break;

                case "IsDefault":
                    // Only this setting's IsDefault flag is sent here; no other setting is touched
                    // by the presenter.
                    distributionSetting.UpdateIsDefault(distributionSettingsUIObject.IsDefault);
                    break;

                case "IsSaveLocally":
                    distributionSetting.UpdateIsSaveLocally(distributionSettingsUIObject.IsSaveLocally);
                    break;

                case "LocalPath":
                    distributionSetting.UpdateLocalPath(distributionSettingsUIObject.LocalPath);
                    break;

                case "SendMeAlertCopy":
                    distributionSetting.UpdateSendMeAlertCopy(distributionSettingsUIObject.SendMeAlertCopy);
                    break;

                case "OverrideAlertPreference":
                    distributionSetting.UpdateOverrideUserAlertPreference(
                        distributionSettingsUIObject.OverrideAlertPreference);
                    break;

                case "Permission":
                    distributionSetting.UpdatePermission(distributionSettingsUIObject.Permission);
                    break;

                case "PreventPrinting":
                    distributionSetting.UpdatePreventPrinting(distributionSettingsUIObject.PreventPrinting);
                    break;

                case "PreventSaving":
                    distributionSetting.UpdatePreventSaving(distributionSettingsUIObject.PreventSaving);
                    break;

                case "PublicationAfterMappingColumnText":
                    {
                        // Same in-place pattern for the publication title, passed back through
                        // UpdatePublicationTitle.
                        var value = distributionSetting.PublicationTitle as MappingColumn;
                        value.AfterMappingColumnText = distributionSettingsUIObject.PublicationAfterMappingColumnText;
                        distributionSetting.UpdatePublicationTitle(value);
                        break;
                    }
                case "PublicationBeforeMappingColumnText":
                    {
                        var value = distributionSetting.PublicationTitle as MappingColumn;
                        value.BeforeMappingColumnText = distributionSettingsUIObject.PublicationBeforeMappingColumnText;
                        distributionSetting.UpdatePublicationTitle(value);
                        break;
                    }
                case "PublicationUseMapingColumn":
                    {
                        var value = distributionSetting.PublicationTitle as MappingColumn;
                        value.UseMapingColumn = distributionSettingsUIObject.PublicationUseMapingColumn;
                        distributionSetting.UpdatePublicationTitle(value);
                        break;
                    }
                case "SendAlertOption":
                    distributionSetting.UpdateSendAlertOption(distributionSettingsUIObject.SendAlertOption);
                    break;

                case "Upload":
                    distributionSetting.UpdateUpload(distributionSettingsUIObject.Upload);
                    break;

                case "UseDefaultAlertNote":
                    distributionSetting.UpdateIsDefaultMessage(distributionSettingsUIObject.UseDefaultAlertNote);
                    break;

                case "UseDefaultAlertSubject":
                    distributionSetting.UpdateIsDefaultSubject(distributionSettingsUIObject.UseDefaultAlertSubject);
                    break;
            }

            // Any property name, handled or not, including a failed ExchangeID update, marks the
            // view as having unsaved changes.
            mView.EnableSave = true;
        }

        /// <summary>
        /// Load the Posting Settings
        /// </summary>
        private void LoadPostingSettings()
        {
            // Raised for the whole rebuild, so creating, binding and assigning the list produce no
            // write-backs.
            isUpdating = true;
            // Only Ls2 settings are loaded, matching the type filters in OnValueSetsSelectChanged
            // and UpdateSettingToView.
            var settigns = CurrentUser.GetDistributionsSettingList(DistributionSettingType.Ls2, true, false);

            // Clear all the items
            this.UnbindAll();

            // After UnbindAll, every earlier UI object is orphaned and findBusinessObject on it no
            // longer resolves, so anything the view holds must come from this new list.
            List<DistributionSettingsUIObject> distributionSettingsUIObjectList = new List<DistributionSettingsUIObject>();
            if (settigns != null)
            {
                for (int index = 0; index < settigns.Length; index++)
                {
                    var item = settigns[index];
                    // Create a new UI Object
                    var distributionSettingsUIObject = CreateSettingsUIObject(item);

                    // Each setting gets a fresh UI object with its own PropertyChanged
                    // subscription, paired with that setting; the list follows the order of the
                    // returned array.
                    this.unbind(distributionSettingsUIObject);
                    this.bind(distributionSettingsUIObject, item);
                    distributionSettingsUIObjectList.Add(distributionSettingsUIObject);
                }
            }

            // Update the List to UI
            mView.DistributionSettingsUI = distributionSettingsUIObjectList;

            // ShowExactMatch changes only when a distribution is active; otherwise it keeps its
            // last value.
            if (Fecilitator.Instance.CurrentDistribution != null)
            {
                if (Fecilitator.Instance.CurrentDistribution.DistributionType == DistributionType.ExactMatch)
                {
                    mView.ShowExactMatch = true;
                }
                else
                {
                    mView.ShowExactMatch = false;
                }
            }
            // Lowered before the workspace rebuild, which manages the flag itself.
            isUpdating = false;

            // UnbindAll also removed the workspace bindings, so a loaded workspace list is rebuilt.
            if (mView.WorkspaceList != null)
                SetWorkspaceList();
        }

        /// <summary>
        /// Update Excel Headers
        /// </summary>
        private void UpdateExcelHeaders()
        {
            // Builds the column choices for the mapping fields from the current data file's
            // headers.
            isUpdating = true;
            // If the distribution, its data source or its headers are missing, DataSourceColumns
            // keeps its earlier value.
            if ((Fecilitator.Instance.CurrentDistribution != null) && (Fecilitator.Instance.CurrentDistribution.DataFileSource != null) && (Fecilitator.Instance.CurrentDistribution.DataFileSource.ExcelHeaders != null))
            {
                List<string> ExcelHeadersList = new List<string>();
                // An empty first entry is prepended, so headers Name and Email become an array of
                // three: empty, Name, Email.
                ExcelHeadersList.Add(String.Empty);
                foreach (string strHeader in Fecilitator.Instance.CurrentDistribution.DataFileSource.ExcelHeaders)
                {
                    ExcelHeadersList.Add(strHeader);
                }
                mView.DataSourceColumns = ExcelHeadersList.ToArray();
            }
            isUpdating = false;
        }

        /// <summary>
        /// Update Setting to View
        /// </summary>
        private void UpdateSettingToView()
        {
            isUpdating = true;
            if (Fecilitator.Instance.CurrentDistribution != null)
            {
                // Letter distributions mark the view as posting existing files; any other
                // distribution type sets this to false.
                mView.PostingExistingFiles = Fecilitator.Instance.CurrentDistribution.DistributionType == DistributionType.Letter;
            }

            // The current setting is selected only in the wizard and only for Ls2; in the
            // local-settings context, selection comes from OnValueSetsSelectChanged.
            if (Fecilitator.Instance.CurrentDistributionSetting != null &&
                Fecilitator.Instance.CurrentDistributionSetting.DistSettingType == DistributionSettingType.Ls2 &&
                mView.SettingsContext == ShowDistributionSettings.Wizard)
            {
                // Get the UI object from the hash table
                DistributionSettingsUIObject distributionSettingsUIObject =
                    findUIObject(Fecilitator.Instance.CurrentDistributionSetting) as DistributionSettingsUIObject;

                // Not found then create a new
                if (distributionSettingsUIObject == null)
                {
                    // Create a new UI Object
                    distributionSettingsUIObject = CreateSettingsUIObject(Fecilitator.Instance.CurrentDistributionSetting);

                    // Remove the distributionSetting and UIObject from the hashtables
                    this.unbind(Fecilitator.Instance.CurrentDistributionSetting);

                    // Binding the UIObject with Business object
                    this.bind(distributionSettingsUIObject, Fecilitator.Instance.CurrentDistributionSetting);
                }

                // Right after LoadPostingSettings this finds the object just bound, so the
                // selected item is one of the list entries.
                mView.SelectedDistributionSetting = distributionSettingsUIObject;
            }
            isUpdating = false;
        }

        /// <summary>
        /// Save the distribution setting as new setting
        /// </summary>
        private void OnSaveAsDefaultDistributionSetting()
        {
            // Wizard only; in other contexts Save as does nothing.
            if (mView.SettingsContext != ShowDistributionSettings.Wizard)
                return;

            // Saves the shared current setting, not the view's selected one, under the typed name;
            // a current setting must exist.
            Fecilitator.Instance.CurrentDistributionSetting.SaveDistributionSettingAsNew(mView.NewName);

            // Reload the list with new Distribution Settings
            LoadPostingSettings();

            // Update View for current Distribution Settings
            UpdateSettingToView();

            // Same refresh sequence as the Load action, so the view selects the setting among the
            // rebuilt objects.
            UpdateCustomFieldsToView();

            UpdateControlsForFLPSetting();
        }

        /// <summary>
        /// Save the selected Distribution Setting
        /// </summary>
        private void OnSave()
        {
            // Saves the setting bound to the selected UI object; nothing happens without one.
            var distributionSetting = findBusinessObject(mView.SelectedDistributionSetting) as IDistributionSetting;
            if (distributionSetting == null)
                return;

            bool fileSplitSharedModeEnabled = false;
            // Without a current user the shared-mode check is skipped and the setting is saved
            // directly.
            if (CurrentUser != null)
            {
                var settings = GetUserPreferences();
                if (settings != null && settings.General != null)
                {
                    // Shared mode counts only when both the user's general preference and the
                    // user's FileSplitMode say Shared; missing preferences leave it false.
                    fileSplitSharedModeEnabled =
                        settings.General.FileSplitSharedModeOn
                        && (CurrentUser.FileSplitMode == FileSplitModeType.Shared);
                }
            }

            // In shared mode a modified setting is saved only after the user confirms the warning.
            // Declining skips the save, yet the two steps below still run.
            if (fileSplitSharedModeEnabled && distributionSetting.IsDistributionSettingModified)
            {
                if (mView.ShowMessageSettingModified(GetErrorMessage("FileSplit_PostingSettingModified")))
                {
                    distributionSetting.SaveDistributionSetting();
                }
            }
            else
            {
                distributionSetting.SaveDistributionSetting();
            }

            // Runs whether or not a save happened, then turns Save off until the next edit sets
            // EnableSave again.
            Fecilitator.Instance.RequestAfterSave();

            mView.EnableSave = false;
        }

        /// <summary>
        /// Reload the Distribution Settings
        /// </summary>
        public void OnUpdateDistributionSetting(object sender, EventArgs e)
        {
            // Skipped while the presenter is already updating, so a reload raised during its own
            // writes does not start another full reload.
            if (isUpdating) return;

            // Reload the list with new Distribution Settings
            LoadPostingSettings();

            // Reload the Workspace list as there can be new additon
            SetWorkspaceList();

            // Get Excel Columns
            UpdateExcelHeaders();

            // Update View for current Distribution Settings
            UpdateSettingToView();

            // The full refresh runs in order: settings list, workspaces, Excel headers, current
            // selection, custom fields, then FLUP-dependent sections.
            UpdateCustomFieldsToView();

            UpdateControlsForFLPSetting();

        }

        #region dirtyObjectHandler

        /// <summary>
        /// Called through DirtyObjectsRenderer with the business objects that changed, and copies
        /// their state onto the UI objects this presenter bound. Objects bound elsewhere are
        /// skipped: findUIObject returning null means the object backs no item in this view.
        /// </summary>
        public virtual void OnDirtyObject(ICollection<IBusinessObject> bizObjectList)
        {
            // Null or empty batches return before isUpdating is raised.
            if (bizObjectList == null || bizObjectList.Count < 1)
                return;

            // Raised so the setters called below do not echo into the business objects through the
            // change handlers.
            isUpdating = true;

            // Set only when a custom field item is refreshed; it decides whether the view repaints
            // its data once after the loop.
            bool isChangeFound = false;
            // Loop through each the dirty object
            foreach (var dirtyBizObject in bizObjectList)
            {
                // Search the dirty objects in the current presenter
                if ((dirtyBizObject != null) && (dirtyBizObject.Id != null))
                {
                    //Settings
                    if (dirtyBizObject is IDistributionSetting)
                    {
                        // Get the UI object from the hash table
                        DistributionSettingsUIObject distributionSettingsUIObject =
                            findUIObject(dirtyBizObject) as DistributionSettingsUIObject;

                        // Check if UI Object is null, then no need to do anything
                        if (distributionSettingsUIObject != null)
                        {
                            // Settings are refreshed property by property on the same UI object,
                            // so the view keeps its reference to it.
                            UpdateDistributionSetting(distributionSettingsUIObject,
                                dirtyBizObject as IDistributionSetting);
                        }
                    }
                    else
                    {
                        // Non-setting objects matter only when bound to a custom field item;
                        // workspaces and other objects are skipped.
                        IUIObject o = findUIObject(dirtyBizObject);
                        if(o != null && o is UICustomFieldItem)
                        {
                            UpdateCustomFieldUIObject(o as UICustomFieldItem);
                            isChangeFound = true;
                        }
                    }
                }
            }
            // One RefreshData per batch, however many items changed; a batch holding only settings
            // ends without it.
            if (isChangeFound)
                mView.RefreshData();

            isUpdating = false;
        }
        #endregion

        #region Custom Fields
        /// <summary>
        /// Builds UI items for the given fields, skipping null entries, and binds each one to its
        /// field; null input returns an empty list. It recurses into Childrens only when the field
        /// has a non-empty FieldValue, so a parent with an empty value shows no child items.
        /// </summary>
        protected List<UICustomFieldItem> GetCustomFieldUIColumns(ICollection<ICustomField> customFields)
        {
            List<UICustomFieldItem> customFieldItemList = new List<UICustomFieldItem>();
            if (customFields == null)
                return customFieldItemList;

            foreach (var item in customFields)
            {
                if (item != null)
                {
                    UICustomFieldItem customFieldItem;

                    // Construct and display picker if the datatype is date when opening for the first time
                    // SAAS-7455 Lazy loading
                    if (item.DataType == DataTypes.DATE || item.DataType == DataTypes.DATETIME)
                    {
                        // Date and date-time fields use the constructor overload that also takes
                        // MaxStringLength as a string; every other type uses the overload without
                        // it. DisplayOrder is converted to int in both.
                        customFieldItem = new UICustomFieldItem(
                        item.Label,
                        item.DataType,
                        item.FieldId,
                        item.FieldType,
                        Convert.ToInt32(item.DisplayOrder),
                        item.IsActive,
                        item.IsReadOnly,
                        item.IsRequired,
                        GetOptionsCSVString(item.Options),
                        item.IsUserSelected,
                        item.FieldValue,
                        item.DefaultValue,
                        item.IsEditable,
                        item.CanApplyPermissions,
                        item.MaxStringLength.ToString(),
                        item.IsSelectedForValueEdit,
                        item.DefaultValueDateType);
                    }
                    else
                    {
                        customFieldItem = new UICustomFieldItem(
                        item.Label,
                        item.DataType,
                        item.FieldId,
                        item.FieldType,
                        Convert.ToInt32(item.DisplayOrder),
                        item.IsActive,
                        item.IsReadOnly,
                        item.IsRequired,
                        GetOptionsCSVString(item.Options),
                        item.IsUserSelected,
                        item.FieldValue,
                        item.DefaultValue,
                        item.IsEditable,
                        item.CanApplyPermissions,
                        item.IsSelectedForValueEdit,
                        item.DefaultValueDateType);
                    }

                    // Each new item is subscribed once, at creation, so its edits reach
                    // OnCustomFieldColumnPropertyChanged.
                    customFieldItem.PropertyChanged += OnCustomFieldColumnPropertyChanged;

                    // Children are built and bound before their parent is bound, all in the same
                    // pass.
                    if (!string.IsNullOrEmpty(item.FieldValue) && item.Childrens != null)
                    {
                        customFieldItem.Children = GetCustomFieldUIColumns(item.Childrens);
                    }

                    // Unbinding the field first drops any item built for it earlier, so the field
                    // maps to this newest item.
                    this.unbind(item);
                    this.bind(customFieldItem, item);

                    customFieldItemList.Add(customFieldItem);
                }
            }
            return customFieldItemList;
        }

        /// <summary>
        /// Returns null, not an empty array, for null or empty options. Otherwise it returns the
        /// CFValue of each non-null option in order; for example, options Red, null, Blue give an
        /// array of Red and Blue.
        /// </summary>
        protected string[] GetOptionsCSVString(ICFValueMapping[] options)
        {
            List<string> list = new List<string>();
            if (options == null || options.Length < 1)
            {
                return null;
            }

            foreach (var item in options)
            {
                if (item != null)
                {
                    list.Add(item.CFValue);
                }
            }
            return list.ToArray();
        }

        protected ICollection<ICustomField> GetActivePublishedCustomFields(IDistributionSetting distributionSetting, CustomFieldType customFieldType, bool isSelectedForEdit)
        {
            List<ICustomField> list = new List<ICustomField>();
            // Wraps the array returned for the given type and edit flag in a new list; a null
            // array gives an empty list.
            ICustomField[] items = distributionSetting.GetActivePublishedCustomFieldsForEdit(customFieldType, isSelectedForEdit);
            if (items == null || items.Length < 0)
            {
                return list;
            }
            list.AddRange(items);

            return list;
        }

        /// <summary>
        /// Custom Field UI Object Property Change Listner
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCustomFieldColumnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Ignored during presenter-driven writes, such as UpdateCustomFieldUIObject refreshing
            // the item.
            if (isUpdating) return;
            var customField = sender as UICustomFieldItem;
            if (customField == null)
                return;

            // An item can be bound either to a custom field or to a field value. Both lookups are
            // tried, and the handler ends only if neither matches.
            var customFieldBusinessObject = findBusinessObject(customField) as ICustomField;
            var customFieldValueBusinessObject = findBusinessObject(customField) as ICustomFieldValue;
            if (customFieldBusinessObject == null && customFieldValueBusinessObject == null)
                return;

            bool hasChildren = (customField.Children != null) ? customField.Children.Count > 0 : false;
            switch (e.PropertyName)
            {
                // FieldValue is written to whichever business object the item is bound to.
                case "FieldValue":
                    if (customFieldBusinessObject != null)
                    {
                        customFieldBusinessObject.UpdateCustomFieldValue(customField.FieldValue);
                    }
                    if (customFieldValueBusinessObject != null)
                    {
                        customFieldValueBusinessObject.UpdateFieldValue(customField.FieldValue);
                    }
                    break;

                // Active and IsModified apply only to items bound to a custom field; for a field
                // value they do nothing beyond enabling Save.
                case "Active":
                    if (customFieldBusinessObject != null)
                    {
                        customFieldBusinessObject.UpdateCustomFieldActive(customField.Active);
                    }
                    break;

                case "IsModified":
                    if (customFieldBusinessObject != null)
                    {
                        customFieldBusinessObject.UpdateCustomFieldSelectedForEdit(customField.IsModified);
                    }
                    break;
            }
            // Every change that gets past the lookups, whether its property is listed or not,
            // enables Save.
            mView.EnableSave = true;
        }

        private void UpdateCustomFieldUIObject(UICustomFieldItem customField)
        {
            if (customField == null)
                return;

            // An item bound to a custom field gets every displayed property copied, and its
            // children are rebuilt and rebound from Childrens.
            var customBusinessObject = findBusinessObject(customField) as ICustomField;
            if (customBusinessObject != null)
            {
                customField.DisplayOrder = Convert.ToInt32(customBusinessObject.DisplayOrder);
                customField.Active = customBusinessObject.IsActive;
                customField.Selected = customBusinessObject.IsUserSelected;
                customField.FieldValue = customBusinessObject.FieldValue;
                customField.IsModified = customBusinessObject.IsSelectedForValueEdit;
                // Replaces the whole child list, not just the changed entries; unlike the build
                // path, this does not first require a non-empty FieldValue.
                customField.Children = GetCustomFieldUIColumns(customBusinessObject.Childrens);
            }
            else
            {
                // An item bound to a field value takes its value from it, and its order, active
                // and selected state from its parent field when one is set; IsModified and
                // children are left unchanged.
                var customBusinessObjectValue = findBusinessObject(customField) as ICustomFieldValue;
                if (customBusinessObjectValue != null)
                {
                    customBusinessObject = customBusinessObjectValue.CustomField;
                    customField.FieldValue = customBusinessObjectValue.FieldValue;

                    if (customBusinessObject != null)
                    {
                        customField.DisplayOrder = Convert.ToInt32(customBusinessObject.DisplayOrder);
                        customField.Active = customBusinessObject.IsActive;
                        customField.Selected = customBusinessObject.IsUserSelected;
                    }
                }
            }

        }
        #endregion

        private void UpdateControlsForFLPSetting()
        {
            // Hides or shows the sections that do not apply to FLUP settings, based on the
            // selected setting's IsFLUPEnabled. True hides the alert, create-folder, create-group,
            // permission, protection and group sections; false shows all six. Nothing changes when
            // the selected UI object is not bound.
            var distributionSetting = findBusinessObject(mView.SelectedDistributionSetting) as IDistributionSetting;

            if (distributionSetting != null && mView != null)
            {
                bool checkForFLP = distributionSetting.IsFLUPEnabled;

                mView.ShowAlertSection = !checkForFLP;
                mView.ShowCreateFolders = !checkForFLP;
                mView.ShowCreateGroups = !checkForFLP;
                mView.ShowPermissions = !checkForFLP;
                mView.ShowProtection = !checkForFLP;
                mView.ShowGroupSection = !checkForFLP;

                bool isCreateFolderAllowed = false;
                bool.TryParse(BusinessConfiguration.GetConfigurationValue("FileSplitAllowFolderCreation"),
                    out isCreateFolderAllowed);

            }
        }

        /// <summary>
        /// Take user to Select Data Stage
        /// </summary>
        private void GoBackToPreviousStage()
        {
            // Sends the current distribution back to the Data stage, and does nothing without one;
            // it runs after a row-limit failure has cleared the workspace.
            if (Fecilitator.Instance.CurrentDistribution != null)
            {
                Fecilitator.Instance.CurrentDistribution.UpdateStage(DistributionStage.Data);
            }
        }
    }
}
