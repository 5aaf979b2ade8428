/*
 * Sends logout, workspace-agreement and folder-tree creation requests through m_communicator and
 * writes the outcomes back onto sync commands and server reports. Folder creation runs from
 * BulkFolderCreation through createFolderTree to createFolderTreeStructure. Commands may be split
 * into configured batches, and each batch becomes one or more serialized folder-tree requests. The
 * returned trees are flattened depth-first into the shared fnode list, and those nodes are paired
 * with commands by position. The requestPro field is shared state: CreateWorkspaceEntry creates it
 * when missing, getWorkspacesList(RequestProperty) replaces it, and the mapping helpers set its
 * workspace id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.Arc.CommunicationManager.Exceptions;
using Lanvivio.Common.ILResources;
using Lanvivio.Common;
using folderNode = Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.folderNode;
using folderTreeRequestRootNode = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.folderTreeRequestRootNode;


namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Returns true when the server accepts the logout or reports that the session has already
        /// expired. Returns false for a missing response, for a failure response, and for any other
        /// exception, each of which is logged here rather than passed to the caller.
        /// </summary>
        public Boolean logout()
        {
            Boolean isLoggedOut = false;
            try
            {
                LogoutRequest logoutRequestWithWSE = new LogoutRequest();
                logoutRequestWithWSE.PrepareLogout();
                // The hard cast means a response of any other type throws InvalidCastException,
                // which the general handler below logs, leaving the result false.
                ARCResponse resLogoutArc = (GetLogoutResponse)m_communicator.Invoke(logoutRequestWithWSE);
                // A failure status that carries a message is turned into a coded exception and
                // thrown. The catch blocks of this method then handle it and log it, so it does
                // not reach the caller.
                if ((null != resLogoutArc) && (resLogoutArc.failureResponse != null) && (resLogoutArc.failureResponse.m_status != null))
                {
                    if (!string.IsNullOrEmpty(resLogoutArc.failureResponse.m_status.message))
                    {
                        WSBCommunicationException ex = new WSBCommunicationException(resLogoutArc.failureResponse.m_status.message);
                        string err1 = resLogoutArc.failureResponse.m_status.code;
                        string err2 = resLogoutArc.failureResponse.m_status.subcode;
                        ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(err1, err2, ErrorCodeDestination.ServerLog);
                        ILCException.HandleException(ex);
                        throw ex;
                    }                   
                }
                
                // Success requires both a response and no failure part. A failure response without
                // a message falls through to the else branch and returns false.
                if ( (null != resLogoutArc) && (resLogoutArc.failureResponse == null) )
                {
                    // The shared asset location cache is emptied on a successful logout, so its
                    // entries do not carry over into a later session.
                    if(CommonUtilities.assetLocationInfoDictionary != null && CommonUtilities.assetLocationInfoDictionary.Count() > 0)
                    {
                       CommonUtilities.assetLocationInfoDictionary.Clear();
                    }
                    isLoggedOut= true;
                }          
                else
                {
                    return isLoggedOut;
                }
            }
            catch (ILCBaseApplicationException wsbe)
            {
                ILCException.HandleException(wsbe, LogMessageType.ERROR);
                // An expired session is counted as logged out, because the server no longer holds
                // that session.
                if (wsbe is SessionExpiredException)
                {
                    isLoggedOut = true;
                }
            }
            catch (System.Threading.ThreadAbortException threadAbortException)
            {
                ILCException.HandleException(threadAbortException);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetUserId() at :" + System.DateTime.Now, LogMessageType.INFORMATION, LogMessagePriority.MEDIUM);
            }
            catch (System.Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.ERROR);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetUserId() " + System.DateTime.Now, LogMessageType.INFORMATION, LogMessagePriority.MEDIUM);
            }

            return isLoggedOut;
        }

        #region Update Status in SyncCommand

        /// <summary>
        /// Maps one server response onto a sync command and returns a list holding at most that one
        /// response. The five document actions set Complete or Error with Progress 100. The folder
        /// actions, and any action not listed, leave the status untouched and return an empty list.
        /// EndDateTime is stamped for every action.
        /// </summary>
        private List<ARCResponse> SetCommandStatus(ref SyncCommand sufc, ARCResponse arcRespone, communicationAction commAction)
        {
            
            List<ARCResponse> arcResponseList = new List<ARCResponse>();
            switch (commAction)
            {

                case communicationAction.createDocument:
                case communicationAction.updateVersion:
                case communicationAction.updateDocumentTitle:
                case communicationAction.updateDocumentOrderNum:
                case communicationAction.moveDocument:
                    UpdateDocumentResponse docRes=  arcRespone as UpdateDocumentResponse;
                    // A response that is null or of another type marks the command as Error. The
                    // original response, which may be null, is still added to the list, so the
                    // caller can tell the outcome.
                    if (null == docRes)
                    {
                        sufc.setStatus(Common.SyncCommandStatus.Error);
                        sufc.Progress = 100;
                        arcResponseList.Add(arcRespone);
                    }
                    else
                    {
                        DocumentPartial[] arrDocuments = new DocumentPartial[1]{
                          docRes.m_updateDocumentResponse.DocumentPartial[0]
                        };

                        // The status code must be numeric; int.Parse throws FormatException
                        // otherwise, and this method does not catch it. Only a code that maps to
                        // 200 counts as Complete.
                        if (((int)HttpStatusCodeParser.ResponseStatus(int.Parse(docRes.m_updateDocumentResponse.Status.code))) == 200)
                        {
                            sufc.setStatus(Common.SyncCommandStatus.Complete);
                            sufc.Progress = 100;
                        }
                        else
                        {
                            sufc.setStatus(Common.SyncCommandStatus.Error);
                            sufc.Progress = 100;
                        }
                        arcResponseList.Add(docRes); break;
                    }
                    break;

                case communicationAction.createFolder:break;

                case communicationAction.updateFolderTitle: break;
                case communicationAction.updateFolderOrderNumber: break;
                case communicationAction.moveFolder:break;
            }

            // Stamped after the switch, so commands whose status was not changed still get an end
            // time.
            sufc.EndDateTime = System.DateTime.Now;

            return arcResponseList;
              
        }

        #endregion

        #region Get FolderTree
        public void getFolders(int m)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region Get Workspaces
        public List<ServerReport> getWorkspacesList(RequestProperty requestP)
        {
            // The given properties replace the shared requestPro field. CreateWorkspaceEntry and
            // the mapping helpers also read or fill this field.
            requestPro = requestP;
            return getWorkspacesList();
        }

        public List<ServerReport> getWorkspacesList()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        #endregion

        #region Accept Workspace Terms/Cancel
        /// <summary>
        /// Accepting and cancelling send the same workspace-entry request; only the AcceptSplash
        /// flag differs ("T" or "F").
        /// </summary>
        public void acceptWorkspaceAgreement(string workspaceUri)
        {
            CreateWorkspaceEntry(workspaceUri, true);
        }

        public void CancelWorkspaceAgreement(string workspaceUri)
        {
            CreateWorkspaceEntry(workspaceUri, false);
        }

        /// <summary>
        /// Serializes a WorkspaceEntryRequest into requestPro.Xml and posts it for the numeric id
        /// taken from the workspace URI. Session-expiry, permission and web-service communication
        /// exceptions are rethrown. Other application exceptions are only logged, and the method
        /// returns normally.
        /// </summary>
        private void CreateWorkspaceEntry(string workspaceUri, bool isAcceptSplash)
        {
            // requestPro is created on first use, because this method writes its Xml property.
            if (requestPro == null)
            {
                requestPro = new RequestProperty();

            }
            CreateWorkspaceEntryResponse response = null;
            String err1 = string.Empty;
            String err2 = string.Empty;
            string workSpaceId = string.Empty;
            string groupId = string.Empty;
            WorkspaceEntryRequest workspaceEntryRequest = new WorkspaceEntryRequest();
            string WorkspaceEntryId = string.Empty;

            if (!string.IsNullOrEmpty(workspaceUri))
            {
                // The id is the segment after the first dot, so "ws.123" yields "123". A URI
                // without a dot makes the index throw before the try block, so that exception
                // reaches the caller.
                WorkspaceEntryId = workspaceUri.Split('.')[1].ToString();
                if (isAcceptSplash)
                {
                    workspaceEntryRequest.AcceptSplash = "T";
                }
                else
                {
                    workspaceEntryRequest.AcceptSplash = "F";
                }
            }

            try
            {
              // An empty URI leaves WorkspaceEntryId empty. long.Parse then throws
              // FormatException, which the general catch below logs.
              long desobjectid = long.Parse(WorkspaceEntryId);

              string xmldata = SerializeToXml(workspaceEntryRequest, typeof(WorkspaceEntryRequest));
              requestPro.Xml = xmldata;
              CreateWorkspaceEntryRequest requestArc = new CreateWorkspaceEntryRequest(desobjectid, requestPro);
              // The as-cast turns a response of another type into null, which is then treated like
              // a response with no failure.
              response = m_communicator.Invoke(requestArc) as CreateWorkspaceEntryResponse;
              if (null != response)
              {
                  if (response.failureResponse != null)
                  {
                    // The exception thrown here passes through the same catch filters as any
                    // other, so whether the caller sees it depends on its type.
                    WSBCommunicationException ex = new WSBCommunicationException(response.failureResponse.m_status.message);
                    err1 = response.failureResponse.m_status.code;
                    err2 = response.failureResponse.m_status.subcode;
                    ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(err1, err2, ErrorCodeDestination.ServerLog);
                    ILCException.HandleException(ex);
                    throw ex;
                  }                  
               }
          }
          catch (ILCBaseApplicationException wsbe)
          {
              ILCException.HandleException(wsbe, LogMessageType.ERROR);
              // Only these three exception types reach the caller; all other application
              // exceptions end here after logging.
              if (wsbe is SessionExpiredException || wsbe is PermissionException || wsbe is WebServiceCommunicationException)
              {
                  throw wsbe;
              }
              else
              {
                  string errorCode = wsbe.ErrorCode;
                  string errorMsg = wsbe.Message;
              }
          }
          
          catch (System.Threading.ThreadAbortException threadAbortException)
          {
              ILCException.HandleException(threadAbortException);
          }
          catch (System.Exception ex)
          {
              ILCException.HandleException(ex, LogMessageType.ERROR);
              string errorMsg = ex.Message;
          }


        }
        #endregion

        #region Get Workspaces with Update role
        public List<ServerReport> GetArcWorkspacesWithUpdateRole(List<AbstractWorkspace> absfolder)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public List<ServerReport> GetArcWorkspacesWithUpdateRole(List<AbstractWorkspace> absfolder, RequestProperty requestP)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        #endregion

        #region UtilityMethods
        /// <summary>
        /// Appends the current time to the message, so the callers' texts ending in "-&gt; " read
        /// as a timestamped entry at HIGH priority.
        /// </summary>
        private void logInfo(String message)
        {
            ILCLogging.HandleLogging(message + System.DateTime.Now, LogMessageType.INFORMATION, LogMessagePriority.HIGH);
        
        }
        #endregion

        

        #region MapModelData

        /// <summary>
        /// Wraps the single mapped folder into a FolderUpdateRequest. The result is returned as
        /// Object, so callers must cast it.
        /// </summary>
        private Object MapActualSerializableFolderObject(AbstractFolder aFolders,communicationAction action)
        {
           string xmlStringFolder = string.Empty;
           
           
           FolderUpdateRequest fuRequest = new FolderUpdateRequest();
           folder[] folders = new folder[1];
           int j = 0;
           folders[j]= mapBusinessWithSerialize(aFolders);
           
           fuRequest.folders = folders;
           
           
           return fuRequest;
        }

        /// <summary>
        /// The object must be an MnAFolder. Any other type makes the as-cast yield null, and the
        /// first property read then throws NullReferenceException.
        /// </summary>
        private folder mapBusinessWithSerialize(AbstractBusinessObject aFolder)
        {
            MnAFolder mnaFolder = aFolder as MnAFolder;
            folder temp_folder = new folder();
            temp_folder.Name = mnaFolder.ILname;
            temp_folder.Id = mnaFolder.CurrentID;
            temp_folder.IndexingDisabled = mnaFolder.Indexer.IndexingDisabled;
            temp_folder.ParentID = mnaFolder.ParentID;
            temp_folder.Version = mnaFolder.Version;
            // Writes the folder's workspace id into requestPro as a side effect. requestPro must
            // already exist, and the id string must parse as a long.
            requestPro.WorkspaceId = long.Parse(((AbstractBusinessObject)mnaFolder).Workspace.getWorkSpaceID());
            return temp_folder;
        }

        /// <summary>
        /// Builds one serializable document per input, in list order. An empty list yields an empty
        /// array and leaves requestPro unchanged. Every element must be an MnADocument.
        /// </summary>
        private Object MapActualSerializableDocumentObject(List<AbstractDocument> adocuments)
        {
            document[] temp_Documents = new document[adocuments.Count];
            int j = 0;
            foreach (AbstractDocument doc in adocuments)
            {
                MnADocument docObj = doc as MnADocument;
                document temp_document = new document();
                temp_document.m_name = docObj.ILtitle;
                temp_document.m_id = docObj.CurrentID;
                temp_document.m_orderNumber = docObj.ILorderNumber;
                temp_document.m_parentId = docObj.ParentID;
                temp_document.m_version = docObj.Version;
                temp_Documents[j] = temp_document;
                // Overwritten on each pass, so after the loop requestPro holds the workspace of
                // the last document.
                requestPro.WorkspaceId = long.Parse(((AbstractBusinessObject)docObj).Workspace.getWorkSpaceID());
                j++;
            }
            return temp_Documents;
        }
        #endregion

        #region Error Handling

        /// <summary>
        /// Logs the failure status as an ARC exception, carrying the response XML as extra
        /// information; it does not throw. The caller must make sure failureResponse and
        /// ResponseXML are non-null.
        /// </summary>
        private void HandleARCError(ARCResponse p_arcResponse)
        {
            ILCException.HandleException(new ARCCommunicationExceptionException(p_arcResponse.failureResponse.m_status.message) { ErrorCode = p_arcResponse.failureResponse.m_status.code, AdditionalInfo = p_arcResponse.ResponseXML.ToString() }, LogMessageType.ERROR);}

        #endregion

        #region CreateFolderTree 
        /// <summary>
        /// Splits the commands into batches of the configured "FolderTreeBatchSize" and runs
        /// createFolderTree once per batch, joining the reports in batch order. An exception from
        /// any batch leaves this method at once, so later batches are not sent.
        /// </summary>
        public List<ServerReport> BulkFolderCreation(List<SyncCreateFolderCommand> syncFolderCmds)
        {
            List<ServerReport> listServerReport = new List<ServerReport>();
            int bulkOperation = 0;
             string FolderTreeBatch = BusinessConfiguration.GetConfigurationValue("FolderTreeBatchSize");
             if (!string.IsNullOrEmpty(FolderTreeBatch))
             {
                 // A missing or unparsable value leaves bulkOperation at 0, which selects the
                 // single-call path below.
                 int.TryParse(FolderTreeBatch,out bulkOperation);
             }

            if (bulkOperation > 0)
            {
                // Batching applies only when there are more commands than the batch size;
                // otherwise one call handles them all.
                if (syncFolderCmds.Count > 0 && syncFolderCmds.Count > bulkOperation)
                {
                    
                    List<List<SyncCreateFolderCommand>> batches = new List<List<SyncCreateFolderCommand>>();
                    for (int i = 0; i < syncFolderCmds.Count; i += bulkOperation)
                    {
                        // For 25 commands and a batch size of 10, the ranges are 0–9, 10–19 and
                        // 20–24, which gives three batches. GetRange copies only the references,
                        // so status changes reach the caller's command objects.
                        batches.Add( syncFolderCmds.GetRange(i, Math.Min(bulkOperation, syncFolderCmds.Count - i)));                    
                    }

                    if (batches.Count > 0)
                    {
                        foreach (List<SyncCreateFolderCommand> batch in batches)
                        {
                            // Each batch is a full createFolderTree run with its own refresh
                            // session and its own request or requests.
                            List<ServerReport> batchServerResult = createFolderTree(batch);
                            if (batchServerResult.Count > 0)
                            {
                                listServerReport.AddRange(batchServerResult);
                            }

                        }
                    }
                   
                }
                else
                {
                    listServerReport = createFolderTree(syncFolderCmds);
                }
            }
            else
            {
                listServerReport = createFolderTree(syncFolderCmds);
            }

            return listServerReport;
        }

        /// <summary>
        /// Sends the commands' folders as a folder tree, copies the server ids and statuses back
        /// onto the commands, and returns one report per created node or per failed response.
        /// Session-expiry and web-service communication exceptions are rethrown. Other errors
        /// during sending mark every command as failed. Unexpected errors while processing are
        /// wrapped in WSBCommunicationException.
        /// </summary>
        public List<ServerReport> createFolderTree(List<SyncCreateFolderCommand> syncFolderCmds)
        {
            logInfo("Communication Create Folder - Start - Time -> ");
            List<ServerReport> returnserverResponse = new List<ServerReport>();
            List<folderNode> folderNodes = new List<folderNode>();
            try
            {
                CommonUtilities.ValidateParameter("Create folder Method", syncFolderCmds);

                if (requestPro == null)
                {
                    requestPro = new RequestProperty();

                }
                ARCResponse aRCUpdateFolderTreeResponse = null;
                List<ARCResponse> aRCUpdateFolderTreeResponseList = new List<ARCResponse>();
                List<ARCResponse> arcResponseList = new List<ARCResponse>();

                string resCode = string.Empty;
                string resErrorCode = string.Empty;
                String err1 = string.Empty;
                String err2 = string.Empty;
                String erroMsg = string.Empty;

                string authToken = string.Empty;
                // Keeps the user's session alive while the possibly long requests run; the token
                // is needed to stop the refresh in the finally block.
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    authToken = Context.currentContext.User.StartRefreshSession();
                }

                List<folderTreeResponse> FolderTreeResponses = new List<folderTreeResponse>();

                try
                {
                    // Every command is marked InProgress with a start time before any request is
                    // sent.
                    foreach (SyncCreateFolderCommand syncCmd in syncFolderCmds)
                    {
                        syncCmd.StartDateTime = System.DateTime.Now;
                        syncCmd.setStatus(SyncCommandStatus.InProgress); 
                    }
                    aRCUpdateFolderTreeResponseList = createFolderTreeStructure(syncFolderCmds);
                    for (int i = 0; i < aRCUpdateFolderTreeResponseList.Count; i++)
                    {
                        // A response of another type becomes null here and is later handled as a
                        // generic failure.
                        FolderTreeResponses.Add(aRCUpdateFolderTreeResponseList[i] as folderTreeResponse);
                    }
                }
                catch (ILCBaseApplicationException wsbe)
                {
                    ILCException.HandleException(wsbe, LogMessageType.ERROR);
                    // Rethrown through the outer catch after the finally block stops the session
                    // refresh; the commands stay InProgress.
                    if (wsbe is SessionExpiredException || wsbe is WebServiceCommunicationException)
                    {
                        throw wsbe;
                    }
                    else
                    {
                        erroMsg = wsbe.Message;
                        resErrorCode = wsbe.ErrorCode;
                        // If sending throws, the assignment above is never reached, so this single
                        // null is the only entry. Its error path below then marks every command as
                        // failed with the captured message and code.
                        FolderTreeResponses.Add(null);
                    }

                }
                catch (System.Threading.ThreadAbortException threadAbortException)
                {
                    ILCException.HandleException(threadAbortException);
                }
                catch (System.Exception ex)
                {
                    ILCException.HandleException(ex, LogMessageType.ERROR);
                    erroMsg = ex.Message;
                    FolderTreeResponses.Add(null);

                }
                finally
                {
                    // Runs on success and on every exception path, so a started refresh session is
                    // always stopped here.
                    if (!string.IsNullOrEmpty(authToken) && Context.currentContext != null && Context.currentContext.User != null)
                    {
                        Context.currentContext.User.StopRefreshSession(authToken);
                    }
                }
                // Counts the nodes already paired by earlier responses, so that each response
                // continues the pairing where the previous one ended.
                int nodeOffset = 0;
                foreach (folderTreeResponse response in FolderTreeResponses)
                {
                // A missing response, or one without a create result, is treated as a failure. The
                // server's failure status is used when present; otherwise the fallback is code
                // "400" with subcode "GEN_0000".
                if (response == null || response.m_FolderTreeCreateResponse == null)
                {
                    
                    aRCUpdateFolderTreeResponse = response;
                    if ((null != aRCUpdateFolderTreeResponse) && (aRCUpdateFolderTreeResponse.failureResponse != null))
                    {
                        erroMsg = aRCUpdateFolderTreeResponse.failureResponse.m_status.message;
                        resCode = aRCUpdateFolderTreeResponse.failureResponse.m_status.code;
                        err1 = aRCUpdateFolderTreeResponse.failureResponse.m_status.code;
                        err2 = aRCUpdateFolderTreeResponse.failureResponse.m_status.subcode;
                    }
                    else
                    {
                        // A message captured from a caught exception takes precedence over the
                        // localized contact-admin text.
                        if (erroMsg == string.Empty)
                        {
                            erroMsg = ILResources.GetString("SyncRpt_ContactAdmin");
                        }
                        resCode = "400";
                        err1 = "400";
                        err2 = "GEN_0000";
                    }
                    // Every command in this call is marked as failed, not only those belonging to
                    // this response. A later successful response can set its own range back to
                    // Complete.
                    foreach (SyncCreateFolderCommand syncCmd in syncFolderCmds)
                    {

                        syncCmd.setStatus(SyncCommandStatus.Error);
                        syncCmd.Progress = 100;
                        syncCmd.ErrorReason = erroMsg;
                        // An error code taken from a caught application exception takes precedence
                        // over the code converted from the status.
                        if (string.IsNullOrEmpty(resErrorCode))
                        {
                            syncCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(err1, err2, ErrorCodeDestination.ServerLog);
                        }
                        else
                        {
                            syncCmd.WSBErrorCode = resErrorCode;
                        }
                        
                        syncCmd.EndDateTime = System.DateTime.Now;
                    }

                    logInfo("Server Send Error Response -- Code --> " + resCode + " Sub Code--> " + err2 + " Error Message--> " + erroMsg);

                    arcResponseList.Add(aRCUpdateFolderTreeResponse);
                }
                else
                {
                    // Both resCode and err2 come from the status code, so the conversion below
                    // receives the code twice.
                    err2 = response.m_FolderTreeCreateResponse.Status.code;
                    resCode = response.m_FolderTreeCreateResponse.Status.code;
                    erroMsg = response.m_FolderTreeCreateResponse.Status.message;
                    if (response.m_FolderTreeCreateResponse.FolderNode != null)
                    {
                        // The flattening helper appends to the shared fnode list and returns that
                        // same list. It must therefore be cleared first, and folderNodes then
                        // refers to fnode itself.
                        fnode.Clear();
                        folderNodes = GetArcresponsefromFolderTreeNode(response.m_FolderTreeCreateResponse.FolderNode);
                    }

                    // A non-numeric status code throws FormatException. The outer catch wraps it
                    // in WSBCommunicationException.
                    int responsestatusCode = int.Parse(err2);
                    int count = 0;
                    // Commands and flattened folder nodes are paired by position: the first
                    // command takes the first node in depth-first order, so the server's node
                    // order has to match the order of syncFolderCmds. Each response continues the
                    // pairing after the commands of earlier ones.
                    foreach (SyncCreateFolderCommand syncCmd in syncFolderCmds)
                    {
                        // Example: with five commands, a first response with three nodes pairs
                        // commands 0–2 with nodes 0–2 and skips commands 3–4. nodeOffset then
                        // becomes 3, so a second response with two nodes pairs commands 3 and 4
                        // with its nodes 0 and 1.
                        if (count < nodeOffset || count >= nodeOffset + folderNodes.Count)
                        {
                            count = count + 1;
                            continue;
                        }
                        // The server-assigned ids replace the local ids, so later operations on
                        // these folders use the server's identity.
                        syncCmd.Folder.CurrentID = folderNodes[count - nodeOffset].Id;
                        syncCmd.Folder.ParentID = folderNodes[count - nodeOffset].ParentID;
                        // Every command of this response gets the same outcome, taken from its
                        // single status.
                        if (((int)HttpStatusCodeParser.ResponseStatus(responsestatusCode)) == 200)
                        {
                            syncCmd.setStatus(SyncCommandStatus.Complete);
                            syncCmd.Progress = 100;
                           


                        }
                        else
                        {
                            syncCmd.setStatus(SyncCommandStatus.Error);
                            syncCmd.Progress = 100;
                        }
                        syncCmd.ErrorReason = erroMsg;
                        syncCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(resCode, err2, ErrorCodeDestination.ServerLog);
                        syncCmd.EndDateTime = System.DateTime.Now;
                        count = count + 1;
                    }
                    // Moves the pairing start past this response's nodes for the next response.
                    nodeOffset += folderNodes.Count;
                    logInfo("Server Error Response -- Code --> " + resCode + " Sub Code--> " + err2 + " Error Message--> " + erroMsg);

                    arcResponseList.Add(response);
                }
                }
                // IsfailureResponse is reset for each response, so only a response that is
                // missing or carries no details adds a generic failure report.
                bool IsfailureResponse = false;
                foreach (ARCResponse res in arcResponseList)
                {
                    IsfailureResponse = false;
                    // Used as the single report for responses without nodes. For responses with
                    // nodes, it is replaced by one report per node.
                    ServerReport serverResponseObj = new ServerReport();

                    if (null != res)
                    {
                        folderTreeResponse objRes1 = res as folderTreeResponse;
                        // A non-empty node list yields one report per node in depth-first order,
                        // and every report carries the response's single status. An empty list
                        // yields no report at all.
                        if ((null != objRes1) && (null != objRes1.m_FolderTreeCreateResponse) && (null != objRes1.m_FolderTreeCreateResponse.FolderNode))
                        {
                           
                            // Cleared again because fnode still holds the nodes flattened in the
                            // pairing loop above.
                            fnode.Clear();
                            folderNodes = GetArcresponsefromFolderTreeNode(objRes1.m_FolderTreeCreateResponse.FolderNode);
                            for (int i = 0; i < folderNodes.Count; i++)
                            {
                                serverResponseObj = new ServerReport();
                                serverResponseObj.Id = folderNodes[i].Id;
                                serverResponseObj.Name = folderNodes[i].Name;
                                serverResponseObj.OrderNumber = folderNodes[i].OrderNumber;
                                serverResponseObj.Version = folderNodes[i].VersionNumber;
                                serverResponseObj.ResponseString = objRes1.ResponseXML;
                                serverResponseObj.Code = objRes1.m_FolderTreeCreateResponse.Status.code;
                                serverResponseObj.Message = objRes1.m_FolderTreeCreateResponse.Status.message;
                                serverResponseObj.SubCode = objRes1.m_FolderTreeCreateResponse.Status.subCode;
                                serverResponseObj.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(objRes1.m_FolderTreeCreateResponse.Status.code, objRes1.m_FolderTreeCreateResponse.Status.subCode, ErrorCodeDestination.ServerLog);
                                returnserverResponse.Add(serverResponseObj);
                            }

                        }
                        else if((null != objRes1) && (null != objRes1.m_FolderTreeCreateResponse))
                        {
                            serverResponseObj.ResponseString = objRes1.ResponseXML;
                            serverResponseObj.Code = objRes1.m_FolderTreeCreateResponse.Status.code;
                            serverResponseObj.Message = objRes1.m_FolderTreeCreateResponse.Status.message;
                          
                            serverResponseObj.SubCode = objRes1.m_FolderTreeCreateResponse.Status.subCode;
                            serverResponseObj.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(objRes1.m_FolderTreeCreateResponse.Status.code, objRes1.m_FolderTreeCreateResponse.Status.subCode, ErrorCodeDestination.ServerLog);

                            returnserverResponse.Add(serverResponseObj);

                        }
                        else if (null != res.failureResponse)
                        {
                            serverResponseObj.Code = res.failureResponse.m_status.code;
                            serverResponseObj.Message = res.failureResponse.m_status.message;
                            serverResponseObj.ErrorCode = res.failureResponse.m_status.errorId;
                            serverResponseObj.SubCode = res.failureResponse.m_status.subcode;
                            serverResponseObj.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(res.failureResponse.m_status.code, res.failureResponse.m_status.subcode, ErrorCodeDestination.ServerLog);
                            
                            HandleARCError(res);
                            returnserverResponse.Add(serverResponseObj);
                        }
                        else
                        {
                            IsfailureResponse = true;
                        }
                    }
                    else
                    {
                        IsfailureResponse = true;
                    }
                    // Covers null responses and responses with neither a create result nor a
                    // failure part.
                    if (IsfailureResponse)
                    {
                        serverResponseObj.Code = "400";
                        serverResponseObj.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                        serverResponseObj.ErrorCode = "IL_ARC_GEN_0000";
                        serverResponseObj.SubCode = "IL_ARC_GEN_0000";
                        serverResponseObj.ResponseString = "";
                        serverResponseObj.WsbErrorCode = "IL_ARC_GEN_0000";
                        returnserverResponse.Add(serverResponseObj);
                    }

                }
                logInfo("Communication Create Folder - End - Time -> ");

            }
            catch (ILCBaseApplicationException wsbCreateException)
            {
                // Application exceptions, including those rethrown by the inner catch, pass to the
                // caller unchanged.
                throw wsbCreateException;
            }
            catch (System.Threading.ThreadAbortException threadAbortException)
            {
                ILCException.HandleException(threadAbortException);
            }
            catch (System.Exception ex)
            {
                // Any other error is logged and then wrapped, with the original kept as the inner
                // exception.
                ILCException.HandleException(ex, LogMessageType.ERROR);
                throw new WSBCommunicationException(ex.Message, ex);
            }

            return returnserverResponse;

        }

        /// <summary>
        /// Serializes the commands' folders into folder-tree requests and posts them, returning the
        /// responses in the order they were sent, which the positional pairing in createFolderTree
        /// relies on. An exception from Invoke stops the method, and responses already received are
        /// not returned.
        /// </summary>
        private List<ARCResponse> createFolderTreeStructure(List<SyncCreateFolderCommand> syncFolderCmds)
        {
            List<ARCResponse> responeList = new List<ARCResponse>();
            folderTreeRequest request = new folderTreeRequest();
            RequestProperty Prop = new RequestProperty();

            folderTreeRequestRootNode requestNodes = new folderTreeRequestRootNode();
            // buildTreeList returns the group nodes and, through the out parameter, the whole
            // tree. The chunking setting below chooses which of the two is sent.
            folderTreeRequestRootNode[] grpNodes= buildTreeList(syncFolderCmds, out requestNodes);

            // Any value other than "TRUE" (compared case-insensitively and trimmed) sends the
            // whole tree in one request. "TRUE" sends one request per group, one after another.
            if (BusinessConfiguration.GetConfigurationValue("ChunkFolderTree").ToUpper().Trim() != "TRUE")
            {
                string xmlStringFolder = SerializeToXml(requestNodes, typeof(folderTreeRequestRootNode));
                Prop.Xml = xmlStringFolder;
                // The workspace is taken from the first command, so at least one command is
                // required, and all folders are sent to that workspace.
                Prop.WorkspaceId = long.Parse(((AbstractBusinessObject)(syncFolderCmds[0].Folder as MnAFolder)).Workspace.getWorkSpaceID());
                request.FolderTreeRequest(Prop);
                ARCResponse aRCUpdateFolderTreeResponse = m_communicator.Invoke(request);
                responeList.Add(aRCUpdateFolderTreeResponse);
            }
            else
            {
                // The same request and property objects are reused; each pass overwrites Prop.Xml
                // before calling FolderTreeRequest again.
                for (int gr = 0; gr < grpNodes.Length; gr++)
                {
                    string xmlStringFolder = SerializeToXml(grpNodes[gr], typeof(folderTreeRequestRootNode));
                    Prop.Xml = xmlStringFolder;
                    Prop.WorkspaceId = long.Parse(((AbstractBusinessObject)(syncFolderCmds[0].Folder as MnAFolder)).Workspace.getWorkSpaceID());
                    request.FolderTreeRequest(Prop);
                    ARCResponse aRCUpdateFolderTreeResponse = m_communicator.Invoke(request);
                    responeList.Add(aRCUpdateFolderTreeResponse);
                }
            }

            return responeList ;
        }

        /// <summary>
        /// Flattens the tree depth-first, placing each parent before its children. For example,
        /// root A with children B (which has child C) and D yields A, B, C, D. Nodes are appended
        /// to the shared fnode list, and that same list is returned.
        /// </summary>
        private List<folderNode> GetArcresponsefromFolderTreeNode(List<folderNode> Response)
        {

            foreach (folderNode fTNode in Response)
            {

                fnode.Add(fTNode);
                // Each node's child list must be non-null, because Count is read on it. The
                // recursive call's return value is ignored, since it is the same fnode list.
                if (fTNode.Foldernode.Count > 0)
                {
                    GetArcresponsefromFolderTreeNode(fTNode.Foldernode);
                }
            }
            return fnode;
        }
        #endregion
    }
}
