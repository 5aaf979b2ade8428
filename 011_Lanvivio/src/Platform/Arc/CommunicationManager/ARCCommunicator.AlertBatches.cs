/*
 * Maps ARC server traffic to client objects for batches, document alerts and workspace groups.
 * Each public method builds a request object, sends it through m_communicator.Invoke, casts the
 * reply to the expected response type and copies fields from the reply into client types. The
 * requestPro field is shared. SendAlert and GetWorkspaceGroupsContainingUser create it when it is
 * null and then overwrite its workspace id and either its Xml or its user id. SendAlert relies on
 * GenerateSendAlertBatch to split its alerts into chunks, and it sends one request per chunk.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Communicator.ARC;
using Lanvivio.Communicator.ARC.Request;
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web;
using System.Xml;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Sends one GetCrossWSBatchDetails request for batchId and turns each returned document
        /// into an MnADocument. The document is attached to the workspace in workspaceList whose id
        /// matches its WorkspaceId. Documents with no matching workspace are skipped. Each mapped
        /// document is added both to that workspace's BatchItems and to the returned array. Any
        /// exception in the loop goes to ILCException.HandleException; if that returns, the
        /// documents mapped so far are returned.
        /// </summary>
        public IDocument[] GetCrossWorkspaceBatchDetails(string batchId, AbstractWorkspace[] workspaceList)
        {
            List<IDocument> ltList = new List<IDocument>();
            try
            {
                GetCrossWSBatchDetails getBatch = new GetCrossWSBatchDetails();
                getBatch.PrepareBatchRequest(batchId);
                GetDocumentResponse response = m_communicator.Invoke(getBatch) as GetDocumentResponse;

                // Every link in the reply chain must be non-null, and m_status must be present
                // though its value is not read. Otherwise the method returns an empty array.
                if (response != null && response.m_getBatchItemResponse != null && response.m_getBatchItemResponse.m_status != null
                    && response.m_getBatchItemResponse.contentList != null && response.m_getBatchItemResponse.contentList.document != null)
                {
                    for (int items = 0; items <= response.m_getBatchItemResponse.contentList.document.Length - 1; items++)
                    {
                        string WorkspaceId = response.m_getBatchItemResponse.contentList.document[items].WorkspaceId;
                        // Returns null when the document's WorkspaceId is not in workspaceList,
                        // and the whole document is then skipped.
                        AbstractWorkspace workspace = GetWorkspaceFromList(workspaceList, WorkspaceId);
                        if (workspace != null)
                        {
                            MnADocument doc = new MnADocument(workspace);
                            doc.ILtitle = response.m_getBatchItemResponse.contentList.document[items].Name;
                            doc.OriginalName = response.m_getBatchItemResponse.contentList.document[items].Name;
                            doc.CurrentID = response.m_getBatchItemResponse.contentList.document[items].Id;
                            doc.ParentID = response.m_getBatchItemResponse.contentList.document[items].ParentId;
                            doc.ILorderNumber = response.m_getBatchItemResponse.contentList.document[items].OrderNumber;
                            // When IndexNumber is non-empty it is applied and also kept as
                            // OriginalIndex. Otherwise the index is set to an empty string and
                            // OriginalIndex is left untouched.
                            if (!string.IsNullOrEmpty(response.m_getBatchItemResponse.contentList.document[items].IndexNumber))
                            {
                                doc.Indexer.SetIndex(response.m_getBatchItemResponse.contentList.document[items].IndexNumber);
                                doc.Indexer.OriginalIndex = response.m_getBatchItemResponse.contentList.document[items].IndexNumber;
                            }
                            else
                            {
                                doc.Indexer.Index = string.Empty;
                            }
                            // The Milliseconds field holds Java epoch milliseconds as text and is
                            // converted only when it is present. LastModifiedOn is read again
                            // further down, also only when it is present.
                            if (response.m_getBatchItemResponse.contentList.document[items].LastModifiedOn != null && !string.IsNullOrEmpty(response.m_getBatchItemResponse.contentList.document[items].LastModifiedOn.Milliseconds))
                            {
                                doc.LastModifiedDate = ConvertJavaMiliSecondToDateTime(response.m_getBatchItemResponse.contentList.document[items].LastModifiedOn.Milliseconds);
                            }
                            doc.setMimeType(response.m_getBatchItemResponse.contentList.document[items].MimeType);
                            // The display type is derived from doc.MimeType, so setMimeType on the
                            // line above must run first.
                            doc.setDisplayType(MimeTypeToDisplayType.GetDocumentFileExtension(doc.MimeType));
                            doc.Note = response.m_getBatchItemResponse.contentList.document[items].Note;
                            doc.PDFProtection = response.m_getBatchItemResponse.contentList.document[items].PdfProtection;
                            // long.Parse throws on a null or non-numeric FileSize. The catch below
                            // then ends the loop, and later documents are not mapped.
                            doc.setSize(long.Parse(response.m_getBatchItemResponse.contentList.document[items].FileSize));
                            doc.VersionNumber = response.m_getBatchItemResponse.contentList.document[items].VersionNumber;
                            doc.Version = response.m_getBatchItemResponse.contentList.document[items].Version;
                            // Only the exact string "T" gives true; "t", "F", an empty string or
                            // null all give false.
                            doc.NoteRequired = response.m_getBatchItemResponse.contentList.document[items].NoteRequired == "T" ? true : false;
                            doc.CreatedOn = response.m_getBatchItemResponse.contentList.document[items].CreatedOn.GetDateTime();
                            // The localized format receives first name as {0} and second name as
                            // {1}. For example, a format of "{1}, {0}" with Ann and Lee gives
                            // "Lee, Ann". If the resource is empty, the names are joined as "Ann
                            // Lee".
                            string fullNameFormatted = ILResources.GetString("FirstName_LastName_Format");
                            if (response.m_getBatchItemResponse.contentList.document[items].LastModifiedOn != null)
                            {
                                doc.LastModifiedOn = response.m_getBatchItemResponse.contentList.document[items].LastModifiedOn.GetDateTime();
                            }
                            if (!string.IsNullOrEmpty(fullNameFormatted))
                            {
                                doc.LastModifiedBy = string.Format(fullNameFormatted, response.m_getBatchItemResponse.contentList.document[items].LastModifiedBy.FirstName, response.m_getBatchItemResponse.contentList.document[items].LastModifiedBy.Secondname);
                                doc.CreatedBy = string.Format(fullNameFormatted, response.m_getBatchItemResponse.contentList.document[items].CreatedBy.Firstname, response.m_getBatchItemResponse.contentList.document[items].CreatedBy.Secondname);
                            }
                            else
                            {
                                doc.LastModifiedBy = response.m_getBatchItemResponse.contentList.document[items].LastModifiedBy.FirstName +
                                    " " + response.m_getBatchItemResponse.contentList.document[items].LastModifiedBy.Secondname;
                                doc.CreatedBy = response.m_getBatchItemResponse.contentList.document[items].CreatedBy.Firstname +
                                    " " + response.m_getBatchItemResponse.contentList.document[items].CreatedBy.Secondname;
                            }
                            if (response.m_getBatchItemResponse.contentList.document[items].EffectiveDate != null)
                            {
                                doc.setEffectiveDate(response.m_getBatchItemResponse.contentList.document[items].EffectiveDate.GetDateTime());
                            }
                            doc.PageCount = response.m_getBatchItemResponse.contentList.document[items].PageCount;
                            doc.ILorderNumber = response.m_getBatchItemResponse.contentList.document[items].OrderNumber;
                            if (!string.IsNullOrEmpty(response.m_getBatchItemResponse.contentList.document[items].FullPath))
                            {
                                // The workspace path is set only when the server sends a non-empty
                                // FullPath.
                                doc.SetDocumentWorkspacePath(response.m_getBatchItemResponse.contentList.document[items].FullPath);
                            }
                            // Each call adds new MnADocument objects to workspace.BatchItems, so
                            // calling twice for the same batch adds the items again.
                            workspace.BatchItems.Add(doc);
                            ltList.Add(doc);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return ltList.ToArray();
        }

        /// <summary>
        /// Splits alerts into consecutive chunks whose size comes from the
        /// FileSplitSendAlertBatchLimit setting. If both the DW value and the configuration value
        /// parse, the smaller is used. If only one parses, that one is used. Any result of zero or
        /// less becomes 100. Examples: DW 200 and config 50 give 50; DW 50 and config 200 give 50;
        /// DW 200 and config 0 give 0, which then becomes 100; neither parsing gives 100.
        /// </summary>
        public List<List<documentAlerts>> GenerateSendAlertBatch(List<documentAlerts> documentAlerts)
        {
            int defaultSendAlertBatchLimit = 0;
            int configurationSendAlertBatchLimit = 0;
            bool isDefaultLimitParsed = int.TryParse(BusinessConfiguration.GetDWConfigValue("FileSplitSendAlertBatchLimit"), out defaultSendAlertBatchLimit);
            bool isConfigurationLimitParsed = int.TryParse(BusinessConfiguration.GetConfigurationValue("FileSplitSendAlertBatchLimit"), out configurationSendAlertBatchLimit);
            if (isDefaultLimitParsed)
            {
                if (isConfigurationLimitParsed && configurationSendAlertBatchLimit < defaultSendAlertBatchLimit)
                {
                    defaultSendAlertBatchLimit = configurationSendAlertBatchLimit;
                }
            }
            else if (isConfigurationLimitParsed)
            {
                defaultSendAlertBatchLimit = configurationSendAlertBatchLimit;
            }
            // If the default value is 0 or negative set back to 100
            if (defaultSendAlertBatchLimit <= 0)
            {
                defaultSendAlertBatchLimit = 100;
            }

            // Integer division of the position by the limit numbers the chunks in input order.
            // With a limit of 100 and 250 alerts, positions 0–99 form chunk 0, 100–199 form chunk
            // 1 and 200–249 form chunk 2, giving sizes 100, 100 and 50. An empty list yields no
            // chunks.
            return documentAlerts.Select((x, i) => new { Index = i, Value = x })
                .GroupBy(x => x.Index / defaultSendAlertBatchLimit)
                .Select(x => x.Select(v => v.Value).ToList()).ToList();
        }

        /// <summary>
        /// Applies the same limit rules and the same setting key as GenerateSendAlertBatch, so
        /// document id lists are split at the same size as alert lists. For example, 101 ids with
        /// the fallback limit of 100 give chunks of 100 and 1.
        /// </summary>
        public List<List<string>> GenerateDocumentAlertStatusBatch(List<string> documentIds)
        {
            int defaultSendAlertBatchLimit = 0;
            int configurationSendAlertBatchLimit = 0;
            bool isDefaultLimitParsed = int.TryParse(BusinessConfiguration.GetDWConfigValue("FileSplitSendAlertBatchLimit"), out defaultSendAlertBatchLimit);
            bool isConfigurationLimitParsed = int.TryParse(BusinessConfiguration.GetConfigurationValue("FileSplitSendAlertBatchLimit"), out configurationSendAlertBatchLimit);
            if (isDefaultLimitParsed)
            {
                if (isConfigurationLimitParsed && configurationSendAlertBatchLimit < defaultSendAlertBatchLimit)
                {
                    defaultSendAlertBatchLimit = configurationSendAlertBatchLimit;
                }
            }
            else if (isConfigurationLimitParsed)
            {
                defaultSendAlertBatchLimit = configurationSendAlertBatchLimit;
            }
            // If the default value is 0 or negative set back to 100
            if (defaultSendAlertBatchLimit <= 0)
            {
                defaultSendAlertBatchLimit = 100;
            }
            return documentIds.Select((x, i) => new { Index = i, Value = x })
                .GroupBy(x => x.Index / defaultSendAlertBatchLimit)
                .Select(x => x.Select(v => v.Value).ToList()).ToList();
        }

        /// <summary>
        /// Turns each ILAlert that has at least one document into a documentAlerts entry with a
        /// single recipient, and skips alerts with an empty DocumentList. It then sends the entries
        /// in chunks, one request per chunk. Every entry in a chunk receives its own ServerReport,
        /// and each report carries that chunk's shared status. A null or empty ilAlerts gives an
        /// empty list.
        /// </summary>
        public List<ServerReport> SendAlert(List<ILAlert> ilAlerts)
        {
            List<ServerReport> serverReport = new List<ServerReport>();
            if (ilAlerts != null && ilAlerts.Count > 0)
            {
                List<documentAlerts> documentAlertList = new List<documentAlerts>();
                // One request object is reused for all chunks; only its documentAlerts array is
                // replaced before each send.
                global::Lanvivio.Communicator.ARC.Response.SerializedRequestObject.documentAlertsRequest documentAlertsRequest = new global::Lanvivio.Communicator.ARC.Response.SerializedRequestObject.documentAlertsRequest();
                SendAlertResponce sendAlertResponce = null;
                // requestPro is shared with the other methods; this method overwrites its
                // WorkspaceId and Xml.
                if (requestPro == null)
                {
                    requestPro = new RequestProperty();
                }
                foreach (var ilAlert in ilAlerts)
                {
                    documentAlerts documentAlert = new documentAlerts();
                    // The array has one slot per document and is filled with the DocumentList keys
                    // in enumeration order.
                    documentAlert.DocumentIds = new string[ilAlert.DocumentList.Count];
                    if (ilAlert.DocumentList.Count > 0)
                    {
                        int count = 0;
                        foreach (var item in ilAlert.DocumentList)
                        {
                            documentAlert.DocumentIds[count] = item.Key;
                            count++;
                        }
                        alertRecipient[] alertRecipient = null;
                        alertRecipient = new alertRecipient[1];
                        alertRecipient[0] = new alertRecipient();
                        alertRecipient[0].Id = ilAlert.GroupId;
                        alertRecipient[0].GroupName = ilAlert.GroupName;
                        alertRecipient[0].Type = ilAlert.RecipientType;
                        alertRecipient[0].ForceImmediate = ilAlert.OverridePreferenceImmediateAlert == true ? "T" : "F";

                        documentAlert.DocumentAlertEventType = ilAlert.EventType;
                        // Chooses the alert type. It is bulk by default and new when exactly one
                        // document is attached. An event type of "update" or
                        // UPDATE_ALERT_EVENT_TYPE sets it to updated whatever the document count,
                        // so three documents with event "update" give UPDATED_DOCUMENT_ALERT.
                        string documentAlertType = BULK_DOCUMENT_ALERT;
                        if (ilAlert.DocumentList.Count == 1)
                        {
                            documentAlertType = NEW_DOCUMENT_ALERT;
                        }
                        if (documentAlert.DocumentAlertEventType == "update" || documentAlert.DocumentAlertEventType == UPDATE_ALERT_EVENT_TYPE)
                        {
                            documentAlertType = UPDATED_DOCUMENT_ALERT;
                        }
                        // The workspace is looked up on the current user by the alert's
                        // WorkspaceURI. With custom alerts enabled, the flags follow whether the
                        // caller kept the default subject and message. With them disabled, subject
                        // and note are always sent as modified and the note as non-default.
                        if (((AbstractWorkspace)Context.currentContext.User.GetWorkspaceById(ilAlert.WorkspaceURI)).WorkspaceSettings.IsCustomAlertEnable)
                        {
                            // IsNoteModified and IsDefaultNote are always opposite "T"/"F" values
                            // derived from IsDefaultMessage.
                            documentAlert.IsNoteModified = ilAlert.IsDefaultMessage == true ? "F" : "T";
                            documentAlert.IsSubjectModified = ilAlert.IsDefaultSubject == true ? "F" : "T";
                            documentAlert.IsDefaultNote = ilAlert.IsDefaultMessage == true ? "T" : "F";
                        }
                        else
                        {
                            documentAlert.IsNoteModified = "T";
                            documentAlert.IsSubjectModified = "T";
                            documentAlert.IsDefaultNote = "F";
                        }
                        documentAlert.AlertType = documentAlertType;
                        if (ilAlert.DocumentList.Count == 1)
                        {
                            documentAlert.AlertType = documentAlertType;
                            // A single-document alert keeps the caller's subject. A multi-document
                            // alert uses the localized subject with [WS_NAME] replaced by the
                            // workspace name. Both subjects are truncated, and in both cases the
                            // body is sent as the note.
                            documentAlert.Subject = CommonUtilities.TruncateAlertSubject(ilAlert.Subject);
                            documentAlert.Note = ilAlert.Body;
                        }
                        else
                        {
                            documentAlert.Subject = CommonUtilities.TruncateAlertSubject(ILResources.GetString("Alert_ARC_Subject_Create_Docs").Replace("[WS_NAME]", ilAlert.WorkspaceName));
                            documentAlert.Note = ilAlert.Body;
                        }
                        documentAlert.AlertRecipient = alertRecipient;
                        documentAlertList.Add(documentAlert);
                    }
                }
                // The workspace id comes from the first alert only and is used for every chunk.
                // long.Parse throws here on a non-numeric URI. If every alert was skipped, this
                // line still runs, but no request is sent.
                requestPro.WorkspaceId = long.Parse(ilAlerts[0].WorkspaceURI);
                var documentalertBatches = GenerateSendAlertBatch(documentAlertList);
                foreach (var batch in documentalertBatches)
                {
                    documentAlertsRequest.documentAlerts = batch.ToArray();
                    // The XML for the current chunk is carried to the server through
                    // requestPro.Xml.
                    string request = SerializeToXml(documentAlertsRequest, typeof(global::Lanvivio.Communicator.ARC.Response.SerializedRequestObject.documentAlertsRequest));
                    requestPro.Xml = request;
                    SendAlertRequest sendAlertRequest = new SendAlertRequest();
                    sendAlertRequest.SendFailureResponse = true;
                    sendAlertRequest.SendDocumentAlertRequest(requestPro);
                    // The "as" cast yields null when the reply is missing or of another type. In
                    // that case the reports for this chunk stay at their default values.
                    sendAlertResponce = m_communicator.Invoke(sendAlertRequest) as SendAlertResponce;

                    // All entries in the chunk get copies of the same status. A populated Status
                    // takes priority over failureResponse.
                    foreach (var report in batch)
                    {
                        ServerReport _report = new ServerReport();
                        if (sendAlertResponce != null)
                        {
                            if (sendAlertResponce != null && sendAlertResponce.m_SendAlertResponce != null && sendAlertResponce.m_SendAlertResponce.Status != null)
                            {
                                _report.ErrorCode = sendAlertResponce.m_SendAlertResponce.Status.m_errorId;
                                _report.Code = sendAlertResponce.m_SendAlertResponce.Status.code;
                                _report.Message = sendAlertResponce.m_SendAlertResponce.Status.message;
                                _report.SubCode = sendAlertResponce.m_SendAlertResponce.Status.m_subcode;
                                // The code and subcode pair is converted into a WSB error code for
                                // the content manager destination.
                                _report.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(sendAlertResponce.m_SendAlertResponce.Status.code, sendAlertResponce.m_SendAlertResponce.Status.m_subcode, ErrorCodeDestination.CONTENT_MANAGER);
                            }
                            else if (sendAlertResponce != null && sendAlertResponce.failureResponse != null)
                            {
                                _report.Code = sendAlertResponce.failureResponse.m_status.code;
                                _report.Message = sendAlertResponce.failureResponse.m_status.message;
                                _report.ErrorCode = sendAlertResponce.failureResponse.m_status.errorId;
                                _report.SubCode = sendAlertResponce.failureResponse.m_status.subcode;
                                _report.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(sendAlertResponce.failureResponse.m_status.code, sendAlertResponce.failureResponse.m_status.subcode, ErrorCodeDestination.CONTENT_MANAGER);
                            }
                        }
                        serverReport.Add(_report);
                    }
                }
            }
            // Reports follow the order of the converted entries. Because alerts without documents
            // are skipped, the report at a position may not belong to the ilAlerts item at the
            // same position.
            return serverReport;
        }
        /// <summary>
        /// Asks the server for the groups of absWorkspace that contain absWorkspaceUser. It maps
        /// every group except the ALL_PARTICIPANTS type into an ArcWorkspaceUserGroup and registers
        /// it. It returns null instead of an empty array when no group is mapped or the request
        /// fails.
        /// </summary>
        public WorkspaceUserGroup[] GetWorkspaceGroupsContainingUser(AbstractWorkspace absWorkspace, AbstractWorkspaceUser absWorkspaceUser)
        {
            CommonUtilities.ValidateParameter("GetWorkspaceGroupsContainingUser", absWorkspace);
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            // Both ids must be numeric strings; otherwise long.Parse throws before any request is
            // sent.
            requestPro.WorkspaceId = long.Parse(absWorkspace.getWorkSpaceID());
            requestPro.WorkspaceUserId = long.Parse(absWorkspaceUser.UserID);         

            GetWorkspaceGroupRequest getWorkSpaceRequest = new GetWorkspaceGroupRequest();
            getWorkSpaceRequest.getWorkspaceGroup(requestPro);
            WorkspaceGroupResponse response = m_communicator.Invoke(getWorkSpaceRequest) as WorkspaceGroupResponse;
            List<WorkspaceUserGroup> ltGroup = new List<WorkspaceUserGroup>();
            string strErrorCode = string.Empty;
            string strSubErrorCode = string.Empty;
            // The permission pool is cleared before the reply is examined, so it is emptied even
            // when the request fails.
            GroupPermissionGenerator.Instance.ClearPermissionPool();
            if (response != null && response.getWorkspaceGroupResponse != null && response.getWorkspaceGroupResponse.WorkspaceGroup != null)
            {
                if (response.getWorkspaceGroupResponse.WorkspaceGroup.Length != 0)
                {
                    int icount = response.getWorkspaceGroupResponse.WorkspaceGroup.Length;
                    for (int i = 0; i < icount; i++)
                    {
                        // Group types are compared after trimming and upper-casing, so "
                        // all_participants " is excluded as well. Groups with a null or empty type
                        // are kept.
                        if (string.IsNullOrEmpty(response.getWorkspaceGroupResponse.WorkspaceGroup[i].GroupType) || !(response.getWorkspaceGroupResponse.WorkspaceGroup[i].GroupType.Trim().ToUpper() == "ALL_PARTICIPANTS"))
                        {
                            ArcWorkspaceUserGroup UserGroup = new ArcWorkspaceUserGroup(absWorkspace);
                            UserGroup.CreateStatus = Lanvivio.Common.Response.Success;
                            UserGroup.Name = response.getWorkspaceGroupResponse.WorkspaceGroup[i].GroupName;
                            UserGroup.CurrentID = response.getWorkspaceGroupResponse.WorkspaceGroup[i].Id.ToString();
                            UserGroup.Version = response.getWorkspaceGroupResponse.WorkspaceGroup[i].Version;
                            UserGroup.GroupType = response.getWorkspaceGroupResponse.WorkspaceGroup[i].GroupType;
                            UserGroup.FtsEnabled = response.getWorkspaceGroupResponse.WorkspaceGroup[i].FtsEnabled;
                            UserGroup.GroupDetails.GroupName = response.getWorkspaceGroupResponse.WorkspaceGroup[i].GroupName;
                            // UserGroup.GroupType keeps the raw server string, while
                            // GroupDetails.GroupType holds the value converted by
                            // GetUserGroupType.
                            UserGroup.GroupDetails.GroupType = GetUserGroupType(response.getWorkspaceGroupResponse.WorkspaceGroup[i].GroupType);
                            UserGroup.GroupDetails.GroupNote = response.getWorkspaceGroupResponse.WorkspaceGroup[i].Note;
                            UserGroup.GroupDetails.DefaultFolderPath = response.getWorkspaceGroupResponse.WorkspaceGroup[i].DefaultFolderPath;
                            // An empty default folder path means no default folder; any non-empty
                            // path selects CreateWithinFolder.
                            if (string.IsNullOrEmpty(UserGroup.GroupDetails.DefaultFolderPath))
                            {
                                UserGroup.GroupDetails.DefaultFolderType = GroupDefaultFolderType.None;
                            }
                            else
                            {
                                UserGroup.GroupDetails.DefaultFolderType = GroupDefaultFolderType.CreateWithinFolder;
                            }
                            // Each group is brought online and registered under the workspace id
                            // before it is added to the result.
                            UserGroup.online();
                            UserGroup.register(absWorkspace.Id.WorkspaceId);
                            ltGroup.Add(UserGroup);
                        }
                    }
                }
            }
            else
            {
                // On a failure reply, an exception is built from the server message and converted
                // error code and handed to ILCException.HandleException instead of being thrown
                // here. A null response reaches the end with no error reported.
                if (response != null && response.failureResponse != null)
                {
                    WSBCommunicationException wsbEx = new WSBCommunicationException(response.failureResponse.m_status.message);
                    strErrorCode = response.failureResponse.m_status.code;
                    strSubErrorCode = response.failureResponse.m_status.subcode;
                    wsbEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(strErrorCode, strSubErrorCode, ErrorCodeDestination.CONTENT_MANAGER);
                    ILCException.HandleException(wsbEx);
                }
            }
            // An empty result is returned as null, so callers must test for null rather than for
            // length zero.
            if (ltGroup != null && ltGroup.Count > 0)
            {
                return ltGroup.ToArray();
            }
            else
            {
                return null;
            }
        }
    }
}
