/*
 * Declares the freeze status bar: the presenter sets its message and link text and can highlight
 * it, and the view raises UnFreeze requests.
 */
namespace Lanvivio.Client.WSBClientV2.FreezeStatus
{
    using System;
    using System.Windows.Forms;
    using BaseUI;
    using ClientCommon;

    public interface IFreezeStatusView : IView
    {
        FreezeStatusViewPresenter Presenter { get; }

        event EventHandler<StatusEventArgs> UnFreeze;

        void SetFreezeStatusBarText(string message, string link);

        void HighlightFreezeStatusBar();
    }
}
