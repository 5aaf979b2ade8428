using System;
using System.IO;
using System.Net;
using System.Text;
using System.IO.Compression;
using Lanvivio.Communicator.ARC;
using System.Xml;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// This Class is the Repsonse builder which handles all the webservice Responses
    /// This is a factory class. This will give a ARCXMLResponse object after parsing.
    /// </summary>
    internal class ResponseBuilder
    {
        /// <summary>
        /// This method parses an XML response through a reader, or returns any other kind of stream back to the caller
        /// </summary>
        /// <param name="p_request">Supplies the object representing the request</param>
        /// <param name="p_webResponse">Supplies the web response object</param>
        /// <returns>the object representing the response</returns>
        internal ARCResponse ParseResponseWithReader(ARCRequest p_request, HttpWebResponse p_webResponse)
        {
            // Only a content type containing "text/xml" (in any case) is parsed here; any other
            // type is handed back unread as a raw stream in DataStream.
            if (p_webResponse.ContentType.ToLower().Contains("text/xml"))
            {
                XmlTextReader reader = null;
                // ContentEncoding is read without a null check, unlike the gzip test further down
                // in parseResponse.
                if (p_webResponse.ContentEncoding.Contains("gzip"))
                {
                    // The third argument leaves the response stream open after the GZipStream is
                    // closed, so the reader does not close the underlying connection stream.
                    reader = new XmlTextReader(new GZipStream(p_webResponse.GetResponseStream(), CompressionMode.Decompress, true));
                }
                else
                {
                    reader = new XmlTextReader(p_webResponse.GetResponseStream());
                }
                // Each request supplies its own empty response object, which picks the concrete
                // type that the XML is parsed into.
                ARCResponse response = p_request.EmptyResponseObject;
                response.ProcessResponse(reader);
                return response;
            }
            // Non-XML replies are not decompressed here, even when they are gzip-encoded.
            ARCResponse responseElse = p_request.EmptyResponseObject;
            responseElse.DataStream = p_webResponse.GetResponseStream();
            return responseElse;
        }

        /// <summary>
        /// This method parses an XML response, or returns any kind of non-XML stream (other then PDF as its handled in the other routine) back to the caller
        /// </summary>
        /// <param name="p_request">Supplies the object representing the request</param>
        /// <param name="p_webResponse">Supplies the web response object</param>
        /// <returns>the object representing the response</returns>
        internal ARCResponse parseResponse(ARCRequest p_request, HttpWebResponse p_webResponse)
        {
            // Branch order matters: XML is checked first, then the download-with-encoding flag,
            // then gzip, then the plain stream. An XML reply is always parsed, whatever the
            // request flags say.
            if (p_webResponse.ContentType.ToLower().Contains("text/xml"))
            {
                ILCLogging.HandleLogging("Got First Bytes for" + p_request.ToString() + " at: "
                                         + DateTime.Now);
                // The whole body is read into one string, decompressed if gzipped, so it can be
                // both logged and parsed. The response stream is consumed after this call.
                String strXMLResponse = getXMLDocumentFromResponse(p_webResponse);
                bool isSuccessCallResult;

                ILCLogging.HandleLogging("API - " + p_request.URI + Environment.NewLine +
                                         "Web Response - " + strXMLResponse);
                
                ARCResponse response = p_request.EmptyResponseObject;
                // Success is decided from the reply body, looking at the "code" value under
                // "//status", and not from the HTTP status code.
                isSuccessCallResult=Lanvivio.Common.Utilities.HttpStatusCodeParser.IsSuccessfulRESTCall(strXMLResponse, "", "//status", "code");  

                if (isSuccessCallResult)
                {
                    // Full headers and XML are written out only when this setting is on, and they
                    // go through the exception handler rather than the normal log.
                    if (CommonUtilities.LogRESTAPIRequestXML)
                    {
                        try
                        {
                            // Two nested catch-alls keep any failure while building or writing
                            // this diagnostic text from breaking the parse that follows.
                            string webHeaders = "Headers = ";
                            //Add response headers information
                            try
                            {
                                if (p_webResponse.Headers != null && p_webResponse.Headers.Count > 0)
                                {
                                    //response headers might have cookies header information also like set-cookie and etc so in that case it may cause user privacy issue, that also we must removed.
                                    foreach (string header in p_webResponse.Headers.AllKeys)
                                    {
                                        // Any header whose lowercased name contains one of these
                                        // fragments is skipped, so session and cookie values stay
                                        // out of the log. The match is by substring, so "access"
                                        // also drops every header whose name merely contains that
                                        // word.
                                        if (!string.IsNullOrEmpty(header) && !header.ToLower().Contains("connect.sid") && !header.ToLower().Contains("iam") && !header.ToLower().Contains("sessionid") && !header.ToLower().Contains("set-cookie") && !header.ToLower().Contains("access")) //condition added to remove connect.sid(Cookie and header) as it is specific to the logged in user.
                                        {
                                            //Note: it is assumed that heaer[header] might be null
                                            webHeaders = webHeaders + header + " " + p_webResponse.Headers[header] + Environment.NewLine;
                                        }
                                    }
                                }
                                // If reading the headers throws, these lines are skipped and only
                                // what was built so far gets logged.
                                webHeaders = webHeaders + "ContentType = " + p_webResponse.ContentType + Environment.NewLine;
                                webHeaders = webHeaders + "ContentEncoding = " + p_webResponse.ContentEncoding + Environment.NewLine;
                                webHeaders = webHeaders + "StatusCode = " + p_webResponse.StatusCode.ToString() + Environment.NewLine;
                                webHeaders = webHeaders + "StatusDescription = " + p_webResponse.StatusDescription + Environment.NewLine;
                            }
                            catch { }
                            ILCException.HandleException(new SystemException("Response - " + p_request.URI + Environment.NewLine + webHeaders + Environment.NewLine + "XML=" + strXMLResponse));
                        }
                        catch { }
                    }
                    response.processResponseXML(strXMLResponse);
                }
                else
                {
                    ILCException.HandleException(new Exception("ILP Communication Error - Request URL - " + p_request.URI + Environment.NewLine + "ILP Communication Error - Response - " + strXMLResponse));
                    // A failed call is still parsed, marked BadRequest, and returned rather than
                    // thrown, so callers have to check the status on the response.
                    response.processResponseXML(strXMLResponse, ILHttpStatusCode.BadRequest);
                }
                return response;
            }

            //Check if the Gzip stream directly has to be sent 
            if (p_request.IsDownloadContentWithEncodingCheckRequest)
            {
                // The raw HttpWebResponse is attached to the result so the caller can read its
                // headers and dispose of it later.
                ARCResponse responseObj = p_request.EmptyResponseObject;
                responseObj.DataStream = getDataStreamFromResponse(p_webResponse);
                responseObj.InternalResponse = p_webResponse;
                return responseObj;
            }

            //Check for the Response has gzip
            if (p_webResponse != null && !string.IsNullOrEmpty(p_webResponse.ContentEncoding) && p_webResponse.ContentEncoding.Contains("gzip"))
            {
                ARCResponse responseGizp = p_request.EmptyResponseObject;
                responseGizp.DataStream = getDataStreamFromResponse(p_webResponse);
                return responseGizp;
            }

            //Normal behavior
            ARCResponse responseElse = p_request.EmptyResponseObject;
            responseElse.DataStream = p_webResponse.GetResponseStream();

            return responseElse;

        }


        /// <summary>
        /// This method process the response when the response is the form of the PDF 
        /// </summary>
        /// <param name="p_request">Supplies the object representing the request</param>
        /// <param name="p_webResponse">Supplies the web response object</param>
        /// <returns>returns the response object with the PDF stream</returns>
        internal ARCResponse getPDFResponse(ARCRequest p_request, HttpWebResponse p_webResponse)
        {
            // The PDF bytes are copied straight from the underlying stream, so the written file
            // is a byte-for-byte copy of the PDF.
            StreamReader sr = new StreamReader(p_webResponse.GetResponseStream(), Encoding.ASCII);
            // Every call writes to the same fixed file under TEMP, so concurrent downloads
            // overwrite each other.
            StreamWriter sw = Lanvivio.Common.Utilities.LongPaths.File.CreateStreamWriter(Environment.GetEnvironmentVariable("TEMP") + "\\Delete.pdf");
            ARCResponse response = p_request.EmptyResponseObject;
            
            try
            {
                sr.BaseStream.CopyTo(sw.BaseStream);
                // isPDFDown only records whether the write finished without throwing. The response
                // carries no path or stream for the file.
                response.isPDFDown = true;
            }
            catch (Exception)
            {
                response.isPDFDown = false;
            }
            finally
            {
                sw.Close();
                sr.Close();
            }
            return response;
        }

        /// <summary>
        /// To check if the response has any encoding
        /// and decompress the response if it is gzipped
        /// </summary>
        /// <param name="webResponse"></param>
        /// <returns></returns>
        private Stream getDataStreamFromResponse(HttpWebResponse webResponse)
        {
            Stream returnStream;
            // ContentEncoding must be non-null here; only one of the two callers checks it first.
            if (webResponse.ContentEncoding.Contains("gzip"))
            {
                // leaveOpen is true, so the caller owns the returned stream and, through the
                // response, the connection.
                returnStream = new GZipStream(webResponse.GetResponseStream(), CompressionMode.Decompress, true);
            }
            else
            {
                returnStream = webResponse.GetResponseStream();
            }
            return returnStream;
        }

        /// <summary>
        /// Gets the XML document from response.
        /// </summary>
        /// <param name="webResponse">The web response.</param>
        /// <returns></returns>
        private String getXMLDocumentFromResponse(HttpWebResponse webResponse)
        {
            // The decompressed data is copied in 4 KB chunks. A 10 KB body, for example, takes
            // three reads of 4096, 4096 and 2048 bytes, then one read returning 0 to end the loop.
            const Int32 c_bufferSize                = 4 * 1024; //4 KB Buffers
            Byte[] rgbBuffer                        = new Byte[c_bufferSize];
            Int32 cbBytes                           = 0;
            GZipStream gzipStream                   = null;
            MemoryStream unzippedStream             = null;

            try
            {
                if (webResponse.ContentEncoding.Contains("gzip"))
                {
                    gzipStream = new GZipStream(webResponse.GetResponseStream(), CompressionMode.Decompress, true);
                    ILCLogging.HandleLogging("Got Last Bytes gzip at: " + DateTime.Now);
                    ILCLogging.HandleLogging("Unzip - start at: "
                                            + DateTime.Now);
                    unzippedStream = new MemoryStream();
                    do
                    {
                        cbBytes = gzipStream.Read(rgbBuffer, 0, c_bufferSize);
                        if (cbBytes != 0)
                        {
                            unzippedStream.Write(rgbBuffer, 0, cbBytes);
                        }
                    } while (cbBytes > 0);

                    // The position is reset to 0 because the stream sits at its end after writing,
                    // and ReadToEnd would otherwise return an empty string.
                    unzippedStream.Position = 0; //A must after a write operation

                    // Disposing this reader closes unzippedStream too, so the later Close in
                    // finally runs on an already-closed stream, which is harmless.
                    using (StreamReader responseXML = new StreamReader(unzippedStream))
                    {
                        ILCLogging.HandleLogging("Unzip - end at: " + DateTime.Now);
                        return responseXML.ReadToEnd();
                    }
                }
                else
                {
                    using (StreamReader responseXML = new StreamReader(webResponse.GetResponseStream()))
                    {
                        ILCLogging.HandleLogging("Got Last Bytes without gzip at: "
                                                    + DateTime.Now);
                        return responseXML.ReadToEnd();
                    }
                }
            }
            finally
            {
                if (gzipStream != null)
                {
                    gzipStream.Close();
                    gzipStream = null;
                }
                if (unzippedStream != null)
                {
                    unzippedStream.Close();
                    unzippedStream = null;
                }
            }
        }

    }//End of Response Builder
}
