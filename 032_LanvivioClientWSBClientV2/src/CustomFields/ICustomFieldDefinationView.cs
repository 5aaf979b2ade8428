/*
 * Declares the view contract for defining a custom field, its permissions and its list values,
 * plus CustomFieldOptionActions, which names option operations. State is pushed into the view
 * through write-only properties, and option edits come back through
 * ProcessCustomFieldOptionAction.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Client.BaseUI;
using System.Collections;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;

namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    public enum CustomFieldOptionActions
    {
        AddOption,
        RemoveOption,
        ImportFromFile,
        RefreshOptions
    }

    public interface ICustomFieldDefinationView : IView
    {
        UICustomFieldItem CurrentCustomField { set; }
        ICollection<UICustomFieldPermission> CustomFieldPermissions { set; }
        ICollection<UICustomFieldListValueItem> CustomFieldValues { set; }
        bool ShowCustomFieldPermissionsView();
        bool ShowErrorMessage(string message, bool confirm);
        void RefreshData();
        bool ShowSaveOptions { set; }
        /// <summary>
        /// Like ShowSaveOptions, IsNewCustomField and InitialView, this flag is write-only, so the
        /// view cannot be asked for it and a caller that needs the value later must keep it itself.
        /// </summary>
        bool ShowPermissionsOnly { set; }
        bool IsNewCustomField { set; }
        InitialViewTypes InitialView { set; }
        event EventHandler<CustomFieldOptionArgs> ProcessCustomFieldOptionAction;  
    }
}
