/*
 * Declares the offline mode view, which holds a settable presenter and displays offline mode text.
 */
using Lanvivio.Client.BaseUI;

namespace Lanvivio.Client.WSBClientV2.OfflineMode
{
    public interface IOfflineModeView : IView
    {
        OfflineModeViewPresenter Presenter { get; set;}
        void SetOfflineModeText(string message);  
    }
}
