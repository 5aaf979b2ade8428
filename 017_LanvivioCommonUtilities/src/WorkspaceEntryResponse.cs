namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Server answer on workspace entry. ACCEPT_SPLASH is zero, so an unset value reads as a splash
    /// acceptance.
    /// </summary>
    public enum WorkspaceEntryResponse
    {
        ACCEPT_SPLASH = 0,
        ALLOW = 1,
        BLOCK = 2,
        SECURITY_QUESTION = 3,
        ONE_TIME_PASSWORD = 4,
        OFFLINE = 5,
        OTP_DELIVERY_OPTION = 6
    }
}
