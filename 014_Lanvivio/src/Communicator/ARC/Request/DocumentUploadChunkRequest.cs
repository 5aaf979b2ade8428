/*
 * Builds a multipart/form-data POST that uploads one chunk of a chunked file. prepareRequest puts
 * the ids in the query of m_url and stores the chunk details and file path through base-class
 * members. It also builds the text sent before and after the file bytes.
 * CreateBeforeFilePostDataString writes the xml, client and workspaceId fields and opens the
 * chunkData file part, and CreateAfterFilePostDataString closes that part with one more field and
 * the closing delimiter. All three share one boundary, which must match ContentType.
 */
using System;
using System.Linq;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager;

namespace Lanvivio.Communicator.ARC.Request
{
    public class DocumentUploadChunkRequest : ARCRequest
    {
        string CREATE_Package_URI = "/exchanges/document/chunkedFile/chunk";
        string CHUNKED_FILE_ID = "chunkedFileId=";
        private const string HTTP_STATUS = "&httpStatus=F";
        string METHOD = "&method=";
        string CLIENT = "&client=";
        string m_url = String.Empty;
        System.Text.StringBuilder data = new System.Text.StringBuilder();
      
        #region " Internal Methods"

        ///<summary>
        ///Creates the request string.
        ///</summary>
        internal void prepareRequest(string chunkingFileID, string p_xml, FileChunkDetail chunkInfo, string workspaceId, string fileName, string filePath)
        {
            // Appended to m_url, so a second call on the same instance would repeat the path and
            // query.
            m_url += CREATE_Package_URI;

            this.Method = HTTPTransferMethod.POST.ToString();

            System.Text.StringBuilder s = new System.Text.StringBuilder();
            s.Append(CHUNKED_FILE_ID + chunkingFileID);
            s.Append(HTTP_STATUS);
            s.Append(METHOD + "POST");
            s.Append(CLIENT + ConnectionParameters.GetClientId());
            s.Append("&workspaceId=" + workspaceId.ToString());

            m_url = m_url + "?" + s.ToString();
     
                        
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + p_xml);


            // Stores the chunk details and sets the attachment flag in base-class members before
            // the header, footer and file stream are set up.
            ChunkInfo = chunkInfo;

            hasAttachment = true;
            // The boundary comes from the current tick count in hex, so each request gets a fresh
            // marker that is unlikely to occur in the XML or in the chunk bytes.
            string boundary = "----------------------------" + DateTime.Now.Ticks.ToString("x");
            FileHeaderData = CreateBeforeFilePostDataString(chunkingFileID.ToString(), boundary, p_xml, workspaceId, fileName);
            FileFooterData = CreateAfterFilePostDataString(boundary);
            initFileStream(filePath);
            // ContentType carries the same boundary string the parts were written with, so the
            // receiver can split the body at it.
            this.ContentType = "multipart/form-data; boundary=" + boundary;
        }

        protected string CreateBeforeFilePostDataString(string chunkingFileID, string boundary, string xmlParam, string workspaceId, string fileName)
        { 
            System.Text.StringBuilder builder = new System.Text.StringBuilder();                        

            // Each part opens with CRLF, two dashes and the boundary, then its headers, an empty
            // line and the value.
            builder.Append("\r\n--" + boundary + "\r\n");
            builder.Append(string.Format(@"Content-Disposition: form-data; name=""{0}""

{1}", "xml", xmlParam));


            builder.Append("\r\n--" + boundary + "\r\n");
            builder.Append(string.Format(@"Content-Disposition: form-data; name=""{0}""

{1}", "client", ConnectionParameters.GetClientId()));

            builder.Append("\r\n--" + boundary + "\r\n");
            builder.Append(string.Format(@"Content-Disposition: form-data; name=""{0}""

{1}", "workspaceId", workspaceId));         

            builder.Append("\r\n--" + boundary + "\r\n");
            // This part ends right after the empty line that follows its headers, so whatever is
            // sent between this header and the footer becomes the chunkData value.
            builder.Append(string.Format(@"Content-Disposition: form-data; name=""{0}""; filename=""{1}""
Content-Type: application/octet-stream

", "chunkData", fileName));          

            return builder.ToString();
        }

        protected string CreateAfterFilePostDataString(string boundary)
        { 
            System.Text.StringBuilder builder = new System.Text.StringBuilder();                        
            // The leading CRLF ends the file bytes before the next delimiter.
            builder.Append("\r\n--" + boundary + "\r\n");

            builder.Append(string.Format(@"Content-Disposition: form-data; name=""{0}""

{1}", "Upload", "Submit Query"));

            // Two dashes after the boundary mark the end of the whole multipart body.
            builder.Append("\r\n--" + boundary + "--\r\n");          

            return builder.ToString();
        }
       
        #endregion " Internal Methods"

        public override string URI
        {
            get 
            { 
                return CommonUtilities.GetCGLServiceURL(ConnectionParameters.ArcHostName, ConnectionParameters.UrlScheme) + m_url; 
            }
        }

        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new Lanvivio.Communicator.ARC.Response.ChunkCreateDetailResponse();
            }
        }
       
    }
}
