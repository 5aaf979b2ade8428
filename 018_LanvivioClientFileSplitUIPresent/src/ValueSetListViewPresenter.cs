/*
 * Presents a list of distribution settings for the view and keeps that list in step with the
 * business layer. OnLoad fetches the settings of the type chosen by the view's LoadDefault, wraps
 * each in a DistributionSettingsUIObject bound to its business object, and gives the list to the
 * view. View actions arrive through ProcessAction and are dispatched on CurrentAction.
 * Dirty-object notifications copy fresh business values onto the matching bound UI objects.
 * Selection changes and loads are announced through Fecilitator.Instance as
 * LocalSettingsEventsArgs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.FileSplit.UI.Common;
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Common;
using Lanvivio.Client.FileSplit.UI.Common.EventArgClasses;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Protocol.Remoting;

namespace Lanvivio.Client.FileSplit.UI.Presenters
{
    public class ValueSetListViewPresenter : FileSplitPresenter
    {
        /// <summary>
        /// The view this presenter drives; also passed to the base class. Every handler reads the
        /// current action, selection, names and LoadDefault from it.
        /// </summary>
        private IValueSetListView mView = null;
        /// <summary>
        /// Set to true only while UpdateDistributionSetting copies business values onto a UI
        /// object, and reset at the end of that method.
        /// </summary>
        private bool isUpdating = false;

        public ValueSetListViewPresenter(IValueSetListView m_View)
            : base(m_View)
        {
            mView = m_View;
            // Handlers are wired here, so they are live as soon as construction finishes.
            Initialize();
        }

        private void Initialize()
        {
            mView.ProcessAction += OnProcessAction;
            // Static event shared across the client, so this handler sees dirty objects from
            // everywhere and must filter them.
            DirtyObjectsRenderer.dirtyObjectHandler += OndirtyObjectHandler;
            Fecilitator.Instance.AfterSave += OnAfterSave;
            // A settings load requested elsewhere rebuilds this list the same way a Load action
            // from the view does.
            Fecilitator.Instance.LoadSettings += OnLoadSettings;
        }

        private void OnLoadSettings(object sender, EventArgs e)
        {
            OnLoad();
        }

        private void OnAfterSave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Refreshes bound UI rows from changed business objects. Returns at once on a null or
        /// empty collection.
        /// </summary>
        private void OndirtyObjectHandler(ICollection<IBusinessObject> bizObjectList)
        {
            if (bizObjectList == null || bizObjectList.Count < 1) return;

            foreach (IBusinessObject currentBizObject in bizObjectList)
            {
                // Items that are null or have no Id are skipped, since they cannot be matched to a
                // bound row.
                if (currentBizObject == null || currentBizObject.Id == null) continue;

                var currentDistributionSettings = currentBizObject as IDistributionSetting;
                // Dirty objects of other business types are ignored.
                if (currentDistributionSettings == null) continue;

                var uiDistributionSettings = findUIObject(currentBizObject) as DistributionSettingsUIObject;
                // A distribution setting with no bound UI object here is skipped. This happens
                // when it was not in the last loaded list.
                if (uiDistributionSettings == null) continue;

                UpdateDistributionSetting(uiDistributionSettings, currentDistributionSettings);
            }
        }

        private void UpdateUIObjects(DistributionSettingsUIObject newDistribSettingsUIObject)
        {
            mView.SetNewObject(newDistribSettingsUIObject);
            OnSelectionChange();
        }

        private void OnProcessAction(object sender, EventArgs e)
        {
            // Actions not listed below are ignored. Only New and Delete reload the list; Rename
            // and ValidateName leave the bound list as it is.
            switch (mView.CurrentAction)
            {
                case ValueSetsListViewAction.New:
                    OnNew();
                    // The reload is what makes the newly created setting appear in the view and
                    // re-announces the first setting as selected.
                    this.OnLoad();
                    break;
                case ValueSetsListViewAction.Delete:
                    OnDelete();
                    break;
                case ValueSetsListViewAction.Rename:
                    OnRename();
                    break;
                case ValueSetsListViewAction.SelecetionChange:
                    OnSelectionChange();
                    break;
                case ValueSetsListViewAction.Load:
                    OnLoad();
                    break;
                case ValueSetsListViewAction.ValidateName:
                    ValidateNewName();
                    break;
            }
        }

        /// <summary>
        /// Checks the view's proposed NewName against the selected setting's current name and type.
        /// The result is reported through the view's ErrorMessage property rather than a dialog.
        /// </summary>
        private void ValidateNewName()
        {
            if (CurrentUser == null) return;

            IDistributionSetting currentSetting = findBusinessObject(mView.distributionSettingsUIObject) as IDistributionSetting;
            // No bound selection means there is nothing to validate.
            if (currentSetting == null) return;

            WSBResponse responseObj = CurrentUser.ValidateDistributionSettingName(mView.NewName, currentSetting.Name, currentSetting.DistSettingType);
            // Only a Failure response writes ErrorMessage; any other response leaves whatever
            // message the view already holds.
            if (responseObj.MainResponse == Response.Failure)
            {
                mView.ErrorMessage = GetErrorMessage(responseObj.ErrorCode);
            }
        }

        /// <summary>
        /// Rebuilds the whole list from the ClientManager and tells listeners which setting is
        /// selected.
        /// </summary>
        private void OnLoad()
        {
            // Runs before any check, so existing bindings are released even when the method then
            // returns because no ClientManager is available.
            UnbindAll();
            var clientManager = AbstractController.m_instance as ClientManager;
            if (clientManager == null || mView == null) return;

            IDistributionSetting[] responseObj;
            // SettingOption.Two selects name-product value sets; every other LoadDefault value
            // selects document-settings value sets. OnNew uses the same rule, so a created setting
            // matches the list being shown.
            if (mView.LoadDefault.Equals(SettingOption.Two))
            {
                responseObj = clientManager.GetDistributionsSettingList(DistributionSettingType.NameProductValueSetType, false);
            }
            else
            {
                responseObj = clientManager.GetDistributionsSettingList(DistributionSettingType.DocumentSettingsValueSetType, false);
            }

            //make it bindable list
            BindingList<DistributionSettingsUIObject> bindingList = new BindingList<DistributionSettingsUIObject>();
            // A null result leaves the list empty, so the view is still given an empty list.
            if (responseObj != null)
            {
                for (int i = 0; i < responseObj.Length; i++)
                {
                    var uiDistributionSettings = CreateSettingsUIObject(responseObj[i]);
                    // The pairing made here is what findUIObject and findBusinessObject use later
                    // to map between a row and its business object.
                    this.bind(uiDistributionSettings, responseObj[i]);
                    bindingList.Add(uiDistributionSettings);
                }
            }
            mView.Data = bindingList;

            // Raised even when nothing was returned, in which case SelectedDistributionSetting is
            // left unset. For example, with three settings returned, responseObj[0] is announced
            // as selected.
            var e = new LocalSettingsEventsArgs();
            if (responseObj != null && responseObj.Length > 0)
            {
                e.SelectedDistributionSetting = responseObj[0];
            }
            e.SettingType = mView.LoadDefault;
            Fecilitator.Instance.RequestDefaultValueSetsSelectChanged(e);
        }

        /// <summary>
        /// Announces the business object behind the view's current selection. Nothing is raised
        /// when the selection has no bound business object, unlike OnLoad, which always raises.
        /// </summary>
        private void OnSelectionChange()
        {
            var e = new LocalSettingsEventsArgs();
            e.SelectedDistributionSetting = findBusinessObject(mView.distributionSettingsUIObject) as IDistributionSetting;
            if (e.SelectedDistributionSetting == null) return;
            e.SettingType = mView.LoadDefault;
            Fecilitator.Instance.RequestDefaultValueSetsSelectChanged(e);
        }

        /// <summary>
        /// Renames the selected setting from its current name to the view's NewName. A Failure
        /// response is shown through ShowErrorMessage, while validation errors go to ErrorMessage.
        /// The list is not reloaded here.
        /// </summary>
        private void OnRename()
        {
            var objDistributionSetting = findBusinessObject(mView.distributionSettingsUIObject) as IDistributionSetting;
            if (objDistributionSetting == null) return;

            var objWSbResponse = objDistributionSetting.Rename(mView.NewName, objDistributionSetting.Name);
            if (objWSbResponse.MainResponse == Response.Failure)
            {
                mView.ShowErrorMessage(GetErrorMessage(objWSbResponse.ErrorCode));
            }
        }

        /// <summary>
        /// Deletes the selected setting and then reloads. The reload happens whatever the delete
        /// response holds, so the view always reflects the server's list afterwards.
        /// </summary>
        private void OnDelete()
        {
            var objDistributionSetting = findBusinessObject(mView.distributionSettingsUIObject) as IDistributionSetting;
            if (objDistributionSetting == null) return;

            var objResponse = objDistributionSetting.DeleteDistributionSetting();
            OnLoad();
        }

        /// <summary>
        /// Creates a setting of the type currently listed. The caller reloads afterwards so it
        /// shows up.
        /// </summary>
        private void OnNew()
        {
            if (mView.LoadDefault.Equals(SettingOption.Two))
            {
                CurrentUser.CreateNewDistributionSetting("", DistributionSettingType.NameProductValueSetType);
            }
            else
            {
                CurrentUser.CreateNewDistributionSetting("", DistributionSettingType.DocumentSettingsValueSetType);
            }
        }

        /// <summary>
        /// Builds a UI object from a business object through a long positional constructor.
        /// Argument order must match that constructor exactly, and this list must stay in step with
        /// UpdateDistributionSetting. Otherwise a freshly loaded row and a refreshed row would
        /// differ.
        /// </summary>
        private DistributionSettingsUIObject CreateSettingsUIObject(IDistributionSetting distributionSetting)
        {
            // Each of the four sub-objects supplies three values, or three nulls when the
            // sub-object is null. Some arguments are derived: PreventSaving && IsDRMEnabled (true
            // and false gives false), IsDRMEnabled and ApplyPermissions each passed twice, and the
            // negated IsDefaultSubject and IsDefaultMessage. Error codes are turned into text
            // through GetErrorMessage.
            return new DistributionSettingsUIObject(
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
                distributionSetting.PreventSaving && distributionSetting.IsDRMEnabled,
                distributionSetting.WorkspaceID,
                GetErrorMessage(distributionSetting.WorkspaceIdErrorCode),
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
        }

        /// <summary>
        /// Copies every business value onto an existing UI object in place. The bound list object
        /// keeps its identity, so the view sees updated properties rather than a new row.
        /// </summary>
        private void UpdateDistributionSetting(DistributionSettingsUIObject distributionSettingsUIObject, IDistributionSetting distributionSetting)
        {
            isUpdating = true;
            // Several properties are renamed on the way. Message becomes AlertNote, WorkspaceID
            // becomes ExchangeID, IsCustomAlertAvailable becomes EnableAlerts and
            // ExampleTargetFolder becomes ExampleFolderPath.
            distributionSettingsUIObject.Name = distributionSetting.Name;            
            distributionSettingsUIObject.DateFormat = distributionSetting.DateFormat;
            distributionSettingsUIObject.EffectiveDate = distributionSetting.EffectiveDate;
            // As in CreateSettingsUIObject, a missing FileNameasPDF, FolderNameLookup, GroupLookup
            // or PublicationTitle sets its three UI values to null.
            distributionSettingsUIObject.FileNameAfterMappingColumnText = distributionSetting.FileNameasPDF != null ? distributionSetting.FileNameasPDF.AfterMappingColumnText : null;
            distributionSettingsUIObject.FileNameBeforeMappingColumnText = distributionSetting.FileNameasPDF != null ? distributionSetting.FileNameasPDF.BeforeMappingColumnText : null;
            distributionSettingsUIObject.FileNameUseMapingColumn = distributionSetting.FileNameasPDF != null ? distributionSetting.FileNameasPDF.UseMapingColumn : null;
            distributionSettingsUIObject.FolderNameAfterMappingColumnText = distributionSetting.FolderNameLookup != null ? distributionSetting.FolderNameLookup.AfterMappingColumnText : null;
            distributionSettingsUIObject.FolderNameBeforeMappingColumnText = distributionSetting.FolderNameLookup != null ? distributionSetting.FolderNameLookup.BeforeMappingColumnText : null;
            distributionSettingsUIObject.FolderNameUseMapingColumn = distributionSetting.FolderNameLookup != null ? distributionSetting.FolderNameLookup.UseMapingColumn : null;
            distributionSettingsUIObject.GroupAfterMappingColumnText = distributionSetting.GroupLookup != null ? distributionSetting.GroupLookup.AfterMappingColumnText : null;
            distributionSettingsUIObject.GroupBeforeMappingColumnText = distributionSetting.GroupLookup != null ? distributionSetting.GroupLookup.BeforeMappingColumnText : null;
            distributionSettingsUIObject.GroupUseMapingColumn = distributionSetting.GroupLookup != null ? distributionSetting.GroupLookup.UseMapingColumn : null;
            distributionSettingsUIObject.PublicationAfterMappingColumnText = distributionSetting.PublicationTitle != null ? distributionSetting.PublicationTitle.AfterMappingColumnText : null;
            distributionSettingsUIObject.PublicationBeforeMappingColumnText = distributionSetting.PublicationTitle != null ? distributionSetting.PublicationTitle.BeforeMappingColumnText : null;
            distributionSettingsUIObject.PublicationUseMapingColumn = distributionSetting.PublicationTitle != null ? distributionSetting.PublicationTitle.UseMapingColumn : null;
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
            // Error codes are stored as message text, so the UI object holds readable errors
            // rather than codes.
            distributionSettingsUIObject.AlertSubjectError = GetErrorMessage(distributionSetting.SubjectErrorCode);
            distributionSettingsUIObject.AlertNoteError = GetErrorMessage(distributionSetting.MessageErrorCode);
            distributionSettingsUIObject.CanAssignPermissionsOnExecution = distributionSetting.CanAssignPermissionsOnExecution;
            distributionSettingsUIObject.AssignPermissionsOnExecution = distributionSetting.AssignPermissionsOnExecution;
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
            // Print prevention is enabled only when saving is prevented and DRM is on. For
            // example, PreventSaving true with IsDRMEnabled false gives false.
            distributionSettingsUIObject.EnablePreventPrint = distributionSetting.PreventSaving && distributionSetting.IsDRMEnabled;
            distributionSettingsUIObject.EnableProtect = distributionSetting.IsDRMEnabled;
            // A default subject or note disables its custom text field. For example,
            // IsDefaultSubject true gives EnableAlertSubject false.
            distributionSettingsUIObject.EnableAlertSubject = !distributionSetting.IsDefaultSubject;
            distributionSettingsUIObject.EnableAlertNote = !distributionSetting.IsDefaultMessage;
            distributionSettingsUIObject.LocalPathError = GetErrorMessage(distributionSetting.LocalPathErrorCode);
            // The permission type can be edited only when permissions are applied; this mirrors
            // the duplicated ApplyPermissions argument in CreateSettingsUIObject.
            distributionSettingsUIObject.EnablePermissionType = distributionSetting.ApplyPermissions;
            distributionSettingsUIObject.IsExactMatch = distributionSetting.IsExactMatch;
            distributionSettingsUIObject.SendMeAlertCopy = distributionSetting.SendMeAlertCopy;
            // Cleared only after the last property is copied, so the flag covers the whole update.
            isUpdating = false;
        }
    }
}
