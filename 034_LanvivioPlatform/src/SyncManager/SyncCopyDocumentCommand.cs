namespace Lanvivio.Platform.SyncManager
{
    using System;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Platform.ObjectImpl;
    using Lanvivio.Platform.ObjectImpl.BusinessProcesses;

    /// <summary>
    /// Copies the Document.
    /// </summary>
    [Serializable]
    public class SyncCopyDocumentCommand : SyncCommand
    {
        /// <summary>
        /// Document Id.
        /// </summary>
        private int documentID;

        /// <summary>
        /// The Document.
        /// </summary>
        private AbstractDocument document;

        /// <summary>
        /// Initializes a new instance of the     <see cref="SyncCopyDocumentCommand"/> class.
        /// </summary>
        public SyncCopyDocumentCommand()
        {
            // Recorded as a create, not a copy, and ItemType is left at its default.
            this.CommandType = CommandType.Add;
            this.Progress = 0;
        }

        /// <summary>
        /// Gets or sets Views document ID.
        /// </summary>
        public int DocumentID
        {
            get
            {
                return this.documentID;
            }

            set
            {
                this.documentID = value;
            }
        }

        /// <summary>
        /// Gets or sets the Document.
        /// </summary>
        public AbstractDocument Document
        {
            get
            {
                return this.document;
            }

            set
            {
                this.document = value;
                // The Document must not be null: its Size is read at once to set UploadFileSize.
                this.UploadFileSize = this.document.Size;
            }
        }

        #region ISyncCommand Members

        /// <summary>
        /// Gets Current ID.
        /// </summary>
        public override string CurrentID
        {
            get
            {
                // A missing document or empty ID yields an empty string, so the proxy never
                // receives null.
                if (this.document == null || string.IsNullOrEmpty(this.document.CurrentID))
                {
                    return string.Empty;
                }

                return this.document.CurrentID;
            }
        }

        /// <summary>
        /// Gets Version.
        /// </summary>
        public override string Version
        {
            get
            {
                // A missing document or empty version yields an empty string.
                if (this.document == null || string.IsNullOrEmpty(this.document.Version))
                {
                    return string.Empty;
                }

                return this.document.Version;
            }
        }

        /// <summary>
        /// Gets Internal business object. Child classes MUST override this method.
        /// </summary>
        /// <returns>
        /// Abstract business object.
        /// </returns>
        protected override IBusinessObject getInternalBusinessObject()
        {
            return this.document;
        }

        #endregion
    }
}
