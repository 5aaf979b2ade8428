/*
 * Uploads a batch of document-create commands to the ARC service and turns the responses into
 * ServerReport entries. Commands are sent one at a time, as a chunked or a normal create, until
 * the first command that qualifies for bulk upload. That command and every command after it are
 * grouped and sent as copy calls against the user's BulkDocumentUploadReference document, and each
 * command in a group is copied on its own when the group copy returns a failure status. Every call
 * object is kept in one list. The responses in that list are then read to build reports, to
 * collect entity ids for a batch-id request and to pick documents for alerts. On exit the user's
 * bulk-upload reference is cleared and the caller's context is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using System.Xml.Linq;
using System.Xml.Serialization;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// Class which gets information from Platform Objects, creates requestXml and send it to ARC To do required action and get response from ARC and provide to Platform Objects
    /// </summary>
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Creates the document normal for bulk upload.
        /// THIS IS A COMMON FUNCTION FOR CREATE/UPDATE DOCUMENT - COPY DOCUMENT - MOVE DOCUMENT
        /// OPERATIONS SINCE THESE CAN BE USED FOR BULK UPLOAD DOCUMENTS
        /// </summary>
        /// <param name="syncDocumentCmds">The sync document CMDS.</param>
        /// <returns></returns>
        #region Create Document Method
        private List<ServerReport> createDocumentNormalForBulkUpload(List<SyncCreateDocumentCommand> syncDocumentCmds)
        {
            this.logInfo("Communication Create Document - Start - Time -> ");

            //STRW-11748 - Read the configuration value which enables/disables chunked upload.
            var useChunkedUpload = false;
            // TryParse leaves useChunkedUpload false when the setting is missing or is not a
            // boolean, so chunking stays off unless the value parses as true.
            bool.TryParse(BusinessConfiguration.GetConfigurationValue("EnableDocUploadChunking"), out useChunkedUpload);

            var serverReportCollection = new List<ServerReport>();

            #region variables

            // These four are read once from the ambient context. Each upload call then runs under
            // a fresh Context built from them, and the finally block uses them to rebind the
            // caller's context. Each stays null when the ambient context or that member is absent.
            User user = null;
            ISession session = null;
            WProxy wProxy = null;
            Context ctxt = null;

            if (Context.currentContext != null)
            {
                ctxt = Context.currentContext;
            }
            if ((Context.currentContext != null) && (Context.currentContext.User != null))
            {
                user = Context.currentContext.User;
            }
            if ((Context.currentContext != null) && (Context.currentContext.ClientSession != null))
            {
                session = Context.currentContext.ClientSession;
            }
            if ((Context.currentContext != null) && (Context.currentContext.Proxy != null))
            {
                wProxy = Context.currentContext.Proxy;
            }

            #endregion

            try
            {
                // Validation runs before any network call; whatever it throws is handled by the
                // outer catch blocks below.
                CommonUtilities.ValidateParameter("Create Document Method", syncDocumentCmds);
                //Start STRW-4335: Doc upload is failing due to Service Exception Json error.
                long thresholdInMB = 0;
                // threshold is in bytes, because it is compared directly with each command's
                // UploadFileSize.
                long threshold;
                try
                {

                    // A missing or non-numeric setting leaves thresholdInMB at 0, which falls into
                    // the default branch just below.
                    long.TryParse(BusinessConfiguration.GetConfigurationValue("UploadChunkThreshold"), out thresholdInMB);
                    if (thresholdInMB <= 0)
                    {
                        //default to 100 MB. We do not want to use a negetive value.
                        thresholdInMB = 100;
                    }
                    // Converts megabytes to bytes. For example, a setting of 250 gives 250 * 1024
                    // * 1024 = 262,144,000 bytes, and the default of 100 gives 104,857,600.
                    threshold = thresholdInMB * 1024 * 1024;
                }
                catch (Exception)
                {
                    // If reading the setting throws, the same 100 MB default is used directly in
                    // bytes: 100 * 1024 * 1024 = 104857600.
                    threshold = 104857600;
                }
                //End STRW-4335: Doc upload is failing due to Service Exception Json error.

                var listOfMnADocToSendAlerts = new List<MnADocument>();

                // These are batch-wide settings. They are read only from the first command and
                // applied to every document in the batch.
                var permissionedWorkspaceGroupId = string.Empty;
                var permissionedWorkspaceGroupName = string.Empty;
                ArcWorkspace arcWorkspace = null;
                bool sendAlerts = false;

                bool convertOfficeDocsToPDF = false;
                bool convertImagesToPDF = false;
                string idOfMNAWorkspace = string.Empty;
                // Reading index 0 requires that command to be non-null and its document's
                // workspace to be an ArcWorkspace. Otherwise the dereference or cast throws, and
                // the outer catch wraps the error in a WSBCommunicationException.
                if (syncDocumentCmds.Count > 0)
                {
                    sendAlerts = syncDocumentCmds[0].SendAlertForPermissioning;
                    convertOfficeDocsToPDF = syncDocumentCmds[0].ConvertOfficeDocsToPDF;
                    convertImagesToPDF = syncDocumentCmds[0].ConvertImagesToPDF;
                    permissionedWorkspaceGroupId = syncDocumentCmds[0].PermissionedWorkspaceGroup.Key;
                    // The group name is kept only when both the name and the key are non-null;
                    // otherwise it stays empty, while the key is still copied.
                    if ((syncDocumentCmds[0].PermissionedWorkspaceGroup.Value != null) && permissionedWorkspaceGroupId != null)
                    {
                        permissionedWorkspaceGroupName = syncDocumentCmds[0].PermissionedWorkspaceGroup.Value;
                    }
                    arcWorkspace = (ArcWorkspace)syncDocumentCmds[0].Document.Workspace;
                    // This id is later parsed as an integer for the batch-id request, so that step
                    // only succeeds when the workspace id is numeric.
                    idOfMNAWorkspace = arcWorkspace.getWorkSpaceID();
                }

                // The refresh session starts only when both a context and a user exist. The
                // returned id is used to stop it once all upload and copy calls have returned.
                string refreshID = "";
                if ((ctxt != null) && (user != null))
                {
                    refreshID = user.StartRefreshSession();
                }

                // Holds every call object in the order the calls were made: normal creates, group
                // copies and per-document fallback copies. The report section reads their
                // responses from this list.
                List<CreateDocument> listOfAllUploadDoc = new List<CreateDocument>();
                // These record where the loop stopped: the index of the first bulk candidate and
                // the workspace id taken from it. They remain false, -1 and empty when no command
                // qualifies.
                bool isThereFailedDocInBulkBatch = false;
                int indexStoreForFailedBulkDoc = -1;
                string workspaceId = "";
                // Null entries are skipped without creating a call object, so they produce no
                // report.
                for (int i = 0; i < syncDocumentCmds.Count; i++)
                {
                    if (syncDocumentCmds[i] != null)
                    {
                        try
                        {
                            // Each document gets its own newly bound Context, built from the
                            // captured session, user and proxy.
                            Context context = new Context(session, user, wProxy);
                            context.bind();

                            bool bulkUploadCandidate = false;
                            // A command is a bulk candidate only when its document is flagged, its
                            // workspace is marked for bulk upload, and the user already holds a
                            // reference document with a non-empty CurrentID. That reference is set
                            // further down by a successful normal create in a marked workspace. So
                            // in a marked batch, an earlier document is created normally and a
                            // later flagged document can start the copy path.
                            if ((syncDocumentCmds[i].Document.BulkDocumentUploadCandidate)
                                && (syncDocumentCmds[i].Document.Workspace != null)
                                && (syncDocumentCmds[i].Document.Workspace.MarkForBulkDocumentUpload)
                                && (context != null) && (context.User != null)
                                && (context.User.BulkDocumentUploadReference != null)
                                && !string.IsNullOrEmpty(context.User.BulkDocumentUploadReference.CurrentID))
                            {
                                workspaceId = syncDocumentCmds[i].Document.Workspace.getWorkSpaceID();
                                bulkUploadCandidate = true;
                            }
                            if (bulkUploadCandidate)
                            {
                                //First we need to separate the failed document and normal uploaded document
                                isThereFailedDocInBulkBatch = true;
                                //This needs to be added in last in bulk copy. that's why storing its index.
                                indexStoreForFailedBulkDoc = i;
                                //As we just detect that element is there in the batch, so break immediately. 
                                //As we will add up remaining element afterwards.
                                break;
                            }
                            else
                            {
                                // The call object is added before its request is sent. A document
                                // whose call throws therefore still gets a report, built from
                                // whatever response the object holds, or the generic failure
                                // report if it holds none.
                                CreateDocument docCall = new CreateDocument(context);
                                listOfAllUploadDoc.Add(docCall);

                                CreateDocCallParam createDocParam = new CreateDocCallParam();
                                createDocParam.syncCreateDoc = syncDocumentCmds[i];
                                createDocParam.permissionedWorkspaceGroup = syncDocumentCmds[i].PermissionedWorkspaceGroup;
                                createDocParam.permissions = syncDocumentCmds[i].Permissions;
                                createDocParam.convertOfficeDocsToPDF = convertOfficeDocsToPDF;
                                createDocParam.convertImagesToPDF = convertImagesToPDF;

                                // Chunked upload is used only when it is enabled and the file is
                                // strictly larger than the threshold. With the 100 MB default, a
                                // file of exactly 104857600 bytes still goes through the normal
                                // create call.
                                if (useChunkedUpload && syncDocumentCmds[i].UploadFileSize > threshold)
                                {
                                    docCall.UploadChunkedDocCall(createDocParam);
                                }
                                else
                                {
                                    docCall.createDocumentCall(createDocParam);
                                }

                                var responseOfCall = docCall.DocumentResponse as CreateDocumentResponse;
                                //Added if condition for VDM. 1.this null case will come. but i need at least one magic id.
                                if (responseOfCall != null && responseOfCall.documentCreateResponse != null
                                    && responseOfCall.documentCreateResponse.DocumentPartial != null
                                    && context.User.BulkDocumentUploadReference == null
                                    && syncDocumentCmds[i].Document.Workspace.MarkForBulkDocumentUpload
                                    )
                                {
                                    // Only the first successful create in a marked workspace sets
                                    // the reference, because the check requires the reference to
                                    // still be null. Later commands in this loop can then qualify
                                    // as bulk candidates against this document.
                                    context.User.BulkDocumentUploadReference = syncDocumentCmds[i].Document;
                                }
                            }
                        }
                        catch (ILCBaseApplicationException ile)
                        {
                            // A per-document error is logged and the loop moves on to the next
                            // command. Only an expired session aborts the whole batch, and the
                            // outer catch passes it to the caller.
                            ILCException.HandleException(ile, LogMessageType.Error);
                            if (ile is SessionExpiredException)
                            {
                                throw ile;
                            }
                        }
                        catch (Exception e)
                        {
                            // Any other exception is only logged; the document's call object stays
                            // in the list and is reported later.
                            ILCException.HandleException(e, LogMessageType.Error);
                        }
                    }
                }
                //Start: CHANGES FOR BULK DOCUMENT UPLOAD THIS WILL CALL COPY API IF BULK DOC FLAG IS TRUE
                if (isThereFailedDocInBulkBatch && indexStoreForFailedBulkDoc != -1 && !string.IsNullOrEmpty(workspaceId))
                {
                    // Takes the candidate and every command after it. For example, with 10
                    // commands and the candidate at index 3, GetRange(3, 7) yields indexes 3
                    // through 9.
                    var tempList = ((List<SyncCreateDocumentCommand>)syncDocumentCmds)
                        .GetRange(indexStoreForFailedBulkDoc, (syncDocumentCmds.Count - indexStoreForFailedBulkDoc));
                    if (tempList != null && tempList.Count > 0)
                    {
                        int NumberOfDocForOneAPICall = 0;
                        // The group size comes from configuration. A missing, non-numeric, zero or
                        // negative value falls back to 50 commands per copy call.
                        int.TryParse(BusinessConfiguration.GetConfigurationValue("BulkDocumentUpload_CopyAPIBatchSize"), out NumberOfDocForOneAPICall);
                        if (NumberOfDocForOneAPICall <= 0)
                        {
                            NumberOfDocForOneAPICall = 50;
                        }


                        //Need to breaks the copy API call
                        List<List<SyncCreateDocumentCommand>> tempInnerList = SplitCreateCmdList(tempList, NumberOfDocForOneAPICall);
                        // Each sublist returned by SplitCreateCmdList becomes one group copy call
                        // against the reference document.
                        if (tempInnerList != null && tempInnerList.Count > 0)
                        {
                            //adding the each copy call one by one

                            //STRW-20422: Coverity Defect Fix : SIZEOF_MISMATCH
                            foreach (List<SyncCreateDocumentCommand> listOfDocumentCmd in tempInnerList)
                            {
                                if (listOfDocumentCmd != null)
                                {
                                    try
                                    {
                                        // As in the first loop, every copy call runs under its own
                                        // freshly bound Context.
                                        Context context = new Context(session, user, wProxy);
                                        context.bind();

                                        CreateDocument doccCopyCall = new CreateDocument(context);
                                        // IsBulkCopy and BulkCopyCommands let the report section
                                        // recognise this call. When the call has no usable
                                        // response, the report section emits one report per
                                        // command in the group.
                                        doccCopyCall.IsBulkCopy = true;
                                        doccCopyCall.BulkCopyCommands = listOfDocumentCmd;
                                        listOfAllUploadDoc.Add(doccCopyCall);
                                        //IF THIS RESPONSE IS NULL OR NOT HAVING ID OF THE MAGIC FOLDR THEN REMOVE THIS 
                                        CopyDocumentResponse copyResponse =
                                            doccCopyCall.CopyDocumentBulk(listOfDocumentCmd,
                                                context.User.BulkDocumentUploadReference, workspaceId);
                                        // A failure status on the group copy removes the group
                                        // call from the list. Each command in the group is then
                                        // copied individually against the same reference document,
                                        // with its own call object and report.
                                        if (copyResponse != null && copyResponse.failureResponse != null &&
                                            copyResponse.failureResponse.m_status != null)
                                        {
                                            //removing the document from list
                                            listOfAllUploadDoc.Remove(doccCopyCall);
                                            //special case - magic folder need to add all the file from the batch (all will fail ) except the first one.
                                            if (listOfDocumentCmd != null && listOfDocumentCmd.Count > 0)
                                            {
                                                foreach (var itm in listOfDocumentCmd)
                                                {
                                                    // IsBulkCopy is not set on these fallback call
                                                    // objects, unlike on the group call above.
                                                    CreateDocument docCopy = new CreateDocument(context);
                                                    listOfAllUploadDoc.Add(docCopy);

                                                    CreateDocCallParam createDocPara = new CreateDocCallParam();
                                                    createDocPara.syncCreateDoc = itm;
                                                    createDocPara.permissionedWorkspaceGroup = itm.PermissionedWorkspaceGroup;
                                                    createDocPara.permissions = itm.Permissions;
                                                    createDocPara.convertOfficeDocsToPDF = convertOfficeDocsToPDF;
                                                    createDocPara.convertImagesToPDF = convertImagesToPDF;

                                                    // Each fallback copy uses the reference document
                                                    // that the create loop stored on the user.
                                                    docCopy.CopyDocumentCall(createDocPara, context.User.BulkDocumentUploadReference);
                                                }
                                            }
                                        }
                                    }
                                    catch (ILCBaseApplicationException ile)
                                    {
                                        // Here a WebServiceCommunicationException also aborts the
                                        // batch, in addition to an expired session. Other errors
                                        // skip to the next group, and a group call added before
                                        // the error keeps its place in the list.
                                        ILCException.HandleException(ile, LogMessageType.Error);
                                        if (ile is SessionExpiredException ||
                                            ile is WebServiceCommunicationException)
                                        {
                                            throw ile;
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        // Any other exception is only logged and processing
                                        // continues with the next group.
                                        ILCException.HandleException(e, LogMessageType.Error);
                                    }
                                }
                            }
                        }
                    }
                }


                if (!string.IsNullOrEmpty(refreshID) && (ctxt != null) && (user != null))
                {
                    // Stops the refresh session started above once all create and copy calls have
                    // returned, before any report is built.
                    user.StopRefreshSession(refreshID);
                }

                #region creating response list

                // isFailureResponse is reset for each call object, and docResponse holds that
                // call's response.
                bool isFailureResponse = false;
                ARCResponse docResponse = null;
                List<Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId> entIdCollection =
                    new List<Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId>();
                // With no call objects, no reports, entity ids or batch-id request are produced,
                // but the alert check and cleanup below still run.
                if (listOfAllUploadDoc != null && listOfAllUploadDoc.Count > 0)
                {
                    // PDF documents created by every call are appended to ListOfPDFDocUpdOrCreated
                    // before any report is built.
                    foreach (var docItem in listOfAllUploadDoc)
                    {
                        ListOfPDFDocUpdOrCreated.AddRange(docItem.ListOfPDFDocCreated);
                    }
                    foreach (var docItem in listOfAllUploadDoc)
                    {
                        docResponse = docItem.DocumentResponse;
                        isFailureResponse = false;
                        var report = new ServerReport();
                        if (docResponse != null)
                        {
                            CopyDocumentResponse docCopyResponse = null;
                            CreateDocumentResponse docCreateResponse = null;
                            // The response type decides which branch fills the report: a copy
                            // response with document entries, a create response with a document, a
                            // failure response, or none of these.
                            if (docResponse is CreateDocumentResponse)
                            {
                                docCreateResponse = docResponse as CreateDocumentResponse;

                            }
                            else if (docResponse is CopyDocumentResponse)
                            {
                                docCopyResponse = docResponse as CopyDocumentResponse;
                            }
                            // A copy response can carry several documents. Each entry gets its own
                            // report and entity id, added right away instead of through the shared
                            // report added at the end of the loop.
                            if (docCopyResponse != null && docCopyResponse.documentCopyResponse != null
                                && docCopyResponse.documentCopyResponse.DocumentPartial != null
                                && docCopyResponse.documentCopyResponse.DocumentPartial.Length != 0
                                )
                            {
                                foreach (var docArcResponse in docCopyResponse.documentCopyResponse.DocumentPartial)
                                {
                                    var individualReport = new ServerReport();
                                    var entId = new entityId();
                                    entId.Id = docArcResponse.id.ToString();
                                    entId.Type = EntityType.Document;

                                    individualReport.Id = docArcResponse.id.ToString();
                                    individualReport.IndexNumber = docArcResponse.indexNumber;
                                    individualReport.Name = docArcResponse.name;
                                    individualReport.OrderNumber = docArcResponse.orderNumber.ToString();
                                    individualReport.Version = docArcResponse.version;
                                    individualReport.ResponseString = docCopyResponse.ResponseXML;

                                    // Status fields are copied only when a status is present, and
                                    // its code and subcode are also mapped to a WSB error code.
                                    if (docCopyResponse.documentCopyResponse.Status != null)
                                    {
                                        individualReport.Code = docCopyResponse.documentCopyResponse.Status.code;
                                        individualReport.Message = docCopyResponse.documentCopyResponse.Status.message;
                                        individualReport.SubCode = docCopyResponse.documentCopyResponse.Status.m_subcode;
                                        individualReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(
                                            docCopyResponse.documentCopyResponse.Status.code,
                                            docCopyResponse.documentCopyResponse.Status.m_subcode,
                                            ErrorCodeDestination.WSB);
                                    }


                                    // Only documents whose status code maps to Ok are considered
                                    // for alerts. The code string must parse as an integer for
                                    // this check.
                                    if (HttpStatusCodeParser.ResponseStatus(int.Parse(docCopyResponse.documentCopyResponse.Status.code)) == ILHttpStatusCode.Ok)
                                    {
                                        // The MnADocument is built in the workspace taken from the
                                        // first command, and carries the batch's alert flag and
                                        // group id and name.
                                        var mnaDoc = new MnADocument(arcWorkspace);
                                        mnaDoc.CurrentID = docArcResponse.id.ToString();
                                        mnaDoc.Name = docArcResponse.name.ToString();

                                        //mark alerts only for non-secured folders - garner from permissions sent with the request
                                        //Bug #167759 Remove Alert from specific Folder doesn not work
                                        if (sendAlerts)
                                        {
                                            mnaDoc.Alert = true;
                                        }
                                        mnaDoc.GroupId = permissionedWorkspaceGroupId;
                                        mnaDoc.GroupName = permissionedWorkspaceGroupName;

                                        //STRW-15818
                                        if (docItem.GroupPermissionList != null)
                                        {
                                            mnaDoc.SetContentGroupPermissions(docItem.GroupPermissionList);
                                        }

                                        // A document is queued for alerting only when its id
                                        // matches an entry in listOfPDFDocUpdOrCreated and it is
                                        // not already queued. The first matching entry ends the
                                        // search in either case.
                                        if (listOfPDFDocUpdOrCreated != null &&
                                            listOfPDFDocUpdOrCreated.Count > 0)
                                        {
                                            foreach (var pdfDocItem in listOfPDFDocUpdOrCreated)
                                            {
                                                if (!string.IsNullOrEmpty(pdfDocItem.CurrentID) && pdfDocItem.CurrentID == docArcResponse.id.ToString())
                                                {
                                                    bool isaddDone = false;

                                                    // Scans the whole alert queue for the same id, so
                                                    // that one document is not queued twice.
                                                    foreach (var doc in listOfMnADocToSendAlerts)
                                                    {
                                                        if (doc.CurrentID == docArcResponse.id.ToString())
                                                        {
                                                            isaddDone = true;
                                                        }
                                                    }

                                                    if (isaddDone)
                                                    {
                                                        break;
                                                    }

                                                    listOfMnADocToSendAlerts.Add(mnaDoc);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    // An entity id and a report are added for every returned
                                    // entry, including entries whose status is not Ok.
                                    entIdCollection.Add(entId);
                                    serverReportCollection.Add(individualReport);
                                }
                            }

                            else if (docCreateResponse != null && docCreateResponse.documentCreateResponse != null && docCreateResponse.documentCreateResponse.DocumentPartial != null)
                            {
                                // A create response yields one document. The report object created
                                // at the top of the loop is filled here and added after the
                                // branches.
                                var entId = new entityId();
                                entId.Id = docCreateResponse.documentCreateResponse.DocumentPartial.id.ToString();
                                entId.Type = EntityType.Document;

                                report.Id = docCreateResponse.documentCreateResponse.DocumentPartial.id.ToString();
                                report.IndexNumber = docCreateResponse.documentCreateResponse.DocumentPartial.indexNumber;
                                report.Name = docCreateResponse.documentCreateResponse.DocumentPartial.name;
                                report.OrderNumber = docCreateResponse.documentCreateResponse.DocumentPartial.orderNumber.ToString();
                                report.Version = docCreateResponse.documentCreateResponse.DocumentPartial.version;
                                report.ResponseString = docCreateResponse.ResponseXML;

                                if (docCreateResponse.documentCreateResponse.Status != null)
                                {
                                    report.Code = docCreateResponse.documentCreateResponse.Status.code;
                                    report.Message = docCreateResponse.documentCreateResponse.Status.message;
                                    report.SubCode = docCreateResponse.documentCreateResponse.Status.m_subcode;
                                    report.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(
                                        docCreateResponse.documentCreateResponse.Status.code,
                                        docCreateResponse.documentCreateResponse.Status.m_subcode,
                                        ErrorCodeDestination.WSB);
                                }

                                // Uses the same alert selection as for copied documents: an Ok
                                // status, a matching entry in listOfPDFDocUpdOrCreated, and no
                                // queued document with that id.
                                if (HttpStatusCodeParser.ResponseStatus(int.Parse(docCreateResponse.documentCreateResponse.Status.code)) == ILHttpStatusCode.Ok)
                                {
                                    var mnaDoc = new MnADocument(arcWorkspace);
                                    mnaDoc.CurrentID = docCreateResponse.documentCreateResponse.DocumentPartial.id.ToString();
                                    mnaDoc.Name = docCreateResponse.documentCreateResponse.DocumentPartial.name.ToString();

                                    //mark alerts only for non-secured folders - garner from permissions sent with the request
                                    //Bug #167759 Remove Alert from specific Folder doesn not work
                                    if (sendAlerts)
                                    {
                                        mnaDoc.Alert = true;
                                    }
                                    mnaDoc.GroupId = permissionedWorkspaceGroupId;
                                    mnaDoc.GroupName = permissionedWorkspaceGroupName;

                                    //STRW-15818
                                    if (docItem.GroupPermissionList != null)
                                    {
                                        mnaDoc.SetContentGroupPermissions(docItem.GroupPermissionList);
                                    }

                                    if (listOfPDFDocUpdOrCreated != null && listOfPDFDocUpdOrCreated.Count > 0)
                                    {
                                        foreach (var pdfDocItem in listOfPDFDocUpdOrCreated)
                                        {
                                            if (!string.IsNullOrEmpty(pdfDocItem.CurrentID) && pdfDocItem.CurrentID == docCreateResponse.documentCreateResponse.DocumentPartial.id.ToString())
                                            {
                                                bool isaddDone = false;

                                                foreach (var doc in listOfMnADocToSendAlerts)
                                                {
                                                    if (doc.CurrentID == docCreateResponse.documentCreateResponse.DocumentPartial.id.ToString())
                                                    {
                                                        isaddDone = true;
                                                    }
                                                }

                                                if (isaddDone)
                                                {
                                                    break;
                                                }

                                                listOfMnADocToSendAlerts.Add(mnaDoc);
                                                break;
                                            }
                                        }
                                    }
                                }

                                // Only the entity id is collected here; whether the filled report
                                // is added depends on the IsBulkCopy check after the branches.
                                entIdCollection.Add(entId);
                            }
                            else if (docResponse != null && docResponse.failureResponse != null && docResponse.failureResponse.m_status != null)
                            {
                                // A failure status fills the report with its code, message, error
                                // id and subcode, and HandleARCError receives the whole response.
                                report.Code = docResponse.failureResponse.m_status.code;
                                report.Message = docResponse.failureResponse.m_status.message;
                                report.ErrorCode = docResponse.failureResponse.m_status.errorId;
                                report.SubCode = docResponse.failureResponse.m_status.subcode;
                                report.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(
                                    docResponse.failureResponse.m_status.code,
                                    docResponse.failureResponse.m_status.subcode,
                                    ErrorCodeDestination.WSB);
                                HandleARCError(docResponse);
                            }
                            else
                            {
                                // Reached when the response carries neither a document nor a
                                // failure status, for example a copy response with an empty
                                // DocumentPartial array and no failure status.
                                isFailureResponse = true;
                            }
                        }
                        else
                        {
                            // A call that never received a response, such as one whose request
                            // threw, is also reported as a generic failure.
                            isFailureResponse = true;
                        }
                        if (isFailureResponse)
                        {
                            // The generic report uses code 400, the message stored under the
                            // resource key SyncRpt_ContactAdmin, and the same general code in
                            // every error code field.
                            report.Code = "400";
                            report.Message = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                            report.ErrorCode = "IL_ARC_GEN_0000";
                            report.SubCode = "IL_ARC_GEN_0000";
                            report.ResponseString = "";
                            report.WsbErrorCode = "IL_ARC_GEN_0000";
                        }
                        // Every non-bulk call adds the shared report, whether filled or generic. A
                        // group copy call adds reports here only when isFailureResponse is set;
                        // otherwise its per-document reports were already added in the copy
                        // branch.
                        if (!docItem.IsBulkCopy)
                        {
                            serverReportCollection.Add(report);
                        }
                        else if (isFailureResponse && docItem.BulkCopyCommands != null)
                        {
                            // A bulk call without a usable response gets one generic report per
                            // document in its batch.
                            foreach (SyncCreateDocumentCommand bulkCommand in docItem.BulkCopyCommands)
                            {
                                ServerReport bulkReport = new ServerReport();
                                bulkReport.Code = report.Code;
                                bulkReport.Message = report.Message;
                                bulkReport.ErrorCode = report.ErrorCode;
                                bulkReport.SubCode = report.SubCode;
                                bulkReport.ResponseString = report.ResponseString;
                                bulkReport.WsbErrorCode = report.WsbErrorCode;
                                serverReportCollection.Add(bulkReport);
                            }
                        }
                    }
                    #region Metric Code

                    // A fresh Context is bound so that the batch-id request runs under a context
                    // built from the captured session, user and proxy.
                    Context context1 = new Context(session, user, wProxy);
                    context1.bind();

                    #endregion

                    // The entity ids of every returned document, whatever its status, are
                    // serialized into a BatchItemRequest XML string.
                    BatchItemRequest batchItemRequest = new BatchItemRequest();
                    batchItemRequest.ContentId = new ContentId();
                    batchItemRequest.ContentId.EntityId = entIdCollection.ToArray();
                    var xmlString = SerializeToXml(batchItemRequest, typeof(BatchItemRequest));

                    //Smart URL Create Optimization
                    try
                    {
                        // The count passed is the number of commands received, not the number that
                        // succeeded: 10 commands with 2 failures still pass 10. A workspace id
                        // that is not an integer makes int.Parse throw, and the general catch
                        // below only logs that error.
                        createBatchID(int.Parse(idOfMNAWorkspace), syncDocumentCmds.Count,
                            xmlString);
                    }
                    catch (ILCBaseApplicationException ilcEx)
                    {
                        // An expired session or a communication error aborts the method. Other
                        // errors from the batch-id request are logged, and the method goes on to
                        // alerts.
                        ILCException.HandleException(ilcEx, LogMessageType.Error);
                        if (ilcEx is SessionExpiredException || ilcEx is WebServiceCommunicationException)
                        {
                            throw ilcEx;
                        }
                    }
                    catch (ThreadAbortException Tae)
                    {
                        ILCException.HandleException(Tae);
                        //Responding to this gracefully. prevent unintended alert to occur that "Object reference not set to an instance of an object" kind of alert caused by thread abort
                    }
                    catch (Exception e)
                    {
                        ILCException.HandleException(e, LogMessageType.Error);
                    }
                }


                // Alerts are sent only when the first command asked for them and at least one
                // document passed the Ok-status and PDF-match checks above.
                if (sendAlerts && listOfMnADocToSendAlerts.Count > 0)
                {
                    IWorkspaceUserGroup[] groupsToSendAlerts = null;
                    string customAlertSubject = string.Empty;
                    string customAlertNote = string.Empty;
                    Dictionary<IBusinessObject, CustomAlertBody> wsGroupAlerts = new Dictionary<IBusinessObject, CustomAlertBody>();
                    bool forceImmediateAlert = false;
                    // Recipient groups, subject, note, per-group bodies and the immediate flag
                    // also come from the first command only.
                    if (syncDocumentCmds.Count > 0)
                    {
                        groupsToSendAlerts = syncDocumentCmds[0].GroupsToSendAlert;
                        customAlertSubject = syncDocumentCmds[0].CustomAlertSubject;
                        customAlertNote = syncDocumentCmds[0].CustomAlertNote;
                        wsGroupAlerts = syncDocumentCmds[0].WSGroupAlerts;
                        forceImmediateAlert = syncDocumentCmds[0].ForceImmediateAlert;
                    }
                    // All queued documents go out in a single SendAlert call with the create event
                    // type.
                    this.SendAlert(listOfMnADocToSendAlerts, groupsToSendAlerts, CREATE_ALERT_EVENT_TYPE, customAlertSubject, customAlertNote, wsGroupAlerts, forceImmediateAlert);
                }

                // Both lists are cleared on the normal path. listOfPDFDocUpdOrCreated is not
                // declared in this method, so clearing it keeps its entries from carrying into
                // later calls.
                listOfPDFDocUpdOrCreated.Clear();
                listOfMnADocToSendAlerts.Clear();

                this.logInfo("Communication Create Document - End - Time -> ");

                #endregion
            }
            catch (ILCBaseApplicationException ilc)
            {
                // Application exceptions, including the expired-session and communication errors
                // rethrown above, reach the caller as their own types.
                throw ilc;
            }
            catch (ThreadAbortException Tae) //New Catch added since in the try either there is a response redirect or rus page. Need to respond gracefully to magic workpace creation click
            {
                // The runtime raises a ThreadAbortException again at the end of this catch block
                // unless Thread.ResetAbort is called.
                ILCException.HandleException(Tae);
            }
            catch (Exception e)
            {
                // Any other exception is logged and wrapped in a WSBCommunicationException that
                // keeps the original as its inner exception.
                ILCException.HandleException(e, LogMessageType.Error);
                throw new WSBCommunicationException(e.Message, e);
            }
            finally
            {
                //Cleanup after Bulk Document Upload
                //WE want to reset the user.BulkDocumentUploadReference as after the upload is over, we do not
                //want this reference to be there any more
                if (user != null)
                {
                    // Runs on every exit, so a reference set during this batch never carries into
                    // the next one. The next batch must set a new reference through a normal
                    // create before bulk copying can start.
                    user.BulkDocumentUploadReference = null;
                }

                //Rebinding back the old context
                if ((user != null) && (session != null) && (wProxy != null))
                {
                    // The caller's context is rebuilt from the captured values and bound again,
                    // but only when user, session and proxy are all present.
                    Context.currentContext = new Context(session, user, wProxy);
                    Context.currentContext.bind();
                }
                //Cleanup of Bulk Document Upload ends
            }
            // Reports follow call order. Copied documents appear at the position of their group or
            // fallback call, and commands skipped as null have no report.
            return serverReportCollection;
        }
    }
    #endregion
}
