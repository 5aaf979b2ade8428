/*
 * Creates server-side folders for a batch of create-folder sync commands and writes the server's
 * answer back onto each command. createFolderTree calls createFolderTreeStructure, which uses
 * buildTreeList, createNestedTree and newfoldernode to turn the commands into a nested request
 * tree. That tree is sent as one request or, when the ChunkFolderTree setting is TRUE, as one
 * request per top-level folder, and the responses come back in sending order. createFolderTree
 * then flattens each response's nodes depth-first with GetArcresponsefromFolderTreeNode, pairs
 * them with the commands by position to set IDs, names and status, and turns every response into
 * ServerReport entries. The flattening writes into the shared fnode field, which is cleared before
 * each use, and SetCustomFieldsForFolder runs on a folder just before its node is built.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net;

// Importing Common Classes
using Lanvivio.Platform.Arc.CommunicationManager.Interface;
using Interface = Lanvivio.Platform.Interface;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Constant;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Interface;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// Class Implemention a communicator for Arc related communication.
    /// </summary>
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {

        /// <summary>
        /// Public method create folder tree
        /// </summary>
        /// <param name="syncFolderCmds">Public Parameter List SyncCreateFolderCommand</param>
        /// <returns>Return list of serverreport</returns>
        public List<ServerReport> createFolderTree(List<Lanvivio.Platform.SyncManager.SyncCreateFolderCommand> syncFolderCmds)
        {
            logInfo("Communication Create Folder - Start - Time -> ");
            // Collects one report per flattened node of a response that returned nodes, and one
            // report per other response.
            List<ServerReport> returnReport = new List<ServerReport>();
            // Holds the flattened nodes of the current response; after the first flattening it is
            // the fnode field itself, so clearing fnode also empties it.
            List<folderNode> resp1 = new List<folderNode>();
            try
            {
                CommonUtilities.ValidateParameter("Create folder Method", syncFolderCmds);

                if (requestPro == null)
                {
                    requestPro = new RequestProperty();
                }

                #region VariableList
                ARCResponse fResponse = null;
                List<ARCResponse> folderCreationResponse = new List<ARCResponse>();
                List<ARCResponse> returnReportResponse = new List<ARCResponse>();
                string resultCode = string.Empty;
                string resultSubCode = string.Empty;
                string errorMessage = string.Empty;
                string wsbErrorCode = string.Empty;
                List<folderTreeResponse> folderResponseonetime = new List<folderTreeResponse>();
                #endregion

                // Marks a response for which no specific report branch applied; reset for every
                // response in the conversion loop.
                bool defaultErrortoBeposted;
                try
                {
                    // Every command is stamped with a start time and set to Sending before any
                    // request goes out.
                    foreach (SyncCreateFolderCommand c in syncFolderCmds)
                    {
                        c.StartDateTime = DateTime.Now;
                        c.setStatus(SyncCommandStatus.Sending);
                    }

                    // In chunked mode this holds one response per top-level folder, in the order
                    // the chunks were sent.
                    folderCreationResponse
                       = createFolderTreeStructure(syncFolderCmds);


                    for (int i = 0; i < folderCreationResponse.Count; i++)
                    {
                        // The as cast yields null for any response that is not a
                        // folderTreeResponse; such null entries are handled below as failures.
                        folderResponseonetime.Add(folderCreationResponse[i] as folderTreeResponse);
                    }

                }

                catch (ILCBaseApplicationException arcExp)
                {

                    ILCException.HandleException(arcExp, LogMessageType.Error);


                    // Session expiry and web-service communication failures abort the whole call:
                    // they are rethrown and pass the outer ILCBaseApplicationException catch
                    // unchanged. Other application exceptions are only recorded here.
                    if (arcExp is SessionExpiredException
                        || (arcExp) is WebServiceCommunicationException)
                     {
                        throw arcExp;
                     }

                    // A non-empty wsbErrorCode from the exception later takes precedence over the
                    // code converted from result codes when commands are marked failed.
                    wsbErrorCode = arcExp.ErrorCode;

                    //Assign excp message, to be posted to every command
                    errorMessage = arcExp.Message;
                }
                catch (System.Threading.ThreadAbortException threadExp)
                {
                    // A thread abort is logged, but no error message is recorded for the commands.
                    ILCException.HandleException(threadExp);
                }
                catch (Exception exp)
                {
                    // Any other exception only contributes its message; processing continues with
                    // whatever responses were collected.
                    ILCException.HandleException(exp, LogMessageType.Error);
                    //Assign excp message, to be posted to every command
                    errorMessage = exp.Message;
                }



                // Counts the nodes already paired by earlier successful responses. With chunked
                // responses of 3 and 2 nodes, commands 0 to 2 take the first response's nodes 0 to
                // 2, then nodeOffset becomes 3 and commands 3 and 4 take the second response's
                // nodes 0 and 1.
                int nodeOffset = 0;
                foreach (folderTreeResponse folderCreation in folderResponseonetime)
                {
                    // A null entry or a response without a create response is treated as a failure
                    // for the batch.
                    if ((folderCreation == null) || (folderCreation.m_FolderTreeCreateResponse == null))
                    {
                        // fResponse may be null here; that null is still stored below and later
                        // reported with the default error.
                        fResponse = folderCreation;
                        if (fResponse != null && fResponse.failureResponse != null)
                        {
                            // A server failure status overrides any locally recorded message and
                            // supplies the result codes.
                            errorMessage = fResponse.failureResponse.m_status.message;
                            resultCode = fResponse.failureResponse.m_status.code;
                            resultSubCode = fResponse.failureResponse.m_status.subcode;
                        }
                        else
                        {
                            // Without a failure status, a caught exception's message is kept; only
                            // when none exists is the resource message used. The codes are then
                            // fixed to 400 and GEN_0000.
                            if (errorMessage == String.Empty)
                            {
                                //Any Exception caught at client side that is above Exception handling was not performed at client.
                                errorMessage = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                            }
                            resultCode = "400";
                            resultSubCode = "GEN_0000";
                        }
                        // Every command in the batch receives this error, not only the commands
                        // paired with this response.
                        foreach (SyncCreateFolderCommand c in syncFolderCmds)
                        {
                            c.setStatus(SyncCommandStatus.Error);
                            c.Progress = 100;
                            c.ErrorReason = errorMessage;
                            // The code converted from the result codes is used only when no
                            // exception supplied a WSB error code.
                            if (string.IsNullOrEmpty(wsbErrorCode))
                            {
                                c.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(resultCode, resultSubCode, ErrorCodeDestination.Generic);
                            }
                            else
                            {
                                c.WSBErrorCode = wsbErrorCode;
                            }

                            c.EndDateTime = System.DateTime.Now;
                        }

                        //Write error response to log file
                        logInfo("Server Send Error Response -- Code --> " + resultCode
                            + " Sub Code--> " + resultSubCode + " Error Message--> " + errorMessage);
                        //Store Failure Response
                        returnReportResponse.Add(fResponse);
                    }
                    else
                    {
                        // Both resultCode and resultSubCode take Status.code, so the number parsed
                        // below is the status code.
                        resultSubCode = folderCreation.m_FolderTreeCreateResponse.Status.code;
                        resultCode = folderCreation.m_FolderTreeCreateResponse.Status.code;

                        errorMessage = folderCreation.m_FolderTreeCreateResponse.Status.message;


                        // A response without a FolderNode list skips flattening, and resp1 is not
                        // rebuilt for it.
                        if (folderCreation.m_FolderTreeCreateResponse.FolderNode != null)
                        {
                            // fnode keeps nodes from earlier flattening calls, so it must be
                            // cleared before this response is flattened.
                            fnode.Clear();

                            resp1 = GetArcresponsefromFolderTreeNode(folderCreation.m_FolderTreeCreateResponse.FolderNode);
                        }


                        #region Check Resultset

                        //Take Action for Return code
                        int intSubCode = int.Parse(resultSubCode);
                        // i is the command's absolute position in syncFolderCmds. intSubCode above
                        // comes from int.Parse, so a non-numeric status code throws
                        // FormatException, which the outer catch wraps in
                        // WSBCommunicationException.
                        int i = 0;
                        //Set Id, ParentId
                        foreach (SyncCreateFolderCommand c in syncFolderCmds)
                        {
                            // Commands outside the window from nodeOffset up to nodeOffset plus
                            // resp1.Count belong to another response and are left untouched; i
                            // still advances so that positions stay absolute.
                            if (i < nodeOffset || i >= nodeOffset + resp1.Count)
                            {
                                i++;
                                continue;
                            }
                            // Commands are paired with nodes only by position: the i-th command
                            // gets the i-th node of the depth-first flattening. The server's nodes
                            // must therefore come back in the order the commands were sent. Each
                            // response continues the pairing after the commands of earlier ones.
                            c.Folder.CurrentID = resp1[i - nodeOffset].Id;                            
                            c.Folder.ParentID = resp1[i - nodeOffset].ParentID;
                            //If HttpStatusCode is a success then set Done.
                            if (HttpStatusCodeParser.ResponseStatus(intSubCode) == HttpStatusCode.OK)
                            {
                                // HttpStatusCodeParser maps the numeric code to an HttpStatusCode;
                                // only OK marks the command Done, and any other value marks it
                                // Error. Both cases end with Progress 100.
                                c.setStatus(SyncCommandStatus.Done);
                                c.Progress = 100;

                                // Records the name the server returned for the paired node as the
                                // command's new item name.
                                c.NewItemName = resp1[i - nodeOffset].Name;



                                // The folder's local index is copied only when an indexer exists
                                // and its Index is non-empty; otherwise NewItemIndex is left
                                // unchanged.
                                if (c.Folder != null && c.Folder.Indexer != null && !string.IsNullOrEmpty(c.Folder.Indexer.Index))
                                {
                                    c.NewItemIndex = c.Folder.Indexer.Index;
                                }

                            }
                            else
                            {
                                c.setStatus(SyncCommandStatus.Error);
                                c.Progress = 100;

                            }
                            // The server's message and converted code are written on success as
                            // well as on failure, so Done commands carry them too.
                            c.ErrorReason = errorMessage;
                            c.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(resultCode, resultSubCode, ErrorCodeDestination.Generic);
                            c.EndDateTime = System.DateTime.Now;

                            i++;
                        }
                        // The next response's nodes pair with the commands that follow those
                        // covered by this one.
                        nodeOffset += resp1.Count;

                        //Write error response to log file
                        logInfo("Server Error Response -- Code --> " + resultCode + " Sub Code--> " + resultSubCode + " Error Message--> " + errorMessage);
                        //Store Response
                        returnReportResponse.Add((ARCResponse)folderCreation);
                        #endregion
                    }
                }

                //Convert ARCResponse to ServerReport

                defaultErrortoBeposted = false;
                // Each stored response yields reports: one per flattened node when nodes came
                // back, a single report for a status or failure without nodes, and a default error
                // report for null or unrecognized entries.
                foreach (ARCResponse arcResponse in returnReportResponse)
                {
                    // Reset for each response so that a previous default does not carry over.
                    defaultErrortoBeposted = false;
                    // Created up front so that the single-report branches and the default branch
                    // fill the same object.
                    ServerReport errorResponse = new ServerReport();

                    if (arcResponse != null)
                    {
                        folderTreeResponse folderTreeResponse = arcResponse as folderTreeResponse;
                        if (folderTreeResponse != null && folderTreeResponse.m_FolderTreeCreateResponse != null && folderTreeResponse.m_FolderTreeCreateResponse.FolderNode != null)
                        {
                            // One report per flattened node of this response.
                            fnode.Clear();
                            // Re-flattening clears and refills fnode, so resp1 holds only this
                            // response's nodes.
                            resp1 = GetArcresponsefromFolderTreeNode(folderTreeResponse.m_FolderTreeCreateResponse.FolderNode);
                            // One report is produced per node, so a response with a root and two
                            // children gives three reports.
                            for (int k = 0; k < resp1.Count; k++)
                            {
                                errorResponse = new ServerReport();
                                errorResponse.Id = resp1[k].Id;
                                errorResponse.Name = resp1[k].Name;
                                errorResponse.OrderNumber = resp1[k].OrderNumber;
                                errorResponse.Version = resp1[k].VersionNumber;
                                // Each node's report repeats the response's XML and status
                                // alongside its own Id, Name, OrderNumber and Version.
                                errorResponse.ResponseString = folderTreeResponse.ResponseXML;
                                errorResponse.Code = folderTreeResponse.m_FolderTreeCreateResponse.Status.code;
                                errorResponse.Message = folderTreeResponse.m_FolderTreeCreateResponse.Status.message;
                                // Here SubCode comes from Status.subCode, while the command
                                // statuses above were derived from Status.code.
                                errorResponse.SubCode = folderTreeResponse.m_FolderTreeCreateResponse.Status.subCode;
                                errorResponse.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(folderTreeResponse.m_FolderTreeCreateResponse.Status.code, folderTreeResponse.m_FolderTreeCreateResponse.Status.subCode, ErrorCodeDestination.Generic);
                                returnReport.Add(errorResponse);
                            }

                            
                        }
                        else if (folderTreeResponse != null && folderTreeResponse.m_FolderTreeCreateResponse != null)
                        {
                            // A status without nodes gives one report carrying no Id, Name,
                            // OrderNumber or Version.
                            errorResponse.ResponseString = folderTreeResponse.ResponseXML;
                            errorResponse.Code = folderTreeResponse.m_FolderTreeCreateResponse.Status.code;
                            errorResponse.Message = folderTreeResponse.m_FolderTreeCreateResponse.Status.message;
                            errorResponse.SubCode = folderTreeResponse.m_FolderTreeCreateResponse.Status.subCode;
                            errorResponse.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(folderTreeResponse.m_FolderTreeCreateResponse.Status.code, folderTreeResponse.m_FolderTreeCreateResponse.Status.subCode, ErrorCodeDestination.Generic);
                            returnReport.Add(errorResponse);
                        }
                        else if (arcResponse != null && arcResponse.failureResponse != null)
                        {
                            // A failure response also supplies an ErrorCode taken from the
                            // status's errorId.
                            errorResponse.Code = arcResponse.failureResponse.m_status.code;
                            errorResponse.Message = arcResponse.failureResponse.m_status.message;
                            errorResponse.ErrorCode = arcResponse.failureResponse.m_status.errorId;
                            errorResponse.SubCode = arcResponse.failureResponse.m_status.subcode;
                            errorResponse.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(arcResponse.failureResponse.m_status.code, arcResponse.failureResponse.m_status.subcode, ErrorCodeDestination.Generic);
                            // HandleARCError receives the failure response after its codes have
                            // been copied into the report.
                            HandleARCError(arcResponse);
                            returnReport.Add(errorResponse);

                        }
                        else
                        {
                            // A non-null response with neither a create response nor a failure
                            // status falls through to the default report.
                            defaultErrortoBeposted = true;
                        }
                    }
                    else
                    {
                        defaultErrortoBeposted = true;
                    }
                    if (defaultErrortoBeposted)
                    {
                        // The default report uses code 400, the resource message, and
                        // IL_ARC_GEN_0000 for ErrorCode, SubCode and WsbErrorCode, with an empty
                        // response string.
                        errorResponse.Code = "400";
                        errorResponse.Message = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                        errorResponse.ErrorCode = "IL_ARC_GEN_0000";
                        errorResponse.SubCode = "IL_ARC_GEN_0000";
                        errorResponse.ResponseString = "";
                        errorResponse.WsbErrorCode = "IL_ARC_GEN_0000";
                        returnReport.Add(errorResponse);
                    }
                }

                logInfo("Communication Create Folder - End - Time -> ");
            }
            catch (ILCBaseApplicationException arcEx)
            {
                // Application exceptions, including the session and web-service ones rethrown from
                // the inner catch, reach the caller unchanged.
                throw arcEx;
            }
            catch (System.Threading.ThreadAbortException threadExp)
            {
                // A thread abort is logged, and the method then reaches the return with whatever
                // reports were built.
                ILCException.HandleException(threadExp);
            }
            catch (Exception arcExp)
            {

                ILCException.HandleException(arcExp, LogMessageType.Error);
                // Any other failure, such as a FormatException from parsing the status code, is
                // logged and rethrown as WSBCommunicationException with the original as inner
                // exception.
                throw new WSBCommunicationException(arcExp.Message, arcExp);
            }

            // With no stored responses the returned list is empty.
            return returnReport;
        }





        /// <summary>
        /// Create a folder tree structure
        /// </summary>
        /// <param name="syncFolderCmds">Generic List of CreateFolder Command</param>
        /// <returns>Generic List of ARC Response</returns>
        private List<ARCResponse> createFolderTreeStructure(List<SyncCreateFolderCommand> syncFolderCmds)
        {
            // Responses are added in the order their requests were sent, which createFolderTree
            // relies on for positional pairing.
            List<ARCResponse> folderResponse = new List<ARCResponse>();

            // fRequest and request are created once and reused: each chunk overwrites request.Xml
            // and WorkspaceId and passes the request to FolderTreeRequest again before Invoke.
            folderTreeRequest fRequest = new folderTreeRequest();
            RequestProperty request = new RequestProperty();

            //Serialized Request XML object

            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.folderTreeRequestRootNode folderTree = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.folderTreeRequestRootNode();

            //Serialized Request XML object

            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.folderTreeRequestRootNode[] buildTreeResponse = buildTreeList(syncFolderCmds, out folderTree);


            // The setting is trimmed and compared case-insensitively, so only TRUE in any casing
            // enables chunking. Any other value sends the whole tree, taken from buildTreeList's
            // out parameter, in one request.
            if (BusinessConfiguration.GetConfigurationValue("ChunkFolderTree").ToUpper().Trim() != "TRUE")
            {
                // Serializes the container holding every top-level folder, so a single response
                // covers the whole batch.
                string CreateTreeString = SerializeToXml(folderTree, typeof(Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.folderTreeRequestRootNode));
                request.Xml = CreateTreeString;
                // The workspace ID comes from the first command's folder, so the list must be
                // non-empty and that folder an MnAFolder whose workspace ID parses as Int64; all
                // chunks go to this one workspace.
                request.WorkspaceId = Int64.Parse((syncFolderCmds[0].Folder as Lanvivio.Platform.Arc.ObjectImpl.MnAFolder).Workspace.getWorkSpaceID());
                fRequest.FolderTreeRequest(request);
                // Invoke's result is stored as returned; createFolderTree treats anything that is
                // not a folderTreeResponse with a create response as a failure.
                ARCResponse folderTreeResponse = m_communicator.Invoke(fRequest);
                folderResponse.Add(folderTreeResponse);
            }
            else
            {
                // Sends one request per top-level folder; element i of the array wraps top-level
                // node i together with its subtree.
                for (int i = 0; i < buildTreeResponse.Length; i++)
                {
                    string CreateTreeString = SerializeToXml(buildTreeResponse[i], typeof(Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.folderTreeRequestRootNode));
                    request.Xml = CreateTreeString;
                    request.WorkspaceId = Int64.Parse((syncFolderCmds[0].Folder as Lanvivio.Platform.Arc.ObjectImpl.MnAFolder).Workspace.getWorkSpaceID());
                    fRequest.FolderTreeRequest(request);
                    ARCResponse folderTreeResponse = m_communicator.Invoke(fRequest);
                    folderResponse.Add(folderTreeResponse);

                }
            }
            return folderResponse;
        }



        //Geting response from ARCCreatefolderTreebuilder
        private List<folderNode> GetArcresponsefromFolderTreeNode(List<folderNode> Response)
        {


            // Pre-order walk: each node is appended before its children, so A with children B
            // (itself holding C) and D flattens to A, B, C, D.
            foreach (folderNode folder in Response)
            {

                // Nodes are appended to the fnode field, not to a local list, so results
                // accumulate across calls until the caller clears the field.
                fnode.Add(folder);
                if (folder.Foldernode.Count > 0)
                {
                    // The recursive call's return value is not needed because it appends to the
                    // same fnode list.
                    GetArcresponsefromFolderTreeNode(folder.Foldernode);
                }
            }

            // Returns the fnode list itself, not a copy, so the caller's variable aliases the
            // field.
            return fnode;

        }


        /// <summary>
        /// Builds a tree of folder nodes containing a root folder at top.
        /// </summary>
        /// <param name="syncFolderCmds"></param>
        /// <param name="folderTreeOut">folder structure root</param>
        /// <returns>tree of folder nodes</returns>
        private
            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.folderTreeRequestRootNode[]
            buildTreeList(List<SyncCreateFolderCommand> syncFolderCmds,
         out Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.folderTreeRequestRootNode folderTreeOut
            )
        {
            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.folderTreeRequestRootNode folderTree;

            // A single root container that collects every top-level folder node of the batch.
            folderTree = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.folderTreeRequestRootNode();


            // A command is nested only when its parent's node is already in the tree, so parents
            // must precede their children in syncFolderCmds; a child listed before its parent
            // becomes a separate top-level node.
            foreach (SyncCreateFolderCommand command in syncFolderCmds)
            {
                // The first command always becomes the first top-level node.
                if (folderTree.FolderNode.Count == 0)
                {
                    SetCustomFieldsForFolder(command);
                    folderTree.FolderNode.Add(newfoldernode(command.Folder as MnAFolder));
                }
                else if (!createNestedTree(folderTree.FolderNode, command.Folder as MnAFolder, command))
                {
                    // No parent node was found in the tree, so this folder starts a new top-level
                    // node.
                    SetCustomFieldsForFolder(command);
                    folderTree.FolderNode.Add(newfoldernode(command.Folder as MnAFolder));
                }
            }

            // Each top-level node is wrapped in its own root container so that it can be
            // serialized and sent as a separate chunk.
            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.folderTreeRequestRootNode[] tree = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.folderTreeRequestRootNode[folderTree.FolderNode.Count];

            for (int k = 0; k < (folderTree.FolderNode.Count); k++)
            {
                Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.folderTreeRequestRootNode ar = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.folderTreeRequestRootNode();

                ar.FolderNode.Add(folderTree.FolderNode[k]);

                tree[k] = ar;
            }
            // The out parameter hands back the container holding every top-level node, which is
            // used when chunking is off.
            folderTreeOut = folderTree;
            return tree;

        }


        /// <summary>
        /// If a content's metadata (custom field) is associated to their source content's metadata, the fact is stored in workspnotice.out in xml element named SourceMetadata inside CustomFields.
        /// But if in an edit, content metadata property changes from "own" to "SOURCE", then the xml won't have the SourceMetadata element in CustomFields. So we need to add if there are changes.
        /// Also, if a subfolder's metadata is UPDATE, that metadata of all it parent folders are also UPDATE, and thus added the above xml element.
        /// </summary>
        private void SetCustomFieldsForFolder(SyncCreateFolderCommand syncFolderCommand)
        {
            // Runs only when the workspace has custom fields enabled and carries the CustomField
            // change status; otherwise the folder's values are left as they are.
            if (syncFolderCommand.Folder.Workspace.IsCustomFieldEnabled && syncFolderCommand.Folder.Workspace.hasStatus(ChangeStatus.CustomField))
            {
                MnAFolder folder = syncFolderCommand.Folder as MnAFolder;
                String sourceworkspaceId = folder.Workspace.getSourceWorkSpaceID();
                // The results of both the source workspace lookup and the source folder lookup are
                // used directly, so both must resolve for the current user.
                AbstractWorkspace sourceWorkspace = Context.currentContext.User.GetWorkspaceById(sourceworkspaceId) as AbstractWorkspace;
                sourceWorkspace.getTopLevelFolders();  // just to add content to workspace's local cache.
                AbstractFolder sourceFolder = sourceWorkspace.GetContentAsBusinessObject(folder.SourceCurrentID) as AbstractFolder;
                // The source folder's values are copied onto the folder before newfoldernode reads
                // the folder's updated custom fields.
                folder.CopyCustomFieldsValue(sourceFolder.CustomFields as CustomFieldValue[]);
            }
        }




        //Counting folders of a folder tree
        private int chunkFolderTree(List<folderNode> Response, int treefoldCount)
        {


            // Each node increments the counter and stores the new value in the fldC field, and
            // nested lists recurse from the current count. For two leaf nodes starting at 0, fldC
            // becomes 1 and then 2, and 2 is returned.
            foreach (folderNode folder in Response)
            {
                fldC = treefoldCount = treefoldCount + 1;

                if (folder.Foldernode.Count > 0)
                {
                    chunkFolderTree(folder.Foldernode, fldC);
                }
            }
            // The result is read from the field, so an empty list returns whatever fldC held
            // before the call.
            return fldC;

        }



        /// <summary>
        /// Uses recursion to add a node as child to its parent contained in the given FolderList.
        /// A bool value indicates whether insertion is successful.
        /// </summary>
        /// <param name="FolderList">Folder list</param>
        /// <param name="Node">node folder</param>
        /// <param name="createFolderCommand">create folder command current object</param>
        /// <returns>Return true or false</returns>
        private bool createNestedTree(List<Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.folderNode> FolderList, MnAFolder Node, SyncCreateFolderCommand createFolderCommand)
        {
            // Stays false when Node has no parent or when no node anywhere in FolderList matches
            // the parent; buildTreeList then adds the folder at top level.
            bool result = false;

            if (Node.Parent != null)
            {
                foreach (Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.folderNode folder in FolderList)
                {
                    // Matching compares the parent's Id with each node's RegisteryId, which
                    // newfoldernode fills from the folder's Id rather than from CurrentID.
                    if (folder.RegisteryId == Node.Parent.Id)
                    {
                        SetCustomFieldsForFolder(createFolderCommand);
                        // The loop does not stop after a match: every node whose RegisteryId
                        // equals the parent's Id receives a child node, and
                        // SetCustomFieldsForFolder runs again for each.
                        folder.Foldernode.Add(newfoldernode(Node));
                        result = true;
                    }
                    else if (folder.Foldernode.Count > 0)
                    {
                        // Searches deeper only under nodes that did not match; a true from any
                        // subtree makes the whole call return true.
                        bool flag = createNestedTree(folder.Foldernode, Node, createFolderCommand);
                        if (flag)
                        {
                            result = true;
                        }
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Create a new folder
        /// </summary>
        /// <param name="folder">Folder</param> 
        /// <returns>Return folderNode</returns>
        private folderNode newfoldernode(MnAFolder folder)
        {
            MnAFolder folderPropertiesActive = folder;

            folderNode folders = new folderNode();

            folders.Name = folderPropertiesActive.Name;
            // Id carries the folder's CurrentID, whereas RegisteryId below carries the local Id
            // used for parent lookup.
            folders.Id = folderPropertiesActive.CurrentID;
            folders.ParentID = folderPropertiesActive.ParentID;
            // When the folder has no ParentID of its own, the parent's CurrentID is used if it is
            // non-empty; otherwise ParentID stays empty.
            if (string.IsNullOrEmpty(folders.ParentID) && (folderPropertiesActive.Parent != null ) && !string.IsNullOrEmpty(folderPropertiesActive.Parent.CurrentID))
            {
                folders.ParentID = folderPropertiesActive.Parent.CurrentID;
            }
            // The order number is sent as text.
            folders.OrderNumber = folderPropertiesActive.getOrderNumber().ToString();
            folders.IndexingDisabled = folderPropertiesActive.Indexer.IndexingDisabled;
            folders.VersionNumber = folderPropertiesActive.Version;
            folders.RegisteryId = folderPropertiesActive.Id;
            // The note is sent only when it has changed; otherwise Note stays unset.
            if (folderPropertiesActive.NoteHasChanged)
                folders.Note = folderPropertiesActive.Note;

            // Permissions are collected only when at least one of the four permission-related
            // settings is on; otherwise no permission element is added.
            if (folderPropertiesActive.Workspace.WorkspaceSettings.FolderPermissioningEnabled || folderPropertiesActive.Workspace.WorkspaceSettings.LimitedPublishingEnabled || folderPropertiesActive.Workspace.WorkspaceSettings.LimitedPublisherFolderEnabled || folderPropertiesActive.Workspace.WorkspaceSettings.LimitedPublisherCFEnabled)
            {
                IGroupPermission[] permissions = folderPropertiesActive.GetGroupPermissions();

                List<Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.FolderPermissionInfo> PermissionList = new List<Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.FolderPermissionInfo>();

                // A null or empty permission array leaves FolderNodePermissions unset.
                if (permissions != null && permissions.Length > 0)
                {
                    //update folder permissioning by API 
                    if (!folderPropertiesActive.Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                    {
                        // With folder permissioning off, each entry carries only the grantee and
                        // its create flags, with no Permission, Drm or inheritance values.
                        folders.FolderNodePermissions = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.FolderNodePermissions();
                        folders.FolderNodePermissions.FolderNodePermissioned = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.FolderNodePermissioned();

                        foreach (IGroupPermission permission in permissions)
                        {
                            // Groups whose WorkspaceUserGroup has the Update change status are
                            // skipped.
                            if (!((IBusinessObject)permission.WorkspaceUserGroup).hasStatus(ChangeStatus.Update))
                            {
                                Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.FolderPermissionInfo sPermissionInfo = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.FolderPermissionInfo();
                                sPermissionInfo.GranteeInfo = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.GranteeInfo();
                                sPermissionInfo.GranteeInfo.GranteeId = Convert.ToInt64(permission.WorkspaceUserGroup.CurrentID);
                                sPermissionInfo.GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;

                                if (folderPropertiesActive.Workspace.WorkspaceSettings.LimitedPublishingEnabled)
                                {
                                    // A flag is T only when the permission's value is
                                    // PermissionApplied.Read and F for any other value; each flag
                                    // is written only when its own setting is on.
                                    sPermissionInfo.GranteeInfo.CreateAllowed = permission.CreateAllowed == PermissionApplied.Read ? "T" : "F";
                                }

                                if (folderPropertiesActive.Workspace.WorkspaceSettings.LimitedPublisherFolderEnabled)
                                {
                                    sPermissionInfo.GranteeInfo.FolderCreateAllowed = permission.FolderCreateAllowed == PermissionApplied.Read ? "T" : "F";
                                }
                                if (folderPropertiesActive.Workspace.WorkspaceSettings.LimitedPublisherCFEnabled)
                                {
                                    sPermissionInfo.GranteeInfo.FolderCFUpdateAllowed = permission.FolderCFUpdateAllowed == PermissionApplied.Read ? "T" : "F";
                                }
                                PermissionList.Add(sPermissionInfo);
                            }
                        }
                        // If every group was skipped, FolderNodePermissions is still sent, but
                        // without PermissionInfo.
                        if (PermissionList != null && PermissionList.Count > 0)
                        {
                            folders.FolderNodePermissions.FolderNodePermissioned.PermissionInfo = PermissionList.ToArray();
                        }
                    }
                    else if (folderPropertiesActive.Workspace.WorkspaceSettings.FolderPermissioningEnabled  && permissions!=null && permissions.Length > 0)
                    {
                        // With folder permissioning on, entries also carry the permission level,
                        // DRM protection and inheritance.
                        folders.FolderNodePermissions = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.FolderNodePermissions();
                        folders.FolderNodePermissions.FolderNodePermissioned = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.FolderNodePermissioned();

                        foreach (IGroupPermission permission in permissions)
                        {
                            // As in the other branch, groups whose WorkspaceUserGroup has the
                            // Update change status send nothing.
                            if (!((IBusinessObject)permission.WorkspaceUserGroup).hasStatus(ChangeStatus.Update))
                            {
                                // A folder with a ParentID sends every remaining group; a folder
                                // without one sends only groups whose permission the workspace
                                // does not report as inherited.
                                if (!string.IsNullOrEmpty(folder.ParentID) || !(folderPropertiesActive.Workspace as ArcWorkspace).IsInheritedContentPermission(folder, permission as Platform.ObjectImpl.GroupPermission))
                                {

                                    Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.FolderPermissionInfo sPermissionInfo = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.FolderPermissionInfo();
                                    sPermissionInfo.GranteeInfo = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.GranteeInfo();
                                    sPermissionInfo.GranteeInfo.GranteeId = Convert.ToInt64(permission.WorkspaceUserGroup.CurrentID);
                                    sPermissionInfo.GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;

                                    if (folderPropertiesActive.Workspace.WorkspaceSettings.LimitedPublishingEnabled)
                                    {
                                        sPermissionInfo.GranteeInfo.CreateAllowed = permission.CreateAllowed == PermissionApplied.Read ? "T" : "F";
                                    }
                                    if (folderPropertiesActive.Workspace.WorkspaceSettings.LimitedPublisherFolderEnabled)
                                    {
                                        sPermissionInfo.GranteeInfo.FolderCreateAllowed = permission.FolderCreateAllowed == PermissionApplied.Read ? "T" : "F";
                                    }
                                    if (folderPropertiesActive.Workspace.WorkspaceSettings.LimitedPublisherCFEnabled)
                                    {
                                        sPermissionInfo.GranteeInfo.FolderCFUpdateAllowed = permission.FolderCFUpdateAllowed == PermissionApplied.Read ? "T" : "F";
                                    }

                                    // A group that cannot see the folder is sent as REVOKED and
                                    // gets no Drm, KeepExistingProtection or IsInherited values.
                                    if (permission.Permission.IsSeeAllowed == PermissionApplied.None)
                                    {
                                        sPermissionInfo.Permission = "REVOKED";
                                    }
                                    else
                                    {
                                        // Control access maps to CONTROL, and any other visible
                                        // access maps to the PERMISSION constant.
                                        sPermissionInfo.Permission = permission.Permission.IsControlAllowed == PermissionApplied.Read ? "CONTROL" : PERMISSION;
                                        if (folderPropertiesActive.Workspace.IsDRMEnabled)
                                        {
                                            // Drm is set only in DRM-enabled workspaces: unknown
                                            // protection gives DRM_NONE, WatermarkOnly gives
                                            // DRM_NOSAVENOPRINT, and any other protection type
                                            // gives DRM_NOSAVE.
                                            if (permission.Permission.ProtectionType == Common.ProtectionType.Unknow)
                                            {
                                                sPermissionInfo.Drm = DRM_NONE;
                                            }
                                            else
                                            {
                                                sPermissionInfo.Drm = permission.Permission.ProtectionType == Common.ProtectionType.WatermarkOnly ? DRM_NOSAVENOPRINT : DRM_NOSAVE;
                                            }
                                        }
                                        sPermissionInfo.KeepExistingProtection = "F";
                                        // IsInherited is T when the workspace reports the group's
                                        // permission as inherited for this folder, and F
                                        // otherwise.
                                        sPermissionInfo.IsInherited = (folderPropertiesActive.Workspace as ArcWorkspace).IsInheritedContentPermission(folderPropertiesActive, permission as Platform.ObjectImpl.GroupPermission) ? "T" : "F";
                                    }

                                    PermissionList.Add(sPermissionInfo);
                                }
                            }
                        }

                        if (PermissionList != null && PermissionList.Count > 0)
                        {
                            folders.FolderNodePermissions.FolderNodePermissioned.PermissionInfo = PermissionList.ToArray();
                        }
                    }
                }
            }
            // Only custom fields reported as updated are sent; a null or empty dictionary leaves
            // CustomFields unset.
            Dictionary<string, string> fieldDict = folderPropertiesActive.getUpdatedCustomFields();
            if (fieldDict != null && fieldDict.Count > 0)
            {
                folders.CustomFields = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.CustomFields();
                folders.CustomFields.fields = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field[fieldDict.Count];
                int n = 0;
                // Fields are written in the dictionary's enumeration order, with the key as Id and
                // the value as FieldValue; n indexes the array sized to the dictionary's count.
                foreach (KeyValuePair<string, string> keyValP in fieldDict)
                {
                    folders.CustomFields.fields[n] = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field();
                    folders.CustomFields.fields[n].Id = keyValP.Key;
                    folders.CustomFields.fields[n].FieldValue = keyValP.Value;
                    n++;
                }
            }

            // The node has no children yet; createNestedTree adds them later through its
            // Foldernode list.
            return folders;
        }
    }
}
