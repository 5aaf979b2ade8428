/*
 * Sends document move commands to the ARC server and turns the replies into a status for each
 * command and a list of server reports. The public moveDocument uses one of two paths. When the
 * AGGREGATORENABLED setting is "T", it sends all commands through workspaceAggregator. Otherwise
 * it calls the private moveDocument once per command, which serializes a MoveContent request and
 * sends it through m_communicator. Each reply is used twice: first to set status, progress, error
 * reason, error codes and item index/name on the matching command, then to build one ServerReport.
 * The overload that takes a RequestProperty stores it in requestPro before delegating, so every
 * request built afterwards shares it. GetDocumentDetails separately fetches one document's entity
 * and maps it into a new MnADocument.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Security.Cryptography.X509Certificates;

using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Communicator.ARC.SerializedClass;

using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.SyncManager;
using CommonSerializeClass = Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// This class encapsulates all communication with the ARC server.
    /// </summary>
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region ICommmunicator Members
        /// <summary>
        /// Returns one ServerReport per collected reply. In the per-command path that is one per
        /// command; in the aggregated path it is one per reply extracted from the first aggregator
        /// result. Session-expiry and web-service communication failures during a single move are
        /// rethrown and end the whole call. Any other failure of one move only marks that command
        /// as Error.
        /// </summary>
        public List<ServerReport> moveDocument(List<Lanvivio.Platform.SyncManager.SyncMoveDocumentCommand> syncDocumentCmds)
        {
            logInfo("Communication Move Document - Start - Time -> ");

            var returnValue = new List<ServerReport>();
            #region Command coming from here are Move document command always.
            try
            {
                CommonUtilities.ValidateParameter("Update folder Method", syncDocumentCmds);
                // requestPro is shared with the private moveDocument, which writes WorkspaceId and
                // Xml into it for each request; a new one is created here only when none has been
                // supplied.
                if (this.requestPro == null)
                {
                    this.requestPro = new Lanvivio.Common.Utilities.RequestProperty();
                }

                MoveContentResponse objResponse = null;
                ARCResponse arcResposne = null;
                List<ARCResponse> arcResponses = new List<ARCResponse>();
                // These holders are declared once outside the loops, so a message or code set
                // while handling one reply stays in place for later replies unless it is
                // overwritten; the empty-message checks below only fill in default text when
                // nothing is held yet.
                string strInnerErrorCode = string.Empty;
                string strSubCode = string.Empty;
                string strErrorMessage = string.Empty;
                string wsbErrorCode = string.Empty;

                #region Aggregator on Server
                // Only the exact string "T" selects the aggregated path; any other value sends one
                // request per command.
                if (Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue(AGGREGATORENABLED) == "T")
                {
                    // Copies the move commands into a list of their base type SyncCommand, which
                    // is the list type passed to workspaceAggregator.
                    List<SyncCommand> syncCommands = new List<SyncCommand>();
                    if (syncDocumentCmds.Count > 0)
                    {
                        foreach (var syncDocumentCmd in syncDocumentCmds)
                        {
                            syncCommands.Add(syncDocumentCmd);
                        }
                    }
                    if (syncCommands.Count > 0)
                    {
                        // Only the first aggregator result is read, and ExtractResponse splits its
                        // AggResponse into individual replies. With an empty input list no call is
                        // made, arcResponses stays empty, and the returned report list is empty as
                        // well.
                        var resList = this.workspaceAggregator(syncCommands);
                        arcResponses.AddRange(ExtractResponse(resList[0].AggResponse));
                    }

                    // Replies are matched to commands by position: the reply at index i updates
                    // syncDocumentCmds[i]. The extracted replies must therefore come back in
                    // command order, and there must be no more replies than commands.
                    for (int i = 0; i < arcResponses.Count; i++)
                    {
                        arcResposne = arcResponses[i];
                        objResponse = arcResponses[i] as MoveContentResponse;
                        // A reply counts as failed when it is not a MoveContentResponse or has no
                        // moved-content section. Its message and codes then come from
                        // failureResponse when that has a status.
                        if ((objResponse == null) || (objResponse.m_movedContentResponse == null))
                        {
                            if (arcResposne != null && arcResposne.failureResponse != null && arcResposne.failureResponse.m_status != null)
                            {
                                strErrorMessage = arcResposne.failureResponse.m_status.message;
                                strSubCode = arcResposne.failureResponse.m_status.code;
                                strInnerErrorCode = arcResposne.failureResponse.m_status.subcode;
                            }
                            else
                            {
                                // Without a failure status, the generic contact-admin text is
                                // used, but only if no message is already held. The codes fall
                                // back to sub code "400" and inner code "GEN_0000", which
                                // ConvertWSBErrorCode turns into a FileTransfer error code.
                                if (strErrorMessage == string.Empty)
                                {
                                    strErrorMessage = ILResources.GetString("SyncRpt_ContactAdmin");
                                }
                                strSubCode = "400";
                                strInnerErrorCode = "GEN_0000";
                            }

                            syncDocumentCmds[i].setStatus(SyncCommandStatus.Error);
                            syncDocumentCmds[i].Progress = 100;
                            syncDocumentCmds[i].ErrorReason = strErrorMessage;
                            syncDocumentCmds[i].WSBErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(strSubCode, strInnerErrorCode, Lanvivio.Common.Utilities.ErrorCodeDestination.FileTransfer);
                        }
                        else
                        {
                            // The single status code fills both the inner code and the sub code.
                            // Example: code "200" parses to 200, and if ResponseStatus maps it to
                            // Ok the command becomes Complete; any other mapping marks it Error. A
                            // non-numeric code makes int.Parse throw, and the outer catch wraps
                            // that in a WSBCommunicationException.
                            if (objResponse.m_movedContentResponse != null && objResponse.m_movedContentResponse.m_status != null)
                            {
                                strInnerErrorCode = objResponse.m_movedContentResponse.m_status.code;
                                strSubCode = objResponse.m_movedContentResponse.m_status.code;
                                strErrorMessage = objResponse.m_movedContentResponse.m_status.message;
                                if (Lanvivio.Common.Utilities.HttpStatusCodeParser.ResponseStatus(int.Parse(strInnerErrorCode)) == ILHttpStatusCode.Ok)
                                {
                                    syncDocumentCmds[i].setStatus(SyncCommandStatus.Complete);
                                    syncDocumentCmds[i].Progress = 100;
                                }
                                else
                                {
                                    syncDocumentCmds[i].setStatus(SyncCommandStatus.Error);
                                    syncDocumentCmds[i].Progress = 100;
                                }
                            }
                            syncDocumentCmds[i].ErrorReason = strErrorMessage;
                            //ARC WSB Error Code
                            syncDocumentCmds[i].WSBErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(strSubCode, strInnerErrorCode, Lanvivio.Common.Utilities.ErrorCodeDestination.FileTransfer);

                            // Records the local document's index and name as the old values for
                            // every reply that reaches this branch. This path sets no new index or
                            // name, unlike the per-command path below.
                            syncDocumentCmds[i].OldItemIndex = syncDocumentCmds[i].Document.Indexer.Index;
                            syncDocumentCmds[i].OldItemName = syncDocumentCmds[i].Document.Name;
                        }
                        // Every reply, failed or not, stamps the command with the local end time.
                        syncDocumentCmds[i].EndDateTime = DateTime.Now;
                    }
                }
                else
                {
                    // Each command is set Pending, then sent on its own request and resolved
                    // before the next one starts.
                    foreach (Lanvivio.Platform.SyncManager.SyncMoveDocumentCommand syncMoveDocumentCmd in syncDocumentCmds)
                    {
                        syncMoveDocumentCmd.setStatus(SyncCommandStatus.Pending);
                        AbstractDocument doc = syncMoveDocumentCmd.Document;
                        // These are reset for each command so that a previous command's reply or
                        // exception error code is not attached to this one.
                        arcResposne = null;
                        wsbErrorCode = string.Empty;
                        try
                        {
                            arcResposne = this.moveDocument(doc);
                            objResponse = arcResposne as MoveContentResponse;
                        }
                        catch (ILCBaseApplicationException exc)
                        {
                            ILCException.HandleException(exc, LogMessageType.ILException);

                            // These two exception types are rethrown and abort the whole batch,
                            // because the outer handler passes ILCBaseApplicationException on
                            // unchanged. Other application exceptions only fail this command.
                            if ((exc is SessionExpiredException) || (exc is WebServiceCommunicationException))
                                throw exc;

                            // The exception's own ErrorCode is kept and later becomes the
                            // command's WSB error code, instead of a converted one.
                            wsbErrorCode = exc.ErrorCode;
                            strErrorMessage = exc.Message;
                            objResponse = null;

                        }
                        catch (System.Threading.ThreadAbortException exception)
                        {
                            // A thread abort is only logged here; no message or response is
                            // changed.
                            ILCException.HandleException(exception);
                        }
                        catch (Exception exc)
                        {
                            ILCException.HandleException(exc, LogMessageType.ILException);
                            strErrorMessage = exc.Message;
                            objResponse = null;
                        }
                        // Same failure test as the aggregated path. arcResposne can still hold a
                        // reply that is not a move response, such as a failure reply, and then its
                        // failureResponse supplies the message and codes.
                        if ((objResponse == null) || (objResponse.m_movedContentResponse == null))
                        {
                            if (arcResposne != null && arcResposne.failureResponse != null && arcResposne.failureResponse.m_status != null)
                            {
                                strErrorMessage = arcResposne.failureResponse.m_status.message;
                                strSubCode = arcResposne.failureResponse.m_status.code;
                                strInnerErrorCode = arcResposne.failureResponse.m_status.subcode;
                            }
                            else
                            {
                                if (strErrorMessage == string.Empty)
                                {
                                    strErrorMessage = ILResources.GetString("SyncRpt_ContactAdmin");
                                }
                                strSubCode = "400";
                                strInnerErrorCode = "GEN_0000";
                            }
                            syncMoveDocumentCmd.setStatus(SyncCommandStatus.Error);
                            syncMoveDocumentCmd.Progress = 100;
                            syncMoveDocumentCmd.ErrorReason = strErrorMessage;
                            // An error code taken from a caught application exception takes
                            // precedence. Otherwise the sub code and inner code are converted, for
                            // example "400" and "GEN_0000" from the fallback above.
                            if (string.IsNullOrEmpty(wsbErrorCode))
                            {
                                syncMoveDocumentCmd.WSBErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(strSubCode, strInnerErrorCode, Lanvivio.Common.Utilities.ErrorCodeDestination.FileTransfer);
                            }
                            else
                            {
                                syncMoveDocumentCmd.WSBErrorCode = wsbErrorCode;
                            }
                            // The failed reply is added even when it is null after an exception,
                            // so the report loop still produces an entry for this command.
                            arcResponses.Add(arcResposne);

                        }
                        else
                        {
                            // 400 is the default when the moved-content section carries no status,
                            // so such a reply is not Ok and the command ends in Error.
                            int statusCode = 400;
                            if ((objResponse != null) && (objResponse.m_movedContentResponse != null) && (objResponse.m_movedContentResponse.m_status != null))
                            {
                                statusCode = int.Parse(objResponse.m_movedContentResponse.m_status.code);
                                strInnerErrorCode = objResponse.m_movedContentResponse.m_status.code;
                                strSubCode = objResponse.m_movedContentResponse.m_status.code;
                                strErrorMessage = objResponse.m_movedContentResponse.m_status.message;
                            }
                            if (Lanvivio.Common.Utilities.HttpStatusCodeParser.ResponseStatus(statusCode) == ILHttpStatusCode.Ok)
                            {
                                syncMoveDocumentCmd.setStatus(SyncCommandStatus.Complete);
                                syncMoveDocumentCmd.Progress = 100;
                                // On success, the first moved-content entry supplies the new index
                                // and name. Only entry [0] is read because each request sends a
                                // single document.
                                if ((objResponse != null) && (objResponse.m_movedContentResponse != null) && (objResponse.m_movedContentResponse.m_moveDetail != null) && (objResponse.m_movedContentResponse.m_moveDetail.m_movedContentList != null))
                                {
                                    if (objResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0] != null)
                                    {
                                        syncMoveDocumentCmd.NewItemIndex = objResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].indexNumber;
                                        syncMoveDocumentCmd.NewItemName = objResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].name;
                                    }

                                }
                            }
                            else
                            {
                                syncMoveDocumentCmd.setStatus(SyncCommandStatus.Error);
                                syncMoveDocumentCmd.Progress = 100;
                            }
                            // The server's status message is stored as ErrorReason on success too,
                            // and the WSB code is converted from the same status code used twice.
                            syncMoveDocumentCmd.ErrorReason = strErrorMessage;
                            //ARC WSB Error Code
                            syncMoveDocumentCmd.WSBErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(strSubCode, strInnerErrorCode, Lanvivio.Common.Utilities.ErrorCodeDestination.FileTransfer);

                            syncMoveDocumentCmd.OldItemIndex = syncMoveDocumentCmd.Document.Indexer.Index;
                            syncMoveDocumentCmd.OldItemName = syncMoveDocumentCmd.Document.Name;
                            // Adding objResponse keeps one arcResponses entry per command in this
                            // path, so the returned reports line up with syncDocumentCmds.
                            arcResponses.Add(objResponse);
                        }
                        syncMoveDocumentCmd.EndDateTime = DateTime.Now;

                    }
                }
                #endregion
                // Each reply yields exactly one report. It gets full move details when the first
                // moved-content entry exists, only code and message when just a status exists,
                // failure details when it is a failure reply, and a placeholder otherwise.
                bool dummyEntry = false;
                foreach (ARCResponse arcResponse in arcResponses)
                {
                    dummyEntry = false;
                    ServerReport report = new ServerReport();
                    if (arcResponse != null)
                    {
                        MoveContentResponse moveContentResponse = arcResponse as MoveContentResponse;
                        if (moveContentResponse != null && moveContentResponse.m_movedContentResponse != null && moveContentResponse.m_movedContentResponse.m_moveDetail != null && moveContentResponse.m_movedContentResponse.m_moveDetail.m_movedContentList != null && moveContentResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0] != null)
                        {
                            // ResponseString holds the raw response XML only in this full-detail
                            // case; the other cases leave it unset.
                            report.Code = moveContentResponse.m_movedContentResponse.m_status.code;
                            report.Message = moveContentResponse.m_movedContentResponse.m_status.message;
                            report.SourceFolderId = moveContentResponse.m_movedContentResponse.m_moveDetail.m_sourceFolderId;
                            report.Id = moveContentResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].m_entityId.Id;
                            report.Type = moveContentResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].m_entityId.Type;
                            report.Version = moveContentResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].m_entityId.Version;
                            report.SortOrderAtSource = moveContentResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].sortOrderAtSource;
                            report.Name = moveContentResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].name;
                            report.IndexNumber = moveContentResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].indexNumber;
                            report.ResponseString = moveContentResponse.ResponseXML;
                        }
                        else if (moveContentResponse != null && moveContentResponse.m_movedContentResponse != null && moveContentResponse.m_movedContentResponse.m_status != null)
                        {
                            report.Code = moveContentResponse.m_movedContentResponse.m_status.code;
                            report.Message = moveContentResponse.m_movedContentResponse.m_status.message;
                        }
                        else if (arcResponse != null && arcResponse.failureResponse != null && arcResponse.failureResponse.m_status != null)
                        {
                            // For a failure reply, the error id, subcode and a FileTransfer WSB
                            // code converted from code and subcode are added, and the reply is
                            // then passed to HandleARCError.
                            report.Code = arcResponse.failureResponse.m_status.code;
                            report.Message = arcResponse.failureResponse.m_status.message;
                            report.ErrorCode = arcResponse.failureResponse.m_status.errorId;
                            report.SubCode = arcResponse.failureResponse.m_status.subcode;
                            report.WsbErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(arcResponse.failureResponse.m_status.code, arcResponse.failureResponse.m_status.subcode, Lanvivio.Common.Utilities.ErrorCodeDestination.FileTransfer);
                            this.HandleARCError(arcResponse);
                        }
                        else
                        {
                            dummyEntry = true;
                        }
                    }
                    else
                    {
                        dummyEntry = true;
                    }
                    // Placeholder reports stand in for null replies and for replies without any
                    // status. They use code "400", the contact-admin message and "IL_ARC_GEN_0000"
                    // in every code field, so the list keeps one entry per reply.
                    if (dummyEntry)
                    {
                        report.Code = "400";
                        report.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                        report.ErrorCode = "IL_ARC_GEN_0000";
                        report.SubCode = "IL_ARC_GEN_0000";
                        report.ResponseString = "";
                        report.WsbErrorCode = "IL_ARC_GEN_0000";

                    }
                    returnValue.Add(report);
                }



            }
            catch (ILCBaseApplicationException exc)
            {
                // Application exceptions, including the session and communication exceptions
                // rethrown from the per-command loop, reach the caller unchanged.
                throw exc;
            }
            catch (System.Threading.ThreadAbortException exception)
            {
                ILCException.HandleException(exception);
            }
            catch (Exception exc)
            {
                // Any other failure, such as a non-numeric status code in int.Parse, is logged and
                // then wrapped in a WSBCommunicationException.
                ILCException.HandleException(exc, LogMessageType.ILException);
                throw new WSBCommunicationException(exc.Message, exc);
            }
            #endregion


            logInfo("Communication Move Document - End - Time -> ");
            return returnValue;
        }

        /// <summary>
        /// Builds a MoveContent request that moves one document into its parent folder at its order
        /// position. It serializes the request to XML, stores the XML and the workspace id on the
        /// shared requestPro, and returns the reply from m_communicator.Invoke without inspecting
        /// it.
        /// </summary>
        private ARCResponse moveDocument(Lanvivio.Platform.ObjectImpl.AbstractDocument absDocument)
        {

            CommonUtilities.ValidateParameter("Move Document - Abstract as i/p", absDocument);
            if (this.requestPro == null)
            {
                this.requestPro = new RequestProperty();
            }
            MoveContentRequest moveContentRequestObj = new MoveContentRequest();
            Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.MoveContent moveContentObject = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.MoveContent();
            // The as-cast yields null for any other document type, so the input is expected to be
            // an MnADocument; its ParentID is used as the destination folder id.
            MnADocument moveableMnADocument = absDocument as MnADocument;
            CommonSerializeClass.destination dest = new CommonSerializeClass.destination();
            dest.m_entityId.Id = moveableMnADocument.ParentID;
            dest.m_entityId.Type = EntityType.FOLDER;
            moveContentObject.m_destination = dest;
            // The position is the document's order number as text; for example, order number 3
            // becomes "3".
            moveContentObject.m_position = Convert.ToString(moveableMnADocument.getOrderNumber());
            // The moved-id list always holds exactly one entry: the document's current id, type
            // DOCUMENT, and its Version.
            CommonSerializeClass.entityId.entityId[] entityIdMoved = new CommonSerializeClass.entityId.entityId[1];
            for (int i = 0; i < 1; i++)
            {
                CommonSerializeClass.entityId.entityId _entityId = new CommonSerializeClass.entityId.entityId();
                _entityId.Id = moveableMnADocument.CurrentID;
                _entityId.Type = EntityType.DOCUMENT;
                _entityId.Version = moveableMnADocument.Version;
                entityIdMoved[i] = _entityId;
            }

            moveContentObject.m_contentIdList.m_entityId = entityIdMoved;
            // The workspace id must parse as a long, or long.Parse throws before any request is
            // sent.
            requestPro.WorkspaceId = long.Parse(moveableMnADocument.Workspace.getWorkSpaceID());
            string strXml = SerializeToXml(moveContentObject, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.MoveContent));
            requestPro.Xml = strXml;
            this.logInfo("Communication - Move Document Request XML-> " + strXml);
            // The request object is filled from requestPro, so WorkspaceId and Xml must already be
            // set on it at this point.
            moveContentRequestObj.moveContentRequest(requestPro);

            ARCResponse responseObj = m_communicator.Invoke(moveContentRequestObj);

            return responseObj;

        }

        /// <summary>
        /// Fetches one document's entity from the server and maps it into a new MnADocument in the
        /// same workspace, returned as a one-element array. Returns null when the reply, its
        /// document response or its entity is missing. The three "F" flags and the client id are
        /// passed through to getArcMnADocumentRequest as given.
        /// </summary>
        private MnADocument[] GetDocumentDetails(Lanvivio.Platform.ObjectImpl.AbstractDocument absDoc)
        {
            this.logInfo("Get the Document Details - Start - Time -> ");
            ServerReport report = new ServerReport();
            CommonUtilities.ValidateParameter("Get Documents Details", absDoc);
            MnADocument moveableMnADocument = absDoc as MnADocument;
            MnADocument[] mDocs = null;
            Lanvivio.Platform.Arc.CommunicationManager.Request.GetDocumentEntityRequest requestObject = new Lanvivio.Platform.Arc.CommunicationManager.Request.GetDocumentEntityRequest();
            // The workspace id must fit an int and CurrentID an Int64; otherwise parsing throws
            // before the request is sent.
            requestObject.getArcMnADocumentRequest(int.Parse(moveableMnADocument.Workspace.getWorkSpaceID()), Int64.Parse(moveableMnADocument.CurrentID), moveableMnADocument.VersionNumber, "F", "F", "F", ConnectionParameters.GetClientId());
            Lanvivio.Platform.Arc.CommunicationManager.Response.GetDocumentEntityResponse getDocumentResponse = m_communicator.Invoke(requestObject) as Lanvivio.Platform.Arc.CommunicationManager.Response.GetDocumentEntityResponse;
            if ((getDocumentResponse != null) && (getDocumentResponse.getDocumentResponse != null) && (getDocumentResponse.getDocumentResponse.entityDocument != null))
            {
                mDocs = new MnADocument[1];
                MnADocument mDoc = new MnADocument(moveableMnADocument.Workspace);
                ((MnADocument)mDoc).ILtitle = getDocumentResponse.getDocumentResponse.entityDocument.Name;
                mDoc.OriginalName = getDocumentResponse.getDocumentResponse.entityDocument.Name;
                mDoc.CurrentID = getDocumentResponse.getDocumentResponse.entityDocument.Id;
                mDoc.ParentID = getDocumentResponse.getDocumentResponse.entityDocument.ParentId;
                mDoc.CurrentID = getDocumentResponse.getDocumentResponse.entityDocument.Id;
                mDoc.ParentID = getDocumentResponse.getDocumentResponse.entityDocument.ParentId;
                // When the server sends no index number, the new document's index is removed, so
                // it never keeps one.
                if (getDocumentResponse.getDocumentResponse.entityDocument.IndexNumber != null)
                {
                    mDoc.Indexer.SetIndex(getDocumentResponse.getDocumentResponse.entityDocument.IndexNumber);
                    mDoc.Indexer.OriginalIndex = getDocumentResponse.getDocumentResponse.entityDocument.IndexNumber;
                }
                else
                {
                    mDoc.Indexer.RemoveIndex();
                }

                // The last-modified date is set only when the server sends non-empty milliseconds,
                // which ConvertJavaMiliSecondToDateTime converts to a DateTime.
                if (getDocumentResponse.getDocumentResponse.entityDocument.LastModifiedOn != null && !string.IsNullOrEmpty(getDocumentResponse.getDocumentResponse.entityDocument.LastModifiedOn.Milliseconds))
                {
                    ((MnADocument)mDoc).LastModifiedDate = (Nullable<DateTime>)(ConvertJavaMiliSecondToDateTime(getDocumentResponse.getDocumentResponse.entityDocument.LastModifiedOn.Milliseconds));
                }
                ((MnADocument)mDoc).setMimeType(getDocumentResponse.getDocumentResponse.entityDocument.MimeType);
                // The display type is derived from the mime type set just above, so setMimeType
                // must run before this line.
                mDoc.setDisplayType(MimeTypeToDisplayType.GetDocumentFileExtension(((MnADocument)mDoc).MimeType));
                ((MnADocument)mDoc).PDFProtection = getDocumentResponse.getDocumentResponse.entityDocument.PdfProtection;
                // FileSize arrives as text and must be numeric, or long.Parse throws.
                mDoc.setSize(long.Parse(getDocumentResponse.getDocumentResponse.entityDocument.FileSize));
                ((MnADocument)mDoc).VersionNumber = getDocumentResponse.getDocumentResponse.entityDocument.VersionNumber;
                ((MnADocument)mDoc).Version = getDocumentResponse.getDocumentResponse.entityDocument.Version;
                mDocs[0] = mDoc;
            }
            this.logInfo("Get the Document Details - End - Time -> ");
            return mDocs;
        }
        #endregion

        /// <summary>
        /// Replaces requestPro with the caller's request properties and then runs the batch move,
        /// so every per-document request uses them. The replacement stays on this instance after
        /// the call returns.
        /// </summary>
        public List<ServerReport> moveDocument(List<Lanvivio.Platform.SyncManager.SyncMoveDocumentCommand> syncDocumentCmds, RequestProperty requestP)
        {
            this.requestPro = requestP;
            return this.moveDocument(syncDocumentCmds);
        }
    }
}
