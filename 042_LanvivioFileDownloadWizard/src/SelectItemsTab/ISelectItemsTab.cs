/*
 * Describes the tab where workspaces are browsed in a tree and items are moved into a queue. The
 * tab raises expand, add, remove, remove-all, open, loaded and show-all events. It is handed
 * workspaces, child nodes, the target list, a total size and dirty-state updates.
 */
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.FileDownloadWizard.Common;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Lanvivio.FileDownloadWizard.SelectItemsTab
{
  internal interface ISelectItemsTab : IWizView
  {
    /// <summary>
    /// TreeViewCancelEventArgs lets a handler cancel the expansion.
    /// </summary>
    event EventHandler<TreeViewCancelEventArgs> ExpandWorkspace;

    event EventHandler<SelectObjectArg> AddItemToDest;

    event EventHandler<SelectObjectArg> RemItemFromDest;

    event EventHandler<SelectObjectArg> RemAllFromDest;

    event EventHandler<EventArgs> TabLoaded;

    event EventHandler<EventArgs> ShowAllWorkspaces;

    event EventHandler<SelectObjectArg> OpenDocument;

    IWorkspace[] DataSource { set; }

    void SetNodeChildren(TreeNode node, IBusinessObject[] children);

    bool IsItemsInQueue { get; }

    bool IsPrintWizard { get; set; }

    void SetTargetList(IList<IBulkJobEntry> list);

    void TotalDownloadSize(long size);

    void UpdateTreeStatus(IDownloadQueueDirtyObject[] list);

    ItemState GetSelectedWorkspaceItem(IWorkspace workspace);

    void ShowShowAll(bool visible);

    bool ShowSuspiciousWarningMessage();
  }
}
