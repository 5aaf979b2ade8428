/*
 * Declares the view for a single custom field's definition. The presenter sets the field, its
 * permissions and its list values, and picks the starting view through InitialView and the flags.
 * It opens the view with ShowCustomFieldPermissionsView and hears option edits through
 * ProcessCustomFieldOptionAction. The enums below name the option actions, apply or cancel, and
 * the property modes.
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

    public interface ICustomFieldDefinationView : IView
    {
        UICustomFieldItem CurrentCustomField { set; }

        ICollection<UICustomFieldPermission> CustomFieldPermissions { set; }

        ICollection<UICustomFieldListValueItem> CustomFieldValues { set; }

        bool ShowCustomFieldPermissionsView();

        /// <summary>
        /// This method is used to show error messages on the screen
        /// </summary>
        /// <param name="message">message to be displayed</param>
        bool ShowErrorMessage(string message, bool confirm);

        void RefreshData();

        bool ShowSaveOptions { set; }

        bool ShowPermissionsOnly { set; }

        bool IsNewCustomField { set; }

        InitialViewTypes InitialView { set; }

        event EventHandler<CustomFieldOptionArgs> ProcessCustomFieldOptionAction;
    }

    /// <summary>
    /// There are no explicit values, so AddOption is 0 and the rest count up to RefreshOptions at
    /// 3.
    /// </summary>
    public enum CustomFieldOptionActions
    {
        AddOption,
        RemoveOption,
        ImportFromFile,
        RefreshOptions
    }

    public enum CustomFieldProcessAction
    {
        Apply = 0,
        Cancel = 1
    }

    /// <summary>
    /// Implicitly numbered from Properties at 0 to ImportCustomFields at 12; the On and Off members
    /// come in pairs.
    /// </summary>
    public enum CustomFieldPropertiesMode
    {
        Properties,
        Permissions,
        EditValues,
        BulkPermissions,
        SetEnableOn,
        SetEnableOff,
        SetReadOnlyOn,
        SetReadOnlyOff,
        SetRequiredOn,
        SetRequiredOff,
        RemoveCustomField,
        BulkRemoveCustomField,
        ImportCustomFields
    }
}
