namespace Lanvivio.Client.DALVIRIADataUtility
{
    /// <summary>
    /// Pages of the cleanup utility, in the order the presenter moves through them.
    /// </summary>
    public enum CleanupStage
    {
        UnrecovarbleError,
        Warning,
        Loading,
        CleanupInfo,
        CleanupInProgress,
        CleanupComplete,
        CleanupError
    }
}
