/*
 * Turns an ARCRequest into a ready HttpWebRequest. prepareRequest clears the request's headers and
 * refills them from the current session: cookies, a bearer token, Accept-Encoding, proxy and user
 * agent. It then picks doGet, doPost, doPut or doDelete by HTTP method, and the body methods write
 * the whole body into the request stream before returning. Finally it adds a byte range or the
 * shared static cookie container. Chunked uploads in doPost run as a chain of asynchronous writes
 * driven by AsynchWriteCallback, using this instance's fields as shared state while doPost polls
 * them until the upload finishes, stops or fails.
 */
#region using
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using Lanvivio.Communicator.ARC;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.WSBException;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using System.Diagnostics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using System.Threading;
using Lanvivio.Common.Utilities.Logging;
using IL_CommBO = Lanvivio.Common.BusinessObject.ConnectionParameters;
using Lanvivio.Common.Utilities.Exceptions;
#endregion


namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// RequestBuilder: Builds the request before sending it out over the network.
    /// </summary>
    internal class RequestBuilder
    {
        #region Properties

        /// <summary>
        /// cookieCollection - initialization to be done once per login
        /// </summary>
        private static CookieContainer cookieCollection;

        /// <summary>
        /// Assigned in prepareRequest from the configuration, but the buffering decision further
        /// down reads the configuration again rather than this field.
        /// </summary>
        private bool AllowWriteStreamBuffering = false;
        #endregion

        /// <summary>
        /// Set by RequestStopUpload from another caller. AsynchWriteCallback checks it after each
        /// completed body write, not during the header or footer writes.
        /// </summary>
        bool _uploadStopReqested = false;
        /// <summary>
        /// Set only by AsynchWriteCallback once a stop request has been honoured. The doPost
        /// polling loop reacts to it by aborting the request and returning null.
        /// </summary>
        bool _uploadStopped = false;
        /// <summary>
        /// True while the header write is in flight, so the first callback knows the completed
        /// write was the header and must start the body.
        /// </summary>
        bool _isStartMetaData = false;
        /// <summary>
        /// True while the footer write is in flight, so the next callback closes the streams and
        /// marks the upload finished.
        /// </summary>
        bool _isEndMetadata = false;
        /// <summary>
        /// Total body bytes to send: the chunk size for chunked uploads, or the length of the
        /// source stream otherwise. Writing continues while _totalSent is below it.
        /// </summary>
        long _totalAvailable = 0;
        /// <summary>
        /// Running count of body bytes whose writes have completed. It is compared with
        /// _totalAvailable to decide between another data write and the footer.
        /// </summary>
        long _totalSent = 0;
        /// <summary>
        /// Size of the read buffer chosen when the first body read is made. Each later buffer in
        /// the callback chain is allocated with this same size.
        /// </summary>
        int chunkBufferSize = 0;
        /// <summary>
        /// Bytes handed to the write that is currently pending. It is added to _totalSent and
        /// reported through the progress event when that write completes.
        /// </summary>
        int progressBytesSent = 0;
        /// <summary>
        /// The doPost polling loop waits on this flag. It is cleared before the chain starts and
        /// set only after the footer has been written and the network stream closed.
        /// </summary>
        bool _chunkDataSent = false;
        /// <summary>
        /// Holds an exception caught on the callback thread, because exceptions there cannot reach
        /// doPost directly. The polling loop rethrows it on the calling thread.
        /// </summary>
        private Exception _uploadError = null;

        #region "Request Methods"

        /// <summary>
        /// prepareRequest: Takes in the request data and appropriately sends it forward
        /// </summary>
        /// <param name="p_request"> ARCRequest object</param>
        /// <returns> The prepared web request</returns>
        internal HttpWebRequest prepareRequest(ARCRequest p_request)
        {
            // The URI is logged both on entry and on exit, so a missing exit entry shows which
            // request failed while it was being built.
            ILCLogging.HandleLogging("Entered prepareRequest for request" + p_request.URI, LogMessageType.TraceDebugBackgroundDiagnostic, LogMessagePriority.Low);
            HttpWebRequest request = null;

            // Clearing first means a retried ARCRequest does not keep the cookies and
            // Authorization header added on an earlier attempt.
            p_request.Headers.Clear();
            AllowWriteStreamBuffering = CommonUtilities.IsAllowWriteStreamBufferingEnabled();

            // Each of these getters returns an empty string when there is no context or session.
            // The IsNullOrEmpty checks below then leave out the matching header.
            string globalSessionID = getGlobalSessionID();
            string connectSid = getConnectSid();
            string iamAccessToken = getIAMAccessToken();

            // The single-sign-on session cookie is not sent on download-content requests, which
            // doGet and the other methods send to a rewritten download-domain URI.
            if(Context.currentContext != null && !Context.currentContext.User.IsDownloadContentRequest(p_request.URI)  && !string.IsNullOrEmpty(globalSessionID))
            {
                p_request.Headers.Add("Cookie: ssoGlobalSessionID=" + globalSessionID);
            }

            if(!string.IsNullOrEmpty(connectSid))
            {
                p_request.Headers.Add("Cookie: connect.sid=" + connectSid);
            }

            if(!string.IsNullOrEmpty(iamAccessToken))
            {
                // A newer token held globally wins over the session's token. For example, if the
                // session still holds token A but a refresh stored token B and raised the
                // generated flag, the header carries B. If both are A, or the flag is false, the
                // session's A is used.
                if(CommonUtilities.IAM_New_Access_Token_Generated &&
                    !string.IsNullOrEmpty(CommonUtilities.IAM_Access_Token) &&
                    string.Compare(iamAccessToken, CommonUtilities.IAM_Access_Token) != 0)
                {
                    p_request.Headers.Add("Authorization: Bearer " + CommonUtilities.IAM_Access_Token);
                }
                else
                {
                    p_request.Headers.Add("Authorization: Bearer " + iamAccessToken);
                }

            }

            // Both download request types ask for no compressed encoding. Every other request
            // allows gzip or deflate responses.
            if(!(p_request is DownloadDocumentByteRangeRequest) && !(p_request is DownloadDocumentRequest)) //TFS 32166
            {
                p_request.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip,deflate");
            }
            //Synch if the Proxy information is sent along with all requests
            if(Context.currentContext != null && Context.currentContext.Proxy != null)
            {
                // The proxy is copied onto the ARCRequest first. The do* methods then copy it onto
                // the HttpWebRequest they create.
                p_request.Proxy = Context.currentContext.Proxy.CurrentProxy;
            }

            //adding user agent
            if(Context.currentContext != null && Context.currentContext.User != null)
            {
                // Without a user context the agent string is built from the client id and the
                // application version, joined by a hyphen.
                p_request.UserAgent = Context.currentContext.User.GetUserAgent();
            }
            else
            {
                p_request.UserAgent = IL_CommBO.GetClientId() + "-" + CommonUtilities.GetAppVersion();
            }

            //Depending on the method invoke the appropriate function
            switch(p_request.Method)
            {
                // The method string must match exactly in upper case. Any other value leaves
                // request null, and the null checks below skip their steps so that null is
                // returned.
                case "GET":
                    request = doGet(p_request);
                    break;
                case "POST":
                    request = doPost(p_request);
                    break;
                case "PUT":
                    request = doPut(p_request);
                    break;
                case "DELETE":
                    request = doDelete(p_request);
                    break;

                default:
                    break;
            }

            // A Range header is added only when the request is of the byte-range type and has its
            // range flag set. Start and end come from the request object.
            if(p_request is DownloadDocumentByteRangeRequest && p_request.IsDownloadByteRangeRequest)
            {
                request.AddRange(p_request.RequestByteRangeStart, p_request.RequestByteRangeEnd);
            }

            //TFS 39960 serviceURL - Added condition to check if request is byterange request or not
            if(Context.currentContext != null && !(p_request is DownloadDocumentByteRangeRequest) && request != null)
            {
                // The container is static, so every RequestBuilder shares it. It is created once
                // and then reused for all later requests in the process.
                if(cookieCollection == null)
                {
                    cookieCollection = new CookieContainer();
                }

                if(!string.IsNullOrEmpty(globalSessionID))
                {
                    // The cookie is stored under the request's base address. Adding it again with
                    // the same name for the same address replaces the earlier value, so the
                    // container keeps the latest session id.
                    cookieCollection.Add(new Uri(p_request.BaseAddress), new Cookie("ssoGlobalSessionID", globalSessionID));
                }
                request.CookieContainer = cookieCollection;
            }

            //Setting to false to avoid memory load due to request buffering with huge uploads.
            //Fix for TFS 21060 - Default is changed to false as per this task - issue is fixed with reverting the earlier change - TFS 22088
            if(!(p_request is DownloadDocumentByteRangeRequest) && !CommonUtilities.IsAllowWriteStreamBufferingEnabled() && request != null)
            {
                // This runs after doPost has already written the body. It sets the property for
                // non-range requests whenever the configured buffering setting is off.
                request.AllowWriteStreamBuffering = false;
            }

            ILCLogging.HandleLogging("Exiting prepareRequest for request" + p_request.URI, LogMessageType.TraceDebugBackgroundDiagnostic, LogMessagePriority.Low);

            return request;
        }

        /// <summary>
        /// Reads the global session id from the current client session. It returns an empty string
        /// when there is no context or no session, never null from this method itself.
        /// </summary>
        private string getGlobalSessionID()
        {
            string globalSessionId = string.Empty;
            if(Context.currentContext != null && Context.currentContext.ClientSession != null)
            {
                globalSessionId = Context.currentContext.ClientSession.getGlobalSessionID();
            }

            return globalSessionId;
        }

        /// <summary>
        /// Same guard pattern as getGlobalSessionID: an empty string unless both the context and
        /// the client session exist.
        /// </summary>
        private string getIAMToken()
        {
            string iamTokenString = string.Empty;
            if(Context.currentContext != null && Context.currentContext.ClientSession != null)
            {
                iamTokenString = Context.currentContext.ClientSession.getIAMToken();
            }

            return iamTokenString;
        }

        /// <summary>
        /// Returns the connect.sid session value. prepareRequest sends it as a Cookie header
        /// whenever it is not empty.
        /// </summary>
        private string getConnectSid()
        {
            string connectSid = string.Empty;
            if(Context.currentContext != null && Context.currentContext.ClientSession != null)
            {
                connectSid = Context.currentContext.ClientSession.getConnectSid();
            }

            return connectSid;
        }
        /// <summary>
        /// Returns the session's access token. prepareRequest compares it with the globally held
        /// token to choose the bearer value.
        /// </summary>
        private string getIAMAccessToken()
        {
            string iamAccessToken = string.Empty;
            if(Context.currentContext != null && Context.currentContext.ClientSession != null)
            {
                iamAccessToken = Context.currentContext.ClientSession.getIAMAccessToken();
            }

            return iamAccessToken;
        }
        /// <summary>
        /// Same guard pattern as the other getters, returning an empty string when there is no
        /// session.
        /// </summary>
        private string getIAMRefreshToken()
        {
            string iamRefreshToken = string.Empty;
            if(Context.currentContext != null && Context.currentContext.ClientSession != null)
            {
                iamRefreshToken = Context.currentContext.ClientSession.getIAMRefreshToken();
            }

            return iamRefreshToken;
        }

        /// <summary>
        /// doGet: Makes a Get request to the server
        /// </summary>
        /// <param name="request">Request string</param>
        /// <returns>HTTPWeb Request type</returns>
        private HttpWebRequest doGet(ARCRequest request)
        {
            ILCLogging.HandleLogging("Entered doGet for request" + request.URI, LogMessageType.TraceDebugBackgroundDiagnostic, LogMessagePriority.Low);

            HttpWebRequest requestObject;
            // Download-content URIs are rewritten by the user object to the download domain. All
            // other URIs are used as given.
            if(Context.currentContext != null && Context.currentContext.User.IsDownloadContentRequest(request.URI))
            {
                requestObject = (HttpWebRequest)WebRequest.Create(Context.currentContext.User.ReformatURIForDownloadDomain(request.URI));
            }
            else
            {
                requestObject = (HttpWebRequest)WebRequest.Create(request.URI);
            }

            // The header collection is handed over as a whole, so the cookies, bearer token and
            // encoding set in prepareRequest travel with the request.
            requestObject.Headers = request.Headers;
            // 300000 ms is five minutes. It covers waiting for the response of a GET.
            requestObject.Timeout = 300000; // 5 minutes
            requestObject.Method = request.Method;
            requestObject.Proxy = request.Proxy;
            requestObject.UserAgent = request.UserAgent;
            requestObject.ContentType = request.ContentType;
            // KeepAlive false closes the connection after this request. The TCP keep-alive probes
            // set next apply only while the connection is open.
            requestObject.KeepAlive = false;
            SetTCPKeepAlive(requestObject);

            ILCLogging.HandleLogging("Finished doGet for request" + request.URI, LogMessageType.TraceDebugBackgroundDiagnostic, LogMessagePriority.Low);


            return requestObject;
        }

        /// <summary>
        /// Create a Stream for writing the request body to
        /// If EnableAsyncStreamForUploadRequests AppSetting is enabled, create stream Async, else do not create Async, work as usual.
        /// </summary>
        /// <param name="enableAsyncStreamForUploadRequests">EnableAsyncStreamForUploadRequests setting value</param>
        /// <param name="request">ARCRequest object to get the request type/method</param>
        /// <param name="postrequest">HttpWebRequest request object to check if timeout has been overriden already and use it in async stream request</param>
        /// <param name="uploadTimeoutMS">Upload timeout in minutes</param>
        /// <returns></returns>
        private Stream CreateRequestStream(bool enableAsyncStreamForUploadRequests, ARCRequest request, HttpWebRequest postrequest, int uploadTimeoutMS)
        {
            Stream createRequestStream = null;
            // The match is on the exact runtime type name, so only CreateDocumentRequest uploads
            // can use the timed stream. The configured timeout is in minutes, so a setting of 5
            // becomes 300000 ms.
            if(enableAsyncStreamForUploadRequests && request.GetType().Name.ToString() == "CreateDocumentRequest") //TFS 66518 - Handled only for Upload
            {
                //TFS 57739 - If the setting is enabled, use the Async stream, else use the old code
                createRequestStream = postrequest.GetRequestStreamWithTimeout(uploadTimeoutMS * 60000);
            }
            else
            {
                //TFS 76699 for upload :- Setting timeout to 60 mins
                if(request.GetType().Name.ToString() == "CreateDocumentRequest")
                {
                    // 3600000 ms is 60 minutes. The request Timeout also bounds GetRequestStream,
                    // so large uploads get a longer window than the five minutes set in doPost.
                    postrequest.Timeout = 3600000; //60 min
                }
                // For request types other than CreateDocumentRequest, the Timeout already set on
                // the web request stays in effect.
                createRequestStream = postrequest.GetRequestStream();
            }

            return createRequestStream;
        }

        /// <summary>
        /// doPost: Makes a Post request to the server
        /// </summary>
        /// <param name="request">ARC Request</param>
        /// <returns>The Web request to server</returns>
        private HttpWebRequest doPost(ARCRequest request)
        {
            ILCLogging.HandleLogging("Entered doPost for request" + request.URI, LogMessageType.TraceDebugBackgroundDiagnostic, LogMessagePriority.Low);
            HttpWebRequest webRequest;
            // Read once per POST. It is passed to CreateRequestStream only on the non-chunked
            // attachment path.
            int uploadTimeoutMS = CommonUtilities.GetUploadTimeout();


            // Same URI rewriting for download-content requests as in doGet.
            if(Context.currentContext != null && Context.currentContext.User.IsDownloadContentRequest(request.URI))
            {
                webRequest = (HttpWebRequest)WebRequest.Create(Context.currentContext.User.ReformatURIForDownloadDomain(request.URI));
            }
            else
            {
                webRequest = (HttpWebRequest)WebRequest.Create(request.URI);
            }
            webRequest.Headers = request.Headers;
            webRequest.Method = request.Method;
            webRequest.Proxy = request.Proxy;
            webRequest.UserAgent = request.UserAgent;
            webRequest.KeepAlive = false;
            // Requests whose type is named getWorkspaceAction keep the framework's default timeout
            // of 100 seconds. All other POSTs get five minutes.
            if(request.GetType().Name.ToString() != "getWorkspaceAction")
            {
                webRequest.Timeout = 300000; // 5 minutes;
            }
            //TFS 41719, getWorkspaceAction - having exception in step 1 GET WSObjectAttributes
            webRequest.ServicePoint.Expect100Continue = CommonUtilities.GetExpect100Continue();
            // Expect100Continue and keep-alive are set on the ServicePoint, which is shared by
            // every request to the same host, not just this one.
            SetTCPKeepAlive(webRequest);

            // Requests with an attachment compute their length below from the header, the body and
            // the footer instead of taking contentLength.
            if(!request.hasAttachment)
            {
                webRequest.ContentLength = request.contentLength;
            }

            webRequest.ContentType = request.ContentType;

            if(request.hasAttachment)
            {
                // File access exceptions raised anywhere in this block are turned into
                // FileAccessException by the catch below, and this includes errors rethrown from
                // the callback chain.
                try
                {
                    //Reset the FS for multiple requests
                    if(request.ChunkInfo == null && request.fs != null)
                    {
                        //TFS 35206 - directories content POST saying long POST request length
                        //This property gets set after the write to the stream is compled and has to be reset 
                        //back to 0 for multiple attempts. This will fix the issue as well as general multiple requests with the
                        //same stream issue
                        request.fs.Position = 0;
                    }

                    byte[] headerBytes = Encoding.UTF8.GetBytes(request.FileHeaderData);
                    byte[] footerBytes = Encoding.UTF8.GetBytes(request.FileFooterData);
                    // The length covers the header, the file and the footer. For example, a
                    // 200-byte header, a 1,000,000-byte file and a 50-byte footer give 1,000,250.
                    webRequest.ContentLength = headerBytes.Length + request.fs.Length + footerBytes.Length;

                    //BUG34788 - FIX - 4 - exception-in-yes-to-retry-files-with-extensions-ppt-xls
                    webRequest.AllowWriteStreamBuffering = false;

                    // When buffering is off, ContentLength must be set before GetRequestStream and
                    // must equal the bytes actually written, or the request fails.
                    if(request.ChunkInfo != null)
                    {
                        // A chunked request sends only its chunk. With the same 200-byte header
                        // and 50-byte footer, a 4,194,304-byte chunk gives 4,194,554.
                        webRequest.ContentLength = headerBytes.Length + request.ChunkInfo.ChunkSize + footerBytes.Length;
                        Stopwatch performanceMeasure = null;
                        try
                        {
                            if(request.MeasurePerformance)
                            {
                                performanceMeasure = new Stopwatch();
                                performanceMeasure.Start();
                            }
                        }
                        catch { }


                        // The chunk is written by a chain of asynchronous callbacks that
                        // WriteDataAsync starts with the header. This thread only waits for that
                        // chain.
                        using(Stream localStream = webRequest.GetRequestStream())
                        {
                            try
                            {
                                // Clearing both flags before starting matters because the instance
                                // can be reused. Otherwise a previous upload's error or completion
                                // would end this wait at once.
                                _uploadError = null;
                                _chunkDataSent = false;
                                WriteDataAsync(localStream, request, headerBytes, footerBytes);
                            }
                            catch(Exception ex)
                            {
                                // An exception thrown while starting the chain is logged and kept
                                // in _uploadError. The loop below then rethrows it after its first
                                // one-second sleep.
                                ILCException.HandleException(new Exception("In Prepare Request , after WriteDataAsync , Exception" + ex.ToString()), LogMessageType.Error);
                                _uploadError = ex;
                            }

                            // The loop polls once a second, so finishing, stopping or failing is
                            // noticed up to a second after the callback sets the flag.
                            while(!_chunkDataSent)
                            {
                                try
                                {
                                    Thread.Sleep(1000);
                                }
                                catch(Exception)
                                {
                                    //Nothing to handle here
                                }

                                if(_uploadStopped)
                                {
                                    webRequest.Abort();
                                    // A stopped upload aborts the request and returns null, and
                                    // prepareRequest passes that null on to its caller.
                                    return null; 
                                }
                                if(_uploadError != null)
                                {
                                    // Errors caught on the callback thread are rethrown here and
                                    // pass through the same exception mapping as synchronous file
                                    // errors.
                                    throw _uploadError;
                                }
                            }

                        }
                        try
                        {
                            if(performanceMeasure != null)
                            {
                                performanceMeasure.Stop();
                                request.TimeElapsed = performanceMeasure.Elapsed;
                            }
                        }
                        catch
                        {

                        }
                    }
                    else
                    {
                        //TFS 49200 GESDK FD WS_regression_local_WS_OP1- Createdocument - Fiddle diagnostics
                        //Added validation to make Open file method async as it is redundant code

                        var asyncStreamSetting = string.Empty;
                        // A missing setting or a value that does not parse leaves
                        // enableAsyncStreamForUploadRequests false, which uses the plain
                        // GetRequestStream path.
                        asyncStreamSetting = Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue("EnableAsyncStreamForUploadRequests");
                        bool enableAsyncStreamForUploadRequests;
                        Boolean.TryParse(asyncStreamSetting, out enableAsyncStreamForUploadRequests);

                        Stopwatch performanceMeasure2 = null;
                        try
                        {
                            if(request.MeasurePerformance)
                            {
                                performanceMeasure2 = new Stopwatch();
                                performanceMeasure2.Start();
                            }
                        }
                        catch { }

                        // The stream may come with a longer timeout for CreateDocumentRequest. Its
                        // header, body and footer are written in order to match the ContentLength
                        // set above.
                        using(Stream localStream = CreateRequestStream(enableAsyncStreamForUploadRequests, request, webRequest, uploadTimeoutMS))
                        {
                            // Write the header
                            localStream.Write(headerBytes, 0, headerBytes.Length);

                            // Send the body
                            byte[] buffer = new byte[Math.Min(131072L, request.fs.Length)];
                            // The buffer holds at most 128 KB. A 50,000-byte file gets a
                            // 50,000-byte buffer, and an empty file gets a zero-length buffer, so
                            // the first Read returns 0 and only the header and footer are sent.
                            int bytesRead = 0;
                            ILCLogging.HandleLogging("Started transferring stream: " + DateTime.Now, LogMessageType.Trace, LogMessagePriority.High);

                            while((bytesRead = request.fs.Read(buffer, 0, buffer.Length)) != 0)
                            {
                                localStream.Write(buffer, 0, bytesRead);
                            }

                            // Write the footer
                            localStream.Write(footerBytes, 0, footerBytes.Length);
                        }
                        try
                        {
                            if(performanceMeasure2 != null)
                            {
                                performanceMeasure2.Stop();
                                request.TimeElapsed = performanceMeasure2.Elapsed;
                            }
                        }
                        catch
                        {

                        }
                    }
                }
                catch(Exception e)
                {
                    // Each file error becomes a FileAccessException with its own error code, is
                    // logged, and is then thrown. Anything that matches none of these types is
                    // rethrown unchanged.
                    if(e is AccessViolationException)
                    {
                        FileAccessException accessViolationException = new FileAccessException("Cannot read file - Access is denied", e);
                        accessViolationException.ErrorCode = "IL_3_003_005";
                        ILCException.HandleException(accessViolationException, Common.Utilities.LogMessageType.Error);
                        throw accessViolationException;
                    }
                    else if(e is UnauthorizedAccessException)
                    {
                        FileAccessException unauthorizedAccessException = new FileAccessException("Cannot read file - Access is denied because of specific type of security on file", e);
                        unauthorizedAccessException.ErrorCode = "IL_3_003_006";
                        ILCException.HandleException(unauthorizedAccessException, Common.Utilities.LogMessageType.Error);
                        throw unauthorizedAccessException;
                    }
                    else if(e is DirectoryNotFoundException)
                    {
                        FileAccessException directoryNotFoundException = new FileAccessException("The file directory is not present at specified path", e);
                        directoryNotFoundException.ErrorCode = "IL_3_003_007";
                        ILCException.HandleException(directoryNotFoundException, Common.Utilities.LogMessageType.Error);
                        throw directoryNotFoundException;
                    }
                    else if(e is FileNotFoundException)
                    {
                        FileAccessException fileNotFoundException = new FileAccessException("The file is not present at specified path", e);
                        fileNotFoundException.ErrorCode = "IL_3_003_008";
                        ILCException.HandleException(fileNotFoundException, Common.Utilities.LogMessageType.Error);
                        throw fileNotFoundException;
                    }
                    else if(e is IOException)
                    {
                        FileAccessException unexpectedError = new FileAccessException("Error Opening the File (" + e.Message + ")", e);
                        unexpectedError.ErrorCode = "IL_3_003_009";
                        ILCException.HandleException(unexpectedError, Common.Utilities.LogMessageType.Error);
                        throw unexpectedError;
                    }
                    else
                    {
                        throw e;
                    }
                }
            }
            else if(request.hasContentBytes && request.contentBytes != null)
            {
                // This path needs both FileHeaderData and FileFooterData to be non-null, because
                // encoding a null string throws ArgumentNullException.
                byte[] headerBytes = System.Text.Encoding.UTF8.GetBytes(request.FileHeaderData);
                byte[] footerBytes = System.Text.Encoding.UTF8.GetBytes(request.FileFooterData);


                // For example, a 100-byte header, 2,000 content bytes and a 40-byte footer give
                // 2,140 bytes, which is exactly what the three writes below send.
                webRequest.ContentLength = headerBytes.Length + request.contentBytes.Length + footerBytes.Length;

                //BUG34788 - FIX - 5 - exception-in-yes-to-retry-files-with-extensions-ppt-xls
                webRequest.AllowWriteStreamBuffering = false;

                using(Stream localStream = webRequest.GetRequestStream())
                {
                    // Write the header
                    localStream.Write(headerBytes, 0, headerBytes.Length);

                    // Send the body
                    localStream.Write(request.contentBytes, 0, request.contentBytes.Length);

                    // Write the footer
                    localStream.Write(footerBytes, 0, footerBytes.Length);
                }
            }
            else
            {
                byte[] headerBytes = null;
                byte[] footerBytes = null;

                // On this path the header and footer are optional. Each one is encoded only when
                // its string is not empty.
                if(!string.IsNullOrEmpty(request.FileHeaderData))
                {
                    headerBytes = System.Text.Encoding.UTF8.GetBytes(request.FileHeaderData);
                }
                if(!string.IsNullOrEmpty(request.FileFooterData))
                {
                    footerBytes = System.Text.Encoding.UTF8.GetBytes(request.FileFooterData);
                }

                int iContentLength = 0;

                if(headerBytes != null && headerBytes.Length > 0)
                {
                    iContentLength += headerBytes.Length;
                }

                if(request.contentBytes != null && request.contentBytes.Length > 0)
                {
                    iContentLength += request.contentBytes.Length;
                }

                if(footerBytes != null && footerBytes.Length > 0)
                {
                    iContentLength += footerBytes.Length;
                }

                // When the total is 0, ContentLength is left unset. Otherwise the DataStream length,
                // which the loop below streams after the header, is added to it.
                if(iContentLength > 0)
                {
                    webRequest.ContentLength = iContentLength + (request.DataStream != null ? request.DataStream.Length : 0);
                }


                Stopwatch performanceMeasure = null;
                try
                {
                    if(request.MeasurePerformance)
                    {
                        performanceMeasure = new Stopwatch();
                        performanceMeasure.Start();
                    }
                }
                catch { }

                using(Stream localStream = webRequest.GetRequestStream())
                {
                    // The position is reset inside the using block, before any read, so a request
                    // built again from the same ARCRequest sends its body from the start.
                    if(request.DataStream != null)
                    {
                        //TFS 35206 - directories content POST saying long POST request length
                        //This property gets set after the write to the stream is compled and has to be reset 
                        //back to 0 for multiple attempts. This will fix the issue as well as general multiple requests with the
                        //same stream issue
                        request.DataStream.Position = 0;
                    }
                    if(headerBytes != null && headerBytes.Length > 0)
                    {
                        localStream.Write(headerBytes, 0, headerBytes.Length);
                    }
                    int iBytesRead = 0;

                    // The copy uses a 100 KB buffer (102,400 bytes). If DataStream is null,
                    // iBytesRead stays 0 and the loop ends after one pass, so only the header and
                    // footer are written.
                    var buffer = new byte[100 * 1024];
                    do
                    {
                        // This whole branch runs only when hasAttachment is false, so each pass
                        // reads from DataStream.
                        if(!request.hasAttachment)
                        {
                            if(request.DataStream != null)
                            {
                                iBytesRead = request.DataStream.Read(buffer, 0, buffer.Length);
                            }
                        }
                        else
                        {
                            iBytesRead = request.fs.Read(buffer, 0, buffer.Length);
                        }

                        if(iBytesRead > 0)
                            localStream.Write(buffer, 0, iBytesRead);

                    } while(iBytesRead > 0);

                    if(footerBytes != null && footerBytes.Length > 0)
                    {
                        // Write the footer
                        localStream.Write(footerBytes, 0, footerBytes.Length);
                    }
                }
                try
                {
                    if(performanceMeasure != null)
                    {
                        performanceMeasure.Stop();
                        request.TimeElapsed = performanceMeasure.Elapsed;
                    }
                }
                catch
                {

                }
            }
            ILCLogging.HandleLogging("Finished doPost for request" + request.URI, LogMessageType.TraceDebugBackgroundDiagnostic, LogMessagePriority.Low);
            return webRequest;
        }


        /// <summary>
        /// Only sets a flag. The running upload stops after its current data write completes, and
        /// UploadStopped turns true once the callback has acted on the flag.
        /// </summary>
        public void RequestStopUpload()
        {
            _uploadStopReqested = true;
        }

        public bool UploadStopped
        {
            get
            {
                return _uploadStopped;
            }
        }

        /// <summary>
        /// Starts the chain by writing the header asynchronously and returns at once. Every later
        /// write is issued from AsynchWriteCallback.
        /// </summary>
        private void WriteDataAsync(Stream requestStream, ARCRequest p_request, byte[] headerBytes, byte[] footerBytes)
        {
            // The stop flags are reset for this upload, and _isStartMetaData tells the first
            // callback that the write it completes is the header.
            _uploadStopReqested = false;
            _uploadStopped = false;
            _isStartMetaData = true;


            SynchronousWriteInfo syncwriteInfo = null;

            try
            {

                // The file stream is the source when present. Otherwise DataStream is used, and it
                // must be non-null for the non-chunked callback path.
                if(p_request.fs != null)
                {
                    syncwriteInfo = new SynchronousWriteInfo(headerBytes, requestStream, p_request.ChunkInfo, footerBytes, p_request.fs);
                }
                else
                {
                    syncwriteInfo = new SynchronousWriteInfo(headerBytes, requestStream, p_request.ChunkInfo, footerBytes, p_request.DataStream);
                }

                // The state object carries the network stream, the chunk details, the footer and
                // the source stream to each callback in the chain.
                requestStream.BeginWrite(headerBytes, 0, headerBytes.Length, new AsyncCallback(AsynchWriteCallback), syncwriteInfo);
            }
            catch(Exception)
            {
                //TFS 57492
                throw;
            }


        }

        //TFS 58732 - Introduce event
        /// <summary>
        ///  Delegate void type
        /// </summary>
        /// <param name="totalDataUploaded"></param>
        public delegate void ProgressBarEventHandler(double totalDataUploaded);

        /// <summary>
        /// Event
        /// </summary>
        public event ProgressBarEventHandler UpdateProgressBarInBytes;

        /// <summary>
        /// Raise Event
        /// </summary>
        /// <param name="totalDataUploaded"></param>
        protected virtual void OnUpdateProgressBar(double totalDataUploaded)
        {
            // Invokes the subscribers directly. It is raised from AsynchWriteCallback, which can
            // run on a thread other than the one that called doPost.
            if (UpdateProgressBarInBytes != null)
            {
                UpdateProgressBarInBytes(totalDataUploaded);
            }
        }


        /// <summary>
        /// Checks for subscribers and then defers to OnUpdateProgressBar, which checks again before
        /// raising the event.
        /// </summary>
        private void HandleUpdateProgressBarInBytes(double totalDataUploaded)
        {
            if (UpdateProgressBarInBytes != null)
            {
                OnUpdateProgressBar(totalDataUploaded);
            }
        }


        /// <summary>
        /// Works as a three-phase state machine driven by _isStartMetaData and _isEndMetadata: the
        /// header completes and the first body write starts, data writes repeat until _totalSent
        /// reaches _totalAvailable, then the footer completes and the streams close.
        /// </summary>
        private void AsynchWriteCallback(IAsyncResult ar)
        {
            try
            {

                SynchronousWriteInfo syncwriteInfo = ar.AsyncState as SynchronousWriteInfo;

                if(_isStartMetaData) //for chunking
                {
                    _isStartMetaData = false;

                    // EndWrite finishes the pending write and surfaces its I/O errors. These are
                    // caught below and stored in _uploadError.
                    syncwriteInfo.NetworkStream.EndWrite(ar);
                    syncwriteInfo.NetworkStream.Flush();

                    if(syncwriteInfo.ChunkInfo != null)
                    {
                        _totalAvailable = syncwriteInfo.ChunkInfo.ChunkSize;
                        // The chunked path opens its own read handle on the file, with ReadWrite
                        // sharing, and seeks to the chunk's start. This is why doPost does not
                        // reset fs for chunks.
                        syncwriteInfo.ChunkInfo.FileStream = syncwriteInfo.ChunkInfo.File.FileData.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        syncwriteInfo.ChunkInfo.FileStream.Position = syncwriteInfo.ChunkInfo.StartPosition;
                        syncwriteInfo.ChunkInfo.Position = 0;

                        // The buffer is the size of the whole chunk. A 4 MB chunk is therefore
                        // read and written in one write unless ChunkInfo.Read returns fewer bytes.
                        byte[] byteArray1 = new byte[(int)syncwriteInfo.ChunkInfo.ChunkSize];
                        chunkBufferSize = byteArray1.Length;

                        int numRead = 0;// 
                        numRead = syncwriteInfo.ChunkInfo.Read(byteArray1, 0, byteArray1.Length);

                        progressBytesSent = numRead;

                        syncwriteInfo.ByteArray = byteArray1;
                        syncwriteInfo.NetworkStream.BeginWrite(byteArray1, 0, numRead, new AsyncCallback(AsynchWriteCallback), syncwriteInfo);
                    }
                    else
                    {
                        //TFS 51062 - Issue with Qlik sense using a license which does not provide unrestricted access
                        _totalAvailable = syncwriteInfo.LocalStream.Length;
                        syncwriteInfo.LocalStream.Position = 0;
                        // The non-chunked buffer holds at most 16 KB. A 40,000-byte stream is sent
                        // as writes of 16384, 16384 and 7232 bytes, after which _totalSent reaches
                        // 40,000 and the footer is written.
                        byte[] byteArray1 = new byte[(int)Math.Min(16384, syncwriteInfo.LocalStream.Length)];
                        chunkBufferSize = byteArray1.Length;

                        int numRead = 0;// 
                        numRead = syncwriteInfo.LocalStream.Read(byteArray1, 0, byteArray1.Length);

                        progressBytesSent = numRead;

                        syncwriteInfo.ByteArray = byteArray1;
                        syncwriteInfo.NetworkStream.BeginWrite(byteArray1, 0, numRead, new AsyncCallback(AsynchWriteCallback), syncwriteInfo);
                    }

                }
                else if(_isEndMetadata)
                {
                    _isEndMetadata = false;

                    syncwriteInfo.NetworkStream.EndWrite(ar);
                    syncwriteInfo.NetworkStream.Flush();
                    // Closing the network stream completes the request body. A non-chunked source
                    // stream is closed here too, while a chunk's own file handle is left open on
                    // this path.
                    syncwriteInfo.NetworkStream.Close();
                    if(syncwriteInfo.ChunkInfo == null)
                    {
                        syncwriteInfo.LocalStream.Close();
                    }
                    // This is the only place the flag turns true, and it releases the polling loop
                    // in doPost.
                    _chunkDataSent = true;
                }
                else
                {
                    syncwriteInfo.NetworkStream.EndWrite(ar);
                    syncwriteInfo.NetworkStream.Flush();
                    _totalSent += progressBytesSent;
                    // The event reports the size of the write just completed, not a running total.
                    // Subscribers must add the values up themselves.
                    OnUpdateProgressBar(Convert.ToDouble(progressBytesSent));

                    // The stop check comes after a data write has completed. The footer is then
                    // never sent, the source is closed, and doPost aborts the request.
                    if(_uploadStopReqested)
                    {
                        if(syncwriteInfo.ChunkInfo != null)
                        {
                            syncwriteInfo.ChunkInfo.FileStream.Close();
                        }
                        else
                        {
                            syncwriteInfo.LocalStream.Close();
                        }
                        _uploadStopped = true;
                        return;
                    }


                    // While bytes remain, another buffer of chunkBufferSize is read and written.
                    // When the total is reached, the footer write is started with _isEndMetadata
                    // set.
                    if(_totalSent < _totalAvailable)
                    {
                        byte[] byteArray1 = new byte[chunkBufferSize];

                        int numRead = 0;
                        if(syncwriteInfo.ChunkInfo != null)
                        {
                            numRead = syncwriteInfo.ChunkInfo.Read(byteArray1, 0, byteArray1.Length);
                        }
                        else
                        {
                            numRead = syncwriteInfo.LocalStream.Read(byteArray1, 0, byteArray1.Length);
                        }
                        progressBytesSent = numRead;

                        syncwriteInfo.ByteArray = byteArray1;
                        syncwriteInfo.NetworkStream.BeginWrite(byteArray1, 0, numRead, new AsyncCallback(AsynchWriteCallback), syncwriteInfo);

                    }
                    else
                    {
                        _isEndMetadata = true;
                        syncwriteInfo.ByteArray = syncwriteInfo.FooterBytes;
                        syncwriteInfo.NetworkStream.BeginWrite(syncwriteInfo.ByteArray, 0, syncwriteInfo.ByteArray.Length, new AsyncCallback(AsynchWriteCallback), syncwriteInfo);
                    }
                }
            }
            catch(WebException ex)
            {
                _uploadError = ex;
            }
            catch(Exception ex)
            {
                _uploadError = ex;
            }
        }

        private void SetTCPKeepAlive(HttpWebRequest request)
        {
            //This functionality is supported same as conntect. So DCT will be also taken care
            try
            {
                // When enabled, keep-alive probes are set on this request's ServicePoint using the
                // configured idle time and interval.
                if(CommonUtilities.GetEnableKeepAlive())
                {
                    //TFS 58683 -APP KeepAlive with different PlatformFramework Methods
                    request.ServicePoint.SetTcpKeepAlive(true, CommonUtilities.GetKeepAliveTime(), CommonUtilities.GetKeepAliveInterval());
                }
            }
            catch(Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                //set default values as fail safe
                System.Net.ServicePointManager.SetTcpKeepAlive(true, 60000, 1000);
            }
        }
        /// <summary>
        /// Execute's the WS request for put
        /// </summary>
        /// <param name="request">request file</param>
        /// <returns>HttpWebRequest</returns>
        private HttpWebRequest doPut(ARCRequest request)
        {
            ILCLogging.HandleLogging("Entered doPut for request" + request.URI, LogMessageType.TraceDebugBackgroundDiagnostic, LogMessagePriority.Low);
            HttpWebRequest webRequest;
            // Same download-domain rewriting as the other methods. Unlike doGet and doPost, no
            // timeout or TCP keep-alive is set here, so the framework defaults apply.
            if(Context.currentContext != null && Context.currentContext.User.IsDownloadContentRequest(request.URI))
            {
                webRequest = (HttpWebRequest)WebRequest.Create(Context.currentContext.User.ReformatURIForDownloadDomain(request.URI));
            }
            else
            {
                webRequest = (HttpWebRequest)WebRequest.Create(request.URI);
            }

            webRequest.Headers = request.Headers;
            webRequest.Method = request.Method;
            webRequest.Proxy = request.Proxy;
            webRequest.UserAgent = request.UserAgent;
            // contentLength must equal the number of bytes left in DataStream, because the copy
            // below sends everything from the stream's current position.
            webRequest.ContentLength = request.contentLength;
            webRequest.ContentType = request.ContentType;
            webRequest.KeepAlive = false;

            // DataStream must be non-null. It is copied in 10,240-byte blocks and is not rewound
            // first.
            using(Stream localStream = webRequest.GetRequestStream())
            {
                int numRead = 0;
                byte[] buffer = new byte[10240];
                do
                {
                    numRead = request.DataStream.Read(buffer, 0, buffer.Length);

                    if(numRead > 0)
                        localStream.Write(buffer, 0, numRead);

                } while(numRead > 0);
                localStream.Close();
            }
            ILCLogging.HandleLogging("Finished doPut for request" + request.URI, LogMessageType.TraceDebugBackgroundDiagnostic, LogMessagePriority.Low);
            return webRequest;
        }

        /// <summary>
        /// Executed the WS call for Delete
        /// </summary>
        /// <param name="request">Request file</param>
        /// <returns>HttpWebRequest</returns>
        private HttpWebRequest doDelete(ARCRequest request)
        {
            ILCLogging.HandleLogging("Entered doDelete for request" + request.URI, LogMessageType.TraceDebugBackgroundDiagnostic, LogMessagePriority.Low);
            HttpWebRequest webRequest;
            // Builds the DELETE the same way as doPut, including copying DataStream into the body
            // in 10,240-byte blocks.
            if(Context.currentContext != null && Context.currentContext.User.IsDownloadContentRequest(request.URI))
            {
                webRequest = (HttpWebRequest)WebRequest.Create(Context.currentContext.User.ReformatURIForDownloadDomain(request.URI));
            }
            else
            {
                webRequest = (HttpWebRequest)WebRequest.Create(request.URI);
            }

            webRequest.Headers = request.Headers;
            webRequest.Method = request.Method;
            webRequest.Proxy = request.Proxy;
            webRequest.UserAgent = request.UserAgent;
            // As in doPut, the declared length must match the remaining bytes of DataStream, which
            // is read from its current position.
            webRequest.ContentLength = request.contentLength;
            webRequest.ContentType = request.ContentType;
            webRequest.KeepAlive = false;

            using(Stream localStream = webRequest.GetRequestStream())
            {
                int numRead = 0;
                byte[] buffer = new byte[10240];
                do
                {
                    numRead = request.DataStream.Read(buffer, 0, buffer.Length);
                    if(numRead > 0)
                    {
                        localStream.Write(buffer, 0, numRead);
                    }
                } while(numRead > 0);

                localStream.Close();
            }
            ILCLogging.HandleLogging("Finished doDelete for request" + request.URI, LogMessageType.TraceDebugBackgroundDiagnostic, LogMessagePriority.Low);
            return webRequest;
        }

        #endregion "Request Methods"
    }


    //TFS 58733 - Modified Class type as Public
    public class SynchronousWriteInfo
    {
        /// <summary>
        /// Holds the buffer of the write in flight, which keeps it referenced until that write
        /// completes.
        /// </summary>
        public byte[] ByteArray { get; set; }
        /// <summary>
        /// The HTTP request stream that every asynchronous write in the chain targets. The footer
        /// callback closes it.
        /// </summary>
        public System.IO.Stream NetworkStream { get; set; }
        /// <summary>
        /// Null for non-chunked uploads. The callback checks this field to choose between the chunk
        /// reader and LocalStream.
        /// </summary>
        public FileChunkDetail ChunkInfo { get; set; }
        public byte[] FooterBytes { get; set; }
        /// <summary>
        /// The non-chunked source: the attachment's file stream when present, otherwise the
        /// request's DataStream.
        /// </summary>
        public Stream LocalStream { get; set; }
        /// <summary>
        /// Passed as the AsyncState of each BeginWrite. The same instance is handed on through the
        /// whole chain for one upload.
        /// </summary>
        public SynchronousWriteInfo(byte[] byteArray, Stream stream, FileChunkDetail chunkInfo, byte[] footerBytes, Stream localStream)
        {
            ByteArray = byteArray;
            NetworkStream = stream;
            ChunkInfo = chunkInfo;
            FooterBytes = footerBytes;
            LocalStream = localStream;

        }
    }
}
