/*
 * Drives the dialog for applying custom field values to the workspace, folders, documents or user
 * groups. A launch event from CommonData supplies the custom field type and apply mode. The
 * presenter builds UI rows from the workspace's active published custom fields, binds each row to
 * its business object and shows the view. Edits in a row flow back through PropertyChanged to the
 * bound business object. Dirty-object notifications flow the other way, copying business values
 * into rows. The launch handler must run first, because it sets the selection, type and mode that
 * Initialize, OnSelectionChange and ShowView later read.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using System.Resources;
using Lanvivio.Client.WSBClientV2.WorkspaceTree;
using Lanvivio.Common;
using System.ComponentModel;
using Lanvivio.Client.BaseUI;

namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    public class ApplyCustomFieldsPresenter : WorkspacePresenter
    {
        /// <summary>
        /// Typed reference to the same view passed to the base presenter, kept for the custom-field
        /// specific members such as ShowItemsForCustomFields and ShowApplyCustomFieldsView.
        /// </summary>
        IApplyCustomFieldsView view;
        /// <summary>
        /// True only while OnDirtyObject copies business values into rows, so
        /// OnCustomFieldColumnPropertyChanged ignores those row changes instead of writing them
        /// straight back to the business objects.
        /// </summary>
        bool isUpdating;
        /// <summary>
        /// Business objects the dialog applies to. It is taken from the CommonData selection on
        /// launch, replaced by the required items in Upload mode, and replaced again when the
        /// view's selection changes.
        /// </summary>
        ICollection<IBusinessObject> selectedItems;
        /// <summary>
        /// Type and mode from the last launch that found active fields. OnSelectionChange and
        /// Initialize reuse them after the launch event has passed.
        /// </summary>
        CustomFieldType contextCustomFieldType;
        ApplyCustomFieldsMode contextCustomFieldsMode;
        /// <summary>
        /// Copied from the launch arguments and handed on to the view.
        /// </summary>
        private string ExchangeName { get; set; }
        private string FolderPath { get; set; }

        /// <summary>
        /// Subscribes to three events: the global launch request, the static dirty-object
        /// notification and the view's own selection change.
        /// </summary>
        public ApplyCustomFieldsPresenter(IApplyCustomFieldsView view)
            : base(view)
        {
            this.view = view;

            CommonData.Instance().LaunchApplyCustomFieldsView += new EventHandler<CustomFieldCancelEventArgs>(OnLaunchApplyCustomFieldsView);
            DirtyObjectsRenderer.dirtyObjectHandler += new DirtyObjectEventHandler(OnDirtyObject);
            view.SelectionChange += new EventHandler<EventArgs>(OnSelectionChange);
        }
        

        /// <summary>
        /// An empty or null view selection returns early, so selectedItems keeps its previous value
        /// and no rows are rebuilt.
        /// </summary>
        private void OnSelectionChange(object sender, EventArgs e)
        {
            if (view.CurrentItems == null || view.CurrentItems.Count < 1)
                return;
            selectedItems = GetBusinessObjectList(view.CurrentItems);
            Initialize(contextCustomFieldType);
        }

        /// <summary>
        /// Drops every binding from the previous showing before any rows are built, so findUIObject
        /// cannot return rows from an earlier dialog.
        /// </summary>
        private void OnLaunchApplyCustomFieldsView(object sender, EventArgs e)
        {
            UnbindAll();
            selectedItems = CommonData.Instance().SelectedItems;
            CustomFieldCancelEventArgs args = e as CustomFieldCancelEventArgs;
            if (null == args)
                return;

            IWorkspace workspace = CommonData.Instance().CurrentWorkspace;
            if (null == workspace)
                return;

            // Upload asks the workspace with true, and every other mode with false.
            ICustomField[] activePublishedCustomFields = null;
            if (args.ApplyMode == ApplyCustomFieldsMode.Upload)
            {
                activePublishedCustomFields = workspace.GetActivePublishedCustomFieldsForEdit(args.CustomFieldType, true);
            }
            else
            {
                activePublishedCustomFields = workspace.GetActivePublishedCustomFieldsForEdit(args.CustomFieldType, false);
            }

            // With no active published fields the dialog is not shown. The context type, mode,
            // exchange name and folder path then keep their values from the previous launch.
            if (activePublishedCustomFields == null || activePublishedCustomFields.Length == 0)
                return;
            contextCustomFieldType = args.CustomFieldType;
            contextCustomFieldsMode = args.ApplyMode;
            ExchangeName = args.ExchangeName;
            FolderPath = args.FolderPath;
            view.ContextCustomFieldType = contextCustomFieldType;
            view.ExchangeName = ExchangeName;
            view.FolderPath = FolderPath;
            // In Upload mode the content list appears only when the caller passed required items.
            // Those items then replace the selection, so the values are applied to exactly those
            // objects.
            if (args.ApplyMode == ApplyCustomFieldsMode.Upload)
            {
                view.HideDonotShowItem = true;
                if (args.RequiredItems != null && args.RequiredItems.Length > 0)
                {
                    selectedItems = args.RequiredItems;
                    view.FlatContentUIList = GetFlatContentUIList(args.RequiredItems);
                    view.ShowContentList = true;
                }
                else
                    view.ShowContentList = false;
            }
            else
            {
                // The "do not show" option is offered only for Create and Direct. It is hidden for
                // Edit, ReviewResult and Upload.
                if (args.ApplyMode == ApplyCustomFieldsMode.Create || args.ApplyMode == ApplyCustomFieldsMode.Direct)
                    view.HideDonotShowItem = false;
                else
                    view.HideDonotShowItem = true;

                view.ShowContentList = false;
            }

            // Direct always takes this branch, and Create takes it only when sender is null.
            // Create first clears the definitions' values with a null item so the rows start
            // empty. Every other case goes through Initialize, which chooses the values by mode
            // and selection.
            if ((sender == null && args.ApplyMode == ApplyCustomFieldsMode.Create) || (args.ApplyMode == ApplyCustomFieldsMode.Direct))
            {
                UnbindAll();

                if (args.ApplyMode == ApplyCustomFieldsMode.Create)
                    CommonData.Instance().CurrentWorkspace.ApplyCFValuesToCFDefinitions(null);
                view.ShowItemsForCustomFields(GetCustomFieldUIColumns(GetActivePublishedCustomFields(CommonData.Instance().CurrentWorkspace, args.CustomFieldType, true)));
                view.DonotShow = ShowCustomFieldsDialog();
            }
            else
            {
                Initialize(args.CustomFieldType);
            }

            ShowView(sender, e);

        }

        /// <summary>
        /// Tracks the action, shows the view and acts on the user's answer. When the user declines
        /// a cancel confirmation, ShowView calls itself with the same arguments. The dialog
        /// therefore reopens until the user either accepts or confirms the cancel.
        /// </summary>
        private void ShowView(object sender, EventArgs e)
        {
            CustomFieldCancelEventArgs args = e as CustomFieldCancelEventArgs;
            if (null == args)
                return;

            // selectedItem is set only when exactly one item is selected. With two or more items
            // it stays null, which steers the save dispatch below toward the workspace-wide apply
            // calls.
            IBusinessObject selectedItem = null;
            if (selectedItems != null)
            {
                string typeName = "";
                string mode = "";
                typeName = args.CustomFieldType.ToString();
                if (selectedItems.Count == 1)
                {
                    IEnumerator<IBusinessObject> en = selectedItems.GetEnumerator();
                    en.MoveNext();
                    selectedItem = en.Current as IBusinessObject;
                }
                // Builds the mode label for analytics. A single selected group overrides it. For
                // example, a Created group launched in Edit mode is reported as "New Content".
                if (args.ApplyMode == ApplyCustomFieldsMode.Create || args.ApplyMode == ApplyCustomFieldsMode.Direct)
                    mode = "New Content";
                else if (args.ApplyMode == ApplyCustomFieldsMode.Upload)
                    mode = "Upload";
                else if (args.ApplyMode == ApplyCustomFieldsMode.Edit || args.ApplyMode == ApplyCustomFieldsMode.ReviewResult)
                    mode = "Edit";
                if (selectedItem != null && selectedItem is IWorkspaceUserGroup)
                {
                    if (selectedItem.hasStatus(ChangeStatus.Created))
                        mode = "New Content";
                    else
                        mode = "Edit";
                }
                AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.CustomFields, new Dictionary<string, object>() { { "Action", "Apply Custom Field" }, { "Target", typeName }, { "Apply Mode", mode }, { "Exchange ID", CommonData.Instance().CurrentWorkspace.WorkSpaceID } });
                // Edit is used as the window title for any mode not listed here.
                if (args.ApplyMode == ApplyCustomFieldsMode.Create || args.ApplyMode == ApplyCustomFieldsMode.Direct || args.ApplyMode == ApplyCustomFieldsMode.Upload || args.ApplyMode == ApplyCustomFieldsMode.ReviewResult)
                {
                    view.SetWindowText(args.ApplyMode);
                }
                else
                {
                    view.SetWindowText(ApplyCustomFieldsMode.Edit);
                }

                // On accept, the "do not show" choice is stored first. Only Edit and ReviewResult
                // go on to save. Create, Direct and Upload return here and leave saving to the
                // code that raised the launch event.
                if (view.ShowApplyCustomFieldsView())
                {
                    SetCustomFieldsDialogPreference(view.DonotShow);
                    if (args.ApplyMode != ApplyCustomFieldsMode.Edit && args.ApplyMode != ApplyCustomFieldsMode.ReviewResult)
                        return;

                    // If selectedItems is some collection other than a List, this cast gives null
                    // and the workspace apply calls below receive null instead of an array.
                    List<IBusinessObject> tempSelectedItems = selectedItems as List<IBusinessObject>;
                    WSBResponse response = new WSBResponse();                
                    // The dispatch order matters. First comes a single ReviewResult item, then a
                    // single folder or document, then a single exchange or group saved on the item
                    // itself, and finally the multi-selection calls chosen by type. For example,
                    // with two documents selected in Edit mode, selectedItem is null and both go
                    // to ApplyContentCustomFieldValues.
                    if ((selectedItem != null) && (args.ApplyMode == ApplyCustomFieldsMode.ReviewResult))
                    {
                        response = selectedItem.SaveDocumentReviewResultCFChanges(args.CustomFieldType);
                    }
                    else if ((selectedItem != null) && (args.CustomFieldType == CustomFieldType.Folder || args.CustomFieldType == CustomFieldType.Document))
                    {
                        response = CommonData.Instance().CurrentWorkspace.ApplyContentCustomFieldValues(tempSelectedItems == null ? null : tempSelectedItems.ToArray(), args.CustomFieldType);
                    }
                    else
                    {
                        if (selectedItem != null && (args.CustomFieldType == CustomFieldType.Exchange || args.CustomFieldType == CustomFieldType.Group))
                            response = selectedItem.SaveCustomFieldsChanges();
                        else if (args.CustomFieldType == CustomFieldType.Document)
                            response = CommonData.Instance().CurrentWorkspace.ApplyContentCustomFieldValues(tempSelectedItems == null ? null : tempSelectedItems.ToArray(), args.CustomFieldType);
                        else if (args.CustomFieldType == CustomFieldType.Folder)
                            response = CommonData.Instance().CurrentWorkspace.ApplyContentCustomFieldValues(tempSelectedItems == null ? null : tempSelectedItems.ToArray(), args.CustomFieldType);
                        else if (args.CustomFieldType == CustomFieldType.Group)
                            response = CommonData.Instance().CurrentWorkspace.ApplyGroupCustomFieldValues(tempSelectedItems == null ? null : tempSelectedItems.ToArray());
                    }
                    

                    // A failure is reported only when it carries an error code. The code is turned
                    // into a message by GetErrorMessage.
                    if (response.MainResponse == Response.Failure && !string.IsNullOrEmpty(response.ErrorCode))
                    {
                        view.ShowErrorMessage(GetErrorMessage(response.ErrorCode), false);
                        if (e == EventArgs.Empty)
                        {
                            OnLaunchApplyCustomFieldsView(sender, e);
                            return;
                        }

                    }
                }
                else
                {
                    // Cancel path. Each mode decides whether to discard pending values and whether
                    // to ask first.
                    Lanvivio.Common.WSBResponse response = new WSBResponse();
                    // Edit discards without asking and returns without setting args.Cancel.
                    if (args.ApplyMode == ApplyCustomFieldsMode.Edit)
                    {
                        response = CommonData.Instance().CurrentWorkspace.DiscardCustomFieldValues();
                        if (response.MainResponse == Response.Failure && !string.IsNullOrEmpty(response.ErrorCode))
                        {
                            view.ShowErrorMessage(GetErrorMessage(response.ErrorCode), false);
                        }
                        return;
                    }
                    else if (args.ApplyMode == ApplyCustomFieldsMode.Create || args.ApplyMode == ApplyCustomFieldsMode.Direct)
                    {
                        // If the type has no required fields, cancelling is accepted silently.
                        // Nothing is discarded and args.Cancel is not set.
                        if (!CommonData.Instance().CurrentWorkspace.IsAnyRequiredCustomFields(args.CustomFieldType))
                            return;

                        string errorMessage = (args.CustomFieldType == CustomFieldType.Folder) ? GetErrorMessage("CF_CancelApplyCustomFieldsForFolder") : GetErrorMessage("CF_CancelApplyCustomFields");
           
                        // With true as its second argument, ShowErrorMessage returns the user's
                        // answer. A false answer reopens the dialog through the recursive ShowView
                        // call.
                        if (!view.ShowErrorMessage(errorMessage, true))
                        {
                            ShowView(sender, e);
                            return;
                        }

                        // After the user confirms, pending values are discarded. Control then
                        // falls through to setting args.Cancel.
                        response = CommonData.Instance().CurrentWorkspace.DiscardCustomFieldValues();
                        if (response.MainResponse == Response.Failure && !string.IsNullOrEmpty(response.ErrorCode))
                        {
                            view.ShowErrorMessage(GetErrorMessage(response.ErrorCode), false);
                        }
                    }
                    else if (args.ApplyMode == ApplyCustomFieldsMode.Upload)
                    {
                        // The group-specific warning is used if any selected item is a user group,
                        // and the general upload warning otherwise. Upload cancel does not discard
                        // values.
                        string warningErrCode = "";
                        foreach (IBusinessObject bo in selectedItems)
                        {
                            if (bo is IWorkspaceUserGroup)
                            {
                                warningErrCode = "CF_CancelApplyCustomFieldsUploadGroup";
                                break;
                            }
                        }
                        if (string.IsNullOrEmpty(warningErrCode))
                        {
                            warningErrCode += "CF_CancelApplyCustomFieldsUpload";
                        }
                        if (!view.ShowErrorMessage(GetErrorMessage(warningErrCode), true))
                        {
                            ShowView(sender, e);
                            return;
                        }

                    }              

                    // Reached after a confirmed Create, Direct or Upload cancel, and directly for
                    // ReviewResult with no prompt. It tells the code that raised the event that
                    // the operation was cancelled.
                    args.Cancel = true;
                    return;

                }
            }
        }

        /// <summary>
        /// Chooses which values fill the rows. Upload clears the definitions first. ReviewResult
        /// shows them as they are. A single document, folder, group or workspace loads that item's
        /// values into the definitions. Any other selection, including several items, asks for the
        /// fields with false. With a null selectedItems or no workspace, no rows are shown, but
        /// DonotShow is still set.
        /// </summary>
        private void Initialize(CustomFieldType customFieldType)
        {   
            IWorkspace workspace = CommonData.Instance().CurrentWorkspace;
            if (workspace != null)
            {
                IBusinessObject selectedItem = null;
                if (selectedItems != null)
                {
                    if (selectedItems.Count == 1)
                    {
                        IEnumerator<IBusinessObject> en = selectedItems.GetEnumerator();
                        en.MoveNext();
                        selectedItem = en.Current as IBusinessObject;
                    }
                                     
                    if (contextCustomFieldsMode == ApplyCustomFieldsMode.Upload)
                    {
                        workspace.ApplyCFValuesToCFDefinitions(null);
                        view.ShowItemsForCustomFields(GetCustomFieldUIColumns(GetActivePublishedCustomFields(workspace, customFieldType, true)));
                    }
                    else if (contextCustomFieldsMode == ApplyCustomFieldsMode.ReviewResult)
                    {
                        view.ShowItemsForCustomFields(GetCustomFieldUIColumns(GetActivePublishedCustomFields(workspace, customFieldType, true)));
                    }
                    else if (selectedItem != null && (selectedItem is IDocument || selectedItem is IFolder || selectedItem is IWorkspaceUserGroup || selectedItem is IWorkspace))
                    {                        
                        workspace.ApplyCFValuesToCFDefinitions(selectedItem);
                        view.ShowItemsForCustomFields(GetCustomFieldUIColumns(GetActivePublishedCustomFields(workspace, customFieldType, true)));

                    }
                    else
                    {
                        view.ShowItemsForCustomFields(GetCustomFieldUIColumns(GetActivePublishedCustomFields(workspace, customFieldType, false)));
                    }
                }
            }

            // Sets the view's "do not show" state from the stored user preference.
            view.DonotShow = ShowCustomFieldsDialog();
        }

        /// <summary>
        /// Turns custom field definitions into UI rows. A null collection gives an empty list, and
        /// null entries are skipped. Each row listens for its own property changes. Each row is
        /// bound to its field after any old binding is removed, so GetBusinessObject and
        /// findUIObject map one row to one field.
        /// </summary>
        protected List<UICustomFieldItem> GetCustomFieldUIColumns(ICollection<ICustomField> customFields)
        {
            List<UICustomFieldItem> result = new List<UICustomFieldItem>();
            if (customFields == null)
                return result;

            foreach (ICustomField customField in customFields)
            {
                if (customField != null)
                {
                    UICustomFieldItem columnItem;
                    // Date fields use the constructor overload that also takes the maximum string
                    // length as text.
                    if (customField.DataType == DataTypes.DATE || customField.DataType == DataTypes.DATE)
                    {
                        columnItem = new UICustomFieldItem(customField.Label, customField.DataType, customField.FieldId, customField.FieldType, Convert.ToInt32(customField.DisplayOrder),
                                                           customField.IsActive, customField.IsReadOnly, customField.IsRequired, GetOptionsCSVString(customField.Options), customField.IsUserSelected,
                                                           customField.FieldValue, customField.DefaultValue, customField.IsEditable, customField.CanApplyPermissions,
                                                           customField.MaxStringLength.ToString(),customField.IsSelectedForValueEdit, customField.DefaultValueDateType);
                    }
                    else
                    {
                        columnItem = new UICustomFieldItem(customField.Label, customField.DataType, customField.FieldId, customField.FieldType, Convert.ToInt32(customField.DisplayOrder),
                                                           customField.IsActive, customField.IsReadOnly, customField.IsRequired, GetOptionsCSVString(customField.Options), customField.IsUserSelected,
                                                           customField.FieldValue, customField.DefaultValue, customField.IsEditable, customField.CanApplyPermissions, customField.IsSelectedForValueEdit, customField.DefaultValueDateType);
                    }
                    columnItem.PropertyChanged += OnCustomFieldColumnPropertyChanged;
                    // Child rows are built, recursively, only for a field that has a value. For
                    // example, a parent field with an empty value shows no child rows even if it
                    // has children.
                    if (!string.IsNullOrEmpty(customField.FieldValue) && customField.Childrens != null)
                        columnItem.Children = GetCustomFieldUIColumns(customField.Childrens);

                    unbind(customField);
                    bind(columnItem, customField);
                    result.Add(columnItem);
                }
            }

            return result;
        }


        /// <summary>
        /// Same as GetCustomFieldUIColumns, but for value objects. A row shows the value object's
        /// FieldValue and is always marked as selected for value edit. The row is bound to the
        /// value, not to the definition. Values with no CustomField are skipped. Both the
        /// definition and the value are unbound so that neither keeps an older row.
        /// </summary>
        protected List<UICustomFieldItem> GetCustomFieldValueUIColumns(ICollection<ICustomFieldValue> customFields)
        {
            List<UICustomFieldItem> result = new List<UICustomFieldItem>();
            if (customFields == null)
                return result;

            foreach (ICustomFieldValue customFieldValue in customFields)
            {
                if (customFieldValue != null)
                {
                    UICustomFieldItem columnItem;
                    ICustomField customField = customFieldValue.CustomField;
                    if (customField != null)
                    {
                        if (customField.DataType == DataTypes.DATE || customField.DataType == DataTypes.DATE)
                        {
                            columnItem = new UICustomFieldItem(customField.Label, customField.DataType, customField.FieldId, customField.FieldType, Convert.ToInt32(customField.DisplayOrder),
                                                               customField.IsActive, customField.IsReadOnly, customField.IsRequired, GetOptionsCSVString(customField.Options), customField.IsUserSelected,
                                                               customFieldValue.FieldValue, customField.DefaultValue, customField.IsEditable, customField.CanApplyPermissions,
                                                               customField.MaxStringLength.ToString(), true, customField.DefaultValueDateType);
                        }
                        else
                        {
                            columnItem = new UICustomFieldItem(customField.Label, customField.DataType, customField.FieldId, customField.FieldType, Convert.ToInt32(customField.DisplayOrder),
                                                               customField.IsActive, customField.IsReadOnly, customField.IsRequired, GetOptionsCSVString(customField.Options), customField.IsUserSelected,
                                                               customFieldValue.FieldValue, customField.DefaultValue, customField.IsEditable, customField.CanApplyPermissions, true,customField.DefaultValueDateType);
                        }
                        columnItem.PropertyChanged += OnCustomFieldColumnPropertyChanged;
                        unbind(customField);
                        unbind(customFieldValue);
                        bind(columnItem, customFieldValue);
                        result.Add(columnItem);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Writes a row edit back to the bound business object. FieldValue is handled for both
        /// definitions and values. Active and IsModified are handled for definitions only. Any
        /// other property name leaves the default response, so nothing is reported.
        /// </summary>
        private void OnCustomFieldColumnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (isUpdating)
                return;

            UICustomFieldItem customFieldItem = sender as UICustomFieldItem;
            if (null == customFieldItem)
                return;

            ICustomField customfield = GetBusinessObject(customFieldItem) as ICustomField;
            ICustomFieldValue customfieldValue = GetBusinessObject(customFieldItem) as ICustomFieldValue;

            if (null == customfield && null == customfieldValue)
                return;

            WSBResponse response = new WSBResponse();

            // Recorded before the update, so the master row refreshes if children existed before
            // the change or exist after it. For example, a value change that removes all child
            // rows still refreshes the master row.
            bool isChidModified = customFieldItem.Children != null && customFieldItem.Children.Count > 0;
            switch (e.PropertyName)
            {
                case "FieldValue":
                    {
                        if (null != customfield)
                            response = customfield.UpdateCustomFieldValue(customFieldItem.FieldValue);

                        if (null != customfieldValue)
                            response = customfieldValue.UpdateFieldValue(customFieldItem.FieldValue);

                        break;
                    }
                case "Active":
                    {
                        if (null != customfield)
                            response = customfield.UpdateCustomFieldActive(customFieldItem.Active);

                        break;
                    }
                case "IsModified":
                    {
                        if (null != customfield)
                            response = customfield.UpdateCustomFieldSelectedForEdit(customFieldItem.IsModified);

                        break;
                    }
            }

            if (response.MainResponse == Response.Failure && !string.IsNullOrEmpty(response.ErrorCode))
            {
                view.ShowErrorMessage(GetErrorMessage(response.ErrorCode), false);
                return;
            }

            if (isChidModified || (customFieldItem.Children != null && customFieldItem.Children.Count > 0))
            {
                view.RefreshMasterRow(customFieldItem);
            }

        }


        /// <summary>
        /// Copies changed business objects into their bound custom field rows. isUpdating stays set
        /// during the copy so the row setters do not trigger write-backs. The view refreshes once,
        /// and only if at least one bound custom field row was found.
        /// </summary>
        protected virtual void OnDirtyObject(ICollection<IBusinessObject> bizObjectList)
        {
            if (bizObjectList == null || bizObjectList.Count < 1)
                return;

            isUpdating = true;
            bool isDirty = false;
            foreach (IBusinessObject bizObj in bizObjectList)
            {
                if (bizObj != null)
                {
                    IUIObject uiObj = findUIObject(bizObj);

                    if (uiObj != null && uiObj is UICustomFieldItem)
                    {
                        UpdateCustomFieldUIObject(uiObj as UICustomFieldItem);
                        isDirty = true;
                    }
                }
            }

            if (isDirty)
                view.RefreshData();

            isUpdating = false;
        }

        /// <summary>
        /// Rows bound to a definition get display order, active, selected, value, modified flag and
        /// rebuilt children. Rows bound to a value object get the value, plus display properties
        /// from its definition when one exists.
        /// </summary>
        private void UpdateCustomFieldUIObject(UICustomFieldItem customField)
        {
            if (customField == null)
                return;
            ICustomField ibo = GetBusinessObject(customField) as ICustomField;
            if (ibo != null)
            {
                customField.DisplayOrder = Convert.ToInt32(ibo.DisplayOrder);
                customField.Active = ibo.IsActive;
                customField.Selected = ibo.IsUserSelected;
                customField.FieldValue = ibo.FieldValue;
                customField.IsModified = ibo.IsSelectedForValueEdit;
                // Children are rebuilt here whatever the field value is, and they are rebound
                // through GetCustomFieldUIColumns. A null Childrens gives an empty list.
                customField.Children = GetCustomFieldUIColumns(ibo.Childrens);
            }
            else
            {
                ICustomFieldValue iboc = GetBusinessObject(customField) as ICustomFieldValue;
                if (iboc != null)
                {
                    ibo = iboc.CustomField;
                    customField.FieldValue = iboc.FieldValue;
                    if (ibo != null)
                    {
                        customField.DisplayOrder = Convert.ToInt32(ibo.DisplayOrder);
                        customField.Active = ibo.IsActive;
                        customField.Selected = ibo.IsUserSelected;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the stored "don't show custom field dialog again" flag. It returns false when
        /// there is no current user or no preferences.
        /// </summary>
        protected bool ShowCustomFieldsDialog()
        {
            if (null == CurrentUser) return false;

            UserPreferences userPrefs = CurrentUser.RetrieveUserOption();
            if ((null != userPrefs) && userPrefs.DontShowCustomFieldDialogAgain)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Saves the flag into the user's preferences. It returns true only when preferences
        /// existed and were saved.
        /// </summary>
        protected bool SetCustomFieldsDialogPreference(bool donotShow)
        {
            if (null == CurrentUser) return false;

            UserPreferences userPrefs = CurrentUser.RetrieveUserOption();
            if (null != userPrefs)
            {
                userPrefs.DontShowCustomFieldDialogAgain = donotShow;
                CurrentUser.SaveUserOption(userPrefs);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds the Upload content tree. Each folder or document is attached to its parent's row
        /// when that parent is already bound. Otherwise GetHierarchy builds the ancestor rows, and
        /// the topmost row is added to the list once. User groups are added flat, with their group
        /// type. Objects of any other type get a bound row that is never added.
        /// </summary>
        private UIContentList GetFlatContentUIList(IBusinessObject[] selectedObjects)
        {
            UIContentList uiFlatList = new UIContentList();

            if (selectedObjects == null)
                return uiFlatList;

            foreach (IBusinessObject bo in selectedObjects)
            {
                UIContentItem content = new UIContentItem(bo, null);
                unbind(bo);
                bind(content, bo);

                if (bo is IFolder)
                {
                    IFolder selectedFolder = (IFolder)bo;

                    UIContentItem parentContent = findUIObject(selectedFolder.Parent) as UIContentItem;
                    if (parentContent != null)
                    {
                        if (parentContent.Children == null)
                            parentContent.Children = new UIContentList();
                        parentContent.Children.Add(content);

                        unbind(selectedFolder);
                        bind(content, selectedFolder);
                    }
                    else
                    {
                        // Example: documents A and B in folder F under root folder R. For A, F is
                        // not yet bound, so GetHierarchy builds R with child F with child A, and R
                        // is added. For B, F is now bound, so B joins F's children directly.
                        UIContentItem item = GetHierarchy(selectedFolder.Parent, content);
                        if (item != null && !uiFlatList.Contains(item))
                            uiFlatList.Add(item);

                        unbind(selectedFolder);
                        bind(content, selectedFolder);
                    }
                }
                else if (bo is IDocument)
                {
                    IDocument selectedDocument = bo as IDocument;
                    UIContentItem parentContent = findUIObject(selectedDocument.Parent) as UIContentItem;
                    if (parentContent != null)
                    {
                        if (parentContent.Children == null)
                            parentContent.Children = new UIContentList();
                        parentContent.Children.Add(content);

                        unbind(selectedDocument);
                        bind(content, selectedDocument);
                    }
                    else
                    {
                        UIContentItem item = GetHierarchy(selectedDocument.Parent, content);
                        if (item != null && !uiFlatList.Contains(item))
                            uiFlatList.Add(item);

                        unbind(selectedDocument);
                        bind(content, selectedDocument);
                    }
                }
                else
                {
                    // A group's display type and type string are set only when GroupDetails
                    // exists. Without it the row is added with the defaults from the constructor.
                    if (bo is IWorkspaceUserGroup)
                    {
                        IWorkspaceUserGroup group = bo as IWorkspaceUserGroup;
                        if (group.GroupDetails != null)
                        {
                            content.DisplayType = (int)group.GroupDetails.GroupType;
                            content.Type = "WorkspaceUserGroup";
                        }
                        uiFlatList.Add(content);
                    }
                }

            }
            return uiFlatList;
        }

        /// <summary>
        /// Walks up the parent chain, reusing an already bound row for each folder or creating and
        /// binding a new one. It appends the current row to the parent's children unless it is
        /// already there. The walk stops at a folder with no parent, or at a parent that is not a
        /// folder, and returns the topmost row.
        /// </summary>
        private UIContentItem GetHierarchy(IBusinessObject selectedFolder, UIContentItem currentItem)
        {
            // A starting object that is not a folder returns currentItem unchanged. A document
            // whose parent is not a folder is therefore listed at the top level.
            if (selectedFolder is IFolder)
            {
                IFolder folder = selectedFolder as IFolder;

                UIContentItem parent = null;
                parent = findUIObject(folder) as UIContentItem;
                if (parent == null)
                {
                    parent = new UIContentItem(folder, null);
                    unbind((IBusinessObject)folder);
                    bind(parent, folder);
                }

                if (currentItem != null)
                {
                    if (parent.Children == null)
                        parent.Children = new UIContentList();
                    if (parent.Children != null && !(parent.Children).Contains(currentItem))
                        parent.Children.Add(currentItem);
                    currentItem = parent;
                }
                else
                {
                    currentItem = parent;
                }

                if (folder.Parent == null)
                    return currentItem;

                currentItem = GetHierarchy(folder.Parent, currentItem);
            }
            return currentItem;
        }


    }
}
