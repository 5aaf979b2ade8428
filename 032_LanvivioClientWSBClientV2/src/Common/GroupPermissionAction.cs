namespace Lanvivio.Client.WSBClientV2.Common
{
    /// <summary>
    /// The user interaction taken on the group permissions view.
    /// </summary>
    public enum GroupPermissionAction
    {
        /// <summary>
        /// User clicks Group Dropdown list
        /// </summary>
        GroupChange,

        /// <summary>
        /// User clicks Apply button
        /// </summary>
        Apply,

        /// <summary>
        /// User clicks Cancel button
        /// </summary>
        Cancel
    }
}
