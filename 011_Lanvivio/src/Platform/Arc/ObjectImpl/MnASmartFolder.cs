/*
 * A folder in the workspace tree that accepts only MnADocument children and reports their summed
 * size. It turns down renaming, indexing, DCM settings and group permission changes, either with
 * failure responses or with exceptions. Name and ILname are kept in step through the ILname setter
 * and setName. LastModifiedDate feeds setLastUpdatedDate. clone and SetPropertiesFromClone copy
 * the same set of properties in opposite directions. clone also deep-copies the children that are
 * not marked Updated. Available actions are rebuilt into the shared availActionsList on each call,
 * and that list is left empty while the workspace index is frozen.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.WSBException;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using System.Web;

namespace Lanvivio.Platform.Arc.ObjectImpl
{
    [Serializable]
    public class MnASmartFolder : AbstractFolder
    {
       
        /// <summary>
        /// Stays null until something assigns it; neither clone nor SetPropertiesFromClone copies
        /// it.
        /// </summary>
        private Dictionary<string, string> customFieldsList;
        private CompareResult compareResult;
        private bool value;
        private string iLname;
        private DateTime? lastModifiedDate;
        private string version;
        public override Dictionary<string, string> CustomFieldsList
        {
            get { return customFieldsList; }
            set { customFieldsList = value; }
        }

        public string ILname
        {
            get { return iLname; }
            // Setting ILname also overwrites Name, so getName returns the same text afterwards.
            set { iLname = value;
            this.Name = value;
            }
        }

        public DateTime? LastModifiedDate
        {
            get { return lastModifiedDate; }
            // Also pushes the value through setLastUpdatedDate, so assigning this property updates
            // the inherited last-updated date as well.
            set { lastModifiedDate = value;
            this.setLastUpdatedDate(value);
            
            }
        }

        public string Version
        {
            get { return version; }
            set { version = value; }
        }
        /// <summary>
        /// The parent is kept only in this private field; setParent writes it and the Parent
        /// property reads it.
        /// </summary>
        private AbstractFolder parent;

		public MnASmartFolder(AbstractWorkspace workspace) : base(workspace)
		{
			// The inherited children list starts empty, so getSize returns 0 and clone copies no
			// children until documents are added.
			children = new List<AbstractContent>();
		}

        public override long MaxNameLength
        {
            get
            {
                // The limit comes from the workspace on each read, so a workspace must be set
                // before this is used.
                return Workspace.GetMaxFolderNameLength();
            }
        }
        public override void SetChildren(List<AbstractContent> pChildren)
        {

            base.SetChildren(pChildren);
        }


        public override void addChild(AbstractContent child)
        {
            // Only MnADocument children are accepted. Any other content, including null, throws a
            // plain Exception and leaves the list unchanged.
            if (child is MnADocument)
            {
                this.children.Add(child);
            }
            else
            { throw new Exception("trying to add an unsupported content to folder"); }


        }

        public override void deleteChild(AbstractContent child)
        {
            // Removing a document that is not in the list does nothing. Content that is not an
            // MnADocument throws before the list is touched.
            if (child is MnADocument)
            {
                this.children.Remove(child);
            }
            else
            { throw new Exception("trying to add an unsupported content to folder"); }


        }

        public override void setParent(AbstractFolder parent)
        {
            this.parent = parent;
        }


        public override string getName()
        {
            return this.Name;
        }

        /// <summary>
        /// Always reports no duplicate, whatever name is given.
        /// </summary>
        public virtual bool IsDuplicateOnSameLevel(string newName)
        {
            return false;
        }

        public override DateTime? getLastUpdatedDate()
        {
            return this.LastUpdatedDate;
        }

        /// <summary>
        /// When indexed, the index and the name are joined by one space; for example, index "3" and
        /// name "Reports" give "3 Reports". When not indexed, the plain name is returned.
        /// </summary>
        public override string getDisplayName()
        {
            string tempName = string.Empty;
            if (this.Indexer.IsIndexed)
            {
                tempName = this.Indexer.Index + " " + getName();
            }
            else
            {
                tempName = getName();
            }
            return tempName;
        }

        public void setName(string name)
        {
            // Assigning ILname already sets Name, so the second assignment writes the same value
            // again.
            this.ILname = name;
            this.Name = name;
        }


        public override IFolder Parent
        {
            get { return parent; }
        }

        /// <summary>
        /// Always fails; the name can only be changed through ILname or setName.
        /// </summary>
        public override Response Rename(string newName)
        {
            return Response.Failure;
        }


        public override void SetPropertiesFromClone(AbstractBusinessObject objClone)
        {
            // When the argument is not an MnASmartFolder, the as-cast yields null and nothing is
            // copied.
            MnASmartFolder clone = objClone as MnASmartFolder;
            if (clone != null)
            {
                this.Name = clone.Name;
                this.setDisplayName(clone.getDisplayName());
                this.setLastUpdatedDate(clone.getLastUpdatedDate());
                this.setHasDeletedContainerChildrens(clone.HasDeletedContainerChildrens());
                this.setHasNotDeletedContainerChildrens(clone.HasNotDeletedContainerChildrens());
                this.setDisplayType(clone.getDisplayType());
                this.Id = clone.Id;
                this.CurrentID = clone.CurrentID;
                this.ILorderNumber = clone.ILorderNumber;
                this.ParentID = clone.ParentID;
                this.ILname = clone.ILname;
                this.Name = clone.Name;
                this.ILorderNumber = clone.ILorderNumber;
                this.Indexer.Index = clone.Indexer.Index;
                this.Indexer.IsIndexed = clone.Indexer.IsIndexed;
                this.LastModifiedDate = clone.LastModifiedDate;
                this.LocalSystemFilePath = clone.LocalSystemFilePath;
                // Copies the private parent field directly, because setParent is the only public
                // way to write it.
                this.parent = clone.parent;
                this.setSize(clone.Size);
                this.AggregateStatus = clone.AggregateStatus;
                this.Version = clone.Version;
                this.Indexer.IsIndexed = clone.Indexer.IsIndexed;
                this.IsPublic = clone.IsPublic;
                this.Indexer.OriginalIndex = clone.Indexer.OriginalIndex;
                this.OriginalName = clone.OriginalName;
            }
        }

        public override AbstractBusinessObject clone()
        {
            cloning = true;
            // The cast throws InvalidCastException when this folder's workspace is not an
            // ArcWorkspace.
            MnASmartFolder newFolder = new MnASmartFolder((ArcWorkspace)this.Workspace);
            newFolder.Name = this.Name;
            newFolder.setDisplayName(this.getDisplayName());
            newFolder.setLastUpdatedDate(this.getLastUpdatedDate());
            newFolder.setHasDeletedContainerChildrens(this.HasDeletedContainerChildrens());
            newFolder.setHasNotDeletedContainerChildrens(this.HasNotDeletedContainerChildrens());
            newFolder.setDisplayType(this.getDisplayType());
            newFolder.Id = this.Id;
            newFolder.CurrentID = this.CurrentID;
            newFolder.ILorderNumber = this.ILorderNumber;
            newFolder.ParentID = this.ParentID;
            newFolder.ILname = this.ILname;
            newFolder.Name = this.Name;
            newFolder.ILorderNumber = this.ILorderNumber;
            newFolder.Indexer.Index = this.Indexer.Index;
            newFolder.LastModifiedDate = this.LastModifiedDate;
            newFolder.LocalSystemFilePath = this.LocalSystemFilePath;
            // The parent reference is shared, not cloned, so the copy points at the same parent
            // folder.
            newFolder.parent = this.parent;
            newFolder.setSize(this.Size);
            newFolder.AggregateStatus = this.AggregateStatus;
            newFolder.Version = this.Version;
            newFolder.Workspace = this.Workspace;
            newFolder.Indexer.IsIndexed = this.Indexer.IsIndexed;
            newFolder.IsPublic = this.IsPublic;
            newFolder.Indexer.OriginalIndex = this.Indexer.OriginalIndex;
            newFolder.OriginalName = this.OriginalName;
            newFolder.Version = this.Version;
            newFolder.WorkspacePermission= this.WorkspacePermission;
            if (Children != null)
            {
                foreach (AbstractContent content in children)
                {
                   
                    // Children marked Updated are left out. For example, with three children of
                    // which one is Updated, the new folder gets two. Each copy goes through
                    // addChild, so a child that is not an MnADocument makes clone throw.
                    if (!content.hasStatus(ChangeStatus.Updated))
                    {
                        AbstractContent clone = (AbstractContent)content.clone();
                        newFolder.addChild(clone);
                    }
                }
            }
            cloning = false;
            return newFolder;
        }



        /// <summary>
        /// Sums each child's getSize, so nested content counts through its own getSize. An empty
        /// folder gives 0, and the value passed to setSize plays no part.
        /// </summary>
        public override long getSize()
        {
            long size = 0;
            foreach (AbstractContent child in this.children)
            {
                size += child.getSize();
            }
            return size;
        }


        public override string getDisplayType()
        {
            return TypeCollection.SMART_FOLDER_TYPE;
        }

        public override List<CompareResult> Compare()
        {
            // Returns the inherited compareResults list as it stands; nothing is computed here.
            return compareResults;
        }

        public override void CopyPrefix()
        {
        }

        public override void appendSuffix(int number)
        {
        }

        public override List<AvailableActions> getAvailableActions(IBusinessObject[] cont)
        {
            // The flag is set and the shared list is cleared first, so earlier results never carry
            // over into this call.
            this.resetAvailActionsListFlag = true;
            this.availActionsList.Clear();
            // While the workspace reports its index frozen, the cleared list is returned with no
            // actions at all.
            if (this.Workspace.isFreezeIndex() == Response.Success)
            {
                return availActionsList;
            }
            // Actions are appended in a fixed order: redo/undo, PDF link remapping, download, then
            // print.
            getRedoUndoAvailableActions(availActionsList);
            GetPDFLinkRemappingActions(availActionsList);
            getDownloadAvailableActions(availActionsList);
            GetPrintAvailableActions(availActionsList);

            return availActionsList;
        }

        public override PubsDeclaration? GetDeclaration()
        {
            return null;
        }

        public override DateTime? GetEffectiveDate()
        {
            // No effective date is kept, so this always returns null and setEffectiveDate discards
            // its argument.
            return null;
        }

        public override void setEffectiveDate(DateTime? newEffectiveDate)
        {
        }

        public void setMarkDirtyForFolder()
        {
            this.MarkDirty();
        }

        public override Response setDCMSettings(IBusinessObject[] items, DateTime? p_EffectiveDate, bool p_privateContent)
        {
            // Every call throws this exception with error code IL_2_6_11, so callers must catch it
            // rather than check a Response.
            DCMSettingsException cDCMSettingsException = new DCMSettingsException("CANNOT SET DCM TO FOLDER");
            cDCMSettingsException.ErrorCode = "IL_2_6_11";
            throw cDCMSettingsException;
        }

        public void setChildrenList(List<AbstractContent> newOrderedList)
        {
            // Stores the caller's list itself, not a copy, so later changes to that list show up
            // in this folder.
            children = newOrderedList;
        }
        public override Response reindexForFreshCopy(IndexErrorReport pIndexErrorReport)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public override void RemoveIndexFromUnindexFolder(IndexErrorReport indexErrorReportCol)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public override void PutUnindexContentToEnd()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// The ordering calls below leave the children list untouched, and every order number is
        /// reported as 0.
        /// </summary>
        public override void sortChildren()
        {

        }

        public override void sortChildrenByContentType()
        {
        }

        public override void setOrderNumber()
        {

        }

        public override int getOrderNumber()
        {
            return 0;
        }

        public override void replaceThis(AbstractContent abc)
        {

        }

        public override bool checkForTheParent(AbstractFolder targetcontent)
        {
            // Also stores true in the value field; the target folder is not examined.
            value = true;
            return value;

        }

        public override void SetStagedGroupPermissions(IGroupPermission[] groupPermission,bool createNew)
        {

        }

        public override GroupPermissionSet GetPermissionApplied(IWorkspaceUserGroup workspaceGroup)
        {
            // A new, empty permission set is returned on each call, whatever group is passed.
            GroupPermissionSet permSet = new GroupPermissionSet();
            return permSet;
        }

        /// <summary>
        /// A plain auto-property; nothing in this class reads or sets it.
        /// </summary>
        public override bool EffectiveDateHasChanged { get; set; }

        /// <summary>
        /// A smart folder cannot be renamed, so every new name is refused.
        /// </summary>
        public override NameValidationResponse validateRename(string newName)
        {
            NameValidationResponse nameValidationResponse = new NameValidationResponse();
            nameValidationResponse.result = NameValidation.Failure;
            nameValidationResponse.ErrorCode = string.Empty;
            return nameValidationResponse;
        }

        /// <summary>
        /// A smart folder is not part of the index.
        /// </summary>
        public override IndexingErrorResponce validateIndexing(string newName)
        {
            IndexingErrorResponce indexErrorResponce = new IndexingErrorResponce();
            indexErrorResponce.reasult = IndexValidation.NOT_SUPPORTED;
            return indexErrorResponce;
        }

        /// <summary>
        /// Permissions belong to the documents in their own folders, so none are set here.
        /// </summary>
        public override WSBResponse SetContentGroupPermissions(GroupPermissionObject[] groupPermissions, bool replace)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            return response;
        }

        /// <summary>
        /// Always 0, whatever collection the folder sits in.
        /// </summary>
        public override int getOrderNumberRelativeToCollection()
        {
            return 0;
        }

        /// <summary>
        /// The name is fixed and the children keep the names of their own folders, so nothing is
        /// shortened here.
        /// </summary>
        public override void adjustNameForMaxLimit()
        {

        }

        /// <summary>
        /// Children keep their names; nothing is shortened here.
        /// </summary>
        public override void adjustChildrenNamesForMaxLimit()
        {

        }
    }

}
