namespace Lanvivio.Client.GARRORIX.AdminSettings.Platform
{
    /// <summary>
    /// Identifiers for the nine config option categories; numbering starts at 1, so ArchiveOptions
    /// is 1 and RoleExclusion is 9.
    /// </summary>
    public enum ConfigOptions
    {
        ArchiveOptions = 1,
        DomainExclusion,
        EMailNotification,
        ExecutionOptions,
        InputXMLOptions,
        NotificationEMailList,
        OutputXMLOptions,
        ProcessingOptions,
        RoleExclusion
    }
}
