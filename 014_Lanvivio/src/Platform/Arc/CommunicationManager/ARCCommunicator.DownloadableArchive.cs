/*
 * Orders a downloadable archive of a workspace, and holds static upload settings plus private
 * helper types used when creating and copying documents. OrderDownloadableArchive takes session
 * credentials and the proxy from the current Context and gathers IAM user and workspace details.
 * It then posts a hand-concatenated JSON order to the archive-management endpoint and copies the
 * first returned order ID into a WSBResponse. Two literal helpers escape strings and normalize
 * integers so caller values can be spliced into that JSON text. CreateDocument.CopyDocumentBulk
 * binds its Context and sends one copy request for all sync commands against a single reference
 * document. When the reply matches, it writes new IDs and versions back onto the commands in
 * order, then unbinds the Context and signals its event.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Security;
using System.Threading;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.BusinessObject;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.ObjectModel;
using Lanvivio.Common.ObjectModel;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.ActiveDirectory.BusinessObject;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Platform.BusinessObject.Interface;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.CommunicationManager;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Common.ObjectModel.Audit;
using System.Linq;
using Path = Lanvivio.Common.Utilities.LongPaths.Path;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Lanvivio.Common.BusinessObject.Report;
using Lanvivio.Platform.Arc.BusinessObjectImpl.MnABid;
using Lanvivio.Platform.Aspera.Response;
using IL = Lanvivio.ILResources;
using Lanvivio.Platform.Arc.BusinessObject.Interface.MnABid;
using Lanvivio.Platform.Arc.BusinessObjectImpl.MnABid.Interface;
using static Lanvivio.Platform.Arc.CommunicationManager.EntityManagement.DocumentCopy;
using Lanvivio.Platform.Arc.ObjectModel.EntityManagement;
using Lanvivio.Common.ObjectModel.DataRequest;
using Lanvivio.Platform.Arc.ObjectImpl.EntityImpl;
using Lanvivio.Platform.Aspera.Request;
using Lanvivio.Common.Utilities.Integrations;
using Lanvivio.Platform.Arc.CommunicationManager.EntityManagement;
namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Returns a WSBResponse that stays ApplicationException unless the reply body reports a
        /// _status.code from 200 to 399 and carries a data row with an orderId. A 401 becomes a
        /// SessionExpiredException, and other WebExceptions are rethrown. Any non-web exception,
        /// such as a FormatException from a bad numeric argument, is only logged, so the caller
        /// gets the ApplicationException default.
        /// </summary>
        public Lanvivio.Common.WSBResponse OrderDownloadableArchive(string exchangeId, bool includeAuditInfo, string viewpointUser, ArchiveType archiveType, ArchiveDeliveryFormat archiveDeliveryFormat, string recipientEmail, string countryId, string viewpointUserId, string viewpointUserRole)
        {
            // Default result, overwritten only by the success path below, so every early failure
            // returns this value.
            Lanvivio.Common.WSBResponse wsbresponse = new Lanvivio.Common.WSBResponse { MainResponse = Lanvivio.Common.Response.ApplicationException };
            try
            {
                // Scheme and host come from configuration, so the same path is posted to whichever
                // ARC host is configured.
                string exchangegUrl = String.Format("{0}://{1}/v3/apis/il-archive-mgmt/bulkArchiveOrders", BusinessConfiguration.GetConfigurationValue("URLScheme"), BusinessConfiguration.GetConfigurationValue("ArcHostName"));
                // ServicePointManager is static, so this protocol choice applies to every later
                // request made in the process, not only this one.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                string connectSID = string.Empty;
                string accessToken = string.Empty;
                // Without a client session both values stay empty, and the request is then sent
                // with no authentication header at all.
                if (Context.currentContext != null && Context.currentContext.ClientSession != null)
                {
                    connectSID = Context.currentContext.ClientSession.getConnectSid();
                    accessToken = Context.currentContext.ClientSession.getIAMAccessToken();
                }
                HttpWebRequest request = WebRequest.Create(exchangegUrl) as HttpWebRequest;
                // A proxy configured on the Context wins; otherwise the system default proxy is
                // used.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    request.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                else
                {
                    request.Proxy = WebRequest.GetSystemWebProxy();
                }
                request.Method = "POST";
                request.Accept = "application/json";
                request.ContentType = "application/json";
                request.KeepAlive = false;
                // Timeout is in milliseconds, so both getting the request stream and waiting for
                // the response may take up to 100 seconds.
                request.Timeout = 100000;
                // The session cookie takes precedence; the bearer token is sent only when no
                // connect.sid is available, never both.
                if (!string.IsNullOrEmpty(connectSID))
                {
                    request.Headers.Add("Cookie: connect.sid=" + connectSID);
                }
                else if (!string.IsNullOrEmpty(accessToken))
                {
                    request.Headers.Add("Authorization: Bearer " + accessToken);
                }
                // Both lookups finish before the request stream is opened, so their results can be
                // written into the body.
                string viewpointUserIAMId = GetIAMUserId();
                var workspaceDetails = GetIAMWorkspaceDetails(exchangeId);

                // The body is built by string concatenation: each field ends with a comma, and
                // surplus commas are trimmed before an object closes. Any field added here must
                // keep that pattern.
                using (StreamWriter streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    string json = "{\"data\": { \"bulkArchiveOrders\": [{";
                    // ToJsonIntegerLiteral throws on non-numeric input; for example "abc" raises a
                    // FormatException, which the outer catch logs before the default response is
                    // returned.
                    json += "\"viewPointId\":" + ToJsonIntegerLiteral(viewpointUserId) + ",";
                    // With audit info the archiveType sent is 1, and without it is 2.
                    if (includeAuditInfo == true)
                    {
                        json += "\"archiveType\": 1,";
                    }
                    else
                    {
                        json += "\"archiveType\": 2,";
                    }
                    json += "\"deliveryMode\": 2,";
                    json += "\"expediteId\": false,";
                    json += "\"isBillAsPerContract\": true,";
                    json += "\"viewpointEmail\": " + ToJsonStringLiteral(viewpointUser) + ",";
                    json += "\"quantityValue\": 1,";
                    json += "\"viewpointRole\": " + ToJsonStringLiteral(viewpointUserRole) + ",";
                    // Only the VHD and ZIP formats emit fileExtn; any other format leaves the
                    // field out entirely.
                    if (archiveDeliveryFormat == ArchiveDeliveryFormat.Virtual_Hard_Drive)
                    {
                        json += "\"fileExtn\": \"vhd\",";
                    }
                    else if (archiveDeliveryFormat == ArchiveDeliveryFormat.ZIP)
                    {
                        json += "\"fileExtn\": \"zip\",";
                    }
                    json += "\"truncationEnabled\": true,";
                    json += "\"exchangeId\": " + ToJsonIntegerLiteral(exchangeId) + ",";
                    // Each workspace detail is optional and added only when its key is present, so
                    // a missing or empty dictionary sends none of the three.
                    if (workspaceDetails != null && workspaceDetails.Count > 0)
                    {
                        if (workspaceDetails.ContainsKey("exchangeName"))
                        {
                            json += "\"exchangeName\": " + ToJsonStringLiteral(workspaceDetails["exchangeName"]) + ",";
                        }
                        if (workspaceDetails.ContainsKey("mountPoint"))
                        {
                            json += "\"mountPoint\": " + ToJsonStringLiteral(workspaceDetails["mountPoint"]) + ",";
                        }
                        if (workspaceDetails.ContainsKey("contractId"))
                        {
                            json += "\"contractId\": " + ToJsonStringLiteral(workspaceDetails["contractId"]) + ",";
                        }
                    }
                    json += "\"deleteExchange\": false,";
                    json += "\"shippingAddress\": {";
                    json += "\"address1\": \"online_delivery\",";
                    json += "\"city\": \"online_delivery\",";
                    // countryId must parse as an integer here, the same way viewPointId and
                    // exchangeId are handled.
                    json += "\"countryId\": " + ToJsonIntegerLiteral(countryId) + ",";
                    json += "\"emailAddress\": " + ToJsonStringLiteral(recipientEmail) + ",";
                    // Recipient details are added only when the current user can resolve the
                    // workspace and the recipient is a member of it; empty zip or phone values
                    // fall back to fixed defaults.
                    if (Context.currentContext != null && Context.currentContext.User != null)
                    {
                        IWorkspace recipientWorkspace = Context.currentContext.User.GetWorkspaceById(exchangeId);
                        if (recipientWorkspace != null)
                        {
                            IWorkspaceUser recipientUser = recipientWorkspace.GetWorkspaceUser(recipientEmail);
                            if (recipientUser != null)
                            {
                                if (recipientUser.UserDetails != null)
                                {
                                    if (!string.IsNullOrEmpty(recipientUser.UserDetails.Zip))
                                    {
                                        json += "\"zipcode\": " + ToJsonStringLiteral(recipientUser.UserDetails.Zip) + ",";
                                    }
                                    else
                                    {
                                        json += "\"zipcode\": \"01234\",";
                                    }
                                    if (!string.IsNullOrEmpty(recipientUser.UserDetails.Phone))
                                    {
                                        json += "\"phoneNumber\": " + ToJsonStringLiteral(recipientUser.UserDetails.Phone) + ",";
                                    }
                                    else
                                    {
                                        json += "\"phoneNumber\": \"1234567890\",";
                                    }
                                    json += "\"recipientName\": \"Deliveryclerk\",";
                                    json += "\"companyName\": \"Northwind Holdings\",";
                                }
                                // recipientUserId is written without a trailing comma because it
                                // is the last field the shipping address can receive.
                                json += "\"recipientUserId\": " + ToJsonStringLiteral(recipientUser.UserID);
                            }
                        }
                        
                    }
                    // TrimEnd removes every trailing comma. For example, when the recipient lookup
                    // fails the text ends with the emailAddress field plus a comma, and that comma
                    // is dropped before "}," closes shippingAddress.
                    json = json.TrimEnd(',') + "},";
                    if (!string.IsNullOrEmpty(viewpointUserIAMId))
                    {
                        json += "\"userId\": " + ToJsonStringLiteral(viewpointUserIAMId) + ",";
                    }
                    if (Context.currentContext != null && Context.currentContext.User != null)
                    {
                        json += "\"createdUserEmail\": " + ToJsonStringLiteral(Context.currentContext.User.Name) + ",";
                    }
                    // requestContact is emitted even when no archiver details are found, in which
                    // case it is sent as an empty object.
                    json += "\"requestContact\": {";
                    if (Context.currentContext != null && Context.currentContext.User != null)
                    {
                        IWorkspace userWorkspace = Context.currentContext.User.GetWorkspaceById(exchangeId);
                        if (userWorkspace != null)
                        {
                            IWorkspaceUser archiverUser = userWorkspace.GetWorkspaceUser(Context.currentContext.User.Email);
                            if (archiverUser != null && archiverUser.UserDetails != null)
                            {
                                json += "\"firstName\": " + ToJsonStringLiteral(archiverUser.UserDetails.FirstName) + ",";
                                json += "\"lastName\": " + ToJsonStringLiteral(archiverUser.UserDetails.LastName) + ",";
                                json += "\"orgName\": " + ToJsonStringLiteral(archiverUser.UserDetails.Organization) + ",";
                                // Last requestContact field, so it has no trailing comma before
                                // the brace appended next.
                                json += "\"emailAddress\": " + ToJsonStringLiteral(Context.currentContext.User.Name);
                            }
                        }                        
                    }
                    json += "}";
                    // Closes the order object, the bulkArchiveOrders array, the data object and
                    // the root object, in that order.
                    json += "}]}}";
                    streamWriter.Write(json);
                }
                // Marks session activity just before the request is sent.
                SessionInactivityHelper.UpdateLastRequestTime();
                // GetResponse throws a WebException for error HTTP statuses, so this block sees
                // only successful transport replies and judges them by the body's own _status.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    using (StreamReader streamReader = new StreamReader(response.GetResponseStream()))
                    {
                        var responseData = streamReader.ReadToEnd();
                        if (!string.IsNullOrEmpty(responseData))
                        {
                            JObject responseObject = JObject.Parse(responseData);
                            // Success is decided by the status code inside the JSON body, not by
                            // the HTTP status line.
                            if (responseObject["_status"] != null && responseObject["_status"]["code"] != null)
                            {
                                int statusCode = (int)responseObject["_status"]["code"];
                                if (statusCode >= 200 && statusCode <= 399 && responseObject["data"] != null)
                                {
                                    // Takes the first row that has an orderId. For data
                                    // [{"orderId": 5123}] the result is Success with ErrorCode
                                    // "5123"; an orderId of 0 still gives Success but leaves
                                    // ErrorCode unset.
                                    foreach (JToken jsonToken in (IEnumerable<JToken>)responseObject["data"])
                                    {
                                        JObject row = (JObject)jsonToken;
                                        if (row != null && row["orderId"] != null)
                                        {
                                            wsbresponse.MainResponse = Lanvivio.Common.Response.Success;
                                            // The explicit int cast throws if orderId is not
                                            // numeric; that exception is caught below and only
                                            // logged.
                                            int archiveOrderId = (int)row["orderId"];
                                            if (archiveOrderId > 0)
                                            {
                                                wsbresponse.ErrorCode = archiveOrderId.ToString();
                                            }
                                            break;
                                        }  
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Every exception is logged first, whether or not it is then rethrown.
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(exception);

                if (exception is WebException)
                {
                    // Disposing the error response releases the connection before the exception
                    // leaves the method.
                    using (WebResponse response = ((WebException)exception).Response)
                    {
                        // An Unauthorized reply is translated into SessionExpiredException; any
                        // other WebException, including one without an HTTP response, is rethrown.
                        if (response is HttpWebResponse && ((HttpWebResponse)response).StatusCode == HttpStatusCode.Unauthorized)
                            throw new SessionExpiredException("Session Expired");
                        else
                            throw exception;
                    }
                }
            }
            return wsbresponse;
        }

        /// <summary>
        /// Convert.ToString on a null object yields an empty string, so null becomes "".
        /// JsonConvert.ToString adds the quotes and escaping, so a"b becomes "a\"b".
        /// </summary>
        private static string ToJsonStringLiteral(object value)
        {
            return JsonConvert.ToString(Convert.ToString(value) ?? string.Empty);
        }

        /// <summary>
        /// Parses with invariant culture as a long and reprints it, so " 007" becomes 7. Null input
        /// raises ArgumentNullException, text raises FormatException, and values beyond the long
        /// range raise OverflowException.
        /// </summary>
        private static string ToJsonIntegerLiteral(string value)
        {
            return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// These upload settings are static, shared by all instances and threads, and stay zero or
        /// false until something assigns them.
        /// </summary>
        internal static long largeFileUploadChunkSize = 0;
        internal static long largeFileUploadMinFileSize = 0;
        internal static long dcnLargeFileUploadChunkSize = 0;
        internal static long dcnLargeFileUploadMinFileSize = 0;
        internal static int largeFileUploadParallelChunkCount = 0;
        internal static int dcnLargeFileUploadParallelChunkCount = 0;
        /// <summary>
        /// Three parallel document upload limits, each for one file-size band given by its field
        /// name.
        /// </summary>
        internal static int parallelDocUploadLimit_0To5MB = 0;
        internal static int parallelDocUploadLimit_5To20MB = 0;
        internal static int parallelDocUploadLimit_Over20MB = 0;
        internal static bool enableConcurrentDocUploads = false;
        /// <summary>
        /// Static and shared across all threads, which is why a thread-safe list type is used.
        /// </summary>
        private static ThreadSafeList<MnADocument> listOfPDFDocUpdOrCreated = new ThreadSafeList<MnADocument>();
        private static WebProxy IAMWebProxy = null;            
        private static readonly object byteRangeLockObject = new object();

        /// <summary>
        /// Holds the per-document inputs needed for one create-document call, so they can be passed
        /// along as a single object.
        /// </summary>
        private class CreateDocCallParam
        {
            public SyncCreateDocumentCommand syncCreateDoc;
            public KeyValuePair<string, string> permissionedWorkspaceGroup;
            public List<Permissions> permissions;
            public string batchID;
            public bool convertOfficeDocsToPDF;
            public bool convertImagesToPDF;
            public string asperaTransferStatus;
        }
        /// <summary>
        /// Groups create-document calls that belong to one upload batch ID.
        /// </summary>
        private class AsperaBatch
        {
            public string asperaUploadBatchId;
            public List<CreateDocCallParam> createDocCallParamList;
        }

        private partial class CreateDocument
        {
            /// <summary>
            /// Context passed in at construction; CopyDocumentBulk binds it while working and
            /// signals its Evt when finished.
            /// </summary>
            private Context context;
            private ARCResponse returnValue;
            private ARCResponse docResponse;
            private ILCBaseApplicationException unhandledException;
            private IGroupPermission[] groupPermission;
            static RequestProperty requestPro;
            /// <summary>
            /// Set to the calling thread at the start of CopyDocumentBulk, so other code can reach
            /// the thread doing the copy.
            /// </summary>
            private Thread createDocumentThread;

            public List<MnADocument> ListOfPDFDocCreated
            {
                get { return listOfPDFDocCreated; }
                set { listOfPDFDocCreated = value; }
            }

            public bool IsBulkCopy { get; set; }
            public List<SyncCreateDocumentCommand> BulkCopyCommands { get; set; }

            #region Properties

            /// <summary>
            /// Holds the DocumentResponse
            /// </summary>			
            public ARCResponse DocumentResponse
            {
                get { return docResponse; }
            }

            /// <summary>
            /// Holds groupPermission details
            /// </summary>			
            public IGroupPermission[] GroupPermissionList
            {
                get { return groupPermission; }
            }

            public ILCBaseApplicationException UnhandledException
            {
                get { return unhandledException; }
                set { unhandledException = value; }
            }

            public ARCResponse ReturnValue
            {
                get { return returnValue; }
            }

            public Context Context
            {
                get { return context; }
            }

            /// <summary>
            /// Initialized at declaration, so the list is non-null until the ListOfPDFDocCreated
            /// setter replaces it.
            /// </summary>
            private List<MnADocument> listOfPDFDocCreated = new List<MnADocument>();
            #endregion

            #region Constructors

            public CreateDocument(Context ctx)
            {
                context = ctx;
            }

            public Thread CreateDocumentThread
            {
                get { return createDocumentThread; }
            }
            #endregion

            #region Methods

            /// <summary>
            /// Appends the current local time directly to the message, with no separator, and logs
            /// it at low priority.
            /// </summary>
            private static void logInfo(string message)
            {
                ILCLogging.HandleLogging(message + System.DateTime.Now, LogMessageType.General, LogMessagePriority.Low);
            }

            /// <summary>
            /// Method to copy new document
            /// </summary>
            public Response.CopyDocumentResponse CopyDocumentBulk(List<SyncCreateDocumentCommand> syncDocumentCmds, AbstractDocument referenceDocument, string workspaceId)
            {
                // Stays null when a precondition fails, the call fails, or the reply is of another
                // type. When the preconditions fail, the Context is never bound and Evt is never
                // set.
                Response.CopyDocumentResponse copyDocumentResponse = null;
                // Recorded before the precondition check, so it is set even when nothing is
                // copied.
                createDocumentThread = Thread.CurrentThread;
                if (syncDocumentCmds != null &&
                    syncDocumentCmds.Count > 0 &&
                    referenceDocument != null &&
                    !string.IsNullOrEmpty(workspaceId))
                {
                    try
                    {
                        // Bound before any work; the finally block unbinds it and sets Evt on
                        // every path past this point.
                        context.bind();

                        CopyDocumentRequest arcrequest = new CopyDocumentRequest();
                        ARCResponse response = null;

                        DocumentCopyRequest documentCopyRequest = new DocumentCopyRequest();
                        // One slot per command; docIndex advances once per loop pass so slot i
                        // always describes command i.
                        documentCopyRequest.m_documentsCopy = new documentCreate[syncDocumentCmds.Count];
                        RequestProperty requestProperty = new RequestProperty();
                        // A non-numeric workspaceId throws here, and the outer catch wraps it in
                        // WSBCommunicationException as UnhandledException.
                        requestProperty.WorkspaceId = long.Parse(workspaceId);
                        arcrequest.SourceWorkspaceId = workspaceId;
                        arcrequest.SyncCopy = true;
                        int docIndex = 0;
                        foreach (SyncCreateDocumentCommand cmd in syncDocumentCmds)
                        {
                            cmd.StartDateTime = System.DateTime.Now;
                            cmd.setStatus(SyncCommandStatus.Executing);
                            documentCopyRequest.m_documentsCopy[docIndex] = new documentCreate();
                            documentCreate documentCreateRequest = documentCopyRequest.m_documentsCopy[docIndex];
                            document document = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document();
                            // A document that is not an MnADocument becomes null, which throws on
                            // the next member access and ends the whole batch through the outer
                            // catch.
                            MnADocument newDocument = cmd.Document as MnADocument;
                            // Every entry copies the same reference document; only the destination
                            // folder and metadata differ per command.
                            documentCreateRequest.SourceDocumentId = referenceDocument.CurrentID;
                            destination destination = new destination();
                            Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId destEntity = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId();
                            destEntity.Type = EntityType.FOLDER;
                            destEntity.Id = newDocument.ParentID;
                            destination.m_entityId = destEntity;
                            document.m_indexNumber = newDocument.Indexer.Index;
                            // The name is sent without its extension, while the MIME type travels
                            // separately.
                            document.m_name = Path.GetFileNameWithoutExtension(newDocument.Name);
                            document.m_parentId = newDocument.ParentID;
                            document.m_orderNumber = newDocument.getOrderNumber().ToString();
                            document.m_mimeType = newDocument.MimeType;
                            // The effective date is sent only when the workspace enables it and
                            // the document has a value, encoded as a Java-style millisecond
                            // string.
                            if (((ArcWorkspace)newDocument.Workspace).EffectiveDateEnabled)
                            {
                                if (newDocument.EffectiveDate.HasValue)
                                {
                                    CommonSerializeClass.effectiveDate effectiveDate = new CommonSerializeClass.effectiveDate();
                                    effectiveDate.Milliseconds = Convert.ToString(effectiveDate.ConvertDateTimeToJavaMiliSecond(newDocument.EffectiveDate.Value));
                                    document.m_effectiveDate = effectiveDate;
                                }
                            }
                            document.m_note = newDocument.Note;
                            document.m_noteRequired = newDocument.NoteRequired == true ? "T" : "F"; ;
                            document.m_updateReason = newDocument.UpdateReason;
                            // Only custom fields reported as updated are sent; a null or empty
                            // dictionary leaves CustomFields unset.
                            Dictionary<string, string> customFieldDictionary = newDocument.getUpdatedCustomFields();
                            if (customFieldDictionary != null && customFieldDictionary.Count > 0)
                            {
                                document.CustomFields = new SerializedResponseObject.CustomFields();
                                document.CustomFields.fields = new SerializedResponseObject.Field[customFieldDictionary.Count];
                                int fieldId = 0;
                                foreach (KeyValuePair<string, string> kvp in customFieldDictionary)
                                {
                                    document.CustomFields.fields[fieldId] = new SerializedResponseObject.Field();
                                    document.CustomFields.fields[fieldId].Id = kvp.Key;
                                    document.CustomFields.fields[fieldId].FieldValue = kvp.Value;
                                    fieldId++;
                                }
                            }
                            // Ownership is sent only when the workspace enables document
                            // ownership, the type is not NONE, and a group or user owner exists.
                            if (newDocument.Workspace != null && newDocument.Workspace.WorkspaceSettings != null &&
                                newDocument.Workspace.WorkspaceSettings.DocumentOwnershipEnabled &&
                                newDocument.OwnershipType != DocumentOwnershipType.NONE)
                            {
                                if (newDocument.OwningGroup != null || newDocument.OwningUser != null)
                                {
                                    document.Ownership = new SerializedResponseObject.Ownership();
                                    if (newDocument.OwningGroup != null && newDocument.OwningGroup.GroupDetails != null)
                                    {
                                        document.Ownership.OwnershipType = "GROUP";
                                        document.Ownership.OwnershipGroup = new SerializedResponseObject.OwnershipGroup();
                                        document.Ownership.OwnershipGroup.GroupId = newDocument.OwningGroup.CurrentID;
                                        document.Ownership.OwnershipGroup.GroupName = newDocument.OwningGroup.GroupDetails.GroupName;
                                        document.Ownership.OwnershipGroup.GroupType = newDocument.OwningGroup.GroupDetails.GroupType.ToString();
                                    }
                                    // A user owner overrides the type set by the group block:
                                    // group only gives GROUP, user only gives USER, and both give
                                    // GROUPUSER, with both sub-objects filled.
                                    if (newDocument.OwningUser != null && newDocument.OwningUser.UserDetails != null)
                                    {
                                        document.Ownership.OwnershipType = "USER";
                                        if (newDocument.OwningGroup != null)
                                        {
                                            document.Ownership.OwnershipType = "GROUPUSER";
                                        }
                                        document.Ownership.OwnershipUser = new SerializedResponseObject.OwnershipUser();
                                        document.Ownership.OwnershipUser.Id = newDocument.OwningUser.CurrentId;
                                        document.Ownership.OwnershipUser.EmailId = newDocument.OwningUser.UserDetails.EmailId;
                                        document.Ownership.OwnershipUser.FirstName = newDocument.OwningUser.UserDetails.FirstName;
                                        document.Ownership.OwnershipUser.LastName = newDocument.OwningUser.UserDetails.LastName;
                                        document.Ownership.OwnershipUser.Organization = newDocument.OwningUser.UserDetails.Organization;
                                        document.Ownership.OwnershipUser.UserId = (newDocument.OwningUser as AbstractWorkspaceUser).UserID;
                                    }
                                }
                            }
                            document.m_isPrivate = newDocument.IsPrivate == true ? "T" : "F"; ;
                            documentCreateRequest.Permission = CommunicatorUtility.CreateDocumentPermission(newDocument);
                            documentCreateRequest.document = document;
                            docIndex++;
                        }

                        // The whole batch is serialized into one XML payload and sent in a single
                        // call.
                        string xml = SerializeToXml(documentCopyRequest, typeof(DocumentCopyRequest));
                        requestProperty.Xml = xml.Trim();
                        try
                        {
                            arcrequest.copyDocumentRequest(requestProperty);

                            response = m_communicator.Invoke(arcrequest);

                            // An `as` cast, so a reply of any other response type leaves
                            // copyDocumentResponse null and no command is updated.
                            copyDocumentResponse = response as Response.CopyDocumentResponse;
                        }
                        catch (ILCBaseApplicationException ex1)
                        {
                            Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex1, LogMessageType.Error);
                            // Session and communication failures are rethrown, and the outer catch
                            // records them as UnhandledException. Other application errors only
                            // null the result.
                            if (ex1 is SessionExpiredException || ex1 is WebServiceCommunicationException)
                            {
                                throw;
                            }
                            copyDocumentResponse = null;
                        }
                        catch (ThreadAbortException e)
                        {
                            Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(e);
                        }
                        catch (Exception exe)
                        {
                            Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(exe, LogMessageType.Error);
                            copyDocumentResponse = null;
                        }
                        // The raw reply is kept in DocumentResponse even when it could not be used
                        // as a copy response.
                        docResponse = response;
                        // Results are applied only for an OK status and exactly one partial per
                        // command. Otherwise the commands stay Executing. A non-numeric status
                        // code makes int.Parse throw into the outer catch.
                        if (copyDocumentResponse != null &&
                            copyDocumentResponse.documentCopyResponse != null &&
                            Lanvivio.Common.Utilities.HttpStatusCodeParser.ResponseStatus(int.Parse(copyDocumentResponse.documentCopyResponse.Status.code)) == HttpStatusCode.OK &&
                            copyDocumentResponse.documentCopyResponse.DocumentPartial != null &&
                            copyDocumentResponse.documentCopyResponse.DocumentPartial.Length == syncDocumentCmds.Count)
                        {
                            int docResponseIndex = 0;
                            foreach (SyncCreateDocumentCommand cmd in syncDocumentCmds)
                            {
                                cmd.setStatus(SyncCommandStatus.Executed);
                                cmd.EndDateTime = System.DateTime.Now;
                                cmd.Progress = 100;
                                cmd.NewItemIndex = cmd.Document.Indexer.Index;
                                cmd.NewItemName = cmd.Document.Name;
                                // Results are mapped by position: with three commands, partials 0,
                                // 1 and 2 give the IDs and versions of commands 0, 1 and 2.
                                cmd.Document.CurrentID = copyDocumentResponse.documentCopyResponse.DocumentPartial[docResponseIndex].id.ToString();
                                (cmd.Document as MnADocument).Version = copyDocumentResponse.documentCopyResponse.DocumentPartial[docResponseIndex].version;
                                // All commands receive the same batch-level status message and
                                // converted error code.
                                cmd.ErrorReason = copyDocumentResponse.documentCopyResponse.Status.message;
                                cmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(copyDocumentResponse.documentCopyResponse.Status.code, copyDocumentResponse.documentCopyResponse.Status.code, ErrorCodeDestination.WebBroker);
                                cmd.OldItemIndex = cmd.Document.Indexer.Index;
                                cmd.OldItemName = cmd.Document.Name;
                                // The command state is persisted only when a current context
                                // exists, under that context user's name and the document's
                                // workspace ID.
                                if (Context.currentContext != null)
                                {
                                    CreateDocumentField createDocumentField = new CreateDocumentField();
                                    createDocumentField.StartDateTime = cmd.StartDateTime;
                                    createDocumentField.Status = (SyncCommandStatus)cmd.AggregateStatus;
                                    createDocumentField.Progress = cmd.Progress;
                                    createDocumentField.ErrorReason = cmd.ErrorReason;
                                    createDocumentField.WSBErrorCode = cmd.WSBErrorCode;
                                    createDocumentField.NewItemIndex = cmd.NewItemIndex;
                                    createDocumentField.NewItemName = cmd.NewItemName;
                                    createDocumentField.OldItemIndex = cmd.OldItemIndex;
                                    createDocumentField.OldItemName = cmd.OldItemName;
                                    createDocumentField.EndDateTime = cmd.EndDateTime;

                                    SynchronizationManager.Instance.SaveCreateDocumentCommand(createDocumentField, ((IEntity)(cmd.Document)).Workspace.getWorkSpaceID(), Context.currentContext.User.Name, cmd.DocumentID.ToString());
                                }
                                docResponseIndex++;
                            }
                        }
                    }
                    catch (ILCBaseApplicationException wbaex)
                    {
                        Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(wbaex);
                        this.UnhandledException = wbaex;
                    }

                    catch (Exception ex)
                    {
                        Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
                        // Unexpected exceptions are wrapped so that UnhandledException always
                        // holds an ILCBaseApplicationException.
                        WSBCommunicationException wsbex = new WSBCommunicationException("Unexpected error occured.", ex);
                        this.UnhandledException = wsbex;
                    }
                    finally
                    {
                        // The Context is unbound before Evt is set, so a waiter released by the
                        // event never sees it still bound.
                        context.unbind();
                        context.Evt.Set();
                    }
                }
                return copyDocumentResponse;
            }
            #endregion
        }
    }
}
