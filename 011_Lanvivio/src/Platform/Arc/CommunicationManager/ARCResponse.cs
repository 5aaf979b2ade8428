using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System;
using System.IO;
using System.Net;
using System.Xml;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// Base for all ARC responses, interfaces with RequestResponseManager
    /// through the Transfer class.  Contains logic for parsing response XML into
    /// an XML Reader.
    /// </summary>
    public abstract class ARCResponse : Transfer
    {
        /// <summary>
        /// Flag set by callers for PDF downloads.
        /// </summary>
        public bool isPDFDown = false;

        // Contains the response XML
        private string responseXML;

        // Contains the XML Reader
        private XmlTextReader xmlReader;

        // Contains the StatusCode for the request/response
        private ILHttpStatusCode statusCode;

        // Contains the response returned by the HttpWebRequest
        private HttpWebResponse internalResponse;

        // Contains the failure response
        public FailureResponse failureResponse;

        /// <summary>
        /// Stores the XML as-is, with no parsing.
        /// </summary>
        public virtual void processResponseXML(string xmlDocument)
        {
            this.ResponseXML = xmlDocument;
        }

        /// <summary>
        /// A null reader leaves any existing reader in place.
        /// </summary>
        public virtual void ProcessResponse(XmlTextReader xmlTextReader)
        {
            if (xmlTextReader != null)
            {
                this.xmlReader = xmlTextReader;
            }
        }

        /// <summary>
        /// Deserializes the data inside a XmlTextReader into a object.
        /// Use an XmlTextReader because it preseves whitespace, which is needed for
        /// the longtext fields.
        /// </summary>
        /// <param name="xmlTextReader"></param>
        /// <returns>Object containing the deserialized value.</returns>
        public virtual Object DeserializeFromXmlReader(XmlTextReader xmlTextReader, Type targetType)
        {
            // Used to store our result
            Object deserializedResult = null;
            // A deserialization failure does not throw, unless the reply reports an expired
            // session. The reader is parsed again as a FailureResponse, and null is returned.
            try
            {
                if (xmlTextReader != null)
                {
                    //Use the XmlSerializer to deserialize the object.
                    XmlSerializer serializer = new XmlSerializer(targetType);
                    deserializedResult = serializer.Deserialize(xmlTextReader);
                }
            }
            catch (Exception ex)
            {
                ProcessErrorResponse(xmlTextReader);

                Console.WriteLine(ex.Message);
            }
            return deserializedResult;
        }

        /// <summary>
        /// Reads the server's failure document so that error code, subcode and message are logged,
        /// and raises an expired session to the caller.
        /// </summary>
        private void ProcessErrorResponse(XmlTextReader xmlReader)
        {
            try
            {
                //Use the XmlSerializer to deserialize the object.
                if (xmlReader != null)
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(FailureResponse));
                    failureResponse = (FailureResponse)serializer.Deserialize(xmlReader);

                    if (failureResponse != null)
                    {
                        if (failureResponse.m_status != null)
                        {
                            ILCLogging.LogError(
                                "ILP Communication Error - Error Code - " + failureResponse.m_status.code + " Sub Code - " +
                                failureResponse.m_status.subcode + " Message - " + failureResponse.m_status.message);
                        }
                        // A 403 with one of these subcodes is treated as an expired session and
                        // raised as SessionExpiredException with code IL_3_002_001.
                        if (failureResponse.m_status.code == "403" &&
                            (failureResponse.m_status.subcode == "1-1-3-1" ||
                             failureResponse.m_status.subcode == "1-1-3-2" ||
                             failureResponse.m_status.subcode == "1-1-3-3" ||
                             failureResponse.m_status.subcode == "019" ||
                             failureResponse.m_status.subcode == "016"))
                        {
                            SessionExpiredException sessionExp = new SessionExpiredException("Session Expired.");
                            sessionExp.ErrorCode="IL_3_002_001";
                            throw sessionExp;
                        }

                    }
                }
            }
            catch (SessionExpiredException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Processes the response which contains just program level error code
        /// in failureresponse
        /// </summary>
        /// <param name="xmlDocument"></param>
        /// <param name="statusCode"></param>
        public virtual void processResponseXML(string xmlDocument, ILHttpStatusCode statusCode)
        {
            // The raw XML is stored for every status. Only a 400 is parsed as a FailureResponse;
            // any other status goes to the plain overload.
            this.ResponseXML = xmlDocument;
            //Hiding system exception
            if (400 == (int)statusCode)
            {
                // This is null if the body is not a valid FailureResponse, in which case nothing
                // is logged or thrown.
                failureResponse = (FailureResponse)this.deserializeFromXmlString(xmlDocument, typeof(FailureResponse));

                if (failureResponse != null && failureResponse.m_status != null)
                {
                    ILCException.HandleException(new System.Exception(
                        "ILP Communication Error - Error Code - " + failureResponse.m_status.code + " Sub Code - " +
                        failureResponse.m_status.subcode + " Message - " + failureResponse.m_status.message
                        + Environment.NewLine + "XML=" + xmlDocument));
                }

                // Same session-expired rule as ProcessErrorResponse. Here the exception propagates
                // to the caller.
                if (failureResponse != null && failureResponse.m_status != null &&
                    failureResponse.m_status.code == "403" && (failureResponse.m_status.subcode == "1-1-3-1" ||
                     failureResponse.m_status.subcode == "1-1-3-2" || failureResponse.m_status.subcode == "1-1-3-3" || failureResponse.m_status.subcode == "019"
                     || failureResponse.m_status.subcode == "016"))
                {
                    SessionExpiredException sessionExp = new SessionExpiredException("Session Expired.");
                    sessionExp.ErrorCode = "IL_3_002_001";
                    throw sessionExp;
                }
            }
            else
            {
                processResponseXML(xmlDocument);
            }
        }

        /// <summary>
        /// Returns the deserialized object from the supplied Xml document.
        /// The object must be tagged as serializable.
        /// </summary>
        /// <param name="p_objectXml"></param>
        /// <param name="p_targetType"></param>
        /// <returns></returns>
        public virtual Object deserializeFromXmlString(string p_objectXml, Type p_targetType)
        {
            Object deserializedResult = null;
            // On any parse failure, the message is written to the console and null is returned.
            try
            {
                //We must use an Xml Serializer to desrialize the object.
                XmlSerializer serializer = new XmlSerializer(p_targetType);

                XmlTextReader xmlReader = new XmlTextReader(new StringReader(p_objectXml));
                // A null resolver means DTDs and external entities in the response are not
                // fetched.
                xmlReader.XmlResolver = null;
                deserializedResult = serializer.Deserialize(xmlReader);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return deserializedResult;
        }

        public void ParseResponse()
        {
        }

        /// <summary>
        /// Get the Reponse XML for the ARC web service.
        /// </summary>
        public string ResponseXML
        {
            get { return this.responseXML; }
            set { this.responseXML = value; }
        }
        /// <summary>
        /// Get or Set the XmlReader for this response.
        /// </summary>
        public XmlTextReader XmlReader
        {
            get { return this.xmlReader; }
            set { this.xmlReader = value; }
        }

        /// <summary>
        /// Set or Return the http status code.
        /// </summary>
        public ILHttpStatusCode StatusCode
        {
            get { return this.statusCode; }
            set { this.statusCode = value; }
        }


        public void Writexml(string xml)
        {
        }

        /// <summary>
        /// Get/Set internalResponse
        /// </summary>
        public HttpWebResponse InternalResponse
        {
            set { this.internalResponse = value; }
            get { return this.internalResponse; }
        }
    }
}
