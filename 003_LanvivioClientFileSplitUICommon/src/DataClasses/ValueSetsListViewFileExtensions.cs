/*
 * Declares action codes 0 to 6 for the value sets list, and a two-value permission type where
 * Control is 0 and ReadOnly is 1.
 */
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.FileSplit.UI.Common.DataClasses
{
    public enum ValueSetsListViewAction
    {
        New = 0,
        Delete,
        Rename,
        Update,
        SelecetionChange,
        Load,
        ValidateName
    }

    public enum PermissionType
    {
        Control = 0,
        ReadOnly
    }

}
