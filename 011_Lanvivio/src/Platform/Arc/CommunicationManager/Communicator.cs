/*
 * Sends ARC requests over HTTP and turns the replies into ARCResponse objects. Transport failures
 * are retried with waits that grow on each attempt, and a gateway session expiry is reported as
 * SessionExpiredException. Invoke makes the first attempt through processWebRequest, which calls
 * itself once per retry with a higher count and reopens the request's file streams before each
 * resend. When the configured client name is "meltevel" and the first attempt yields no response,
 * Invoke probes the session with a separate request sent through the same processWebRequest and,
 * if the probe succeeds, sends the request once more. Retry limits and intervals are read once in
 * the constructor and shared by all calls on the instance.
 */
#region Imports
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.ObjectImpl;
using Newtonsoft.Json.Linq;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using System;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using CommonUtilities = Lanvivio.Common.Utilities.CommonUtilities;
using Lanvivio.Common.BusinessObject.Interface;
#endregion
namespace Lanvivio.Platform.Arc.CommunicationManager
{
	#region Communicator

	/// <summary>
	/// Sends each request over HTTP, retries transport failures with waits that grow by one
	/// interval per attempt, and on the "meltevel" client checks the session once more before a final
	/// resend.
	/// </summary>
	public class Communicator : IArcCommunicator
	{
		#region member variables
		/// <summary>
		/// A setting that defines the maximum number of retries to be performed in case of
		/// communication failure
		/// </summary>
		int maxRetryCount;

		// Max retries and retry interval for ILP API
		int meltevelMaxRetryCount;
		/// <summary>
		/// Step in seconds between meltevel retries; the wait before retry n, counting from 0, is
		/// (n + 1) times this value.
		/// </summary>
		int meltevelAPIRetryInterval;

		/// <summary>
		/// Upload timeout for CreateDocumentRequest sends, multiplied by 60000 before use, so the
		/// default 60 gives 60 * 60000 = 3,600,000 milliseconds. It is replaced only when async
		/// upload streams are enabled.
		/// </summary>
		int uploadTimeoutMS = 60;
        /// <summary>
        /// When true, CreateDocumentRequest sends go through GetResponseWithTimeout with
        /// uploadTimeoutMS instead of GetResponse.
        /// </summary>
        bool enableAsyncStreamForUploadRequests;

		#endregion

		#region construction/destruction
		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <throws>ILCException</throws> 
		public Communicator ()
		{
			// Any lookup or parse failure sets all three retry settings to 3, 5 and 3 together,
			// overwriting any value parsed before the failure; the upload flag and timeout keep
			// whatever was set before the failure.
			try {
				maxRetryCount = int.Parse (BusinessConfiguration.GetConfigurationValue ("NumberOfWebserviceRetry"));
                meltevelMaxRetryCount = int.Parse(BusinessConfiguration.GetConfigurationValue("MaxILPAPIRetries"));
                meltevelAPIRetryInterval = int.Parse(BusinessConfiguration.GetConfigurationValue("ILPAPIRetryInterval"));
                enableAsyncStreamForUploadRequests = CommonUtilities.IsEnableAsyncStreamForUploadRequests();
                if (enableAsyncStreamForUploadRequests)
                {
                    uploadTimeoutMS = CommonUtilities.GetUploadTimeout();
                }
			} catch(Exception) {
				maxRetryCount = 3;
                meltevelMaxRetryCount = 5;
                meltevelAPIRetryInterval = 3;
			}
		}

		#endregion

		#region IArcCommunicator Members

		/// <summary>
		/// Returns the first attempt's result unless it came back null for the "meltevel" client, in
		/// which case the session is probed and the request may be sent once more.
		/// </summary>
		public ARCResponse Invoke(ARCRequest request)
		{
			// A null result here means the response builder produced no response; transport
			// failures either retry inside processWebRequest or leave it as exceptions.
			ARCResponse processWebRequestResponse = null;
			processWebRequestResponse = processWebRequest (request, 0);

            #region Begin - Session out -if session expired we have to login again
            // The session probe and resend happen only for the meltevel client, whose name is
            // compared without regard to case, and only after an empty first result.
            if (processWebRequestResponse == null && string.Compare(BusinessConfiguration.GetConfigurationValue("ClientName"), "meltevel", true) == 0)
            {
                #region getuserid request when they call dharma api(/ILCommunityServices)
                bool makeRequestAgain = true;
                // User and group manager requests are never resent, so their null result is
                // returned as is.
                if (request is Lanvivio.Platform.Arc.CommunicationManager.Request.UsersManagerRequest || request is Lanvivio.Platform.Arc.CommunicationManager.Request.GroupsManagerRequest)
                {
                    makeRequestAgain = false;
                }
                #endregion
				if(makeRequestAgain) {
	                bool canMakeWebCall = false;
	                bool isCommunityRequest = false;
	                bool pingFailed = false;

	                #region checking community request - getuserid request when make web call from community classes
	                // URIs containing "/ilcglservices/" in any letter case are probed with
	                // GetMyCourierProfile; every other URI is probed with GetSessionDetails.
	                if (request != null && !string.IsNullOrEmpty(request.URI) && request.URI.ToLower().Contains("/ilcglservices/"))
	                {
	                    isCommunityRequest = true;
	                }
	                #endregion

	                try
	                {
	                    // Waits 5 seconds before probing. Both probe methods log and swallow most
	                    // failures themselves, so the probe counts as successful unless it throws
	                    // SessionExpiredException or WebServiceCommunicationException.
	                    Thread.Sleep(1000 * 5);
	                    #region getuserid request when community class
	                    if (isCommunityRequest)
	                    {
	                        // we make getmycourierprofile request to check is session expired
	                        GetMyCourierProfile();
	                    }
	                    #endregion getuserid request when workspace classes
	                    else
	                    {
	                        // we make getuserid request to check is session expired
	                        GetSessionDetails();
	                    }

	                    pingFailed = false;
	                }
	                catch (SessionExpiredException ex)
	                {
	                    canMakeWebCall = false;
	                    // An expired session is passed to the caller instead of resending.
	                    throw ex;
	                }
	                catch (Exception)
	                {
	                    // Any other probe failure, such as a WebServiceCommunicationException the
	                    // probe rethrows after a transport failure, marks the ping as failed.
	                    pingFailed = true;
	                }

	                if (pingFailed)
	                {
	                    // After a failed probe the method waits 10 seconds and then returns the
	                    // original null response without resending.
	                    Thread.Sleep(1000 * 10);
	                }
	                else
	                {
	                    canMakeWebCall = true;
	                }

	                if (canMakeWebCall)
	                {
	                    // The first attempt's finally block closes the request's file stream and
	                    // disposes the request when fs is set, so the attachment stream is rebuilt
	                    // from LocalFilePath before resending.
	                    if (request.hasAttachment && !string.IsNullOrEmpty(request.LocalFilePath))
	                    {
	                        request.initFileStream (request.LocalFilePath);
	                    }

	                    // A chunked upload's file handle is replaced with a new read-only stream
	                    // opened at the file's start; when LocalFilePath is empty the closed
	                    // stream stays in place.
	                    if (request.ChunkInfo != null && request.ChunkInfo.File != null && request.ChunkInfo.File.File != null)
	                    {
	                        // close old stream
	                        request.ChunkInfo.File.File.Close ();
	                        if (!string.IsNullOrEmpty(request.LocalFilePath))
	                        {
	                            /// open new file handler
	                            Lanvivio.Common.Utilities.LongPaths.FileInfo fileInfo = new Lanvivio.Common.Utilities.LongPaths.FileInfo (request.LocalFilePath);
	                            request.ChunkInfo.File.File = fileInfo.OpenRead ();
	                        }
	                    }
	                    // The resend starts with a retry count of 0, so it gets the full retry
	                    // budget, and its result, even null, is returned without another probe.
	                    return processWebRequest (request, 0);
	                }
				}
            }
            #endregion End - Session out -if session expired we have to login again

            return processWebRequestResponse;
		}
		#endregion

		#region private member functions

		/// <summary>
		/// A function that calls getuserid request - to check session expiration
		/// </summary>
        private void GetSessionDetails()
        {
            // Sends a GetUserIdRequest with retry count 5, so with the default budget of 3 or the
            // meltevel fallback of 5 a transport failure gets no retries and goes straight to the
            // final WebServiceCommunicationException, which is rethrown below.
            try
            {
                 
                GetUserIdRequest getUserIdRequest = new Lanvivio.Platform.Arc.CommunicationManager.Request.GetUserIdRequest();
                Common.Utilities.RequestProperty requestProperty = new Common.Utilities.RequestProperty();
                getUserIdRequest.getUserIdRequest(requestProperty);
                ARCResponse getUserIdResponse = null;
                getUserIdResponse = processWebRequest(getUserIdRequest, 5);
                if (getUserIdResponse != null)
                {
                    if (getUserIdResponse.failureResponse != null)
                    {
                        // A reply carrying a failure status message becomes a
                        // WSBCommunicationException whose ErrorCode is mapped from the status code
                        // and subcode; it is logged, then caught by one of the handlers below,
                        // which decide whether it leaves the method.
                        if (getUserIdResponse.failureResponse.m_status != null && !string.IsNullOrEmpty(getUserIdResponse.failureResponse.m_status.message))
                        {
                            WSBCommunicationException wsbCommunicationException = new WSBCommunicationException(getUserIdResponse.failureResponse.m_status.message);
                            var wsbException = getUserIdResponse.failureResponse.m_status.code;
                            var wsbSubCode = getUserIdResponse.failureResponse.m_status.subcode;
                            wsbCommunicationException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(wsbException, wsbSubCode, ErrorCodeDestination.ARC);
                            ILCException.HandleException(wsbCommunicationException);
                            throw wsbCommunicationException;
                        }
                    }
                }
            }
            catch (ILCBaseApplicationException ex)
            {
                ILCException.HandleException(ex, LogMessageType.Exception);

                // Only these two types reach Invoke; every other application exception is logged
                // and the probe counts as successful.
                if (ex is SessionExpiredException || ex is WebServiceCommunicationException)
                {
                    throw ex;
                }
                else
                {
                    ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetUserId() at :" + DateTime.Now, LogMessageType.LogAsLogFile, LogMessagePriority.LogAlways);
                }
            }
            catch (ThreadAbortException ex)
            {
                // The abort is logged here; the runtime raises a ThreadAbortException again at the
                // end of the catch block.
                ILCException.HandleException(ex);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetUserId() at :" + DateTime.Now, LogMessageType.LogAsLogFile, LogMessagePriority.LogAlways);
            }
            catch (Exception ex)
            {
                // Any other exception is logged and not passed on.
                ILCException.HandleException(ex, LogMessageType.Exception);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetUserId() " + DateTime.Now, LogMessageType.LogAsLogFile, LogMessagePriority.LogAlways);
            }
        }

		/// <summary>
		/// A function that calls getmycourierprofile request - to check session expiration
		/// </summary>
		private void GetMyCourierProfile()
		{
			// Same flow as GetSessionDetails with a GetMyCourierProfileRequest: it is sent with
			// retry count 5, a failure status is turned into a WSBCommunicationException, and only
			// SessionExpiredException or WebServiceCommunicationException leave the method.
			try {
				Lanvivio.Communicator.ARC.Request.GetMyCourierProfileRequest getMyCourierProfileRequest = new Lanvivio.Communicator.ARC.Request.GetMyCourierProfileRequest();
				getMyCourierProfileRequest.prepareRequest ();
				ARCResponse getMyCourierProfileResponse = null;
				getMyCourierProfileResponse = processWebRequest (getMyCourierProfileRequest, 5);
				if (getMyCourierProfileResponse != null) {
					if (getMyCourierProfileResponse.failureResponse != null) {
						if (getMyCourierProfileResponse.failureResponse.m_status != null && !string.IsNullOrEmpty (getMyCourierProfileResponse.failureResponse.m_status.message)) {
							WSBCommunicationException wsbCommunicationException = new WSBCommunicationException (getMyCourierProfileResponse.failureResponse.m_status.message);
							var wsbException = getMyCourierProfileResponse.failureResponse.m_status.code;
							var wsbSubCode = getMyCourierProfileResponse.failureResponse.m_status.subcode;
							wsbCommunicationException.ErrorCode = CommonUtilities.ConvertWSBErrorCode (wsbException, wsbSubCode, ErrorCodeDestination.ARC);
							ILCException.HandleException (wsbCommunicationException);
							throw wsbCommunicationException;
						}
					}
				}
			} catch (ILCBaseApplicationException ex) {
				ILCException.HandleException (ex, LogMessageType.Exception);

				if (ex is SessionExpiredException || ex is WebServiceCommunicationException) {
					throw ex;
				} else {
					ILCLogging.HandleLogging ("Exiting Method with Exception - ARCCommunicator.GetUserId() at :" + DateTime.Now, LogMessageType.LogAsLogFile, LogMessagePriority.LogAlways);
				}
			} catch (ThreadAbortException ex) {
				ILCException.HandleException (ex);
				ILCLogging.HandleLogging ("Exiting Method with Exception - ARCCommunicator.GetUserId() at :" + DateTime.Now, LogMessageType.LogAsLogFile, LogMessagePriority.LogAlways);
			} catch (Exception ex) {
				ILCException.HandleException (ex, LogMessageType.Exception);
				ILCLogging.HandleLogging ("Exiting Method with Exception - ARCCommunicator.GetUserId() " + DateTime.Now, LogMessageType.LogAsLogFile, LogMessagePriority.LogAlways);
			}
		}

        /// <summary>
        /// A function that calls communication library with provided parameters
        /// </summary>
        /// <param name="p_request">API request</param>
        /// <param name="p_retryCount">number of retries already made</param>
        /// <returns>Returns the response generated by arc framework</returns>
        /// <throws>ILCException</throws>

        private ARCResponse processWebRequest(ARCRequest p_request, int p_retryCount)
		{
			// Declared outside the try so the ThreadAbortException handler and the
			// response-building step below can abort the request and close the response.
			HttpWebResponse response = null;
			HttpWebRequest hwRequest = null;

			#region get the response from the server
			try
			{
				RequestBuilder requestBuilder = new RequestBuilder();
				// RequestBuilder turns the ARCRequest into an HttpWebRequest. When it returns
				// null, no call is made, response stays null, and the response-building step below
				// throws and passes the exception on.
				hwRequest = requestBuilder.prepareRequest(p_request);
                if (p_request != null)
                { 
                    ILCLogging.HandleLogging("Web Request - " + p_request.Method + ": " + p_request.URI, LogMessageType.LogAsWebServiceData, LogMessagePriority.LogAlways);
                }
				if (hwRequest != null)
				{
				    // Only requests whose runtime type name is exactly CreateDocumentRequest use
				    // the upload timeout; with the default of 60 the call waits up to 3,600,000
				    // milliseconds.
				    if(enableAsyncStreamForUploadRequests && p_request.GetType().Name.ToString() == "CreateDocumentRequest")
				    {
                        response = hwRequest.GetResponseWithTimeout(uploadTimeoutMS * 60000) as HttpWebResponse;
                    }
				    else 
				    {
                        response = hwRequest.GetResponse() as HttpWebResponse;
				    }
				}

                // Once a response arrives, the request's data stream is closed, disposed and
                // cleared.
                if (p_request.DataStream != null)
                {
                    p_request.DataStream.Close();
                    p_request.DataStream.Dispose();
                    p_request.DataStream = null;
                }
			}
			catch (WebException ex)
			{
				// Every WebException is logged with its attempt number (count + 1) and URL before
				// the code chooses between session expiry and retry.
				ILCException.HandleException(new Exception("ILP Communication Error - WebException caught in the Communicator.cs"
                    + Environment.NewLine + "ILP Communication Error - Retrying the Connection. The count is" + (p_retryCount + 1)
                    + Environment.NewLine + "ILP Communication Error - " + ex.Message
                    + Environment.NewLine + "ILP Communication Error - Request URL - " + p_request.URI));

                bool isSessionExpired = false;

                #region Checking session expired error from il gateway exception

                // Session expiry is recognised only on a 401 whose content type contains
                // application/json, whose body has _status.status equal to "401", and whose first
                // _status.errors code is il-gateway:AUTHENTICATION_ERROR, compared without regard
                // to case.
                if (ex != null && ex.Response != null)
                {
                    HttpWebResponse webRes = (HttpWebResponse)ex.Response;
                    if (webRes != null && !string.IsNullOrEmpty(webRes.ContentType) && webRes.ContentType.ToLower().Contains("application/json") && webRes.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        try
                        {
                            // The using block disposes the error response once its body has been
                            // read.
                            using (webRes)
                            {
                                using (Stream stream = webRes.GetResponseStream())
                                {
                                    using (StreamReader streamReader = new StreamReader(stream))
                                    {
                                        string responseJson = streamReader.ReadToEnd();
                                        if (!string.IsNullOrEmpty(responseJson))
                                        {
                                            // A body that is not JSON or lacks _status throws
                                            // inside this try; the error is logged and the failure
                                            // is handled as an ordinary transport error that may
                                            // be retried.
                                            JObject jsonResponse = JObject.Parse(responseJson);
                                            //_status": { "status": "401"
                                            if (string.Compare((string)jsonResponse["_status"]["status"], "401") == 0)
                                            {
                                                JArray errors = (JArray)jsonResponse["_status"]["errors"];
                                                //"_status": { "status": "401" , "errors":[ { "code":"il-gateway:AUTHENTICATION_ERROR",  "detail":"Credentials not found. "}
                                                if (errors != null && errors.Count > 0 && string.Compare((string)jsonResponse["_status"]["errors"][0]["code"], "il-gateway:AUTHENTICATION_ERROR", true) == 0)
                                                {
                                                    isSessionExpired = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception esException)
                        {
                            ILCException.HandleException(esException);
                        }
                    }
                    else if (webRes != null)
                    {
                        // Error responses that do not match are closed here, since their bodies
                        // are not read.
                        webRes.Close();
                    }
                }
                #endregion

                #region Begin - Session out -if session expired we have to login again

                if (isSessionExpired)
                {
                    // File streams are reopened before the exception leaves, so the request is
                    // ready to be sent again.
                    if (p_request.hasAttachment && !string.IsNullOrEmpty(p_request.LocalFilePath))
                    {
                        p_request.initFileStream(p_request.LocalFilePath);
                    }

                    if (p_request.ChunkInfo != null && p_request.ChunkInfo.File != null && p_request.ChunkInfo.File.File != null)
                    {
                        // close old stream
                        p_request.ChunkInfo.File.File.Close();
                        if (!string.IsNullOrEmpty(p_request.LocalFilePath))
                        {
                            /// open new file handler
                            Lanvivio.Common.Utilities.LongPaths.FileInfo fileInfo = new Lanvivio.Common.Utilities.LongPaths.FileInfo(p_request.LocalFilePath);
                            p_request.ChunkInfo.File.File = fileInfo.OpenRead();
                        }
                    }

					SessionExpiredException sessionExpiredException = new SessionExpiredException("Session Expired.");
					// The fixed code IL_3_002_001 goes with the "Session Expired." exception, and
					// no retry is made.
					sessionExpiredException.ErrorCode = "IL_3_002_001";
					throw sessionExpiredException;
                }
                #endregion End - Session out -if session expired we have to login again

                #region Checking retry logic is enabled

                if (!isSessionExpired)
                {
                    // Default retry budget comes from NumberOfWebserviceRetry with a one second
                    // step; the "meltevel" client uses its own count and step.
                    int maxRetryParam = maxRetryCount;
                    int intervalParam = 1; // 1 x 1000  = 1000 milliseconds
                    if (string.Compare(BusinessConfiguration.GetConfigurationValue("ClientName"), "meltevel", true) == 0)
                    {
                        maxRetryParam = meltevelMaxRetryCount;
                        intervalParam = meltevelAPIRetryInterval;
                    }

                    // Set default values
                    if (maxRetryParam <= 0)
                    {
                        // A configured count of zero or less falls back to 3, and an interval of
                        // zero or less falls back to 1 second.
                        maxRetryParam = 3;
                    }

                    if (intervalParam <= 0)
                    {
                        intervalParam = 1;
                    }

                    // Worked example with the defaults (budget 3, step 1 s): attempts 0, 1 and 2
                    // fail and wait 1, 2 and 3 seconds before resending, and attempt 3 falls
                    // through to the exception below, so a request is sent at most 4 times. With
                    // meltevel's fallback values of 5 and 3 s, the waits are 3, 6, 9, 12 and 15
                    // seconds.
                    if (p_retryCount < maxRetryParam)
                    {
                        Thread.Sleep((p_retryCount + 1) * (intervalParam * 1000)); //1,2,3,...

                        // do a recurrssive call to this function again.
                        if (p_request.hasAttachment && !string.IsNullOrEmpty(p_request.LocalFilePath))
                        {
                            // The attachment stream and chunk file handle are reopened as in
                            // Invoke, so the resend reads the file again.
                            p_request.initFileStream(p_request.LocalFilePath);
                        }
                        if (p_request.ChunkInfo != null && p_request.ChunkInfo.File != null && p_request.ChunkInfo.File.File != null)
                        {
                            // close old stream
                            p_request.ChunkInfo.File.File.Close();
                            if (!string.IsNullOrEmpty(p_request.LocalFilePath))
                            {
                                /// open new file handler
                                Lanvivio.Common.Utilities.LongPaths.FileInfo fileInfo = new Lanvivio.Common.Utilities.LongPaths.FileInfo(p_request.LocalFilePath);
                                p_request.ChunkInfo.File.File = fileInfo.OpenRead();
                            }
                        }

                        // Each retry recurses with the count raised by one. Its result or
                        // exception is what this call returns or throws, and this frame's finally
                        // block runs after it.
                        return processWebRequest(p_request, ++p_retryCount);
                    }

                    string wsbExceptionStatus = string.Empty;
                    // Once retries are used up, the WebException status is mapped to an error
                    // code; an empty mapping falls back to IL_3_012_011.
                    wsbExceptionStatus = CommonUtilities.WSBExceptionStatus(ex.Status);
                    ILCException.HandleException(ex, LogMessageType.Exception);
                    WebServiceCommunicationException webServException = new WebServiceCommunicationException(ex.Message, ex);
                    if (!string.IsNullOrEmpty(wsbExceptionStatus))
                    {
                        webServException.ErrorCode = wsbExceptionStatus;
                    }
                    else
                    {
                        webServException.ErrorCode = "IL_3_012_011";
                    }
                    throw webServException;
                }

                #endregion
            }
            catch (IOException ex)
            {
                // I/O failures are wrapped in WebServiceCommunicationException without any retry.
                ILCException.HandleException(ex, LogMessageType.Exception);
                throw new WebServiceCommunicationException(ex.Message, ex);
            }
            catch (ThreadAbortException ex)
            {
                ILCException.HandleException(ex);
                // On thread abort, the pending request is aborted and any response closed before
                // the exception is rethrown.
                if (hwRequest != null)
                {
                    hwRequest.Abort();
                }
                if (response != null)
                {
                    response.Close();
                }

                throw ex;
            }
            finally
            {
                #region Dispose

                // Runs after every attempt, retried ones included. When the request holds a file
                // stream, the stream is closed and the request disposed, so each resend above
                // first reopens the streams.
                if (p_request.fs != null)
                {
                    p_request.fs.Close();

                    if (p_request != null)
                    {
                        p_request.Dispose();
                        p_request.DataStream = null;
                    }
                }
                #endregion
            }
            #endregion

            #region prepare response

            // Picks a parser by content type: exactly "APPLICATION/PDF" (case-sensitive) goes to
            // getPDFResponse, any type starting with text/xml in any case goes to an XML parser,
            // and everything else goes to parseResponse.
            ResponseBuilder responseBuilder = new ResponseBuilder();
            ARCResponse p_response = null;

            try
            {

                if (response.ContentType == "APPLICATION/PDF")
                {

                    p_response = responseBuilder.getPDFResponse(p_request, response);
                    CommunicatorUtility.AddResponseHeaders(response, p_response);
                    // The PDF and XML branches always abort the request and close the response
                    // once the body has been parsed.
                    if (hwRequest != null)
                    {
                        hwRequest.Abort();
                    }
                    if (response != null)
                    {
                        response.Close();
                    }
                }
                else if (response.ContentType.ToLower().StartsWith("text/xml"))
                {
                    // UseXmlTextReader selects ParseResponseWithReader instead of parseResponse;
                    // both then copy the headers.
                    if (p_request.UseXmlTextReader)
                    {
                        p_response = responseBuilder.ParseResponseWithReader(p_request, response);
                        CommunicatorUtility.AddResponseHeaders(response, p_response);
                    }
                    else
                    {
                        p_response = responseBuilder.parseResponse(p_request, response);
                        CommunicatorUtility.AddResponseHeaders(response, p_response);
                    }

                    if (hwRequest != null)
                    {
                        hwRequest.Abort();
                    }
                    if (response != null)
                    {
                        response.Close();
                    }
                }
                else
                {
                    p_response = responseBuilder.parseResponse(p_request, response);
                    CommunicatorUtility.AddResponseHeaders(response, p_response);
                    // For a general reply the connection stays open only when the request downloads
                    // content and the response carries a data stream, so the caller can still read
                    // the body.
                    if (p_response == null || p_response.DataStream == null || !p_request.IsDownloadContentRequest)
                    {
                        if (hwRequest != null)
                        {
                            hwRequest.Abort();
                        }
                        response.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while building the response, including the null response when no
                // request was built, is logged, the connection is released, and the exception is
                // rethrown.
                ILCLogging.LogError(ex);
                if (hwRequest != null)
                {
                    hwRequest.Abort();
                }
                if (response != null)
                {
                    response.Close();
                }
                throw ex;
            }
            return p_response;
            #endregion
        }
        #endregion

        #region public properties

        /// <summary>
        /// Sets the default retry budget that processWebRequest reads on its next failure. It does
        /// not change the meltevel budget, and values of zero or less are treated as 3 when used.
        /// </summary>
        public int MaxRetryCount
        {
            set
            {
                this.maxRetryCount = value;
            }
            get
            {
                return maxRetryCount;
            }
        }
        #endregion
    }
	#endregion
}
