/*
 * Declares the view contract for applying custom fields to items. Several properties are
 * write-only setters for mode, context, exchange, folder and content display. CurrentItems and
 * DonotShow can be read back, and SelectionChange reports selection changes to the caller.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;

namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    public interface IApplyCustomFieldsView : IView
    {
        void SetWindowText(ApplyCustomFieldsMode applyMode);
        bool ShowApplyCustomFieldsView();
        void ShowItemsForCustomFields(ICollection<UICustomFieldItem> columnsList);
        bool ShowErrorMessage(string message, bool confirm);
        void RefreshData();
        /// <summary>
        /// Unlike HideDonotShowItem, this flag is readable as well as writable.
        /// </summary>
        bool DonotShow { get; set; }
        bool HideDonotShowItem { set; }
        void RefreshMasterRow(UICustomFieldItem masterItem);
        WorkspaceTree.UIContentList FlatContentUIList { set; }
        bool ShowContentList { set; }
        ICollection<IUIObject> CurrentItems { get; }
        event EventHandler<EventArgs> SelectionChange;
        CustomFieldType ContextCustomFieldType { set; }
        string ExchangeName { set; }
        string FolderPath { set; }
    }
}
