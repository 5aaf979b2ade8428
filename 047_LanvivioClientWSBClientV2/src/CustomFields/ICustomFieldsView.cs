/*
 * Declares the custom fields list view, which adds progress notification to IView. The presenter
 * feeds it items and available actions, and reads back the selection, the focused field and the
 * current parent field with its value. It reacts to events for new fields, property edits, saves,
 * switching field type and parent changes. It can also report the end of an import along with an
 * error file path.
 */
namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using BaseUI;
    using ClientCommon;
    using Common;
    using DevExpress.XtraGrid.Columns;
    using Lanvivio.Common.CustomFieldsBusinessObject;
    using Lanvivio.Common;

    public interface ICustomFieldsView : IProgressNotificationView
    {
        /// <summary>
        /// This is nullable, so null is a state distinct from every CustomFieldStatus value.
        /// </summary>
        CustomFieldStatus? CollectionStatus { get; set; }

        bool DisableCollectionStatusEdit { set; }

        bool ShowCustomFieldsView();

        void ShowItemsForCustomFields(ICollection<UICustomFieldItem> columnsList);

        /// <summary>
        /// This method is used to show error messages on the screen
        /// </summary>
        /// <param name="message">message to be displayed</param>
        void ShowErrorMessage(string message);

        void RefreshData();

        event EventHandler<EventArgs> NewCustomField;

        event EventHandler<ChangePropertiesArgs> EditCustomFieldProperties;

        event EventHandler<SaveChangesArgs> SaveChanges;
        
        event EventHandler<EventArgs> CustomFieldViewTypeChanged;

        Lanvivio.Common.CustomFieldType CurrentCustomFieldView { get; }

        /// <summary>
        /// Called with one of two action lists, which the focusedItemActions flag tells apart.
        /// </summary>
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
