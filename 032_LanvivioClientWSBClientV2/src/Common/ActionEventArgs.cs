namespace Lanvivio.Client.WSBClientV2.Common
{
    using Lanvivio.Client.WSBClientV2.WorkspaceTree;
    using Lanvivio.Common;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using FileSystemInfo = Lanvivio.Common.Utilities.LongPaths.FileSystemInfo;

    /// <summary>
    /// Carries a user action from a tree or list view to its presenter: the command, the rows or
    /// node it applies to and the values that go with it. RenameAllowed is written back by the
    /// presenter for the view to read.
    /// </summary>
    public class ActionEventArgs : EventArgs
    {
        private Action command;
        private ICollection<UIContentItem> data;
        private UITreeNodeItem item;
        private UIContentItem contentItem;
        private DropRequest dropRequest;
        private string newName;
        private ICollection<FileSystemInfo> fileSystemContent;
        private IDataObject dragContent;
        private bool renameAllowed;
        private DateTime? effectiveDate;
        private PubsDeclaration pubsDeclaration;
        private bool isWorkspaceMove;

        public ActionEventArgs()
        {
        }

        public Action Command
        {
            get { return this.command; }
            set { this.command = value; }
        }

        /// <summary>
        /// Selected rows of a list view.
        /// </summary>
        public ICollection<UIContentItem> Data
        {
            get { return this.data; }
            set { this.data = value; }
        }

        /// <summary>
        /// Tree node the action applies to.
        /// </summary>
        public UITreeNodeItem Item
        {
            get { return this.item; }
            set { this.item = value; }
        }

        /// <summary>
        /// List row the action applies to, e.g. the renamed row or the drop target.
        /// </summary>
        public UIContentItem ContentItem
        {
            get { return this.contentItem; }
            set { this.contentItem = value; }
        }

        public DropRequest DropRequest
        {
            get { return this.dropRequest; }
            set { this.dropRequest = value; }
        }

        public string NewName
        {
            get { return this.newName; }
            set { this.newName = value; }
        }

        /// <summary>
        /// Files and folders dropped from the local file system.
        /// </summary>
        public ICollection<FileSystemInfo> FileSystemContent
        {
            get { return this.fileSystemContent; }
            set { this.fileSystemContent = value; }
        }

        /// <summary>
        /// Data of a drag that comes from outside the client.
        /// </summary>
        public IDataObject DragContent
        {
            get { return this.dragContent; }
            set { this.dragContent = value; }
        }

        public bool RenameAllowed
        {
            get { return this.renameAllowed; }
            set { this.renameAllowed = value; }
        }

        public DateTime? EffectiveDate
        {
            get { return this.effectiveDate; }
            set { this.effectiveDate = value; }
        }

        public PubsDeclaration PubsDeclaration
        {
            get { return this.pubsDeclaration; }
            set { this.pubsDeclaration = value; }
        }

        /// <summary>
        /// True when rows are dropped on the exchange itself rather than on a folder.
        /// </summary>
        public bool IsWorkspaceMove
        {
            get { return this.isWorkspaceMove; }
            set { this.isWorkspaceMove = value; }
        }
    }
}
