namespace Lanvivio.Client.WSBClientV2.Common
{
    /// <summary>
    /// Shared action list for the permission option dialog; Load and Reset are not user clicks but
    /// steps that fill or clear the Add New Option state.
    /// </summary>
    public enum PermissionOptionAction
    {
        Add, //This action - user clicks Add on the single option
        AddAll, //This action - user clicks Add on the Add All button
        Remove,//This action  - user clicks Remove on the single option
        RemoveAll,//This action - user clicks Remove on the Remove All button
        Apply,//This action - to tell that the new option is being applied i.e the okay button is pressed
        Cancel,//This action - to tell that the new option is being dismissed i.e the cancel button is pressed
        Load,
        Reset//This is to reset the properties of the Add New Option.
    }

    /// <summary>
    /// Same clicks as PermissionOptionAction, except FilterChanged replaces Load and Reset, so
    /// values of the two enums do not line up by position.
    /// </summary>
    public enum PermissionAction
    {
        Add, //This action - user clicks Add on the single option
        AddAll, //This action - user clicks Add on the Add All button
        Remove,//This action  - user clicks Remove on the single option
        RemoveAll,//This action - user clicks Remove on the Remove All button
        Apply,//This action - to tell that the new option is being applied i.e the okay button is pressed
        Cancel,//This action - to tell that the new option is being dismissed i.e the cancel button is pressed
        FilterChanged,//This action - to tell that the add Group filter has been changed.
        None
    }
}
