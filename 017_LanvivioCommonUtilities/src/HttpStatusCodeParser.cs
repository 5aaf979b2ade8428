/*
 * Extracts an HTTP-style status code or message from an XML response and classifies the code into
 * an ILHttpStatusCode. The extraction runs an XPath selection and reads a named child element of
 * the first matching node. IsSuccessfulRESTCall chains ParseHttpStatusCode into ResponseStatus.
 * ParseHttpStatusMessage stands alone and returns an empty string on any failure.
 */
using System;
using System.Xml;

namespace Lanvivio.Common.Utilities
{
    public class HttpStatusCodeParser
    {
        // no status code (response before a status is recived, thus not -1) This is a FAKE error code we made up in code.
        const int STATUSCODE_NOT_FOUND = 99999999;

        public static int ParseHttpStatusCode(string xmlResponse, string selectNode, string elementName)
        {
            // If no node matches selectNode, 99999999 is returned, and ResponseStatus maps that to
            // System_Exception because it is at least 400.
            int statusCode = STATUSCODE_NOT_FOUND;
            if (xmlResponse == null)
                throw new ArgumentNullException("xmlResponse", "Argument cannot be null.");

            XmlDocument xDoc = new XmlDocument();
            // With no resolver set, LoadXml does not fetch external DTDs or entities; malformed
            // XML still throws XmlException to the caller.
            xDoc.XmlResolver = null;
            xDoc.LoadXml(xmlResponse);

            XmlNodeList nodeList = xDoc.SelectNodes(selectNode);

            if (nodeList != null && nodeList.Count > 0)
            {
                // Only the first matching node is read, and -100 is passed to XmlUtility as the
                // default argument; ResponseStatus maps -100 to Unknown because it is below 200
                // and not 0. The long result is narrowed to int by the cast.
                statusCode = (int) XmlUtility.GetChildElementInnerTextAsLong(nodeList[0] as XmlElement, elementName, -100);
            }
            return statusCode;
        }

        public static ILHttpStatusCode ResponseStatus(int statusCode)
        {
            Lanvivio.Common.Utilities.ILHttpStatusCode enumStatusCode = Lanvivio.Common.Utilities.ILHttpStatusCode.Unknown;
            
            // A code of 0 counts as Ok along with 200–399. For example, 304 gives Ok, 404 gives
            // System_Exception, and 150 or any negative value gives Unknown.
            if ((statusCode >= 200 && statusCode <= 399) || statusCode == 0)
                enumStatusCode = Lanvivio.Common.Utilities.ILHttpStatusCode.Ok;
            else if (statusCode >= 400)
                enumStatusCode = Lanvivio.Common.Utilities.ILHttpStatusCode.System_Exception;
            else
                enumStatusCode = Lanvivio.Common.Utilities.ILHttpStatusCode.Unknown;

            return enumStatusCode;
        }

        public static bool IsSuccessfulRESTCall(string xmlResponse, string url, string selectNode, string elementName)
        {
            Lanvivio.Common.Utilities.ILHttpStatusCode statusCode = ResponseStatus(ParseHttpStatusCode(xmlResponse, selectNode, elementName));
            bool success = true;

            // Success means the mapped status is Ok, Created, Accepted or Not_Modified.
            if (statusCode != Lanvivio.Common.Utilities.ILHttpStatusCode.Ok
                && statusCode != Lanvivio.Common.Utilities.ILHttpStatusCode.Created
                && statusCode != ILHttpStatusCode.Accepted
                && statusCode != Lanvivio.Common.Utilities.ILHttpStatusCode.Not_Modified)
            {
                success = false;
            }

            return success;
        }

        public static string ParseHttpStatusMessage(string xmlResponse, string selectNode, string elementName)
        {
            string statusMessage = string.Empty;
            
            // Every exception is caught and turned into an empty string, including the
            // ArgumentNullException thrown just below for a null response and any XML or XPath
            // error; ParseHttpStatusCode lets these escape instead.
            try
            {
                if (xmlResponse == null)
                    throw new ArgumentNullException("xmlResponse", "Argument cannot be null.");

                XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                xDoc.LoadXml(xmlResponse);

                XmlNodeList nodeList = xDoc.SelectNodes(selectNode);

                if (nodeList != null && nodeList.Count > 0)
                {
                    statusMessage = XmlUtility.GetChildElementInnerText(nodeList[0] as XmlElement, elementName);
                }
            }
            catch (Exception)
            {
                statusMessage = string.Empty;
            }

            return statusMessage;
        }
    }
}
