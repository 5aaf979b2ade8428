using System;
using System.Collections.Generic;
using IRISinterface = Lanvivio.Common.BusinessObject.Interface;
namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Represent user action to create content in a workspace.
    /// </summary>
    [Serializable]
    public class CreateContentAction : AbstractAction, IRISinterface.IUndoableAction, IRISinterface.IReversibleAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CreateContentAction"/> class
        /// for file / url upload.
        /// </summary>
        /// <param name="id">The identifier of the action.</param>
        public CreateContentAction(ObjectId id) : base(id) { }

        #region Public Properties

        /// <summary>
        /// Gets or sets the CreateContentType.
        /// </summary>
        public CreateContentType CreateContentType
        {
            // Chooses the kind of upload, such as file or URL, which tells the handler how to read
            // ContentLocation.
            get { return createContentType; }
            set { createContentType = value; }
        }

        /// <summary>
        /// Gets or sets the ObjectId of destination IBusinessObject.
        /// </summary>
        public ObjectId DestinationObject
        {
            // Id of the folder or workspace the content is created in.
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
        /// Gets or sets the flag indicating whether the file has to be copied in the client machine and indexed.
        /// </summary>
        public bool IsIndexed
        {
            // When true, the file is also copied to the client machine and indexed, not only
            // uploaded.
            get { return isIndexed; }
            set { isIndexed = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether custom field values should be applied to the file being uploaded.
        /// </summary>
        public bool ApplyCustomFieldValues
        {
            get { return applyCustomFieldValues; }
            set { applyCustomFieldValues = value; }
        }
        #endregion

        #region IUndoableAction Members

        /// <summary>
        /// Gets or sets the backed up documents of the parent.
        /// </summary>
        public IRISinterface.IBusinessObject ActingObject
        {
            // Object kept so the create can be undone, as part of IUndoableAction.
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
        public List<IRISinterface.IBusinessObject> ExistingContent
        {
            // Snapshot of the container's content taken before the create, used to reverse it.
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
            // The flag returns to unknown, so a released action cannot report a stale change.
            if (WorkspaceContentChanged != null)
            {
                workspaceContentChanged = null;
            }
        }

        #region Private Fields
        /// <summary>
        /// ActingObject is not cleared by OnRelease and stays referenced after release.
        /// </summary>
        private bool isIndexed;
        private bool applyCustomFieldValues;
        private IRISinterface.IBusinessObject actingObject;
        private bool? workspaceContentChanged = null;
        private List<IRISinterface.IBusinessObject> existingContent;
        private ObjectId destinationObject;
        private CreateContentType createContentType;
        private ContentLocation contentLocation;
        private string contentName;
        #endregion
    }
}
