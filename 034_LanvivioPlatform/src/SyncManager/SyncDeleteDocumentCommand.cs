namespace Lanvivio.Platform.SyncManager
{
    using System;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Platform.ObjectImpl;

    /// <summary>
    /// Delete Document Command.
    /// </summary>
    [Serializable]
    public class SyncDeleteDocumentCommand : SyncCommand
    {
        /// <summary>
        /// The document.
        /// </summary>
        private AbstractDocument document;

        /// <summary>
        /// Gets or sets the document.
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
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SyncDeleteDocumentCommand"/> class.
        /// </summary>
        public SyncDeleteDocumentCommand()
        {
            // ItemType is left at its default; only the command type is fixed here.
            this.CommandType = CommandType.Delete;
            this.Progress = 0;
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

        // <summary>
        /// Gets Internal business object. Child classes MUST override this method.
        /// </summary>
        /// <returns>
        /// Abstract business object.
        /// </returns>
        protected override IBusinessObject getInternalBusinessObject()
        {
            // The document is the object this delete syncs.
            return this.document;
        }

        #endregion
    }
}
