/*
 * Implements a folder whose children can only be X5Publication objects. It keeps its parent and
 * privacy flag in its own fields. Most folder operations (sorting, renaming, reindexing, deleting,
 * permissions) either do nothing or report success without changing state. Size is the sum of the
 * children's sizes, and the order number is the folder's 1-based position among its parent's
 * children. clone copies the folder's fields and clones each child, and SetPropertiesFromClone
 * copies the same fields back from a clone.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.X5.ObjectImpl
{
    [Serializable]
    public class X5SmartFolder : AbstractFolder
    {
        /// <summary>
        /// Set only through setParent, clone and SetPropertiesFromClone, and returned by Parent; it
        /// stays null until one of them runs.
        /// </summary>
        private AbstractFolder parent;
        /// <summary>
        /// Decides what GetDeclaration reports and is carried over by clone and
        /// SetPropertiesFromClone.
        /// </summary>
        private bool privateContent;
        /// <summary>
        /// The constructor does not initialize this, so CustomFieldsList is null until a caller
        /// assigns it.
        /// </summary>
        private Dictionary<string, string> customFieldsList;

        public bool PrivateContent
        {
            get
            {
                return privateContent;
            }
            set
            {
                privateContent = value;
            }
        }

        public override Dictionary<string, string> CustomFieldsList
        {
            get
            {
                return customFieldsList;
            }
            set
            {
                customFieldsList = value;
            }
        }

        public X5SmartFolder(AbstractWorkspace workspace) : base(workspace)
        {
            // Starting with an empty list lets getSize, setOrderNumber and clone iterate without a
            // null check on a new folder.
            children = new List<AbstractContent>();
        }

        /// <summary>
        /// Only publications are accepted; any other content type raises a plain Exception and the
        /// list is left unchanged. clone relies on this rule when it casts children back to
        /// X5Publication.
        /// </summary>
        public override void addChild(AbstractContent child)
        {
            if (child is X5Publication)
            {
                children.Add((child as X5Publication));
            }
            else
                throw new Exception("trying to add an unsupported content to folder");
        }

        public override bool EffectiveDateHasChanged { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

        /// <summary>
        /// This folder has no effective date, and setEffectiveDate below ignores its argument, so
        /// this always returns null.
        /// </summary>
        public override DateTime? GetEffectiveDate()
        {
            return null;
        }

        /// <summary>
        /// Never returns null despite the nullable type: it returns Private when PrivateContent is
        /// true and Public otherwise.
        /// </summary>
        public override PubsDeclaration? GetDeclaration()
        {
            if (this.PrivateContent)
            {
                return PubsDeclaration.Private;
            }
            return PubsDeclaration.Public;
        }

        public override void setEffectiveDate(DateTime? newEffectiveDate)
        {
        }

        /// <summary>
        /// Reports Success without applying the items, the date or the privacy flag to anything.
        /// </summary>
        public override Response setDCMSettings(IBusinessObject[] items, DateTime? p_EffectiveDate, bool p_privateContent)
        {
            return Response.Success;
        }

        /// <summary>
        /// These ordering operations do nothing, so children stay in the order addChild appended
        /// them.
        /// </summary>
        public override void PutUnindexContentToEnd()
        {
        }

        public override void sortChildren()
        {
        }

        public override void sortChildrenByContentType()
        {
        }

        public override void adjustNameForMaxLimit()
        {
            throw new System.NotImplementedException();
        }

        public override void adjustChildrenNamesForMaxLimit()
        {
        }

        /// <summary>
        /// Read-only here. It returns the private parent field, not any base-class value, so it is
        /// null until setParent is called.
        /// </summary>
        public override IFolder Parent { get { return this.parent; } }

        /// <summary>
        /// No reindexing is done; the error report is left untouched and Success is returned.
        /// </summary>
        public override Response reindexForFreshCopy(IndexErrorReport pIndexErrorReport)
        {
            return Response.Success;
        }

        /// <summary>
        /// Does nothing, so a child cannot be removed from this folder through this method.
        /// </summary>
        public override void deleteChild(AbstractContent child)
        {
        }

        public override DateTime? getLastUpdatedDate()
        {
            return this.LastUpdatedDate;
        }

        public override void CopyPrefix()
        {
        }

        public override void appendSuffix(int number)
        {
        }

        public override string getName()
        {
            return Name;
        }

        /// <summary>
        /// Name is not changed. Both Rename and the two validators below report success for any
        /// input.
        /// </summary>
        public override Response Rename(string newName)
        {
            return Response.Success;
        }

        public override NameValidationResponse validateRename(string newName)
        {
            return new NameValidationResponse() { result = NameValidation.Success };
        }

        public override IndexingErrorResponce validateIndexing(string newIndex)
        {
            return new IndexingErrorResponce() { reasult = IndexValidation.Success };
        }

        /// <summary>
        /// Sums each child's own getSize. For example, children of 10 and 25 give 35. A null
        /// Children list gives 0.
        /// </summary>
        public override long getSize()
        {
            long size = 0;
            if (this.Children == null)
            {
                return size;
            }
            foreach (AbstractContent child in this.Children)
            {
                size += child.getSize();
            }

            return size;
        }

        public override String getDisplayType()
        {
            return TypeCollection.SMART_FOLDER_TYPE;
        }

        public override bool checkForTheParent(AbstractFolder content)
        {
            return true;
        }

        public override void replaceThis(AbstractContent abc)
        {
        }

        /// <summary>
        /// Uses the same maximum name length as publications.
        /// </summary>
        public override long MaxNameLength
        {
            get { return X5PublicationValidation.Length; }
        }

        public override void setParent(AbstractFolder folder)
        {
            this.parent = folder;
        }

        /// <summary>
        /// Counts siblings up to the first one whose Id.Index equals this folder's own. For
        /// example, the third child returns 3. With no parent the result is 1. If no sibling
        /// matches, the result is the sibling count plus one.
        /// </summary>
        public override int getOrderNumber()
        {
            int pos = 1;
            if (this.Parent != null)
            {
                foreach (IContent child in this.Parent.Children)
                {
                    if (((AbstractContent)child).Id.Index.Equals(Id.Index))
                    {
                        break;
                    }
                    else
                    {
                        pos = pos + 1;
                    }
                }
            }

            return pos;
        }

        public override void setOrderNumber()
        {
            // Stores this folder's own position as a string, then asks each child to refresh its
            // order number, which reaches every level below.
            this.ILorderNumber = Convert.ToString(getOrderNumber());
            foreach (IContent item in this.Children)
            {
                ((AbstractContent)item).setOrderNumber();
            }
        }

        public override List<CompareResult> Compare()
        {
            /// Do not trigger the Publication compare from here.
            compareResults = new List<CompareResult>();
            // A fresh empty list replaces any earlier results on each call, so this folder never
            // reports changes of its own.
            return compareResults;
        }

        public override AbstractBusinessObject clone()
        {
            // The cloning flag stays set during the copy and is cleared in the finally block even
            // when a step throws.
            this.cloning = true;
            var clone = new X5SmartFolder((X5Workspace)this.Workspace);

            try
            {
                clone.Name = this.Name;
                clone.setDisplayName(this.getDisplayName());
                clone.setLastUpdatedDate(this.getLastUpdatedDate());
                clone.setHasDeletedContainerChildrens(this.HasDeletedContainerChildrens());
                clone.setHasNotDeletedContainerChildrens(this.HasNotDeletedContainerChildrens());
                clone.setDisplayType(this.getDisplayType());
                // The clone gets the same Id, parent and workspace values as the source rather
                // than new ones.
                clone.Id = this.Id;
                clone.parent = this.parent;
                clone.setSize(this.Size);
                clone.AggregateStatus = this.AggregateStatus;
                clone.PrivateContent = this.PrivateContent;
                clone.ParentID = this.ParentID;
                clone.CurrentID = this.CurrentID;
                clone.Workspace = this.Workspace;
                clone.IsPublic = this.IsPublic;
                clone.OriginalName = this.OriginalName;
                clone.ILorderNumber = this.ILorderNumber;

                // Clone its children
                foreach (AbstractContent obj in this.children)
                {
                    // Each child is cloned through its own clone. Branched children are left out,
                    // so the clone can hold fewer children than the source.
                    var child = (X5Publication)obj.clone();
                    if (!child.hasStatus(ChangeStatus.BRANCHED))
                        clone.addChild(child);
                }

                return clone;
            }
            catch (Exception exc)
            {
                ILCException.HandleException(exc);
            }
            finally
            {
                this.cloning = false;
            }

            // Reached only after an exception that HandleException did not rethrow; the clone is
            // returned with the fields set before the failure.
            return clone;
        }

        /// <summary>
        /// Copies back the same fields that clone sets, except Workspace and the children. An
        /// argument that is not an X5SmartFolder is ignored.
        /// </summary>
        public override void SetPropertiesFromClone(AbstractBusinessObject objClone)
        {
            X5SmartFolder folderClone = objClone as X5SmartFolder;
            if (folderClone != null)
            {
                this.Name = folderClone.Name;
                this.setDisplayName(folderClone.getDisplayName());
                this.setLastUpdatedDate(folderClone.getLastUpdatedDate());
                this.setHasDeletedContainerChildrens(folderClone.HasDeletedContainerChildrens());
                this.setHasNotDeletedContainerChildrens(folderClone.HasNotDeletedContainerChildrens());
                this.setDisplayType(folderClone.getDisplayType());
                this.Id = folderClone.Id;
                this.parent = folderClone.parent;
                this.setSize(folderClone.Size);
                this.AggregateStatus = folderClone.AggregateStatus;
                this.PrivateContent = folderClone.PrivateContent;
                this.ParentID = folderClone.ParentID;
                this.CurrentID = folderClone.CurrentID;
                this.IsPublic = folderClone.IsPublic;
                this.OriginalName = folderClone.OriginalName;
                this.ILorderNumber = folderClone.ILorderNumber;
            }
        }

        /// <summary>
        /// The display name is always the same as Name.
        /// </summary>
        public override String getDisplayName()
        {
            return this.getName();
        }

        public override void SetStagedGroupPermissions(IGroupPermission[] groupPermission, bool createNew)
        {
        }

        public override GroupPermissionSet GetPermissionApplied(Common.BusinessObject.Interface.IWorkspaceUserGroup workspaceGroup)
        {
            // Returns an empty permission set whatever the group is, so no permissions are
            // reported as applied to this folder.
            var groupPerSet = new GroupPermissionSet();

            return groupPerSet;
        }

        public override int getOrderNumberRelativeToCollection()
        {
            throw new NotImplementedException();
        }

        public override WSBResponse SetContentGroupPermissions(GroupPermissionObject[] groupPermissions, bool replace)
        {
            throw new NotImplementedException();
        }
    }
}
