/*
 * Holds one permission row whose six PermissionApplied values a grid can edit and observe. Each
 * permission setter raises PropertyChanged with its own name, and only when the value really
 * changes. Title is the only other value that can be set after construction; the child flag,
 * status and type are fixed. Children load lazily: reading Children while it is null raises
 * GetFolderChildren, and the handler is expected to assign Children.
 */
namespace Lanvivio.Client.WSBClientV2.GroupPermissions
{
    using Lanvivio.Client.BaseUI;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// One row of a permission tree: an exchange, folder or document with the permissions a group
    /// has on it. A change of a permission is announced through PropertyChanged with the property
    /// name; children are asked for through GetFolderChildren the first time they are read.
    /// </summary>
    public class UIPermissionContentItem : IUIObject, INotifyPropertyChanged
    {
        private string title;
        private bool hasChildren;
        private ChangeStatus displayStatus;
        private string itemType;
        private PermissionApplied preventPrint;
        private PermissionApplied protect;
        private PermissionApplied see;
        private PermissionApplied control;
        private PermissionApplied allowCreate;
        private PermissionApplied allowOverride;
        /// <summary>
        /// Null means not loaded. An empty list counts as loaded and stops further
        /// GetFolderChildren calls.
        /// </summary>
        private UIPermissionContentList children;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised with empty arguments, so a handler finds the row to fill through the sender.
        /// </summary>
        public event EventHandler<EventArgs> GetFolderChildren;

        public UIPermissionContentItem(string title, bool hasChildren, ValueType displayStatus, string itemType,
            PermissionApplied preventPrint, PermissionApplied protect, PermissionApplied see, PermissionApplied control,
            PermissionApplied allowCreate, PermissionApplied allowOverride)
        {
            this.title = title;
            this.hasChildren = hasChildren;
            // displayStatus arrives boxed. Anything other than a ChangeStatus, null included,
            // leaves the status at its default.
            if (displayStatus is ChangeStatus)
            {
                this.displayStatus = (ChangeStatus)displayStatus;
            }
            this.itemType = itemType;
            this.preventPrint = preventPrint;
            this.protect = protect;
            this.see = see;
            this.control = control;
            this.allowCreate = allowCreate;
            this.allowOverride = allowOverride;
        }

        public string Title
        {
            get { return this.title; }
            // Setting the title raises no PropertyChanged.
            set { this.title = value; }
        }

        public bool HasChildren
        {
            // Fixed at construction; loading children does not change it.
            get { return this.hasChildren; }
        }

        public ChangeStatus DisplayStatus
        {
            get { return this.displayStatus; }
        }

        public string ItemType
        {
            get { return this.itemType; }
        }

        public PermissionApplied PreventPrint
        {
            get { return this.preventPrint; }
            set
            {
                // Setting the current value again returns here without raising PropertyChanged, so
                // handlers see only real changes. The other permission setters follow the same
                // rule.
                if (this.preventPrint == value)
                {
                    return;
                }
                this.preventPrint = value;
                FirePropertyChanged("PreventPrint");
            }
        }

        public PermissionApplied Protect
        {
            get { return this.protect; }
            set
            {
                if (this.protect == value)
                {
                    return;
                }
                this.protect = value;
                FirePropertyChanged("Protect");
            }
        }

        public PermissionApplied See
        {
            get { return this.see; }
            set
            {
                if (this.see == value)
                {
                    return;
                }
                this.see = value;
                FirePropertyChanged("See");
            }
        }

        public PermissionApplied Control
        {
            get { return this.control; }
            set
            {
                if (this.control == value)
                {
                    return;
                }
                this.control = value;
                FirePropertyChanged("Control");
            }
        }

        public PermissionApplied AllowCreate
        {
            get { return this.allowCreate; }
            set
            {
                if (this.allowCreate == value)
                {
                    return;
                }
                this.allowCreate = value;
                FirePropertyChanged("AllowCreate");
            }
        }

        public PermissionApplied AllowOverride
        {
            get { return this.allowOverride; }
            set
            {
                if (this.allowOverride == value)
                {
                    return;
                }
                this.allowOverride = value;
                FirePropertyChanged("AllowOverride");
            }
        }

        /// <summary>
        /// Child rows. While none are set, reading raises GetFolderChildren, whose handler sets
        /// them.
        /// </summary>
        public UIPermissionContentList Children
        {
            get
            {
                if (this.children == null && this.GetFolderChildren != null)
                {
                    // If the handler assigns nothing, children stays null and every later read
                    // raises the event again.
                    this.GetFolderChildren(this, EventArgs.Empty);
                }
                return this.children;
            }
            set { this.children = value; }
        }

        /// <summary>
        /// Private, so only the permission setters announce changes.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
