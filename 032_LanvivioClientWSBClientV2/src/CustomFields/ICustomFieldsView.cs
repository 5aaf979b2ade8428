/*
 * Declares the main custom fields view contract and two enums. CustomFieldPropertiesMode lists the
 * property, permission, toggle, removal and import operations, and CustomFieldProcessAction is a
 * two-way Apply or Cancel choice. The view raises events for new fields, property edits, saves,
 * view type changes and parent field or value changes. It also exposes selection, focus and parent
 * context for the caller to read.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Client.BaseUI;
using System.Windows.Forms;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;


namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    /// <summary>
    /// Values are explicit and run from 0 to 12 without gaps, with the On and Off settings in
    /// adjacent pairs; adding a member at the end keeps the existing numbers unchanged.
    /// </summary>
    public enum CustomFieldPropertiesMode
    {
        Properties = 0,
        Permissions = 1,
        EditValues = 2,
        BulkPermissions = 3,
        SetEnableOn = 4,
        SetEnableOff = 5,
        SetReadOnlyOn = 6,
        SetReadOnlyOff = 7,
        SetRequiredOn = 8,
        SetRequiredOff = 9,
        RemoveCustomField = 10,
        BulkRemoveCustomField = 11,
        ImportCustomFields = 12
    }

    public enum CustomFieldProcessAction
    {
        Apply,
        Cancel
    }

    public interface ICustomFieldsView : IView, IProgressNotificationView
    {        
        bool ShowCustomFieldsView();
        void ShowItemsForCustomFields(ICollection<UICustomFieldItem> columnsList);
        void ShowErrorMessage(string message);

        void RefreshData();
        event EventHandler<EventArgs> NewCustomField;
        event EventHandler<ChangePropertiesArgs> EditCustomFieldProperties;
        event EventHandler<SaveChangesArgs> SaveChanges;
        event EventHandler<EventArgs> CustomFieldViewTypeChanged;

        CustomFieldType CurrentCustomFieldView { get; }
        /// <summary>
        /// Nullable, so code reading it must handle a null status as well as a set one.
        /// </summary>
        CustomFieldStatus? CollectionStatus { get; set; }
        bool DisableCollectionStatusEdit { set; }

        void SetAvailableActions(ICollection<AvailableActions> availableActions, bool focusedItemActions);

        UICustomFieldItem[] SelectedCustomFields { get; }
        UICustomFieldItem CurrentParentCustomField { get; }
        string CurrentParentCustomFieldValue { get; }
        event EventHandler<EventArgs> RefreshFocusedItemActions;
        UICustomFieldItem FocusedCustomField { get; }
        event EventHandler<EventArgs> CurrentParentCustomFieldChanged;
        event EventHandler<EventArgs> CurrentParentCustomFieldValueChanged;
        bool ShowListValueTypeSelectons { set; }

        bool IsChildCustomFieldContext { set; }
        bool EnableSave { set; }

        void ShowFinishImportPopup(bool hasError);
        string ImportErrorFilePath { set; }
    }
}
