/*
 * Declares the menu a MenuViewPresenter controls. Clicks come out through CommandItemClick, and
 * items are enabled or shown by their CommandTypes id.
 */
using System;
using DevExpress.XtraBars;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Menu;

namespace Lanvivio.Client.WSBClientV2.Menu
{
    public interface IMenuView : IView
    {
        bool MarkDeleted { set; }

        bool FreezeStatus { get; set; }

        event EventHandler<CommandItemClickEventArgs> CommandItemClick;

        MenuViewPresenter Presenter { get; set; }

        void ResetWorkspaceMenuitems();

        void EnableMenuItem(CommandTypes menuID, bool value);

        /// <summary>
        /// Showing is separate from enabling, so an item can stay visible but disabled.
        /// </summary>
        void ShowMenuItem(CommandTypes menuID, bool value);

        void ToggleActionMenu(bool showParticipant);        
    }
}
