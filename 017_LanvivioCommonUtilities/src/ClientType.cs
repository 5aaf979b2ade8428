namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Kind of client a sync job or session comes from.
    /// </summary>
    public enum ClientType
    {
        Lanvivio_Client,
        SYNC,
        DESKTOP,
        Rmi,
        StandAlone,
        Drop,
        DirectToS3,
        IL_Personal
    }
}
