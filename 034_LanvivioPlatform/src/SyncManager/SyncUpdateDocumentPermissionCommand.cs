/*
 * Describes a sync update of a document's permissions, holding the AbstractDocument and a separate
 * integer DocumentID. CurrentID and Version read through to the document and return an empty
 * string when it is null or the value is empty. Setting Document copies its Size into
 * UploadFileSize at that moment. The constructor sets CommandType Update, ItemType
 * DocumentPermission and zero progress.
 */
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.ObjectImpl;
using System;

namespace Lanvivio.Platform.SyncManager
{
    [Serializable]
    public class SyncUpdateDocumentPermissionCommand : SyncCommand
    {
        private AbstractDocument document = null;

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
                // Assigning null stores null first and then throws NullReferenceException on
                // reading Size.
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

        public SyncUpdateDocumentPermissionCommand()
        {
            this.CommandType = CommandType.Update;
            // This ItemType is what sets the command apart from the other Update commands in this
            // namespace.
            this.ItemType = ItemType.DocumentPermission;
            this.Progress = 0;
        }
    }
}
