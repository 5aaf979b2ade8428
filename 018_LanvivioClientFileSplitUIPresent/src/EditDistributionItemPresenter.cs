/*
 * Presents one distribution item of a file split for editing. It turns the business item into a
 * DistributionItemUIObject, pushes each edited property back to the business item, and rebuilds
 * the view's objects when DirtyObjectsRenderer reports changed business objects. Control enters
 * through the view's ProcessAction event, which dispatches on mView.CurrentAction, and through
 * Fecilitator.Instance events for edit requests, folder selection and workspace reloads. UI
 * objects and business objects are paired with bind and unbind, and most write-backs reach their
 * business object through findBusinessObject on a UI object. The cached workspace list must be
 * loaded before folder browsing or group lookup can resolve the edited item's workspace by ID, and
 * for EDD distributions the template field values get their own bound list whose edits flow back
 * the same way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.FileSplit.UI.Common;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Common.EventArgClasses;
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Client.FileSplit.UI.Presenters
{
    /// <summary>
    /// Passes the view to the base presenter; findBusinessObject, findUIObject, bind, unbind,
    /// GetErrorMessage, GetWorkspaces, GetWorkspaceById and CurrentUser are used here without being
    /// declared in this class, so they come from the base chain.
    /// </summary>
    public class EditDistributionItemPresenter : FileSplitProgressNotificationPresenter
    {
        /// <summary>
        /// The view given at construction; its CurrentAction, CurrentItem, CurrentItems and
        /// TemplateFieldValueItems drive most of the handlers below.
        /// </summary>
        private IEditDistributionItemView mView;
        /// <summary>
        /// True only while BrowseFolder has the workspace browser open; UpdateSelectedFolder
        /// ignores any folder delivered while it is false, so folder selections raised through
        /// Fecilitator outside a browse started here leave this item unchanged.
        /// </summary>
        private bool IsFolderLookupRequested;
        /// <summary>
        /// Workspaces last fetched by LoadWorkspaces; BrowseFolder and LoadItemWorkspaceGroups look
        /// up the edited item's WorkspaceID in this collection, so it must be loaded before those
        /// run. It stays null until a load happens with a non-null CurrentUser.
        /// </summary>
        private ICollection<IWorkspace> workspaces;

        public EditDistributionItemPresenter(IEditDistributionItemView view) : base(view)
        {
            // The view is stored before Initialize runs, because Initialize subscribes to
            // mView.ProcessAction through this field.
            this.mView = view;
            this.Initialize();
        }

        private void Initialize()
        {
            // Fecilitator.Instance and DirtyObjectsRenderer are shared, so this presenter receives
            // their edit, dirty, folder and reload events for as long as these subscriptions stay
            // in place.
            mView.ProcessAction += new EventHandler<EventArgs>(mView_ProcessAction);
            Fecilitator.Instance.EditDistributionItem += OnRequestEditDistributionItem;
            DirtyObjectsRenderer.dirtyObjectHandler += new DirtyObjectEventHandler(OnDirtyObject);
            Fecilitator.Instance.FolderSelected += OnFolderSelected;
            Fecilitator.Instance.ReloadWorkspaces += OnReloadWorkspaces;
            // Workspaces are loaded at construction so the view's workspace list is filled before
            // the first edit request, provided a current user is available.
            LoadWorkspaces();
       
        }

        /// <summary>
        /// Refetches the workspace cache and the view's workspace list whenever Fecilitator
        /// announces a reload.
        /// </summary>
        private void OnReloadWorkspaces(object sender, EventArgs e)
        {
            LoadWorkspaces();
        }

        /// <summary>
        /// Dispatches the view's single ProcessAction event on CurrentAction. A
        /// UserCancelledException from any branch is logged as low-priority information and
        /// swallowed; any other exception propagates to the view. Actions not listed do nothing.
        /// </summary>
        private void mView_ProcessAction(object sender, EventArgs e)
        {
            try
            {
                switch (mView.CurrentAction)
                {
                    case DistributionAction.LoadDistributionItems:
                        LoadDistributionItems();
                        break;
                    case DistributionAction.SaveDistributionItem:
                        SaveDistributionItem();
                        break;
                    case DistributionAction.BrowseExampleFolder:
                        BrowseFolder(sender);
                        break;
                    case DistributionAction.LoadGroups:
                        LoadItemWorkspaceGroups();
                        break;
                    case DistributionAction.CancelChanges:
                        CancelDistributionItemChanges();
                        break;
                    case DistributionAction.EditCurrentDistributionItem:
                        // Makes the view's selected UI item the shared current distribution item;
                        // when findBusinessObject returns null or something that is not an
                        // IDistributionItem, the shared item becomes null.
                        Fecilitator.Instance.CurrentDistributionItem = findBusinessObject(mView.CurrentItem) as IDistributionItem;
                        // Template field values are loaded into the view only when the current
                        // distribution is of type EDD.
                        if (Fecilitator.Instance.CurrentDistribution != null && Fecilitator.Instance.CurrentDistribution.DistributionType == DistributionType.EDD)
                        {
                            UpdateTemplateFieldValues(Fecilitator.Instance.CurrentDistributionItem, mView.CurrentItem);
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (UserCancelledException exception)
            {
                ILCLogging.HandleLogging(exception.Message, LogMessageType.Informational, LogMessagePriority.Low);
            }
        }

        /// <summary>
        /// Opens the shared workspace browser on the edited item's workspace and, unless the user
        /// cancels, applies the chosen folder. Nothing happens when there is no current item or its
        /// WorkspaceID is not found in the cached workspaces.
        /// </summary>
        private void BrowseFolder(object sender)
        {
            DistributionItemUIObject currentEditedItem = mView.CurrentItem;
            if (currentEditedItem == null)
            {
                return;
            }
            IWorkspace currentEditedWorkspace = GetWorkspaceById(currentEditedItem.WorkspaceID, workspaces);
            if (currentEditedWorkspace == null)
            {
                return;
            }
            // Raised for the duration of the browse so that UpdateSelectedFolder, whether reached
            // from here or from OnFolderSelected, accepts the folder; it is lowered again once the
            // browser returns.
            IsFolderLookupRequested = true;
            WorkspaceEventArgs args = new WorkspaceEventArgs(currentEditedWorkspace);
            CommonData.Instance().ShowWorkspaceBrowser(sender, args);
            if (!args.Cancel)
            {
                // The selected object is cast to IFolder; a selection that is not a folder becomes
                // null and is passed on as null.
                IBusinessObject selectedFolder = args.BusinessObject;
                UpdateSelectedFolder(selectedFolder as IFolder);
            }
            IsFolderLookupRequested = false;
        }

        /// <summary>
        /// Folder selections broadcast by Fecilitator reach the item only while a browse is
        /// running, because UpdateSelectedFolder checks IsFolderLookupRequested first. Null args
        /// are ignored.
        /// </summary>
        private void OnFolderSelected(object sender, SelectFolderEventsArgs e)
        {
            if (e != null)
            {
                UpdateSelectedFolder(e.SelectedFolder);
            }
        }

        /// <summary>
        /// Writes the folder's full path into the UI item first, then asks the shared current
        /// distribution item to take that path; only when the returned job reports Response.Success
        /// is the bound business item given the folder object itself. A null or failed job leaves
        /// the UI showing the new path while the business folder is unchanged.
        /// </summary>
        private void UpdateSelectedFolder(IFolder folder)
        {
            if (!IsFolderLookupRequested)
            {
                return;
            }
            DistributionItemUIObject currentEditedItem = mView.CurrentItem;
            if (currentEditedItem == null)
            {
                return;
            }
            // GetFullPath turns the folder into the path string that the UI shows in FolderName.
            string fullFolderPath = FileSplitHelper.GetFullPath(folder);
            IDistributionItem currentBizItem = findBusinessObject(currentEditedItem) as IDistributionItem;
            currentEditedItem.FolderName = fullFolderPath;
            if (currentBizItem != null)
            {
                // The path update goes through Fecilitator.Instance.CurrentDistributionItem, which
                // the EditCurrentDistributionItem action sets from the view's current item.
                IJob response = Fecilitator.Instance.CurrentDistributionItem.UpdateFolderName(fullFolderPath);
                if (response != null && response.JobResult.MainResponse == Response.Success)
                {
                    currentBizItem.UpdateFolder(folder);
                }
            }
        }

        /// <summary>
        /// Pushes the edited title into the bound business item and mirrors the outcome as a column
        /// error: Response.Success clears the PublicationTitle error with an empty string, any
        /// other response shows the text for PublicationTitleErrorCode. Null or unbound UI objects
        /// are ignored.
        /// </summary>
        private void ValidatePublicationTitle(DistributionItemUIObject itemUIObject)
        {
            if (itemUIObject == null)
            {
                return;
            }
            IDistributionItem bizItem = findBusinessObject(itemUIObject) as IDistributionItem;
            if (bizItem == null)
            {
                return;
            }
            if (bizItem.UpdatePublicationTitle(itemUIObject.PublicationTitle) == Response.Success)
            {
                itemUIObject.SetColumnError("PublicationTitle", string.Empty);
            }
            else
            {
                itemUIObject.SetColumnError("PublicationTitle", GetErrorMessage(bizItem.PublicationTitleErrorCode));
            }
        }

        /// <summary>
        /// Same pattern as ValidatePublicationTitle for the FileName column, using
        /// FileNameErrorCode; the business update serves as the validation, and a rejected name
        /// stays in the UI object with the error shown beside it.
        /// </summary>
        private void ValidateFileName(DistributionItemUIObject itemUIObject)
        {
            if (itemUIObject == null)
            {
                return;
            }
            IDistributionItem bizItem = findBusinessObject(itemUIObject) as IDistributionItem;
            if (bizItem == null)
            {
                return;
            }
            if (bizItem.UpdateFileName(itemUIObject.FileName) == Response.Success)
            {
                itemUIObject.SetColumnError("FileName", string.Empty);
            }
            else
            {
                itemUIObject.SetColumnError("FileName", GetErrorMessage(bizItem.FileNameErrorCode));
            }
        }
 
        /// <summary>
        /// Starts an edit requested through Fecilitator. Requests without args or without a
        /// distribution are dropped. Workspaces are refetched before the view receives the
        /// distribution, so the list it shows is current when StartEditDistributionItem runs.
        /// </summary>
        private void OnRequestEditDistributionItem(object sender, EditDistributionItemEventArgs e)
        {
            if (e == null || e.CurrentDistribution == null)
            {
                return;
            }
            LoadWorkspaces();
            mView.CurrentDistribution = e.CurrentDistribution;
            mView.StartEditDistributionItem(e.EditItem);
        }

        /// <summary>
        /// Builds the view's item list from the shared current distribution item alone, so the list
        /// holds one entry, or none when that item is null. The entry is subscribed to
        /// PropertyChanged so edits flow to the business item, and EDD distributions also get their
        /// template field values loaded.
        /// </summary>
        private void LoadDistributionItems()
        {
            if (Fecilitator.Instance.CurrentDistribution == null)
            {
                return;
            }
            mView.CurrentDistributionType = Fecilitator.Instance.CurrentDistribution.DistributionType;
            BindingList<DistributionItemUIObject> items = new BindingList<DistributionItemUIObject>();
            DistributionItemUIObject uiItem = LoadDistributionItem(Fecilitator.Instance.CurrentDistributionItem);
            if (uiItem != null)
            {
                uiItem.PropertyChanged += OnDistributionItemUIObjectPropertyChanged;
                items.Add(uiItem);
            }
            mView.CurrentItems = items;
            // findUIObject looks up the UI object bound to the current business item, which is the
            // entry LoadDistributionItem bound just above.
            mView.CurrentItem = findUIObject(Fecilitator.Instance.CurrentDistributionItem) as DistributionItemUIObject;
            if (Fecilitator.Instance.CurrentDistribution != null && Fecilitator.Instance.CurrentDistribution.DistributionType == DistributionType.EDD)
            {
                UpdateTemplateFieldValues(Fecilitator.Instance.CurrentDistributionItem, mView.CurrentItem);
            }
        }

        /// <summary>
        /// Maps a business distribution item to a new UI object, copies each field error onto its
        /// column when the item is invalid, and rebinds the business item to the new UI object.
        /// Returns null for a null item. The constructor arguments are positional, so their order
        /// must match DistributionItemUIObject's constructor.
        /// </summary>
        private DistributionItemUIObject LoadDistributionItem(IDistributionItem distributionItem)
        {
            if (distributionItem == null)
            {
                return null;
            }
            bool allowExchangeSelection = true;
            // bool.TryParse sets its out value to false when the setting is missing or not a
            // boolean, so these initial values are overwritten either way: each option is on only
            // when its setting parses as true, for example "True".
            bool.TryParse(BusinessConfiguration.GetConfigurationValue("FileSplitAllowExchangeSelectionInEditItem"), out allowExchangeSelection);
            bool allowFolderCreation = false;
            bool.TryParse(BusinessConfiguration.GetConfigurationValue("FileSplitAllowFolderCreation"), out allowFolderCreation);
            // When IsFlupEnabled is set, the five permission-related flags passed below are forced
            // to false whatever the business item holds; for example, CanApplyPermissions true
            // with IsFlupEnabled true still passes false.
            bool useLocalFolder = distributionItem.IsFlupEnabled;
            DistributionItemUIObject itemUIObject = new DistributionItemUIObject(
                                                        distributionItem.MappingColumnName,
                                                        distributionItem.GroupName,
                                                        distributionItem.WorkspaceName,
                                                        distributionItem.IsValid,
                                                        distributionItem.FileName,
                                                        distributionItem.TargetFolderPath,
                                                        distributionItem.GroupName,
                                                        distributionItem.PublicationTitle,
                                                        distributionItem.Upload,
                                                        distributionItem.WorkspaceId,
                                                        distributionItem.Permission,
                                                        distributionItem.EffectiveDate,
                                                        distributionItem.PreventPrinting,
                                                        distributionItem.PreventSaving,
                                                        distributionItem.SendAlert,
                                                        distributionItem.ErrorMessage,
                                                        distributionItem.IsEffectiveDateEnabled,
                                                        distributionItem.IsDRMEnabled,
                                                        distributionItem.OverridePreferenceImmediateAlert,
                                                        distributionItem.OverridePreferenceImmediateAlertEnabled,
                                                        false,
                                                        !useLocalFolder && distributionItem.CanApplyPermissions,
                                                        !useLocalFolder && distributionItem.ShowApplyFolderPermissionsOption,
                                                        !useLocalFolder && distributionItem.AssignPermissionsOnExecution,
                                                        !useLocalFolder && distributionItem.ApplyPermissions,
                                                        !useLocalFolder && distributionItem.ApplyFolderPermissions,
                                                        distributionItem.MatchingDocumentFound,
                                                        distributionItem.Subject,
                                                        distributionItem.Message,
                                                        distributionItem.IsDefaultSubject,
                                                        distributionItem.IsDefaultMessage,
                                                        GetErrorMessage(distributionItem.SubjectErrorCode),
                                                        GetErrorMessage(distributionItem.MessageErrorCode),
                                                        distributionItem.FileName,
                                                        distributionItem.SendAlert != SendAlertType.No,
                                                        true,
                                                        distributionItem.IsRowDataInValid,
                                                        allowExchangeSelection,
                                                        distributionItem.IsFlupEnabled,
                                                        !distributionItem.IsFlupEnabled,
                                                        allowFolderCreation,
                                                        distributionItem.UniqueDocumentFound,
                                                        distributionItem.SendMeAlertCopy,
                                                        distributionItem.GeneratedFilePath
                                                    );
            // Errors are cleared first; only an invalid item then gets a message per column, each
            // looked up from its own error code through GetErrorMessage, with AlertSubject and
            // AlertNote taking SubjectErrorCode and MessageErrorCode.
            itemUIObject.ClearErrors();
            if (!distributionItem.IsValid)
            {
                itemUIObject.SetColumnError("FileName", GetErrorMessage(distributionItem.FileNameErrorCode));
                itemUIObject.SetColumnError("FolderName", GetErrorMessage(distributionItem.FolderNameErrorCode));
                itemUIObject.SetColumnError("PublicationTitle", GetErrorMessage(distributionItem.PublicationTitleErrorCode));
                itemUIObject.SetColumnError("WorkspaceID", GetErrorMessage(distributionItem.WorkspaceIDErrorCode));
                itemUIObject.SetColumnError("GroupName", GetErrorMessage(distributionItem.GroupNameErrorCode));
                itemUIObject.SetColumnError("Permission", GetErrorMessage(distributionItem.PermissionErrorCode));
                itemUIObject.SetColumnError("EffectiveDate", GetErrorMessage(distributionItem.EffectiveDateErrorCode));
                itemUIObject.SetColumnError("SendAlert", GetErrorMessage(distributionItem.SendAlertErrorCode));
                itemUIObject.SetColumnError("AlertSubject", GetErrorMessage(distributionItem.SubjectErrorCode));
                itemUIObject.SetColumnError("AlertNote", GetErrorMessage(distributionItem.MessageErrorCode));
            }
            // unbind clears the business item's earlier pairing before bind pairs it with the new
            // UI object; findBusinessObject on this UI object is how later edits reach the item.
            unbind(distributionItem);
            bind(itemUIObject, distributionItem);
            return itemUIObject;
        }

        /// <summary>
        /// Receives dirty-object notifications from DirtyObjectsRenderer. Only non-null file-split
        /// business objects with an Id and a bound UI object are refreshed; anything else,
        /// including a null or empty list, is skipped. It is virtual, so a subclass can replace
        /// this filtering.
        /// </summary>
        protected virtual void OnDirtyObject(ICollection<IBusinessObject> bizObjectList)
        {
            if (bizObjectList == null || bizObjectList.Count < 1)
            {
                return;
            }
            foreach (IBusinessObject bizObject in bizObjectList)
            {
                if (bizObject == null || bizObject.Id == null || !(bizObject is IFileSplitBusinessObject))
                {
                    continue;
                }      
                IUIObject uiObject = findUIObject(bizObject);
                if (uiObject != null)
                {
                    this.UpdateUIObject(uiObject, bizObject);
                }
            }
        }

        /// <summary>
        /// Routes a dirty business object to the refresh for its UI type: distribution items
        /// replace their row, template field values replace their entry. Other UI types are
        /// ignored.
        /// </summary>
        private void UpdateUIObject(IUIObject uiObject, IBusinessObject businessObject)
        {
            if (uiObject == null || businessObject == null)
            {
                return;
            }
            // While a save or cancel is being processed, dirty notifications leave UI objects
            // alone, so notifications raised during SaveChanges or DiscardChanges do not rebuild
            // or rebind the item that action is working on.
            if (mView.CurrentAction == DistributionAction.SaveDistributionItem || mView.CurrentAction == DistributionAction.CancelChanges)
            {
                return;
            }
            if (uiObject is DistributionItemUIObject)
            {
                UpdateDistributionItem(businessObject as IDistributionItem, uiObject as DistributionItemUIObject);
            }
            else if (uiObject is TemplateFieldValueUIObject)
            {
               UpdateTemplateFieldValue(businessObject as ITemplateFieldValue, uiObject as TemplateFieldValueUIObject);
            }
        }

        /// <summary>
        /// Rebuilds the UI entry for one template field value from the business object and swaps it
        /// into the view's list at the old entry's position. A null value, or one whose template
        /// field is null, leaves the list unchanged.
        /// </summary>
        private void UpdateTemplateFieldValue(ITemplateFieldValue fieldValue, TemplateFieldValueUIObject templateFieldValueUIObject)
        {
            if (fieldValue == null)
            {
                return;
            }
            ITemplateField field = fieldValue.GetTemplateField();
            if (field != null)
            {
                // The unique-field edit-not-allowed code is shown as no column error; instead the
                // view displays its message and the entry is marked valid just below.
                TemplateFieldValueUIObject uiObject = new TemplateFieldValueUIObject(field.Name, fieldValue.FieldValue, fieldValue.IsValid, fieldValue.ErrorCode == "FileSplit_TemplateFieldValueUniqueFieldValueEditNotAllowed" ? string.Empty : GetErrorMessage(fieldValue.ErrorCode));
                unbind(fieldValue);
                bind(uiObject, fieldValue);
                if (fieldValue.ErrorCode == "FileSplit_TemplateFieldValueUniqueFieldValueEditNotAllowed")
                {
                    mView.ShowUniqueIdentifierErrorMessage(GetErrorMessage(fieldValue.ErrorCode));
                    uiObject.IsValid = true;
                }
                if (mView.TemplateFieldValueItems != null)
                {
                    // The old entry must still be in the view's list: IndexOf returns -1
                    // otherwise, and assigning at index -1 throws ArgumentOutOfRangeException.
                    int index = mView.TemplateFieldValueItems.IndexOf(templateFieldValueUIObject);
                    mView.TemplateFieldValueItems[index] = uiObject;
                }
            }
        }

        /// <summary>
        /// Replaces the view's template field list with fresh UI objects, each bound to its
        /// business value, and subscribes ListChanged so edits flow back through
        /// OnTemplateFieldValuesChanged. Null values and values without a template field are
        /// dropped; a null or empty collection yields an empty list. A null item or UI item leaves
        /// the view's previous list in place.
        /// </summary>
        private void UpdateTemplateFieldValues(IDistributionItem distributionItem, DistributionItemUIObject currentUIEditItem)
        {
            if (distributionItem == null || currentUIEditItem == null)
            {
                return;
            }
            ICollection<ITemplateFieldValue> fieldValues = distributionItem.GetTemplateFieldValues();
            BindingList<TemplateFieldValueUIObject> templateFieldValueItems = new BindingList<TemplateFieldValueUIObject>();
            if (fieldValues != null && fieldValues.Count > 0)
            {               
                foreach (ITemplateFieldValue item in fieldValues)
                {
                    if (item != null)
                    { 
                        ITemplateField field = item.GetTemplateField();
                        if (field != null)
                        {
                            // As in UpdateTemplateFieldValue, the unique-field code is hidden as
                            // an error, but here no message is shown and IsValid keeps the
                            // business value.
                            TemplateFieldValueUIObject uiObject = new TemplateFieldValueUIObject(field.Name, item.FieldValue, item.IsValid, item.ErrorCode == "FileSplit_TemplateFieldValueUniqueFieldValueEditNotAllowed" ? string.Empty : GetErrorMessage(item.ErrorCode));
                            unbind(item);
                            bind(uiObject, item);
                            templateFieldValueItems.Add(uiObject);
                        }                        
                    }                  
                }
            }
            if (templateFieldValueItems != null)
            {
                // The handler is attached to the list, not to each item; BindingList raises
                // ItemChanged for an item's property changes when that item implements
                // INotifyPropertyChanged.
                templateFieldValueItems.ListChanged += OnTemplateFieldValuesChanged;
            }
            mView.TemplateFieldValueItems = templateFieldValueItems;
            UpdateItemWorkspaceSettings(currentUIEditItem);
        }
        
        /// <summary>
        /// Refetches the workspace cache and fills the view's workspace list with each workspace's
        /// display name, ID and derived type. Without a current user nothing changes. The cache
        /// field is replaced before the empty check, so an empty result replaces the cache while
        /// the view keeps its previous list.
        /// </summary>
        private void LoadWorkspaces()
        {
            if (CurrentUser == null)
            {
                return;
            }
            workspaces = GetWorkspaces();
            if (workspaces == null || workspaces.Count < 1)
            {
                return;
            }
            ICollection<WorkspaceUIObject> wsList = new List<WorkspaceUIObject>();
            foreach (IWorkspace workspace in workspaces)
            {
                if (workspace == null)
                {
                    continue;
                }
                wsList.Add(new WorkspaceUIObject(workspace.DisplayName, workspace.WorkSpaceID, GetWorkspaceType(workspace)));
            }
            mView.WorkspacesList = wsList;
        }

        /// <summary>
        /// Checks run from most specific to least, so their order decides the type: Arc with HTML
        /// view and secured HTML view gives ArcHTMLViewSecure; Arc with HTML view only gives
        /// ArcHTMLView; Arc with IsSecuredWorkspace but no HTML view gives ArcSecure; plain Arc
        /// gives Arc; any workspace without ArcEnabled is X5 whatever its other flags. The argument
        /// must be non-null; LoadWorkspaces skips null entries first.
        /// </summary>
        private WorkspaceType GetWorkspaceType(IWorkspace workspace)
        {
            if (workspace.ArcEnabled && workspace.IsHTMLViewEnabledWorkspace && workspace.IsHTMLViewEnabledSecuredWorkspace)
            {
                return WorkspaceType.ArcHTMLViewSecure;
            }
            if (workspace.ArcEnabled && workspace.IsHTMLViewEnabledWorkspace)
            {
                return WorkspaceType.ArcHTMLView;
            }
            if (workspace.ArcEnabled && workspace.IsSecuredWorkspace)
            {
                return WorkspaceType.ArcSecure;
            }
            if (workspace.ArcEnabled)
            {
                return WorkspaceType.Arc;
            }
            return WorkspaceType.X5;
        }

        /// <summary>
        /// Copies each field that differs between the edited UI item and its bound business item
        /// through the matching Update method, then calls SaveChanges. Unchanged fields are not
        /// touched, and SaveChanges runs even when nothing differs. A missing current item or
        /// binding ends the save without saving.
        /// </summary>
        private void SaveDistributionItem()
        {
            DistributionItemUIObject itemUIObject = mView.CurrentItem;
            if (itemUIObject == null)
            {
                return;
            }
            IDistributionItem biz = findBusinessObject(itemUIObject) as IDistributionItem;
            if (biz == null)
            {
                return;
            }
            if (itemUIObject.WorkspaceID != biz.WorkspaceId)
            {
                biz.UpdateWorkspaceId(itemUIObject.WorkspaceID);
            }
            if (itemUIObject.FileName != biz.FileName)
            {
                biz.UpdateFileName(itemUIObject.FileName);
            }
            if (itemUIObject.EffectiveDate != biz.EffectiveDate)
            {
                biz.UpdateEffectiveDate(itemUIObject.EffectiveDate);
            }
            // The UI's FolderName is compared with the business TargetFolderPath.
            if (itemUIObject.FolderName != biz.TargetFolderPath)
            {
                biz.UpdateFolderName(itemUIObject.FolderName);
            }
            if (itemUIObject.GroupName != biz.GroupName)
            {
                biz.UpdateGroupName(itemUIObject.GroupName);
            }
            // NoPrinting and NoSaving on the UI map to PreventPrinting and PreventSaving on the
            // business item.
            if (itemUIObject.NoPrinting != biz.PreventPrinting)
            {
                biz.UpdatePreventPrinting(itemUIObject.NoPrinting);
            }
            if (itemUIObject.NoSaving != biz.PreventSaving)
            {
                biz.UpdatePreventSaving(itemUIObject.NoSaving);
            }
            if (itemUIObject.Permission != biz.Permission)
            {
                biz.UpdatePermission(itemUIObject.Permission);
            }
            if (itemUIObject.PublicationTitle != biz.PublicationTitle)
            {
                biz.UpdatePublicationTitle(itemUIObject.PublicationTitle);
            }
            if (itemUIObject.SendAlert != biz.SendAlert)
            {
                biz.UpdateSendAlert(itemUIObject.SendAlert);
            }
            if (itemUIObject.Upload != biz.Upload)
            {
                biz.UpdateUpload(itemUIObject.Upload);
            }
            biz.SaveChanges();
        }

        /// <summary>
        /// Rebuilds the UI object for a dirty business item with the same mapping as
        /// LoadDistributionItem, rebinds the business item to it, replaces the old row in the
        /// view's list, and keeps the selection on the replacement when the old row was selected.
        /// The new object is subscribed to PropertyChanged so later edits still flow back.
        /// </summary>
        private void UpdateDistributionItem(IDistributionItem distributionItem, DistributionItemUIObject itemUIObject)
        {
            if (distributionItem == null || itemUIObject == null)
            {
                return;
            }
            bool allowExchangeSelection = false;
            // As in LoadDistributionItem, TryParse overwrites these initial values, leaving each
            // option true only for a setting that parses as true.
            bool.TryParse(BusinessConfiguration.GetConfigurationValue("FileSplitAllowExchangeSelectionInEditItem"), out allowExchangeSelection);
            bool allowFolderCreation = true;
            bool.TryParse(BusinessConfiguration.GetConfigurationValue("FileSplitAllowFolderCreation"), out allowFolderCreation);
            bool useLocalFolder = distributionItem.IsFlupEnabled;
            DistributionItemUIObject newUIObject = new DistributionItemUIObject(
                                                        distributionItem.MappingColumnName,
                                                        distributionItem.GroupName,
                                                        distributionItem.WorkspaceName,
                                                        distributionItem.IsValid,
                                                        distributionItem.FileName,
                                                        distributionItem.TargetFolderPath,
                                                        distributionItem.GroupName,
                                                        distributionItem.PublicationTitle,
                                                        distributionItem.Upload,
                                                        distributionItem.WorkspaceId,
                                                        distributionItem.Permission,
                                                        distributionItem.EffectiveDate,
                                                        distributionItem.PreventPrinting,
                                                        distributionItem.PreventSaving,
                                                        distributionItem.SendAlert,
                                                        distributionItem.ErrorMessage,
                                                        distributionItem.IsEffectiveDateEnabled,
                                                        distributionItem.IsDRMEnabled,
                                                        distributionItem.OverridePreferenceImmediateAlert,
                                                        distributionItem.OverridePreferenceImmediateAlertEnabled,
                                                        false,
                                                        !useLocalFolder && distributionItem.CanApplyPermissions,
                                                        !useLocalFolder && distributionItem.ShowApplyFolderPermissionsOption,
                                                        !useLocalFolder && distributionItem.AssignPermissionsOnExecution,
                                                        !useLocalFolder && distributionItem.ApplyPermissions,
                                                        !useLocalFolder && distributionItem.ApplyFolderPermissions,
                                                        distributionItem.MatchingDocumentFound,
                                                        distributionItem.Subject,
                                                        distributionItem.Message,
                                                        distributionItem.IsDefaultSubject,
                                                        distributionItem.IsDefaultMessage,
                                                        GetErrorMessage(distributionItem.SubjectErrorCode),
                                                        GetErrorMessage(distributionItem.MessageErrorCode),
                                                        distributionItem.FileName,
                                                        distributionItem.SendAlert != SendAlertType.No,
                                                        true,
                                                        distributionItem.IsRowDataInValid,
                                                        allowExchangeSelection,
                                                        distributionItem.IsFlupEnabled,
                                                        !distributionItem.IsFlupEnabled,
                                                        allowFolderCreation,
                                                        distributionItem.UniqueDocumentFound,
                                                        distributionItem.SendMeAlertCopy,
                                                        distributionItem.GeneratedFilePath
                                                    );

            newUIObject.ClearErrors();
            if (!distributionItem.IsValid)
            {
                newUIObject.SetColumnError("FileName", GetErrorMessage(distributionItem.FileNameErrorCode));
                newUIObject.SetColumnError("FolderName", GetErrorMessage(distributionItem.FolderNameErrorCode));
                newUIObject.SetColumnError("PublicationTitle", GetErrorMessage(distributionItem.PublicationTitleErrorCode));
                newUIObject.SetColumnError("WorkspaceID", GetErrorMessage(distributionItem.WorkspaceIDErrorCode));
                newUIObject.SetColumnError("GroupName", GetErrorMessage(distributionItem.GroupNameErrorCode));
                newUIObject.SetColumnError("Permission", GetErrorMessage(distributionItem.PermissionErrorCode));
                newUIObject.SetColumnError("EffectiveDate", GetErrorMessage(distributionItem.EffectiveDateErrorCode));
                newUIObject.SetColumnError("SendAlert", GetErrorMessage(distributionItem.SendAlertErrorCode));
                newUIObject.SetColumnError("AlertSubject", GetErrorMessage(distributionItem.SubjectErrorCode));
                newUIObject.SetColumnError("AlertNote", GetErrorMessage(distributionItem.MessageErrorCode));
            }
            if (newUIObject != null)
            {
                newUIObject.PropertyChanged += OnDistributionItemUIObjectPropertyChanged;
            }
            // Selection is compared before the list changes, since the old row is about to be
            // replaced and would no longer match afterwards.
            bool isCurrentSelectedItem = mView.CurrentItem == itemUIObject;
            unbind(distributionItem);
            bind(newUIObject, distributionItem);      
            if (mView.CurrentItems != null)
            {
                // Same precondition as in UpdateTemplateFieldValue: the old row must be in
                // CurrentItems, or IndexOf yields -1 and the assignment throws.
                int index = mView.CurrentItems.IndexOf(itemUIObject);
                mView.CurrentItems[index] = newUIObject;
            }
            if (isCurrentSelectedItem)
            {
                mView.CurrentItem = newUIObject;
            }
        }

        /// <summary>
        /// Forwards a single edited property of a distribution UI object to its bound business
        /// item, keyed by property name. FileName and PublicationTitle go through the Validate
        /// methods so their column error is refreshed; other properties are written without
        /// feedback. Unknown names and unbound objects are ignored, except that a WorkspaceID
        /// change always reloads groups.
        /// </summary>
        private void OnDistributionItemUIObjectPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            DistributionItemUIObject uiObject = sender as DistributionItemUIObject;
            if (uiObject == null)
            {
                return;
            }
            IDistributionItem biz = findBusinessObject(uiObject) as IDistributionItem;
            string propertyName = args.PropertyName;
            switch (propertyName)
            {
                case "FileName":
                    ValidateFileName(uiObject);
                    break;
                case "PublicationTitle":
                    ValidatePublicationTitle(uiObject);
                    break;
                // A workspace change updates the business item first so the group list below is
                // built for the new workspace; LoadItemWorkspaceGroups reads the workspace from
                // mView.CurrentItem, not from the sender.
                case "WorkspaceID":
                    if (biz != null)
                    {
                        biz.UpdateWorkspaceId(uiObject.WorkspaceID);
                        UpdateItemWorkspaceSettings(uiObject);
                    }
                    LoadItemWorkspaceGroups();
                    break;
                case "GroupName":
                    if (biz != null)
                    {
                        biz.UpdateGroupName(uiObject.GroupName);
                    }
                    break;
                case "NoSaving":
                    if (biz != null)
                    {
                        biz.UpdatePreventSaving(uiObject.NoSaving);
                    }
                    break;
                case "NoPrinting":
                    if (biz != null)
                    {
                        biz.UpdatePreventPrinting(uiObject.NoPrinting);
                    }
                    break;
                case "Permission":
                    if (biz != null)
                    {
                        biz.UpdatePermission(uiObject.Permission);
                    }
                    break;
                case "SendAlert":
                    if (biz != null)
                    {
                        biz.UpdateSendAlert(uiObject.SendAlert);
                    }
                    break;
                case "EffectiveDate":
                    if (biz != null)
                    {
                        biz.UpdateEffectiveDate(uiObject.EffectiveDate);
                    }
                    break;
                case "Upload":
                    if (biz != null)
                    {
                        biz.UpdateUpload(uiObject.Upload);
                    }
                    break;
                case "SendMeAlertCopy":
                    if (biz != null)
                    {
                        biz.UpdateSendMeAlertCopy(uiObject.SendMeAlertCopy);
                    }
                    break;
                case "OverrideAlertPreference":
                    if (biz != null)
                    {
                        biz.UpdateOverridePreferenceImmediateAlert(uiObject.OverrideAlertPreference);
                    }
                    break;
                case "UseDefaultAlertSubject":
                    if (biz != null)
                    {
                        biz.UpdateIsDefaultSubject(uiObject.UseDefaultAlertSubject);
                    }
                    break;
                case "AlertSubject":
                    if (biz != null)
                    {
                        biz.UpdateSubject(uiObject.AlertSubject);
                    }
                    break;
                case "UseDefaultAlertNote":
                    if (biz != null)
                    {
                        biz.UpdateIsDefaultMessage(uiObject.UseDefaultAlertNote);
                    }
                    break;
                case "AlertNote":
                    if (biz != null)
                    {
                        biz.UpdateMessage(uiObject.AlertNote);
                    }
                    break;
                // These three permission flags are assigned as properties instead of through an
                // Update method.
                case "AssignPermissionsOnExecution":
                    if (biz != null)
                    {
                        biz.AssignPermissionsOnExecution = uiObject.AssignPermissionsOnExecution;
                    }
                    break;
                case "ApplyPermissions":
                    if (biz != null)
                    {
                        biz.ApplyPermissions = uiObject.ApplyPermissions;

                    }
                    break;
                case "ApplyFolderPermissions":
                    if (biz != null)
                    {
                        biz.ApplyFolderPermissions = uiObject.ApplyFolderPermissions;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Fills the view's group list from the edited item's workspace, each group bound to a
        /// GroupUIObject. An item with IsFlupEnabled set, or without a bound business item, leaves
        /// the group list as it was; a workspace ID not found in the cache yields an empty list.
        /// </summary>
        private void LoadItemWorkspaceGroups()
        {
            if (mView.CurrentItem == null)
            {
                return;
            }
            DistributionItemUIObject currentEditedUIItem = mView.CurrentItem;
            if (currentEditedUIItem == null)
            {
                return;
            }
            IDistributionItem currentEditedBizItem = findBusinessObject(currentEditedUIItem) as IDistributionItem;
            if (currentEditedBizItem == null || currentEditedBizItem.IsFlupEnabled)
            {
                return;
            }
            IWorkspace currentEditedWorkspace = GetWorkspaceById(currentEditedUIItem.WorkspaceID, workspaces);
            ICollection<GroupUIObject> groupList = new List<GroupUIObject>();
            if (currentEditedWorkspace != null)
            {
                // A null or empty group array, and null entries in it, add nothing, so the view
                // can receive an empty list.
                IWorkspaceUserGroup[] wsGroups = currentEditedWorkspace.GetWorkspaceGroups(false);
                if (wsGroups != null && wsGroups.Length > 0)
                {
                    foreach (var grp in wsGroups)
                    {
                        if (grp != null)
                        {
                            GroupUIObject groupUIObject = new GroupUIObject(grp.DisplayName);
                            // Each group is unbound and rebound so findBusinessObject on the new
                            // GroupUIObject reaches this workspace group.
                            unbind(grp);
                            bind(groupUIObject, grp);
                            groupList.Add(groupUIObject);

                        }
                    }
                }
            }
            mView.GroupList = groupList;
        }

        /// <summary>
        /// Pushes edited template field values back to their business objects. Only ItemChanged
        /// notifications with a usable index, a property descriptor declared on
        /// TemplateFieldValueUIObject and the property name FieldValue update anything; adds,
        /// deletes, resets and other properties are ignored.
        /// </summary>
        private void OnTemplateFieldValuesChanged(object sender, ListChangedEventArgs listChangedArgs)
        {
            switch (listChangedArgs.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    break;
                case ListChangedType.ItemChanged:
                    // BindingList raises ItemChanged without a property descriptor when an entry
                    // is replaced through its indexer, as UpdateTemplateFieldValue does, so such
                    // replacements end here without writing back.
                    if (listChangedArgs.NewIndex < 0)
                        return;
                    if (listChangedArgs.PropertyDescriptor == null)
                        return;
                    if (listChangedArgs.PropertyDescriptor.ComponentType == typeof(TemplateFieldValueUIObject))
                    {
                        BindingList<TemplateFieldValueUIObject> uiObjects = sender as BindingList<TemplateFieldValueUIObject>;
                        // The index is bounds-checked against the sender list before it is used.
                        if (uiObjects == null || uiObjects.Count <= listChangedArgs.NewIndex)
                        {
                            return;
                        }
                        TemplateFieldValueUIObject currentFieldUIObject = uiObjects[listChangedArgs.NewIndex];
                        ITemplateFieldValue bizObj = findBusinessObject(currentFieldUIObject) as ITemplateFieldValue;
                        if (bizObj == null)
                        {
                            return;
                        }
                        if (listChangedArgs.PropertyDescriptor.Name == "FieldValue")
                        {
                            bizObj.UpdateFieldValue(currentFieldUIObject.FieldValue);
                        }
                    }
                    break;
                case ListChangedType.ItemDeleted:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Asks the bound business item to discard its pending changes; the UI object is not
        /// rebuilt here, and UpdateUIObject ignores dirty notifications while CancelChanges is the
        /// current action.
        /// </summary>
        private void CancelDistributionItemChanges()
        {
            DistributionItemUIObject itemUIObject = mView.CurrentItem;
            if (itemUIObject == null)
            {
                return;
            }
            IDistributionItem biz = findBusinessObject(itemUIObject) as IDistributionItem;
            if (biz == null)
            {
                return;
            }
            biz.DiscardChanges();
        }

        private void UpdateItemWorkspaceSettings(DistributionItemUIObject currentUIEditItem)
        {
        }
    }
}
