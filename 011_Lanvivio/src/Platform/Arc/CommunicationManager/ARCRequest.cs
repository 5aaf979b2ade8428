/*
 * Builds the outgoing side of an ARC service call on top of Transfer: it works out the server
 * address and timeout from configuration, prepares the request body and writes it into dataStream,
 * and supplies the token query fragment appended for the session. A body is produced in one of two
 * ways: LoadBytes sends a UTF-8 form string, while LoadBytesToUploadAttachment assembles a
 * multipart/form-data body from an XML field, optional session fields and a file read from disk.
 * Both set contentType and contentLength before handing the bytes to LoadStreamWithBytes, so any
 * ContentType assigned earlier is overwritten. Subclasses supply URI and an empty ARCResponse for
 * the reply to be deserialized into.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using Lanvivio.Communicator;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Communicator.ARC;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// Base request for ARC services, interacts with RequestResponse manager through
    /// the Transfer class.
    /// </summary>
    public abstract class ARCRequest : Transfer
    {
        /// <summary>
        /// Configuration keys read through BusinessConfiguration; the timeout value stored under
        /// REQUESTTIMEOUT is in seconds, or the word in INFINITETIME.
        /// </summary>
        const string URLSCHEME = "URLScheme";
        const string HOSTNAME = "ArcHostName";
        const string ARCSERVERURL = "ArcServerURL";
        /// <summary>
        /// Query-string prefix that CsfToken puts before the session's csf token.
        /// </summary>
        const string CSF_TOKEN = "&csfToken=";
        protected const string CGLSERVERURL = "CGLServiceURL"; // CGL_Service
        const string REQUESTTIMEOUT = "RequestTimeOut";
        const string INFINITETIME = "INFINITE";
        protected string redirectUrl;
        /// <summary>
        /// Returned by Timeout only when the configured timeout is INFINITE, so it stays -1 unless
        /// a subclass changes it.
        /// </summary>
        protected int timeout = -1;
        protected string contentType = "";
        protected long ContentLength = 0;
        protected string Content = "";

        // Do we have files to upload as part of the multipart file upload
        public bool hasAttachment;

        // Special switch to indicate the type of Xml Reader to create.
        // Indicates whether or not we should user the default reader, or
        // the XmlTextReader which preserves whitespace in the Stream.
        public bool UseXmlTextReader;
        public bool IsDownloadContentRequest;

        public bool IsDownloadContentWithEncodingCheckRequest;

        // The Bytes to Append.

        // Contains binary data
        private byte[] postBytes;

        /// <summary>
        /// Get the URI for the web service call.
        /// </summary>
        public abstract string URI { get; }

        /// <summary>
        /// Returns an empty Response Stream for the current call
        /// so the Request Response Manager can deserialize data.
        /// </summary>
        /// <returns>ARCResponse</returns>
        public abstract ARCResponse EmptyResponseObject { get; }

        // Contains the request type of the object
        public RequestType RequestType { get; set; }

        // Contains the byte range asked for by a byte-range download
        public bool IsDownloadByteRangeRequest { get; set; }
        public long RequestByteRangeStart { get; set; }
        public long RequestByteRangeEnd { get; set; }

        // Contains the File Stream
        public FileStream fs = null;

        /// <summary>
        /// XML data of the content to be posted.
        /// </summary>
        public string FileHeaderData = string.Empty;

        public string FileFooterData = string.Empty;

        // Contains the Local File Path
        public string LocalFilePath = string.Empty;

        // Specify if the request has any content
        public bool hasContentBytes;

        // Contain the content
        public byte[] contentBytes = null;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ARCRequest()
        {
        }

        /// <summary>
        /// Stores the given method on Method, which is not declared in this class.
        /// </summary>
        public ARCRequest(String metodTpye)
        {
            Method = metodTpye;
        }


        /// <summary>
        /// Returns the BaseAddress for the ARC server.
        /// </summary>
        public virtual string BaseAddress
        {
            get
            {
                // ArcServerURL is used as a composite format string, with the scheme filled into
                // {0} and the host name into {1}.
                var serverUrl = BusinessConfiguration.GetConfigurationValue(ARCSERVERURL);
                var urlScheme = BusinessConfiguration.GetConfigurationValue(URLSCHEME);
                var hostName = BusinessConfiguration.GetConfigurationValue(HOSTNAME);

                // Connection parameters override the configured scheme only when they are
                // non-empty; otherwise the configuration value stays.
                if (!string.IsNullOrEmpty(ConnectionParameters.UrlScheme) && ConnectionParameters.UrlScheme.Length > 0)
                {
                    urlScheme = ConnectionParameters.UrlScheme;
                }

                if (!string.IsNullOrEmpty(ConnectionParameters.ArcHostName) && ConnectionParameters.ArcHostName.Length > 0)
                {
                    hostName = ConnectionParameters.ArcHostName;
                }

                return string.Format(serverUrl, urlScheme, hostName);
            }
        }

        /// <summary>
        /// Returns the timeout value taken from config file as number of 
        /// seconds, and then converted to milliseconds.
        /// </summary>
        /// <value></value>
        public int Timeout
        {
            get
            {
                String inTimeout = String.Empty;
                inTimeout = BusinessConfiguration.GetConfigurationValue(REQUESTTIMEOUT);
                // This starting value is always replaced by one of the branches below.
                Int32 outTimeout = 100;

                // The null check comes first so ToUpper cannot be called on a missing entry; the
                // match ignores case and surrounding spaces, so " infinite " also selects the
                // field value.
                if (inTimeout != null && inTimeout.ToUpper().Trim() == INFINITETIME)
                {
                    outTimeout = this.timeout;
                }
                else
                {
                    try
                    {
                        // The setting is in seconds, so "30" becomes 30000 milliseconds.
                        outTimeout = Int32.Parse(inTimeout);
                        outTimeout = outTimeout * 1000;
                    }
                    catch (Exception ex)
                    {
                        // Reached when the entry is missing, empty, non-numeric or too large for
                        // Int32, because Int32.Parse throws in each case; the fallback is 100000
                        // ms, that is 100 seconds.
                        outTimeout = 100000; // default value
                        ILCLogging.HandleLogging("Request TimeOut entry is not proper in Config. Inner message: " + ex.Message);
                    }
                }
                return outTimeout;
            }
        }

        /// <summary>
        /// Returns the content type for the request.
        /// </summary>
        /// <value></value>
        public virtual string ContentType
        {
            // LoadBytes and LoadBytesToUploadAttachment assign the backing field directly, so a
            // value set here before either call is replaced.
            get { return this.contentType; }
            set { this.contentType = value; }
        }

        public string content
        {
            // Lower-case alias for the Content field; both names read and write the same string.
            get { return this.Content; }
            set { this.Content = value; }
        }

        /// <summary>
        /// Get/Set contentLength
        /// </summary>
        public long contentLength
        {
            // Wraps the ContentLength field; the body loaders set it through this property to the
            // byte count they produce.
            get { return this.ContentLength; }
            set { this.ContentLength = value; }
        }

        /// <summary>
        /// Get/Set RedirectURL
        /// </summary>
        public string RedirectUrl
        {
            get { return this.redirectUrl; }
            set { this.redirectUrl = value; }
        }
        
        /// <summary>
        /// Set ContentBytes
        /// </summary>
        public void setContentBytes(byte[] contBytes)
        {
            // Keeps the caller's array reference and leaves hasContentBytes unchanged.
            this.contentBytes = contBytes;
        }

        /// <summary>
        /// Backing field for ChunkInfo; it is stored and returned without checks.
        /// </summary>
        private FileChunkDetail _chunkInfo;
        /// <summary>
        /// Get/Set FileChunkInfo required for FolderDocument
        /// UploadFolderFileContent web method.
        /// </summary>
        public FileChunkDetail ChunkInfo
        {
            get { return this._chunkInfo; }
            set { this._chunkInfo = value; }
        }

        /// <summary>
        /// Initializes the OpenFile Stream
        /// </summary>
        /// <param name="filePath"></param>
        public void initFileStream(String filePath)
        {
            try
            {
                // The path is recorded before the open is attempted, so LocalFilePath holds it
                // even when opening fails.
                this.LocalFilePath = filePath;
                // Opens an existing file read-only, sharing ReadWrite so other processes can still
                // read and write it; the stream stays open in fs after this method returns.
                fs = Lanvivio.Common.Utilities.LongPaths.File.Create(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            }
            catch (Exception ex)
            {
                // Each known failure is wrapped in a FileAccessException with its own error code,
                // logged as an error and thrown. FileNotFoundException and
                // DirectoryNotFoundException derive from IOException, so they must be tested
                // before the IOException branch or they would get code IL_3_003_009.
                if (ex is AccessViolationException)
                {
                    ILCBaseApplicationException iLCBaseApplicationException;
                    iLCBaseApplicationException = new FileAccessException("Cannot read " + filePath + "Access is denied", ex);
                    iLCBaseApplicationException.ErrorCode = "IL_3_003_005";
                    ILCException.HandleException(iLCBaseApplicationException, LogMessageType.Error);
                    throw iLCBaseApplicationException;
                }
                else if (ex is UnauthorizedAccessException)
                {
                    ILCBaseApplicationException iLCBaseApplicationException;
                    iLCBaseApplicationException = new FileAccessException("Cannot read " + filePath + "Access is denied because of specific type of security on file", ex);
                    iLCBaseApplicationException.ErrorCode = "IL_3_003_006";
                    ILCException.HandleException(iLCBaseApplicationException, LogMessageType.Error);
                    throw iLCBaseApplicationException;

                }
                else if (ex is DirectoryNotFoundException)
                {
                    ILCBaseApplicationException iLCBaseApplicationException;
                    iLCBaseApplicationException = new FileAccessException("The file directory is not present at specified path", ex);
                    iLCBaseApplicationException.ErrorCode = "IL_3_003_007";
                    ILCException.HandleException(iLCBaseApplicationException, LogMessageType.Error);
                    throw iLCBaseApplicationException;
                }
                else if (ex is FileNotFoundException)
                {
                    ILCBaseApplicationException iLCBaseApplicationException;
                    iLCBaseApplicationException = new FileAccessException("The file is not present at specified path", ex);
                    iLCBaseApplicationException.ErrorCode = "IL_3_003_008";
                    ILCException.HandleException(iLCBaseApplicationException, LogMessageType.Error);
                    throw iLCBaseApplicationException;
                }
                else if (ex is IOException)
                {
                    ILCBaseApplicationException iLCBaseApplicationException;
                    iLCBaseApplicationException = new FileAccessException("Error Opening the File (" + ex.Message + ")", ex);
                    iLCBaseApplicationException.ErrorCode = "IL_3_003_009";
                    ILCException.HandleException(iLCBaseApplicationException, LogMessageType.Error);
                    throw iLCBaseApplicationException;
                }

                // Any other exception type is thrown again without wrapping or logging.
                throw ex;
            }
        }

        /// <summary>
        /// Encodes the data packet
        /// </summary>
        /// <param name="data"></param>
        protected void LoadBytes(string data)
        {
            // Marks the body as a URL-encoded form, but the string itself is only turned into
            // UTF-8 here and not URL-encoded.
            this.contentType = "application/x-www-form-urlencoded";
            this.postBytes = Encoding.UTF8.GetBytes(data);
            // The length is in bytes, not characters, so a single "é" counts as 2.
            this.contentLength = this.postBytes.Length;
            LoadStreamWithBytes(postBytes);

            // When request logging is on, the content type, the headers and the body are written
            // to the log.
            if (CommonUtilities.LogRESTAPIRequestXML)
            {
                string h = "ContentType = " + this.contentType + Environment.NewLine;
                try
                {
                    if (this.Headers != null && this.Headers.Count > 0)
                    {
                        h += "Headers = ";
                        foreach (string key in this.Headers.AllKeys)
                        {
                            // Keys are compared in lower case by substring, so a header such as
                            // "X-Access-Key" or "IAM-Token" is left out of the log while the
                            // others are listed.
                            if (!string.IsNullOrEmpty(key) && !key.ToLower().Contains("connect.sid") && !key.ToLower().Contains("iam")
                                && !key.ToLower().Contains("sessionid")
                                && !key.ToLower().Contains("set-cookie")
                                && !key.ToLower().Contains("access"))
                            {
                                h += key + " " + this.Headers[key] + Environment.NewLine;
                            }
                        }
                    }
                }
                catch { }
                // Both logging blocks swallow their own failures, so logging never stops the
                // request from being sent.
                try
                {
                    // The log entry is raised through the exception handler as a SystemException
                    // carrying the URI, the headers and the body.
                    ILCException.HandleException(new System.SystemException("Request - " + this.URI + Environment.NewLine + h + Environment.NewLine + data));
                }
                catch { }
            }
        }

        // Loads the bytes for the Webrequest Stream to Send.
        public void LoadBytesToUploadAttachment(string xml, string file)
        {
            try
            {
                // Initialize postbytes
                postBytes = null;
                // The tick count in hexadecimal gives a boundary that differs from one call to the
                // next; the same string must appear in the content type and in every part
                // separator.
                string boundary = "----------------------------" + DateTime.Now.Ticks.ToString("x");

                Lanvivio.Common.Utilities.LongPaths.FileInfo fileInfo = new Lanvivio.Common.Utilities.LongPaths.FileInfo(file);

                // The body is built in three pieces: form fields and the file part header, then
                // the raw file bytes, then a closing field and terminator.
                string before = CreateBeforeFilePostDataString(boundary, xml, fileInfo.Name);
                byte[] beforeBytes = Encoding.UTF8.GetBytes(before);
                // Appending to an empty array simply copies the header bytes into postBytes.
                postBytes = AppendArrays(new byte[0], beforeBytes);

                long length = fileInfo.Length;
                BinaryReader br = new BinaryReader(Lanvivio.Common.Utilities.LongPaths.File.Create(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                // The whole file is read into memory, with the length taken from the file info
                // before reading.
                byte[] fileBytes = br.ReadBytes((int)length);
                postBytes = AppendArrays(postBytes, fileBytes);

                string after = CreateAfterFilePostDataString(boundary);
                byte[] afterBytes = Encoding.UTF8.GetBytes(after);
                postBytes = AppendArrays(postBytes, afterBytes);

                //Initialize ContentLength and ContentType
                contentLength = postBytes.Length;
                // Content type and length are set only after the full body exists, so the length
                // covers all three pieces.
                contentType = "multipart/form-data; boundary=" + boundary;

                LoadStreamWithBytes(postBytes);
            }
            catch (Exception ex)
            {

                // Same mapping as in initFileStream: known file errors become a logged
                // FileAccessException with a fixed code, with the IOException branch last so its
                // subclasses are matched first.
                if (ex is AccessViolationException)
                {
                    ILCBaseApplicationException iLCBaseApplicationException;
                    iLCBaseApplicationException = new FileAccessException("Cannot read " + file + "Access is denied", ex);
                    iLCBaseApplicationException.ErrorCode = "IL_3_003_005";
                    ILCException.HandleException(iLCBaseApplicationException, LogMessageType.Error);
                    throw iLCBaseApplicationException;
                }
                else if (ex is UnauthorizedAccessException)
                {
                    ILCBaseApplicationException iLCBaseApplicationException;
                    iLCBaseApplicationException = new FileAccessException("Cannot read " + file + "Access is denied because of specific type of security on file", ex);
                    iLCBaseApplicationException.ErrorCode = "IL_3_003_006";
                    ILCException.HandleException(iLCBaseApplicationException, LogMessageType.Error);
                    throw iLCBaseApplicationException;

                }
                else if (ex is DirectoryNotFoundException)
                {
                    ILCBaseApplicationException iLCBaseApplicationException;
                    iLCBaseApplicationException = new FileAccessException("The file directory is not present at specified path", ex);
                    iLCBaseApplicationException.ErrorCode = "IL_3_003_007";
                    ILCException.HandleException(iLCBaseApplicationException, LogMessageType.Error);
                    throw iLCBaseApplicationException;
                }
                else if (ex is FileNotFoundException)
                {
                    ILCBaseApplicationException iLCBaseApplicationException;
                    iLCBaseApplicationException = new FileAccessException("The file is not present at specified path", ex);
                    iLCBaseApplicationException.ErrorCode = "IL_3_003_008";
                    ILCException.HandleException(iLCBaseApplicationException, LogMessageType.Error);
                    throw iLCBaseApplicationException;
                }
                else if (ex is IOException)
                {
                    ILCBaseApplicationException iLCBaseApplicationException;
                    iLCBaseApplicationException = new FileAccessException("Error Opening the File (" + ex.Message + ")", ex);
                    iLCBaseApplicationException.ErrorCode = "IL_3_003_009";
                    ILCException.HandleException(iLCBaseApplicationException, LogMessageType.Error);
                    throw iLCBaseApplicationException;
                }

                // Exceptions of any other type are thrown again without being wrapped or logged.
                throw ex;
            }
        }

        /// <summary>
        /// Form Part of an HttpWebRequest
        /// </summary>
        /// <param name="boundary"></param>
        /// <param name="xmlParam"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        protected string CreateBeforeFilePostDataString(string boundary, string xmlParam, string fileName)
        {
            // Every part opens with CRLF, two dashes and the boundary, so the body itself starts
            // with a CRLF before the first separator.
            StringBuilder sb = new StringBuilder();
            sb.Append("\r\n--" + boundary + "\r\n");
            // The XML argument is written unescaped as the value of the field named "xml".
            sb.Append(string.Format("Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}",
                "xml",
                xmlParam));

            // A sessionId field is added only when a client session exists and its global session
            // id is non-empty.
            if (Context.currentContext.ClientSession != null && !String.IsNullOrEmpty(Context.currentContext.ClientSession.getGlobalSessionID()))
            {
                sb.Append("\r\n--" + boundary + "\r\n");
                sb.Append(string.Format("Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}",
                    "sessionId",
                    Context.currentContext.ClientSession.getGlobalSessionID().ToString()));
            }

            // A connect.sid field is added under the same conditions, using the session's connect
            // sid.
            if (Context.currentContext.ClientSession != null && !String.IsNullOrEmpty(Context.currentContext.ClientSession.getConnectSid()))
            {
                sb.Append("\r\n--" + boundary + "\r\n");
                sb.Append(string.Format("Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}",
                    "connect.sid",
                    Context.currentContext.ClientSession.getConnectSid()));
            }
            // The file part's headers end with a blank line, so the file bytes appended next form
            // its content directly.
            sb.Append("\r\n--" + boundary + "\r\n");
            sb.Append(string.Format(
                "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n",
                "documentFile",
                fileName));
            // For a file "a.txt" with no session, the result holds the "xml" part and then the
            // "documentFile" part header naming a.txt.
            return sb.ToString();
        }

        /// <summary>
        /// Form Part of an HttpWebRequest.
        /// </summary>
        /// <param name="boundary"></param>
        /// <returns></returns>
        protected string CreateAfterFilePostDataString(string boundary)
        {
            // The leading CRLF and boundary written next also end the file part, because the file
            // bytes run up to this separator.
            StringBuilder sb = new StringBuilder();

            sb.Append("\r\n--" + boundary + "\r\n");
            sb.Append(string.Format("Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}",
                "Upload",
                "Submit Query"));
            // Terminate the request
            sb.Append("\r\n--" + boundary + "--\r\n");

            return sb.ToString();
        }

        /// <summary>
        /// Decodes the bytes as UTF-8 text.
        /// </summary>
        private string UTF8ByteArrayToString(Byte[] characters)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            String constructedString = encoding.GetString(characters);

            return (constructedString);
        }

        // Adds the stream to the dataStream
        // Initializes the ContentLenth appropiately

        protected void LoadStream(MemoryStream stream, byte[] startingBytes)
        {
            // UTF Encode the Xml Data
            byte[] utfEncodedXml = HttpUtility.UrlEncodeToBytes(this.UTF8ByteArrayToString(stream.ToArray()).Trim());

            // Initialize the data stream
            this.dataStream = new MemoryStream(utfEncodedXml.Length + startingBytes.Length);


            // Write the Starting bytes
            this.dataStream.Position = 0;
            // The prefix bytes are written unchanged, and only the stream's text is trimmed and
            // URL-encoded; a 4-byte prefix plus 10 encoded bytes gives a contentLength of 14.
            this.dataStream.Write(startingBytes, 0, startingBytes.Length);

            // Write the Stream to the DataStream			
            this.dataStream.Write(utfEncodedXml, 0, utfEncodedXml.Length);

            // The length comes from the filled stream, so it includes both the prefix and the
            // encoded text.
            this.contentLength = this.dataStream.Length;
            utfEncodedXml = null;
            //Need to Force Garbage Collection
            GC.Collect();
        }

        /// <summary>
        /// Replaces dataStream with a new stream holding a copy of the bytes; contentLength is not
        /// touched here, so the callers set it themselves.
        /// </summary>
        protected void LoadStreamWithBytes(Byte[] bytes)
        {
            // Initialize the data stream
            this.dataStream = new MemoryStream(bytes.Length);

            // Write the Starting bytes
            this.dataStream.Position = 0;
            // After the write the stream position sits at the end of the data.
            this.dataStream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Returns a new array holding a followed by b, without changing either input; for example,
        /// 3 bytes plus 2 bytes give 5, with b starting at offset 3. Every call copies all the
        /// bytes gathered so far.
        /// </summary>
        private byte[] AppendArrays(byte[] a, byte[] b)
        {
            int outLength;
            byte[] outArray;

            outLength = a.Length + b.Length;
            outArray = new byte[outLength];
            Buffer.BlockCopy(a, 0, outArray, 0, a.Length);
            Buffer.BlockCopy(b, 0, outArray, a.Length, b.Length);
            return outArray;
        }

        /// <summary>
        /// Returns a query fragment to append after other parameters, or an empty string when no
        /// token is available.
        /// </summary>
        public string CsfToken
        {
            get
            {
                //V7
                string csfTokenString = string.Empty;
                // The null-conditional calls make a missing context or session yield an empty
                // fragment; with token "abc" the result is "&csfToken=abc".
                csfTokenString = !string.IsNullOrEmpty(Context.currentContext?.ClientSession?.getCsfToken()) ?CSF_TOKEN + Context.currentContext?.ClientSession?.getCsfToken() : string.Empty;
                //for v8 start support.
                if (Context.currentContext != null && Context.currentContext.User.IsDownloadContentRequest(this.URI))
                {
                    // Added only when the current user reports this request's URI as a
                    // download-content request; with temp token "t1" the result becomes
                    // "&csfToken=abc&tempSessionToken=t1".
                    string tempSessionToken = Context.currentContext.User.GetTempSessionToken();
                    csfTokenString += !string.IsNullOrEmpty(tempSessionToken) ? TEMP_SESSION_TOKEN + tempSessionToken : string.Empty;
                }
                //for v8 start end.
                return csfTokenString;
            }
        }
        /// <summary>
        /// Query-string prefix for the temporary session token that CsfToken appends.
        /// </summary>
        const string TEMP_SESSION_TOKEN = "&tempSessionToken=";
    }
}
