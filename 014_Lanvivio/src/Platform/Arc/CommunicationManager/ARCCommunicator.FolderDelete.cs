/*
 * Fetches folder details from the ARC server and deletes folders in batches, as part of the
 * ARCCommunicator class. GetFolderDetails builds a GetFolderRequest from the folder's workspace
 * and current ID and sends it through CGLGetFoldersImpl. It maps each returned folder into a new
 * MnAFolder, or flags the workspace when loading fails. deleteFolder packs the folders of all
 * commands into one XML request sent through m_communicator.Invoke, then copies the outcome onto
 * each command's status, error text and error code. The overloads taking a RequestProperty store
 * it in the shared requestPro field before delegating, so later calls without one reuse it.
 */
#region
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Xml.Serialization;
using Lanvivio.Common;
using Lanvivio.Common.ConstantValues;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.HighSpeedFileTransfer;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Request.Serialized;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.Serialized;
using Lanvivio.Platform.Communicator.Client;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Communicator.ARC.SerializedClass.FolderRequest;
using Lanvivio.Communicator.ARC.SyncSerializeClass;
using Lanvivio.Common.TaskManager.AsyncTask;
using Lanvivio.Platform.ObjectMapper;
using Lanvivio.Common.TaskManager;
using System.Text;
using Lanvivio.Communicator.ClientException;
using Lanvivio.Platform;
#endregion

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    #region ARCCommunicator class
    public partial class ARCCommunicator : ICommunicator, Lanvivio.HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region GetFolderDetails
        /// <summary>
        /// Returns one MnAFolder per folder in the response, in response order. It returns null
        /// when the response has no folder list, and an empty array when the list is empty.
        /// </summary>
        public AbstractFolder[] GetFolderDetails(AbstractFolder absfolder)
        {
            logInfo("Get Folder Details - Start - Time -> ");
            ServerReport retResult = new ServerReport();
            CommonUtilities.ValidateParameter("Get Folder Entity", absfolder);
            MnAFolder folderObject = absfolder as MnAFolder;
            MnAFolder[] m_folder = null;
            GetFolderRequest m_GetFolderRequest = new GetFolderRequest();
            // The workspace ID is parsed as int and CurrentID as long, so non-numeric values throw
            // FormatException here before any request is sent. The three "F" flags and the client
            // ID are passed through unchanged.
            m_GetFolderRequest.getArcMnAFolderRequest(int.Parse(folderObject.Workspace.getWorkSpaceID()), long.Parse(folderObject.CurrentID), "F", "F", "F", ConnectionParameters.GetClientId());
            GetFolderResponse m_response = CGLGetFoldersImpl(m_GetFolderRequest);
            if ((m_response != null) && (m_response.m_getFolderResponse != null) && (m_response.m_getFolderResponse.Folders != null))
            {
                m_folder = new MnAFolder[m_response.m_getFolderResponse.Folders.Length];

                for (int i = 0; i <= m_response.m_getFolderResponse.Folders.Length - 1; i++)
                {
                    // Every mapped folder gets the caller's workspace, not a workspace read from
                    // the response.
                    MnAFolder m_MnAFolder = new MnAFolder(folderObject.Workspace);
                    
                    // ILname and OriginalName start out equal, both taken from the server name.
                    m_MnAFolder.ILname = m_response.m_getFolderResponse.Folders[i].Name;
                    m_MnAFolder.OriginalName = m_response.m_getFolderResponse.Folders[i].Name;
                    m_MnAFolder.ParentID = m_response.m_getFolderResponse.Folders[i].ParentID;
                    m_MnAFolder.CurrentID = m_response.m_getFolderResponse.Folders[i].Id;
                    m_MnAFolder.ParentID = m_response.m_getFolderResponse.Folders[i].ParentID;
                    m_MnAFolder.CurrentID = m_response.m_getFolderResponse.Folders[i].Id;
                    // With an index number, both the current and original index are set to it.
                    // Without one, the index is removed so the folder carries none.
                    if (m_response.m_getFolderResponse.Folders[i].IndexNumber != null)
                    {
                        m_MnAFolder.Indexer.SetIndex(m_response.m_getFolderResponse.Folders[i].IndexNumber);
                        m_MnAFolder.Indexer.OriginalIndex = m_response.m_getFolderResponse.Folders[i].IndexNumber;
                    }
                    else
                    {
                        m_MnAFolder.Indexer.RemoveIndex();
                    }
                    m_MnAFolder.ILorderNumber = m_response.m_getFolderResponse.Folders[i].OrderNumber;
                    m_MnAFolder.Version = m_response.m_getFolderResponse.Folders[i].Version;
                    
                    // LastModifiedOn holds a Java epoch milliseconds string. When it is missing or
                    // empty, LastModifiedDate keeps whatever the new MnAFolder starts with.
                    if (m_response.m_getFolderResponse.Folders[i].LastModifiedOn != null &&
                        (!string.IsNullOrEmpty(m_response.m_getFolderResponse.Folders[i].LastModifiedOn.Milliseconds)))
                    {
                        m_MnAFolder.LastModifiedDate = ConvertJavaMiliSecondToDateTime(m_response.m_getFolderResponse.Folders[i].LastModifiedOn.Milliseconds);
                    }
                    m_folder[i] = m_MnAFolder;
                }
            }
            else if (null == m_response || (null != m_response && null != m_response.failureResponse))
            {
                // Reached when there is no response or the server reported a failure. A response
                // with neither folders nor a failureResponse skips both branches and simply
                // returns null.
                if (null != folderObject.Workspace)
                {
                    folderObject.Workspace.FoldersLoadFailed = true;
                }
            }
            logInfo("Get Folder Details - End - Time -> ");
            return m_folder;
        }
        #endregion

        #region moveFolder
        public List<ServerReport> moveFolder(List<SyncMoveFolderCommand> syncFolderCmds, RequestProperty requestP)
        {
            // Kept in the shared requestPro field, so it also applies to later calls made without
            // a RequestProperty.
            requestPro = requestP;
            return moveFolder(syncFolderCmds);
        }
        #endregion

        #region deleteFolder
        /// <summary>
        /// Sends all commands as a single request. Results are reported only through each command's
        /// status, Progress, ErrorReason and WSBErrorCode, and the returned list is never filled.
        /// An empty list skips the request and returns an empty list.
        /// </summary>
        public List<ServerReport> deleteFolder(List<SyncDeleteFolderCommand> syncFolderCmds)
        {
            logInfo("Communication Delete Folder - Start - Time -> ");
            List<ServerReport> serverReports = new List<ServerReport>();
            try
            {
                CommonUtilities.ValidateParameter("Delete Folder Method", syncFolderCmds);

                // Falls back to a default RequestProperty when no overload has set one yet.
                if (null == requestPro)
                {
                    requestPro = new RequestProperty();
                }

                // These collect error details from a caught exception or from the failure
                // response. ErrorWSBCode is set only from an ILCBaseApplicationException and later
                // overrides the converted code.
                string errorname = string.Empty;
                string errorcode = string.Empty;
                string errormsg = string.Empty;
                string ErrorWSBCode = string.Empty;

                if (syncFolderCmds != null && syncFolderCmds.Count > 0)
                {
                    foreach (SyncDeleteFolderCommand syncFolCmd in syncFolderCmds)
                    {
                        // All commands are marked Uploading with a start time before anything is
                        // sent.
                        syncFolCmd.setStatus(SyncCommandStatus.Uploading);
                        syncFolCmd.StartDateTime = DateTime.Now;
                    }
                    string strWsbId = string.Empty;
                    // The workspace ID comes from the first command only and is used for the whole
                    // batch. If that command lacks a folder or workspace, an empty ID is sent.
                    if ((null != syncFolderCmds[0]) && (null != syncFolderCmds[0].Folder) && (null != syncFolderCmds[0].Folder.Workspace))
                    {
                        strWsbId = syncFolderCmds[0].Folder.Workspace.getWorkSpaceID();
                    }
                    DeleteFolderItemsRequest folderDelReq = new DeleteFolderItemsRequest();
                    Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.folderItemsDeleteRequest folderItemsReq = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.folderItemsDeleteRequest();
                    List<Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId> entityIdlist = new List<Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId>();
                    foreach (SyncDeleteFolderCommand folderCmd in syncFolderCmds)
                    {

                        // Each folder becomes one entityId with its CurrentID, the Folder type and
                        // its Version. For example, three commands produce three entries in the
                        // same request.
                        Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId entityId = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId
                        {
                            Id = folderCmd.Folder.CurrentID,
                            Type = EntityType.Folder,
                            Version = folderCmd.Folder.Version
                        };
                        entityIdlist.Add(entityId);
                    }
                    folderItemsReq.EntityId = entityIdlist.ToArray();

                    // The entity list is serialized to XML and sent together with the workspace ID
                    // as the request payload.
                    string serializedXML = SerializeToXml(folderItemsReq, typeof(Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.folderItemsDeleteRequest));
                    folderDelReq.deleteFolderItems(strWsbId, serializedXML);
                    DeleteFolderItemsResponse folderResponse = null;

                    #region Invoke
                    try
                    {
                        // A failed call never leaves this block with a response. The catches below
                        // either rethrow or leave folderResponse null and record the error for the
                        // failure branch.
                        folderResponse = (DeleteFolderItemsResponse)m_communicator.Invoke(folderDelReq);
                    }
                    catch (ILCBaseApplicationException exe)
                    {
                        ILCException.HandleException(exe, LogMessageType.Error);
                        // Session expiry and web service communication errors are rethrown. The
                        // outer catch logs them again and rethrows them unchanged. Other
                        // application errors keep their code and message and fall through to mark
                        // the commands failed.
                        if ((exe is SessionExpiredException) || (exe is WebServiceCommunicationException))
                        {
                            throw exe;
                        }
                        ErrorWSBCode = exe.ErrorCode;
                        errormsg = exe.Message;
                        folderResponse = null;
                    }

                    catch (ThreadAbortException threadEx) { ILCException.HandleException(threadEx); }

                    catch (System.Exception ex)
                    {
                        // Any other exception keeps only its message. The failure branch then
                        // supplies the generic code and name.
                        ILCException.HandleException(ex, LogMessageType.Error);
                        errormsg = ex.Message;
                        folderResponse = null;
                    }
                    #endregion

                    // Success needs a response with no failureResponse and a delete status. The
                    // status message and code are copied to every command, even though the outcome
                    // is success.
                    if (folderResponse != null && folderResponse.failureResponse == null && folderResponse.m_deleteResponse != null && folderResponse.m_deleteResponse.Status != null)
                    {
                        foreach (SyncDeleteFolderCommand syncFolCmd in syncFolderCmds)
                        {
                            syncFolCmd.setStatus(SyncCommandStatus.Success);
                            syncFolCmd.Progress = 100;
                            syncFolCmd.EndDateTime = DateTime.Now;
                            syncFolCmd.ErrorReason = folderResponse.m_deleteResponse.Status.message;
                            // The status code is passed as both the code and the subcode argument.
                            syncFolCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(folderResponse.m_deleteResponse.Status.code, folderResponse.m_deleteResponse.Status.code, 
                                ErrorCodeDestination.DisplayLog);
                        }
                    }

                    if (folderResponse == null || (null != folderResponse && null != folderResponse.failureResponse))
                    {
                        // Only the first error entry is used, and it is applied to every command
                        // in the batch.
                        if (folderResponse != null && folderResponse.failureResponse != null
                          && folderResponse.failureResponse.errors != null && folderResponse.failureResponse.errors.Length > 0)
                        {
                            errormsg = folderResponse.failureResponse.errors[0].message;
                            errorcode = folderResponse.failureResponse.errors[0].code;
                            errorname = folderResponse.failureResponse.errors[0].subcode;
                        }
                        else
                        {
                            // The contact-admin text is used only when no exception message was
                            // captured. Code "400" with name "GEN_0000" serves as the generic
                            // fallback.
                            if (errormsg == string.Empty)
                            {
                                errormsg = ILResources.GetString("SyncRpt_ContactAdmin");
                            }
                            errorcode = "400";
                            errorname = "GEN_0000";
                        }
                        foreach (SyncDeleteFolderCommand syncFolCmd in syncFolderCmds)
                        {
                            syncFolCmd.setStatus(SyncCommandStatus.Failed);
                            syncFolCmd.Progress = 100;
                            syncFolCmd.ErrorReason = errormsg;
                            syncFolCmd.EndDateTime = DateTime.Now;

                            // A code taken from a caught application exception wins over one
                            // converted from the failure response.
                            if (string.IsNullOrEmpty(ErrorWSBCode))
                            {
                                syncFolCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(errorcode, errorname, ErrorCodeDestination.DisplayLog);
                            }
                            else
                            {
                                syncFolCmd.WSBErrorCode = ErrorWSBCode;
                            }
                        }
                    }
                }
                logInfo("Communication Delete Folder - End - Time -> ");
            }

            #region catch Block
            catch (ILCBaseApplicationException exc)
            {
                ILCException.HandleException(exc, LogMessageType.Error);
                // Application exceptions, including the session and communication ones rethrown
                // above, propagate unchanged after logging.
                throw exc;
            }
            catch (ThreadAbortException threadEx) { ILCException.HandleException(threadEx); }

            catch (System.Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                // Any other exception is wrapped in a WSBCommunicationException, so callers see a
                // single communication exception type for unexpected errors.
                throw new WSBCommunicationException(ex.Message, ex);
            }
            #endregion
            // Reached normally, or after a ThreadAbortException is logged. The .NET Framework
            // re-raises that exception at the end of its catch block.
            return serverReports;
        }

        public List<ServerReport> deleteFolder(List<SyncDeleteFolderCommand> syncFolderCmds, RequestProperty requestP)
        {
            // Same pattern as the moveFolder overload: the property is stored in requestPro, then
            // the single-argument overload runs.
            requestPro = requestP;
            return deleteFolder(syncFolderCmds);
        }
        #endregion
    }

    #endregion
}
