/*
 * Declares the freeze status bar view: it exposes its presenter, sets bar text with a link,
 * highlights the bar and raises UnFreeze.
 */
using System;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;

namespace Lanvivio.Client.WSBClientV2.FreezeStatus
{
    public interface IFreezeStatusView : IView
    {
        FreezeStatusViewPresenter Presenter { get; }
        void SetFreezeStatusBarText(string message, string link);
        void HighlightFreezeStatusBar();
        event EventHandler<StatusEventArgs> UnFreeze;        
    }
}
