using System;
using Lanvivio.Common.BusinessObject.Interface;
using Action = Lanvivio.Common.BusinessObject.Action;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    /// <summary>    
    /// Remote proxy for File or Folder.
    /// </summary>
    [System.Serializable]
    public class ContentProxy : AbstractProxy, IContent
    {
        /// <summary>
        /// These fields are cached client-side and are set by whoever builds the proxy, not
        /// fetched.
        /// </summary>
        private DateTime? lastUpdatedDate;
        private long size;
        private string name;
        private string currentId;
        private bool hasNotDeletedContainerChildrens;
        private bool hasDeletedContainerChildrens;
        private string displayType;
        private Lanvivio.Common.BusinessObject.Indexer indexer;

        public ContentProxy(Lanvivio.Common.BusinessObject.ObjectId id) : base(id) { }

        /// <summary>
        /// Gets or sets the last updated date.
        /// </summary>
        /// <value>The last updated date.</value>
        public DateTime? LastUpdatedDate
        {
            get { return lastUpdatedDate; }
            set { lastUpdatedDate = value; }
        }

        /// <summary>
        /// Gets the effectie date of the file or folder.
        /// </summary>
        /// <value>The effective date.</value>        
        public DateTime? EffectiveDate
        {
            get
            {
                 // Asked of the back end on each read; a null reply gives a null date, not an
                 // error.
                 Action.ContentActionEffectiveDate request = new Action.ContentActionEffectiveDate(this.Id);
                 return (DateTime?) this.send(request);
            }
        }

        /// <summary>
        /// Gets the size.
        /// </summary>
        /// <value>The size.</value>
        public long Size
        {
            get { return size; }
            set { size = value; }
        }
        /// <summary>
        /// Sets name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            // Write-only: reading goes through getName(), which returns this stored value.
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the current ID.
        /// </summary>
        /// <value>The current ID.</value>
        public string CurrentID
        {
            get { return currentId; }
            set { currentId = value; }
        }

        /// <summary>
        /// Gets the name of this file or folder.
        /// </summary>
        /// <returns>The name of this file or folder</returns>
        public virtual string getName()
        {
            // Returns the cached name, so after Rename it holds the old value until Name is set
            // again.
            return name;
        }

        /// <summary>
        /// Renames the file or folder.
        /// </summary>
        /// <param name="newName">The new name.</param>
        /// <returns></returns>
        public virtual Response Rename(string newName)
        {
            // The action is a folder action but is used for files as well; the new name goes
            // unvalidated unless validateRename is called first.
            Action.FolderActionRename request = new Action.FolderActionRename(this.Id);
            request.NewName = newName;
            return (Response) this.send(request);
        }

        /// <summary>
        /// Determines whether this file can be renamed. Note that a file and folder cannot
        /// be rename if it is a being uploaded and converted.
        /// </summary>
        /// <returns>true if this file or folder can be renamed.</returns>
        public virtual Response CanRename()
        {
            // The answer comes as a Response, not a bool, so callers read the outcome from that
            // object.
            Action.ContentActionCanRename request = new Action.ContentActionCanRename(this.Id);
            return (Response) this.send(request);
        }

        /// <summary>
        /// Validates the rename.
        /// </summary>
        /// <param name="newName">The new name to be validated.</param>
        public virtual NameValidationResponse validateRename(string newName)
        {
            // Only checks the name; nothing is renamed until Rename is called.
            Action.ContentActionValidateRename request = new Action.ContentActionValidateRename(this.Id);
            request.NewName = newName;
            return (NameValidationResponse)this.send(request);
        }

        /// <summary>
        /// Validating the indexing feild 
        /// </summary>
        /// <param name="newIndex">The new index to be validated.</param>
        public virtual IndexingErrorResponce validateIndexing(string newIndex)
        {
            Action.ContentActionValidateIndexing request = new Action.ContentActionValidateIndexing(this.Id);
            request.NewIndex = newIndex;
            return (IndexingErrorResponce)this.send(request);
        }

        /// <summary>
        /// Gets or sets a value indicating whether this container's children has not been deleted sub folders or not.
        /// </summary>
        /// <value>
        /// 	true if this container's children has not been deleted sub folders or not; otherwise, false.
        /// </value>
        public bool HasNotDeletedContainerChildrens
        {
            get { return hasNotDeletedContainerChildrens; }
            set { hasNotDeletedContainerChildrens = value;}
        }
        /// <summary>
        /// Gets or sets a value indicating whether this container has nested deleted sub folders or not.
        /// </summary>
        /// <value>
        /// 	true if this container has nested deleted sub folders or not; otherwise, false.
        /// </value>
        public bool HasDeletedContainerChildrens
        {
            get { return hasDeletedContainerChildrens; }
            set { hasDeletedContainerChildrens = value;}
        }
        /// <summary>
        /// Gets or sets the type of the display.
        /// </summary>
        /// <value>The type of the display.</value>
        public string DisplayType
        {
            get { return displayType; }
            set { displayType = value; }
        }

        /// <summary>
        /// Gets or sets the indexer.
        /// </summary>
        /// <value>The indexer.</value>
        public Lanvivio.Common.BusinessObject.Indexer Indexer
        {
            get { return indexer; }
            set { indexer = value;}
        }

        /// <summary>
        /// Gets a value indicating whether permissions have been applied.
        /// </summary>
        /// <value>
        /// 	true if permissions have been applied; otherwise, false.
        /// </value>
        public bool IsPermissionApplied
        {
            get
            {
                // Read from the back end each time, unlike the cached flags above.
                Action.ContentActionIsPermissionApplied request = new Action.ContentActionIsPermissionApplied(this.Id);
                return (bool)this.send(request);
            }
        }

        /// <summary>
        /// Gets an array of user permissions for this file or folder.
        /// </summary>
        /// <returns>an array of user permissions for this file or folder.</returns>
        public IUserPermission[] GetUserPermissions()
        {
            Action.ContentActionGetUserPermissions request = new Action.ContentActionGetUserPermissions(this.Id);
            return (IUserPermission[])this.send(request);
        }
        
        /// <summary>
        /// Gets an array of group permissions.
        /// </summary>
        /// <returns>an array of group permissions.</returns>
        public IGroupPermission[] GetGroupPermissions()
        {
            Action.ContentActionGetGroupPermissions request = new Action.ContentActionGetGroupPermissions(this.Id);
            return (IGroupPermission[])this.send(request);
        }

        /// <summary>
        /// Gets the permissions of the group
        /// </summary>
        /// <param name="workspaceGroup">The group the permissions of which are to be obtained</param>
        /// <returns>GroupPermissionSet of the group.</returns>
        public Lanvivio.Common.BusinessObject.GroupPermissionSet GetPermissionApplied(Lanvivio.Common.BusinessObject.Interface.IWorkspaceUserGroup workspaceGroup)
        {
            Action.ContentActionGetPermissionApplied request = new Action.ContentActionGetPermissionApplied(this.Id);
            request.WorkspaceGroup = workspaceGroup;
            return (Lanvivio.Common.BusinessObject.GroupPermissionSet)this.send(request);
        }

        /// <summary>
        /// Sets the permission applied.
        /// </summary>
        /// <param name="workspaceGroup">The workspace group.</param>
        /// <param name="permissionOptionType">Type of the permission option.</param>
        /// <param name="optionValue">if set to <c>true</c> [option value].</param>
        /// <returns></returns>
        public WSBResponse SetPermissionApplied(Lanvivio.Common.BusinessObject.Interface.IWorkspaceUserGroup workspaceGroup, Lanvivio.Common.BusinessObject.PermissionOptionType permissionOptionType, bool optionValue)
        {
            Action.ContentActionSetPermissionApplied request = new Action.ContentActionSetPermissionApplied(this.Id);
            // One option for one group per call; setting several options takes several round
            // trips.
            request.WorkspaceGroup = workspaceGroup;
            request.PermissionOptionType = permissionOptionType;
            request.OptionValue = optionValue;
            return (WSBResponse)this.send(request);
        }

        /// <summary>
        /// Fetched again on every read, so keep the array instead of reading the property in a
        /// loop.
        /// </summary>
        public Lanvivio.Common.BusinessObject.ContentVersion[] ContentVersions
        {
            get
            {
                Action.ContentActionGetContentVersions request = new Action.ContentActionGetContentVersions(this.Id);
                return (Lanvivio.Common.BusinessObject.ContentVersion[])this.send(request);
            }
        }

        public WSBResponse SetContentGroupPermissions(Lanvivio.Common.BusinessObject.GroupPermissionObject[] groupPermissions, bool replace)
        {
            Action.ContentActionSetContentGroupPermissions request = new Action.ContentActionSetContentGroupPermissions(this.Id);
            request.GroupPermissions = groupPermissions;
            // The replace flag tells the back end whether to swap the group set or add to it.
            request.Replace = replace;
            return (WSBResponse)this.send(request);
        }

        public WSBResponse CopyPermissions()
        {
            // CopyPermissions and PastePermissions keep no state here; what is copied is held by
            // the back end between the two calls.
            Action.ContentActionCopyPermissions request = new Action.ContentActionCopyPermissions(this.Id);
            return (WSBResponse)this.send(request);
        }

        /// <summary>
        /// Pastes the permissions.
        /// </summary>
        /// <returns></returns>
        public WSBResponse PastePermissions()
        {
            // Works only on what an earlier CopyPermissions call left on the back end.
            Action.ContentActionPastePermissions request = new Action.ContentActionPastePermissions(this.Id);
            return (WSBResponse)this.send(request);
        }
    }
}
