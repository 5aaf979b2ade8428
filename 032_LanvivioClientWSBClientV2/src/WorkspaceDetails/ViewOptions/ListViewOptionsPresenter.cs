/*
 * Shows a column-options dialog for the current workspace's custom fields of one type and keeps it
 * in step with the field objects. A launch event from CommonData sets the field type, rebuilds UI
 * items from the workspace's active published fields (children included), binds each item to its
 * field, and shows the dialog. Accepting saves the preferences and raises UpdateListViewOptions;
 * cancelling discards them. While the dialog is open, selection and order changes on items are
 * written to the bound fields, and dirty-object notifications copy field state back to the items.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Client.ClientCommon;

namespace Lanvivio.Client.WSBClientV2.WorkspaceDetails.ViewOptions
{
    public class ListViewOptionsPresenter : WorkspacePresenter
    {
        private IListViewOptions view;

        /// <summary>
        /// True only while OnDirtyObject copies field values into the UI items, so
        /// OnCustomFieldColumnPropertyChanged ignores the PropertyChanged events those assignments
        /// raise instead of writing the same values back to the fields.
        /// </summary>
        private bool isUpdating = false;
        /// <summary>
        /// Set from the event args on each launch; Initialize, the bulk select actions and
        /// GetCustomFieldType all read it, so it keeps the last launched type.
        /// </summary>
        private CustomFieldType customFieldType;

        public ListViewOptionsPresenter(IListViewOptions view)
            : base(view)
        {
            this.view = view;
            // The presenter reacts to every later launch and dirty-object notification from these
            // shared sources, not to one dialog session only.
            CommonData.Instance().LaunchListViewOptions += OnLaunchListViewOptions;
            DirtyObjectsRenderer.dirtyObjectHandler += OnDirtyObject;
            view.ProcessAction +=OnProcessAction;
        }
        #region Event Handlers


        private void OnLaunchListViewOptions(object sender, CustomFieldViewOptionsEventArgs e)
        {
            // A null argument is ignored, leaving the previous field type and items in place.
            if (e == null) 
                return;
            customFieldType = e.OptionCustomFieldType;
            // Items are rebuilt before the dialog opens, so it shows the fields as they are now;
            // the result of ShowListViewOptions decides between saving and discarding.
            Initialize();
            bool accepted = view.ShowListViewOptions();
            IWorkspace currentWorkspace = CommonData.Instance().CurrentWorkspace;
            // If there is no workspace once the dialog closes, neither save nor discard runs.
            if (currentWorkspace == null)
                return;
            if (accepted)
            {
                WSBResponse response = currentWorkspace.SaveCustomFieldPreferences();
                // An error is shown only when the call failed and returned an error code; a
                // failure without a code is silent. The update event below is raised after the
                // save whatever its result.
                if (response.MainResponse == Response.Failure && !String.IsNullOrEmpty(response.ErrorCode))
                    view.ShowErrorMessage(GetErrorMessage(response.ErrorCode));                
                CommonData.Instance().UpdateListViewOptions(this, EventArgs.Empty);
            }
            else
            {
                WSBResponse response = currentWorkspace.DiscardCustomFieldPreferences();
                if (response.MainResponse == Response.Failure && !String.IsNullOrEmpty(response.ErrorCode))
                    view.ShowErrorMessage(GetErrorMessage(response.ErrorCode));
            }
        }

        #endregion
        
        /// <summary>
        /// UnbindAll clears earlier item-to-field bindings so items from a previous launch no
        /// longer map to fields; with no current workspace the view is left unchanged.
        /// </summary>
        private void Initialize()
        {
            UnbindAll();
            IWorkspace currentWorkspace = CommonData.Instance().CurrentWorkspace;
            if (currentWorkspace != null)
            {               
                view.ShowItemsForCustomFields(GetCustomFieldUIObjects(GetActivePublishedCustomFields(currentWorkspace, customFieldType, true)));
            }
        }
        /// <summary>
        /// Builds one UI item per non-null field, in collection order, with children converted
        /// recursively into Children. Each item's PropertyChanged is handled, and the field is
        /// unbound before being bound to the new item, so each field maps to only the latest item.
        /// DisplayOrder is converted to int and Options passed as a CSV string.
        /// </summary>
        protected List<UICustomFieldItem> GetCustomFieldUIObjects(ICollection<ICustomField> customFields)
        {
            List<UICustomFieldItem> customFeildItems = new List<UICustomFieldItem>();           
            foreach (ICustomField customField in customFields)
            {
                if (customField!=null)
                {                    
                    UICustomFieldItem customFieldItem = new UICustomFieldItem(customField.Label, customField.DataType, customField.FieldId,
                            customField.FieldType, Convert.ToInt32(customField.DisplayOrder), customField.IsActive, customField.IsReadOnly, customField.IsRequired,
                                GetOptionsCSVString(customField.Options), customField.IsUserSelected, customField.FieldValue, customField.DefaultValue, customField.IsEditable,
                                    customField.CanApplyPermissions, true, customField.DefaultValueDateType);

                    customFieldItem.PropertyChanged += OnCustomFieldColumnPropertyChanged;
                    if (customField.GetAllChildrens() != null)
                        customFieldItem.Children = GetCustomFieldUIObjects(customField.GetAllChildrens());
                    unbind(customField);
                    bind(customFieldItem, customField);
                    customFeildItems.Add(customFieldItem);                  
                }
            }
            return customFeildItems;

        }
        /// <summary>
        /// Forwards a user's change on an item to its bound field; only "Selected" and
        /// "DisplayOrder" are forwarded, and unbound items or non-field objects are ignored.
        /// </summary>
        private void OnCustomFieldColumnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (isUpdating) return;
            UICustomFieldItem column = sender as UICustomFieldItem;
            if (column == null) return;
            ICustomField customField = GetBusinessObject(column) as ICustomField;
            if (customField == null) return;
            switch (e.PropertyName)
            {
                case "Selected":
                    customField.UpdateCustomFieldUserSelected(column.Selected);
                    break;
                case "DisplayOrder":
                    customField.UpdateCustomFieldDisplayOrder(column.DisplayOrder);
                    break;
            }
        }
        /// <summary>
        /// Each changed object bound to a UICustomFieldItem has that item's order, active and
        /// selected state refreshed from the field. The view is refreshed once at the end, and only
        /// if at least one item matched. A null or empty list returns before isUpdating is set.
        /// </summary>
        protected virtual void OnDirtyObject(ICollection<IBusinessObject> bizObjectList)
        {

            if (bizObjectList == null || bizObjectList.Count < 1) return;
            isUpdating = true;
            bool viewNeedsRefresh = false;
            foreach (IBusinessObject businessObject in bizObjectList)
            {
                if (businessObject != null)
                {
                    IUIObject uiObject = findUIObject(businessObject);

                    if (uiObject != null)
                    {
                        if (uiObject is UICustomFieldItem)
                        {
                            UpdateCustomFieldUIObject(uiObject as UICustomFieldItem);
                            viewNeedsRefresh = true;
                        }
                    }
                }
            }
            if (viewNeedsRefresh)
                view.RefreshData();
            isUpdating = false;
        }        

        private void UpdateCustomFieldUIObject(UICustomFieldItem customField)
        {
            if (customField == null) return;
            ICustomField customFieldBusinessObject = GetBusinessObject(customField) as ICustomField;
            if (customFieldBusinessObject != null)
            {
                customField.DisplayOrder = Convert.ToInt32(customFieldBusinessObject.DisplayOrder);
                customField.Active = customFieldBusinessObject.IsActive;
                customField.Selected = customFieldBusinessObject.IsUserSelected;
            }
        }
        /// <summary>
        /// SelectAll and UnSelectAll set the user-selected flag on every active published field of
        /// the current type, children included; any other action does nothing.
        /// </summary>
        private void OnProcessAction(object sender, EventArgs e)
        {            
            IWorkspace currentWorkspace = CommonData.Instance().CurrentWorkspace;
            if (currentWorkspace == null) 
                return;

            switch (view.CurrentAction)
            {
                case ListViewOptionsAction.SelectAll:
                    this.CustomFieldBulkSelectionUpdate(GetActivePublishedCustomFields(currentWorkspace, customFieldType, true), true);
                    break;
                case ListViewOptionsAction.UnSelectAll:
                    this.CustomFieldBulkSelectionUpdate(GetActivePublishedCustomFields(currentWorkspace, customFieldType, true), false);
                    break;

            }
        }
        /// <summary>
        /// Returns false only for a null or empty top-level collection; otherwise it returns true
        /// and ignores the results of the recursive calls. For example, a field with two children
        /// gets three UpdateCustomFieldUserSelected calls with the same flag.
        /// </summary>
        protected bool CustomFieldBulkSelectionUpdate(ICollection<ICustomField> customFields,bool select)
        {
            if ( customFields == null || customFields.Count < 1) return false;             

            foreach (ICustomField customField in customFields)
            {
                if (customField != null)
                {                
                    customField.UpdateCustomFieldUserSelected(select);
                    if (customField.GetAllChildrens() != null)
                        this.CustomFieldBulkSelectionUpdate(customField.GetAllChildrens(), select);
                }
            }
            
            return true;
        }
        public CustomFieldType GetCustomFieldType()
        {
            return customFieldType;
        }
    }

}
