/*
 * Gets an Arc OpenToken for a user through a SAML exchange. GetPostSamlResponse builds the ACS
 * address from the ArcHostName and URLScheme configuration values, stores it in samlRecipient, and
 * asks SamlHelper for a SAML response. GetSsoOpenToken takes that response string, posts it as a
 * form field to the same ACS address with redirects turned off, and reads the token from the query
 * of the Location header. Callers therefore call GetPostSamlResponse first and pass its result on.
 * The proxy field is optional and is applied to the post when set. The certificate callback is
 * attached only while the post runs.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Text;
using System.Web;

namespace Lanvivio.Platform.Arc.Security
{

    public class ILSessionService
    {
        public string samlServiceProviderDomain;
        public string keyPassword;
        public string certLocation;
        public string issuer;
        public string URLHost;
        public string samlRecipient;

        public System.Net.WebProxy proxy;

        /// <summary>
        /// Accepts a server certificate only when the SSL policy check reported no errors of any
        /// kind.
        /// </summary>
        private bool ValidateRemoteCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors policyErrors)
        {
            return policyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Returns the response body as text. When the Content-Encoding header contains "gzip", the
        /// body goes through a GZipStream into a memory buffer first; otherwise the response stream
        /// is read directly.
        /// </summary>
        private string GetXMLDocumentFromResponse(HttpWebResponse webResponse)
        {
            string xmlContent;

            const int bufferLength = 4096;
            byte[] buffer = new byte[bufferLength];
            int byteCount = 0;

            GZipStream gzStream = null;
            MemoryStream memStream = null;

            try
            {
                if (webResponse.ContentEncoding.Contains("gzip"))
                {
                    // leaveOpen is true, so closing gzStream in the finally block leaves the
                    // response stream open; the response that owns it disposes it.
                    gzStream = new GZipStream(webResponse.GetResponseStream(), CompressionMode.Decompress, true);
                    memStream = new MemoryStream();

                    // Copies the decompressed data in 4096-byte chunks and keeps looping while a
                    // read fills the whole buffer.
                    do
                    {
                        byteCount = gzStream.Read(buffer, 0, bufferLength);

                        if (byteCount != 0)
                            memStream.Write(buffer, 0, byteCount);

                    } while (byteCount == bufferLength);

                    // Rewinds the buffer so the reader starts at the first decompressed byte.
                    memStream.Position = 0;
                    xmlContent = new StreamReader(memStream).ReadToEnd();
                }
                else
                {
                    xmlContent = new StreamReader(webResponse.GetResponseStream()).ReadToEnd();
                }
            }
            finally
            {
                // Both streams are closed here even when decompression or reading throws.
                if (gzStream != null)
                {
                    gzStream.Close();
                    gzStream = null;
                }

                if (memStream != null)
                {
                    memStream.Close();
                    memStream = null;
                }
            }

            return xmlContent;
        }

        /// <summary>
        /// Create SAML Asseration file
        /// </summary>
        /// <param name="credential"></param>
        /// <returns></returns>
        public string GetPostSamlResponse(Credential credential)
        {
            string archHost = BusinessConfiguration.GetConfigurationValue("ArcHostName");
            string urlScheme = BusinessConfiguration.GetConfigurationValue("URLScheme");

            // Set SAML Acs Url
            samlRecipient = string.Format("{0}://{1}/sp/ACS.saml2", urlScheme, archHost);
            string samlSpDomain = BusinessConfiguration.GetConfigurationValue("SAMLServiceProviderDomain");
            // The same ACS address is passed as the recipient, and it is also left in the
            // samlRecipient field.
            return SamlHelper.GetPostSamlResponse(samlRecipient, samlSpDomain, credential);
        }

        /// <summary>
        /// Gets the Arc OpenToken that allows access to Lanvivio services.
        /// </summary>
        /// <param name="credential"></param>
        /// <param name="postSAMLResponse"></param>
        /// <returns>The token</returns>
        public string GetSsoOpenToken(Credential credential, string postSAMLResponse)
        {
            // The email identifies the user in the failure and finally log lines of this call.
            string ivUser = credential.Email;
            Dictionary<string, string> samlSubjectAttributes = new Dictionary<string, string>();
            samlSubjectAttributes.Add("Email", ivUser);

            try
            {
                ILCLogging.LogEnter(ivUser);
                /* retrieve configuration keys/values */
                
                string encPostData = string.Format("SAMLResponse={0}", HttpUtility.UrlEncode(postSAMLResponse));
                // The body is a single URL-encoded SAMLResponse form field in UTF-8, and its byte
                // count sets ContentLength below.
                byte[] encPostDataBytes = System.Text.Encoding.UTF8.GetBytes(encPostData);

                ILCLogging.HandleLogging("Validating Remote Certificate", LogMessageType.INFO, LogMessagePriority.MEDIUM);
                // ServicePointManager is process-wide, so this handler applies to every HTTPS
                // connection in the process. It is removed again when the call ends.
                System.Net.ServicePointManager.ServerCertificateValidationCallback += ValidateRemoteCertificate;
                ILCLogging.HandleLogging("Remote Certificate validated.", LogMessageType.INFO, LogMessagePriority.MEDIUM);

                string archRemote = BusinessConfiguration.GetConfigurationValue("ArcHostName");
                string urlScheme = BusinessConfiguration.GetConfigurationValue("URLScheme");

                samlRecipient = string.Format("{0}://{1}/sp/ACS.saml2", urlScheme, archRemote);
                /* post saml assertion response to Arc */
                HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(samlRecipient);
                // With redirects off, the 3xx reply itself comes back, so its Location header can
                // still be read.
                webRequest.AllowAutoRedirect = false;
                webRequest.Method = "POST";
                webRequest.ContentType = "application/x-www-form-urlencoded";
                webRequest.ContentLength = encPostDataBytes.Length;
                
                // Add WebProxy if caller has
                if (proxy != null)
                {
                    ILCLogging.HandleLogging("Proxy object added in SAML request", LogMessageType.INFO, LogMessagePriority.MEDIUM);
                    // The caller sets the proxy before the call; otherwise the request keeps its
                    // default proxy.
                    webRequest.Proxy = proxy;
                }

                Stream outputStream = null;
                // Any failure opening or writing the request stream is logged in full and replaced
                // by a generic connection exception, which the outer catch then handles.
                try
                {
                    using (outputStream = webRequest.GetRequestStream())
                    {
                        ILCLogging.HandleLogging("Successfully got the request stream", LogMessageType.INFO, LogMessagePriority.MEDIUM);
                        outputStream.Write(encPostDataBytes, 0, encPostDataBytes.Length);
                        outputStream.Close();
                    }
                }
                catch (Exception ex)
                {
                    ILCLogging.HandleLogging(string.Format("Exception: VPN is not connected - Unable to connect to host, please check VPN connection. Actual Exception Details: {0}", ex.ToString()), LogMessageType.ERROR, LogMessagePriority.HIGHEST);
                    throw new Exception("Unable to connect to host, please check VPN connection");

                }

                ILCLogging.HandleLogging("Getting Open Token", LogMessageType.INFO, LogMessagePriority.MEDIUM);
                // The response is disposed when this block ends, including on the early returns.
                using (HttpWebResponse resp = webRequest.GetResponse() as HttpWebResponse)
                {
                    try
                    {
                        // An error while reading the body is logged at INFO level and does not
                        // stop the Location check below.
                        GetXMLDocumentFromResponse(resp);
                    }
                    catch (Exception)
                    {
                        ILCLogging.HandleLogging("Exception occured while getting XML from SAML Response", LogMessageType.INFO, LogMessagePriority.MEDIUM);
                    }

                    // A missing Location header raises an exception, which goes to the outer catch
                    // and leads to a null return.
                    string location = resp.Headers.Get("Location");
                    if (string.IsNullOrEmpty(location))
                        throw new Exception("An unexpected response recieved from Get SSO Token call. The [Location] attribute was not found in response");
                    Uri uri = new Uri(location);
                    var query = uri.Query;
                    if (query.IndexOf("opentoken") >= 0)
                    {
                        // Uri.Query starts with "?", so skipping the 10 characters of "opentoken="
                        // plus 1 gives the value when opentoken is the first parameter;
                        // "?opentoken=abc" becomes Substring(11), which is "abc". Any later
                        // parameters stay in the result.
                        var openToken = query.Substring(("opentoken=").Length + 1);
                        ILCLogging.HandleLogging("Got Open Token", LogMessageType.ERROR, LogMessagePriority.HIGHEST);
                        return openToken;
                    }
                    else
                    {
                        // A redirect whose query does not contain "opentoken" yields null and no
                        // exception.
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception lands here. It is logged with the email and passed to
                // ILCException.HandleException; if that returns, the method falls through to
                // return null.
                ILCLogging.HandleLogging(string.Format("Exception = {0} in Lanvivio.Platform.Arc.Security.ILSessionService.cs user's email: {1}", ex.Message, ivUser), LogMessageType.ERROR, LogMessagePriority.HIGHEST);
                ILCException.HandleException(ex);
            }
            finally
            {
                // The handler is removed on success and on failure, so the process-wide callback
                // does not outlast this call.
                System.Net.ServicePointManager.ServerCertificateValidationCallback -= ValidateRemoteCertificate;
                ILCLogging.HandleLogging(string.Format("Lanvivio.Platform.Arc.Security.ILSessionService.cs user's email: {0}", ivUser), LogMessageType.INFO, LogMessagePriority.MEDIUM);
            }
            return null;
        }
    }
    
}
