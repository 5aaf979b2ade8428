/*
 * Handles IAM sign-in calls and pre-download checks for documents. The IAM methods build
 * HttpWebRequest objects by hand, pick a proxy resolved from the proxy settings in configuration
 * (two of them cache it in IAMWebProxy), and read tokens or a redirect URL from the JSON "data"
 * object. The other calls send typed request objects through m_communicator.Invoke. The document
 * pre-check turns server errors and per-document assertion states into
 * WebServiceCommunicationException error codes, and it records viewer and password flags in
 * instance fields. The ILViewer-aware wrapper first works out the open-in mode from the
 * workspace's per-extension viewer bitmask, which can also set isNativeAllowedOnConversionFail. It
 * then runs the pre-check and reads those shared flags to mark the entry, throw, or launch the
 * viewer, so that order of calls matters.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Gets IAMToken in case of MA V5 SSO flow
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="clientSecret"></param>
        /// <returns></returns>
        public Tuple<string, string> DoIAMAuthentication(string clientId, string clientSecret)
        {
            // Stays null unless IAM_HOST, both credentials and both returned tokens are non-empty,
            // so callers must treat null as "no tokens".
            Tuple<string, string> authTokens = null;
            HttpWebRequest request = null;
            try
            {
                // The proxy comes from the PAC file URL, proxy IP and authentication types in the
                // proxy settings; when this yields null, the request falls back to the system
                // proxy below.
                WebProxy proxy = new ProxyTestUtility.ProxyInfo().DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL), BusinessConfiguration.GetProxySettingConfigValue(PROXYIP),
                                                                    BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE), BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE), 
                                                                    string.Empty, string.Empty);
                string iamHost = BusinessConfiguration.GetConfigurationValue("IAM_HOST");
                // ServicePointManager.SecurityProtocol is process-wide, so this affects every
                // later connection; DoInitialIAMAuthentication sets TLS 1.1 and 1.2 instead, and
                // whichever ran last is in force.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                // If any input is empty, no request is sent and the method returns null.
                if (!string.IsNullOrEmpty(iamHost) && !string.IsNullOrEmpty(clientId) && !string.IsNullOrEmpty(clientSecret))
                {
                    string requestURL = string.Format("{0}/v3/apis/il-iam/oauth/token", iamHost);
                    // HTTP Basic credentials are "id:secret" encoded as UTF-8 Base64; for example,
                    // clientId "a" and secret "b" give "a:b" and then "YTpi".
                    string concatString = "{0}:{1}";
                    concatString = string.Format(concatString, clientId, clientSecret);
                    concatString = Base64Encode(concatString);
                    request = WebRequest.Create(requestURL) as HttpWebRequest;
                    if (proxy != null)
                    {
                        request.Proxy = proxy;
                    }
                    else
                    {
                        request.Proxy = WebRequest.GetSystemWebProxy();
                    }
                    request.Method = "POST";
                    request.Accept = "application/json";
                    request.ContentType = "application/json";
                    request.Headers.Add("Authorization: Basic " + concatString);
                    request.KeepAlive = true;
                    // A timeout of -1 is Timeout.Infinite, so GetRequestStream and GetResponse
                    // wait for as long as the server takes.
                    request.Timeout = -1;
                    // POST TO SERVER , {"data":{"grant_type":"client_credentials"}}

                    using (StreamWriter streamWriter = new StreamWriter(request.GetRequestStream()))
                    {
                        // The client-credentials grant is wrapped in a "data" object, matching the
                        // shape the response is read from.
                        string requestBody = "{\"data\":{\"grant_type\":\"client_credentials\"}}";
                        streamWriter.Write(requestBody);
                    }

                    // GetResponse throws WebException on an error status, which reaches the catch
                    // block below rather than returning null.
                    using (var httpResponse = (HttpWebResponse)request.GetResponse())
                    {
                        using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                        {
                            string result = streamReader.ReadToEnd();
                            if (!string.IsNullOrEmpty(result))
                            {
                                Newtonsoft.Json.Linq.JObject iamResult = Newtonsoft.Json.Linq.JObject.Parse(result);
                                if (iamResult["data"] != null)
                                {
                                    // A missing key gives a null token, and its string conversion
                                    // is null, which the next check rejects.
                                    string accessToken = (string)iamResult["data"]["accessToken"];
                                    string refreshToken = (string)iamResult["data"]["refreshToken"];
                                    if (!string.IsNullOrEmpty(accessToken) && !string.IsNullOrEmpty(refreshToken))
                                    {
                                        // Item1 holds the access token and Item2 holds the refresh
                                        // token.
                                        authTokens = new Tuple<string, string>(accessToken, refreshToken);
                                    }
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // The exception is logged through ILCException.HandleException and then thrown
                // again, so callers still see every failure.
                ILCException.HandleException(ex);
                throw ex;
            }
            return authTokens;
        }

        /// <summary>
        /// Converts the text to UTF-8 bytes and returns their Base64 form; it is used only to build
        /// the Basic authorization header.
        /// </summary>
        private string Base64Encode(string plainText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(plainText));
        }

        /// <summary>
        /// to get sso redirection url for SSO users
        /// </summary>
        /// <param name="emailAddress"></param>
        /// <returns></returns>
        public string DoInitialIAMAuthentication(string emailAddress)
        {
            // The empty string is the "not SSO" answer; it is returned whenever the host or email
            // is empty or the reply lacks an enabled flag and URL.
            string redirectTo = string.Empty;
            try
            {
                WebProxy proxy = null;
                // IAMWebProxy is shared with RetrieveSSOPartnerIdpId. The first of these calls
                // resolves the proxy and stores it, and later calls reuse it without reading the
                // configuration again.
                if (IAMWebProxy != null)
                {
                    proxy = IAMWebProxy;
                }
                else
                {
                    proxy = new ProxyTestUtility.ProxyInfo().DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL), BusinessConfiguration.GetProxySettingConfigValue(PROXYIP),
                                                                                                        BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE), BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE),
                                                                                                        string.Empty, string.Empty);
                    IAMWebProxy = proxy;
                }
                string iamHost = BusinessConfiguration.GetConfigurationValue("IAM_HOST");
                string referer = string.Format("{0}://{1}", BusinessConfiguration.GetConfigurationValue("URLScheme"), BusinessConfiguration.GetConfigurationValue("ArcHostName"));
                // Modifying security protocol to TLS 1.1 and TLS 1.2 from TLS 1.2
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                // Without a host or an email, no request is made and the empty string is returned.
                if (!string.IsNullOrEmpty(iamHost) && !string.IsNullOrEmpty(emailAddress))
                {
                    // The email address is encoded before it is placed into the query string.
                    string requestURL = string.Format("{0}/v3/apis/il-iam/auth/login?username={1}&redirect=false", iamHost, Uri.EscapeDataString(emailAddress));
                    // The escaped address keeps characters such as "+" or "&" in the email from
                    // changing the query string.
                    HttpWebRequest request = WebRequest.Create(requestURL) as HttpWebRequest;
                    if (proxy != null)
                    {
                        request.Proxy = proxy;
                    }
                    else
                    {
                        request.Proxy = WebRequest.GetSystemWebProxy();
                    }
                    // Redirects are not followed, so the body of the first response is what gets
                    // parsed for the redirect URL.
                    request.AllowAutoRedirect = false;
                    request.Accept = "text/html";
                    request.Referer = referer;
                    request.Headers.Add("Origin: " + referer);

                    request.Headers.Add("Accept-Encoding: gzip, deflate");
                    // The server may compress the reply because gzip and deflate were offered in
                    // the header; automatic decompression hands ReadToEnd plain text.
                    request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                    request.Headers.Add("Accept-Language: en-US,en");
                    request.KeepAlive = true;
                    request.Timeout = -1;
                    using (var httpResponse = request.GetResponse() as HttpWebResponse)
                    {
                        using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                        {
                            string result = streamReader.ReadToEnd();
                            if (!string.IsNullOrEmpty(result))
                            {
                                Newtonsoft.Json.Linq.JObject iamResult = Newtonsoft.Json.Linq.JObject.Parse(result);
                                // Both "data" and "data.ssoEnabled" must be present; otherwise the
                                // method returns the empty string.
                                if ((iamResult["data"] != null) && iamResult["data"]["ssoEnabled"] != null)
                                {
                                    Boolean isSSOEnabled = false;
                                    // If the token cannot be converted to Boolean, the exception
                                    // is swallowed and isSSOEnabled stays false, so the method
                                    // returns the empty string.
                                    try
                                    {
                                        isSSOEnabled = (Boolean)iamResult["data"]["ssoEnabled"];
                                    }
                                    catch { } // Added risk but for string "True", "False" wont fail
                                    if (isSSOEnabled && iamResult["data"]["redirectUrl"] != null)
                                    {
                                        // The redirect URL is taken only when SSO is enabled, so a
                                        // URL sent alongside ssoEnabled=false is ignored.
                                        redirectTo = (string)iamResult["data"]["redirectUrl"];
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw ex;
            }
            return redirectTo;
        }

        /// <summary>
        /// Retrieve PartnerIdpId for the SSO Account matching Email Address
        /// </summary>
        /// <param name="emailAddress"></param>
        public string RetrieveSSOPartnerIdpId(string emailAddress)
        {
            // Stays empty when the response, its serialized body, or the PartnerIdpId inside it is
            // missing or empty.
            string partnerIdpId = string.Empty;
            try
            {
                GetSSOPartnerIdpIdRequest request = new GetSSOPartnerIdpIdRequest();
                request.EmailAddress = emailAddress;
                WebProxy proxy = null;
                if (IAMWebProxy != null)
                {
                    proxy = IAMWebProxy;
                }
                else
                {
                    // This resolves the proxy the same way as DoInitialIAMAuthentication and
                    // stores it in the shared IAMWebProxy for later calls.
                    proxy = new ProxyTestUtility.ProxyInfo().DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL), BusinessConfiguration.GetProxySettingConfigValue(PROXYIP),
                                                                                                        BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE), BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE),
                                                                                                        string.Empty, string.Empty);
                    IAMWebProxy = proxy;
                }
                WProxy wproxy = new WProxy();
                wproxy.CurrentProxy = proxy;
                // The resolved proxy is handed to the request through a WProxy's CurrentProxy
                // property.
                request.Proxy = wproxy.CurrentProxy;

                // The cast throws InvalidCastException if Invoke returns another response type;
                // that exception is then logged and thrown again by the catch block.
                GetSSOPartnerIdpIdResponse response = (GetSSOPartnerIdpIdResponse)m_communicator.Invoke(request);
                if (response != null)
                {
                    if (response.serializedGetSSOPartnerIdpIdResponse != null && !string.IsNullOrEmpty(response.serializedGetSSOPartnerIdpIdResponse.PartnerIdpId))
                    {
                        partnerIdpId = response.serializedGetSSOPartnerIdpIdResponse.PartnerIdpId;
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw ex;
            }
            return partnerIdpId;
        }

        /// <summary>
        /// Gets Flags for current version
        /// </summary>
        public void GetFlags()
        {
            try
            {
                GetFlagRequest request = new GetFlagRequest();
                // This fills the request before it is sent, so it must run before Invoke.
                request.PrepareFlagsRequest();
                // This call resolves the proxy afresh each time and does not use or update
                // IAMWebProxy.
                WebProxy proxy = new ProxyTestUtility.ProxyInfo().DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL), BusinessConfiguration.GetProxySettingConfigValue(PROXYIP),
                                                                    BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE), BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE), string.Empty, string.Empty);
                WProxy wproxy = new WProxy();
                wproxy.CurrentProxy = proxy;
                request.Proxy = wproxy.CurrentProxy;
                GetFlagResponse response = (GetFlagResponse)m_communicator.Invoke(request);
            }catch(Exception e)
            {
                // Failures are written to the data-center log and not thrown again, so callers of
                // GetFlags never see an exception from it.
                ILCException.HandleException(e, LogMessageType.DATACENTERLOG);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetFlags() " + DateTime.Now, LogMessageType.FUNCTIONEXIT, LogMessagePriority.LOW);
            }
        }

        public ServerReport GetGroupsInWorkspace(string workspaceId, bool getParticipantGroup)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        private bool DownloadDocumentPreCheck(string workspaceId, string documentId, string versionNumber, bool viewAsPDF, string openIn)
        {
            // A normal return can still be false. This happens when the server reports errors
            // whose first code is empty, because every other path that sets false also throws.
            bool result = true;

            try
            {
                ARCResponse arcResp = null;

                DownloadDocumentPreCheckRequest dDocRequest = new DownloadDocumentPreCheckRequest();
                // The server identifies the document by workspace, document id and the open-in
                // mode ("native" or "viewer" from the callers shown).
                dDocRequest.WorkspaceId = workspaceId; dDocRequest.DocumentId = documentId; 
				dDocRequest.OpenIn = openIn;
                // An empty version number leaves VersionNumber unset on the request.
                if (!string.IsNullOrEmpty(versionNumber))
                {
                    dDocRequest.VersionNumber = versionNumber;
                }
                dDocRequest.ViewAsPDF = viewAsPDF;
                // This builds the outgoing request from the fields set above, so it must come
                // after them and before Invoke.
                dDocRequest.downloadDocumentPreCheckRequest();
                string errorCode = string.Empty, errorSubCode = string.Empty;
                arcResp = m_communicator.Invoke(dDocRequest);

                // A failure response takes priority; assertion states are read only when the
                // server reports no failure.
                if (arcResp.failureResponse != null)
                {
                    if (arcResp.failureResponse.errors != null)
                        if (arcResp.failureResponse.errors.Length > 0)
                        {
                            // Only the first error is examined, and any further errors are
                            // ignored.
                            errorCode = arcResp.failureResponse.errors[0].code;
                            errorSubCode = arcResp.failureResponse.errors[0].subcode;
                            result = false;

                            if (!string.IsNullOrEmpty(errorCode))
                            {
                                // Convert the error code
                                WebServiceCommunicationException webServiceException = new WebServiceCommunicationException();
                                // The server's code and subcode are mapped to a document-wrapper
                                // error code, which is what the thrown exception carries.
                                webServiceException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubCode, ErrorCodeDestination.DOCUMENTWRAPPER);

                                throw webServiceException;
                            }
                        }
                }
                else
                {
                    // If the response is not a DownloadDocumentPreCheckResponse, or it carries no
                    // assertion states, no checks run and the method returns true.
                    DownloadDocumentPreCheckResponse arc_response = arcResp as DownloadDocumentPreCheckResponse;
                    if (arc_response != null && arc_response.DocumentAssertionState != null && arc_response.DocumentAssertionState.AssertionState != null && arc_response.DocumentAssertionState.AssertionState.Length > 0)
                    {

                        string StateName = string.Empty, PropertyValue = string.Empty;
                        Boolean IS_DELETED = false;
                        Boolean VIRUS_FOUND = false;
                        Boolean CLOUDGUARD_INTERNAL_ERROR = false;
                        Boolean IRM_NOT_COMPLETED = false;
                        string IRM_EXCEPTION_TYPE = string.Empty;
                        string IRM_EXCEPTION_CODE = string.Empty;
                        Boolean PDF_STATUS_RECEIVED = false;
                        Boolean PDF_CONVERTED = false;
                        Boolean PDF_FAILED = false;

                        // Each assertion is a name/value pair. Names and values are compared after
                        // Trim and ToUpper, so " is_deleted " with "t" counts the same as
                        // "IS_DELETED" with "T".
                        for (int indx1 = 0; indx1 < arc_response.DocumentAssertionState.AssertionState.Length; indx1++)
                        {
                            StateName = arc_response.DocumentAssertionState.AssertionState[indx1].Name;
                            PropertyValue = arc_response.DocumentAssertionState.AssertionState[indx1].Value;

                            // Null names or values become empty, and the check below then skips
                            // those pairs.
                            StateName = string.IsNullOrEmpty(StateName) ? string.Empty : StateName;
                            PropertyValue = string.IsNullOrEmpty(PropertyValue) ? string.Empty : PropertyValue;

                            if (!string.IsNullOrEmpty(PropertyValue) && !string.IsNullOrEmpty(StateName))
                            {
                                // For the Boolean-style states, any value other than "T" leaves
                                // the local flag false.
                                if (StateName.Trim().ToUpper() == "IS_DELETED")
                                {
                                    if (PropertyValue.Trim().ToUpper() == "T")
                                    {
                                        IS_DELETED = true;
                                    }
                                }
                                else if (StateName.Trim().ToUpper() == "VIRUS_FOUND")
                                {
                                    if (PropertyValue.Trim().ToUpper() == "T")
                                    {
                                        VIRUS_FOUND = true;
                                    }
                                }
                                else if (StateName.Trim().ToUpper() == "IRM_NOT_COMPLETED")
                                {
                                    if (PropertyValue.Trim().ToUpper() == "T")
                                    {
                                        IRM_NOT_COMPLETED = true;
                                    }
                                }
                                else if (StateName.Trim().ToUpper() == "IRM_EXCEPTION_TYPE" || StateName.Trim().ToUpper() == "IRM_EXECPTION_TYPE")
                                {
                                    // Both spellings of the type name are accepted. Any non-empty
                                    // type marks an internal error and stores the type,
                                    // upper-cased, for the SERVICE test below.
                                    CLOUDGUARD_INTERNAL_ERROR = true;
                                    IRM_EXCEPTION_TYPE = PropertyValue.Trim().ToUpper();
                                }
                                else if (StateName.Trim().ToUpper() == "IRM_EXCEPTION_CODE")
                                {
                                    IRM_EXCEPTION_CODE = PropertyValue.Trim().ToUpper();
                                }
                                else if (StateName.Trim().ToUpper() == "PDF_CONVERTED")
                                {
                                    // Seeing either PDF state marks the status as received,
                                    // whatever its value. This is what allows the conversion-error
                                    // check below to fire.
                                    PDF_STATUS_RECEIVED = true;
                                    if (PropertyValue.Trim().ToUpper() == "T")
                                    {
                                        PDF_CONVERTED = true;
                                    }

                                }
                                else if (StateName.Trim().ToUpper() == "PDF_FAILED")
                                {
                                    PDF_STATUS_RECEIVED = true;
                                    if (PropertyValue.Trim().ToUpper() == "T")
                                    {
                                        PDF_FAILED = true;
                                    }
                                }
                                else if (StateName.Trim().ToUpper() == "PROCEED_TO_ILVIEWER")
                                {
                                    if (PropertyValue.Trim().ToUpper() == "T")
                                    {
                                        // isILViewerEnabled is an instance field that the wrappers
                                        // read after this call. It is overwritten only when this
                                        // state arrives with a non-empty value.
                                        isILViewerEnabled = true;
                                    }
                                    else
                                    {
                                        isILViewerEnabled = false;
                                    }
                                }
                                else if (StateName.Trim().ToUpper() == "CHUNKING_ERROR_CODE")
                                {
                                    // These values set isPasswordProtected and the two below set
                                    // isFilePasswordProtected. Both flags are instance fields and
                                    // are only ever set to true here.
                                    if (PropertyValue.Trim().ToUpper() == "26-1-4" || PropertyValue.Trim().ToUpper() == "588")
                                    {
                                        isPasswordProtected = true;
                                    }
                                    if (PropertyValue.Trim().ToUpper() == "26-1-3" || PropertyValue.Trim().ToUpper() == "599")
                                    {
                                        isFilePasswordProtected = true;
                                    }
                                }
                            }
                        }

                        // Deleted is checked before virus, so a document that carries both states
                        // is reported as deleted.
                        if (IS_DELETED == true)
                        {
                            result = false;
                            WebServiceCommunicationException webServiceException = new WebServiceCommunicationException();
                            webServiceException.ErrorCode = "DW_Error_File_Deleted";

                            throw webServiceException;
                        }

                        if (VIRUS_FOUND == true)
                        {
                            result = false;
                            WebServiceCommunicationException webServiceException = new WebServiceCommunicationException();
                            webServiceException.ErrorCode = "DW_Error_Virus_Found";

                            throw webServiceException;
                        }

                        // An IRM error needs all three conditions: not completed, an exception
                        // type present, and a non-blank code. For example, the values T, "service"
                        // and " 12 " throw "DW_Error_IRM_12". Because of the else-if, a
                        // non-SERVICE type also skips the PDF check.
                        if (IRM_NOT_COMPLETED & CLOUDGUARD_INTERNAL_ERROR && IRM_EXCEPTION_CODE.Trim().Length > 0)
                        {
                            if (IRM_EXCEPTION_TYPE == "SERVICE")
                            {
                                result = false;
                                WebServiceCommunicationException webServiceException = new WebServiceCommunicationException();
                                webServiceException.ErrorCode = "DW_Error_IRM_" + IRM_EXCEPTION_CODE.Trim();

                                throw webServiceException;
                            }
                        }
                        else if (!this.isILViewerEnabled && PDF_STATUS_RECEIVED && (!PDF_CONVERTED || PDF_FAILED))
                        {
                            // The PDF error is raised only when the viewer is not enabled and a
                            // PDF state was seen. For example, PDF_CONVERTED=F with PDF_FAILED=F
                            // throws, while PDF_CONVERTED=T with PDF_FAILED=F passes.
                            result = false;
                            WebServiceCommunicationException webServiceException = new WebServiceCommunicationException();
                            webServiceException.ErrorCode = "DW_Error_PDF_Conversion";

                            throw webServiceException;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions raised above, including the error codes built here, are logged and
                // then thrown again to the caller.
                ILCException.HandleException(ex);
                throw ex;
            }

            return result;
        }

        private bool DownloadILVEnabledDocumentPreCheck(IBulkJobDocumentEntry documentEntry)
        {
            // The document's workspace, current id and MnADocument version number feed the
            // pre-check request.
            AbstractDocument workingDocument = documentEntry.Document as AbstractDocument; //Recipient Document
            bool viewAsPDF = false;
            bool result = false;
            string openInMenue = string.Empty;

            // Conversion to PDF is requested only when both the job option and the workspace
            // option are on, and then only for IRM-protected documents.
            if (documentEntry.Parent.Parent.ViewIRMDocumentsAsPDF && workingDocument.Workspace.ConvertIRMDocsToPDF) //if both options are enabled, convert document
            {
                viewAsPDF = workingDocument.IsIRMProtectedDocument();
            }

            // OpenInNative runs before the pre-check because, through OpenDocumentMenu, it can set
            // isNativeAllowedOnConversionFail, which the checks below read.
            if (OpenInNative(documentEntry, workingDocument.Workspace))
            {
                openInMenue = "native";
            }
            else
            {
                openInMenue = "viewer";
            }

            // The two branches run the same checks in the same order. They differ only in that the
            // non-"ILC-WSB" branch launches the viewer before throwing.
            if (ConnectionParameters.GetClientId() == "ILC-WSB")
            {
                result = DownloadDocumentPreCheck(workingDocument.Workspace.getWorkSpaceID(), workingDocument.CurrentID, (workingDocument as MnADocument).VersionNumber, viewAsPDF, openInMenue);

                // If native access after a conversion failure is allowed, a password-protected
                // document is marked on the entry and the pre-check result is returned. Otherwise
                // a password-specific error code is thrown.
                if (isPasswordProtected && isNativeAllowedOnConversionFail)
                {
                    documentEntry.IsPasswordProtectedDocument = true;
                    return result;
                }
                if (isFilePasswordProtected && isNativeAllowedOnConversionFail)
                {
                    documentEntry.IsFilePasswordProtectedDocument = true;
                    return result;
                }
                if (isPasswordProtected && !isNativeAllowedOnConversionFail)
                {
                    WebServiceCommunicationException ex = new WebServiceCommunicationException();
                    ex.ErrorCode = "Password_Protected_File_View";
                    throw ex;
                }
                if (isFilePasswordProtected && !isNativeAllowedOnConversionFail)
                {
                    WebServiceCommunicationException ex = new WebServiceCommunicationException();
                    ex.ErrorCode = "Password_Protected_Microsoft_File_View";
                    throw ex;
                }

                // When the server enables the viewer, the download is stopped with this error code
                // after the password cases have been handled.
                if (isILViewerEnabled)
                {
                    WebServiceCommunicationException ex = new WebServiceCommunicationException();
                    ex.ErrorCode = "ILViewer_Download_Faiure";
                    throw ex;
                }
                return result;
            }
            else 
            {
                result = DownloadDocumentPreCheck(workingDocument.Workspace.getWorkSpaceID(), workingDocument.CurrentID, (workingDocument as MnADocument).VersionNumber, viewAsPDF, openInMenue);
                if (isPasswordProtected && isNativeAllowedOnConversionFail)
                {
                    documentEntry.IsPasswordProtectedDocument = true;
                    return result;
                }
                if (isFilePasswordProtected && isNativeAllowedOnConversionFail)
                {
                    documentEntry.IsFilePasswordProtectedDocument = true;
                    return result;
                }
                if (isPasswordProtected && !isNativeAllowedOnConversionFail)
                {
                    WebServiceCommunicationException ex = new WebServiceCommunicationException();
                    ex.ErrorCode = "Password_Protected_File_View";
                    throw ex;
                }
                if (isFilePasswordProtected && !isNativeAllowedOnConversionFail)
                {
                    WebServiceCommunicationException ex = new WebServiceCommunicationException();
                    ex.ErrorCode = "Password_Protected_Microsoft_File_View";
                    throw ex;
                }
                if (isILViewerEnabled)
                {
                    // The viewer is opened first, and the exception that follows stops the caller
                    // from continuing with the native download.
                    this.LaunchDocumentInILViewer(workingDocument);
                    WebServiceCommunicationException ex = new WebServiceCommunicationException();
                    ex.ErrorCode = "ILViewer_Download_Faiure";
                    throw ex;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns false only for a BulkJobDocumentEntry whose menu begins with the viewer
        /// ("viewerThenNative" or "viewerOnly"). Other entry types and the "nativeOnly" and
        /// "nativeThenViewer" menus count as native.
        /// </summary>
        private bool OpenInNative(IBulkJobDocumentEntry currDoc, AbstractWorkspace workspace)
        {
            bool OnlyNative = true;
            if (currDoc is BulkJobDocumentEntry)
            {
                string openMenu = this.OpenDocumentMenu(currDoc, workspace);
                if (openMenu == "viewerThenNative" || openMenu == "viewerOnly")
                {
                    OnlyNative = false;
                }
            }
            return OnlyNative;
        }

        /// <summary>
        /// All users qualify when the all-users flag is set. Under the managers-only flag, just the
        /// four role names accepted by IsManagerRoleType qualify.
        /// </summary>
        private bool IsNativeAllowedOnConversionFail(WorkspaceViewerSettings viewerSetting, string workspaceRole)
        {
            if (viewerSetting.AllowAllUsersAccessOriginalFileIfConversionFail)
            {
                return true;
            }
            if (viewerSetting.AllowOnlyManagersAccessOriginalFileIfConversionFail && this.IsManagerRoleType(workspaceRole))
            {
                return true;
            }
            return false;
        }

        private string OpenDocumentMenu(IBulkJobDocumentEntry currDoc, AbstractWorkspace workspace)
        {
            // "nativeOnly" is kept when the viewer is disabled for this extension.
            var _return = "nativeOnly";
            var wsViewerSetting = GetWorkspaceViewerSettings(currDoc.Document.Extension, workspace);
            // The BitMask was set by GetWorkspaceViewerSettings; ProcessBitMask has to run before
            // any of the settings below are read.
            wsViewerSetting.ProcessBitMask();

            if (wsViewerSetting.ILViewerEnabled)
            {
                // This shared field is updated only when the viewer is enabled for the extension;
                // otherwise it keeps whatever value it had before.
                isNativeAllowedOnConversionFail = this.IsNativeAllowedOnConversionFail(wsViewerSetting, workspace.WorkspaceUserRole.ToString());

                if (wsViewerSetting.ForceAllInILViewer)
                {
                    // For the "ILC-WSB" client, only MANAGING_DIRECTOR may reach the original
                    // file. Other clients accept any role that IsManagerRoleType recognises.
                    if(ConnectionParameters.GetClientId() == "ILC-WSB")
                    {
                        if(wsViewerSetting.AllowManagersAccessOriginalFile && workspace.WorkspaceUserRole == WorkspaceUserRoleType.MANAGING_DIRECTOR)
                        {
                            _return = GetOpenInVlue(wsViewerSetting, currDoc);
                        }
                        else
                        {
                            _return = "viewerOnly";
                        }
                    }
                    else
                    {
                        if (wsViewerSetting.AllowManagersAccessOriginalFile && this.IsManagerRoleType(workspace.WorkspaceUserRole.ToString()))
                        {
                            _return = GetOpenInVlue(wsViewerSetting, currDoc);
                        }
                        else
                        {
                            _return = "viewerOnly";
                        }
                    }
                }
                else
                {
                    // The protection values are compared without regard to case. Only documents
                    // protected with DRM_NOSAVENOPRINT or DRM_NOSAVE are forced into the viewer
                    // here.
                    if (wsViewerSetting.ForceProtectedInILViewer && (string.Compare(currDoc.Document.PDFProtection, DRM_NOSAVENOPRINT, true) == 0 || string.Compare(currDoc.Document.PDFProtection, DRM_NOSAVE, true) == 0))
                    {
                        if(ConnectionParameters.GetClientId() == "ILC-WSB")
                        {
                            if (wsViewerSetting.AllowManagersAccessOriginalFile && workspace.WorkspaceUserRole == WorkspaceUserRoleType.MANAGING_DIRECTOR)
                            {
                                _return = GetOpenInVlue(wsViewerSetting, currDoc);
                            }
                            else
                            {
                                _return = "viewerOnly";
                            }
                        }
                        else
                        {
                            if (wsViewerSetting.AllowManagersAccessOriginalFile && this.IsManagerRoleType(workspace.WorkspaceUserRole.ToString()))
                            {
                                _return = GetOpenInVlue(wsViewerSetting, currDoc);
                            }
                            else
                            {
                                _return = "viewerOnly";
                            }
                        }
                    }
                    else
                    {
                        // When neither forcing option applies, the default-viewer setting alone
                        // decides the order.
                        _return = GetOpenInVlue(wsViewerSetting, currDoc);
                    }
                }
            }
            return _return;
        }

        /// <summary>
        /// Compares the role's string name with the names of four WorkspaceUserRoleType members, so
        /// the callers pass WorkspaceUserRole.ToString().
        /// </summary>
        bool IsManagerRoleType(string roleType)
        {
            if (roleType == WorkspaceUserRoleType.PROJECT_LEADER.ToString() || roleType == WorkspaceUserRoleType.MANAGING_DIRECTOR.ToString() || roleType == WorkspaceUserRoleType.WORKROOMPROJECTLEADER.ToString() || roleType == WorkspaceUserRoleType.WORKFLOWADMINISTRATOR.ToString())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns "viewerThenNative" only when DefaultInILViewer is set and the document is not
        /// left out by ForceProtectedInILViewer. For example, with both flags set, a DRM_NOSAVE
        /// document gives "viewerThenNative" and an unprotected one gives "nativeThenViewer".
        /// </summary>
        private string GetOpenInVlue(WorkspaceViewerSettings viewerSetting, IBulkJobDocumentEntry currDoc)
        {
            string _return = "nativeThenViewer";
            if (viewerSetting.DefaultInILViewer)
            {
                if (viewerSetting.ForceProtectedInILViewer && (string.Compare(currDoc.Document.PDFProtection, DRM_NOSAVENOPRINT, true) != 0 && string.Compare(currDoc.Document.PDFProtection, DRM_NOSAVE, true) != 0))
                {
                    _return = "nativeThenViewer";
                }
                else
                {
                    _return = "viewerThenNative";
                }
            }
            return _return;
        }

        /// <summary>
        /// The extension match is exact and case-sensitive, so ".PDF" or any other type keeps the
        /// default BitMask of a new WorkspaceViewerSettings.
        /// </summary>
        private WorkspaceViewerSettings GetWorkspaceViewerSettings(string extension, AbstractWorkspace workspace)
        {
            WorkspaceViewerSettings viewerSetting = new WorkspaceViewerSettings();
            if (extension == ".pdf")
            {
                viewerSetting.BitMask = workspace.WorkspaceSettings.PdfILViewerSetting;
            }
            else if (extension == ".pptx" || extension == ".ppt")
            {
                viewerSetting.BitMask = workspace.WorkspaceSettings.PowerpointILViewerSetting;
            }
            else if (extension == ".docx" || extension == ".doc")
            {
                viewerSetting.BitMask = workspace.WorkspaceSettings.WordILViewerSetting;
            }
            else if (extension == ".xlsx" || extension == ".xls")
            {
                viewerSetting.BitMask = workspace.WorkspaceSettings.ExcelILViewerSetting;
            }
            return viewerSetting;
        }

        private bool DownloadDocumentPreCheck(IBulkJobDocumentEntry documentEntry)
        {
            AbstractDocument workingDocument = documentEntry.Document as AbstractDocument; //Recipient Document
            bool viewAsPDF = false;
            bool result = false;
            // This path always asks for the native form and does not consult the workspace viewer
            // menu.
            string openIn = "native";

            if (documentEntry.Parent.Parent.ViewIRMDocumentsAsPDF && workingDocument.Workspace.ConvertIRMDocsToPDF) //if both options are enabled, convert document
            {
                viewAsPDF = workingDocument.IsIRMProtectedDocument();
            }

            result = DownloadDocumentPreCheck(workingDocument.Workspace.getWorkSpaceID(), workingDocument.CurrentID, (workingDocument as MnADocument).VersionNumber, viewAsPDF, openIn);

            // A viewer-enabled state from the server still stops the download, even on this
            // native-only path.
            if (isILViewerEnabled)
            {
                WebServiceCommunicationException ex = new WebServiceCommunicationException();
                ex.ErrorCode = "ILViewer_Download_Faiure";
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// requestPro is an instance field that is created once and reused, so each call overwrites
        /// its ids.
        /// </summary>
        private void LaunchDocumentInILViewer(AbstractDocument documentObject)
        {
            string loginURL = null;
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }

            //Fill Request Properties
            requestPro.WorkspaceId = (long)Convert.ToDouble(documentObject.Workspace.getWorkSpaceID());
            requestPro.DocumentId = (long)Convert.ToDouble(documentObject.CurrentID);
            // Gets ILViewer document URL
            string strDisplayName = "/services/workspaces/documents/file/" + HttpUtility.UrlEncode(documentObject.DisplayName) + ".swf";
            // The query string is URL-encoded as a whole and then appended after the encoded
            // display path. For example, "Q1 Report" becomes
            // "/services/workspaces/documents/file/Q1+Report.swf%3fhttpStatus%3dF...".
            string strFileURL = GetILViewerDocumentURL(requestPro, documentObject.Extension);
            // The query string and the display name are each URL-encoded before they are joined.
            strFileURL = HttpUtility.UrlEncode(strFileURL);
            strFileURL = strDisplayName + strFileURL;
            // The current user's name is passed into the viewer URL along with the request
            // properties.
            string username = Context.currentContext.User.Name;
            // Get ILViewer URL            
            if (documentObject.Extension == ".xlsx" || documentObject.Extension == ".xls")
                loginURL = ViewDocumentInILViewerURL(requestPro, username, "ilExcelViewer.html", strFileURL);
            else
                loginURL = ViewDocumentInILViewerURL(requestPro, username, "ilPDFViewer.html", strFileURL);

            // Process.Start is given the URL string, so it is opened by whatever handler the shell
            // associates with that URL.
            Process.Start(loginURL);
        }

        /// <summary>
        /// Fixed parameters are joined in a set order. For example, workspace 5, document 9, no
        /// token and ".pdf" give
        /// "?httpStatus=F&amp;openIn=viewer&amp;workspaceId=5&amp;viv=T&amp;client=MA-FX&amp;documentId=9&amp;forceDownload=F".
        /// </summary>
        private string GetILViewerDocumentURL(RequestProperty p_request, string extension)
        {
            string viv = "&viv=T";
            string httpStatus = "?httpStatus=F";
            string openIn = "&openIn=viewer";
            string forceDownload = "&forceDownload=F";
            string client = "&client=MA-FX";
            string workspaceId = "&workspaceId=";
            string documentId = "&documentId=";
            string vap = "&vap=T";
            string csfToken = "&csfToken=";

            StringBuilder sbILViewerDocURL = new StringBuilder();
            sbILViewerDocURL.Append(httpStatus);
            sbILViewerDocURL.Append(openIn);
            sbILViewerDocURL.Append(workspaceId + p_request.WorkspaceId);
            sbILViewerDocURL.Append(viv);

            // The CSF token comes from the current client session and is added only when it is
            // non-empty.
            string csfTkn = Context.currentContext.ClientSession.getCsfToken();
            if (!string.IsNullOrEmpty(csfTkn))
            {
                sbILViewerDocURL.Append(csfToken + csfTkn);
            }

            sbILViewerDocURL.Append(client);
            sbILViewerDocURL.Append(documentId + p_request.DocumentId);

            sbILViewerDocURL.Append(forceDownload);

            // Only Word extensions get "&vap=T" appended, and the match is case-sensitive.
            if (extension == ".docx" || extension == ".doc")
                sbILViewerDocURL.Append(vap);
            return sbILViewerDocURL.ToString();
        }

    }
}
