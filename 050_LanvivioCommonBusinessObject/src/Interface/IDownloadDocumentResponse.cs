/*
 * Read-only outcome of one document download. It gives the error message and code, percentage and
 * processing status, and download path. It also names the source document and workspace, with the
 * document's name, size, version and IRM flag.
 */
using Lanvivio.Common;
using System;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IDownloadDocumentResponse : IBusinessObject
    {
        String ErrorMessage { get;}

        String ErrorCode { get;}
        
        int Percentage { get;}
        
        ProcessingStatus Status { get;}
        
        String DownloadPath { get;}
        
        String DocumentId { get;}

        String WorkspaceId { get;}

        String DocumentName { get;}

        long DocumentSize { get;}

        String VersionNumber { get;}

        bool IsIRMProtected { get; }
    }
}
