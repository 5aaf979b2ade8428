/*
 * Turns an ARCRequest into a ready HttpWebRequest. prepareRequest fills the ARCRequest's headers,
 * proxy and user agent from the current Context, then hands it to a builder for its method. That
 * builder creates the HttpWebRequest, copies those settings over and, for POST, PUT and DELETE,
 * writes the body. Session cookies are also added to one CookieContainer shared by all instances.
 * A chunked file upload runs as a chain of BeginWrite callbacks (header, data pieces, footer)
 * while the calling thread polls instance flags once a second; RequestStopUpload makes that chain
 * stop and doPost return null.
 */
using System;
using System.Net;
using System.IO;
using System.Threading;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// Builds HttpWebRequest objects for ARC requests.
    /// </summary>
    internal class RequestBuilder
    {
        /// <summary>
        /// Static and shared by every RequestBuilder. It is created on the first request that gets
        /// cookies and then reused, so cookies added for one request stay in the container for
        /// later ones.
        /// </summary>
        private static volatile CookieContainer cookieCollection;
        private bool AllowWriteStreamBuffering;

        /// <summary>
        /// Prepare HttpWebRequest for the ARC request.
        /// </summary>
        /// <param name="p_request"></param>
        /// <returns></returns>
        internal HttpWebRequest prepareRequest(ARCRequest p_request)
        {
            ILCLogging.HandleLogging("Entered prepareRequest for request" + p_request.URI, LogMessageType.Trace, LogMessagePriority.Normal);
            HttpWebRequest request = null;
            // Headers are cleared first so that preparing the same ARCRequest again does not stack
            // a second copy of the Cookie, Authorization and Accept-Encoding headers added below.
            p_request.Headers.Clear();
            AllowWriteStreamBuffering= CommonUtilities.IsAllowWriteStreamBufferingEnabled();
            // Each getter returns string.Empty when there is no current context or client session,
            // so the IsNullOrEmpty checks below then skip the matching header or cookie.
            var globalSessionID = getGlobalSessionID();
            var iamToken = getIAMToken();
            var connectSid = getConnectSid();
            var iamAccessToken = getIAMAccessToken();
            var iamRefreshToken = getIAMRefreshToken();
            // We should not impact this method to send cookies for any other WSB requests that does not use the generic logic in ArcContent
            if (Context.currentContext != null
                && !Context.currentContext.User.IsDownloadContentRequest(p_request.URI)
                && !string.IsNullOrEmpty(globalSessionID))
            {
                //Adding Sticky Session Support Request Headers
                p_request.Headers.Add("Cookie: ssoGlobalSessionID=" + globalSessionID);
            }

            // connect.sid goes out as its own Cookie header whenever the session has one,
            // including for download-content requests that skip the ssoGlobalSessionID header
            // above.
            if (!string.IsNullOrEmpty(connectSid))
            {
                p_request.Headers.Add("Cookie: connect.sid=" + connectSid);
            }

            if (!string.IsNullOrEmpty(iamAccessToken))
            {
                // The access token is sent as a Bearer token only when the client session holds a
                // non-empty one.
                p_request.Headers.Add("Authorization: Bearer " + iamAccessToken);

            }

            // DownloadDocumentRequest is the only type that does not ask for gzip or deflate
            // encoding; every other request advertises both.
            if (!(p_request is Request.DownloadDocumentRequest))
            {
                p_request.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip,deflate");
            }
            // Without a context or proxy object, the ARCRequest keeps whatever Proxy it already
            // had.
            if (Context.currentContext != null && Context.currentContext.Proxy != null)
                p_request.Proxy = Context.currentContext.Proxy.CurrentProxy;
            if (Context.currentContext != null && Context.currentContext.User != null)
                p_request.UserAgent = Context.currentContext.User.GetUserAgent();
            else
            {
                // Fallback user agent when there is no context or user, built as the client id, a
                // hyphen and the application version.
                p_request.UserAgent = ConnectionParameters.GetClientId() + "-" + CommonUtilities.GetAppVersion();
            }
            // Any other method leaves request null. The AllowWriteStreamBuffering step below then
            // skips it.
            switch (p_request.Method)
            {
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
            // We should not impact this method to send cookies for any other WSB requests that does not use the generic logic in ArcContent
            if (Context.currentContext != null
                && !Context.currentContext.User.IsDownloadContentRequest(p_request.URI)
                && request != null)
            {
                // Reached only for non-download requests that produced an HttpWebRequest. The
                // session cookies go into the shared container as well as into the Cookie headers
                // added earlier, keyed to the request's BaseAddress.
                if (cookieCollection == null)
                {
                    cookieCollection = new CookieContainer();
                }
                if (!string.IsNullOrEmpty(globalSessionID))
                {
                    // new Uri(BaseAddress) throws UriFormatException when BaseAddress is not an
                    // absolute URI, so a bad base address fails the whole preparation after the
                    // body may already have been written.
                    cookieCollection.Add(new Uri(p_request.BaseAddress), new Cookie("ssoGlobalSessionID", globalSessionID));
                }
                if (!string.IsNullOrEmpty(connectSid))
                {
                    cookieCollection.Add(new Uri(p_request.BaseAddress), new Cookie("connect.sid", connectSid));
                }
                // Every qualifying request points at the same static container, so cookies that
                // responses set are stored there and sent with later requests too.
                request.CookieContainer = cookieCollection;
            }

            // Reads the setting again rather than the field set at the start. Buffering is turned
            // off only when the setting is disabled; otherwise the HttpWebRequest keeps what its
            // builder set.
            if (request != null && !CommonUtilities.IsAllowWriteStreamBufferingEnabled())
            {
                request.AllowWriteStreamBuffering = false;
            }
            ILCLogging.HandleLogging("Exiting prepareRequest for request" + p_request.URI, LogMessageType.Trace, LogMessagePriority.Normal);
            // Null when the method is not GET, POST, PUT or DELETE, or when a chunked upload was
            // stopped inside doPost.
            return request;
        }

        /// <summary>
        /// All five getters share one pattern: an empty string unless both Context.currentContext
        /// and its ClientSession exist, and then the session's value as returned.
        /// </summary>
        private string getGlobalSessionID()
        {
            var globalSessionID = string.Empty;
            if (Context.currentContext != null && Context.currentContext.ClientSession != null)
            {
                globalSessionID = Context.currentContext.ClientSession.getGlobalSessionID();
            }

            return globalSessionID;
        }

        private string getIAMToken()
        {
            var iamToken = string.Empty;
            if (Context.currentContext != null && Context.currentContext.ClientSession != null)
            {
                iamToken = Context.currentContext.ClientSession.getIAMToken();
            }

            return iamToken;
        }

        private string getConnectSid()
        {
            var connectSid = string.Empty;
            if (Context.currentContext != null && Context.currentContext.ClientSession != null)
            {
                connectSid = Context.currentContext.ClientSession.getConnectSid();
            }

            return connectSid;
        }

        private string getIAMAccessToken()
        {
            var iamAccessToken = string.Empty;
            if (Context.currentContext != null && Context.currentContext.ClientSession != null)
            {
                iamAccessToken = Context.currentContext.ClientSession.getIAMAccessToken();
            }

            return iamAccessToken;
        }

        private string getIAMRefreshToken()
        {
            var iamRefreshToken = string.Empty;
            if (Context.currentContext != null && Context.currentContext.ClientSession != null)
            {
                iamRefreshToken = Context.currentContext.ClientSession.getIAMRefreshToken();
            }

            return iamRefreshToken;
        }
        /// <summary>
        /// This will prepare a HttpWeb request for get method for passed ARCRequest.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private HttpWebRequest doGet(ARCRequest request)
        {
            ILCLogging.HandleLogging("Entered doGet for request" + request.URI, LogMessageType.Trace, LogMessagePriority.Normal);
            HttpWebRequest wrtReq;
            // Download-content URIs are rewritten to the download domain before the request is
            // created; all other URIs are used as given.
            if (Context.currentContext != null && Context.currentContext.User.IsDownloadContentRequest(request.URI))
            {
                wrtReq = (HttpWebRequest)WebRequest.Create(Context.currentContext.User.ReformatURIForDownloadDomain(request.URI));

            }
            else
            {
                wrtReq = (HttpWebRequest)WebRequest.Create(request.URI);
            }
            // The whole header collection is assigned, so the cookies, Authorization and
            // Accept-Encoding added in prepareRequest go out unchanged.
            wrtReq.Headers = request.Headers;
            wrtReq.Timeout = request.Timeout;
            wrtReq.Method = request.Method;
            wrtReq.Proxy = request.Proxy;
            wrtReq.UserAgent = request.UserAgent;
            // Keep-alive is set on the request's ServicePoint, which requests to the same host
            // share.
            SetTCPKeepAlive(wrtReq);
            ILCLogging.HandleLogging("Finished doGet for request" + request.URI, LogMessageType.Trace, LogMessagePriority.Normal);
            return wrtReq;
        }

        /// <summary>
        /// Only a request whose runtime type's simple name is exactly CreateDocumentRequest gets
        /// special handling. Any other type takes the plain GetRequestStream path with its existing
        /// timeout.
        /// </summary>
        private Stream CreateRequestStream(bool enableAsyncStreamForUploadRequests , ARCRequest request ,HttpWebRequest postrequest , int uploadTimeoutMS)
        {
            Stream requestStream = null;
            if (enableAsyncStreamForUploadRequests && request.GetType().Name.ToString() == "CreateDocumentRequest")
            {
                // The configured upload timeout is multiplied by 60000 before use, so a setting of
                // 5 becomes 300000.
                requestStream = postrequest.GetRequestStreamWithTimeout(uploadTimeoutMS * 60000);
            }
            else
            {
                if (request.GetType().Name.ToString() == "CreateDocumentRequest")
                {
                    // Without the async option, a CreateDocumentRequest upload gets a one-hour
                    // Timeout (3600000 ms) before the stream is opened.
                    postrequest.Timeout = 3600000;
                }
                requestStream = postrequest.GetRequestStream();
            }
            return requestStream;
        }

        /// <summary>
        /// This will prepare a HttpWeb request for post method for passed ARCRequest.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private HttpWebRequest doPost(ARCRequest request)
        {
            ILCLogging.HandleLogging("Entered doPost for request" + request.URI, LogMessageType.Trace, LogMessagePriority.Normal);

            HttpWebRequest postrequest;
            //Check if http download request
            int uploadTimeoutMS = CommonUtilities.GetUploadTimeout();
            // Download-content URIs go to the download domain as in doGet. uploadTimeoutMS, read
            // just above, is used only by CreateRequestStream on the whole-file upload path.
            if (Context.currentContext != null && Context.currentContext.User.IsDownloadContentRequest(request.URI))
            {
                postrequest = (HttpWebRequest)WebRequest.Create(Context.currentContext.User.ReformatURIForDownloadDomain(request.URI));

            }
            else
            {
                postrequest = (HttpWebRequest)WebRequest.Create(request.URI);
            }
            postrequest.Headers = request.Headers;
            postrequest.Method = request.Method;
            postrequest.Proxy = request.Proxy;
            postrequest.UserAgent = request.UserAgent;
            // KeepAlive is set on every POST; the GET, PUT and DELETE builders do not set it.
            postrequest.KeepAlive = true;
            // A request whose type name is getWorkspaceAction keeps the HttpWebRequest default
            // Timeout of 100000 ms instead of the ARCRequest's value.
            if (request.GetType().Name.ToString() != "getWorkspaceAction")
            {
                postrequest.Timeout = request.Timeout;
            }

            // Expect100Continue is set on the ServicePoint, so the configured value also applies
            // to later requests to the same host.
            postrequest.ServicePoint.Expect100Continue = CommonUtilities.GetExpect100Continue();


            SetTCPKeepAlive(postrequest);

            // For attachment uploads, ContentLength is computed below from the header, body and
            // footer sizes instead of from contentLength.
            if (!request.hasAttachment)
            {
                postrequest.ContentLength = request.contentLength;
            }
            postrequest.ContentType = request.ContentType;

            if (request.hasAttachment)
            {
                //Refer: http://support.microsoft.com/kb/824191
                try
                {
                    //The below code addresses Shared File Path issue where it searches with domain name as well. check IL-9756 for reference.
                    if (request.fs != null)
                    {
                        // Rewinds the file so the body starts from its first byte, even if the
                        // stream was read before.
                        request.fs.Position = 0;
                    }

                    byte[] headerBytes = System.Text.Encoding.UTF8.GetBytes(request.FileHeaderData);
                    byte[] footerBytes = System.Text.Encoding.UTF8.GetBytes(request.FileFooterData);

                    // Example: a 200-byte header, a 10000-byte file and a 50-byte footer give a
                    // ContentLength of 10250. With buffering off, the HttpWebRequest streams the
                    // body and needs this exact count.
                    postrequest.ContentLength = headerBytes.Length + request.fs.Length + footerBytes.Length;
                    postrequest.AllowWriteStreamBuffering = false;
                    if (request.ChunkInfo != null)
                    {
                        // For a chunk, only ChunkSize bytes of the file count: a 200-byte header,
                        // ChunkSize 1048576 and a 50-byte footer give 1048826.
                        postrequest.ContentLength = headerBytes.Length + request.ChunkInfo.ChunkSize + footerBytes.Length;
                        // The request stream is opened synchronously here. The async chain writes
                        // to it and the using block disposes it after the polling loop ends.
                        using (var rs = postrequest.GetRequestStream())
                        {
                            try
                            {
                                _uploadError = null;
                                _chunkDataSent = false;
                                // Starts a chain of asynchronous writes. This thread polls once
                                // per second until the callback sets _chunkDataSent, the upload is
                                // stopped, or an error is recorded. _chunkDataSent is reset to
                                // false above before each chunk upload.
                                WriteDataAsync(rs, request, headerBytes, footerBytes);
                            }
                            catch (Exception ex)
                            {
                                ILCException.HandleException(new Exception("In Prepare Request , after WriteDataAsync , Exception" + ex.ToString()), LogMessageType.Error);
                                _uploadError = ex;
                            }
                            // The loop exits only when the callback sets _chunkDataSent, when a
                            // stop is seen (abort and return null), or when the callback's
                            // recorded error is rethrown; the catch below maps that error by type.
                            while (!_chunkDataSent)
                            {
                                try
                                {
                                    Thread.Sleep(1000);
                                }
                                catch (Exception)
                                {
                                    //ignore for now
                                }
                                if (_uploadStopped)
                                {
                                    // Aborting drops the partly sent chunk; prepareRequest then
                                    // gets null and returns null.
                                    postrequest.Abort();
                                    return null;
                                }
                                if (_uploadError != null)
                                    throw _uploadError;
                            }
                        }
                    }
                    else
                    {



                        bool enableAsyncStreamForUploadRequests = false;
                        // A missing or unparsable EnableAsyncStreamForUploadRequests value leaves
                        // the flag false.
                        Boolean.TryParse(BusinessConfiguration.GetConfigurationValue("EnableAsyncStreamForUploadRequests"), out enableAsyncStreamForUploadRequests);
                        using (Stream rs = this.CreateRequestStream(enableAsyncStreamForUploadRequests,request,postrequest,uploadTimeoutMS))
                        {
                            rs.Write(headerBytes, 0, headerBytes.Length);

                            //Read 128K bytes from the file and send to WSB.
                            var buffer = new Byte[(int)Math.Min((double)131072, request.fs.Length)];
                            int bytesRead = 0;
                            ILCLogging.HandleLogging("Started transferring stream: " + DateTime.Now, LogMessageType.Debug, LogMessagePriority.HighPriority);
                            while ((bytesRead = request.fs.Read(buffer, 0, buffer.Length)) != 0)
                            {
                                rs.Write(buffer, 0, bytesRead);
                            }
                            rs.Write(footerBytes, 0, footerBytes.Length);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // The checks run from the most specific type. DirectoryNotFoundException and
                    // FileNotFoundException derive from IOException, so testing IOException first
                    // would give them code IL_3_003_009.
                    if (ex is AccessViolationException)
                    {
                        FileAccessException fe = new FileAccessException("Cannot read file - Access is denied", ex);
                        fe.ErrorCode = "IL_3_003_005";
                        ILCException.HandleException(fe, LogMessageType.Error);
                        throw fe;
                    }
                    else if (ex is UnauthorizedAccessException)
                    {
                        FileAccessException fe = new FileAccessException("Cannot read file - Access is denied because of specific type of security on file", ex);
                        fe.ErrorCode = "IL_3_003_006";
                        ILCException.HandleException(fe, LogMessageType.Error);
                        throw fe;
                    }
                    else if (ex is DirectoryNotFoundException)
                    {
                        FileAccessException fe = new FileAccessException("The file directory is not present at specified path", ex);
                        fe.ErrorCode = "IL_3_003_007";
                        ILCException.HandleException(fe, LogMessageType.Error);
                        throw fe;
                    }
                    else if (ex is FileNotFoundException)
                    {
                        FileAccessException fe = new FileAccessException("The file is not present at specified path", ex);
                        fe.ErrorCode = "IL_3_003_008";
                        ILCException.HandleException(fe, LogMessageType.Error);
                        throw fe;
                    }
                    else if (ex is IOException)
                    {
                        // Any other IOException raised in the try, whether from the file or the
                        // request stream, is reported as a file error with its message embedded.
                        FileAccessException fe = new FileAccessException("Error Opening the File (" + ex.Message + ")", ex);
                        fe.ErrorCode = "IL_3_003_009";
                        ILCException.HandleException(fe, LogMessageType.Error);
                        throw fe;
                    }
                    else
                    {
                        // Exceptions of other types, such as a WebException from opening the
                        // stream or from the upload callback, are rethrown without wrapping.
                        throw ex;
                    }
                }
            }
            else if (request.hasContentBytes && request.contentBytes != null)
            {
                //Create new Streams
                byte[] headerBytes = System.Text.Encoding.UTF8.GetBytes(request.FileHeaderData);
                byte[] footerBytes = System.Text.Encoding.UTF8.GetBytes(request.FileFooterData);

                postrequest.ContentLength = headerBytes.Length + request.contentBytes.Length + footerBytes.Length;
                postrequest.AllowWriteStreamBuffering = false;
                using (Stream rs = postrequest.GetRequestStream())
                {
                    rs.Write(headerBytes, 0, headerBytes.Length);
                    rs.Write(request.contentBytes, 0, request.contentBytes.Length);
                    rs.Write(footerBytes, 0, footerBytes.Length);
                }
            }
            else
            {
                // Plain body: DataStream is sent in 102400-byte pieces until Read returns 0. A
                // null DataStream leaves bytesRead at 0, so nothing is written.
                using (Stream rs = postrequest.GetRequestStream())
                {
                    // reset the memorystream before the data is 
                    // written to it under all the
                    // circumstances
                    if (request.DataStream != null)
                    {
                        request.DataStream.Position = 0;
                    }
                    int bytesRead = 0;
                    byte[] buffer = new Byte[102400];
                    do
                    {
                        if (!request.hasAttachment)
                        {
                            if (request.DataStream != null)
                            {
                                bytesRead = request.DataStream.Read(buffer, 0, buffer.Length);
                            }
                        }
                        else
                        {
                            bytesRead = request.fs.Read(buffer, 0, buffer.Length);
                        }
                        if (bytesRead > 0)
                        {
                            rs.Write(buffer, 0, bytesRead);
                        }
                    }
                    while (bytesRead > 0);
                }
            }

            ILCLogging.HandleLogging("Finished doPost for request" + request.URI, LogMessageType.Trace, LogMessagePriority.Normal);

            return postrequest;
        }

        #region AsynchCall
        /// <summary>
        /// This only sets a flag. The callback acts on it after its next completed data write (not
        /// after the header or footer): it closes the source stream and sets _uploadStopped, which
        /// the polling loop in doPost then sees.
        /// </summary>
        public void RequestStopUpload()
        {
            _uploadStopReqested = true;
        }

        public bool UploadStopped { get { return _uploadStopped; } }

        /// <summary>
        /// Upload state shared between the callback thread and the thread polling in doPost. It
        /// lives on the instance and WriteDataAsync resets most of it for each chunk, so two
        /// uploads running on one instance would share these flags.
        /// </summary>
        private bool _uploadStopReqested = false;
        private bool _uploadStopped = false;
        /// <summary>
        /// These two flags tell the callback whether the write that just finished was the header or
        /// the footer; when both are false, it was a data piece.
        /// </summary>
        private bool _isStartMetaData = false;
        private bool _isEndMetadata = false;
        private long _totalAvailable = 0;
        private long _totalSent = 0;
        /// <summary>
        /// chunkBufferSize is fixed by the first data read and reused for every later buffer.
        /// progressBytesSent holds the byte count of the write in flight and is added to _totalSent
        /// when that write completes.
        /// </summary>
        private int chunkBufferSize;
        private int progressBytesSent;
        private bool _chunkDataSent = false;
        private Exception _uploadError;
        /// <summary>
        /// Only starts the chain: it writes the header with BeginWrite and returns at once, and the
        /// rest happens in AsynchWriteCallback. LocalStream is fs when set and DataStream
        /// otherwise, but with ChunkInfo present the callback reads through ChunkInfo.
        /// </summary>
        private void WriteDataAsync(Stream requestStream, ARCRequest p_request, byte[] headerBytes, byte[] footerBytes)
        {
            // Resetting here keeps a stop request from a previous chunk from cancelling this one.
            _uploadStopReqested = false;
            _uploadStopped = false;
            _isStartMetaData = true;
            _totalSent = 0;
            SynchronousWriteInfo writeInfo = null;
            try
            {
                if (p_request.fs != null)
                {
                    writeInfo = new SynchronousWriteInfo(headerBytes, requestStream, p_request.ChunkInfo, footerBytes, p_request.fs);

                }
                else
                {
                    writeInfo = new SynchronousWriteInfo(headerBytes, requestStream, p_request.ChunkInfo, footerBytes, p_request.DataStream);
                }




                {
                    requestStream.BeginWrite(headerBytes, 0, headerBytes.Length, AsynchWriteCallback, writeInfo);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        public delegate void ProgressBarEventHandler(Double totalDataUploaded);
        /// <summary>
        /// The value raised is progressBytesSent from the callback, the size of one completed data
        /// write, not a running total.
        /// </summary>
        public event ProgressBarEventHandler UpdateProgressBarInBytes;

        /// <summary>
        /// Raised on the thread that completes the write, not on the thread that called
        /// prepareRequest.
        /// </summary>
        protected virtual void OnUpdateProgressBar(Double totalDataUploaded)
        {
            if (UpdateProgressBarInBytes != null)
            {
                UpdateProgressBarInBytes(totalDataUploaded);
            }
        }
        private void HandleUpdateProgressBarInBytes(double totalDataUploaded)
        {
            if (this.UpdateProgressBarInBytes != null)
            {
                OnUpdateProgressBar(totalDataUploaded);
            }
        }

        /// <summary>
        /// Runs when each BeginWrite completes and issues the next one, so the header, data pieces
        /// and footer are written strictly one after another. Example with a 40000-byte
        /// LocalStream: the buffer is 16384 bytes, and writes of 16384, 16384 and 7232 bring
        /// _totalSent to 40000. The footer is then written and _chunkDataSent is set.
        /// </summary>
        private void AsynchWriteCallback(IAsyncResult ar)
        {
            try
            {
                SynchronousWriteInfo writeInfo = ar.AsyncState as SynchronousWriteInfo;
                if (_isStartMetaData)
                {
                    _isStartMetaData = false;
                    // EndWrite completes the header write and rethrows any error from it; the
                    // catches below store that error in _uploadError for doPost to throw.
                    writeInfo.NetworkStream.EndWrite(ar);
                    writeInfo.NetworkStream.Flush();
                    if (writeInfo.ChunkInfo != null)
                    {
                        _totalAvailable = writeInfo.ChunkInfo.ChunkSize;
                        writeInfo.ChunkInfo.File.File = writeInfo.ChunkInfo.File.File;
                        // Puts the file at the chunk's StartPosition and resets the chunk's own
                        // Position to 0 before the first read through ChunkInfo.
                        writeInfo.ChunkInfo.File.File.Position = writeInfo.ChunkInfo.StartPosition;
                        writeInfo.ChunkInfo.Position = 0;


                        // The buffer is 16384 bytes, or the chunk size if that is smaller; a
                        // 1000-byte chunk gets a 1000-byte buffer.
                        var buffer = new Byte[(int)Math.Min(16384, (int)writeInfo.ChunkInfo.ChunkSize)];
                        chunkBufferSize = buffer.Length;
                        int numRead = 0;

                        numRead = writeInfo.ChunkInfo.Read(buffer, 0, buffer.Length);

                        progressBytesSent = numRead;
                        writeInfo.ByteArray = buffer;
                        writeInfo.NetworkStream.BeginWrite(buffer, 0, numRead, AsynchWriteCallback, writeInfo);
                    }
                    else
                    {
                        // _totalAvailable is the whole local stream length, and the stream is
                        // rewound so all of it is sent.
                        _totalAvailable = writeInfo.LocalStream.Length;
                        writeInfo.LocalStream.Position = 0;
                        var buffer = new Byte[(int)Math.Min(16384, (int)writeInfo.LocalStream.Length)];
                        chunkBufferSize = buffer.Length;
                        int numRead = 0;
                        numRead = writeInfo.LocalStream.Read(buffer, 0, buffer.Length);
                        progressBytesSent = numRead;
                        writeInfo.ByteArray = buffer;
                        writeInfo.NetworkStream.BeginWrite(buffer, 0, numRead, AsynchWriteCallback, writeInfo);
                    }
                }
                else if (_isEndMetadata)
                {
                    _isEndMetadata = false;
                    writeInfo.NetworkStream.EndWrite(ar);
                    writeInfo.NetworkStream.Flush();
                    // Closing the network stream ends the request body. The local stream is closed
                    // only when there is no chunk, which leaves the chunk's file open.
                    writeInfo.NetworkStream.Close();
                    if (writeInfo.ChunkInfo == null)
                        writeInfo.LocalStream.Close();
                    // Set last, so the polling loop in doPost is released only after the footer is
                    // written and the streams are closed.
                    _chunkDataSent = true;
                }
                else
                {
                    writeInfo.NetworkStream.EndWrite(ar);
                    writeInfo.NetworkStream.Flush();
                    // _totalSent is reset at the start of each upload and is compared with
                    // _totalAvailable below.
                    _totalSent += progressBytesSent;
                    OnUpdateProgressBar(progressBytesSent);
                    // A stop is honoured only here, after a data write. The source stream is
                    // closed, but the network stream is left for doPost to abort.
                    if (_uploadStopReqested)
                    {
                        if (writeInfo.ChunkInfo != null)
                            writeInfo.ChunkInfo.File.File.Close();
                        else
                            writeInfo.LocalStream.Close();
                        _uploadStopped = true;
                        return;
                    }
                    // Reading continues while fewer bytes were sent than the total. Once the
                    // counts match or exceed it, the footer is written with _isEndMetadata set, so
                    // its completion takes the closing branch.
                    if (_totalSent < _totalAvailable)
                    {
                        var buffer = new Byte[chunkBufferSize];
                        int numRead = 0;
                        if (writeInfo.ChunkInfo != null)
                        {
                            numRead = writeInfo.ChunkInfo.Read(buffer, 0, buffer.Length);

                        }
                        else
                        {
                            numRead = writeInfo.LocalStream.Read(buffer, 0, buffer.Length);
                        }
                        progressBytesSent = numRead;
                        writeInfo.ByteArray = buffer;
                        writeInfo.NetworkStream.BeginWrite(buffer, 0, numRead, AsynchWriteCallback, writeInfo);
                    }
                    else
                    {
                        _isEndMetadata = true;
                        writeInfo.ByteArray = writeInfo.FooterBytes;
                        writeInfo.NetworkStream.BeginWrite(writeInfo.ByteArray, 0, writeInfo.ByteArray.Length, AsynchWriteCallback, writeInfo);
                    }

                }
            }
            catch (WebException webEx)
            {
                // Errors are only recorded, and no further BeginWrite is issued, so the chain
                // stops. doPost's polling loop sees _uploadError within about a second and
                // rethrows it.
                _uploadError = webEx;
            }
            catch (Exception ex)
            {
                _uploadError = ex;
            }
        }
        #endregion

        private void SetTCPKeepAlive(HttpWebRequest request)
        {
            try
            {
                // Nothing is changed when keep-alive is disabled in configuration.
                if (CommonUtilities.GetEnableKeepAlive())
                {
                    request.ServicePoint.SetTcpKeepAlive(true, CommonUtilities.GetKeepAliveTime(), CommonUtilities.GetKeepAliveInterval());
                }

            }
            catch (Exception keepAliveEx)
            {
                ILCException.HandleException(keepAliveEx, LogMessageType.Error);
                // If reading the settings or setting the ServicePoint fails, keep-alive is turned
                // on process-wide with 60000 ms before the first probe and 1000 ms between probes,
                // which affects ServicePoints created afterwards.
                ServicePointManager.SetTcpKeepAlive(true, 60000, 1000);
            }
        }


        /// <summary>
        /// This will prepare a HttpWeb request for put method for passed ARCRequest.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private HttpWebRequest doPut(ARCRequest request)
        {
            ILCLogging.HandleLogging("Entered doPut for request" + request.URI, LogMessageType.Trace, LogMessagePriority.Normal);
            HttpWebRequest putrequest;
            if (Context.currentContext != null && Context.currentContext.User.IsDownloadContentRequest(request.URI))
            {
                putrequest = (HttpWebRequest)WebRequest.Create(Context.currentContext.User.ReformatURIForDownloadDomain(request.URI));

            }
            else
            {
                putrequest = (HttpWebRequest)WebRequest.Create(request.URI);
            }
            putrequest.Headers = request.Headers;
            putrequest.Method = request.Method;
            putrequest.Proxy = request.Proxy;
            putrequest.UserAgent = request.UserAgent;
            putrequest.ContentLength = request.contentLength;
            putrequest.ContentType = request.ContentType;

            // The body is DataStream copied in 10240-byte pieces from its current position. Unlike
            // in doPost it is not rewound, and ContentLength was set to contentLength beforehand,
            // so the copied byte count must equal it.
            using (Stream rs = putrequest.GetRequestStream())
            {

                int bytesRead = 0;
                byte[] buffer = new Byte[10240];

                do
                {
                    bytesRead = request.DataStream.Read(buffer, 0, buffer.Length);
                    if (bytesRead > 0)
                    {
                        rs.Write(buffer, 0, bytesRead);
                    }
                }
                while (bytesRead > 0);
                rs.Close();
            }
            ILCLogging.HandleLogging("Finished doPut for request" + request.URI, LogMessageType.Trace, LogMessagePriority.Normal);

            return putrequest;
        }

        /// <summary>
        /// This will prepare a HttpWeb request for delete method for passed ARCRequest.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private HttpWebRequest doDelete(ARCRequest request)
        {
            ILCLogging.HandleLogging("Entered doDelete for request" + request.URI, LogMessageType.Trace, LogMessagePriority.Normal);
            HttpWebRequest deleterequest;
            if (Context.currentContext != null && Context.currentContext.User.IsDownloadContentRequest(request.URI))
            {
                deleterequest = (HttpWebRequest)WebRequest.Create(Context.currentContext.User.ReformatURIForDownloadDomain(request.URI));

            }
            else
            {
                deleterequest = (HttpWebRequest)WebRequest.Create(request.URI);
            }
            deleterequest.Headers = request.Headers;
            deleterequest.Method = request.Method;
            deleterequest.Proxy = request.Proxy;
            deleterequest.UserAgent = request.UserAgent;
            deleterequest.ContentLength = request.contentLength;
            deleterequest.ContentType = request.ContentType;

            // DELETE always opens a request stream and sends DataStream as a body in the same way
            // as doPut, so DataStream must be non-null here.
            using (Stream rs = deleterequest.GetRequestStream())
            {

                int bytesRead = 0;
                byte[] buffer = new Byte[10240];

                do
                {
                    bytesRead = request.DataStream.Read(buffer, 0, buffer.Length);
                    if (bytesRead > 0)
                    {
                        rs.Write(buffer, 0, bytesRead);
                    }
                }
                while (bytesRead > 0);
                rs.Close();
            }

            ILCLogging.HandleLogging("Finished doDelete for request" + request.URI, LogMessageType.Trace, LogMessagePriority.Normal);

            return deleterequest;
        }
    }
}
