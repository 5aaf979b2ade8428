/*
 * Declares the view contract for creating a new item. The view returns the user's input, shows
 * bubble messages and raises ProcessAction for actions.
 */
using System;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;

namespace Lanvivio.Client.WSBClientV2.Common.NewItem
{
    public interface ICreateItemView : IView
    {
        InputDetails GetUserInput(bool showIndex, NewItemType newItemType, bool indexed);
        void ShowBubble(string message, string title);
        event EventHandler<ActionEventArgs> ProcessAction;
        bool KeyDownCheck { set; get; }
    }
}
