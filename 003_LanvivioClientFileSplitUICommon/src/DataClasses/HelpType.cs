/*
 * Lists four help topics, with ExampleFolder as 0.
 */
namespace Lanvivio.Client.FileSplit.UI.Common.DataClasses
{
    public enum HelpType
    {
        ExampleFolder,
        NamingConnventions,
        SplittingHelp,
        SettingsHelp
    }
}
