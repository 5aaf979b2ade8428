/*
 * Implements the shared behaviour of a folder node in a workspace content tree. A folder owns an
 * ordered list of child contents (folders and documents), and most operations walk that list
 * recursively: to find a node, to push a parent, workspace, registration or online state down the
 * tree, or to mark deletion and undeletion. Change tracking is a flags value, aggregateStatus,
 * which setStatus, removeStatus and hasStatus edit and getDisplayStatus reduces to one status by a
 * fixed priority. Other members rebuild or reorder children from a clone folder, insert siblings
 * next to this folder, add numbered suffixes to duplicate names, sort children by effective date,
 * sync against a local folder listing and export tab-separated metadata. Subclasses supply the
 * child-list operations declared abstract here, and addHandlers maps folder action types to the
 * private handlers at the end.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Platform.Preprocess;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Exceptions;
using System.Runtime.Serialization;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.ILResources;
using System.Linq;
using Lanvivio.Common.Utilities.FolderSync;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable]
    public abstract class AbstractFolder : AbstractContent, IFolder
    {
        #region Private Members
        /// <summary>
        /// Free text returned by Note. SetNote in this class leaves it unchanged and only returns a
        /// new WSBResponse.
        /// </summary>
        private string note = string.Empty;
        /// <summary>
        /// Starts as true. It is copied into the proxy's CreateAllowed in createDerivedProxy and
        /// returned by the CreateAllowed property and its action handler.
        /// </summary>
        private bool createAllowed = true;
        /// <summary>
        /// Workspace layer permission applied to Folder.
        /// </summary>
        private string workspacePermission = "";
        /// <summary>
        /// holds the dictionary of cf and values.
        /// </summary>
        public List<CustomFieldValue> customFields;
        /// <summary>
        /// To hold status after lazy load is completed.
        /// </summary>
        private ChangeStatus aggregateStatus;
        //SmartFolders AI/ML Project 
        private List<string> smartFolderDocumentIds = new List<string>();
        #region AI-ML Project - Keywords extraction for smart folders

        /// <summary>
        /// Written under the ContainerType key by SetFolderSerializationProperties and read back in
        /// the deserializing constructor.
        /// </summary>
        private ContainerType containerType;

        private bool isPublic;

        /// <summary>
        /// This flag denotes that children are loaded in case of Live Arc
        /// </summary>
        public bool IsChildrenLoaded;

        #endregion AI-ML Project - Keywords extraction for smart folders

        /// <summary>
        /// Backing list for Children, ChildrenObjects and most tree walks. Each read of Children
        /// returns a new array copied from this list, so a loop over Children is not disturbed if
        /// the list changes during the walk. Code that uses children or ChildrenObjects directly
        /// works on the live list.
        /// </summary>
        protected List<AbstractContent> children;
        private string bodyText = string.Empty;        

        /// <summary>
        /// This flag denotes that folder contents loaded in case of Live Arc
        /// </summary>
        private bool hasFolders = false;
        #region ILC Abstract Method
        /// <summary>
        /// Child-list maintenance, parent lookup, reindexing, sorting and name-length trimming are
        /// left to subclasses. InsertInto relies on addChild, Declaration relies on GetDeclaration,
        /// and the duplicate-name checks rely on Parent.
        /// </summary>
        public abstract void addChild(AbstractContent child);
        public abstract Dictionary<string, string> CustomFieldsList
        {
            get;
            set;
        }
        public abstract IFolder Parent
        {
            get;
        }
        public abstract Response reindexForFreshCopy(IndexErrorReport pIndexErrorReport);
        public abstract Nullable<PubsDeclaration> GetDeclaration();
        public abstract void deleteChild(AbstractContent child);
        public abstract void PutUnindexContentToEnd();
        public abstract void sortChildren();
        public abstract void sortChildrenByContentType();
        public abstract void adjustNameForMaxLimit();
        public abstract void adjustChildrenNamesForMaxLimit();
        #endregion ILC Abstract Method
        #endregion Private Members
        #region Custom Public Methods

        /// <summary>
        /// The default does not store the note. handleSetNote passes the action's note here, so
        /// what happens to it is decided by an override.
        /// </summary>
        virtual public WSBResponse SetNote(string note)
        {
            return new WSBResponse();
        }

        public string Note { get { return this.note; } set { this.note = value; } }
        #endregion Custom Public Methods
        #region Virtual Methods
        /// <summary>
        /// The virtual members in this region are neutral defaults that do nothing or return null,
        /// true or zero. The exceptions are the two cloning selectors, which both pass straight to
        /// the base SetSelectedForCloning.
        /// </summary>
        virtual public void SetSortOrder(long sortOrder)
        {
        }
        virtual public AbstractFolder CopyContents(AbstractWorkspace cloneExchange, bool includeDocument, bool folderPermissions, bool docPermissions)
        {
            return null;
        }
        virtual public WSBResponse SetSelectedForCloningUp(bool selected)
        {
            return base.SetSelectedForCloning(selected);
        }
        virtual public WSBResponse SetSelectedForCloningDown(bool selected)
        {
            return base.SetSelectedForCloning(selected);
        }
        virtual public void SetForCloningAll(bool selected, bool includeDocuments)
        {
        }
        /// <summary>
        /// Returns true by default, so a folder without an override counts as fully selected for
        /// cloning.
        /// </summary>
        virtual public bool IsSelectedAllContentForCloning(bool includeDocuments)
        {
            return true;
        }
        virtual public void ApplyChangesForCloning(bool applyChange, bool includeDocuments)
        {
        }
        virtual public long GetNumberofFolderClone()
        {
            return 0;
        }
        virtual public long GetNumberofDocumentClone()
        {
            return 0;

        }

        #endregion Virtual Methods
        #region Status Related
        /// <summary>
        /// Returns the single status chosen by getDisplayStatus, boxed as a ValueType, rather than
        /// the raw flag set exposed by AggregateStatus.
        /// </summary>
        public override ValueType DisplayStatus
        {
            get
            {
                return getDisplayStatus();
            }
        }

        /// <summary>
        /// Reduces the flag set to one status by testing flags in a fixed priority and returning
        /// the first one present. When none of the listed flags is set, it returns NotChanged.
        /// </summary>
        private ChangeStatus getDisplayStatus()
        {
            // A folder that was created and then deleted shows as Deleted, because this test comes
            // before the plain Created check. For example, Created|Deleted|Renamed gives Deleted.
            if (this.hasStatus(ChangeStatus.Created) &&
                this.hasStatus(ChangeStatus.Deleted))
            {
                return ChangeStatus.Deleted;
            }
            // DENIED outranks every remaining flag, including Created, Moved and Renamed.
            if (this.hasStatus(ChangeStatus.DENIED))
            {
                return ChangeStatus.DENIED;
            }
            if (this.hasStatus(ChangeStatus.Created))
            {
                return ChangeStatus.Created;
            }
            if (this.hasStatus(ChangeStatus.Deleted))
            {
                return ChangeStatus.Deleted;
            }
            if (this.hasStatus(ChangeStatus.Moved))
            {
                return ChangeStatus.Moved;
            }
            if (this.hasStatus(ChangeStatus.IndexRemoved))
            {
                return ChangeStatus.IndexRemoved;
            }
            if (this.hasStatus(ChangeStatus.Renamed))
            {
                return ChangeStatus.Renamed;
            }
            if (this.hasStatus(ChangeStatus.Reindexed))
            {
                return ChangeStatus.Reindexed;
            }
            if (this.hasStatus(ChangeStatus.Reordered))
            {
                return ChangeStatus.Reordered;
            }
            if (this.hasStatus(ChangeStatus.SELECTED))
            {
                return ChangeStatus.SELECTED;
            }
            if (this.hasStatus(ChangeStatus.SPLIT))
            {
                return ChangeStatus.SPLIT;
            }
            if (this.hasStatus(ChangeStatus.SELECTED))
            {
                return ChangeStatus.SELECTED;
            }

            return ChangeStatus.NotChanged;
        }

        /// <summary>
        /// Exposes the raw flag set. The setter unboxes the value as ChangeStatus and replaces all
        /// flags at once, bypassing the clearing rules in setStatus.
        /// </summary>
        public override ValueType AggregateStatus
        {
            get
            {
                return aggregateStatus;
            }
            set
            {
                this.aggregateStatus = (ChangeStatus)value;
            }
        }

        /// <summary>
        /// Adds a flag with OR and then applies clearing rules that keep related flags from
        /// coexisting. Each clear uses XOR and runs only after a hasStatus check, so it always
        /// turns a set bit off rather than on.
        /// </summary>
        public override void setStatus(System.ValueType status)
        {
            if (!this.hasStatus(status))
            {
                this.aggregateStatus |= (ChangeStatus)status;
            }

            // Setting NotChanged works as an undelete: it removes Deleted and, only when Deleted
            // was present, DENIED as well. Example: from Created|Deleted the Deleted bit is
            // dropped, so getDisplayStatus then shows Created.
            if (((ChangeStatus)status) == ChangeStatus.NotChanged && this.hasStatus(ChangeStatus.Deleted))
            {
                this.aggregateStatus ^= ChangeStatus.Deleted;
                if (this.hasStatus(ChangeStatus.DENIED))
                {
                    this.aggregateStatus ^= ChangeStatus.DENIED;
                }
            }

            // IndexRemoved and Reindexed exclude each other. Adding either one removes the other,
            // so the latest index change wins.
            if (((ChangeStatus)status == ChangeStatus.IndexRemoved) && this.hasStatus(ChangeStatus.Reindexed))
            {
                this.aggregateStatus ^= ChangeStatus.Reindexed;
            }

            if (((ChangeStatus)status == ChangeStatus.Reindexed) && this.hasStatus(ChangeStatus.IndexRemoved))
            {
                this.aggregateStatus ^= ChangeStatus.IndexRemoved;
            }

            // Reordered also drops a pending Reindexed flag. The reverse rule does not exist, so a
            // later Reindexed leaves Reordered set.
            if (((ChangeStatus)status == ChangeStatus.Reordered) && this.hasStatus(ChangeStatus.Reindexed))
            {
                this.aggregateStatus ^= ChangeStatus.Reindexed;
            }
        }

        /// <summary>
        /// Clears a flag with XOR only after hasStatus confirms it. Removing a flag that is not set
        /// therefore leaves the value unchanged instead of setting it.
        /// </summary>
        public override void removeStatus(System.ValueType status)
        {
            if (this.hasStatus(status))
            {
                this.aggregateStatus ^= (ChangeStatus)status;
            }
        }

        /// <summary>
        /// True only when every bit of the given value is present. A combined value such as
        /// Created|Deleted needs both flags.
        /// </summary>
        public override bool hasStatus(ValueType status)
        {
            if ((this.aggregateStatus & (ChangeStatus)status) == (ChangeStatus)status)
            {
                return true;
            }
            return false;
        }
        #endregion Status Related
        #region CF Setting
        public ContainerType ContainerType
        {
            get { return this.containerType; }
            set { this.containerType = value; }
        }

        /// <summary>
        /// Computed on each read by the subclass's GetDeclaration; nothing is cached here.
        /// </summary>
        public Nullable<PubsDeclaration> Declaration
        {
            get { return GetDeclaration(); }
        }

        public bool IsPublic
        {
            get { return this.isPublic; }
            set { this.isPublic = value; }
        }

        public string WorkspacePermission
        {
            get { return this.workspacePermission; }
            set { this.workspacePermission = value; }
        }
        /// <summary>
        /// Replaces the list reference without touching the new children's parent links.
        /// SetParentForFolderContent or ReWireChildren set those links to this folder.
        /// </summary>
        public virtual void SetChildren(List<AbstractContent> pChildren)
        {
            this.children = pChildren;
        }

        public virtual IContent[] Children
        {
            // Each read copies the list into a new array. Indexing Children inside a loop, as
            // IsChildrenOrderSame does, makes a fresh copy on every access.
            get { return children.ToArray(); }
        }
        public List<AbstractContent> ChildrenObjects
        {
            get { return children; }
            set { this.children = value; }
        }
        /*
         Reset the Parent for the closed loaded folder to null, then null will be stored in DB file
         And placed into the cache and loaded for next time. Reason for reset is to avoid the 
         circular referance in db file.
         */
        public void ResetParentCurrentID()
        {
            // Walks the whole subtree. Folders are cleared and then recursed into, documents are
            // cleared, and children of any other type are left alone.
            foreach (AbstractContent child in this.Children)
            {
                if (child is AbstractFolder)
                {
                    (child as AbstractFolder).ParentID = null;
                    (child as AbstractFolder).CurrentID = null;
                    (child as AbstractFolder).ResetParentCurrentID();
                }
                else if (child is AbstractDocument)
                {
                    (child as AbstractDocument).ParentID = null;
                    (child as AbstractDocument).CurrentID = null;
                }
            }
        }
        public string BodyText
        {
            get
            {
                return this.bodyText;
            }
            set
            {
                this.bodyText = value;
            }
        }

        #endregion CF Setting
        #region Find From Children
        /// <summary>
        /// Depth-first search in child order that returns the first match on SourceCurrentID. A
        /// folder that matches is returned without looking inside it; otherwise its subtree is
        /// searched before the next sibling. Returns null when nothing matches.
        /// </summary>
        public AbstractContent GetContentAsSource(string sourceCurrentId)
        {
            AbstractContent content = null;
            foreach (AbstractContent child in this.Children)
            {
                if (child is AbstractFolder)
                {
                    if (child.SourceCurrentID.Equals(sourceCurrentId))
                    {
                        content = child;
                        break;
                    }
                    else
                    {
                        content = ((AbstractFolder)child).GetContentAsSource(sourceCurrentId);
                        if (content != null)
                            break;
                    }
                }
                else if (child is AbstractDocument)
                {
                    if (child.SourceCurrentID.Equals(sourceCurrentId))
                    {
                        content = child;
                        break;
                    }
                }
            }
            return content;
        }

        /// <summary>
        /// Same depth-first walk as GetContentAsSource, but keyed on CurrentID. It returns the
        /// first folder or document whose CurrentID equals the argument, or null.
        /// </summary>
        public AbstractBusinessObject GetContentAsBusinessObject(string currentID)
        {
            AbstractBusinessObject content = null;
            foreach (AbstractContent child in this.Children)
            {
                if (child is AbstractFolder)
                {
                    if (child.CurrentID.Equals(currentID))
                    {
                        content = child;
                        break;
                    }
                    else
                    {
                        content = ((AbstractFolder)child).GetContentAsBusinessObject(currentID);
                        if (content != null)
                            break;
                    }
                }
                else if (child is AbstractDocument)
                {
                    if (child.CurrentID.Equals(currentID))
                    {
                        content = child;
                        break;
                    }
                }
            }
            return content;
        }

        /// <summary>
        /// Requires both a case-insensitive name match (ToLower on each side) and a CurrentID
        /// match. A node with the right id but a different name is passed over and, if it is a
        /// folder, searched inside.
        /// </summary>
        public AbstractBusinessObject GetContentAsBusinessObject(string name, string currentID)
        {
            AbstractBusinessObject content = null;
            foreach (AbstractContent child in this.Children)
            {
                if (child is AbstractFolder)
                {
                    if (child.getName().ToLower().Equals(name.ToLower()) && child.CurrentID.Equals(currentID))
                    {
                        content = child;
                        break;
                    }
                    else
                    {
                        content = ((AbstractFolder)child).GetContentAsBusinessObject(name, currentID);
                        if (content != null)
                            break;
                    }
                }
                else if (child is AbstractDocument)
                {
                    if (child.getName().ToLower().Equals(name.ToLower()) && child.CurrentID.Equals(currentID))
                    {
                        content = child;
                        break;
                    }
                }
            }
            return content;
        }
        #endregion
        #region data source related methods
        /// <summary>
        /// Points every descendant folder and document back at the folder that holds it, recursing
        /// through subfolders, so parent links agree with the child lists.
        /// </summary>
        public void ReWireChildren()
        {
            foreach (AbstractContent child in this.Children)
            {
                if (child is AbstractFolder)
                {
                    child.setParent(this);
                    (child as AbstractFolder).ReWireChildren();
                }
                else if (child is AbstractDocument)
                {
                    child.setParent(this);
                }
            }
        }
        /// <summary>
        /// Recomputes the stored workspace path of every document below this folder. Folders are
        /// only passed through.
        /// </summary>
        public void ResetWorkspacePath()
        {
            foreach (AbstractContent child in this.Children)
            {
                if (child is AbstractFolder)
                {
                    (child as AbstractFolder).ResetWorkspacePath();
                }
                else if (child is AbstractDocument)
                {
                    (child as AbstractDocument).SetDocumentWorkspacePath();
                }
            }
        }

        #endregion data source related methods
        #region Constructors
        public AbstractFolder(AbstractWorkspace workspace)
            : base(workspace)
        {
        }

        #endregion Constructors
        #region Create Derived Proxy
        /// <summary>
        /// Builds the FolderProxy for this folder. The setX(getX()) calls first write the current
        /// display name, date, deleted-child flags, type and size back through this object's
        /// setters. The folder-level flags and the custom field list are then copied onto the
        /// proxy.
        /// </summary>
        protected override ContentProxy createDerivedProxy()
        {
            FolderProxy folderProxy = new FolderProxy(Id);
            setDisplayName(getDisplayName());
            setLastUpdatedDate(getLastUpdatedDate());
            // Both helpers look only at immediate subfolders. The two flags can be true at once
            // when some subfolders are deleted and others are not.
            setHasDeletedContainerChildrens(this.HasDeletedContainerChildrens());
            setHasNotDeletedContainerChildrens(this.HasNotDeletedContainerChildrens());
            setDisplayType(getDisplayType());
            setSize(getSize());
            folderProxy.Declaration = this.Declaration;
            folderProxy.Indexer = this.Indexer;
            folderProxy.CreateAllowed = this.createAllowed;

            folderProxy.FolderCreateAllowed = this.FolderCreateAllowed;
            folderProxy.FolderCFUpdateAllowed = this.FolderCFUpdateAllowed;

            folderProxy.CustomFieldsList = this.CustomFieldsList;

            // Remove Recursion
            folderProxy.Parent = null;

            folderProxy.Children = null;

            return folderProxy;
        }
        #endregion
        #region custom fields overridden method

        //update custom field dictionary
        public override void PopulateCustomFieldDictionary(string fieldId, string value)
        {
            // Adds the field or overwrites its value, so each fieldId appears at most once. When
            // CustomFieldsList returns null, the value is dropped without error.
            if (this.CustomFieldsList != null)
            {
                if (!this.CustomFieldsList.ContainsKey(fieldId))
                {
                    this.CustomFieldsList.Add(fieldId, value);
                }
                else
                {
                    this.CustomFieldsList[fieldId] = value;
                }
            }

        }
        #endregion
        /// <summary>
        /// Looks at direct children only, and a child that is both Reordered and Deleted does not
        /// count. Returns false for a null or empty list.
        /// </summary>
        public bool hasChildrensReordered()
        {
            bool reOrdered = false;

            if (children != null)
            {
                foreach (AbstractContent child in children)
                {
                    if (child.hasStatus(ChangeStatus.Reordered) && !child.hasStatus(ChangeStatus.Deleted))
                    {
                        reOrdered = true;
                        break;
                    }
                }
            }
            return reOrdered;
        }

        /// <summary>
        /// Searches the whole subtree depth-first and matches on Id.Index alone, so the workspace
        /// id part of the ObjectId is not compared.
        /// </summary>
        public bool hasContentAsChild(AbstractContent absChild)
        {
            foreach (AbstractContent child in children)
            {
                if (absChild.Id.Index.Equals(child.Id.Index))
                {
                    return true;
                }
                else
                {
                    if (child is AbstractFolder)
                    {
                        if (((AbstractFolder)child).hasContentAsChild(absChild))
                        {
                            return true;
                        }
                    }
                }

            }
            return false;
        }

        #region Add / Remove For Undelete

        /// <summary>
        /// Checks if contents have any deleted descendantimmediate container folders
        /// </summary>
        /// <returns>bool - if name change else not</returns>
        /// <remarks>Called by MergeUndeleteFolder</remarks>
        //Controlled Enumeration
        protected virtual bool HasDeletedContainerChildrens()
        {
            // Checks only direct children that are folders; documents and deeper levels are
            // ignored.
            bool hasDeletedDescendant = false;
            if (Children != null && Children.Length > 0)
            {
                foreach (IBusinessObject bo in Children)
                {
                    if (bo is IFolder)
                    {
                        if (bo.hasStatus(ChangeStatus.Deleted))
                        {
                            hasDeletedDescendant = true;
                            break;
                        }
                    }

                }
            }
            return hasDeletedDescendant;
        }
        /// <summary>
        /// Checks if contents have any notdeleted descendantimmediate container folders
        /// </summary>
        /// <returns>bool - if name change else not</returns>
        /// <remarks>Called by MergeUndeleteFolder</remarks>
        //Controlled Enumeration
        protected virtual bool HasNotDeletedContainerChildrens()
        {
            bool hasnotDeletedDescendant = false;
            if (Children != null && Children.Length > 0)
            {
                foreach (IBusinessObject bo in Children)
                {
                    if (bo is IFolder)
                    {
                        // A subfolder counts as present only if it is not Deleted, not
                        // NAME_EXISTS_UNDELETE and not DENIED.
                        if (!bo.hasStatus(ChangeStatus.Deleted) &&
                            !bo.hasStatus(ChangeStatus.NAME_EXISTS_UNDELETE) &&
                            !bo.hasStatus(ChangeStatus.DENIED))
                        {
                            hasnotDeletedDescendant = true;
                            break;
                        }
                    }

                }
            }

            return hasnotDeletedDescendant;
        }

        /// <summary>
        /// Same test as HasNotDeletedContainerChildrens, but over every direct child, documents
        /// included.
        /// </summary>
        public bool HasNotDeletedChildrens()
        {
            bool hasnotDeletedDescendant = false;
            if (Children != null && Children.Length > 0)
            {
                foreach (IContent bo in Children)
                {
                    if (!bo.hasStatus(ChangeStatus.Deleted) &&
                        !bo.hasStatus(ChangeStatus.NAME_EXISTS_UNDELETE) &&
                        !bo.hasStatus(ChangeStatus.DENIED))
                    {
                        hasnotDeletedDescendant = true;
                        break;
                    }
                }
            }

            return hasnotDeletedDescendant;
        }

        #endregion
        #region IContent Implementation
        //Can be merged with Undelete ()
        public override Response UndeleteSingle()
        {
            ILCLogging.HandleLogging("Entered AbstractFolder UndeleteSingle ", LogMessageType.Information, LogMessagePriority.Low);
            Response response = Response.Success;
            try
            {
                // setStatus(NotChanged) drops Deleted, and DENIED with it, for this folder only.
                // Unlike Undelete, children keep their status.
                setStatus(ChangeStatus.NotChanged);
                MarkDirty();
                response = Response.Success;

            }
            catch (System.Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                response = Response.DENIED;
            }
            ILCLogging.HandleLogging("Exiting AbstractFolder UndeleteSingle ", LogMessageType.Information, LogMessagePriority.Low);
            return response;
        }
        public override Response DeleteSingle()
        {
            ILCLogging.HandleLogging("Entered AbstractFolder DeleteSingle ", LogMessageType.Information, LogMessagePriority.Low);
            Response response = Response.Success;
            try
            {
                // Marks only this folder Deleted; unlike Delete, children are not visited.
                // MarkDirty follows every status change in this region.
                setStatus(ChangeStatus.Deleted);
                MarkDirty();
                response = Response.Success;
            }
            catch (System.Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                response = Response.DENIED;
            }
            ILCLogging.HandleLogging("Exiting AbstractFolder DeleteSingle ", LogMessageType.Information, LogMessagePriority.Low);
            return response;
        }
        public override Response Delete()
        {
            ILCLogging.HandleLogging("Entered AbstractFolder Delete ", LogMessageType.Information, LogMessagePriority.Low);
            Response response = Response.Success;
            try
            {
                if (Children != null)
                {
                    // Children are deleted first, in order, and the first DENIED stops the walk.
                    // Children already handled stay Deleted, this folder is left unmarked, and the
                    // DENIED response is returned.
                    foreach (IContent child in Children)
                    {
                        response = ((AbstractBusinessObject)child).Delete();
                        if (response == Response.DENIED)
                            return response;
                    }
                }
                setStatus(ChangeStatus.Deleted);
                MarkDirty();
                response = Response.Success;
            }
            catch (System.Exception ex)
            {
                // Any exception is logged and turned into DENIED rather than rethrown. The other
                // delete and undelete methods here follow the same pattern.
                ILCException.HandleException(ex, LogMessageType.Error);
                response = Response.DENIED;
            }
            ILCLogging.HandleLogging("Exiting AbstractFolder Delete ", LogMessageType.Information, LogMessagePriority.Low);
            return response;
        }

        public override Response canSetDCmSetting(IBusinessObject[] cont)
        {
            ILCLogging.HandleLogging("Entered AbstractFolder canSetDCmSetting ", LogMessageType.Information, LogMessagePriority.Low);
            Response response = Response.DENIED;


            try
            {

                // Starts from DENIED. It can become Success only for a workspace whose runtime
                // type name is X5Workspace and that has effective dates or public/private enabled.
                if (this.Workspace.GetType().Name.ToString() == "X5Workspace")
                {
                    if (Workspace.getIsEffectiveDateEnabled || Workspace.getisPublicPrivateEnabled)
                    {

                        // Success requires every item to be a non-deleted X5Publication. The first
                        // other item sets DENIED and stops the loop, and an empty array leaves the
                        // initial DENIED. Example: [publication, deleted publication] yields
                        // DENIED.
                        foreach (IBusinessObject irrlBO in cont)
                        {
                            if (!irrlBO.hasStatus(ChangeStatus.Deleted) && irrlBO.GetType().Name.ToString() == "X5Publication")
                            {
                                response = Response.Success;
                            }
                            else
                            {
                                response = Response.DENIED;
                                break;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                response = Response.DENIED;
            }

            ILCLogging.HandleLogging("Exiting AbstractFolder canSetDCmSetting ", LogMessageType.Information, LogMessagePriority.Low);
            return response;
        }

        public override Response Undelete()
        {
            ILCLogging.HandleLogging("Entered AbstractFolder UnDelete ", LogMessageType.Information, LogMessagePriority.Low);
            Response response = Response.Success;
            try
            {
                // Children are undeleted first, with the same stop-at-first-DENIED rule as Delete.
                foreach (IContent child in Children)
                {
                    response = ((AbstractBusinessObject)child).Undelete();
                    if (response == Response.DENIED)
                        return response;
                }

                //Validate name dupicate and setting propper status before marking status as dirty 
                if (this.validateRename(this.Name).result != NameValidation.Success)
                {
                    // When the name check fails, Deleted is removed here directly. A folder
                    // without Created is then flagged Renamed, while a folder still carrying
                    // Created only gets NotChanged, the same Created exception that ApplySuffix
                    // makes.
                    removeStatus(ChangeStatus.Deleted);
                    if (this.hasStatus(ChangeStatus.Created) == false)
                    {
                        this.setStatus(ChangeStatus.Renamed);
                    }
                    else
                    {
                        this.setStatus(ChangeStatus.NotChanged);
                    }
                }
                else
                {
                    // Valid name: NotChanged clears Deleted and, along with it, DENIED, through
                    // the rule in setStatus.
                    setStatus(ChangeStatus.NotChanged);
                }

                MarkDirty();
                response = Response.Success;
            }
            catch (System.Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                response = Response.DENIED;
            }
            ILCLogging.HandleLogging("Exiting AbstractFolder UnDelete ", LogMessageType.Information, LogMessagePriority.Low);
            return response;
        }
        #endregion IContent Implementation
        #region EFFECTIVEDATE
        /// <summary>
        /// This method sort the contents with BubbleSorting Algorithms
        /// </summary>
        public List<AbstractContent> BubbleSortByEffectiveDate(List<AbstractContent> pContents)
        {

            // Sorts a copy into descending effective-date order, latest first, and returns it as a
            // new list; the input list is not changed. A null date counts as DateTime.MinValue, so
            // undated content sinks to the end.
            AbstractContent[] ContentArr = pContents.ToArray(); //Convert List to Array
            List<AbstractContent> SortedContentsList = new List<AbstractContent>();  //Sorted Folder Contents 

            //If there is a swap between content, this variable is made true to 
            //allow the the loop from beginning, to check whether all the elements 
            //has been sorted properly.

            Boolean performSwap = true;

            while (performSwap)
            {
                performSwap = false;

                for (int i = 0; i < (ContentArr.Length - 1); i++)
                {
                    AbstractContent ObjectA = ContentArr[i + 1]; //Get the Next Content
                    DateTime A = ObjectA.EffectiveDate == null ? DateTime.MinValue : ObjectA.EffectiveDate.Value;

                    AbstractContent ObjectB = ContentArr[i]; //Get the current Content
                    DateTime B = ObjectB.EffectiveDate == null ? DateTime.MinValue : ObjectB.EffectiveDate.Value;

                    // Only a strictly later date causes a swap, so contents with equal or null
                    // dates keep their relative order.
                    if (A.CompareTo(B) > 0) //A.EffectiveDate > B.EffectiveDate                      
                    {
                        AbstractContent tempA = ContentArr[i];
                        ContentArr[i] = ContentArr[i + 1];
                        ContentArr[i + 1] = tempA;
                        performSwap = true;
                        // After each swap the scan restarts from index 0. Example: [Jan, Mar,
                        // null] swaps to [Mar, Jan, null]; the next pass finds no later date
                        // behind an earlier one and ends. Lists with zero or one item skip the
                        // loop entirely.
                        break;
                    }
                }
            }

            foreach (AbstractContent x in ContentArr)
            {
                SortedContentsList.Add(x);
            }

            return SortedContentsList;
        }
        /// <summary>
        /// Resequence the Folder Content, based the Effective Date
        /// By Default, Content List, is sorted, based on the ILorderNumber,
        /// This should be changed based on the content list with effective date
        /// </summary>
        public void ResequenceContentByEffectiveDate(bool drillDown)
        {
            // Sorts the Content based on the EffectiveDate
            children = BubbleSortByEffectiveDate(children);
            // Positions are numbered from 1 in the new order and compared as strings with
            // ILorderNumber.
            int lorder = 0;
            foreach (AbstractContent c in Children)
            {
                lorder = lorder + 1;
                if (c.ILorderNumber != lorder.ToString())
                {
                    // Only dated contents are renumbered and flagged Reordered; an undated child
                    // keeps its old order number even if its position changed. Example: dates
                    // [Jan, null, Mar] sort to [Mar, Jan, null], so Mar gets "1" and Jan "2" where
                    // these differ, and the undated child is left as it was.
                    if (c.EffectiveDate != null)
                    {
                        c.ILorderNumber = lorder.ToString();

                        c.setStatus(ChangeStatus.Reordered);

                        // Documents also pass Reordered up to their parent, and the workspace
                        // records that an effective-date sort took place.
                        if (c is AbstractDocument)
                        {
                            (c as AbstractDocument).setParentStatus(ChangeStatus.Reordered);
                        }
                        c.Workspace.HasSortedForEffectiveDate = true;
                    }
                }
            }
            // With drillDown, each subfolder is resequenced after this level is finished, so the
            // whole subtree is handled top-down.
            if (drillDown)
            {
                foreach (AbstractContent ac in Children)
                {
                    if (ac is AbstractFolder)
                    {
                        ((AbstractFolder)ac).ResequenceContentByEffectiveDate(drillDown);
                    }
                }
            }
        }
        #endregion EFFECTIVEDATE
        #region RemoveIndex
        public override void RemoveIndexFromUnindexFolder(IndexErrorReport indexErrorReportCol)
        {
            // Clears this folder's index when it has one, then walks the subtree. Subfolders
            // repeat the same check through recursion, and documents are cleared directly when
            // their index is non-empty.
            if (Indexer.Index != string.Empty)
            {
                RemoveIndex(indexErrorReportCol);
            }
            foreach (AbstractContent child in Children)
            {

                if (child is AbstractFolder)
                {
                    child.RemoveIndexFromUnindexFolder(indexErrorReportCol);
                }
                else if (child is AbstractDocument)
                {
                    if (child.Indexer.Index != string.Empty)
                    {
                        child.RemoveIndex(indexErrorReportCol);
                    }
                }
            }
        }
        #endregion RemoveIndex
        #region Online
        public override void online()
        {
            // The base is brought online before the children, and every descendant follows through
            // the recursive call.
            base.online();
            if (Children != null)
            {
                foreach (IContent content in Children)
                {
                    ((AbstractContent)content).online();
                }
            }
        }
        #endregion Online
        #region Register
        public void register(long workspaceId)
        {
            // Registers this folder first, then every descendant under the same workspace id.
            base.register(workspaceId);
            foreach (IContent content in Children)
            {
                if (content is AbstractFolder)
                {
                    ((AbstractFolder)content).register(workspaceId);
                }
                else if (content is AbstractDocument)
                {
                    (content as AbstractBusinessObject).register(workspaceId);
                }
            }
        }
        /// <summary>
        /// Registers documents throughout the subtree but never a folder, including this one.
        /// </summary>
        public void registerOnlyDocument(long workspaceId)
        {
            foreach (IContent content in Children)
            {
                if (content is AbstractFolder)
                {
                    ((AbstractFolder)content).registerOnlyDocument(workspaceId);
                }
                else if (content is AbstractDocument)
                {
                    (content as AbstractBusinessObject).register(workspaceId);
                }
            }
        }
        #endregion Register
        #region Utils
        /// <summary>
        /// Counts direct children whose name, after ContentNameUtil.ExtractName, equals the given
        /// name; the match is case-sensitive. A null name or a null child list gives 0.
        /// </summary>
        public int CheckChildNameConflict(string name)
        {
            int total = 0;

            if (Children != null && name != null)
            {
                foreach (IContent ct in Children)
                {
                    string childName = ct.getName();
                    if (name.Equals(ContentNameUtil.ExtractName(childName)))
                        total += 1;
                }
            }

            return total;
        }
        #endregion Utils
        #region Services
        /// <summary>
        /// Locates where an index falls relative to this folder. An exact match reports this
        /// folder, a direct child position is checked against the children, and a deeper position
        /// is handed to the child that contains it. An index outside this folder throws
        /// PreProcessingException.
        /// </summary>
        public override SearchResult SearchIndex(Index index)
        {
            SearchResult result = null;
            WorkspacePreferences workspaceOption = Workspace.RetrieveWorkspaceOption();
            Index corrected = Index.Create(Indexer.Index);
            if (index.Equals(corrected))
            {
                result = new SearchResult();
                // Without the replacement option, the index is reported as taken by this folder.
                // With it, this folder and its subtree are deleted so the index becomes available,
                // and Target stays null.
                if (!workspaceOption.ReplacementOption)
                {
                    result.Status = IndexStatus.INDEX_TAKEN;
                    result.Target = this;
                }
                else
                {
                    result.Status = IndexStatus.INDEX_AVAIL;
                    Delete();
                    MarkDirty();
                }
            }
            else if (index.IsChildOf(corrected))
            {
                // A direct child position is free unless a non-deleted child already has exactly
                // that index; in that case that child becomes the Target.
                result = new SearchResult();
                result.Status = IndexStatus.INDEX_AVAIL;
                result.Target = this;

                foreach (IContent child in Children)
                {
                    AbstractContent c = child as AbstractContent;
                    Index childIndx = Index.Create(c.Indexer.Index);
                    if (index.Equals(childIndx) && !c.hasStatus(ChangeStatus.Deleted))
                    {
                        result.Status = IndexStatus.INDEX_TAKEN;
                        result.Target = c;
                        break;
                    }
                }
            }
            else if (index.IsDecendentOf(corrected))
            {
                // Only the first non-deleted child that contains the index is searched. If no
                // child contains it, result stays null and becomes INDEX_ILLEGAL below.
                if (Children != null)
                {
                    foreach (IContent child in Children)
                    {
                        AbstractContent c = child as AbstractContent;
                        Index childIndx = Index.Create(c.Indexer.Index);
                        if (index.IsDecendentOf(childIndx) && !c.hasStatus(ChangeStatus.Deleted))
                        {
                            result = c.SearchIndex(index);
                            break;
                        }
                    }
                }
            }
            else
            {
                throw new PreProcessingException("wrong index " + index.ToString());
            }
            if (result == null)
            {
                result = new SearchResult();
                result.Status = IndexStatus.INDEX_ILLEGAL;
            }

            return result;
        }
        #endregion Services

        /// <summary>
        /// Assigns the workspace to this folder, then to every descendant: folders recursively and
        /// documents directly.
        /// </summary>
        public override void SetWorkspace(AbstractWorkspace pWorkspace)
        {
            base.SetWorkspace(pWorkspace);
            foreach (IContent content in Children)
            {
                if (content is AbstractFolder)
                {
                    ((AbstractFolder)content).SetWorkspace(pWorkspace);
                }
                else if (content is AbstractDocument)
                {
                    (content as AbstractBusinessObject).SetWorkspace(pWorkspace);
                }
            }
        }

        /// <summary>
        /// Returns the position the child held before removal, which replaceChild uses. It returns
        /// -1 when the child is null, is not a folder or document, is not in the list, or the list
        /// is null.
        /// </summary>
        public virtual int removeChild(AbstractContent absc)
        {
            int index = -1;

            if (absc != null)
            {
                if (absc is AbstractFolder || absc is AbstractDocument)
                {
                    if (children != null)
                    {
                        index = children.IndexOf(absc);
                        if (index >= 0)
                        {
                            children.Remove(absc);
                        }
                    }
                }
            }

            return index;
        }

        /// <summary>
        /// The new child takes the old child's slot. When the old one is not found, nothing is
        /// removed and the new one is not added either. Parent links and statuses are not updated
        /// here.
        /// </summary>
        public void replaceChild(AbstractContent existChild, AbstractContent newChild)
        {
            int index = removeChild(existChild);
            if (index >= 0)
            {
                children.Insert(index, newChild);
            }
        }

        public void ResetChildren()
        {
            this.SetChildren(new List<AbstractContent>());
        }

        /// <summary>
        /// Depth-first search over the subtree that matches both WorkspaceId and Index. A matching
        /// child is returned at once; a non-matching folder is searched inside before moving to the
        /// next sibling.
        /// </summary>
        public AbstractBusinessObject FindObject(ObjectId objectId)
        {
            AbstractBusinessObject abo = null;

            if (Children != null)
            {
                if (Children.Length > 0)
                {
                    foreach (IContent cont in Children)
                    {
                        if (cont.Id.WorkspaceId == objectId.WorkspaceId)
                        {
                            if (cont.Id.Index == objectId.Index)
                            {
                                abo = cont as AbstractBusinessObject;
                                break;
                            }
                        }

                        if (cont is AbstractFolder)
                        {
                            abo = (cont as AbstractFolder).FindObject(objectId);

                            if (abo != null)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return abo;
        }

        /// <summary>
        /// Compares child order by Id.Index, position by position. It returns false only when both
        /// folders have children, the counts are equal and some position differs. Different counts,
        /// or an empty side, leave the result true.
        /// </summary>
        public bool IsChildrenOrderSame(AbstractFolder cloneFolder)
        {
            bool isOrderSame = true;

            if (Children != null)
            {
                if (Children.Length > 0)
                {
                    if (cloneFolder.Children != null)
                    {
                        if (cloneFolder.Children.Length > 0)
                        {
                            if (Children.Length == cloneFolder.Children.Length)
                            {
                                for (int i = 0; i < Children.Length; i++)
                                {
                                    if (Children[i].Id.Index != cloneFolder.Children[i].Id.Index)
                                    {
                                        isOrderSame = false;
                                        break;
                                    }

                                }
                            }
                        }
                    }
                }
            }

            return isOrderSame;
        }

        /// <summary>
        /// Rebuilds the list in the clone's order from this folder's own child objects, found by
        /// WorkspaceId and Index. Clone entries with no local match are skipped, and local children
        /// absent from the clone are dropped. Example: local [A, B, C] and clone [C, A] give [C,
        /// A].
        /// </summary>
        public bool ReorderChildrenCollection(AbstractFolder cloneFolder)
        {
            bool isSuccess = true;

            try
            {
                List<AbstractContent> childColl = new List<AbstractContent>();
                for (int i = 0; i < cloneFolder.Children.Length; i++)
                {
                    AbstractContent ac = this.FindChildObject(cloneFolder.Children[i].Id);
                    if (ac != null)
                    {
                        childColl.Add(ac);
                    }

                }

                this.SetChildren(childColl);
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged and reported as false. The existing list is kept because
                // SetChildren runs only after the loop finishes.
                ILCException.HandleException(ex);
                isSuccess = false;
            }

            return isSuccess;
        }

        /// <summary>
        /// Clone entries with no local match are taken from ObjectRegistry and re-parented here.
        /// Returns false only when the rebuild throws.
        /// </summary>
        public bool RecreateFolderCollectionFromClone(AbstractFolder cloneFolder)
        {
            // Same rebuild as ReorderChildrenCollection, including dropping local children that
            // the clone lacks.
            bool isSuccess = true;

            try
            {
                List<AbstractContent> childColl = new List<AbstractContent>();
                for (int i = 0; i < cloneFolder.Children.Length; i++)
                {
                    AbstractContent ac = this.FindChildObject(cloneFolder.Children[i].Id);
                    if (ac != null)
                    {
                        childColl.Add(ac);
                    }
                    else if (ac == null && cloneFolder.Children[i] != null)
                    {
                        // If the registry returns null or a non-content object, the setParent call
                        // throws and the catch returns false, keeping the old list.
                        AbstractBusinessObject objWorkspaceContent = ObjectRegistry.getInstance().find(cloneFolder.Children[i].Id);
                        (objWorkspaceContent as AbstractContent).setParent(this);
                        childColl.Add(objWorkspaceContent as AbstractContent);
                    }

                }

                this.SetChildren(childColl);
            }
            catch (System.Exception ex)
            {
                ILCException.HandleException(ex);
                isSuccess = false;
            }

            return isSuccess;
        }

        /// <summary>
        /// Looks at direct children only and matches on WorkspaceId and Index. Returns null when no
        /// child matches.
        /// </summary>
        private AbstractContent FindChildObject(ObjectId objectId)
        {
            AbstractContent ac = null;
            if (Children != null)
            {
                foreach (IContent cont in Children)
                {
                    if (cont.Id.WorkspaceId == objectId.WorkspaceId)
                    {
                        if (cont.Id.Index == objectId.Index)
                        {
                            ac = cont as AbstractContent;
                            break;
                        }
                    }
                }
            }

            return ac;
        }

        /// <summary>
        /// This method will add the new content to the end of the parent folder.
        /// </summary>
        /// <param name="newContent">The content which needs to be move into</param>
        /// <returns>
        /// true - if children is inserted properly
        /// false - if failed.
        /// </returns>
        public bool InsertInto(AbstractContent newContent)
        {
            bool isSuccess = true;

            try
            {
                if (newContent == null)
                {
                    throw new ArgumentNullException("newContent", "Argument cannot be null");
                }

                // addChild is the subclass's own insertion, after which this folder is flagged
                // ChildrenAdded. A null argument is turned into false by the catch and is not
                // thrown to the caller.
                this.addChild(newContent);

                this.setStatus(ChangeStatus.ChildrenAdded);
            }
            catch (System.Exception ex)
            {
                isSuccess = false;
                ILCException.HandleException(ex);
            }


            return isSuccess;
        }

        /// <summary>
        /// This method will add the new content after the target content. Parent present or
        /// not the method will take care of it.
        /// </summary>
        /// <param name="newContent">Which content needs to be added after the specified content.</param>
        /// <returns>
        /// true - if method executed succesfully, 
        /// false - if failed, use log to find the problem
        /// </returns>
        public bool InsertAfter(AbstractContent newContent)
        {
            bool isSuccess = true;

            try
            {
                if (newContent == null)
                {
                    throw new ArgumentNullException("newContent", "Argument cannot be null");
                }

                // Inserts into the list that holds this folder: the parent's children, or the
                // workspace's top-level folders when there is no parent. FindIndex with the
                // predicate overload of FindChildObject finds this folder's own position by
                // WorkspaceId and Index.
                if (this.Parent != null)
                {
                    int pos = ((AbstractFolder)this.Parent).ChildrenObjects.FindIndex(FindChildObject);
                    // Insertion happens only when this folder was found and the new content is not
                    // already in the list; otherwise the method still returns true with nothing
                    // changed. Example: parent [A, this, B] becomes [A, this, new, B].
                    if (pos >= 0 && !((AbstractFolder)this.Parent).ChildrenObjects.Contains(newContent))
                    {
                        ((AbstractFolder)this.Parent).ChildrenObjects.Insert((pos + 1), newContent);
                        ((AbstractFolder)this.Parent).setStatus(ChangeStatus.ChildrenAdded);
                    }
                }
                else
                {
                    int pos = this.Workspace.TopLevelFolders.FindIndex(FindChildObject);
                    if (pos >= 0 && !this.Workspace.TopLevelFolders.Contains(newContent as AbstractFolder))
                    {
                        this.Workspace.TopLevelFolders.Insert((pos + 1), newContent as AbstractFolder);
                        // At top level the workspace, not this folder, receives ChildrenAdded.
                        this.Workspace.setStatus(ChangeStatus.ChildrenAdded);
                    }
                }
            }
            catch (System.Exception ex)
            {
                isSuccess = false;
                ILCException.HandleException(ex);
            }


            return isSuccess;
        }

        /// <summary>
        /// This method will add the new content before the target content. Parent present or
        /// not the method will take care of it.
        /// </summary>
        /// <param name="newContent">Which content needs to be added before the specified content.</param>
        /// <returns>
        /// true - if method executed succesfully, 
        /// false - if failed, use log to find the problem
        /// </returns>
        public bool InsertBefore(AbstractContent newContent)
        {
            bool isSuccess = true;

            try
            {
                if (newContent == null)
                {
                    throw new ArgumentNullException("newContent", "Argument cannot be null");
                }

                if (this.Parent != null)
                {
                    // Unlike InsertAfter, the position is not checked. Inserting at this folder's
                    // index puts the new content just ahead of it. If this folder is missing,
                    // Insert at -1 throws and the catch returns false.
                    if (!((AbstractFolder)this.Parent).ChildrenObjects.Contains(newContent))
                    {
                        int pos = ((AbstractFolder)this.Parent).ChildrenObjects.FindIndex(FindChildObject);
                        ((AbstractFolder)this.Parent).ChildrenObjects.Insert((pos), newContent);
                        ((AbstractFolder)this.Parent).setStatus(ChangeStatus.ChildrenAdded);
                    }
                }
                else
                {
                    if (!this.Workspace.TopLevelFolders.Contains(newContent as AbstractFolder))
                    {
                        int pos = this.Workspace.TopLevelFolders.FindIndex(FindChildObject);
                        this.Workspace.TopLevelFolders.Insert((pos), newContent as AbstractFolder);
                        this.Workspace.setStatus(ChangeStatus.ChildrenAdded);
                    }
                }
            }
            catch (System.Exception ex)
            {
                isSuccess = false;
                ILCException.HandleException(ex);
            }


            return isSuccess;
        }

        /// <summary>
        /// Predicate method to recognize the specific AbstractContent within a collection.
        /// </summary>
        /// <param name="childContent">AbstractContent which should be matched with collection element.</param>
        /// <returns>It will be true if both workspace id and content id match.</returns>
        private bool FindChildObject(AbstractContent childContent)
        {
            // Matches an element that has this folder's own id, which lets list searches find this
            // folder by WorkspaceId and Index.
            if (childContent.Id.WorkspaceId == this.Id.WorkspaceId && childContent.Id.Index == this.Id.Index)
            {
                return true;
            }

            return false;
        }

        public override bool EvaluateDuplicateNames(string contentName)
        {

            bool hasDuplicateNames = false;

            IContent[] folders = null;


            // Siblings come from the parent's children or, for a top-level folder, from the
            // workspace's top-level folders.
            if (this.Parent == null)
            {
                folders = this.Workspace.TopLevelFolders.ToArray();

            }
            else
            {
                folders = this.Parent.Children;
            }

            if (folders != null && folders.Length > 0)
            {

                IContent duplicateFolder = Array.Find(folders,
                    delegate(IContent childFolder)
                    {
                        // Only other folders count, and both names are compared in lower case, so
                        // a document never clashes with a folder name. Example: a sibling
                        // "Reports" matches a proposed "reports".
                        return ((childFolder is AbstractFolder) && (childFolder != this) && ((childFolder as AbstractContent).Name.ToLower() == contentName.ToLower()));
                    });

                if (duplicateFolder != null)
                {
                    hasDuplicateNames = true;
                }


            }


            return hasDuplicateNames;
        }
        /// <summary>
        /// Checks this folder's current Name against its sibling folders in the same way. When
        /// onlyEvaluate is false, it also renames this folder with the next free numeric suffix. It
        /// returns true whenever a duplicate was found, whether or not a rename took place.
        /// </summary>
        public override bool EvaluateAndAdjustDuplicateNames(bool onlyEvaluate)
        {
            bool hasDuplicateNames = false;
            IContent[] folders = null;
            if (this.Parent == null)
            {
                folders = this.Workspace.TopLevelFolders.ToArray();

            }
            else
            {
                folders = this.Parent.Children;
            }
            if (folders != null && folders.Length > 0)
            {
                IContent duplicateFolder = Array.Find(folders,
                    delegate (IContent childFolder) { return ((childFolder is AbstractFolder) && (childFolder != this) && ((childFolder as AbstractContent).Name.ToLower() == Name.ToLower())); });
                //Intelli sense for suffix
                if (duplicateFolder != null)
                {
                    if (onlyEvaluate == false)
                    {
                        int suffixValue = GetNextMaximumSuffix(folders);
                        ApplySuffix(suffixValue);
                    }
                    hasDuplicateNames = true;
                }
            }
            return hasDuplicateNames;
        }

        /// <summary>
        /// Returns one more than the highest number among numbered variants of this name in
        /// non-document siblings, starting at 2. Example: for "Report" with siblings "Report",
        /// "Report (2)" and "Report(5)", both 2 and 5 qualify, so the result is 6 and ApplySuffix
        /// makes "Report (6)".
        /// </summary>
        private int GetNextMaximumSuffix(IContent[] folderList)
        {
            int suffixVal = 2;

            if (folderList != null && folderList.Length > 0)
            {
                foreach (AbstractContent c in folderList)
                {
                    if (c is AbstractDocument == false &&
                        c != this &&
                        c.Name.ToLower().StartsWith(this.Name.ToLower()) &&
                        c.Name.EndsWith(")") &&
                        c.Name.Contains("(") == true)
                    {
                        int openingbracketPos = c.Name.LastIndexOf("(");
                        int closingbracketPos = c.Name.LastIndexOf(")");
                        // The opening bracket must not be the first character and must come before
                        // the last closing one. Text between them that does not parse, or parses
                        // to 0 or less, is ignored.
                        if (
                            (openingbracketPos > 0 && closingbracketPos > 0)
                            && (openingbracketPos < closingbracketPos)
                        )
                        {
                            string intvalue = c.Name.Substring(openingbracketPos + 1, closingbracketPos - openingbracketPos - 1);
                            int curval = 0;
                            int.TryParse(intvalue, out curval);
                            if (curval > 0)
                            {
                                // The sibling's name must be exactly this name plus the number in
                                // brackets, with or without a space, compared in lower case. So
                                // "Reports (4)" does not raise the suffix for "Report".
                                if ((!(c.Name.ToLower() != Name.ToLower() + " (" + curval + ")"))
                                    || (!(c.Name.ToLower() != Name.ToLower() + "(" + curval + ")"))
                                    || (!(c.Name.ToLower() != Name.ToLower()))
                                )
                                {
                                    if (curval >= suffixVal)
                                    {
                                        suffixVal = curval + 1;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return suffixVal;
        }

        #region AI-ML Project - Keywords extraction for smart folders
        /// <summary>
        /// Stores the caller's list reference as is, and the getter returns that same list, so
        /// changes made by either side are shared.
        /// </summary>
        public void SetSmartFolderDocumentIds(List<string> smartFolderDocumentIds)
        {
            this.smartFolderDocumentIds = smartFolderDocumentIds;
        }
        public List<string> GetSmartFolderDocumentIds()
        {
            return this.smartFolderDocumentIds;
        }
        #endregion AI-ML Project - Keywords extraction for smart folders

        #region FolderSync
        /// <summary>
        /// Reconciles this folder's children with a local folder listing in three passes. First
        /// local items are matched to children, then local items left unmatched are created, then
        /// children left unmatched are deleted. Matched subfolders are synchronized recursively
        /// during the first pass. Nothing happens when either the child list or the listing is
        /// null.
        /// </summary>
        public void SynchronizeFolder(LocalFolderInfo localFolderInfo)
        {
            var contents = this.children;
            if (contents != null && localFolderInfo != null)
            {
                var sourceContent = localFolderInfo.Children;
                if (sourceContent != null)
                {
                    // Create
                    foreach (var item in sourceContent)
                    {
                        // Each local item starts as New and keeps that status unless a child
                        // folder matches it.
                        item.Status = SynchronizeStatus.New;
                        foreach (var content in contents)
                        {
                            // Once HasSynchronize is set, a child is skipped when later local
                            // items are matched, so each child can match only one local item.
                            if (!content.HasSynchronize)
                            {
                                // A child is marked Delete as soon as it is compared and is
                                // cleared only by a match.
                                content.SynchStatus = SynchronizeStatus.Delete;
                                // Folders match by a case-insensitive comparison of the local name
                                // with OriginalName. A match clears both statuses, marks the child
                                // as synchronized and recurses into it.
                                if (item is LocalFolderInfo && content is AbstractFolder)
                                {
                                    if (item.Name.ToLower().Equals(content.OriginalName.ToLower()))
                                    {
                                        item.Status = SynchronizeStatus.None;
                                        content.SynchStatus = SynchronizeStatus.None;
                                        content.HasSynchronize = true;
                                        (content as AbstractFolder).SynchronizeFolder(item as LocalFolderInfo);
                                        break;
                                    }
                                }
                                else if (item is LocalFileInfo && content is AbstractDocument)
                                {
                                    // Documents must match on both the name without extension and
                                    // the extension, case-insensitively. The matched document is
                                    // handed to SynchronizeDocument and the scan for this item
                                    // ends.
                                    if ((item as LocalFileInfo).NameWithoutExt.ToLower().Equals(content.OriginalName.ToLower()) &&
                                        (item as LocalFileInfo).Ext.ToLower().Equals((content as AbstractDocument).Extension.ToLower()))
                                    {
                                        (content as AbstractDocument).SynchronizeDocument(item as LocalFileInfo);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // add
                    List<string> locationPaths = new List<string>();
                    foreach (var item in sourceContent)
                    {
                        // Local items still marked New are created together at the top of this
                        // folder through the workspace.
                        if (item.Status == SynchronizeStatus.New)
                        {
                            locationPaths.Add(item.Path);
                        }
                    }
                    if (locationPaths.Count > 0)
                    {
                        this.Workspace.CreateContent(locationPaths.ToArray(), this, ContentLocation.Top, false, false, false);
                    }


                    // Delete
                    List<AbstractContent> deleteContents = new List<AbstractContent>();
                    // A child still carrying Delete was compared at least once without a match.
                    // With an empty local listing no child is compared, so this call marks none.
                    foreach (var content in contents)
                    {
                        if (content.SynchStatus == SynchronizeStatus.Delete)
                        {
                            deleteContents.Add(content);
                        }
                    }
                    if (deleteContents.Count > 0)
                    {
                        this.Workspace.Delete(deleteContents.ToArray());
                    }
                }
            }
        }
        #endregion

        #region Custom Serialization
        /// <summary>
        /// Writes the base content fields first, then the folder fields under the keys the
        /// deserializing constructor reads back, including the full child list. Any failure is
        /// logged and rethrown as SaveRetrievePersistedDataException.
        /// </summary>
        public void SetFolderSerializationProperties(SerializationInfo info, StreamingContext context)
        {
            try
            {
                SetContentSerializationInfo(info, context);

                //Transfer content specific variables here
                info.AddValue("ChildrenObjects", ChildrenObjects);
                info.AddValue("AggregateStatus", this.AggregateStatus);

                info.AddValue("ContainerType", this.ContainerType);
                info.AddValue("IsPublic", this.IsPublic);
                info.AddValue("WorkspacePermission", this.WorkspacePermission);

            }
            catch (System.Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving AbstractFolder", ex);
            }
        }
        public AbstractFolder()
        {
        }

        /// <summary>
        /// Restores the fields written by SetFolderSerializationProperties after the base
        /// constructor has read the content fields. Parent links of the restored children are not
        /// set here; SetParentForFolderContent or ReWireChildren rebuild them.
        /// </summary>
        public AbstractFolder(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

            try
            {
                this.aggregateStatus = (ChangeStatus)PersistenceUtility.GetObjectPropertyValue(info, "AggregateStatus", typeof(ChangeStatus));
                this.containerType = (ContainerType)PersistenceUtility.GetObjectPropertyValue(info, "ContainerType", typeof(ContainerType));
                // IsPublic falls back to false when the key is absent.
                this.IsPublic = PersistenceUtility.SetSerializedBoolValue(info, "IsPublic", false);
                this.WorkspacePermission = PersistenceUtility.GetStringPropertyValue(info, "WorkspacePermission");
                this.ChildrenObjects = ((List<AbstractContent>)PersistenceUtility.GetObjectPropertyValue(info, "ChildrenObjects", typeof(List<AbstractContent>)));
            }
            catch (System.Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving AbstractFolder", ex);
            }

        }
        #endregion Custom Serialization

        /// <summary>
        /// Sets this folder as the parent of every item in the given list and recurses into each
        /// subfolder's own list. A null or empty list does nothing.
        /// </summary>
        public void SetParentForFolderContent(List<AbstractContent> childrenList)
        {
            if (childrenList != null && childrenList.Count > 0)
            {
                foreach (AbstractContent con in childrenList)
                {
                    con.setParent(this);
                    if (con is AbstractFolder)
                    {
                        (con as AbstractFolder).SetParentForFolderContent((con as AbstractFolder).ChildrenObjects);
                    }
                }
            }
        }

        #region AddFolder/Doc Create Permission

        /// <summary>
        /// Add/Folder create Permission property from Folder Model
        /// By default for now, its set to true. since we dont have a property from
        /// folder model.
        /// </summary>
        public bool CreateAllowed
        {
            get
            {
                return this.createAllowed;
            }
            set
            {
                this.createAllowed = value;
            }
        }

        /// <summary>
        /// To store value when user with CMF mode and no FolderCreatePermission, this will be set to false
        /// else will be true by defaullt
        /// </summary>
        public bool FolderCreateAllowed { get; set; }
        #endregion
        #region FolderCFUpdateAllowed

        /// <summary>
        /// To store value when user with CMF mode and no FolderCFPermission, this will be saved to false
        /// else will be true by defaullt
        /// </summary>
        public bool FolderCFUpdateAllowed { get; set; }
        #endregion
        #region ContentSortOrderChange
        /// <summary>
        /// This method sort the contents based on IL Order
        /// </summary>
        public 
            List<AbstractContent> GeContentsSortOrderChanged()
        {
            // Collects direct children that are flagged Reordered and already have a CurrentID, in
            // list order; nothing is sorted.
            List<AbstractContent> lstContentChanged = new List<AbstractContent>();

            if (this.children != null)
            {
                foreach (AbstractContent content in this.children)
                {
                    if (
                        content.hasStatus(ChangeStatus.Reordered) &&
                        !string.IsNullOrEmpty(content.CurrentID) //ILDDP-56098 - If openCloseflag is lower back inbetween, CurrentID will be null for new content
                    )
                    {
                        lstContentChanged.Add(content);
                    }
                }
            }
            return lstContentChanged;
        }
        #endregion
        #region Martix X6

        /// <summary>
        /// Returns null by default. handleFolderActionGetFolderContents forwards whatever an
        /// override returns.
        /// </summary>
        public virtual IContent[] GetFolderContents()
        {
            return null;
        }

        public IWorkspace GetWorkspace()
        {
            return this.Workspace;
        }

        #region ArcLazyLoad
        /// <summary>
        /// In order to determine if FetchChildren/Populate is called at least once for the ArcLive
        /// </summary>
        public bool IsLoaded
        {
            get
            {
                // Only defined for an Arc-enabled, lazily loaded workspace. Any other workspace
                // throws NotImplementedException, and HasFolders behaves the same way.
                if (this.Workspace.ArcEnabled && this.Workspace.IsWorkspaceLazyLoaded)
                {
                    // A folder flagged Created is treated as loaded, and reading IsLoaded sets
                    // IsChildrenLoaded for it as a side effect.
                    if (this.hasStatus(ChangeStatus.Created))
                    {
                        this.IsChildrenLoaded = true;
                    }
                    return this.IsChildrenLoaded;
                }
                else
                {
                    throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// In order to determine if folder has any folders within it after lazy load is invoked
        /// </summary>
        public bool HasFolders
        {
            get
            {
                if (this.Workspace.ArcEnabled && this.Workspace.IsWorkspaceLazyLoaded)
                {
                    // Before the children are loaded, the cached hasFolders value set through the
                    // setter is returned. After loading, the answer comes from the actual child
                    // list and is true as soon as one child is a folder.
                    if (!IsLoaded)
                    {
                        return this.hasFolders;
                    }
                    else if (this.children == null || this.children.Count <= 0)
                    {
                        return false;
                    }
                    else
                    {
                        foreach (AbstractContent content in this.children)
                        {
                            if (content is AbstractFolder)
                            {
                                return true;
                            }
                        }
                        return false;
                    }
                }
                else
                {
                    throw new NotImplementedException();
                }
            }
            set
            {
                this.hasFolders = value;
            }
        }

        #endregion

        #region Command Client Support
        public override void Dispose()
        {
            // Disposes each direct child; deeper levels are reached through the children's own
            // Dispose.
            if (ChildrenObjects != null)
            {
                foreach (AbstractContent obj in ChildrenObjects)
                {
                    obj.Dispose();
                }
            }
        }

        #endregion

        #region Surround Document/Folder With Esses
        protected override void ApplySuffix(int suffixVal)
        {
            // Appends the suffix as " (n)" and keeps it in suffix; zero or negative values change
            // nothing. Content not flagged Created is marked Renamed. Example: "Report" with 6
            // becomes "Report (6)".
            if (suffixVal > 0)
            {
                this.Name = this.Name + " (" + suffixVal + ")";
                this.suffix = " (" + suffixVal + ")";
                if (!this.hasStatus(ChangeStatus.Created))
                {
                    this.setStatus(ChangeStatus.Renamed);
                }
            }
        }
        #endregion

        #region Get All Metadata
        public void GenerateMetadata(ref System.Collections.Generic.List<string> headers)
        {
            // A null list is created here, which is why the list is passed by ref.
            if (headers == null)
            {
                headers = new List<string>();
            }

            string documentLine = string.Empty;
            #region Folder
            // Appends one tab-separated line for this folder, then lines for the whole subtree in
            // child order, then this folder's custom field summary if it has one. A folder's
            // summary line therefore comes after all of its descendants.
            string folderPath = this.GetContentPath();
            // Drops the last path segment so the column holds the containing path. Example:
            // "Root\Sub\Leaf" gives "Root\Sub". A path with no backslash, or whose last backslash
            // is at position 0 or 1, gives an empty string.
            if (!string.IsNullOrEmpty(folderPath) && folderPath.LastIndexOf("\\") > 1)
            {
                folderPath = folderPath.Substring(0, folderPath.LastIndexOf("\\"));
            }
            else
            {
                folderPath = string.Empty;
            }
            // The columns are CurrentID, the localized folder label, the containing path and the
            // name, followed by a trailing tab.
            documentLine = this.CurrentID + "\t" + ILResources.GetString("BulkImport_Folder") + "\t" + folderPath + "\t" + this.Name + "\t";

            headers.Add(documentLine);
            #endregion

            #region Children
            if (this.Children != null && this.Children.Length > 0)
            {
                foreach (AbstractContent child in this.Children)
                {
                    // Any child that is not a folder is treated as a document here.
                    if (child is AbstractFolder)
                    {
                        (child as AbstractFolder).GenerateMetadata(ref headers);
                    }
                    else
                    {
                        (child as AbstractDocument).GenerateMetadata(ref headers);
                    }
                }
            }
            #endregion

            #region CustomField
            //IL8 CF Changes
            string cfValues = GetCFValues();
            if (!string.IsNullOrEmpty(cfValues))
            {
                headers.Add(cfValues);
            }

            #endregion
        }

        #region IL8 CF Changes
        /// <summary>
        /// Builds a summary of the textbox fields that hang off this folder's dropdown values. For
        /// each active published dropdown field, it finds this folder's chosen value and asks the
        /// field for that value's child fields. It then collects the textbox ones this folder also
        /// has, as Label:value pairs.
        /// </summary>
        private string GetCFValues()
        {
            string value = "";
            // Returns an empty string unless this folder has custom fields and the workspace has
            // custom fields both enabled and published to the server.
            if (this.CustomFields != null && this.CustomFields.Length > 0
            && this.Workspace != null
            && this.Workspace.IsCustomFieldEnabled
            && this.Workspace.IsCustomFieldStatusServerPublished)
            {
                string str = string.Empty;
                // childs is reset for each dropdown, so a dropdown with no value has no children.
                ICustomField[] childs = null;
                foreach (CustomField cf in this.Workspace.GetActivePublishedCustomFields(CustomFieldType.DROPDOWN))
                {
                    str = string.Empty;
                    childs = null;
                    foreach (CustomFieldValue cfv in this.customFields)
                    {
                        if (cfv.CustomField != null && cfv.CustomField.FieldId == cf.FieldId)
                        {
                            childs = cfv.CustomField.GetChildrens(cfv.FieldValue);
                            break;
                        }
                    }

                    if (childs != null && childs.Length > 0)
                    {
                        string subStr = string.Empty;
                        foreach (CustomField cfChild in childs)
                        {
                            foreach (CustomFieldValue _cfv in this.customFields)
                            {
                                if (_cfv.CustomField != null && _cfv.CustomField.FieldId == cfChild.FieldId && _cfv.CustomField.FieldType == CustomFieldType.TEXTBOX)
                                {
                                    subStr = subStr + _cfv.CustomField.Label + ":" + _cfv.FieldValue + ",";
                                }
                            }
                        }
                        // The trailing comma is cut off, and results from different dropdowns are
                        // appended with no separator between them. Example: pairs Region:North and
                        // Code:7 under one dropdown give "Region:North,Code:7".
                        if (subStr != null && subStr.Length > 0)
                        {
                            subStr = subStr.Substring(0, subStr.Length - 1);
                        }
                        value = value + subStr;
                    }
                }
            }

            return value;
        }
        #endregion
        #endregion

        #region Populate Child Content 

        /// <summary>
        /// Populate the child contents by relationship table mapped object
        /// </summary>
        /// <param name="contentObjectList">Child Content</param>
        public virtual void PopulateChildContent(List<IBusinessObject> contentObjectList)
        {
            // remove all the children before populate
            if (this.ChildrenObjects == null)
                this.ChildrenObjects = new List<AbstractContent>();
            else
                this.ChildrenObjects.Clear();

            // Previous children are dropped even when the new list is null or empty, which leaves
            // the folder with no children.
            if (contentObjectList != null && contentObjectList.Count > 0)
            {
                foreach (IBusinessObject irrlBaseobject in contentObjectList)
                {
                    // Items that are not AbstractContent are skipped. Each added child gets this
                    // folder as parent and ParentID and inherits its indexing: IsIndexed is
                    // copied, and so is the index string, or an empty string when this folder is
                    // not indexed.
                    if (irrlBaseobject is AbstractContent)
                    {
                        AbstractContent irrlContent = irrlBaseobject as AbstractContent;
                        this.ChildrenObjects.Add(irrlContent);
                        irrlContent.setParent(this);
                        irrlContent.ParentID = this.CurrentID;
                        irrlContent.Indexer.IsIndexed = this.Indexer.IsIndexed;
                        irrlContent.Indexer.Index = this.Indexer.IsIndexed ? this.Indexer.Index : string.Empty;
                    }
                }
            }
        }

        #endregion

        #region IL8 CF Changes
        /// <summary>
        /// Assigne the CF along with current folder
        /// </summary>
        /// <param name="fieldId">FieldId</param>
        /// <param name="value">Value</param>
        /// <param name="fieldDefinitions">Published Folder/Document CF's</param>
        public void SetCustomFields(string fieldId, string value, ICustomField[] fieldDefinitions)
        {
            // The typed value list is changed only when definitions were passed and the workspace
            // knows the field id. The dictionary update at the end runs in every case.
            if (fieldDefinitions != null && fieldDefinitions.Length > 0)
            {
                // WORKSPACE SETTINGS CHANGES - FOLDER FIELD / DOCUMENT FIELD
                ICustomField field = this.Workspace.FindCustomField(fieldId);
                if (field != null)
                {
                    if (this.customFields == null)
                        this.customFields = new List<CustomFieldValue>();

                    // An existing entry for the field is updated in place, so each field id has at
                    // most one CustomFieldValue. A new one is brought online, registered in this
                    // workspace, linked to the field and to this folder, and only then given its
                    // value.
                    CustomFieldValue cfv = this.customFields.Find(delegate (CustomFieldValue obj) { return obj.CustomField.FieldId.Equals(fieldId); });
                    if (cfv == null)
                    {
                        cfv = new CustomFieldValue(this.Workspace);
                        cfv.online();
                        cfv.register(this.Workspace.Id.WorkspaceId);

                        cfv.CustomField = field;
                        cfv.AppliedTo = this;
                        cfv.SetFieldValue(value);

                        this.customFields.Add(cfv);
                    }
                    else
                    {
                        cfv.UpdateFieldValue(value);
                    }
                }
            }
            PopulateCustomFieldDictionary(fieldId, value);
        }

        #endregion

        #region Protected Method/override

        /// <summary>
        /// Registers the base handlers first, then maps each folder action type to the handler that
        /// answers it. Most handlers below read one property; several check the action type and
        /// return null or false when given another type.
        /// </summary>
        protected override void addHandlers()
        {
            base.addHandlers();
            this.addHandler(typeof(FolderActionGetIndex), new ActionHandler(this.handleGetIndex));
            this.addHandler(typeof(FolderActionGetParent), new ActionHandler(this.handleGetParent));
            this.addHandler(typeof(FolderActionGetChildren), new ActionHandler(this.handleGetChildren));
            this.addHandler(typeof(FolderActionGetCustomFields), new ActionHandler(this.handleGetCustomFields));

            this.addHandler(typeof(FolderActionGetFolderContents), new ActionHandler(this.handleFolderActionGetFolderContents));
            this.addHandler(typeof(FolderActionEffectiveDate), new ActionHandler(this.handleSetEffectiveDate));
            this.addHandler(typeof(FolderActionCreateAllowed), new ActionHandler(this.handleCreateAllowed));
            this.addHandler(typeof(FolderActionFolderCreateAllowed), new ActionHandler(this.handleFolderCreateAllowed));
            this.addHandler(typeof(FolderActionFolderCFUpdateAllowed), new ActionHandler(this.handleFolderCFUpdateAllowed));

            this.addHandler(typeof(FolderActionSetNote), new ActionHandler(this.handleSetNote));
            this.addHandler(typeof(FolderActionFindDocument), new ActionHandler(this.HandleFindDocument));
            this.addHandler(typeof(FolderActionIsLoaded), new ActionHandler(this.handleIsLoaded));
            this.addHandler(typeof(FolderActionHasFolders), new ActionHandler(this.handleHasFolders));
            this.addHandler(typeof(FolderActionWorkspace), new ActionHandler(this.handleGetWorkspace));
        }

        private object handleGetCustomFields(AbstractAction baseAction)
        {
            object retVal = null;
            if (baseAction is FolderActionGetCustomFields)
            {
                retVal = this.CustomFields;
            }

            return retVal;
        }

        private object handleIsLoaded(AbstractAction baseAction)
        {
            return this.IsLoaded;
        }

        private object handleGetWorkspace(AbstractAction baseAction)
        {
            return this.GetWorkspace();
        }

        private object handleHasFolders(AbstractAction baseAction)
        {
            return this.HasFolders;
        }

        private object handleSetNote(AbstractAction baseAction)
        {
            object retVal = null;
            FolderActionSetNote xAction = baseAction as FolderActionSetNote;
            if (xAction != null)
            {
                retVal = this.SetNote(xAction.Note);
            }
            return retVal;
        }

        private object handleCreateAllowed(AbstractAction baseAction)
        {
            if ((baseAction != null) && (baseAction is FolderActionCreateAllowed))
            {
                return this.CreateAllowed;
            }

            return false;
        }

        private object handleFolderCreateAllowed(AbstractAction baseAction)
        {
            if ((baseAction != null) && (baseAction is FolderActionFolderCreateAllowed))
            {
                return this.FolderCreateAllowed;
            }

            return false;
        }

        private object handleFolderCFUpdateAllowed(AbstractAction baseAction)
        {
            if ((baseAction != null) && (baseAction is FolderActionFolderCFUpdateAllowed))
            {
                return this.FolderCFUpdateAllowed;
            }

            return false;
        }

        private object handleGetIndex(AbstractAction baseAction)
        {
            return this.Indexer.Index;
        }

        private object handleGetParent(AbstractAction baseAction)
        {
            return this.Parent;
        }

        private object handleGetChildren(AbstractAction baseAction)
        {
            return Children;
        }

        private object handleFolderActionGetFolderContents(AbstractAction baseAction)
        {
            return this.GetFolderContents();
        }

        private object handleSetEffectiveDate(AbstractAction baseAction)
        {
            FolderActionEffectiveDate folderAction = baseAction as FolderActionEffectiveDate;
            if (folderAction != null)
            {
                // Returns null whether or not the date was applied.
                this.setEffectiveDate(folderAction.EffectiveDateTime);
            }
            return null;
        }

        private object HandleFindDocument(AbstractAction baseAction)
        {
            FolderActionFindDocument action = baseAction as FolderActionFindDocument;

            return this.FindDocument(action.DocID, action.DocName);
        }

        /// <summary>
        /// Finds the document in folder children collection for the specific document id
        /// </summary>
        /// <param name="docID">To match the document</param>
        /// <returns></returns>
        public IDocument FindDocument(string docID, string docName)
        {
            // Searches direct children only. With an id and no name, the first document whose
            // CurrentID compares equal to the id is returned. With a name, name plus extension
            // must match ignoring case, and a given id must match as well. With neither, or on any
            // exception, null is returned.
            try
            {
                IContent[] childers = this.Children;
                if (childers == null || childers.Length <= 0)
                {
                    return null;
                }

                foreach (IContent child in childers)
                {
                    IDocument document = child as IDocument;
                    if (document == null)
                        continue;

                    if (!string.IsNullOrEmpty(docID))
                    {
                        if (string.Compare(document.CurrentID, docID) != 0)
                            continue;

                        if (string.IsNullOrEmpty(docName))
                            return document;
                    }

                    // getName() and Extension are joined directly before the case-insensitive
                    // compare. For example, a document "Plan" with Extension ".pdf" matches
                    // "PLAN.pdf".
                    if (!string.IsNullOrEmpty(docName) && string.Compare((document.getName() + document.Extension), docName, true) == 0)
                    {
                        return document;
                    }
                }

                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Compare document by name with another documents name in folder children. 
        /// If name matches returns the value 0
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private int CompareDocumentByName(AbstractContent x, object y)
        {
            // Returns 0 when the names are equal ignoring case. A document argument is compared by
            // name alone; a string argument is compared with name plus extension, and only when x
            // is a document. Nulls and every other combination return -1.
            if (x == null || y == null)
                return -1;

            if (y is IDocument)
            {
                IDocument yDocument = y as IDocument;
                return string.Compare(x.getName(), yDocument.getName(), true);
            }
            else if (x is IDocument && y is string)
            {
                string xDocument = x.getName() + (x as IDocument).Extension;
                string yName = y.ToString();

                if (string.Compare(xDocument, yName, true) == 0)
                    return 0;

                return string.Compare(xDocument, yName, true);
            }

            return -1;
        }
        /// <summary>
        /// Compare document by ID with another documents ID number in the loop
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private int CompareDocumentByID(AbstractContent x, object y)
        {
            // Compares CurrentID values with CompareTo, which is case-sensitive. A document
            // argument supplies its CurrentID, and a string argument is used as the id when x is a
            // document. Nulls and every other combination return -1.
            if (x == null || y == null)
                return -1;

            if (y is IDocument)
            {
                IDocument yDocument = y as IDocument;
                return x.CurrentID.CompareTo(yDocument.CurrentID);
            }
            else if (x is IDocument && y is string)
            {
                string yName = y.ToString();

                if (x.CurrentID.CompareTo(yName) == 0)
                    return 0;

                return x.CurrentID.CompareTo(yName);
            }

            return -1;
        }

        #endregion
        #endregion
    }
}
