using Lanvivio.Client.BaseUI;

namespace Lanvivio.Client.FileSplit.UI.Interface
{
    /// <summary>
    /// The local settings dialog, which shows the progress of the actions started from it.
    /// </summary>
    public interface ILocalSettingsView : IProgressNotificationView
    {
    }
}
