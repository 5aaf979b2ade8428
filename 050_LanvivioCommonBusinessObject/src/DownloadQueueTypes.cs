/*
 * Serializable kinds of resource queued for download, and the states of a queue object that has
 * changed; None and FullyAdded are the defaults.
 */
using System;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable]
    public enum DWQueueResourceType
    {
        None,
        Folder,
        Publication,
        Comment,
        Batch,
        Workspace,
        Binder,
        Inbox,
        Document
    }

    [Serializable]
    public enum DownloadQueueDirtyObjectStatus
    {
        FullyAdded,
        PartiallyAdded,
        NotAdded,
        NEW,
        DELETED
    }
}
