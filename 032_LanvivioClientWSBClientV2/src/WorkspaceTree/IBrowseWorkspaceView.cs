/*
 * Tree-based workspace views: a browse dialog, the main workspace tree, an upload comparison tree,
 * and an import-metadata dialog. The three trees share one node contract. createUIObject hands out
 * a UITreeNodeItem, which is then passed to Display, ExpandTreeNode, ReDrawItem, RepaintItem,
 * TreeFocusChanged or ChangeTreeFocus. RefreshDirtyItems takes a collection of such nodes. Each
 * tree raises TreeExpanded, FocusChanged and TreeDragDrop back to the caller.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Client.BaseUI;
using System.Windows.Forms;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Common;
using Lanvivio.Client.ClientCommon;


namespace Lanvivio.Client.WSBClientV2.WorkspaceTree
{
    /// <summary>
    /// Browse variant of the tree. It is shown with ShowBrowser on a parent object and hidden with
    /// HideView, and AllowExchangeSelection decides whether exchanges can be picked.
    /// </summary>
    public interface IBrowseWorkspaceView : IView
    {
        BrowseWorkspacePresenter Presenter { get; }

        bool MarkDeleted { set; }

        bool AllowCopy { get; set; }
        bool AllowPaste { get; set; }
        bool KeyDownCheck { set; get; }
        bool DropAllowed { set; }

        /// <summary>
        /// ProcessAction here carries ActionEventArgs, so the requested action travels with the
        /// event rather than through a CurrentAction property.
        /// </summary>
        event EventHandler<ActionEventArgs> ProcessAction;
        event EventHandler<FocusEventArgs> FocusChanged;

        UITreeNodeItem createUIObject();

        void Display(UITreeNodeItem item);
        void ExpandTreeNode(UITreeNodeItem _item);

        bool ReDrawItem(UITreeNodeItem oldItem, UITreeNodeItem newItem);

        event EventHandler<TreeExpandedEventArgs> TreeExpanded;

        void SetAvailableActions(ICollection<AvailableActions> availableActions);

        void ShowBubble(string message, string title);

        void HideBubble();

        void TreeFocusChanged(UITreeNodeItem _item);

        void ClearAllNodes();

        event EventHandler<TreeDragDropEventArgs> TreeDragDrop;

        void Rename();

        bool RepaintItem(UITreeNodeItem oldItem);

        void ShowContextMenuItem(Lanvivio.Common.AvailableActions action, bool value);

        void RefreshDirtyItems(ICollection<UITreeNodeItem> dirtyUIObjects);

        void GetEditorText();
        void PasteEditorText();

        UITreeNodeItem ChangeTreeFocus(UITreeNodeItem _item);

        bool ShowBrowser(object parent);

        void HideView();

        bool AllowExchangeSelection { set; }

    }

 

    /// <summary>
    /// Main workspace tree with its own presenter type. It has every member of the browse view
    /// except ShowBrowser, HideView and AllowExchangeSelection. It adds DocReportPath, CtrlVisible,
    /// and error and confirmation prompts.
    /// </summary>
    public  interface IWorkspaceTreeView : IView
    {

        WorkspaceTreeViewPresenter  Presenter { get; }

        bool MarkDeleted { set; }

        bool AllowCopy { get; set; }
        bool AllowPaste { get; set; }
        bool KeyDownCheck { set; get; }
        bool DropAllowed { set; }
        event EventHandler<ActionEventArgs> ProcessAction;
        event EventHandler<FocusEventArgs> FocusChanged;

        String DocReportPath { get; }

        UITreeNodeItem createUIObject();

        void Display(UITreeNodeItem item);
        void ExpandTreeNode(UITreeNodeItem _item);

        bool ReDrawItem(UITreeNodeItem oldItem, UITreeNodeItem newItem);

        event EventHandler<TreeExpandedEventArgs> TreeExpanded;

        void SetAvailableActions(ICollection<AvailableActions> availableActions);

        void ShowBubble(string message,string title);

        void HideBubble();

        void TreeFocusChanged(UITreeNodeItem _item);

        void ClearAllNodes();

        event EventHandler<TreeDragDropEventArgs> TreeDragDrop;

        void Rename();

        bool RepaintItem(UITreeNodeItem oldItem);

        void ShowContextMenuItem(Lanvivio.Common.AvailableActions action, bool value);

        void RefreshDirtyItems(ICollection<UITreeNodeItem> dirtyUIObjects);

        void GetEditorText();
        void PasteEditorText();

        UITreeNodeItem ChangeTreeFocus(UITreeNodeItem _item);

        bool CtrlVisible { get; }

        void ShowErrorMessage(string title, string errorMessage);
        bool ShowConfirmationMessage(string message);
    }


    /// <summary>
    /// Upload comparison tree. Unlike the other two trees it has no ProcessAction, copy, paste,
    /// drop flag, rename, bubble or context-menu members, yet it keeps TreeDragDrop. It exposes the
    /// local folder path and comparison type, and its error method takes an isError flag.
    /// </summary>
    public interface IUploadComparisonView : IView
    {
        UploadComparisonViewPresenter Presenter { get; }

        bool MarkDeleted { set; }

        event EventHandler<FocusEventArgs> FocusChanged;

        String LocalFolderPath { get;}

        UploadComparisonType ComparisonType { get; }

        UITreeNodeItem createUIObject();

        void Display(UITreeNodeItem item);
        void ExpandTreeNode(UITreeNodeItem _item);

        bool ReDrawItem(UITreeNodeItem oldItem, UITreeNodeItem newItem);

        event EventHandler<TreeExpandedEventArgs> TreeExpanded;

        void TreeFocusChanged(UITreeNodeItem _item);

        void ClearAllNodes();

        event EventHandler<TreeDragDropEventArgs> TreeDragDrop;

        bool RepaintItem(UITreeNodeItem oldItem);

        void RefreshDirtyItems(ICollection<UITreeNodeItem> dirtyUIObjects);

        UITreeNodeItem ChangeTreeFocus(UITreeNodeItem _item);

        bool ShowBrowser(object parent);

        void HideView();

        void ShowErrorMessage(string errorMessage, bool isError);
    }

    /// <summary>
    /// Import-metadata dialog that also reports progress. The selected file is read through
    /// SelectedFile. ProcessAction carries no data, so the step is read from CurrentAction, which
    /// also has a setter. The caller sets the error message, error report path, error visibility
    /// and finish button state.
    /// </summary>
    public interface IImportContentMetadataView : IView, IProgressNotificationView
    {

        ImportContentMetadatAction CurrentAction { get; set; }

        Control ParentForm { get; }

        String ErrorMessage { set;}

        event EventHandler<EventArgs> ProcessAction;

        ImportContentMetadataPresenter Presenter { get; }

        void HideView();

        bool ShowImportContentMetadataView();

        Boolean EnableFinishButton { set;}

        String ErrorReportPath { set;}

        Boolean ShowError { set;}

        String SelectedFile { get; }

        Boolean ShowCompletionMessage();
    }

    /// <summary>
    /// None is declared last with the value 3, so a default ImportContentMetadatAction is
    /// SelectFile, which is 0.
    /// </summary>
    public enum ImportContentMetadatAction
    {
        SelectFile,
        ApplyChanges,
        Cancel,
        None
    }
}
