/*
 * Declares the offline mode view, whose text OfflineModeViewPresenter sets through
 * SetOfflineModeText.
 */
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;

namespace Lanvivio.Client.WSBClientV2.OfflineMode
{
    public interface IOfflineModeView : IView
    {
        OfflineModeViewPresenter Presenter { get; set; }

        void SetOfflineModeText(string message);       
    }
}
