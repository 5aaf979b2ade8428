namespace Lanvivio.Client.WSBClientV2.Common.NewItem
{
    using System;
    using BaseUI;
    using ClientCommon;

    /// <summary>
    /// KeyDownCheck has a setter as well as a getter, so the caller can reset it, not only read it.
    /// </summary>
    public interface ICreateItemView : IView
    {
        /// <summary>
        /// True if the text box is changed by any key press
        /// </summary>
        bool KeyDownCheck { get; set; }

        event EventHandler<ActionEventArgs> ProcessAction;

        /// <summary>
        /// Both index flags are passed separately to the dialog.
        /// </summary>
        InputDetails GetUserInput(bool showIndex, NewItemType newItemType, bool indexed);

        void ShowBubble(string message, string title);
    }
}
