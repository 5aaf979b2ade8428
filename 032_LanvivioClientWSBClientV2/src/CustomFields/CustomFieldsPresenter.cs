/*
 * Shows the current workspace's custom field definitions in a view and lets the user edit them.
 * Each field business object is wrapped in a UICustomFieldItem that is bound to it. Inline edits
 * on an item go back through that business object's update calls, and dirty-object notifications
 * copy business object state back onto the items. The isUpdating flag is shared by these paths, so
 * writes the presenter itself makes to items are not taken as user edits. Initialize sets
 * currentWorkspace when the view is launched, and most handlers check it before loading lists or
 * applying bulk changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Convert=System.Convert;

using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.BaseUI;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.Utilities.Exceptions;
using CommonData = Lanvivio.Client.ClientCommon.CommonData;
using System.Linq;

namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    /// <summary>
    /// Presenter class of the Custom Fields view
    /// </summary>
    public class CustomFieldsPresenter : Common.WSBProgressNotificationPresenter
    {
        #region Fields
        /// <summary>
        /// View driven by this presenter; assigned once in the constructor, where all its events
        /// are subscribed.
        /// </summary>
        private ICustomFieldsView view;
        /// <summary>
        /// Re-entrancy guard: while true, OnCustomFieldColumnPropertyChanged returns at once, so
        /// rollbacks and refreshes written by the presenter do not call the business object update
        /// methods again.
        /// </summary>
        private bool isUpdating = false;
        /// <summary>
        /// Workspace snapshot taken in Initialize from CommonData; null until the view has been
        /// launched, and re-read on every launch.
        /// </summary>
        private IWorkspace currentWorkspace;
        #endregion

        #region constructor
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="view">View object that this class handles</param>
        public CustomFieldsPresenter(ICustomFieldsView view)
            : base(view)
        {
            this.view = view;

            // The view is opened through this CommonData event, so the presenter must already
            // exist when the event is raised.
            CommonData.Instance().LaunchCustomFieldsView += new EventHandler<EventArgs>(OnLaunchCustomFieldsView);
            // Business objects changed elsewhere arrive through this handler, which refreshes any
            // UI items bound to them.
            DirtyObjectsRenderer.dirtyObjectHandler += new DirtyObjectEventHandler(OnDirtyObject);
            this.view.EditCustomFieldProperties += OnEditCustomFieldProperties;
            this.view.NewCustomField += OnNewCustomField;
            this.view.SaveChanges += OnSaveChanges;
            this.view.CustomFieldViewTypeChanged += OnCustomFieldViewTypeChanged;
            this.view.RefreshFocusedItemActions += OnRefreshFocusedItemActions;
            this.view.CurrentParentCustomFieldChanged += OnCurrentParentCustomFieldChanged;
            // Both a new parent selection and a new parent value route to the same handler,
            // because the child list shown depends on both.
            this.view.CurrentParentCustomFieldValueChanged += OnCurrentParentCustomFieldChanged;
        }

        /// <summary>
        /// New parent custom field is selected OR custom parent field value is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCurrentParentCustomFieldChanged(object sender, EventArgs e)
        {
            // The cast yields null when the current parent item has no bound business object or it
            // is not a custom field, which leads to the else branch.
            ICustomField customField = findBusinessObject(view.CurrentParentCustomField) as ICustomField;
            // Only LIST fields show children per value; for any other type, or no parent at all,
            // the view falls back to the top-level list for the selected field type.
            if (customField != null && customField.DataType == DataTypes.LIST)
            {
                view.ShowListValueTypeSelectons = true;
                view.IsChildCustomFieldContext = true;
                if (currentWorkspace != null)
                {
                    // Shows only the children of the parent that belong to the currently chosen
                    // parent value, and each child becomes a newly bound UI item.
                    view.ShowItemsForCustomFields(GetCustomFieldUIColumns(customField.GetChildrens(view.CurrentParentCustomFieldValue)));
                }
            }
            else
            {
                // Reuses the type-changed handler to clear the child context and list the
                // top-level fields again.
                OnCustomFieldViewTypeChanged(sender, e);
            }
        }

        #region EventHandlers
        /// <summary>
        /// Refresh custom field action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnRefreshFocusedItemActions(object sender, EventArgs e)
        {
            // Actions come from the focused field alone; when nothing bound is focused, null is
            // passed as the action set.
            ICustomField field = findBusinessObject(view.FocusedCustomField) as ICustomField;

            // The second argument is true here and false in the selection-based calls, which
            // compute actions from the workspace for the whole selection.
            view.SetAvailableActions(field == null ? null : field.getAvailableActions(new IBusinessObject[] { field }), true);         
        }

        /// <summary>
        /// Custom field type changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCustomFieldViewTypeChanged(object sender, EventArgs e)
        {
            // Before the first launch currentWorkspace is null, so type changes are ignored.
            if (currentWorkspace != null)
            {
                view.IsChildCustomFieldContext = false;
                view.ShowListValueTypeSelectons = false; //SP-1432
                // Lists top-level fields of the type currently chosen in the view, replacing any
                // child list that was shown.
                view.ShowItemsForCustomFields(GetCustomFieldUIColumns(GetCustomFieldsByType(currentWorkspace,view.CurrentCustomFieldView)));
            }
        }

        /// <summary>
        /// Fires when the Custom fields view is loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLaunchCustomFieldsView(object sender, EventArgs e)
        {
            // Save starts disabled on every launch; only successful edits in this session enable
            // it.
            this.view.EnableSave = false;

            // Initialize must run before the view is shown so that currentWorkspace and the first
            // list are in place.
            Initialize();
            // When ShowCustomFieldsView returns false, the workspace's pending custom field
            // changes are discarded; a message appears only for a failure that carries an error
            // code.
            if (!view.ShowCustomFieldsView())
            {
                WSBResponse response = CommonData.Instance().CurrentWorkspace.DiscardCustomFieldChanges();
                if (response.MainResponse == Response.Failure && !String.IsNullOrEmpty(response.ErrorCode))
                {
                    view.ShowErrorMessage(GetErrorMessage(response.ErrorCode));
                }
            }
        } // end OnLaunchCustomFieldsView

        #endregion

        /// <summary>
        /// initialize the view
        /// </summary>
        private void Initialize()
        {
            // Taken fresh on each launch, so a different current workspace is picked up the next
            // time the view opens.
            currentWorkspace = CommonData.Instance().CurrentWorkspace;
            if (currentWorkspace != null)
            {
                view.IsChildCustomFieldContext = false;
                // The first list is always the Document field type, whatever type the view had
                // selected before.
                view.ShowItemsForCustomFields(GetCustomFieldUIColumns(GetCustomFieldsByType(currentWorkspace, CustomFieldType.Document)));
                this.view.CollectionStatus = currentWorkspace.GetCustomFieldsStatus();
                // Collection status editing is disabled whenever the workspace reports
                // IsCustomFieldStatusServerPublished as true.
                this.view.DisableCollectionStatusEdit = currentWorkspace.IsCustomFieldStatusServerPublished;
            }
        } // end Initialize

        /// <summary>
        /// converts custom field business objects to UI objects
        /// </summary>
        /// <param name="customFields"></param>
        protected List<UICustomFieldItem> GetCustomFieldUIColumns(ICollection<ICustomField> customFields)
        {
            // Returns an empty list rather than null for null input, so the result can go straight
            // to the view.
            List<UICustomFieldItem> list = new List<UICustomFieldItem>();

            if (customFields == null) return list;

            // Recursive: each field's children are converted by this same method, so the whole
            // tree becomes bound and subscribed UI items, and null entries are skipped.
            foreach (ICustomField fields in customFields)
            {
                if (fields != null)
                {
                    // Each flag checkbox (active, read-only, required) is enabled only when its
                    // message is empty; the message itself is also passed to the item.
                    string activeMessage = GetErrorMessage(fields.ErrorCodeEnable);
                    string readOnlyMessage = GetErrorMessage(fields.ErrorCodeReadOnly);
                    string requiredMessage = GetErrorMessage(fields.ErrorCodeRequired);

                    UICustomFieldItem item = new UICustomFieldItem(
                            fields.Label,
                            fields.DataType,
                            fields.FieldId,
                            fields.FieldType,
                            Convert.ToInt32(fields.DisplayOrder),
                            fields.IsActive,
                            fields.IsReadOnly,
                            fields.IsRequired,
                            GetOptionsCSVString(fields.OptionsList),
                            fields.IsUserSelected,
                            fields.FieldValue,
                            fields.DefaultValue,
                            fields.IsEditable,
                            fields.CanApplyPermissions,
                            true,
                            fields.DefaultValueDateType,
                            string.IsNullOrEmpty(activeMessage),
                            string.IsNullOrEmpty(readOnlyMessage),
                            string.IsNullOrEmpty(requiredMessage),
                            activeMessage, readOnlyMessage, requiredMessage);

                    // Subscribing here is what routes inline edits on this item into
                    // OnCustomFieldColumnPropertyChanged.
                    item.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnCustomFieldColumnPropertyChanged);

                    // Children are converted only when the field returns a non-null child
                    // collection; otherwise the item's Children keeps the value it was constructed
                    // with.
                    if (fields.GetAllChildrens() != null)
                    {
                        item.Children = GetCustomFieldUIColumns(fields.GetAllChildrens());
                    }

                    // IMPORTANT to unbind before binding
                    // since the uiobject/businessobject binding
                    // could possibly already exist and if it does, this
                    // binding doesn't update
                    unbind(fields);
                    // The binding lets GetBusinessObject and findBusinessObject map the item to
                    // its field, and findUIObject map back, in later handlers.
                    bind(item, fields);
                    list.Add(item);
                }
            }

            return list;
        }//end GetCustomFieldUIColumns

        /// <summary>
        /// Fires when UI column has changed value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCustomFieldColumnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Presenter-made writes, such as rollbacks and refreshes, end here.
            if (isUpdating) return;

            // Events from senders other than UICustomFieldItem are ignored.
            UICustomFieldItem uiCustomField = sender as UICustomFieldItem;
            if (uiCustomField == null) return;

            // An item with no bound custom field is ignored.
            ICustomField bo = GetBusinessObject(uiCustomField) as ICustomField;
            if (bo == null) return;

            // For the Selected case this response is never reassigned, so the error check at the
            // end works on the object as constructed here.
            WSBResponse response = new WSBResponse();

            switch (e.PropertyName)
            {
                case "Selected": // the selected custom field changed
                    // The as-cast gives null if the helper returns some other collection type, and
                    // actions are then set to null.
                    List<IBusinessObject> boList = GetBusinessObjectList(view.SelectedCustomFields) as List<IBusinessObject>;
                    // Unlike the focused-item path, actions here are computed by the workspace for
                    // every selected business object.
                    view.SetAvailableActions(boList == null ? null : currentWorkspace.getAvailableActions(boList.ToArray()),false);                    
                    break;

                case "FieldName": // update the field name and rebind
                    // The label is validated first; only a successful validation applies the label
                    // and enables Save, and a failure of either call puts the old label back into
                    // the item.
                    response = bo.ValidateFieldName(uiCustomField.FieldName);
                    if (response.MainResponse == Response.Success)
                    {
                        response = bo.UpdateCustomFieldLabel(uiCustomField.FieldName);
                        view.EnableSave = true;
                    }

                    if (response.MainResponse == Response.Failure)
                    {
                        // The guard is set around the rollback so that assigning the old value
                        // does not re-enter this handler as a new edit.
                        isUpdating = true;
                        uiCustomField.FieldName = bo.Label;
                        isUpdating = false;
                    }
                    break;
                case "Active":
                    // Unlike FieldName, Save is enabled here even when the update fails and the
                    // value is rolled back.
                    response = bo.UpdateCustomFieldActive(uiCustomField.Active);
                    view.EnableSave = true;
                    if (response.MainResponse == Response.Failure)
                    {
                        isUpdating = true;
                        uiCustomField.Active = bo.IsActive;
                        isUpdating = false;
                    }
                    break;
                case "DisplayOrder":
                    response = bo.UpdateCustomFieldDisplayOrder(uiCustomField.DisplayOrder);
                    view.EnableSave = true;
                    if (response.MainResponse == Response.Failure)
                    {
                        isUpdating = true;
                        uiCustomField.DisplayOrder = bo.DisplayOrder;
                        isUpdating = false;
                    }
                    // After a reorder the displayed list is rebuilt for the current parent or
                    // field type, so the new order is shown.
                    OnCurrentParentCustomFieldChanged(this, EventArgs.Empty); //for SP-1444
                    break;
                case "ReadOnly":
                    response = bo.UpdateCustomFieldReadOnly(uiCustomField.ReadOnly);
                    view.EnableSave = true;
                    if (response.MainResponse == Response.Failure)
                    {
                        isUpdating = true;
                        uiCustomField.ReadOnly = bo.IsReadOnly;
                        isUpdating = false;
                    }
                    break;
                case "Required":
                    response = bo.UpdateCustomFieldRequired(uiCustomField.Required);
                    view.EnableSave = true;
                    if (response.MainResponse == Response.Failure)
                    {
                        isUpdating = true;
                        uiCustomField.Required = bo.IsRequired;
                        isUpdating = false;
                    }
                    break;
                default:
                    // Property names not listed above return before RefreshData and before any
                    // error message.
                    return;
            }

            // Refresh runs for every handled property, whether the update succeeded or failed.
            view.RefreshData();

            // A failure without an error code is silent apart from the rollback.
            if (response.MainResponse == Response.Failure &&
                 !String.IsNullOrEmpty(response.ErrorCode))
            {
                view.ShowErrorMessage(GetErrorMessage(response.ErrorCode));
            }
        }// end OnCustomFieldColumnPropertyChanged
        /// <summary>
        /// Fires when BO handled by UI changes
        /// </summary>
        /// <param name="bizObjectList"></param>
        protected virtual void OnDirtyObject(ICollection<IBusinessObject> bizObjectList)
        {
            // A null or empty collection does nothing.
            if (bizObjectList == null || bizObjectList.Count < 1) return;

            // The guard stays set across the whole loop, so the setters called in
            // UpdateCustomFieldUIObject do not trigger edits.
            isUpdating = true;
            bool refresh = false;

            foreach (IBusinessObject bo in bizObjectList)
            {
                if (bo != null)
                {
                    // Only business objects that have a bound UICustomFieldItem are refreshed; all
                    // others are ignored.
                    IUIObject uiObject = findUIObject(bo);
                    if (uiObject != null && uiObject is UICustomFieldItem)
                    {
                        UpdateCustomFieldUIObject(uiObject as UICustomFieldItem);
                        refresh = true;
                    }
                }
            }

            // Refresh and action recalculation happen once after the loop, and only when at least
            // one item was updated.
            if (refresh)
            {
                view.RefreshData();
                List<IBusinessObject> boList = GetBusinessObjectList(view.SelectedCustomFields) as List<IBusinessObject>;
                view.SetAvailableActions(boList == null ? null : currentWorkspace.getAvailableActions(boList.ToArray()), false);
            }

            isUpdating = false;
        } // end OnDirtyObject

        /// <summary>
        /// Gets all the custom fields of a workspace
        /// including children
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns></returns>
        protected ICollection<ICustomField> GetAllCustomFields(IWorkspace workspace)
        {
            // Returns the workspace's field definitions as a new list; a null result from the
            // workspace gives an empty list.
            List<ICustomField> fields = new List<ICustomField>();
            ICustomField[] custFields = workspace.GetFieldDefinitions();
            if (custFields == null || custFields.Length < 0) return fields;
            fields.AddRange(custFields);
            return fields;
        }

        /// <summary>
        /// Same as GetAllCustomFields but asks the workspace for one field type only; a null result
        /// gives an empty list, and an empty array adds nothing.
        /// </summary>
        protected ICollection<ICustomField> GetCustomFieldsByType(IWorkspace workspace, CustomFieldType customFieldType)
        {
            List<ICustomField> fields = new List<ICustomField>();
            var customField = workspace.GetFieldDefinitions(customFieldType);
            if (customField == null || customField.Length < 0)
                return fields;

            fields.AddRange(customField);
            return fields;
        }

        /// <summary>
        /// Updates a UICustomFieldItem
        /// </summary>
        /// <param name="customField"></param>
        private void UpdateCustomFieldUIObject(UICustomFieldItem customField)
        {
            // Copies current business object state onto the existing item instead of replacing it,
            // so the item keeps its place in the list and its binding.
            if (customField == null) return;

            ICustomField bo = GetBusinessObject(customField) as ICustomField;
            if (bo != null)
            {
                customField.DisplayOrder = Convert.ToInt32(bo.DisplayOrder);
                customField.Active = bo.IsActive;
                customField.ReadOnly = bo.IsReadOnly;
                customField.Required = bo.IsRequired;
                customField.DefaultValue = bo.DefaultValue;
                // Children are rebuilt through GetCustomFieldUIColumns, which creates new bound
                // and subscribed child items.
                customField.Children = GetCustomFieldUIColumns(bo.GetAllChildrens());
                customField.OptionsString = GetOptionsCSVString(bo.OptionsList);
                string activeMessage = GetErrorMessage(bo.ErrorCodeEnable);
                string readOnlyMessage = GetErrorMessage(bo.ErrorCodeReadOnly);
                string requiredMessage = GetErrorMessage(bo.ErrorCodeRequired);
                // Enabled flags follow the same empty-message rule as in GetCustomFieldUIColumns.
                customField.ActiveEnabled = string.IsNullOrEmpty(activeMessage);
                customField.ReadOnlyEnabled = string.IsNullOrEmpty(readOnlyMessage);
                customField.RequiredEnabled = string.IsNullOrEmpty(requiredMessage);
                customField.ActiveMessage = activeMessage;
                customField.ReadOnlyMessage = readOnlyMessage;
                customField.RequiredMessage = requiredMessage;
                // Callers set isUpdating around this method, so this label write does not reach
                // the FieldName validation path.
                customField.FieldName = bo.Label;
                customField.DisplayOrder = Convert.ToInt32(bo.DisplayOrder);
                customField.OptionsString = GetOptionsCSVString(bo.OptionsList);
            }
        }//end UpdateCustomFieldUIObject 

        /// <summary>
        /// Fires when save is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSaveChanges(object sender, SaveChangesArgs e)
        {            
            try
            {
                // Saves through CommonData's current workspace; a failed job with an error code
                // shows the message and marks the changes as not saved, and any other outcome
                // leaves e as passed in.
                IJob job = CommonData.Instance().CurrentWorkspace.SaveCustomFieldChanges(view.CollectionStatus.Value);
                if (job != null &&
                    job.JobResult.MainResponse == Response.Failure &&
                    !string.IsNullOrEmpty(job.JobResult.ErrorCode))
                {
                    view.ShowErrorMessage(GetErrorMessage(job.JobResult.ErrorCode));
                    e.IsChangesSaved = false;
                }
            }
            catch (UserCancelledException ex)
            {
                ILCException.HandleException(ex);
                e.IsChangesSaved = false;
            }
            finally
            {
                // The wait window is hidden on every path, including exceptions.
                view.ShowWaitWindow = false;
            }
        }//OnSaveChanges

        /// <summary>
        /// Fires when a new custom field is to be added
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNewCustomField(object sender, EventArgs e)
        {
            CustomFieldPropertiesEventArgs args = null;

            // Transactional actions are started before the new definition is created, as for every
            // dialog-based edit in this presenter.
            CurrentUser.StartTransactionalActions();
            // create with current selected field as parent
            if (CommonData.Instance().CurrentWorkspace != null)
            {
                // The new field is created under the current parent item and parent value, in the
                // current field type; findBusinessObject returning null passes a null parent.
                args = new CustomFieldPropertiesEventArgs(
                    new ICustomField[] { CommonData.Instance().CurrentWorkspace.CreateFieldDefinition(findBusinessObject(view.CurrentParentCustomField) as ICustomField, this.view.CurrentParentCustomFieldValue, view.CurrentCustomFieldView) }, 
                    true, InitialViewTypes.Properties);
            }
              
            // The dialog is shown even when args stays null because there is no current workspace.
            CommonData.Instance().ShowCustomFieldPermissionsView(this, args);

            // The list is rebuilt after the dialog whatever its result, so a saved new field
            // appears.
            OnCurrentParentCustomFieldChanged(this, EventArgs.Empty); //for SP-1444

            // Save is enabled only when the dialog reports saved changes.
            if (args != null && args.HasSavedChanges)
            {
                view.EnableSave = true;
            }
        }//end OnNewCustomField
        
        /// <summary>
        /// Fires when properties of a custom field are to be edited
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEditCustomFieldProperties(object sender, ChangePropertiesArgs e)
        {
            // GetCustomFieldBusinessObjectList always builds a List, so this cast succeeds and the
            // selection list is never null.
            List<ICustomField> contentBOList = GetCustomFieldBusinessObjectList(view.SelectedCustomFields) as List<ICustomField>;
            // Single-field modes act on this focused field; bulk modes act on the selection.
            ICustomField customField = GetBusinessObject(view.FocusedCustomField) as ICustomField;
            CustomFieldPropertiesEventArgs args = null;
            // A null argument does nothing.
            if (e != null)
            {
                WSBResponse response = new WSBResponse();

                switch (e.PropertiesMode)
                {
                    case CustomFieldPropertiesMode.Properties:
                        // Single-field dialog modes return with no effect when no bound field is
                        // focused.
                        if (customField == null) return;
                        CurrentUser.StartTransactionalActions();
                        args = new CustomFieldPropertiesEventArgs(new ICustomField[] { customField }, false, InitialViewTypes.Properties);
                        CommonData.Instance().ShowCustomFieldPermissionsView(this, args);
                        if (args.HasSavedChanges)
                        {
                            view.EnableSave = true;
                        }
                        break;
                    case CustomFieldPropertiesMode.Permissions:
                        if (customField == null) return;
                        CurrentUser.StartTransactionalActions();
                        args = new CustomFieldPropertiesEventArgs(new ICustomField[] { customField }, false, InitialViewTypes.Permissions);
                        CommonData.Instance().ShowCustomFieldPermissionsView(this, args);
                        if (args.HasSavedChanges)
                        {
                            view.EnableSave = true;
                        }
                        break;
                    case CustomFieldPropertiesMode.EditValues:
                        if (customField == null) return;
                        CurrentUser.StartTransactionalActions();
                        args = new CustomFieldPropertiesEventArgs(new ICustomField[] {customField }, false, InitialViewTypes.Values);
                        CommonData.Instance().ShowCustomFieldPermissionsView(this, args);
                        if (args.HasSavedChanges)
                        {
                            view.EnableSave = true;
                        }
                        break;
                    case CustomFieldPropertiesMode.BulkPermissions:
                        CurrentUser.StartTransactionalActions();
                        // With nothing selected, the permissions dialog is still opened, with a
                        // null field array.
                        args = new CustomFieldPropertiesEventArgs(contentBOList != null && contentBOList.Count > 0 ? contentBOList.ToArray() : null, false, InitialViewTypes.Permissions);
                        CommonData.Instance().ShowCustomFieldPermissionsView(this, args);
                        if (args.HasSavedChanges)
                        {
                            view.EnableSave = true;
                        }
                        break;
                    case CustomFieldPropertiesMode.SetEnableOn:
                        // The Set modes return directly, skipping the focused-item refresh and the
                        // error message below, so a failed update shows nothing here.
                        if (currentWorkspace != null && contentBOList != null && contentBOList.Count > 0)
                        {
                            response = currentWorkspace.UpdateCustomFieldsEnable(contentBOList.ToArray(), true);
                            if (response.MainResponse == Response.Success)
                            {
                                view.EnableSave = true;
                            }
                        }
                        return;
                    case CustomFieldPropertiesMode.SetEnableOff:
                        if (currentWorkspace != null && contentBOList != null && contentBOList.Count > 0)
                        {
                            response = currentWorkspace.UpdateCustomFieldsEnable(contentBOList.ToArray(), false);
                            if (response.MainResponse == Response.Success)
                            {
                                view.EnableSave = true;
                            }
                        }
                        return;
                    case CustomFieldPropertiesMode.SetReadOnlyOn:
                        if (currentWorkspace != null && contentBOList != null && contentBOList.Count > 0)
                        {
                            response = currentWorkspace.UpdateCustomFieldIsReadOnly(contentBOList.ToArray(), true);
                            if (response.MainResponse == Response.Success)
                            {
                                view.EnableSave = true;
                            }
                        }
                        return;
                    case CustomFieldPropertiesMode.SetReadOnlyOff:
                        if (currentWorkspace != null && contentBOList != null && contentBOList.Count > 0)
                        {
                            response = currentWorkspace.UpdateCustomFieldIsReadOnly(contentBOList.ToArray(), false);
                            if (response.MainResponse == Response.Success)
                            {
                                view.EnableSave = true;
                            }
                        }
                        return;
                    case CustomFieldPropertiesMode.SetRequiredOn:
                        if (currentWorkspace != null && contentBOList != null && contentBOList.Count > 0)
                        {
                            response = currentWorkspace.UpdateCustomFieldIsRequire(contentBOList.ToArray(), true);
                            if (response.MainResponse == Response.Success)
                            {
                                view.EnableSave = true;
                            }
                        }
                        return;
                    case CustomFieldPropertiesMode.SetRequiredOff:
                        if (currentWorkspace != null && contentBOList != null && contentBOList.Count > 0)
                        {
                            response = currentWorkspace.UpdateCustomFieldIsRequire(contentBOList.ToArray(), false);
                            if (response.MainResponse == Response.Success)
                            {
                                view.EnableSave = true;
                            }
                        }
                        return;
                    case CustomFieldPropertiesMode.RemoveCustomField:
                        if (currentWorkspace != null && customField != null)
                        {
                            // The list is rebuilt whether or not the delete succeeded, and
                            // execution falls through to the error display below.
                            response = currentWorkspace.DeleteCustomFields(new ICustomField[] { customField });
                            OnCurrentParentCustomFieldChanged(this, EventArgs.Empty); //for SP-1444
                            if (response.MainResponse == Response.Success)
                            {
                                view.EnableSave = true;
                            }
                        }
                        break;
                    case CustomFieldPropertiesMode.BulkRemoveCustomField:
                        if (currentWorkspace != null && contentBOList != null && contentBOList.Count > 0)
                        {
                            response = currentWorkspace.DeleteCustomFields(contentBOList.ToArray());
                            OnCurrentParentCustomFieldChanged(this, EventArgs.Empty); //for SP-1444
                            if (response.MainResponse == Response.Success)
                            {
                                view.EnableSave = true;
                            }
                        }
                        break;
                    case CustomFieldPropertiesMode.ImportCustomFields:

                        // The import dialog is told the current field type; a cancelled import
                        // returns with no further change.
                        ImportCustomFieldsEventArgs importBO = new ImportCustomFieldsEventArgs(view.CurrentCustomFieldView);
                        CommonData.Instance().ShowImportCustomFieldsView(this, importBO);
                        if (importBO.IsCancelled) return;

                        // The error file path is handed to the view before the finish popup; Save
                        // is enabled only for an import without errors.
                        view.ImportErrorFilePath = importBO.ImportErrorFilePath;

                        view.ShowFinishImportPopup(importBO.ImportErrors);
                        if (!importBO.ImportErrors)
                        {
                            view.EnableSave = true;
                        }
                        
                        OnCurrentParentCustomFieldChanged(this, EventArgs.Empty); //for SP-1444
                        break;
                }

                // For dialog modes with saved changes, the focused item is refreshed from its
                // business object under the guard.
                if (e.PropertiesMode == CustomFieldPropertiesMode.Permissions ||
                    e.PropertiesMode == CustomFieldPropertiesMode.Properties ||
                    e.PropertiesMode == CustomFieldPropertiesMode.EditValues)
                {
                    if (args != null && args.HasSavedChanges)
                    {
                        isUpdating = true;
                        UpdateCustomFieldUIObject(view.FocusedCustomField);
                        isUpdating = false;
                        view.EnableSave = true;
                        
                    }
                }

                // Only the delete modes reassign response and reach this point, so this message
                // follows a failed delete.
                if (response.MainResponse == Response.Failure &&
                     !String.IsNullOrEmpty(response.ErrorCode))
                {
                    view.ShowErrorMessage(GetErrorMessage(response.ErrorCode));
                    view.RefreshData();
                }
            }
        }//end OnEditCustomFieldProperties

        /// <summary>
        /// Gets a list of ICustomField based on the list of IUIObjects
        /// </summary>
        /// <param name="contentList"></param>
        /// <returns></returns>
        protected ICollection<ICustomField> GetCustomFieldBusinessObjectList(ICollection<IUIObject> contentList)
        {
            // Returns an empty list for null or empty input; null items and items without a bound
            // custom field are skipped.
            ICollection<ICustomField> objects = new List<ICustomField>();
            if (contentList == null || contentList.Count < 1) return objects;
            foreach (IUIObject contentItem in contentList)
            {
                if (contentItem != null)
                {
                    ICustomField contentBO = findBusinessObject(contentItem) as ICustomField;
                    if (contentBO != null)
                    {
                        objects.Add(contentBO);
                    }
                }
            }
            return objects;
        }
        
        #endregion
    }
}
