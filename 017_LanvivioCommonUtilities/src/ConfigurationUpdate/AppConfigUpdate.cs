namespace Lanvivio.Common.Utilities.ConfigurationUpdate
{
    /// <summary>
    /// The updater's config file editor, under the name the client code uses: setAppConfigFile
    /// picks the file, SetValue and GetAllAppSettings reload and rewrite it on every call.
    /// </summary>
    public class AppConfigUpdate : Lanvivio.AutoUpdate.AutoUpdater.AppConfigUpdate
    {
    }
}
