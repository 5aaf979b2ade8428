/*
 * Presents and edits one custom field's definition, or the permissions of several custom fields at
 * once, in a dialog driven by ICustomFieldDefinationView. A launch event from the shared
 * CommonData picks the mode, fills the view with UI items built from the business objects, shows
 * the dialog, and then commits or cancels the user's transactional actions depending on what it
 * returns. Each UI item's PropertyChanged handler sends the edit to its business object and puts
 * the stored value back when the update fails. Dirty-object notifications copy business values
 * back into the matching UI items. The isUpdating flag is shared by all handlers so that values
 * the presenter writes into UI items are not treated as new user edits.
 */
namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanvivio.Client.BaseUI;
    using Lanvivio.Client.ClientCommon;
    using Lanvivio.Client.WSBClientV2.Common;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.BusinessObject.Interface.CustomFields;

    public class CustomFieldDefinationViewPresenter : WorkspacePresenter
    {
        ICustomFieldDefinationView view = null;
        /// <summary>
        /// True while the presenter itself is writing to UI items or calling business updates;
        /// every PropertyChanged handler returns at once while it is set, which stops reverts and
        /// refreshes from triggering further updates.
        /// </summary>
        bool isUpdating = false;
        /// <summary>
        /// True only around the UpdateOptionValue call for an option name edit; while set,
        /// OnDirtyObject and UpdateCustomFieldUIObject skip the full refresh and the rebuild of the
        /// lists.
        /// </summary>
        bool isUpdatingOptions = false;
        /// <summary>
        /// The single field being edited, set only on the single-field launch path; option actions
        /// do nothing while it is null, and default-value checkbox changes are not applied.
        /// </summary>
        ICustomField currentCustomField = null;
        /// <summary>
        /// True after a launch with more than one field, which sends permission changes through the
        /// workspace for all of currentCustomFields.
        /// </summary>
        bool onlyPermissions = false;
        /// <summary>
        /// Fields from the latest launch event; reused by the permission handler when changes apply
        /// to several fields.
        /// </summary>
        ICustomField[] currentCustomFields = null;
        
        public CustomFieldDefinationViewPresenter(ICustomFieldDefinationView view)
            : base(view)
        {
            this.view = view;
            // Launch requests and dirty-object notifications come from shared sources, so this
            // presenter reacts to every launch raised through CommonData.Instance().
            CommonData.Instance().LaunchCustomFieldPropertiesView +=
                new EventHandler<CustomFieldPropertiesEventArgs>(this.OnLaunchCustomFieldPermissionsView);
            
            DirtyObjectsRenderer.dirtyObjectHandler += 
                new DirtyObjectEventHandler(this.OnDirtyObject);

            this.view.ProcessCustomFieldOptionAction += 
                new EventHandler<CustomFieldOptionArgs>(this.OnProcessCustomFieldOptionAction);
        }
        
        /// <summary>
        /// Handles Add, Remove and Import on the option list, then rebuilds the list from the field
        /// so the view matches the business options whatever the outcome.
        /// </summary>
        private void OnProcessCustomFieldOptionAction(object sender, CustomFieldOptionArgs e)
        {
            if (e == null || this.currentCustomField == null)
                return;

            // Only RemoveOption and ImportFromFile assign the response; AddOption and skipped
            // cases keep this newly constructed one for the checks below.
            WSBResponse response = new WSBResponse();
            this.isUpdating = true;

            switch (e.CurrentOptionAction)
            {
                case CustomFieldOptionActions.AddOption:
                    // Adds an option with an empty value; the user then types its name, which
                    // arrives through the FieldValueName path of
                    // OnUICustomFieldListValueItemPropertyChanged.
                    this.currentCustomField.AddOptionValue(String.Empty);
                    break;
                    
                case CustomFieldOptionActions.RemoveOption:
                    // Nothing is deleted when no rows are selected; selected UI rows are
                    // translated to their business mappings first.
                    if (e.SelectedOptions != null && e.SelectedOptions.Count > 0)
                        response = this.currentCustomField.DeleteOptionValues(GetOptionValueBizObjectList(e.SelectedOptions));
                    break;

                case CustomFieldOptionActions.ImportFromFile:
                    if (String.IsNullOrEmpty(e.OptionFilePath) == false)
                        response = this.currentCustomField.AddOptionValues(e.OptionFilePath);
                    break;
            }

            this.isUpdating = false;

            if (response.MainResponse == Response.Success)
                view.ShowSaveOptions = true;

            if (response.MainResponse == Response.Failure && 
                String.IsNullOrEmpty(response.ErrorCode) == false)
                view.ShowErrorMessage(GetErrorMessage(response.ErrorCode), false);

            // The rebuild creates new UI items with new handlers and bindings, so added rows
            // appear and removed ones disappear.
            this.view.CustomFieldValues = GetCustomFieldValueItems(this.currentCustomField);
        }

        /// <summary>
        /// Maps selected UI rows to their ICFValueMapping through findBusinessObject; rows without
        /// a mapping are dropped, so the array can be shorter than the selection or empty, and null
        /// input gives null.
        /// </summary>
        private ICFValueMapping[] GetOptionValueBizObjectList(ICollection<UICustomFieldListValueItem> selectedUIOptions)
        {
            if (selectedUIOptions == null)
                return null;

            List<ICFValueMapping> bizObjList = new List<ICFValueMapping>();

            foreach (UICustomFieldListValueItem uiValue in selectedUIOptions)
            {
                ICFValueMapping optionMapping = this.findBusinessObject(uiValue) as ICFValueMapping;
                if (optionMapping != null)
                    bizObjList.Add(optionMapping);
            }

            return bizObjList.ToArray();
        }
        
        /// <summary>
        /// For each changed business object, finds its UI object and copies the current values into
        /// it with isUpdating set, so the assignments do not fire updates back.
        /// </summary>
        void OnDirtyObject(ICollection<IBusinessObject> bizObjectList)
        {
            if (bizObjectList == null || bizObjectList.Count < 1)
                return;

            bool saved = false;
            this.isUpdating = true;
            
            foreach (IBusinessObject obj in bizObjectList)
            {
                if (obj == null)
                    continue;

                IUIObject uiObj = this.findUIObject(obj);
                if (uiObj == null)
                    continue;

                // Field and permission changes count as saved and lead to a view refresh; an
                // option row change refreshes only that row.
                if (uiObj is UICustomFieldItem)
                {
                    this.UpdateCustomFieldUIObject(uiObj as UICustomFieldItem);
                    saved = true;
                }
                else if (uiObj is UICustomFieldListValueItem)
                {
                    this.UpdateUICustomFieldListValueItemUIObject(uiObj as UICustomFieldListValueItem);
                }
                else if (uiObj is UICustomFieldPermission)
                {
                    this.UpdateCustomFieldPermissionUIObject(uiObj as UICustomFieldPermission);
                    saved = true;
                }
            }

            // isUpdatingOptions is only true during an option name update, so this check matters
            // when the notification is raised from within that call.
            if (saved && this.isUpdatingOptions == false)
                view.RefreshData();

            this.isUpdating = false;
        }

        void UpdateUICustomFieldListValueItemUIObject(UICustomFieldListValueItem customFieldListValueItemUIObject)
        {
            if (customFieldListValueItemUIObject == null)
                return;

            ICFValueMapping optionMapping = this.GetBusinessObject(customFieldListValueItemUIObject) as ICFValueMapping;
            if (optionMapping != null)
            {
                customFieldListValueItemUIObject.FieldValueName = optionMapping.CFValue;
                customFieldListValueItemUIObject.IsDefaultValue = optionMapping.IsDefault;
                customFieldListValueItemUIObject.OrderNumber = optionMapping.DisplayOrder;
                // The UI flag is the inverse of the business read-only flag.
                customFieldListValueItemUIObject.IsEditable = !optionMapping.IsReadOnly;
            }
        }

        void UpdateCustomFieldPermissionUIObject(UICustomFieldPermission customFieldPermissionUIObject)
        {
            if (customFieldPermissionUIObject == null)
                return;

            ICustomFieldPermission perm = this.GetBusinessObject(customFieldPermissionUIObject) as ICustomFieldPermission;
            if (perm != null)
            {
                customFieldPermissionUIObject.FieldPermission = perm.Permission;
                customFieldPermissionUIObject.IsReadOnly = perm.IsReadOnly;
            }
        }

        /// <summary>
        /// Copies the field's values into its UI item and, unless an option name edit is in
        /// progress, rebuilds the permission and value lists, which replaces those UI items with
        /// new ones.
        /// </summary>
        void UpdateCustomFieldUIObject(UICustomFieldItem customField)
        {
            if (customField == null)
                return;

            ICustomField cfield = this.GetBusinessObject(customField) as ICustomField;
            if (cfield != null)
            {
                // Convert.ToInt32 throws when the value cannot be converted or falls outside the
                // int range.
                customField.DisplayOrder = Convert.ToInt32(cfield.DisplayOrder);
                customField.Active = cfield.IsActive;
                customField.Selected = cfield.IsUserSelected;
                customField.DefaultValue = cfield.DefaultValue;

                if (this.isUpdatingOptions == false)
                {
                    this.view.CustomFieldPermissions = this.GetCustomFieldPermissionUIColumns(cfield.CustomFieldPermissions);
                    this.view.CustomFieldValues = this.GetCustomFieldValueItems(cfield);
                }
            }                        
        }

        /// <summary>
        /// Entry point for showing the dialog. One field opens the full editor; several open a
        /// permissions-only view; null or empty input returns without showing anything.
        /// </summary>
        void OnLaunchCustomFieldPermissionsView(object sender, CustomFieldPropertiesEventArgs e)
        {
            if (e == null)
                return;

            currentCustomFields = e.CurrentCustomFields;
            if (currentCustomFields == null || currentCustomFields.Length < 1)
                return;

            // With, for example, three fields, the view shows only permissions, Save is hidden,
            // and the permission rows come from the workspace for all three.
            if (currentCustomFields.Length > 1)
            {
                this.view.ShowPermissionsOnly = true;
                this.view.IsNewCustomField = false;
                this.onlyPermissions = true;
                this.view.ShowSaveOptions = false;

                // Without a current workspace this returns before the dialog is shown and before
                // any commit or cancel.
                if (CommonData.Instance().CurrentWorkspace == null)
                    return;
                
                WSBResponse canApplyResponse = CommonData.Instance().CurrentWorkspace.CanApplyCustomFieldPermissions(currentCustomFields);
                if (canApplyResponse.MainResponse == Response.Success)
                {
                    this.view.CustomFieldPermissions = this.GetCustomFieldPermissionUIColumns(
                        CommonData.Instance().CurrentWorkspace.GetCustomFielPermissions(currentCustomFields));
                    view.InitialView = InitialViewTypes.Permissions;
                }
                else
                {
                    // When the workspace refuses the permissions, the dialog still opens, but on
                    // the error page.
                    view.InitialView = InitialViewTypes.PermissionsError;
                }
            }
            else
            {
                onlyPermissions = false;
                // Single-field path: that field becomes currentCustomField and is bound before the
                // view flags and the initial page are set.
                this.currentCustomField = e.CurrentCustomFields[0];
                if (this.currentCustomField == null)
                    return;

                Initialize(this.currentCustomField);
                this.view.ShowPermissionsOnly = false;
                this.view.IsNewCustomField = e.IsNewCustomfieldRequest;
                view.InitialView = e.InitialView;
            }
                        
            // Save starts hidden in both modes; a successful edit turns it on.
            this.view.ShowSaveOptions = false;
            // Edits made while the dialog is shown are recorded as transactional actions: a true
            // result commits them, anything else cancels them, and HasSavedChanges tells the event
            // raiser which happened.
            if (this.view.ShowCustomFieldPermissionsView() == true)
            {
                CurrentUser.CommitTransactionalActions();
                e.HasSavedChanges = true;
            }
            else
            {
                CurrentUser.CancelTransactionalActions();
                e.HasSavedChanges = false;
            }

        }

        /// <summary>
        /// Fills the view with the field item, permission rows and option rows, in that order, with
        /// isUpdating set so filling does not trigger updates.
        /// </summary>
        private void Initialize(ICustomField currentCustomField)
        {
            if (currentCustomField == null)
                return;

            this.isUpdating = true;
            this.view.CurrentCustomField = this.GetCustomFieldUIColumn(currentCustomField);
            this.view.CustomFieldPermissions = this.GetCustomFieldPermissionUIColumns(currentCustomField.CustomFieldPermissions);
            this.view.CustomFieldValues = GetCustomFieldValueItems(currentCustomField);
            this.isUpdating = false;
        }

        protected UICustomFieldItem GetCustomFieldUIColumn(ICustomField cfield)
        {
            if (cfield == null)
                return null;

            // Option values are passed to the UI item flattened by GetOptionsCSVString.
            UICustomFieldItem customFieldUIColumn = new UICustomFieldItem(cfield.Label, cfield.DataType, cfield.FieldId,
                cfield.FieldType, Convert.ToInt32(cfield.DisplayOrder), cfield.IsActive, cfield.IsReadOnly, cfield.IsRequired,
                GetOptionsCSVString(cfield.Options), cfield.IsUserSelected, cfield.FieldValue, cfield.DefaultValue,
                cfield.IsEditable, cfield.CanApplyPermissions, true, cfield.DefaultValueDateType);
            customFieldUIColumn.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.OnCustomFieldColumnPropertyChanged);
            // The business object is unbound before it is bound to the new UI item, so the lookups
            // in the handlers reach the new item's business object.
            unbind(cfield);
            bind(customFieldUIColumn, cfield);

            return customFieldUIColumn;
        }
        
        /// <summary>
        /// Returns null when the field or its OptionsList is null and an empty array when there are
        /// no options. For example, options A (default, order 1) and B (order 2) give two rows,
        /// only the first with IsDefaultValue set; each row is editable exactly when its mapping is
        /// not read-only.
        /// </summary>
        protected UICustomFieldListValueItem[] GetCustomFieldValueItems(ICustomField cfield)
        {
            if (cfield == null)
                return null;

            ICFValueMapping[] optionMappingList = cfield.OptionsList;
            if (optionMappingList == null)
                return null;

            List<UICustomFieldListValueItem> optionsUIList = new List<UICustomFieldListValueItem>();
            
            foreach (ICFValueMapping optionMapping in optionMappingList)
            {
                UICustomFieldListValueItem customFieldValueUIColumn = 
                    new UICustomFieldListValueItem(optionMapping.CFValue, optionMapping.IsDefault, optionMapping.DisplayOrder, !optionMapping.IsReadOnly);
                customFieldValueUIColumn.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.OnUICustomFieldListValueItemPropertyChanged);
                unbind(optionMapping);
                bind(customFieldValueUIColumn, optionMapping);
                optionsUIList.Add(customFieldValueUIColumn);
            }

            return optionsUIList.ToArray();    
        }

        /// <summary>
        /// Sends edits of an option row to its mapping; changes made while isUpdating is set,
        /// including this method's own reverts, are ignored.
        /// </summary>
        void OnUICustomFieldListValueItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (this.isUpdating == true)
                return;

            UICustomFieldListValueItem uiItem = sender as UICustomFieldListValueItem;
            if (uiItem == null)
                return;

            ICFValueMapping listValueOption = this.GetBusinessObject(uiItem) as ICFValueMapping;
            if (listValueOption == null)
                return;

            WSBResponse response = new WSBResponse();
            this.isUpdating = true;
            switch (e.PropertyName)
            {
                // A successful rename shows Save and clears the row error; a failure with an error
                // code shows the message on the row and hides Save.
                case "FieldValueName":
                    this.isUpdatingOptions = true;
                    response = listValueOption.UpdateOptionValue(uiItem.FieldValueName);
                    if (response.MainResponse == Response.Success)
                    {
                        this.view.ShowSaveOptions = true;
                        uiItem.FieldValueNameError = string.Empty;
                    }

                    if (response.MainResponse == Response.Failure && String.IsNullOrEmpty(response.ErrorCode) == false)
                    {
                        uiItem.FieldValueNameError = GetErrorMessage(response.ErrorCode);
                        // For duplicate or missing values, the typed text stays so the user can
                        // correct it; other errors put the stored value back.
                        if (response.ErrorCode != "CF_OptionValueDuplicate" && response.ErrorCode != "CF_OptionValueRequired")
                        {
                            uiItem.FieldValueName = listValueOption.CFValue;
                            if (this.isUpdatingOptions == false)
                                view.RefreshData();
                        }

                        this.view.ShowSaveOptions = false;
                    }
                    this.isUpdatingOptions = false;
                    break;

                case "OrderNumber":
                    response = listValueOption.UpdateDisplayOrder(uiItem.OrderNumber);
                    // Success shows the Save option; a failure resets the order number to the
                    // stored display order.
                    if (response.MainResponse == Response.Success)
                        view.ShowSaveOptions = true;

                    // isUpdating is still set, so writing the stored order back does not re-enter
                    // this handler.
                    if (response.MainResponse == Response.Failure)
                        uiItem.OrderNumber = listValueOption.DisplayOrder;
                    break;

                // Checking a row makes its name the field's default value; unchecking clears the
                // default to an empty string. A failure puts the checkbox back to the mapping's
                // IsDefault.
                case "IsDefaultValue":
                    if (this.currentCustomField == null || uiItem == null)
                        break;
                    
                    if (uiItem.IsDefaultValue == true)
                        response = this.currentCustomField.UpdateCustomFieldDefaultValue(uiItem.FieldValueName);
                    else
                        response = this.currentCustomField.UpdateCustomFieldDefaultValue(String.Empty);

                    if (response.MainResponse == Response.Success)
                        this.view.ShowSaveOptions = true;
                    else if (response.MainResponse == Response.Failure)
                        uiItem.IsDefaultValue = listValueOption.IsDefault;
                    break;
            }

            this.isUpdating = false;
        }

        /// <summary>
        /// Sends edits of the field item to the business field by property name. The usual pattern
        /// calls the update and, on Failure, puts the field's stored value back into the UI item.
        /// </summary>
        void OnCustomFieldColumnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (this.isUpdating == true)
                return;

            UICustomFieldItem customField = sender as UICustomFieldItem;
            if (customField == null)
                return;

            ICustomField cfield = this.GetBusinessObject(customField) as ICustomField;
            if (cfield == null)
                return;

            WSBResponse response = new WSBResponse();
            this.isUpdating = true;
            switch (e.PropertyName)
            {
                case "DatatType":
                    response = cfield.UpdateCustomFieldDataType(customField.DataType);
                    if (response.MainResponse != Response.Failure)
                        break;

                    customField.DataType = cfield.DataType;
                    break;

                case "DefaultValueDateType":
                    response = cfield.UpdateCustomFieldDefaultValueDateType(customField.DefaultValueDateType);
                    if (response.MainResponse != Response.Failure)
                        break;

                    customField.DefaultValueDateType = cfield.DefaultValueDateType;
                    break;

                // Only validates the name, so the response can show an error but nothing is
                // updated or reset.
                case "ValidateFieldName":
                    response = cfield.ValidateFieldName(customField.ValidateFieldName);
                    break;

                // The label is updated only after validation succeeds; for a name that fails
                // validation, the update is skipped and the item shows the stored label again.
                case "FieldName":
                    response = cfield.ValidateFieldName(customField.FieldName);
                    if (response.MainResponse == Response.Success)
                        response = cfield.UpdateCustomFieldLabel(customField.FieldName);

                    if (response.MainResponse != Response.Failure)
                        break;

                    customField.FieldName = cfield.Label;
                    break;

                case "DataType":
                    response = cfield.UpdateCustomFieldDataType(customField.DataType);
                    if (response.MainResponse != Response.Failure)
                        break;

                    customField.DataType = cfield.DataType;
                    break;
                
                case "DefaultValue":
                    if (cfield.DataType == DataTypes.DATE &&
                        customField.DefaultValueDateType == CustomFieldDefaultValueDateType.SELECT_SPECFIC_DATE &&
                        String.IsNullOrEmpty(customField.DefaultValue) == false)
                    {
                        // A date entered under the Other date type is stored in the short date
                        // form of the current culture, not as the raw text typed. Text that is not
                        // a date puts back the stored default value.
                        DateTime defDate;
                        // DateTime.TryParse uses the current culture, and when parsing fails the
                        // response stays the new one, so no error message is shown.
                        if (DateTime.TryParse(customField.DefaultValue, out defDate))
                            response = cfield.UpdateCustomFieldDefaultValue(defDate.ToShortDateString());
                        else
                            customField.DefaultValue = cfield.DefaultValue;
                    }
                    else
                    {
                        response = cfield.UpdateCustomFieldDefaultValue(customField.DefaultValue);
                    }

                    if (response.MainResponse == Response.Failure)
                        customField.DefaultValue = cfield.DefaultValue;
                    break;

                // Property names with no case clear isUpdating and return without touching Save or
                // errors.
                default:
                    this.isUpdating = false;
                    return;
            }

            // Successful DefaultValue and DataType changes leave Save as it is; every other
            // handled property shows it.
            if (response.MainResponse == Response.Success &&
                e.PropertyName != "DefaultValue" && e.PropertyName != "DataType")
                view.ShowSaveOptions = true;

            if (response.MainResponse == Response.Failure &&
                String.IsNullOrEmpty(response.ErrorCode) == false)
                view.ShowErrorMessage(GetErrorMessage(response.ErrorCode), false);

            this.isUpdating = false;
        }

        /// <summary>
        /// Never returns null: null input gives an empty list and null entries are skipped. Each
        /// row gets the role, its permission, its read-only flag and the role text from
        /// GetEnumString.
        /// </summary>
        protected List<UICustomFieldPermission> GetCustomFieldPermissionUIColumns(ICollection<ICustomFieldPermission> customFieldPermissions)
        {
            List<UICustomFieldPermission> permUIColumnList = new List<UICustomFieldPermission>();
            if (customFieldPermissions == null)
                return permUIColumnList;

            foreach (ICustomFieldPermission perm in customFieldPermissions)
            {
                if (perm == null)
                    continue;

                UICustomFieldPermission permUIColumn = new UICustomFieldPermission(perm.WorkspaceRole, perm.Permission, perm.IsReadOnly,
                    GetEnumString(perm.WorkspaceRole));
                permUIColumn.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.OnCustomFieldPermissionPropertyChanged);
                unbind(perm);
                bind(permUIColumn, perm);
                permUIColumnList.Add(permUIColumn);
            }

            return permUIColumnList;    
        }

        /// <summary>
        /// Handles only FieldPermission; other property names leave the response unassigned.
        /// </summary>
        void OnCustomFieldPermissionPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (this.isUpdating == true)
                return;

            UICustomFieldPermission customFieldPermission = sender as UICustomFieldPermission;
            if (customFieldPermission == null)
                return;

            ICustomFieldPermission fieldPermission = this.GetBusinessObject(customFieldPermission) as ICustomFieldPermission;
            if (fieldPermission == null)
                return;

            WSBResponse response = new WSBResponse();
            this.isUpdating = true;

            try
            {
                switch (e.PropertyName)
                {
                    case "FieldPermission":
                        // In permissions-only mode one change is applied through the workspace to
                        // every launched field, with this permission identifying the row;
                        // otherwise it updates just this permission.
                        if (onlyPermissions == true)
                            response = CommonData.Instance().CurrentWorkspace.UpdateCustomFieldPermissions(currentCustomFields, fieldPermission, customFieldPermission.FieldPermission);
                        else
                            response = fieldPermission.UpdateCustomFieldPermission(customFieldPermission.FieldPermission);

                        // A failure puts the stored permission back into the row, and isUpdating
                        // keeps that assignment from re-entering this handler.
                        if (response.MainResponse == Response.Failure)
                            customFieldPermission.FieldPermission = fieldPermission.Permission;

                        if (response.MainResponse == Response.Success)
                            this.view.ShowSaveOptions = true;
                        break;
                }

                if (response.MainResponse == Response.Failure && String.IsNullOrEmpty(response.ErrorCode) == false)
                    view.ShowErrorMessage(GetErrorMessage(response.ErrorCode), false);
            }
            finally
            {
                // The finally block clears the flag even if an update throws, so later edits are
                // not ignored.
                this.isUpdating = false;
            }
        }
    }
}
