/*
 * Runs a batch of sync delete commands against the ARC server as one aggregator request, turns
 * each XML response string into a typed response object, and sets each command's status, progress,
 * error reason, error code and end time from it. Folder deletes that fail with one specific error
 * code are sent again after a ten-second pause, up to a configured number of passes. Error details
 * move between steps through the static ResponseError fields, which every instance and thread
 * shares. DownloadWorkspace binds a fresh context on the calling thread and hands a workspace to
 * the communicator's download methods.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Resources;
using System.Text;
using System.Threading;
using System.Timers;
using System.Xml;
using System.Collections.Generic;
using HighSpeedFileTransfer;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using CommonObject = Lanvivio.Common.BusinessObject;
using SerializedResponseObject = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using SerializedRequestObject = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        /// <summary>
        /// Holds the last error detail as static fields, so every DeleteDocument instance and
        /// thread reads and writes the same values, and a value set for one command stays for the
        /// next unless it is overwritten. processDelete fills Message, Code and SubCode from
        /// whichever response it handles. ErrorCode, when non-empty, replaces the converted code.
        /// </summary>
        private struct ResponseError
        {
            /// <summary>
            /// deleteDocumentCall can also set Message from an aggregator failure before
            /// processDelete runs. processDelete keeps that message in its no-response path instead
            /// of replacing it with the generic resource text.
            /// </summary>
            public static string Message = string.Empty;
            public static string Code = string.Empty;
            public static string SubCode = string.Empty;
            public static string ErrorCode = string.Empty;
        }

        private partial class DeleteDocument
        {
            /// <summary>
            /// Takes the command list as object so it fits a single-parameter thread entry point.
            /// It sends the commands in one aggregator request, applies the responses to the
            /// commands, and keeps only folder deletes that failed with IL_ARC_401_1_1_3 for the
            /// next pass. With MaximumNumberOfRollbackRetry at 3, at most three requests are sent,
            /// and a ten-second pause follows each pass that does not end early.
            /// </summary>
            public void deleteDocumentCall(object objt)
            {
                // Records the thread doing this work before anything else, so the field is set
                // even if binding the context fails.
                deleteDocumentThread = System.Threading.Thread.CurrentThread;
                Int32 retryCount;
                try
                {
                    // Binds the context to this thread for the whole run. The finally block
                    // unbinds it and signals context.Evt on every exit path, so a caller waiting
                    // on the event is released even after an exception.
                    context.bind();
                    try
                    {
                        List<SyncCommand> l_syncCmds = objt as List<SyncCommand>;
                        List<ARCResponse> l_response = new List<ARCResponse>();
                        // A value of zero or less skips the loop entirely, so no request is sent
                        // and every command's status is left as it was.
                        for (retryCount = 0; retryCount < MaximumNumberOfRollbackRetry; retryCount++)
                        {
                            List<ServerReport> l_serverReport = workspaceAggregator(l_syncCmds);
                            // Only the first report is read; if the aggregator returned a failure
                            // status or neither a response nor a failure status, every command is
                            // marked errored and the retries end.
                            if (l_serverReport.Count == 0 || l_serverReport[0].AggResponse == null)
                            {
                                if (l_serverReport.Count > 0 && !String.IsNullOrEmpty(l_serverReport[0].ErrorMessage))
                                    ARCCommunicator.ResponseError.Message = l_serverReport[0].ErrorMessage;
                                // A null response makes processDelete take its error branch. It
                                // uses the message stored above, or the generic contact-admin text
                                // with code 400 and subcode GEN_0000.
                                foreach (SyncCommand l_cmd in l_syncCmds)
                                    processDelete(null, l_cmd);
                                break;
                            }
                            // processResponse matches responses to commands by position, so the
                            // server's order must follow the order of l_syncCmds.
                            l_response = ExtractResponse(l_serverReport[0].AggResponse);
                            processResponse(l_response, l_syncCmds);
                            // Commands that completed, or failed for any other reason, drop out
                            // here. Only the matching folder deletes go into the next pass.
                            l_syncCmds = GetErroredSyncCommandsDuringFolderDelete(l_syncCmds);
                            if (l_syncCmds == null || l_syncCmds.Count <= 0)
                                break;
                            if (retryCount < MaximumNumberOfRollbackRetry)
                            {
                                // Clearing the Error flag lets the next pass set a fresh outcome
                                // on the retried commands. workspaceAggregator also marks them
                                // InProgress again with a new StartDateTime.
                                foreach (SyncCommand l_cmd in l_syncCmds)
                                {
                                    l_cmd.removeStatus(SyncCommandStatus.Error);
                                }
                            }
                            // Blocks this thread for ten seconds before the next pass.
                            System.Threading.Thread.Sleep(10000); ;
                        }

                        // Clears whichever list l_syncCmds now refers to: the caller's list if the
                        // loop never ran or ended at the aggregator failure, otherwise the list of
                        // retried commands.
                        l_syncCmds.Clear();
                    }
                    catch (ILCBaseApplicationException l_exception)
                    {
                        // Application errors are logged as warnings and otherwise swallowed.
                        // Expired sessions and web service communication failures are the
                        // exception: they are rethrown so the outer catch stores them in
                        // UnhandledException.
                        ILCException.HandleException(l_exception, LogMessageType.Warning);
                        if (l_exception is SessionExpiredException || l_exception is WebServiceCommunicationException)//NASS1291
                            throw l_exception;
                    }
                    catch (System.Threading.ThreadAbortException l_exception)
                    {
                        // The runtime re-raises a ThreadAbortException at the end of this catch.
                        // The outer handler therefore also receives it and wraps it, and the
                        // finally block still runs.
                        ILCException.HandleException(l_exception);
                    }
                }
                catch (ILCBaseApplicationException l_exception)
                {
                    ILCException.HandleException(l_exception);
                    // Stores the failure for the caller to inspect instead of rethrowing it.
                    UnhandledException = l_exception;
                }
                catch (System.Exception l_exception)
                {
                    ILCException.HandleException(l_exception);

                    // Any other exception, including a FormatException from the status parsing in
                    // processDelete, is wrapped with a generic message and kept as the inner
                    // exception.
                    WSBCommunicationException l_ilcException = new
                        WSBCommunicationException("Unexpected error occured.", l_exception);
                    UnhandledException = l_ilcException;
                }
                finally
                {
                    context.unbind();
                    context.Evt.Set();
                }
            }

            /// <summary>
            /// Number of aggregator passes, counting the first one. The loop test in
            /// deleteDocumentCall reads it on every pass.
            /// </summary>
            public int MaximumNumberOfRollbackRetry { get; set; }

            /// <summary>
            /// Loads each XML string, picks a response class by the name of the root element, and
            /// lets that class parse the same string. Root elements not listed are skipped, so the
            /// result can be shorter than the input, and later entries then sit at lower positions
            /// than their source strings. Malformed XML makes LoadXml throw an XmlException.
            /// </summary>
            private List<ARCResponse> ExtractResponse(string[] responses)
            {
                List<ARCResponse> l_response = new List<ARCResponse>();
                foreach (string response in responses)
                {
                    XmlDocument l_doc = new XmlDocument();
                    l_doc.LoadXml(response);
                    string rootnode = l_doc.DocumentElement.Name;
                    switch (rootnode)
                    {
                        case "folderUpdateResponse":
                            UpdateFolderResponse l_updatefResponse = new
                                UpdateFolderResponse();
                            l_updatefResponse.processResponseXML(response);
                            l_response.Add(l_updatefResponse);
                            break;
                        case "folderCreateResponse":
                            CreateFolderResponse l_createfResponse = new
                                CreateFolderResponse();
                            l_createfResponse.processResponseXML(response);
                            l_response.Add(l_createfResponse);
                            break;
                        case "xmlWorkspaceContainedResponse":
                            ContentDeleteResponse l_deleteResponse = new
                                ContentDeleteResponse();
                            l_deleteResponse.processResponseXML(response);
                            l_response.Add(l_deleteResponse);
                            break;
                        case "documentCreateResponse":
                            CreateDocumentResponse l_cdResponse = new
                               CreateDocumentResponse();
                            l_cdResponse.processResponseXML(response);
                            l_response.Add(l_cdResponse);
                            break;
                        case "documentUpdateResponse":
                            UpdateDocumentResponse l_udResponse = new
                               UpdateDocumentResponse();
                            l_udResponse.processResponseXML(response);
                            l_response.Add(l_udResponse);
                            break;
                        case "movedContentResponse":
                            MoveContentResponse l_movedContent = new
                               MoveContentResponse();
                            l_movedContent.processResponseXML(response);
                            l_response.Add(l_movedContent);
                            break;
                        case "xmlResponse":
                            ErrorResponse l_errorResponse = new
                                ErrorResponse();
                            l_errorResponse.processResponseXML(response);
                            // Unlike the other cases, the raw XML is also kept on the error
                            // response.
                            l_errorResponse.ResponseXML = response;
                            l_response.Add(l_errorResponse);
                            break;
                        default:
                            break;
                    }
                }
                return l_response;
            }


            /// <summary>
            /// Returns a new list, which is empty when nothing qualifies and is not null. Other
            /// commands, even those marked with errors, are not retried.
            /// </summary>
            private List<SyncCommand> GetErroredSyncCommandsDuringFolderDelete(List<SyncCommand> syncCmds)
            {
                List<SyncCommand> l_erroredCmd = new List<SyncCommand>();
                foreach (SyncCommand l_cmd in syncCmds)
                {
                    //NASS1954 : To process recurssive SyncDeleteFolderCommand when IL_ARC_401_1_1_3 error occured.
                    if (l_cmd is SyncDeleteFolderCommand && l_cmd.WSBErrorCode == "IL_ARC_401_1_1_3")
                    {
                        l_erroredCmd.Add(l_cmd);
                    }
                }
                return l_erroredCmd;
            }

            /// <summary>
            /// Sets the outcome of one command. If the delete payload is missing or failed, the
            /// command gets Error, with details from the failure status or generic defaults. If a
            /// payload is present, the command gets Complete only when its status code maps to Ok.
            /// </summary>
            private void processDelete(ARCResponse p_response, SyncCommand p_command)
            {
                ARCResponse l_response = p_response;
                ContentDeleteResponse l_deleteResponse = p_response as ContentDeleteResponse;

                if (l_deleteResponse == null || l_deleteResponse.m_deleteResponse == null)
                {
                    if (l_response != null && l_response.failureResponse != null && l_response.failureResponse.m_status != null)
                    {
                        ARCCommunicator.ResponseError.Message = l_response.failureResponse.m_status.message;
                        ARCCommunicator.ResponseError.Code = l_response.failureResponse.m_status.code;
                        ARCCommunicator.ResponseError.SubCode = l_response.failureResponse.m_status.subcode;
                    }
                    else
                    {
                        // Keeps a message set earlier, such as the aggregator's error message, and
                        // falls back to the resource text only when Message is empty.
                        if (ARCCommunicator.ResponseError.Message == string.Empty)
                        {
                            ARCCommunicator.ResponseError.Message = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                        }
                        ARCCommunicator.ResponseError.Code = "400";
                        ARCCommunicator.ResponseError.SubCode = "GEN_0000";
                    }

                    p_command.setStatus(SyncCommandStatus.Error);
                    p_command.Progress = 100;
                    p_command.ErrorReason = ARCCommunicator.ResponseError.Message;
                    // A non-empty stored ErrorCode is used as it is. Otherwise Code and SubCode
                    // are converted, for example 400 and GEN_0000 from the generic branch.
                    if (String.IsNullOrEmpty(ARCCommunicator.ResponseError.ErrorCode))
                        p_command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(ARCCommunicator.ResponseError.Code, ARCCommunicator.ResponseError.SubCode, ErrorCodeDestination.CLIENT);
                    else
                        p_command.WSBErrorCode = ARCCommunicator.ResponseError.ErrorCode;
                }
                else
                {
                    if (l_deleteResponse.m_deleteResponse != null &&
                        l_deleteResponse.m_deleteResponse.Status != null)
                    {
                        // The delete status carries a single code, so it becomes both Code and
                        // SubCode; a code of 200 gives Code 200 and SubCode 200.
                        ARCCommunicator.ResponseError.SubCode = l_deleteResponse.m_deleteResponse.Status.code;
                        ARCCommunicator.ResponseError.Code = l_deleteResponse.m_deleteResponse.Status.code;
                        ARCCommunicator.ResponseError.Message = l_deleteResponse.m_deleteResponse.Status.message;
                    }
                    else
                    {
                        // This branch overwrites any earlier Message, unlike the no-response path.
                        ARCCommunicator.ResponseError.Message = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                        ARCCommunicator.ResponseError.Code = "400";
                        ARCCommunicator.ResponseError.SubCode = "GEN_0000";
                    }

                    // The success test parses SubCode as an integer only when this response has a
                    // Status; a non-numeric status code throws a FormatException that escapes to
                    // the outer catch in deleteDocumentCall.
                    if (l_deleteResponse.m_deleteResponse.Status != null && HttpStatusCodeParser.ResponseStatus(int.Parse(ARCCommunicator.ResponseError.SubCode)) == ILHttpStatusCode.Ok)
                    {
                        p_command.setStatus(SyncCommandStatus.Complete);
                        p_command.Progress = 100;
                    }
                    else
                    {
                        p_command.setStatus(SyncCommandStatus.Error);
                        p_command.Progress = 100;
                    }
                    p_command.ErrorReason = ARCCommunicator.ResponseError.Message;
                    // Here ErrorCode is ignored, and the code is always converted from Code and
                    // SubCode, even on success.
                    p_command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(ARCCommunicator.ResponseError.Code, ARCCommunicator.ResponseError.SubCode, ErrorCodeDestination.CLIENT);
                }
                // Every path ends by stamping the completion time.
                p_command.EndDateTime = DateTime.Now;
            }
            /// <summary>
            /// Matches the exact runtime type name. Subclasses of SyncDeleteDocumentCommand and all
            /// other command types are left as they are, still InProgress from workspaceAggregator.
            /// </summary>
            private void processErrorResponse(ARCResponse p_response, SyncCommand p_command)
            {
                string l_type = p_command.GetType().Name.ToString();
                if (l_type == "SyncDeleteDocumentCommand")
                {
                    processDelete(p_response, p_command);
                }
            }

            /// <summary>
            /// Pairs response i with command i. A null entry, or a response type other than the two
            /// named, leaves its command untouched. The command list must be at least as long as
            /// the response list, or indexing throws ArgumentOutOfRangeException.
            /// </summary>
            private void processResponse(List<ARCResponse> p_response, List<SyncCommand> p_syncCommand)
            {
                for (int i = 0; i <= p_response.Count - 1; i++)
                {
                    if (p_response[i] != null)
                    {
                        ARCResponse l_response = p_response[i];
                        switch (p_response[i].GetType().Name.ToString())
                        {
                            case "ContentDeleteResponse":
                                processDelete(l_response, p_syncCommand[i]);
                                break;

                            case "ErrorResponse":
                                processErrorResponse(l_response, p_syncCommand[i]);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }

            #region Process Internal Methods
            /// <summary>
            /// Stamps each command with the current time as its start and marks it InProgress
            /// before the request is sent.
            /// </summary>
            private void ChangeTaskToProgress(List<SyncCommand> SyncCommands)
            {
                foreach (SyncCommand syncCommand in SyncCommands)
                {
                    syncCommand.StartDateTime = DateTime.Now;
                    syncCommand.setStatus(SyncCommandStatus.InProgress);
                }
            }
            #endregion

            #region Methods


            /// <summary>
            /// Sends all commands in one aggregator request for WorkspaceID and returns zero or one
            /// report. The report holds the response strings on success, or the failure code and
            /// message when the server returned a failure status. The list is empty when neither is
            /// present. Exceptions from building or sending the request propagate to
            /// deleteDocumentCall.
            /// </summary>
            private List<ServerReport> workspaceAggregator(List<SyncCommand> SyncCommands)
            {
                List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.request> l_listofRequest = new List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.request>();
                List<ARCResponse> l_response = new List<ARCResponse>();
                List<ServerReport> l_serverReport = new List<ServerReport>();
                StringBuilder l_XmlRequestString = new StringBuilder();
                AggregatorRequest l_workspaceAggregator = new AggregatorRequest();
                Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.aggregatorSerializeRequest l_aggRequest = new aggregatorSerializeRequest();

                Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.request l_request = new request();
                CommonUtilities.ValidateParameter("aggregator Method", SyncCommands);
                RequestProperty l_aggRequestProperty = new RequestProperty();

                String refreshSessionID = "";
                try
                {
                    // Keeps a refresh session open while the request runs. The finally block stops
                    // it whenever an ID was returned, even if Invoke throws.
                    refreshSessionID = Context.currentContext.User.StartRefreshSession();

                    AggregatorReqestCreator m_aggCreator = new AggregatorReqestCreator();
                    ChangeTaskToProgress(SyncCommands);
                    l_aggRequestProperty = m_aggCreator.aggRequest(SyncCommands);
                    l_workspaceAggregator.WorkSpaceId = WorkspaceID;
                    l_workspaceAggregator.aggregatorRequest(l_aggRequestProperty);
                    l_aggRequestProperty = null;
                    // The as cast yields null for any other response type, which leads to the
                    // empty result.
                    AggregatorResponse l_aggResponse = m_communicator.Invoke(l_workspaceAggregator) as AggregatorResponse;
                    ServerReport l_serverResponse = new ServerReport();
                    if (l_aggResponse != null && l_aggResponse.m_aggregatorResponse != null)
                    {
                        l_serverResponse.AggResponse = l_aggResponse.m_aggregatorResponse.Responses;
                        l_serverReport.Add(l_serverResponse);
                    }
                    else if (l_aggResponse != null && l_aggResponse.failureResponse != null
                        && l_aggResponse.failureResponse.m_status != null)
                    {
                        l_serverResponse.Code = l_aggResponse.failureResponse.m_status.code;
                        l_serverResponse.ErrorMessage = l_aggResponse.failureResponse.m_status.message;
                        l_serverReport.Add(l_serverResponse);
                    }

                }
                finally
                {
                    if (!String.IsNullOrEmpty(refreshSessionID))
                    {
                        Context.currentContext.User.StopRefreshSession(refreshSessionID);
                    }
                }
                return l_serverReport;

            }
            #endregion
            /// <summary>
            /// Must be set before deleteDocumentCall runs, because it is copied into every
            /// aggregator request.
            /// </summary>
            public string WorkspaceID
            {
                get;
                set;
            }
        }



        #region ARCCommunicator Class description
        /// <summary>
        /// Builds a fresh Context from the stored user, session and proxy for each download. It
        /// binds that context to the calling thread around the ARCCommunicator call, so each method
        /// can run on its own thread. The object parameter must be an ArcWorkspace, or the cast
        /// throws InvalidCastException.
        /// </summary>
        public class DownloadWorkspace
        {
            private User m_user;
            private ISession m_clientSession;
            private CommonObject.WProxy m_proxy;
            public Boolean stopRefresh = false;
            private ARCCommunicator m_arcCommunicator;
            public DownloadWorkspace(User user, ISession clientSession, CommonObject.WProxy proxy, ARCCommunicator arcCommunicator)
            {
                m_user = user;
                m_clientSession = clientSession;
                m_proxy = proxy;
                m_arcCommunicator = arcCommunicator;
            }
            /// <summary>
            /// Method to download Workspace folders
            /// </summary>
            /// <param name="p_Workspace">Object of ArcWorkspace type</param>
            public void DownloadWorkspaceFolder(object p_Workspace)
            {
                Context context;

                context = new Context(m_clientSession, m_user, m_proxy);

                context.bind();
                ArcWorkspace l_Ws = (ArcWorkspace)p_Workspace;
                m_arcCommunicator.downloadFolders(l_Ws);
                context.unbind();
            }

            /// <summary>
            /// Method to download Workspace document
            /// </summary>
            /// <param name="p_Workspace">Object of ArcWorkspace type</param>
            public void DownloadWorkspaceDocument(object p_Workspace)
            {
                Context context;

                context = new Context(m_clientSession, m_user, m_proxy);

                context.bind();
                ArcWorkspace l_Ws = (ArcWorkspace)p_Workspace;
                m_arcCommunicator.downloadDocuments(l_Ws);
                context.unbind();
            }

            /// <summary>
            /// Follows the same bind, cast and unbind sequence as the two methods above, handing
            /// the workspace to downloadDocumentsWithNotes.
            /// </summary>
            public void DownloadWorkspaceDocumentsWithNotes(object p_Workspace)
            {
                Context context;

                context = new Context(m_clientSession, m_user, m_proxy);

                context.bind();
                ArcWorkspace l_Ws = (ArcWorkspace)p_Workspace;
                m_arcCommunicator.downloadDocumentsWithNotes(l_Ws);
                context.unbind();
            }
        }


        #endregion
    }
}
