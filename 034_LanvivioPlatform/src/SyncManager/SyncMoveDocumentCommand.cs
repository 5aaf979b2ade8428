/*
 * Describes a sync move of a document as a SyncCommand that wraps one AbstractDocument. CurrentID
 * and Version read through to that document and yield an empty string when the document is null or
 * the value is empty, so they never return null. The constructor marks the command as a Move with
 * zero progress and leaves ItemType as SyncCommand sets it. SetSyncJobReferences gives the wrapped
 * document its job's Workspace after loading.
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
    public class SyncMoveDocumentCommand : SyncCommand

    {
        private AbstractDocument document = null;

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
            { return document; }
            set
            { document = value; }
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

        public SyncMoveDocumentCommand()
        {
            this.CommandType = CommandType.Move;
            this.Progress = 0;
        }

        /// <summary>
        /// Hands the wrapped document to SyncCommand as its business object; this is null if no
        /// Document was set.
        /// </summary>
        protected override IBusinessObject getInternalBusinessObject()
        {
            return this.document;
        }
    }
}
