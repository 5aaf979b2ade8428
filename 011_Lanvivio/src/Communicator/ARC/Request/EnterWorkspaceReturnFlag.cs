/*
 * Options for whether an enter-workspace result is returned: never, always, or when required.
 */
namespace Lanvivio.Communicator.ARC.Request
{
    public enum EnterWorkspaceReturnFlag
    {
        Never,
        Always,
        Only_When_Required
    }
}
