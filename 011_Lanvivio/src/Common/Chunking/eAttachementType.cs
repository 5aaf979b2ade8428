/*
 * Status and option codes for chunked attachment transfers: attachment kinds, download and send
 * progress, handling of changed or removed items, read state, download request modes, and
 * folder-versus-document content.
 */
namespace Lanvivio.Common.Chunking
{
    public enum AttachmentType
    {
        Regular,
        Courier,
        Folder
    }
}

namespace Lanvivio.Common.Chunking
{

    /// <summary>
    /// Values are pinned explicitly, so each number stays fixed even if members are reordered;
    /// newPackage is 0.
    /// </summary>
    public enum DownloadStatus
    {
        newPackage = 0,
        Downloaded = 1,
        InProgress = 2,
        PartialDownload = 3,
        InQueue = 4,
        DownloadFail = 5,
        Paused = 6
    }
}

namespace Lanvivio.Common.Chunking
{

    public enum ModifiedAction
    {
        Normal,
        Skip,
        Continue,
        Cancel,
        AlwaysContinue
    }
}

namespace Lanvivio.Common.Chunking
{

    public enum ModifiedType
    {
        None,
        Removed,
        Modified
    }
}

namespace Lanvivio.Common.Chunking
{
    
    /// <summary>
    /// Numbering starts at 1, so a default ReadStatus of 0 matches no member.
    /// </summary>
    public enum ReadStatus
    {
        Read = 1,
        UnRead = 2
    }
}

namespace Lanvivio.Common.Chunking
{
    
    public enum RequestToDownload
    {
        WithChunking = 1,
        WithOutChunking = 2,
        InitializeChunking = 3
    }
}

namespace Lanvivio.Common.Chunking
{
    
    public enum SentStatus
    {
        New = 1,
        inQueue = 2,
        inProgress = 3,
        Sent = 4,
        Erroneous = 5,
        Paused = 6
    }
}

namespace Lanvivio.Common.Chunking
{
    
    public enum eContentType
    {
        FOLDER,
        DOCUMENT
    }
}
