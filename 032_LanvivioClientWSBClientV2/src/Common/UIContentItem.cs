/*
 * Holds the values one content row shows, so lists and trees can bind to it without reading the
 * business object again. The values come either straight from the long constructor or from
 * UpdateItem. UpdateItem copies them from an IBusinessObject and checks, one after another,
 * whether it is content, a folder, a document or a workspace; each later check overwrites what an
 * earlier one set. Children load lazily: the first read of Children calls the stored handler,
 * which is expected to assign Children, and UpdateItem clears them so the next read loads afresh.
 * Only some setters raise PropertyChanged, so a bound view follows only those changes.
 */
namespace Lanvivio.Client.WSBClientV2.Common
{
    using Lanvivio.Client.BaseUI;
    using Lanvivio.Client.WSBClientV2.WorkspaceTree;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Interface;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// One row of a content list or tree: a folder, document, exchange, group or process shown by
    /// a view. The values are copied from the business object when the row is made or updated;
    /// children are asked for through the GetChildren handler the first time they are read.
    /// </summary>
    public class UIContentItem : IUIObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Order, display type and the status text are never set by UpdateItem; they keep whatever
        /// the constructor or a setter gave them.
        /// </summary>
        private int order;
        private string index;
        private string title;
        private DateTime? lastModified;
        private long size;
        private string type;
        private int displayType;
        private ChangeStatus displayStatus;
        private ChangeStatus statusAction;
        private bool hasChildrean;
        private PubsDeclaration? declaration;
        private DateTime? effectiveDate;
        private Dictionary<string, string> customFieldsList;
        private bool isPrivate;
        private bool selectedForCloning;
        private string statusString;
        /// <summary>
        /// Null means not loaded yet; the Children getter treats null, not an empty list, as the
        /// cue to call getChildren.
        /// </summary>
        private UIContentList children;
        private EventHandler<ContentChildernEventArgs> getChildren;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Leaves every field at its default and sets no handler, so Children stays null until it
        /// is assigned.
        /// </summary>
        public UIContentItem()
        {
        }

        public UIContentItem(IBusinessObject businessObject)
            : this(businessObject, null)
        {
        }

        /// <summary>
        /// Row for a business object. getChildren, when given, fills Children on first read.
        /// </summary>
        public UIContentItem(IBusinessObject businessObject, EventHandler<ContentChildernEventArgs> getChildren)
        {
            UpdateItem(businessObject, getChildren);
        }

        /// <summary>
        /// Same as the longer constructor with isPrivate false. Rows made by either of these two
        /// constructors have no getChildren handler, so Children holds only what is assigned to it.
        /// </summary>
        public UIContentItem(int order, string index, string title, DateTime? lastModified, long size, string type,
            ChangeStatus displayStatus, ChangeStatus statusAction, int displayType, bool hasChildren,
            PubsDeclaration? declaration, DateTime? effectiveDate, Dictionary<string, string> customFieldsList)
            : this(order, index, title, lastModified, size, type, displayStatus, statusAction, displayType, hasChildren,
                  declaration, effectiveDate, customFieldsList, false)
        {
        }

        public UIContentItem(int order, string index, string title, DateTime? lastModified, long size, string type,
            ChangeStatus displayStatus, ChangeStatus statusAction, int displayType, bool hasChildren,
            PubsDeclaration? declaration, DateTime? effectiveDate, Dictionary<string, string> customFieldsList, bool isPrivate)
        {
            this.order = order;
            this.index = index;
            this.title = title;
            this.lastModified = lastModified;
            this.size = size;
            this.type = type;
            this.displayStatus = displayStatus;
            this.statusAction = statusAction;
            this.displayType = displayType;
            this.hasChildrean = hasChildren;
            this.declaration = declaration;
            this.effectiveDate = effectiveDate;
            this.customFieldsList = customFieldsList;
            this.isPrivate = isPrivate;
        }

        /// <summary>
        /// Copies the shown values again from the business object, for example after it changed.
        /// </summary>
        public void UpdateItem(IBusinessObject businessObject, EventHandler<ContentChildernEventArgs> getChildren)
        {
            // Clearing children makes the next Children read call the new handler, even if rows
            // were loaded before.
            this.getChildren = getChildren;
            this.children = null;
            // A null object still swaps the handler and drops the loaded children, but every shown
            // value stays as it was.
            if (businessObject == null)
            {
                return;
            }

            this.title = businessObject.DisplayName;
            this.selectedForCloning = businessObject.IsSelectedForClone;
            // The status is checked by type: when DisplayStatus holds anything but a ChangeStatus,
            // both status fields keep their old values. When it is copied, the action starts equal
            // to the shown status.
            if (businessObject.DisplayStatus is ChangeStatus)
            {
                this.displayStatus = (ChangeStatus)businessObject.DisplayStatus;
                this.statusAction = this.displayStatus;
            }

            IContent content = businessObject as IContent;
            if (content != null)
            {
                this.type = content.DisplayType;
                this.lastModified = content.LastUpdatedDate;
                this.size = content.Size;
                this.effectiveDate = content.EffectiveDate;
                // Content without an Indexer gets a null index, not an empty one.
                this.index = content.Indexer != null ? content.Indexer.Index : null;
                // For content only children that are not deleted count. The folder branch below
                // widens this to deleted ones too, and a workspace always counts as having
                // children.
                this.hasChildrean = content.HasNotDeletedContainerChildrens;
            }

            IFolder folder = businessObject as IFolder;
            if (folder != null)
            {
                this.declaration = folder.Declaration;
                this.customFieldsList = folder.CustomFieldsList;
                // Example: a folder whose only child container is deleted gets true here, although
                // the content branch above had set the flag to false.
                this.hasChildrean = folder.HasNotDeletedContainerChildrens || folder.HasDeletedContainerChildrens;
            }

            IDocument document = businessObject as IDocument;
            if (document != null)
            {
                // An object that is both a folder and a document ends up with the document's
                // custom fields, because this runs after the folder branch.
                this.customFieldsList = document.CustomFieldsList;
                this.isPrivate = document.IsPrivate;
            }

            if (businessObject is IWorkspace)
            {
                // Set without asking the object, so a workspace row offers children before
                // anything is known of its contents.
                this.hasChildrean = true;
            }
        }

        public int Order
        {
            get { return this.order; }
            set
            {
                // Raises PropertyChanged on every set, even when the value is unchanged.
                this.order = value;
                FirePropertyChanged("Order");
            }
        }

        public string Index
        {
            get { return this.index; }
            set
            {
                this.index = value;
                FirePropertyChanged("Index");
            }
        }

        public string Title
        {
            get { return this.title; }
            set
            {
                this.title = value;
                FirePropertyChanged("Title");
            }
        }

        public DateTime? LastModified
        {
            get { return this.lastModified; }
            // Raises no PropertyChanged, like the other plain setters here, so a bound view shows
            // a new value only when it reads the row again.
            set { this.lastModified = value; }
        }

        public long Size
        {
            get { return this.size; }
            set { this.size = value; }
        }

        /// <summary>
        /// The display type name of the content, e.g. "Folder" or "Placeholder".
        /// </summary>
        public string Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        /// <summary>
        /// Numeric sub-type, e.g. the group type of a workspace user group.
        /// </summary>
        public int DisplayType
        {
            get { return this.displayType; }
            set
            {
                this.displayType = value;
                FirePropertyChanged("DisplayType");
            }
        }

        public ChangeStatus DisplayStatus
        {
            get { return this.displayStatus; }
            set { this.displayStatus = value; }
        }

        public ChangeStatus StatusAction
        {
            get { return this.statusAction; }
            set { this.statusAction = value; }
        }

        public bool HasChildrean
        {
            // True when the copied flag says so or when loaded children exist; for example, a
            // false flag with two loaded rows gives true. It reads the field, not Children, so it
            // never triggers loading.
            get { return this.hasChildrean || (this.children != null && this.children.Count > 0); }
            set { this.hasChildrean = value; }
        }

        public PubsDeclaration? Declaration
        {
            get { return this.declaration; }
            set
            {
                this.declaration = value;
                FirePropertyChanged("Declaration");
            }
        }

        public DateTime? EffectiveDate
        {
            get { return this.effectiveDate; }
            set
            {
                this.effectiveDate = value;
                FirePropertyChanged("EffectiveDate");
            }
        }

        public Dictionary<string, string> CustomFieldsList
        {
            get { return this.customFieldsList; }
            set { this.customFieldsList = value; }
        }

        public bool IsPrivate
        {
            get { return this.isPrivate; }
            set { this.isPrivate = value; }
        }

        public bool SelectedForCloning
        {
            get { return this.selectedForCloning; }
            set
            {
                this.selectedForCloning = value;
                FirePropertyChanged("SelectedForCloning");
            }
        }

        /// <summary>
        /// Status shown as text, e.g. the state of a business process.
        /// </summary>
        public string StatusString
        {
            get { return this.statusString; }
            set { this.statusString = value; }
        }

        /// <summary>
        /// Child rows. While none are set, reading asks the GetChildren handler for them.
        /// </summary>
        public UIContentList Children
        {
            get
            {
                // If the handler does not assign Children, the field stays null and every later
                // read calls the handler again.
                if (this.children == null && this.getChildren != null)
                {
                    // The row is both the sender and the argument, so the handler knows which row
                    // to fill.
                    this.getChildren(this, new ContentChildernEventArgs(this));
                }
                return this.children;
            }
            set { this.children = value; }
        }

        /// <summary>
        /// Protected so that derived rows can announce their own properties the same way.
        /// </summary>
        protected void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
