/*
 * Declares the view a presenter drives when applying custom fields to content. The presenter
 * pushes data in through set-only properties such as FlatContentUIList, ExchangeName and
 * FolderPath, opens the dialog with ShowApplyCustomFieldsView, and listens for SelectionChange.
 */
namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DevExpress.XtraGrid.Columns;
    using BaseUI;
    using ClientCommon;
    using Common;
    using Lanvivio.Common.CustomFieldsBusinessObject;
    using WorkspaceTree;
    using Lanvivio.Common;

    public interface IApplyCustomFieldsView : IView
    {
        void SetWindowText(ApplyCustomFieldsMode applyMode);

        bool ShowApplyCustomFieldsView();

        void ShowItemsForCustomFields(ICollection<UICustomFieldItem> columnsList);

        /// <summary>
        /// This method is used to show error messages on the screen
        /// </summary>
        /// <param name="message">message to be displayed</param>
        bool ShowErrorMessage(string message, bool confirm);

        void RefreshData();      
        
        bool DonotShow { get; set; }
        /// <summary>
        /// This is set-only, unlike DonotShow above, so a caller can hide that option but cannot
        /// read whether it is hidden.
        /// </summary>
        bool HideDonotShowItem { set; }

        void RefreshMasterRow(UICustomFieldItem masterItem);
                

        UIContentList FlatContentUIList { set; }

        bool ShowContentList { set; }

        /// <summary>
        /// Along with DonotShow, this is the only readable property; the other properties only
        /// receive values.
        /// </summary>
        System.Collections.Generic.ICollection<BaseUI.IUIObject> CurrentItems { get; }

        event EventHandler<EventArgs> SelectionChange;
        Lanvivio.Common.CustomFieldType ContextCustomFieldType { set; }

        string ExchangeName { set; }

        string FolderPath { set; }
    }
}
