/*
 * Declares the local file system pane, which tells its presenter when editing starts and ends,
 * when it gains focus and when a file is selected.
 */
namespace Lanvivio.Client.WSBClientV2.LocalFileSystem
{
    using System;
    using BaseUI;
    using ClientCommon;

    public interface ILocalFileSystemView : IView
    {
        LocalFileSystemPresenter Presenter { get; }

        event EventHandler<EventArgs> BeginEdit;

        event EventHandler<EventArgs> EndEdit;

        event EventHandler<EventArgs> ViewFocused;

        event EventHandler<FileSysSelectedArgs> FileSelected;
    }
}
