using System;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.Preprocess
{
    /// <summary>
    /// This class represents the status of a staged content during pre-processing.
    /// </summary>
    [Serializable]
    public class ProcessStatus
    {
        /// <summary>
        /// The index status. Its value is set by pre-process rules when handling index conflict before items name conflict;
        /// </summary>
        public IndexStatus indexStatus;

        /// <summary>
        /// The parent of the target item.
        /// </summary>
        public AbstractFolder targetParent;
        /// <summary>
        /// The existing item in the workspace that has the same index as this content.
        /// </summary>
        public AbstractContent targetPeer;

        /// <summary>
        /// Flag indicating if this item has been marked as deleted.
        /// </summary>
        public bool deleted;

        /// <summary>
        /// Flag indicating if this item has been search for conflicts.
        /// </summary>
        public bool indexSearched;

        /// <summary>
        /// The reason why this item is deleted.
        /// </summary>
        public String deleteReason;

        /// <summary>
        /// Flag indicating if this item is a duplicate.
        /// </summary>
        public bool duplicate;

        /// <summary>
        /// Flag indicating if there's an exception for this item
        /// </summary>
        public bool exception;

        /// <summary>
        /// Flag indicating if this item is out of the way (i.e. moved to a different location).
        /// </summary>
        public bool outOfBand;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ProcessStatus()
        {
            // indexStatus, the targets and deleteReason keep their default values until the rules
            // set them.
            this.indexSearched = false;
            this.deleted = false;
            this.duplicate = false;
            this.exception = false;
            this.outOfBand = false;
        }
    }
}
