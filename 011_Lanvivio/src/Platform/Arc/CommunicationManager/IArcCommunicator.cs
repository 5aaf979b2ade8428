/*
 * Defines the communication contracts for the ARC service. IArcCommunicator turns an ARCRequest
 * into an ARCResponse and exposes a settable retry limit. IArcCommunicator_old has one method per
 * folder, document, group, index-setting and user operation, each keyed by workspace ID; create,
 * update and move take an XML string. RequestType names the transfer kinds, and HTTPTransferMethod
 * holds the verb names whose ToString text request classes use as method values.
 */
namespace Lanvivio.Platform.Arc.CommunicationManager
{
    using Lanvivio.Common.Utilities;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

    public interface IArcCommunicator
    {
        ARCResponse Invoke(ARCRequest request);

        int MaxRetryCount { get; set; }
        

    }
    
    public interface IArcCommunicator_old
    {
        GetFolderResponse getFolders(int p_workspaceID);

        GetDocumentResponse getDocuments(int p_workspaceID);

        CreateFolderResponse createFolder(int p_workspaceID, string p_xml);

        CreateDocumentResponse createDocument(int p_workspaceID, string p_xml);

        ContentDeleteResponse deleteFolder(int p_workspaceID, int p_folderID);

        ContentDeleteResponse deleteDocument(int p_workspaceID, int p_documentID);

        UpdateFolderResponse updateFolder(int p_workspaceID, string p_xml);

        UpdateDocumentResponse updateDocument(int p_workspaceID, string p_xml);

        MoveContentResponse moveFolder(int p_workspaceID, string p_xml);

        MoveContentResponse moveDocument(int p_workspaceID, string p_xml);

        GetWorkspaceGroupResponse getWorkspaceGroup(int p_workspaceID);

        IndexSettingResponse getIndexSetting(int p_workspaceID);

        Lanvivio.Communicator.ARC.Response.GetWorkspaceUserDataResponce  getUserData(int workspaceID,int p_workspaceUserID);
    }

    public enum RequestType
    {
        UploadChunk,
        UploadDocument,
        GetDefaultFolders,
        GetWorkSpaceUsers,
        GetUploadedChunksInfoRequest,
        DownloadDocument
    }

    /// <summary>
    /// Beyond GET, PUT, POST and DELETE, the names CREATE and UPDATE are not standard HTTP verbs.
    /// </summary>
    public enum HTTPTransferMethod
    {
        GET,
        PUT,
        POST,
        DELETE,
        CREATE,
        UPDATE
    }
}
