using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Represent user action to create content in a workspace.
    /// </summary>
    [Serializable]
    public class CreateLocalContentAction : AbstractAction, IUndoableAction, IReversibleAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CreateLocalContentAction"/> class for local file upload.
        /// </summary>
        /// <param name="id">The identifier of the action.</param>
        public CreateLocalContentAction(ObjectId id) : base(id) { }

        #region Public Properties

        /// <summary>
        /// Gets or sets the ContentLocation.
        /// </summary>
        public string[] ContentInfo
        {
            // One string per local file or folder to upload.
            get { return contentInfo; }
            set { contentInfo = value; }
        }

        /// <summary>
        /// Gets or sets the ObjectId of destination IBusinessObject.
        /// </summary>
        public ObjectId DestinationObject
        {
            // Id of the folder or workspace that receives the upload.
            get { return destinationObject; }
            set { destinationObject = value; }
        }

        /// <summary>
        /// Gets or sets the ContentLocation.
        /// </summary>
        public ContentLocation ContentLocation
        {
            get { return contentLocation; }
            set { contentLocation = value; }
        }

        /// <summary>
        /// Gets or sets the name of the content.
        /// </summary>
        public string ContentName
        {
            get { return contentName; }
            set { contentName = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether custom field values should be applied to the file being uploaded.
        /// </summary>
        public bool ApplyCustomFieldValues
        {
            get { return applyCustomFieldValues; }
            set { applyCustomFieldValues = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to trim indexes for File/Folder names greater than a prefined number 
        /// </summary>
        public bool TrimIndexes
        {
            // When true, file and folder names past a set length have their index trimmed.
            get { return trimIndexes; }
            set { trimIndexes = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to replace content when uploaded
        /// </summary>
        public bool ReplaceContent
        {
            // When true, content with the same name at the destination is replaced instead of
            // kept.
            get { return replaceContent; }
            set { replaceContent = value; }
        }
        #endregion

        #region IUndoableAction Members

        /// <summary>
        /// Gets or sets the backed up documents of the parent.
        /// </summary>
        public IBusinessObject ActingObject
        {
            // Object kept so the upload can be undone, as part of IUndoableAction.
            get { return actingObject; }
            set { actingObject = value; }
        }

        #endregion

        #region IReversibleAction Members

        /// <summary>
        /// Gets or sets the flag which indicate whether the content of the workspace has been changed.
        /// </summary>
        public bool? WorkspaceContentChanged
        {
            // Nullable: null means not yet known, which differs from false, meaning known to be
            // unchanged.
            get { return workspaceContentChanged; }
            set { workspaceContentChanged = value; }
        }

        /// <summary>
        /// Gets or sets the existing content of a container object.
        /// </summary>
        public List<IBusinessObject> ExistingContent
        {
            // Snapshot of the destination's content taken before upload, used to reverse it.
            get { return existingContent; }
            set { existingContent = value; }
        }

        #endregion

        /// <summary>
        /// Called when this action gets obsolete.
        /// </summary>
        public void OnRelease()
        {
            // Clears the list before dropping it, so any other holder of the same list also sees
            // it emptied.
            if (ExistingContent != null)
            {
                ExistingContent.Clear();
                ExistingContent = null;
            }
            // The flag returns to unknown so stale state cannot leak after release.
            if (WorkspaceContentChanged != null)
            {
                workspaceContentChanged = null;
            }
        }

        #region Private Fields
        /// <summary>
        /// ActingObject and contentInfo are not cleared by OnRelease.
        /// </summary>
        private string[] contentInfo;
        private ObjectId destinationObject;
        private ContentLocation contentLocation;
        private string contentName;
        private bool applyCustomFieldValues;
        private bool trimIndexes;
        private bool replaceContent;
        private IBusinessObject actingObject;
        private bool? workspaceContentChanged = null;
        private List<IBusinessObject> existingContent;
        #endregion
    }
}
