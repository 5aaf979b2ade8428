/*
 * Abstract base for workspace tree nodes that holds the values the tree shows, while subclasses
 * supply the Parent link. ProcessDirtyObjects in the import presenter refreshes DisplayName, Name,
 * Type, HasChildern and DisplayStatus from changed folders and workspaces.
 */
namespace Lanvivio.Client.WSBClientV2.WorkspaceTree
{
    using Lanvivio.Client.BaseUI;
    using Lanvivio.Common;
    using System;

    public abstract class UITreeNodeItem : IUIObject
    {
        private string diasplayName;
        /// <summary>
        /// Kept apart from status: setting one never changes the other, and ProcessDirtyObjects
        /// writes only DisplayStatus.
        /// </summary>
        private ChangeStatus displayStatus;
        private bool hasChildern;
        private string name;
        private ChangeStatus status;
        private string type;

        protected UITreeNodeItem()
        {
        }

        public abstract UITreeNodeItem Parent { get; set; }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public ChangeStatus Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }

        /// <summary>
        /// A stored flag, not worked out from any child list. Folder items take it from their
        /// container-children flags, and workspace items always get true.
        /// </summary>
        public bool HasChildern
        {
            get
            {
                return this.hasChildern;
            }
            set
            {
                this.hasChildern = value;
            }
        }

        public string Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return this.diasplayName;
            }
            set
            {
                this.diasplayName = value;
            }
        }

        public ChangeStatus DisplayStatus
        {
            get
            {
                return this.displayStatus;
            }
            set
            {
                this.displayStatus = value;
            }
        }
    }
}
