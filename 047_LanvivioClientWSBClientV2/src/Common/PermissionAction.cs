/*
 * Action codes for permission dialogs. Both enums share values 0 to 5, then differ: FilterChanged
 * versus Load at 6, plus Reset at 7.
 */
namespace Lanvivio.Client.WSBClientV2.Common
{
    public enum PermissionAction
    {
        Add = 0,
        AddAll = 1,
        Remove = 2,
        RemoveAll = 3,
        Apply = 4,
        Cancel = 5,
        FilterChanged = 6
    }

    public enum PermissionOptionAction
    {
        Add = 0,
        AddAll = 1,
        Remove = 2,
        RemoveAll = 3,        
        Apply = 4,
        Cancel = 5,
        Load = 6,
        Reset =7,
    }
}
