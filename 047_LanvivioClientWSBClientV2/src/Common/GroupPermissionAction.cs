/*
 * Names the three group permission actions: group change, apply and cancel.
 */
namespace Lanvivio.Client.WSBClientV2.Common
{
    public enum GroupPermissionAction
    {
        GroupChange = 0,
        Apply = 1,
        Cancel = 2
    }
}
