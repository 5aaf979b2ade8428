/*
 * Serializable record, held in public fields, of one item operation's start and end times, status,
 * progress, error details, and the old and new item's index and name.
 */
using System;

namespace Lanvivio.Common.Utilities
{
    [Serializable]
    public class CreateDocumentField
    {
        public DateTime StartDateTime;

        public SyncCommandStatus Status;

        public int Progress;

        public string ErrorReason;

        public string WSBErrorCode;

        public string NewItemIndex;

        public string NewItemName;

        public string OldItemIndex;

        public string OldItemName;

        public DateTime EndDateTime;
    }

}
