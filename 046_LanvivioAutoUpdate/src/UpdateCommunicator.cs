/*
 * Fetches update resources over HTTP GET from a base URL built from configuration. It streams the
 * installer to disk and turns the manifest, message and release-notes XML into objects through
 * TypeSerializer. Every request passes through Process, which wraps connection failures in an
 * exception whose message the callers match to choose between throwing a friendlier error and
 * returning an empty result. Download progress lives in static fields, so all instances and the
 * AutoUpdater accessors share one counter, which each new instance resets.
 */
using System;
using System.Net;
using System.IO;

using Lanvivio.Common.Utilities;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.AutoUpdate
{
    /// <summary>
    /// Communicator class to communicate with the update server.
    /// </summary>
    class UpdateCommunicator
    {

        #region Members

        // Read file in blocks
        const int BUFFERSIZE = 16384;
        //intFileSize to store Update Filesize in bytes
        public static Int64 intFileSize;
        /// <summary>
        /// Bytes written by GetFile so far. It is static and reset by every constructor call, so
        /// creating any communicator during a download restarts the count.
        /// </summary>
        public static Int64 intTotalFileRead;
        private string _baseUrl = null;

        // Proxy
        //
        private WebProxy proxy;
        public WebProxy Proxy
        {
            get { return proxy; }
            set { proxy = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Creates Communicator
        /// </summary>
        /// <param name="proxy"></param>
        public UpdateCommunicator(WebProxy proxy)
        {
            _baseUrl = Helper.UpdateBaseURL;

            if (!_baseUrl.EndsWith("/"))
            {
                _baseUrl += "/";
            }

            UpdateCommunicator.intTotalFileRead=0;
            this.proxy = proxy;
        }
        #endregion

        #region Urls
        /// <summary>
        /// Sends a GET through the configured proxy and returns the response. A WebException, which
        /// includes HTTP error statuses, is rethrown as an Exception with the message Can not
        /// connect with server, which the callers test for.
        /// </summary>
        private WebResponse Process(string url)
        {
            // Use TLS 1.1 / TLS 1.2 for the connection to the update server.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // The protocol setting just above goes through ServicePointManager and is
            // process-wide, so it applies to every later request in the process, not only this
            // one.
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
            request.Proxy = Proxy;
            request.Method = "GET";
            HttpWebResponse response = null;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException wex)
            {
                
                throw new Exception("Can not connect with server", wex);
            }
            return response;
        }
        #endregion

        #region Public Methods
        public void GetFile(string fileUrl, string updatePath)
        {
            // Process runs outside the try, so a connection failure surfaces as its own exception
            // rather than as TransmissionError.
            WebResponse webResponse = Process(fileUrl);
            
            Stream responseStream = webResponse.GetResponseStream();

            FileStream tempFileStream = null;
            try
            {
                // Delete existed file
                if (LongPaths.File.Exists(updatePath))
                {
                    // Deleting first means the Append mode below starts from an empty file, so
                    // bytes are never added to an earlier download.
                    LongPaths.File.Delete(updatePath);
                }

                //Update intFileSize to Upload File Size
                intFileSize = webResponse.ContentLength;

                // intFileSize was just set from ContentLength, which is -1 when the server sends
                // no length.
                tempFileStream = LongPaths.File.Open(updatePath, FileMode.Append, FileAccess.Write);

                int bytesRead = 0;

                byte[] buffer = new byte[BUFFERSIZE];

                // Reads up to 16384 bytes per pass until the stream reports its end, adding each
                // count to the shared total. A 40000-byte file takes at least three passes, e.g.
                // 16384, 16384 and 7232.
                while ((bytesRead = responseStream.Read(buffer, 0, BUFFERSIZE)) > 0)
                {
                    tempFileStream.Write(buffer, 0, bytesRead);
                    
                    //update  total bytes read
                    intTotalFileRead = intTotalFileRead + bytesRead;
                }
            }
            catch (Exception)
            {
                // Any read, write or file error becomes a TransmissionError with no inner
                // exception; both streams are closed in finally either way.
                throw new TransmissionError();
            }
            finally
            {
                responseStream.Close();
                if (tempFileStream != null)
                    tempFileStream.Close();
            }
        }


        /// <summary>
        /// Returns the raw response for the fixed WSBIncrement.Config path. An unreachable server
        /// gets a friendlier exception, and other failures return null.
        /// </summary>
        public WebResponse GetWSBIncrementFile()
        {

           
            WebResponse webResponse = null;

            // Get Text File Contents from Server

            string tmpTicks = DateTime.Now.Ticks.ToString();
            

            // The rand query value, the current tick count, makes every request URL distinct, so a
            // cached copy of an earlier response is not reused.
            string completeUrl = _baseUrl + "/ILClient/autoupdate/WSBIncrement.Config" + "?rand=" + tmpTicks;
            
            
                 try
            {
                webResponse = Process(completeUrl);
            }
            catch (Exception e)
            {
                    if (e.Message.ToLower() == "can not connect with server")
                    {
                        throw new Exception("The system was unable to connect to the updates server. Please contact administrator.",
                            new Exception ("The updates server URL may be incorrect or inaccessible."));
                    }
            }
               
           
            // Return
            return webResponse;
        }

        public UpdateMessage GetAutoUpdater_Message()
        {
            // Starts as an empty message object, which is returned unchanged when the request
            // fails for any reason other than an unreachable server.
            UpdateMessage updateInfo = new UpdateMessage();
            WebResponse webResponse = null;

            // Get Text File Contents from Server

            string tmpTicks = DateTime.Now.Ticks.ToString();
            string completeUrl = _baseUrl + Helper.UpdateMessagePath +  "?rand=" + tmpTicks;

            try
            {
                webResponse = Process(completeUrl);
            }
            catch (Exception e)
            {
                    // The test depends on Process throwing exactly this wording; the comparison
                    // ignores case only.
                    if (e.Message.ToLower() == "can not connect with server")
                    {
                        throw new Exception("The system was unable to connect to the updates server. Please contact administrator.",
                            new Exception("The updates server URL may be incorrect or inaccessible."));
                    }
            }

            if (webResponse != null)
            {
                string responseText = new StreamReader(webResponse.GetResponseStream()).ReadToEnd();

                TypeSerializer<UpdateMessage> serializer = new TypeSerializer<UpdateMessage>();

                // Malformed XML is not caught here and reaches the caller.
                updateInfo = serializer.Deserialize(responseText);
            }


            // Return
            return updateInfo;
        }

        /// <summary>
        /// Get UpdateData form remote plateform
        /// </summary>
        /// <returns></returns>
        public UpdateData GetManifest()
        {
            // An empty UpdateData, with ApplicationInfos null, is what callers get when a
            // non-connection failure leaves webResponse null.
            UpdateData updateInfo = new UpdateData();
            WebResponse webResponse = null;

            // Get Text File Contents from Server

            string tmpTicks = DateTime.Now.Ticks.ToString();
            string completeUrl = _baseUrl + Helper.ManifestPath + "?rand=" + tmpTicks;

            try
            {
                webResponse = Process(completeUrl);
            }
            catch (Exception e)
            {
                    if (e.Message.ToLower() == "can not connect with server")
                    {
                        throw new Exception("The system was unable to connect to the updates server. Please contact administrator.",
                            new Exception("The updates server URL may be incorrect or inaccessible."));
                    }
            }

            if (webResponse != null)
            {
                string responseText = new StreamReader(webResponse.GetResponseStream()).ReadToEnd();

                TypeSerializer<UpdateData> serializer = new TypeSerializer<UpdateData>();

                updateInfo = serializer.Deserialize(responseText);
            }


            // Return
            return updateInfo;
        }

        /// <summary>
        /// Get ReleaseNote from remote plateform
        /// </summary>
        /// <returns></returns>
        public ReleaseNotes GetReleaseNotes()
        {
            ReleaseNotes updateInfo = new ReleaseNotes();
            WebResponse webResponse = null;

            // Get Text File Contents from Server

            string tmpTicks = DateTime.Now.Ticks.ToString();
            string completeUrl = _baseUrl + Helper.ReleaseNotePath + "?rand=" + tmpTicks;

            try
            {
                webResponse = Process(completeUrl);
            }
            catch (Exception e)
            {
                // Slient here as it's not must
                if (e.Message.ToLower() == "can not connect with server")
                {
                    // Connection failures are absorbed here too, returning an empty ReleaseNotes
                    // whose Releases is null. Both release-note readers in AutoUpdater treat that
                    // as having no releases.
                    return updateInfo;
                }
            }

            if (webResponse != null)
            {
                string responseText = new StreamReader(webResponse.GetResponseStream()).ReadToEnd();

                TypeSerializer<ReleaseNotes> serializer = new TypeSerializer<ReleaseNotes>();

                updateInfo = serializer.Deserialize(responseText);
            }


            // Return
            return updateInfo;
        }

        #endregion
    }

    /// <summary>
    /// Public class For Certificate Trust
    /// </summary>
    public class AcceptAllCertificatePolicy : ICertificatePolicy
    {
        public AcceptAllCertificatePolicy()
        {
        }

        /// <summary>
        /// Returns true only when certificateProblem is zero, that is, when no problem was reported
        /// for the certificate.
        /// </summary>
        public bool CheckValidationResult(ServicePoint srvPoint, System.Security.Cryptography.X509Certificates.X509Certificate certificate, WebRequest request, int certificateProblem)
        {
            return certificateProblem == 0;
        }
    }

    #region TransmissionError

    /// <summary>
    /// GetFile throws this for any failure after the connection is made. It carries no message or
    /// inner exception of its own, and both overrides return the base results.
    /// </summary>
    public class TransmissionError : System.Exception
    {
        public override string Message
        {
            get
            {
                return base.Message;
            }
        }

        public override Exception GetBaseException()
        {
            return base.GetBaseException();
        }
    }

    #endregion
}
