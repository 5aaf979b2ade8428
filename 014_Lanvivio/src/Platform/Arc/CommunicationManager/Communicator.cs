/*
 * Sends ARC requests over HTTP, turns each reply into an ARCResponse, and handles failures by
 * retrying, by spotting an expired session, or by spotting a slow document upload. Invoke is the
 * entry point. It calls processWebRequest, which builds the HttpWebRequest and retries
 * WebExceptions by calling itself with a higher retry count. It then parses the reply according to
 * its content type. If the MELTEVEL client gets a null response, Invoke probes the session with a
 * lightweight WSB call and sends the original request once more. Retry limits and the upload
 * timeout are read from configuration once, when the object is constructed.
 */
using System;
using System.Net;
using System.Threading;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Newtonsoft.Json.Linq;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.LongPaths;
using System.IO;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// Make the communication between the UI and Middle tier.
    /// </summary>
    public class Communicator : IArcCommunicator
    {
        #region private data member

        /// <summary>
        /// Retry limit for clients other than MELTEVEL. A failed request is sent again while the
        /// retry count is below this value, so 3 means up to 4 attempts in total.
        /// </summary>
        private int maxRetryCount;
        /// <summary>
        /// Retry limit used in place of maxRetryCount when the ClientName setting is MELTEVEL,
        /// compared case-insensitively.
        /// </summary>
        private int meltevelMaxRetryCount;
        /// <summary>
        /// Base multiplier for the MELTEVEL back-off. The wait before retry n (counting from 0) is
        /// this value times (n+1)² seconds.
        /// </summary>
        private int meltevelAPIRetryInterval;
        /// <summary>
        /// When true, requests whose type name is exactly CreateDocumentRequest go through
        /// GetResponseWithTimeout instead of the plain GetResponse call.
        /// </summary>
        private bool enableAsyncStreamForUploadRequests;
        /// <summary>
        /// Only replaced from configuration when the async-upload flag is on. Before it is passed
        /// to GetResponseWithTimeout it is multiplied by 60000, so the default 60 becomes
        /// 3,600,000.
        /// </summary>
        private int uploadTimeoutMS = 60;
        #endregion

        #region Constructor

        /// <summary>
        /// Parse failures fall back to 3 retries, 5 MELTEVEL retries and a 3-second interval; the
        /// async-upload settings keep whatever was read before the failure.
        /// </summary>
        public Communicator()
        {
            try
            {
                maxRetryCount = int.Parse(BusinessConfiguration.GetConfigurationValue("NumberOfWebserviceRetry"));
                meltevelMaxRetryCount = int.Parse(BusinessConfiguration.GetConfigurationValue("MaxILPAPIRetries"));
                meltevelAPIRetryInterval = int.Parse(BusinessConfiguration.GetConfigurationValue("ILPAPIRetryInterval"));
                enableAsyncStreamForUploadRequests = CommonUtilities.IsEnableAsyncStreamForUploadRequests();
                // The timeout is fetched only when the flag is set, because processWebRequest
                // reads it only in that case.
                if (enableAsyncStreamForUploadRequests) { uploadTimeoutMS = CommonUtilities.GetUploadTimeout(); }
            }
            catch (Exception)
            {
                maxRetryCount = 3;
                meltevelMaxRetryCount = 5;
                meltevelAPIRetryInterval = 3;
            }
        }

        #endregion

        #region IArcCommunicator Methods

        // ARC WS call
        public ARCResponse Invoke(ARCRequest request)
        {
            ARCResponse response = null;
            // Starts at retry count 0, so this call gets the full retry budget inside
            // processWebRequest.
            response = processWebRequest(request, 0);
            // A null response means the call neither failed with an exception nor returned data;
            // only the MELTEVEL client then checks the session and tries once more.
            if ((response == null) && ((string.Compare(BusinessConfiguration.GetConfigurationValue("ClientName"), "MELTEVEL", true) == 0)))
            {
                bool shouldCheckSession = true;
                // Users and Groups manager requests skip the session probe, so for them a null
                // response is returned unchanged.
                if ((request is UsersManagerRequest) || (request is GroupsManagerRequest))
                {
                    shouldCheckSession = false;
                }
                if (shouldCheckSession)
                {
                    // WSB call for checking valid session (special MELTEVEL check) which is not necessary for Users or Groups Mgr Requests
                    bool isFlymake = false;
                    bool shouldProceed = false;
                    bool shouldRetry = false;

                    // URIs containing /ilcglservices/ (case-insensitive) are probed with
                    // GetMyCourierProfile; every other URI is probed with GetSessionDetails.
                    if (request != null && !string.IsNullOrEmpty(request.URI) && request.URI.ToLower().Contains("/ilcglservices/"))
                    {
                        isFlymake = true;
                    }
                    try
                    {
                        // Waits 5 seconds before probing the session.
                        System.Threading.Thread.Sleep(5000);
                        if (isFlymake)
                        {
                            GetMyCourierProfile();
                        }
                        else
                        {
                            GetSessionDetails();
                        }
                        shouldRetry = false;
                    }
                    catch (SessionExpiredException sessionExEx)
                    {
                        shouldProceed = false;
                        // An expired session goes straight to the caller, and the original request
                        // is not sent again.
                        throw sessionExEx;
                    }
                    catch (DocumentCreateSlownessException docCreateEx)
                    {
                        // A slow-upload failure from the probe is passed up unchanged rather than
                        // treated as a failed probe.
                        throw docCreateEx;
                    }
                    catch (Exception)
                    {
                        // Any other probe failure, such as a WebServiceCommunicationException
                        // rethrown by the probe methods, marks the session as unknown. After the
                        // 10-second wait below, Invoke returns the original null response.
                        shouldRetry = true;
                    }

                    if (shouldRetry)
                    {
                        System.Threading.Thread.Sleep(10000);
                    }
                    else
                    {
                        shouldProceed = true;
                    }

                    if (shouldProceed)
                    {
                        // processWebRequest's finally block closes the request's file stream and
                        // disposes the request. The attachment and chunk streams must therefore be
                        // reopened from LocalFilePath before the body can be sent again.
                        if (request.hasAttachment && !string.IsNullOrEmpty(request.LocalFilePath))
                        {
                            request.initFileStream(request.LocalFilePath);
                        }
                        if (request.ChunkInfo != null && request.ChunkInfo.File != null && request.ChunkInfo.File.File != null)
                        {
                            // The chunk stream is closed and reopened with OpenRead, so a resend
                            // reads the file from its start.
                            request.ChunkInfo.File.File.Close();
                            if (!string.IsNullOrEmpty(request.LocalFilePath))
                            {
                                Lanvivio.Common.Utilities.LongPaths.FileInfo fsData = new Common.Utilities.LongPaths.FileInfo(request.LocalFilePath);
                                request.ChunkInfo.File.File = fsData.OpenRead();
                            }
                        }
                        // repeat the original request
                        return processWebRequest(request, 0);
                    }
                }
            }

            return response;
        }
        #endregion

        #region Helper Methods

        // Session expiry check via WSB calls
        private void GetSessionDetails()
        {
            // Builds a GetUserIdRequest and sends it with retry count 5. With the fallback
            // MELTEVEL limit of 5 this gives no retries, because 5 < 5 is false, so the probe
            // fails fast.
            try
            {
                GetUserIdRequest ws = new GetUserIdRequest();
                RequestProperty rp = new RequestProperty();
                ws.getUserIdRequest(rp);

                ARCResponse res = processWebRequest(ws, 5);

                // A reply carrying a failure status message becomes a WSBCommunicationException
                // whose error code is converted from the WSB code and subcode.
                if (res != null && res.failureResponse != null && res.failureResponse.m_status != null && !string.IsNullOrEmpty(res.failureResponse.m_status.message))
                {
                    WSBCommunicationException wsEx = new WSBCommunicationException(res.failureResponse.m_status.message);
                    string code = res.failureResponse.m_status.code;
                    string subCode = res.failureResponse.m_status.subcode;
                    wsEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.ERRORS2K);
                    ILCException.HandleException(wsEx);
                    throw wsEx;
                }

            }
            catch (ILCBaseApplicationException eILCBaseApplicationException)
            {
                ILCException.HandleException(eILCBaseApplicationException, LogMessageType.Error);
                // Only SessionExpiredException and WebServiceCommunicationException reach Invoke.
                // Other application exceptions are logged and swallowed, so the method returns
                // normally and Invoke treats the session as valid and resends.
                if ((eILCBaseApplicationException is SessionExpiredException) || (eILCBaseApplicationException is WebServiceCommunicationException))
                {
                    throw eILCBaseApplicationException;
                }
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetUserId() at :" + System.DateTime.Now, LogMessageType.Debug, Common.Utilities.LogMessagePriority.Medium);
            }
            catch (ThreadAbortException eThreadAbortException)
            {

                ILCException.HandleException(eThreadAbortException);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetUserId() at :" + System.DateTime.Now, LogMessageType.Debug, Common.Utilities.LogMessagePriority.Medium);
            }
            catch (Exception eException)
            {
                ILCException.HandleException(eException, LogMessageType.Error);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetUserId() " + System.DateTime.Now, LogMessageType.Debug, Common.Utilities.LogMessagePriority.Medium);
            }
        }

        // Session expiry check via WSB calls
        private void GetMyCourierProfile()
        {
            // Same probe pattern as GetSessionDetails, but it uses a GetMyCourierProfileRequest
            // prepared by the request itself. Failure statuses and exceptions are handled in the
            // same way.
            try
            {
                Lanvivio.Communicator.ARC.Request.GetMyCourierProfileRequest ws = new Lanvivio.Communicator.ARC.Request.GetMyCourierProfileRequest();
                ws.prepareRequest();
                ARCResponse res = processWebRequest(ws, 5);
                if (res != null && res.failureResponse != null && res.failureResponse.m_status != null && !string.IsNullOrEmpty(res.failureResponse.m_status.message))
                {
                    WSBCommunicationException wsEx = new WSBCommunicationException(res.failureResponse.m_status.message);
                    string code = res.failureResponse.m_status.code;
                    string subCode = res.failureResponse.m_status.subcode;
                    wsEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.ERRORS2K);
                    ILCException.HandleException(wsEx);
                    throw wsEx;
                }
            }
            catch (ILCBaseApplicationException eILCBaseApplicationException)
            {
                ILCException.HandleException(eILCBaseApplicationException, LogMessageType.Error);
                if ((eILCBaseApplicationException is SessionExpiredException) || (eILCBaseApplicationException is WebServiceCommunicationException))
                {
                    throw eILCBaseApplicationException;
                }
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetUserId() at :" + System.DateTime.Now, LogMessageType.Debug, Common.Utilities.LogMessagePriority.Medium);
            }
            catch (ThreadAbortException eThreadAbortException)
            {
                ILCException.HandleException(eThreadAbortException);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetUserId() at :" + System.DateTime.Now, LogMessageType.Debug, Common.Utilities.LogMessagePriority.Medium);
            }
            catch (Exception eException)
            {
                ILCException.HandleException(eException, LogMessageType.Error);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetUserId() " + System.DateTime.Now, LogMessageType.Debug, Common.Utilities.LogMessagePriority.Medium);
            }
        }

        /// <summary>
        /// Sends one request and returns the parsed response. p_retryCount is how many attempts
        /// have already failed: on a WebException that is not a session expiry, the method sleeps
        /// and calls itself with the count plus one. The request is dereferenced unconditionally in
        /// several places, so p_request must not be null.
        /// </summary>
        private ARCResponse processWebRequest(ARCRequest p_request, Int32 p_retryCount)
        {
            HttpWebResponse hResponse = null;
            HttpWebRequest hRequest = null;
            string result = string.Empty;

            try
            {
                RequestBuilder rBuild = new RequestBuilder();
                hRequest = rBuild.prepareRequest(p_request);

                if (p_request != null)
                {
                    string reqMethod = p_request.Method;
                    string reqUri = p_request.URI;
                    ILCLogging.HandleLogging("Web Request - " + p_request.Method + ": " + p_request.URI, LogMessageType.Info, Common.Utilities.LogMessagePriority.Medium);
                }

                if (hRequest != null)
                {
                    //Update last request time for the session
                    SessionInactivityHelper.UpdateLastRequestTime();
                    // The request type is matched by its exact class name, so a subclass with a
                    // different name takes the plain GetResponse path.
                    if (enableAsyncStreamForUploadRequests && p_request.GetType().Name.ToString() == "CreateDocumentRequest")
                    {
                        hResponse = hRequest.GetResponseWithTimeout(uploadTimeoutMS * 60000) as HttpWebResponse;
                    }
                    else
                    {
                        hResponse = hRequest.GetResponse() as HttpWebResponse;
                    }
                }
                // Closes the request's upload stream once the response has arrived. The finally
                // block also closes it when the request has a file stream.
                if (p_request.DataStream != null)
                {
                    p_request.DataStream.Close();
                    p_request.DataStream.Dispose();
                    p_request.DataStream = null;
                }
            }
            catch (WebException eWebException)
            {
                ILCException.HandleException(new Exception("ILP Communication Error - WebException caught in the Communicator.cs" + Environment.NewLine +
                        "ILP Communication Error - Retrying the Connection. The count is" + (p_retryCount + 1) + Environment.NewLine +
                        "ILP Communication Error - " + eWebException.Message + Environment.NewLine +
                        "ILP Communication Error - Request URL - " + p_request.URI));

                if (CommonUtilities.EnableCreateDocAPIFailCheck && p_request != null)
                {
                    // Slow-upload detection applies only to CreateDocumentRequest and
                    // ReplaceDocumentWithAttachment type names, compared case-insensitively, and
                    // only when EnableCreateDocAPIFailCheck is on.
                    if ((string.Compare(p_request.GetType().Name, "CreateDocumentRequest", true) == 0) || (string.Compare(p_request.GetType().Name, "ReplaceDocumentWithAttachment", true) == 0))
                    {
                        HttpWebResponse err = eWebException.Response as HttpWebResponse;
                        if (err != null)
                        {
                            if (err.StatusCode == HttpStatusCode.InternalServerError)
                            {
                                string errorText = string.Empty;

                                try
                                {
                                    using (StreamReader streamReader = new StreamReader(eWebException.Response.GetResponseStream()))
                                    {
                                        // The error body is read on a best-effort basis. If
                                        // reading fails, errorText stays empty and the failure
                                        // falls through to the normal retry logic.
                                        errorText = streamReader.ReadToEnd();
                                    }
                                }
                                catch
                                {
                                }
                                if (!string.IsNullOrEmpty(errorText) && errorText.ToLower().Contains("reference"))
                                {
                                    ILCException.HandleException(new Exception("Documnent upload slowness - special processing - " + errorText));
                                    // A 500 reply whose body contains "reference"
                                    // (case-insensitive) throws DocumentCreateSlownessException
                                    // before the retry logic, so that upload is never retried
                                    // here. The exception is not caught by the later catch blocks
                                    // of this try.
                                    throw new DocumentCreateSlownessException(errorText);
                                }
                            }
                        }
                    }
                }

                bool isSessionExpired = false;
                if ((eWebException != null) && (eWebException.Response != null))
                {
                    HttpWebResponse expResponse = (HttpWebResponse)eWebException.Response;
                    if ((expResponse != null) && (!string.IsNullOrEmpty(expResponse.ContentType)) && (expResponse.ContentType.ToLower().Contains("application/json")))
                    {
                        // A session counts as expired only if all of these hold: a JSON content
                        // type, HTTP 401, _status.status equal to "401", and a first error code of
                        // il-gateway:AUTHENTICATION_ERROR. A body that does not parse is logged
                        // and handled as an ordinary failure that gets retried.
                        if (expResponse.StatusCode == HttpStatusCode.Unauthorized)//If HTTP Code is 401
                        {
                            try
                            {
                                using (expResponse)
                                {
                                    using (Stream stream = expResponse.GetResponseStream())
                                    {
                                        using (StreamReader streamReader = new StreamReader(stream))
                                        {
                                            var responseTxt = streamReader.ReadToEnd();
                                            if (!string.IsNullOrEmpty(responseTxt))
                                            {
                                                JObject json = JObject.Parse(responseTxt);
                                                if (string.Compare((string)json["_status"]["status"], "401") == 0)
                                                {
                                                    JArray erros = (JArray)json["_status"]["errors"];
                                                    if (erros != null && erros.Count > 0 && string.Compare((string)json["_status"]["errors"][0]["code"], "il-gateway:AUTHENTICATION_ERROR", true) == 0)
                                                    {
                                                        isSessionExpired = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception isSessionExpEx)
                            {
                                ILCException.HandleException(isSessionExpEx);
                            }
                        }
                    }
                }

                if (isSessionExpired)
                {
                    // Reopens the attachment and chunk streams before throwing, so a caller that
                    // renews the session can resubmit the same request object.
                    if (p_request.hasAttachment && !string.IsNullOrEmpty(p_request.LocalFilePath))
                    {
                        p_request.initFileStream(p_request.LocalFilePath);
                    }
                    if (p_request.ChunkInfo != null && p_request.ChunkInfo.File != null && p_request.ChunkInfo.File.File != null)
                    {
                        p_request.ChunkInfo.File.File.Close();
                        if (!string.IsNullOrEmpty(p_request.LocalFilePath))
                        {
                            Lanvivio.Common.Utilities.LongPaths.FileInfo fsData = new Common.Utilities.LongPaths.FileInfo(p_request.LocalFilePath);
                            p_request.ChunkInfo.File.File = fsData.OpenRead();
                        }
                    }
                    SessionExpiredException ilExp = new SessionExpiredException("Session Expired.");
                    ilExp.ErrorCode = "IL_3_002_001";
                    throw ilExp;
                }

                if (!isSessionExpired)// this is not a error condition caused by expired session
                {
                    // Non-MELTEVEL clients use maxRetryCount with interval 1. The interval does
                    // not enter their back-off formula below.
                    int currentMaxRetryCount = maxRetryCount;
                    int currentAPIRetryInterval = 1;

                    if (string.Compare(BusinessConfiguration.GetConfigurationValue("ClientName"), "MELTEVEL", true) == 0)
                    {
                        currentMaxRetryCount = meltevelMaxRetryCount;
                        currentAPIRetryInterval = meltevelAPIRetryInterval;
                    }
                    // Zero or negative configured values are replaced: the limit becomes 3 and the
                    // interval becomes 1.
                    if (currentMaxRetryCount <= 0) { currentMaxRetryCount = 3; }
                    if (currentAPIRetryInterval <= 0) { currentAPIRetryInterval = 1; }
                    if (p_retryCount < currentMaxRetryCount)
                    {
                        if (eWebException.Response != null)
                        {
                            eWebException.Response.Close();
                        }
                        if (string.Compare(BusinessConfiguration.GetConfigurationValue("ClientName"), "MELTEVEL", true) == 0)
                        {
                            // MELTEVEL back-off is interval × (n+1)² seconds. With interval 3 the
                            // waits are 3 s, 12 s, 27 s, 48 s and 75 s for n = 0 to 4.
                            Thread.Sleep((p_retryCount + 1) * ((currentAPIRetryInterval * (p_retryCount + 1)) * 1000));
                        }
                        else
                        {
                            // Other clients wait (n+1)² seconds. With a limit of 3 the waits are 1
                            // s, 4 s and 9 s, so the fourth failure is thrown after 14 seconds of
                            // waiting.
                            Thread.Sleep((p_retryCount + 1) * (p_retryCount + 1) * 1000);
                        }
                        if (p_request.hasAttachment && !string.IsNullOrEmpty(p_request.LocalFilePath))
                        {
                            p_request.initFileStream(p_request.LocalFilePath);
                        }
                        if (p_request.ChunkInfo != null && p_request.ChunkInfo.File != null && p_request.ChunkInfo.File.File != null)
                        {
                            p_request.ChunkInfo.File.File.Close();
                            if (!string.IsNullOrEmpty(p_request.LocalFilePath))
                            {
                                Lanvivio.Common.Utilities.LongPaths.FileInfo fsData = new Common.Utilities.LongPaths.FileInfo(p_request.LocalFilePath);
                                p_request.ChunkInfo.File.File = fsData.OpenRead();
                            }
                        }
                        // The pre-increment passes the next count into the recursive call. Each
                        // level's finally block still runs when that level unwinds.
                        return processWebRequest(p_request, ++p_retryCount);
                    }


                    string errCode = string.Empty;
                    // The error code comes from the WebException status. When the mapping yields
                    // an empty string, the fixed code IL_3_012_011 is used instead.
                    errCode = CommonUtilities.WSBExceptionStatus(eWebException.Status);
                    ILCException.HandleException(eWebException, LogMessageType.Error);
                    WebServiceCommunicationException eWebCommunicationException = new WebServiceCommunicationException(eWebException.Message, eWebException);
                    if (!string.IsNullOrEmpty(errCode))
                    {
                        eWebCommunicationException.ErrorCode = errCode;
                    }
                    else
                    {
                        eWebCommunicationException.ErrorCode = "IL_3_012_011";
                    }
                    throw eWebCommunicationException;
                }
            }
            catch (System.IO.IOException eIOException)
            {
                ILCException.HandleException(eIOException, LogMessageType.Error);
                // I/O failures are not retried; they are wrapped so that callers only have to
                // handle WebServiceCommunicationException.
                throw new WebServiceCommunicationException(eIOException.Message, eIOException);// Throw WS Exception which can be handled by the UI Handler
            }
            catch (ThreadAbortException eThreadException)
            {
                ILCException.HandleException(eThreadException);

                if (hRequest != null)
                {
                    // On thread abort, the request is aborted and any response is closed before
                    // rethrowing, so the connection is not left open.
                    hRequest.Abort();
                }

                if (hResponse != null)
                {
                    hResponse.Close();
                }
                throw eThreadException;
            }
            finally
            {
                // Handle proper and improper closure of the FileStream 'fs' in Request.cs (hence the null check - this is required for improperly shutdown 'fs')
                if (p_request.fs != null)
                {
                    p_request.fs.Close();

                    //Added the following lines to close the data stream
                    if (p_request.DataStream != null)
                    {
                        p_request.DataStream.Close();
                        p_request.DataStream.Dispose();
                        p_request.DataStream = null;
                    }

                    p_request.Dispose();
                }
            }

            ResponseBuilder rResponse = new ResponseBuilder();
            ARCResponse arcResponse = null;
            try
            {
                // add check for 'APPLICATION/PDF'
                if (hResponse.ContentType == "APPLICATION/PDF")
                {
                    arcResponse = rResponse.getPDFResponse(p_request, hResponse);
                    CommunicatorUtility.AddResponseHeaders(hResponse, arcResponse);
                    if (hRequest != null)
                    {
                        hRequest.Abort();
                    }
                    if (hResponse != null)
                    {
                        hResponse.Close();
                    }
                }
                else if (hResponse.ContentType.ToLower().StartsWith("text/xml"))
                {
                    // UseXmlTextReader on the request decides whether the XML reply is parsed with
                    // the reader-based parser or the default parser.
                    if (p_request.UseXmlTextReader)
                    {
                        arcResponse = rResponse.ParseResponseWithReader(p_request, hResponse);
                    }
                    else
                    {
                        arcResponse = rResponse.parseResponse(p_request, hResponse);
                    }
                    CommunicatorUtility.AddResponseHeaders(hResponse, arcResponse);
                    if (hRequest != null)
                    {
                        hRequest.Abort();
                    }
                    if (hResponse != null)
                    {
                        hResponse.Close();
                    }
                }
                else
                {
                    arcResponse = rResponse.parseResponse(p_request, hResponse);
                    CommunicatorUtility.AddResponseHeaders(hResponse, arcResponse);
                    // A download response with a DataStream keeps its connection open because the
                    // caller still reads from it; closing here would cut the download short.
                    if (!p_request.IsDownloadContentRequest || arcResponse == null || arcResponse.DataStream == null)
                    {
                        //DO Not close Connection for Download Request
                        if (hRequest != null)
                        {
                            hRequest.Abort();
                        }
                        hResponse.Close();
                    }
                }
            }
            catch (Exception eGeneralException)
            {
                // Any parsing failure is logged, the connection is released, and the exception is
                // rethrown to Invoke's caller.
                ILCLogging.LogError(eGeneralException);
                if (hRequest != null)
                {
                    hRequest.Abort();
                }
                if (hResponse != null)
                {
                    hResponse.Close();
                }
                throw eGeneralException;
            }
            return arcResponse;
        }
        #endregion

        #region Properites

        /// <summary>
        /// The setter changes the limit only for clients other than MELTEVEL, and only on this
        /// instance. MELTEVEL uses meltevelMaxRetryCount instead.
        /// </summary>
        public int MaxRetryCount
        {
            get { return this.maxRetryCount; }
            set { this.maxRetryCount = value; }
        }

        #endregion
    }
}
