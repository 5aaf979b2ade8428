using System;
using System.Collections.Generic;
using Lanvivio.Client.BaseUI;
using DevExpress.Data;
using Lanvivio.Client.WSBClientV2.Common;
using System.Windows;
using Lanvivio.Client.WSBClientV2.WorkspaceContent;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Lanvivio.Common;


namespace Lanvivio.Client.WSBClientV2.WorkspaceTree
{
    /// <summary>
    /// Explicit values fix each action to a stable number, so reordering members does not change
    /// what stored or compared values mean.
    /// </summary>
    public enum ImportContentMetadatAction
    {
        SelectFile = 0,
        ApplyChanges = 1,
        Cancel = 2,
        /// <summary>
        /// None is the last value, not zero, so a default-initialized field holds SelectFile.
        /// </summary>
        None = 3,
    }

    /// <summary>
    /// Contract the presenter drives; the view reports user input only through the events declared
    /// here.
    /// </summary>
    public interface IWorkspaceTreeView : IView
    {

        WorkspaceTreeViewPresenter Presenter
        {
            get;
        }

        bool MarkDeleted
        {
            get;
            set;
        }

        bool AllowCopy
        {
            get;
            set;
        }

        bool AllowPaste
        {
            get;
            set;
        }

        /// <summary>
        /// A screened proxy for key done events
        /// </summary>
        bool KeyDownCheck
        {
            get;
            set;
        }

        /// <summary>
        /// Change cursor to reflect whether drop is allowed
        /// </summary>
        bool DropAllowed
        {
            // Write-only: the presenter pushes the drop decision during a drag and never reads it
            // back.
            set;
        }

        string DocReportPath
        {
            get;
        }


        event EventHandler<ActionEventArgs> ProcessAction;
        event EventHandler<FocusEventArgs> FocusChanged;
        UITreeNodeItem createUIObject();
        void Display(UITreeNodeItem item);
        void ExpandTreeNode(UITreeNodeItem _item);
        /// <summary>
        /// Returns whether the redraw took place, so callers can react when the old item was not
        /// drawn.
        /// </summary>
        bool ReDrawItem(UITreeNodeItem oldItem, UITreeNodeItem newItem);
        event EventHandler<TreeExpandedEventArgs> TreeExpanded;
        void SetAvailableActions(ICollection<AvailableActions> availableActions);
        void ShowBubble(string message, string title);
        void HideBubble();
        void TreeFocusChanged(UITreeNodeItem _item); // focus moved to a new node, so show details

        void ClearAllNodes();
        event EventHandler<TreeDragDropEventArgs> TreeDragDrop;
        void Rename();
        bool RepaintItem(UITreeNodeItem oldItem);
        void ShowContextMenuItem(AvailableActions action, bool value);
        void RefreshDirtyItems(ICollection<UITreeNodeItem> dirtyUIObjects);

        void GetEditorText();
        void PasteEditorText();
        /// <summary>
        /// Returns a node item rather than void, so the caller gets back the item that ends up
        /// focused.
        /// </summary>
        UITreeNodeItem ChangeTreeFocus(UITreeNodeItem _item);

        bool CtrlVisible
        {
            get;
        }

        void ShowErrorMessage(string title, string errorMessage);

        /// <summary>
        /// Show a confirmation message where both 'Yes' and 'No' (and CLOSE ICON) must return a value.
        /// </summary>
        /// <param name="message">The message to display</param>
        /// <returns>true (Yes) | false (No or close)</returns>
        bool ShowConfirmationMessage(string message);


    }
}
