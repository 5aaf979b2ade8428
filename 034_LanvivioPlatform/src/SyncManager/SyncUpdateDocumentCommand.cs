/*
 * Describes a sync update of a document, holding the AbstractDocument and a separate integer
 * DocumentID. CurrentID and Version read through to the document and return an empty string when
 * it is null or the value is empty. Setting Document also copies its Size into UploadFileSize, so
 * that value is taken at assignment time. GetSyncJobUpdating uses DocumentID, not CurrentID,
 * together with the document's Workspace, to find the persisted progress record for this command.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.ObjectImpl;
using System;

namespace Lanvivio.Platform.SyncManager
{
    [Serializable]
    public class SyncUpdateDocumentCommand : SyncCommand
    {
        private AbstractDocument document = null;

        /// <summary>
        /// Defaults to 0 until assigned and is kept apart from the document's CurrentID.
        /// </summary>
        private int documentID = 0;

        public override string CurrentID
        {
            get
            {
                if (document == null || string.IsNullOrEmpty(document.CurrentID))
                {
                    return string.Empty;
                }
                else
                {
                    return document.CurrentID;
                }
            }
        }

        public AbstractDocument Document
        {
            get
            {
                return document;
            }
            set
            {
                document = value;
                // Runs after the field is set: assigning null stores null and then throws
                // NullReferenceException when Size is read. A later size change on the document
                // does not update UploadFileSize.
                this.UploadFileSize = document.Size;
            }
        }

        public int DocumentID
        {
            get
            {
                return documentID;
            }
            set
            {
                documentID = value;
            }
        }

        public override string Version
        {
            get
            {
                if (document == null || string.IsNullOrEmpty(document.Version))
                {
                    return string.Empty;
                }
                else
                {
                    return document.Version;
                }
            }
        }

        public SyncUpdateDocumentCommand()
        {
            this.CommandType = CommandType.Update;
            this.Progress = 0;
        }

        protected override IBusinessObject getInternalBusinessObject()
        {
            return this.document;
        }
    }
}
