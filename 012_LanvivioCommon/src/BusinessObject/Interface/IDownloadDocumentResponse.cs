/*
 * Reports one document download: progress as an integer Percentage plus a ProcessingStatus, an
 * ErrorCode, the DownloadPath, and the document's ids, name, size and version.
 */
namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IDownloadDocumentResponse : IBusinessObject
    {
        string ErrorCode { get; }
        int Percentage { get; }
        ProcessingStatus Status { get; }
        string DownloadPath { get; }
        string DocumentId { get; }
        string WorkspaceId { get; }
        string DocumentName { get; }
        long DocumentSize { get; }
        string VersionNumber { get; }
    }
}
