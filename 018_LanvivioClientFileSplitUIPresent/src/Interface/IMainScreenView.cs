using Lanvivio.Client.BaseUI;

namespace Lanvivio.Client.FileSplit.UI.Interface
{
    /// <summary>
    /// The file split main screen, which shows the progress of the actions started from it.
    /// </summary>
    public interface IMainScreenView : IProgressNotificationView
    {
    }
}
