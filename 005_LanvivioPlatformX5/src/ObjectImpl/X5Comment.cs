/*
 * Models a comment node in the content tree whose only children are attachments. Attachments come
 * in through addChild or addAttachment, which make this comment their parent and copy its
 * CurrentID into their ParentID; Children, getSize, sortChildren and setOrderNumber all read that
 * same list. Renaming, rename and index validation, effective dates, suffixes and group permission
 * setting either do nothing or report success, so Rename leaves the name as it was. The publish
 * declaration depends only on the PrivateContent flag. clone builds a new comment with copied
 * fields and freshly cloned attachments, while SetPropertiesFromClone copies the fields back
 * without touching attachments.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.X5.ObjectImpl
{
    [Serializable]
    public class X5Comment : AbstractFolder
    {
        private Dictionary<string, string> customFieldsList;
        /// <summary>
        /// Set only by setParent, clone and SetPropertiesFromClone; getOrderNumber reads it through
        /// Parent to find this comment's place among its siblings.
        /// </summary>
        private AbstractFolder parent;
        private bool effectiveDateHasChanged;
        /// <summary>
        /// Sole input to GetDeclaration: true yields Private and false yields Public.
        /// </summary>
        private bool privateContent;
        /// <summary>
        /// Created empty in the constructor and not reassigned in this class; Children, getSize,
        /// sortChildren and clone all work from it.
        /// </summary>
        private List<X5Attachment> attachments;
        public override Dictionary<string, string> CustomFieldsList
        {
            get { return this.customFieldsList; }
            set { this.customFieldsList = value; }
        }
        /// <summary>
        /// Hands out the list itself rather than a copy, so items added through it skip the parent
        /// and ParentID wiring that addAttachment performs.
        /// </summary>
        public List<X5Attachment> Attachments
        {
            get
            {
                return attachments;
            }
        }
        /// <summary>
        /// Builds a new array on each read, so reordering or editing the returned array does not
        /// change the attachment list.
        /// </summary>
        public override IContent[] Children
        {
            get
            {
                if (attachments != null)
                {
                    return attachments.ToArray();
                }
                else
                {
                    return null;
                }
            }
        }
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
        public X5Comment(AbstractWorkspace workspace)
            : base(workspace)
        {
            attachments = new List<X5Attachment>();
        }

        /// <summary>
        /// Only X5Attachment is accepted; any other type throws before RemoveIndex is reached, so
        /// the workspace index is touched only after a successful add.
        /// </summary>
        public override void addChild(AbstractContent child)
        {
            if (child is X5Attachment)
            {
                this.addAttachment(child as X5Attachment);
                (child as X5Attachment).setParent(this);
            }
            else
            {
                throw new Exception("trying to add an unsupported content to folder");
            }
            this.Workspace.RemoveIndex(child);
        }

        /// <summary>
        /// Comments carry no effective date: this returns null and setEffectiveDate ignores its
        /// argument, though EffectiveDateHasChanged is still stored.
        /// </summary>
        public override DateTime? GetEffectiveDate()
        {
            return null;
        }
        public override PubsDeclaration? GetDeclaration()
        {
            if (PrivateContent)
            {
                return PubsDeclaration.Private;
            }
            else
            {
                return PubsDeclaration.Public;
            }
        }
        public override void setEffectiveDate(DateTime? newEffectiveDate)
        {
            return;
        }
        public override Response setDCMSettings(IBusinessObject[] items, DateTime? p_EffectiveDate, Boolean p_privateContent)
        {
            return Response.Success;
        }

        public override void PutUnindexContentToEnd()
        {
            return;
        }
        /// <summary>
        /// Sorts in place using the attachments' default comparison; Children shows the new order
        /// on its next read.
        /// </summary>
        public override void sortChildren()
        {
            if (attachments != null)
            {
                this.attachments.Sort();
            }
        }

        public override void sortChildrenByContentType()
        {
        }
        public override void adjustChildrenNamesForMaxLimit()
        {
            return;
        }
        /// <summary>
        /// This Property gets the value of the Parent Folder
        /// </summary>
        public override IFolder Parent
        {
            get
            {
                return this.parent;
            }
        }
        public override Response reindexForFreshCopy(IndexErrorReport pIndexErrorReport)
        {
            return Response.Success;
        }
        public override void deleteChild(AbstractContent child)
        {

        }
        /// <summary>
        /// get the last updated date of this content
        /// </summary>
        /// <returns>the last updated date</returns>
        public override DateTime? getLastUpdatedDate()
        {
            return LastUpdatedDate;
        }
        public override void CopyPrefix()
        {
            return;
        }

        public override void appendSuffix(int number)
        {
            return;
        }

        public override String getName()
        {
            return Name;
        }
        public override Response Rename(String newName)
        {
            return Response.Success;
        }

        /// <summary>
        /// Always reports success, to match Rename, which accepts any name and leaves the comment
        /// unchanged.
        /// </summary>
        public override NameValidationResponse validateRename(String newName)
        {
            NameValidationResponse response = new NameValidationResponse();
            response.result = Common.NameValidation.Success;
            return response;
        }
        public override IndexingErrorResponce validateIndexing(String newIndex)
        {
            IndexingErrorResponce response = new IndexingErrorResponce();
            response.reasult = IndexValidation.Success;
            return response;
        }
        /// <summary>
        /// get the size of current content (and all its children).
        /// </summary>
        /// <returns>size of the content</returns>
        public override long getSize()
        {
            // Sums the sizes of the attachments and does not add the comment's own Size. For
            // example, attachments of 100 and 250 give 350, and no attachments give 0.
            long size = 0;
            if (Children == null)
                return size;
            foreach (AbstractContent item in Children)
            {
                size += item.getSize();
            }
            return size;
        }

        public override String getDisplayType()
        {
            return TypeCollection.COMMENT_TYPE;
        }

        #region Set/Get
        /// <summary>
        /// Accepts any folder, including null, as a valid parent.
        /// </summary>
        public override bool checkForTheParent(AbstractFolder content)
        {
            return true;
        }
        public override void replaceThis(AbstractContent abc)
        {
            return;
        }

        /// <summary>
        /// Comments share the name length limit defined for publications.
        /// </summary>
        public override long MaxNameLength
        {
            get { return X5PublicationValidation.Length; }
        }

        public override void setParent(AbstractFolder folder)
        {
            parent = folder;
        }
        /// <summary>
        /// This function calculates order number of the content
        ///   based on old TOP naming convention
        /// </summary>
        /// <returns>ordering number with respect 
        ///                to siblings on the same level of content tree</returns>
        public override int getOrderNumber()
        {
            // Finds a 1-based position by walking the parent's children until one has the same
            // Id.Index. If this comment is the third sibling, two non-matching siblings raise
            // count from 1 to 3. Without a parent the result is 1, and if no sibling matches it is
            // the sibling count plus one.
            int count = 1;
            if (Parent != null)
            {
                foreach (IContent item in Parent.Children)
                {
                    if (item.Id.Index.Equals(Id.Index))
                        break;
                    count++;
                }
            }
            return count;
        }
        public override int getOrderNumberRelativeToCollection()
        {
            return this.getOrderNumber();
        }

        public override bool EffectiveDateHasChanged
        {
            get { return effectiveDateHasChanged; }
            set { effectiveDateHasChanged = value; }
        }

        /// <summary>
        /// Comments keep the name given by the server.
        /// </summary>
        public override void adjustNameForMaxLimit()
        {
            return;
        }

        public override WSBResponse SetContentGroupPermissions(GroupPermissionObject[] groupPermissions, bool replace)
        {
            return new WSBResponse { MainResponse = Response.Success };
        }
        /// <summary>
        /// set order number to the content based on old TOP naming convention
        /// </summary>
        public override void setOrderNumber()
        {
            // Stores this comment's position as text, such as "3", then asks each attachment to
            // set its own order number.
            ILorderNumber = Convert.ToString(this.getOrderNumber());
            foreach (IContent content in Children)
            {
                (content as AbstractContent).setOrderNumber();
            }
        }



        #endregion
        #region Content Compare
        public override List<CompareResult> Compare()
        {
            // Replaces the inherited compareResults with a new empty list, so a comment never
            // reports differences.
            this.compareResults = new List<CompareResult>();
            return this.compareResults;
        }
        #endregion
        /// <summary>
        /// Appends without checking for duplicates. ParentID copies CurrentID at the moment of the
        /// call, so a later change to CurrentID does not reach attachments that were already added.
        /// </summary>
        public void addAttachment(X5Attachment attachment)
        {
            attachments.Add(attachment);
            attachment.setParent(this);
            attachment.ParentID = this.CurrentID;
        }
        #region Clone
        public override AbstractBusinessObject clone()
        {
            // The inherited cloning flag stays raised for the whole copy and is lowered in
            // finally, even when an exception is handled.
            cloning = true;
            // This cast runs before the try block, so a workspace that is not an X5Workspace
            // throws to the caller instead of reaching HandleException.
            X5Comment cloneObject = new X5Comment((X5Workspace)this.Workspace);
            try
            {
                cloneObject.Name = this.Name;
                cloneObject.setDisplayName(this.getDisplayName());
                cloneObject.setLastUpdatedDate(this.getLastUpdatedDate());
                cloneObject.setHasDeletedContainerChildrens(this.HasDeletedContainerChildrens());
                cloneObject.setHasNotDeletedContainerChildrens(this.HasNotDeletedContainerChildrens());
                cloneObject.setDisplayType(this.getDisplayType());
                // The clone keeps the same Id, CurrentID and parent, so it points to the same spot
                // in the tree as the original, but the parent is not told about it.
                cloneObject.Id = this.Id;
                cloneObject.parent = parent;
                cloneObject.setSize(this.Size);
                cloneObject.AggregateStatus = this.AggregateStatus;
                cloneObject.PrivateContent = this.PrivateContent;
                cloneObject.ParentID = this.ParentID;
                cloneObject.CurrentID = this.CurrentID;
                cloneObject.Workspace = Workspace;
                cloneObject.IsPublic = IsPublic;
                cloneObject.OriginalName = OriginalName;
                cloneObject.ILorderNumber = ILorderNumber;
                // Each attachment is cloned separately, and clones marked Deleted are dropped;
                // addAttachment then wires the rest to the new comment. For example, three
                // attachments with one deleted give a clone holding two.
                foreach (X5Attachment attachment in attachments)
                {
                    X5Attachment cloneAttachment = (X5Attachment)attachment.clone();
                    if (!cloneAttachment.hasStatus(ChangeStatus.Deleted))
                    {
                        cloneObject.addAttachment(cloneAttachment);
                    }
                }

                return cloneObject;
            }
            catch (Exception ex)
            {
                // If HandleException returns, the partly filled clone is returned by the final
                // statement.
                ILCException.HandleException(ex);
            }
            finally
            {
                cloning = false;
            }

            return cloneObject;
        }

        /// <summary>
        /// Copies the same fields as clone except Workspace and leaves the attachment list alone;
        /// an argument that is not an X5Comment changes nothing.
        /// </summary>
        public override void SetPropertiesFromClone(AbstractBusinessObject objClone)
        {
            X5Comment abs = objClone as X5Comment;
            if (abs != null)
            {
                this.Name = abs.Name;
                this.setDisplayName(abs.getDisplayName());
                this.setLastUpdatedDate(abs.getLastUpdatedDate());
                this.setHasDeletedContainerChildrens(abs.HasDeletedContainerChildrens());
                this.setHasNotDeletedContainerChildrens(abs.HasNotDeletedContainerChildrens());
                this.setDisplayType(abs.getDisplayType());
                this.Id = abs.Id;
                this.parent = abs.parent;
                this.setSize(abs.Size);
                this.AggregateStatus = abs.AggregateStatus;
                this.PrivateContent = abs.PrivateContent;
                this.ParentID = abs.ParentID;
                this.CurrentID = abs.CurrentID;
                this.IsPublic = abs.IsPublic;
                this.OriginalName = abs.OriginalName;
                this.ILorderNumber = abs.ILorderNumber;
            }
        }
        #endregion
        /// <summary>
        /// Returns Name through getName rather than any separately stored display name.
        /// </summary>
        public override string getDisplayName()
        {
            return this.getName();
        }
        /// <summary>
        /// For Sync, to set the permissions 
        /// on the group that needs to be synced
        /// </summary>
        /// <param name="groupPermission"></param>
        /// <param name="createNew"></param>
        public override void SetStagedGroupPermissions(IGroupPermission[] groupPermission, Boolean createNew)
        {
        }

        /// <summary>
        /// Returns a newly constructed GroupPermissionSet whichever group is passed.
        /// </summary>
        public override GroupPermissionSet GetPermissionApplied(IWorkspaceUserGroup workspaceGroup)
        {
            return new GroupPermissionSet();
        }
    }
}
