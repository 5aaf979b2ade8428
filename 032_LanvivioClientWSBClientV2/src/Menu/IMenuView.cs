/*
 * Declares the menu view. Its presenter is settable, it raises CommandItemClick, and items are
 * enabled or shown one at a time by CommandTypes identifier. MarkDeleted is write-only, while
 * FreezeStatus is readable.
 */
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using System;

namespace Lanvivio.Client.WSBClientV2.Menu
{
    public interface IMenuView : IView
    {
        MenuViewPresenter Presenter { get; set; }
        event EventHandler<CommandItemClickEventArgs> CommandItemClick;
        void ResetWorkspaceMenuitems();
        void EnableMenuItem(CommandTypes menuID, bool value);
        void ShowMenuItem(CommandTypes menuID, bool value);
        bool MarkDeleted { set; }
        bool FreezeStatus { get; set; }
        void ToggleActionMenu(bool showParticipant);
    }
}
