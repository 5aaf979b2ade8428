/*
 * Wraps ARC service calls for temporary and full session tokens, the session timeout, batch
 * contents and document alerts. Each public method builds a request object, passes it to
 * m_communicator.Invoke and casts the reply with as, so a reply of another type becomes null and
 * is handled like an empty answer. The session methods log application errors, let session expiry
 * and communication failures leave the method (GetSessionToken lets only communication failures
 * leave), and otherwise return a default. SendAlert turns alerts into documentAlerts entries,
 * splits them with GenerateSendAlertBatch and reuses the requestPro field for every batch request.
 * GetSessionToken also stores the timeout in the current user context and in
 * SessionInactivityHelper.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Communicator.ARC.Response.SerializedRequestObject;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// ARC Communicator Class to be used to communicate with ARC
    /// </summary>
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// GetTempSessionToken
        /// </summary>
        /// <returns></returns>
        public string GetTempSessionToken()
        {
            // Empty string is the failure result. It is returned when the reply is missing any
            // level down to SessionToken, or when an exception is swallowed, so callers must treat
            // an empty value as no token.
            string retVal = string.Empty;
            try
            {
                GetTempSessionTokenRequest request = new GetTempSessionTokenRequest();
                RequestProperty requestProperties = new RequestProperty();
                // The RequestProperty is new for each call and is passed to
                // getTempSessionTokenRequest with no fields set.
                request.getTempSessionTokenRequest(requestProperties);

                GetTempSessionTokenResponse response = m_communicator.Invoke(request) as GetTempSessionTokenResponse;
                
                // Each level is checked in turn because the as cast yields null for an unexpected
                // reply and any nested part may be absent. An empty SessionToken counts the same
                // as a missing one.
                if (response != null && response.m_TempSessionTokenGetResponse != null && response.m_TempSessionTokenGetResponse.TempSessionToken != null
                    && (!string.IsNullOrEmpty(response.m_TempSessionTokenGetResponse.TempSessionToken.SessionToken)))
                {
                    retVal = response.m_TempSessionTokenGetResponse.TempSessionToken.SessionToken;
                }
            }
            catch (ILCBaseApplicationException applicationException)
            {
                // Every application exception is logged first. Only session expiry and
                // communication failures leave the method; other application errors fall through
                // to return the empty token.
                ILCException.HandleException(applicationException, LogMessageType.EXCEPTION);

                if (applicationException is SessionExpiredException || applicationException is WebServiceCommunicationException)
                {
                    // Rethrowing these two lets callers react to an expired session or a lost
                    // connection instead of receiving an empty token.
                    throw applicationException;
                }
                
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetTempSessionToken() at :" + System.DateTime.Now, LogMessageType.INFO, LogMessagePriority.HighestPriority);
            }
            catch (ThreadAbortException ex)
            {
                // This catch must come before the general Exception catch, because a more specific
                // catch cannot follow one for its base type. On .NET Framework the runtime raises
                // ThreadAbortException again at the end of this block unless the abort is reset.
                ILCException.HandleException(ex);

                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetTempSessionToken() at :" + System.DateTime.Now, LogMessageType.INFO, LogMessagePriority.HighestPriority);
            }
            catch (Exception generalException)
            {
                // Any other failure is logged and swallowed, and the empty retVal is returned.
                ILCException.HandleException(generalException, LogMessageType.EXCEPTION);

                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetTempSessionToken() " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.HighestPriority);
            }

            return (retVal);
        }

        /// <summary>
        /// Gets the session timeout for currently logged in user
        /// </summary>
        /// <returns></returns>
        public int GetSessionTimeout()
        {
            // 60 is the fallback. It is returned when the reply has no timeout, when the parsed
            // value is not positive, or when an exception other than the two rethrown types is
            // swallowed.
            int retVal = 60;
            try
            {
                GetUserIdRequest request = new GetUserIdRequest();
                RequestProperty requestProperties = new RequestProperty();
                request.getUserIdRequest(requestProperties);

                // This is the same GetUserIdRequest that GetSessionToken uses, but without a temp
                // token or proxy. Only SessionTimeout is read from the reply.
                GetUserIdResponse response = m_communicator.Invoke(request) as GetUserIdResponse;
                if (response != null && response.m_UserIdResponce != null && response.m_UserIdResponce.AuthenticatedUserId != null && !string.IsNullOrEmpty(response.m_UserIdResponce.AuthenticatedUserId.SessionTimeout))
                {
                    // When parsing fails, int.TryParse writes 0 into retVal, so the check below is
                    // what restores the default. For example, "abc" becomes 0 and then 60, "0" or
                    // "-5" become 60, and "30" stays 30.
                    int.TryParse(response.m_UserIdResponce.AuthenticatedUserId.SessionTimeout, out retVal);
                    if (retVal <= 0)
                    {
                        retVal = 60;
                    }
                }
                else if (response != null && response.failureResponse != null && response.failureResponse.m_status != null
                    && !string.IsNullOrEmpty(response.failureResponse.m_status.message))
                {
                    WSBCommunicationException exception = new WSBCommunicationException(response.failureResponse.m_status.message);
                    string code = response.failureResponse.m_status.code;
                    string subCode = response.failureResponse.m_status.subcode;
                    // The service code and subcode are mapped to the application error code for
                    // the DB destination before the exception is logged.
                    exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.DB);
                    ILCException.HandleException(exception);

                    // The throw is inside the try, so the catch blocks below receive it first and
                    // decide whether it leaves the method.
                    throw exception;
                }
            }
            catch (ILCBaseApplicationException applicationException)
            {
                // An exception from Invoke or from the failure branch arrives before retVal is
                // changed, so swallowed application errors return 60.
                ILCException.HandleException(applicationException, LogMessageType.EXCEPTION);

                if (applicationException is SessionExpiredException || applicationException is WebServiceCommunicationException)
                {
                    throw applicationException;
                }

                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetSessionTimeout() at :" + System.DateTime.Now, LogMessageType.INFO, LogMessagePriority.HighestPriority);
            }
            catch (ThreadAbortException ex)
            {
                ILCException.HandleException(ex);

                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetSessionTimeout() at :" + System.DateTime.Now, LogMessageType.INFO, LogMessagePriority.HighestPriority);
            }
            catch (Exception generalException)
            {
                ILCException.HandleException(generalException, LogMessageType.EXCEPTION);

                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetSessionTimeout() " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.HighestPriority);
            }

            return (retVal);
        }

        /// <summary>
        /// GetSessionToken
        /// </summary>
        /// <param name="tempSessionToken"></param>
        /// <returns></returns>
        public Sessions GetSessionToken(string tempSessionToken)
        {
            ILCLogging.HandleLogging("Entering Method - ARCCommunicator.GetSessionToken(string tempSessionToken) at :" + System.DateTime.Now, LogMessageType.INFO, LogMessagePriority.HighestPriority);
            // retVal starts as a new Sessions object, so after a swallowed failure the caller gets
            // the Sessions defaults rather than null.
            Sessions retVal = new Sessions();

            try
            {
                GetUserIdRequest request = new GetUserIdRequest();

                // DoProxyCheck builds the proxy from four configured values (the PAC file URL, the
                // proxy IP and two authentication settings) plus two empty strings. Only this
                // request has a proxy set in this class's code.
                System.Net.WebProxy proxy = new ProxyTestUtility.ProxyInfo().DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL),
                   BusinessConfiguration.GetProxySettingConfigValue(PROXYIP),
                   BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE),
                   BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE), string.Empty, string.Empty);

                WProxy wProxy = new WProxy();

                wProxy.CurrentProxy = proxy;
                request.Proxy = wProxy.CurrentProxy;

                request.TempSessionToken = tempSessionToken;
                RequestProperty requestProperties = new RequestProperty();
                request.getUserIdRequest(requestProperties);

                GetUserIdResponse response = m_communicator.Invoke(request) as GetUserIdResponse;

                // Only AuthenticatedUserId needs to be present. GlobalSessionId is copied as is,
                // even when null. CsfToken is copied only when non-empty, so an empty value does
                // not overwrite the Sessions default.
                if (response != null && response.m_UserIdResponce != null && response.m_UserIdResponce.AuthenticatedUserId != null)
                {
                    retVal.globalSessionID = response.m_UserIdResponce.AuthenticatedUserId.GlobalSessionId;

                    if (!string.IsNullOrEmpty(response.m_UserIdResponce.AuthenticatedUserId.CsfToken))
                    {
                        retVal.csfToken = response.m_UserIdResponce.AuthenticatedUserId.CsfToken;
                    }

                    // The timeout is applied only when the current user has none yet, so the first
                    // successful call sets it and later calls leave it alone. An empty
                    // SessionTimeout in the reply leaves the user without one.
                    if (!Context.currentContext.User.SessionTimeout.HasValue 
                        && !string.IsNullOrEmpty(response.m_UserIdResponce.AuthenticatedUserId.SessionTimeout))
                    {
                        int tmpSessionTimeout = 0;
                        // The parsing rule matches GetSessionTimeout: a failed parse or a
                        // non-positive value becomes 60, so a positive number is always stored
                        // here.
                        int.TryParse(response.m_UserIdResponce.AuthenticatedUserId.SessionTimeout, out tmpSessionTimeout);
                        if (tmpSessionTimeout <= 0)
                        {
                            tmpSessionTimeout = 60;
                        }

                        Context.currentContext.User.SessionTimeout = tmpSessionTimeout;
                        if (tmpSessionTimeout > 0)
                        {
                            // SessionInactivityHelper receives the same value as the user context,
                            // which keeps the two timeouts in step.
                            SessionInactivityHelper.SessionTimeout = tmpSessionTimeout;
                        }
                    }
                }
            }
            catch (ILCBaseApplicationException applicationException)
            {
                ILCException.HandleException(applicationException, LogMessageType.EXCEPTION);

                // Here only a communication failure leaves the method; session expiry is handled
                // below instead of being rethrown.
                if (applicationException is WebServiceCommunicationException)
                {
                    throw applicationException;
                }
                if (applicationException is SessionExpiredException)
                {
                    // On session expiry the caller gets a Sessions object with the global session
                    // ID, connectsid and iamToken blanked instead of an exception. csfToken is not
                    // cleared here.
                    retVal.globalSessionID = "";
                    retVal.connectsid = "";
                    retVal.iamToken = "";
                }
                else
                {
                    // Other application errors are logged and swallowed, and retVal is returned as
                    // filled so far.
                    ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetSessionToken(string tempSessionToken) at :" + System.DateTime.Now, LogMessageType.INFO, LogMessagePriority.HighestPriority);
                }
            }
            catch (ThreadAbortException ex)
            {
                ILCException.HandleException(ex);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetSessionToken(string tempSessionToken)  at :" + System.DateTime.Now, LogMessageType.INFO, LogMessagePriority.HighestPriority);
            }
            catch (Exception generalException)
            {
                ILCException.HandleException(generalException, LogMessageType.EXCEPTION);

                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetSessionToken(string tempSessionToken)  " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.HighestPriority);
            }

            // This exit log runs on every path that does not rethrow, including the paths that
            // swallow an exception.
            ILCLogging.HandleLogging("Exiting Method - ARCCommunicator.GetSessionToken(string tempSessionToken) at :" + System.DateTime.Now, LogMessageType.INFO, LogMessagePriority.HighestPriority);
            return (retVal);
        }
        /// <summary>
        /// Gets the Dummy Workspace object
        /// </summary>
        /// <returns></returns>
        public AbstractWorkspace GetDummyArcWorkspace()
        {
            // factory.createWorkspace supplies the instance, and FreezeIndex(true) is called
            // before any property is set. The result has ARC enabled, a fixed name, an empty URI
            // and host, and the current local time as its last update.
            var dummyArcWorkspace = factory.createWorkspace();
            dummyArcWorkspace.FreezeIndex(true);
            dummyArcWorkspace.ArcEnabled = true;
            dummyArcWorkspace.ILname = "Dummy Arc WS";
            dummyArcWorkspace.ILuri = "";
            dummyArcWorkspace.ILhost = "";
            dummyArcWorkspace.ILLastUpdatedDate = DateTime.Now;

            return dummyArcWorkspace;
        }

        /// <summary>
        /// Get the all the document id for the batch id
        /// </summary>
        /// <param name="batchId"></param>
        /// <param name="workspaceId"></param>
        /// <returns></returns>
        public List<string> GetBatchDetails(string batchId, string workspaceId)
        {
            if (ilcPackageDetails != null)
            {
                // When ilcPackageDetails is already set, that list is returned without any
                // request, whatever batchId and workspaceId are passed.
                return ilcPackageDetails;
            }

            List<string> retVal = new List<string>();
            GetBatchDetailsRequest request = new GetBatchDetailsRequest();
            request.WorkspaceId = workspaceId;
            request.BatchId = batchId;
            request.getBatchDetailsRequest();
            // This method has no try/catch, so any exception from Invoke reaches the caller. A
            // reply of another type gives an empty list.
            GetDocumentResponse response = m_communicator.Invoke(request) as GetDocumentResponse;

            // The status must be present, but its value is not checked. Only each document's Id is
            // kept, in reply order, and a null or empty document array gives an empty list.
            if (response != null && response.m_getBatchItemResponse != null && response.m_getBatchItemResponse.m_status != null
                && response.m_getBatchItemResponse.contentList != null)
            {
                if (response.m_getBatchItemResponse.contentList.document != null)
                {
                    // The bound Length - 1 covers every index. For an empty array it is -1, so the
                    // loop does not run.
                    for (int i = 0; i <= response.m_getBatchItemResponse.contentList.document.Length - 1; i++)
                    {
                        retVal.Add(response.m_getBatchItemResponse.contentList.document[i].Id);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Linear search that returns the first workspace whose getWorkSpaceID equals the trimmed
        /// workspaceId. It returns null for a null or empty list, a null or empty id, or no match.
        /// For example, " 42 " finds a workspace with ID "42" but not one with ID " 42".
        /// </summary>
        AbstractWorkspace GetWorkspaceFromList(AbstractWorkspace[] workspaceList, string workspaceId)
        {
            AbstractWorkspace workspace = null;
            if (workspaceList != null && workspaceList.Length > 0 && !string.IsNullOrEmpty(workspaceId))
            {
                foreach (AbstractWorkspace tmpWorkspace in workspaceList)
                {
                    if (tmpWorkspace.getWorkSpaceID() == workspaceId.Trim())
                    {
                        workspace = tmpWorkspace;
                        break;
                    }
                }
            }

            return workspace;
        }

        /// <summary>
        /// Gets the document list details for cross workspace batch
        /// </summary>
        /// <param name="batchId"></param>
        /// <param name="workspaceList"></param>
        /// <returns></returns>
        public IDocument[] GetCrossWorkspaceBatchDetails(string batchId, AbstractWorkspace[] workspaceList)
        {
            // Documents are collected in reply order. A document whose WorkspaceId matches nothing
            // in workspaceList is skipped without error.
            List<IDocument> retVal = new List<IDocument>();

            try
            {
                GetCrossWSBatchDetails request = new GetCrossWSBatchDetails();
                // One request covers the whole batch and takes only the batch ID. Workspaces are
                // resolved per document from the reply.
                request.PrepareBatchRequest(batchId);
                GetDocumentResponse response = m_communicator.Invoke(request) as GetDocumentResponse;

                if (response != null && response.m_getBatchItemResponse != null && response.m_getBatchItemResponse.m_status != null
                    && response.m_getBatchItemResponse.contentList != null)
                {
                    if (response.m_getBatchItemResponse.contentList.document != null)
                    {
                        for (int i = 0; i <= response.m_getBatchItemResponse.contentList.document.Length - 1; i++)
                        {
                            string workspaceId = response.m_getBatchItemResponse.contentList.document[i].WorkspaceId;

                            // A null or empty WorkspaceId in the reply makes GetWorkspaceFromList
                            // return null, so that document is skipped.
                            AbstractWorkspace workspace = GetWorkspaceFromList(workspaceList, workspaceId);

                            if (workspace != null)
                            {
                                // The document is bound to its matched workspace when it is
                                // constructed.
                                MnADocument document = new MnADocument(workspace);
                                document.ILtitle = response.m_getBatchItemResponse.contentList.document[i].Name;
                                document.OriginalName = response.m_getBatchItemResponse.contentList.document[i].Name;
                                document.CurrentID = response.m_getBatchItemResponse.contentList.document[i].Id;
                                document.ParentID = response.m_getBatchItemResponse.contentList.document[i].ParentId;
                                document.ILorderNumber = response.m_getBatchItemResponse.contentList.document[i].OrderNumber;

                                if (!string.IsNullOrEmpty(response.m_getBatchItemResponse.contentList.document[i].IndexNumber))
                                {
                                    // The current and original index are both set from the same
                                    // reply value.
                                    document.Indexer.SetIndex(response.m_getBatchItemResponse.contentList.document[i].IndexNumber);
                                    document.Indexer.OriginalIndex = response.m_getBatchItemResponse.contentList.document[i].IndexNumber;
                                }
                                else
                                {
                                    // Set Index property to empty value, if index value in null in result, 
                                    // so that old value should not be passed in result as it was overriding actual value of null and passing old index.
                                    document.Indexer.Index = string.Empty;
                                }

                                // LastModifiedOn is checked for null here, and again when
                                // LastModifiedOn is assigned further down.
                                if (response.m_getBatchItemResponse.contentList.document[i].LastModifiedOn != null && !string.IsNullOrEmpty(response.m_getBatchItemResponse.contentList.document[i].LastModifiedOn.Milliseconds))
                                {
                                    // The Milliseconds string is converted only when non-empty;
                                    // otherwise LastModifiedDate is left unset.
                                    document.LastModifiedDate = ConvertJavaMiliSecondToDateTime(response.m_getBatchItemResponse.contentList.document[i].LastModifiedOn.Milliseconds);
                                }
                                document.Extension = response.m_getBatchItemResponse.contentList.document[i].Extension;
                                document.setMimeType(response.m_getBatchItemResponse.contentList.document[i].MimeType);
                                // The display type is derived from the MIME type and extension set
                                // just above, so those two assignments must come first.
                                document.setDisplayType(MimeTypeToDisplayType.GetDocumentFileExtension(document.MimeType, document.Extension));
                                document.Note = response.m_getBatchItemResponse.contentList.document[i].Note;
                                document.PDFProtection = response.m_getBatchItemResponse.contentList.document[i].PdfProtection;
                                // long.Parse throws on a missing or non-numeric FileSize, and the
                                // catch at the end then stops the whole loop. For example, a bad
                                // size on the third of five documents returns only the first two,
                                // which are already in their workspaces' BatchItems.
                                document.setSize(long.Parse(response.m_getBatchItemResponse.contentList.document[i].FileSize));
                                document.VersionNumber = response.m_getBatchItemResponse.contentList.document[i].VersionNumber;
                                document.Version = response.m_getBatchItemResponse.contentList.document[i].Version;
                                // Only the exact string "T" marks a note as required; "t", "F" and
                                // null all give false.
                                document.NoteRequired = response.m_getBatchItemResponse.contentList.document[i].NoteRequired == "T" ? true : false;
                                document.CreatedOn = response.m_getBatchItemResponse.contentList.document[i].CreatedOn.GetDateTime();
                                string nameFormat = ILResources.GetString("FirstName_LastName_Format");
                                if (response.m_getBatchItemResponse.contentList.document[i].LastModifiedOn != null)
                                {
                                    document.LastModifiedOn = response.m_getBatchItemResponse.contentList.document[i].LastModifiedOn.GetDateTime();
                                }

                                // String.Format receives the first name and the second name as
                                // arguments 0 and 1 of the resource format. When the resource is
                                // empty, the two names are joined with one space, so "X" and "Y"
                                // give "X Y".
                                if (!String.IsNullOrEmpty(nameFormat))
                                {
                                    document.LastModifiedBy = String.Format(nameFormat, response.m_getBatchItemResponse.contentList.document[i].LastModifiedBy.FirstName, response.m_getBatchItemResponse.contentList.document[i].LastModifiedBy.Secondname);
                                    document.CreatedBy = String.Format(nameFormat, response.m_getBatchItemResponse.contentList.document[i].CreatedBy.Firstname, response.m_getBatchItemResponse.contentList.document[i].CreatedBy.Secondname);
                                }
                                else
                                {
                                    document.LastModifiedBy = response.m_getBatchItemResponse.contentList.document[i].LastModifiedBy.FirstName + " " + response.m_getBatchItemResponse.contentList.document[i].LastModifiedBy.Secondname;
                                    document.CreatedBy = response.m_getBatchItemResponse.contentList.document[i].CreatedBy.Firstname + " " + response.m_getBatchItemResponse.contentList.document[i].CreatedBy.Secondname;
                                }

                                if (response.m_getBatchItemResponse.contentList.document[i].EffectiveDate != null)
                                {
                                    // The effective date is set only when present; otherwise the
                                    // document keeps its default.
                                    document.setEffectiveDate(response.m_getBatchItemResponse.contentList.document[i].EffectiveDate.GetDateTime());
                                }

                                document.PageCount = response.m_getBatchItemResponse.contentList.document[i].PageCount;
                                document.ILorderNumber = response.m_getBatchItemResponse.contentList.document[i].OrderNumber;
                                if (!string.IsNullOrEmpty(response.m_getBatchItemResponse.contentList.document[i].FullPath))
                                {
                                    // The workspace path is set only for a non-empty FullPath.
                                    document.SetDocumentWorkspacePath(response.m_getBatchItemResponse.contentList.document[i].FullPath);
                                }
                                // Each document is appended to its workspace's BatchItems as well
                                // as to the result, so calling again for the same batch adds the
                                // documents to BatchItems again.
                                workspace.BatchItems.Add(document);
                                retVal.Add(document);
                            }
                        }
                    }
                }
            }
            catch (Exception generalException)
            {
                // Any failure is logged and swallowed, and the documents built before it are still
                // returned.
                ILCException.HandleException(generalException);
            }

            return retVal.ToArray();
        }

        /// <summary>
        /// Splits the alerts into consecutive chunks sized by the FileSplitSendAlertBatchLimit
        /// setting. The size falls back to 100 when the setting is missing, non-numeric, zero or
        /// negative.
        /// </summary>
        public List<List<documentAlerts>> GenerateSendAlertBatch(List<documentAlerts> documentAlerts)
        {
            int sendAlertBatchLimit = 0;

            string strLimit = BusinessConfiguration.GetConfigurationValue("FileSplitSendAlertBatchLimit");
            if (!string.IsNullOrEmpty(strLimit)) int.TryParse(strLimit, out sendAlertBatchLimit);

            if (sendAlertBatchLimit <= 0)
            {
                sendAlertBatchLimit = 100;
            }

            // Integer division of each item's position by the limit picks its group, so order is
            // kept. For example, 250 items with a limit of 100 give groups of 100, 100 and 50
            // (positions 0–99, 100–199 and 200–249). An empty list gives an empty outer list.
            var temp = documentAlerts.Select((x, i) => new { Index = i, Value = x }).GroupBy(x => x.Index / sendAlertBatchLimit)
                .Select(x => x.Select(v => v.Value).ToList())
                .ToList();
            return temp;
        }

        /// <summary>
        /// Uses the same setting and chunking as GenerateSendAlertBatch, applied to document ID
        /// strings. For example, a limit of 2 splits five IDs a to e into [a,b], [c,d] and [e].
        /// </summary>
        public List<List<string>> GenerateDocumentAlertStatusBatch(List<string> documentIds)
        {
            int sendAlertBatchLimit = 0;

            string strLimit = BusinessConfiguration.GetConfigurationValue("FileSplitSendAlertBatchLimit");
            if (!string.IsNullOrEmpty(strLimit)) int.TryParse(strLimit, out sendAlertBatchLimit);

            if (sendAlertBatchLimit <= 0)
            {
                sendAlertBatchLimit = 100;
            }
            return documentIds.Select((x, i) => new { Index = i, Value = x }).GroupBy(x => x.Index / sendAlertBatchLimit)
                .Select(x => x.Select(v => v.Value).ToList())
                .ToList();

        }

        /// <summary>
        /// Builds one documentAlerts entry per alert that has documents and sends them in batches.
        /// It returns one ServerReport per sent entry, carrying its batch's status. A null or empty
        /// ilAlerts returns an empty list without any request.
        /// </summary>
        public List<ServerReport> SendAlert(List<ILAlert> ilAlerts)
        {
            List<ServerReport> retVal = new List<ServerReport>();
            if (ilAlerts != null && ilAlerts.Count > 0)
            {
                List<documentAlerts> _documentAlerts = new List<documentAlerts>();
                // The same request object is reused for every batch, and its documentAlerts array
                // is replaced each time.
                documentAlertsRequest serializedRequestObject = new documentAlertsRequest();
                SendAlertResponce response = null;

                // requestPro is a field kept across calls. It is created here only when null, and
                // its WorkspaceId and Xml are overwritten for each send.
                if (requestPro == null)
                {
                    requestPro = new RequestProperty();
                }

                foreach (ILAlert alert in ilAlerts)
                {
                    documentAlerts documentAlerts = new documentAlerts();

                    // DocumentIds is sized to the document count and filled with the dictionary
                    // keys in enumeration order. The dictionary values are not sent.
                    documentAlerts.DocumentIds = new string[alert.DocumentList.Count];
                    // An alert with no documents is never added to the list, so it produces no
                    // request entry and no ServerReport.
                    if (alert.DocumentList.Count > 0)
                    {
                        int i = 0;
                        foreach (KeyValuePair<string, string> entry in alert.DocumentList)
                        {
                            documentAlerts.DocumentIds[i] = entry.Key;
                            i++;
                        }

                        Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.alertRecipient[] alertRecipient;

                        // Exactly one recipient is sent per alert.
                        alertRecipient = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.alertRecipient[1];
                        alertRecipient[0] = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.alertRecipient();

                        // The recipient type "WORKSPACEGROUP", compared ignoring case, sends the
                        // group ID and name. Any other type sends the user ID and names. The type
                        // string is passed through unchanged in both cases.
                        if (string.Compare("WORKSPACEGROUP", alert.RecipientType, true) == 0)
                        {
                            alertRecipient[0].Id = alert.GroupId;
                            alertRecipient[0].GroupName = alert.GroupName;
                            alertRecipient[0].Type = alert.RecipientType;
                        }
                        else
                        {
                            alertRecipient[0].Id = alert.UserId;
                            alertRecipient[0].FirstName = alert.FirstName;
                            alertRecipient[0].LastName = alert.LastName;
                            alertRecipient[0].Type = alert.RecipientType;
                        }

                        // ForceImmediate is sent as the string "T" or "F".
                        alertRecipient[0].ForceImmediate = alert.OverridePreferenceImmediateAlert ? "T" : "F";

                        documentAlerts.DocumentAlertEventType = alert.EventType;

                        // Find Alert Title Type. 
                        string documentAlertType = BULK_DOCUMENT_ALERT;
                        // More than one document gives BULK_DOCUMENT_ALERT and exactly one gives
                        // NEW_DOCUMENT_ALERT. An update event then overrides either one.
                        if (alert.DocumentList.Count == 1)
                        {
                            documentAlertType = NEW_DOCUMENT_ALERT;
                        }

                        // If event type is update then alert type should be updated Docs.
                        if (documentAlerts.DocumentAlertEventType == "update" || documentAlerts.DocumentAlertEventType == UPDATE_ALERT_EVENT_TYPE)
                        {
                            // The event check is case-sensitive and matches only "update" or the
                            // UPDATE_ALERT_EVENT_TYPE constant.
                            documentAlertType = UPDATED_DOCUMENT_ALERT;
                        }

                        // If the user has overridden the alert message/subject then we through the flag and insert the alert message into AlertMessage table to show
                        // custom alert for that user.
                        if (((AbstractWorkspace)Context.currentContext.User.GetWorkspaceById(alert.WorkspaceURI)).WorkspaceSettings.IsCustomAlertEnable)
                        {
                            // With custom alerts enabled, the flags follow the alert. A default
                            // message gives IsNoteModified "F" and IsDefaultNote "T", and a
                            // default subject gives IsSubjectModified "F".
                            documentAlerts.IsNoteModified = alert.IsDefaultMessage ? "F" : "T";
                            documentAlerts.IsSubjectModified = alert.IsDefaultSubject ? "F" : "T";
                            documentAlerts.IsDefaultNote = alert.IsDefaultMessage ? "T" : "F";
                        }
                        else
                        {
                            // Without custom alerts, note and subject are both flagged as modified
                            // and the note as not default.
                            documentAlerts.IsNoteModified = "T";
                            documentAlerts.IsSubjectModified = "T";
                            documentAlerts.IsDefaultNote = "F";
                        }

                        // NOTE: WSB will create Alert Subject and Alert Message if passed NULL.
                        documentAlerts.AlertType = documentAlertType;

                        //If there is single document then just send the subject as incoming subject.
                        if (alert.DocumentList.Count == 1)
                        {
                            documentAlerts.AlertType = documentAlertType;
                            // For a single document, the alert's own subject is sent after
                            // TruncateAlertSubject.
                            documentAlerts.Subject = Lanvivio.Common.Utilities.CommonUtilities.TruncateAlertSubject(alert.Subject);

                        }
                        else
                        {
                            // For several documents, the subject is the
                            // Alert_ARC_Subject_Create_Docs resource with [WS_NAME] replaced by
                            // the workspace name, then truncated.
                            documentAlerts.Subject = CommonUtilities.TruncateAlertSubject(ILResources.GetString("Alert_ARC_Subject_Create_Docs").Replace("[WS_NAME]", alert.WorkspaceName));
                        }

                        // Alert Message
                        // WSB will create Alert Message if passed NULL.
                        documentAlerts.Note = alert.Body;

                        documentAlerts.AlertRecipient = alertRecipient;

                        _documentAlerts.Add(documentAlerts);
                    }
                }

                // Every batch uses the first alert's WorkspaceURI, even when that alert has no
                // documents. long.Parse throws on a non-numeric value, and this method does not
                // catch it.
                requestPro.WorkspaceId = long.Parse(ilAlerts[0].WorkspaceURI);

                var batchAlert = GenerateSendAlertBatch(_documentAlerts);

                foreach (List<documentAlerts> _batchAlerts in batchAlert)
                {
                    serializedRequestObject.documentAlerts = _batchAlerts.ToArray();
                    // Each batch is serialized to XML and stored in requestPro.Xml before
                    // requestPro is passed to SendDocumentAlertRequest.
                    string serializeXml = SerializeToXml(serializedRequestObject, typeof(documentAlertsRequest));
                    requestPro.Xml = serializeXml;

                    SendAlertRequest request = new SendAlertRequest();
                    request.SendFailureResponse = true;
                    request.SendDocumentAlertRequest(requestPro);
                    // The reply is cast with as, so a null reply or one of another type leaves
                    // every report for this batch with default fields.
                    response = m_communicator.Invoke(request) as SendAlertResponce;

                    foreach (documentAlerts documet in _batchAlerts)
                    {
                        ServerReport serverReport = new ServerReport();
                        if (response != null)
                        {
                            if (response != null && response.m_SendAlertResponce != null && response.m_SendAlertResponce.Status != null)
                            {
                                // A status on m_SendAlertResponce takes precedence, and
                                // failureResponse is read only when that status is absent. The
                                // conversion to WsbErrorCode uses the same code, subcode and DB
                                // destination mapping as GetSessionTimeout.
                                serverReport.ErrorCode = response.m_SendAlertResponce.Status.m_errorId;
                                serverReport.Code = response.m_SendAlertResponce.Status.code;
                                serverReport.Message = response.m_SendAlertResponce.Status.message;
                                serverReport.SubCode = response.m_SendAlertResponce.Status.m_subcode;
                                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(response.m_SendAlertResponce.Status.code, response.m_SendAlertResponce.Status.m_subcode, ErrorCodeDestination.DB);
                            }
                            else if (response != null && response.failureResponse != null)
                            {
                                serverReport.Code = response.failureResponse.m_status.code;
                                serverReport.Message = response.failureResponse.m_status.message;
                                serverReport.ErrorCode = response.failureResponse.m_status.errorId;
                                serverReport.SubCode = response.failureResponse.m_status.subcode;
                                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode, ErrorCodeDestination.DB);
                            }
                        }
                        // A report is added even when no status was found, so the result has one
                        // entry per sent documentAlerts entry, all in a batch sharing one status.
                        retVal.Add(serverReport);

                    }
                }
            }
            return retVal;
        }
    }
}
