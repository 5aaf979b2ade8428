/*
 * Declares the local file system view, which exposes its presenter and raises events for edit
 * start, edit end, focus and file selection.
 */
using System;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;

namespace Lanvivio.Client.WSBClientV2.LocalFileSystem
{
    public interface ILocalFileSystemView : IView
    {
        LocalFileSystemPresenter Presenter { get; }
        event EventHandler<EventArgs> BeginEdit;
        event EventHandler<EventArgs> EndEdit;
        event EventHandler<EventArgs> ViewFocused;
        event EventHandler<FileSysSelectedArgs> FileSelected;      
    }
}
