/*
 * Asks the IAM host whether an email address signs in through SSO, fetches partner IdP ids and
 * flags through m_communicator, and checks a document with the server before it is downloaded or
 * opened. The download checks first pick "native" or "viewer" from the workspace's per-extension
 * viewer settings, then send a pre-check and read back named assertion states. Results pass
 * between methods through instance fields, so OpenInNative must run before the pre-check, and the
 * pre-check before the password and viewer tests. Most failures become a
 * WebServiceCommunicationException with an error code, logged by ILCException.HandleException and
 * rethrown.
 */
using System;
using System.Net;
using System.Text;
using System.IO;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.BulkJob;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Request;
using Lanvivio.Common.BusinessObject.Response;
using Lanvivio.Common.BusinessObject.XmlRequest;
using Lanvivio.Common.BusinessObject.XmlResponse;
using Lanvivio.Common.Proxy;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Cryptography;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.WorkerThreadManager;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SystemProperties;
using System.Diagnostics;
using System.Web;
using System.Net.Security;
using Newtonsoft.Json.Linq;

using System.Resources;
using ILResources;
using ProxyTestUtility;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region Initial IAM Authentication

        /// <summary>
        /// Call IAM with email address
        /// </summary>
        /// <param name="emailAddress"></param>
        /// <returns></returns>
        public string DoInitialIAMAuthentication(string emailAddress)
        {
            // Stays empty unless the IAM reply reports SSO as enabled and carries a redirectUrl,
            // so an empty result means no SSO redirect rather than an error.
            string strSSORedirectUrl = string.Empty;
            try
            {
                // The proxy is resolved once through DoProxyCheck and kept in IAMWebProxy, which
                // RetrieveSSOPartnerIdpId shares; if DoProxyCheck gives null, the field stays null
                // and the check runs again on the next call.
                WebProxy currProxy = null;
                if (IAMWebProxy != null)
                {
                    currProxy = IAMWebProxy;
                }
                else
                {
                    ProxyInfo proxyinfo = new ProxyInfo();
                    currProxy = proxyinfo.DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL),
                                   BusinessConfiguration.GetProxySettingConfigValue(PROXYIP), BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE), BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE), string.Empty, string.Empty);
                    IAMWebProxy = currProxy;
                }
                string IAMURL = BusinessConfiguration.GetConfigurationValue("IAM_HOST");
                string arcAppUrl = string.Format("{0}://{1}", BusinessConfiguration.GetConfigurationValue("URLScheme"),
                    BusinessConfiguration.GetConfigurationValue("ArcHostName"));
                // This sets the allowed TLS versions on the process-wide ServicePointManager, so
                // it affects every later HttpWebRequest in the application domain, not only this
                // one.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                // With no IAM host configured or no email address, no request is sent and the
                // empty string is returned.
                if (!string.IsNullOrEmpty(IAMURL) && !string.IsNullOrEmpty(emailAddress))
                {
                    // A GET to the login endpoint with redirect=false; the email address goes into
                    // the query string exactly as passed in.
                    HttpWebRequest postAuthn = WebRequest.Create(string.Format("{0}/v3/apis/il-iam/auth/login?username={1}&redirect=false", IAMURL, emailAddress)) as HttpWebRequest;

                    if (currProxy != null)
                    {
                        postAuthn.Proxy = currProxy;
                    }
                    else
                    {
                        // Without a resolved proxy, the request falls back to the system proxy
                        // settings instead of connecting directly.
                        postAuthn.Proxy = WebRequest.GetSystemWebProxy();
                    }
                    // Auto-redirect is off, so the reply read below comes from the IAM endpoint
                    // itself and not from any location it points to.
                    postAuthn.AllowAutoRedirect = false;
                    postAuthn.Accept = "text/html";
                    postAuthn.Referer = @arcAppUrl;
                    postAuthn.Headers.Add("Origin: " + @arcAppUrl);
                    postAuthn.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                    postAuthn.Headers.Add("Accept-Language: en-US,en");
                    postAuthn.KeepAlive = false;
                    // Timeout is in milliseconds, so 100000 allows 100 seconds for the reply.
                    postAuthn.Timeout = 100000;
                    using (HttpWebResponse httpWebResp = postAuthn.GetResponse() as HttpWebResponse)
                    {
                        using (StreamReader stream = new StreamReader(httpWebResp.GetResponseStream()))
                        {
                            var responseText = stream.ReadToEnd();

                            if (!string.IsNullOrEmpty(responseText))
                            {
                                JObject jsonObject = JObject.Parse(responseText);
                                // The expected shape is
                                // {"data":{"ssoEnabled":true,"redirectUrl":"..."}}; a reply
                                // without data.ssoEnabled leaves the result empty.
                                if (jsonObject["data"] != null && jsonObject["data"]["ssoEnabled"] != null)
                                {
                                    bool bSSOEnabled = false;
                                    // The cast throws when ssoEnabled cannot be read as a boolean,
                                    // for example when it is an object; the empty catch then
                                    // leaves bSSOEnabled false, so the reply is treated as SSO
                                    // being off.
                                    try
                                    {
                                       bSSOEnabled = (bool)jsonObject["data"]["ssoEnabled"];
                                    }
                                    catch
                                    {

                                    }
                                    if (bSSOEnabled && jsonObject["data"]["redirectUrl"] != null)
                                    {
                                        strSSORedirectUrl = (string)jsonObject["data"]["redirectUrl"];
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //CR-3143
                ILCException.HandleException(ex);
                // Any failure is logged by HandleException and passed on to the caller, including
                // an error status raised by GetResponse and invalid JSON from JObject.Parse.
                throw ex;
                //CR-3143

            }

            return strSSORedirectUrl;

        }
        #endregion

        /// <summary>
        /// Sends a GetSSOPartnerIdpIdRequest for the email address through m_communicator and
        /// returns the partner IdP id, or an empty string when the reply carries none.
        /// </summary>
        public string RetrieveSSOPartnerIdpId(string emailAddress)
        {
            string strPartnerIdpId = string.Empty;
            try
            {
                GetSSOPartnerIdpIdRequest request = new GetSSOPartnerIdpIdRequest
                {
                    EmailAddress = emailAddress
                };
                // This is the same cached proxy lookup as in DoInitialIAMAuthentication; whichever
                // of the two methods runs first fills IAMWebProxy for both.
                WebProxy currProxy = null;
                if (IAMWebProxy != null)
                {
                    currProxy = IAMWebProxy;
                }
                else
                {
                    ProxyInfo proxyinfo = new ProxyInfo();
                    currProxy = proxyinfo.DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL),
                                   BusinessConfiguration.GetProxySettingConfigValue(PROXYIP), BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE), BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE), string.Empty, string.Empty);
                    IAMWebProxy = currProxy;
                }
                WProxy currWProxy = new Common.BusinessObject.WProxy { CurrentProxy = currProxy };
                request.Proxy = currWProxy.CurrentProxy;
                // The cast throws InvalidCastException if Invoke returns a different ARCResponse
                // type; the catch below logs it and rethrows it.
                GetSSOPartnerIdpIdResponse response = ((GetSSOPartnerIdpIdResponse)m_communicator.Invoke(request));

                // Each level of the reply may be null, and only a non-empty PartnerIdpId replaces
                // the empty default.
                if (response != null && response.serializedGetSSOPartnerIdpIdResponse != null && !string.IsNullOrEmpty(response.serializedGetSSOPartnerIdpIdResponse.PartnerIdpId))
                {
                    strPartnerIdpId = response.serializedGetSSOPartnerIdpIdResponse.PartnerIdpId;
                }

            }
            catch (Exception ex)
            {
                //CR-3143
                ILCException.HandleException(ex);
                throw ex;
                //CR-3143
            }
            return strPartnerIdpId;
        }

        /// <summary>
        /// CR-3072 : Requests the Flags from the server
        /// </summary>
        public void GetFlags()
        {
            // Unlike the other calls here, failures are logged and swallowed, so GetFlags never
            // passes an exception to its caller.
            try
            {
                //Communication Manager to be Used
                GetFlagRequest request = new GetFlagRequest();
                // The request is prepared before its Proxy is set and before Invoke sends it.
                request.PrepareFlagsRequest();
                
                //INTRAWAY-9022
                WebProxy currProxy = new ProxyInfo().DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL),
                                   BusinessConfiguration.GetProxySettingConfigValue(PROXYIP), BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE), BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE), string.Empty, string.Empty);///CR-EQ11.24-54834
                WProxy currWProxy = new Common.BusinessObject.WProxy { CurrentProxy = currProxy };
                request.Proxy = currWProxy.CurrentProxy;

                //Returned Flags are in the ResponseObject.
                GetFlagResponse response = ((GetFlagResponse)m_communicator.Invoke(request));
            }
            catch (Exception ex)
            {
                //CR-3143
                ILCException.HandleException(ex, LogMessageType.WEBSERVICE);
                // Logs the exit at debug level with the current local time appended to the
                // message.
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetFlags() " + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.MEDIUM);
                //CR-3143
            }

        }


        #region CR-11.7-MA-1.6-REV-03
        /// <summary>
        /// Getting the groups of a workspace is not supported
        /// </summary>
        /// <param name="workspaceId">workspace id</param>
        /// <param name="getParticipantGroup">Indicate if participant group needs to be gotton</param>
        /// <returns>server report</returns>
        public ServerReport GetGroupsInWorkspace(string workspaceId, bool getParticipantGroup)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        #endregion

        /// <summary>
        /// CR-EQBH-INTRW-2409_ILC-WSB_Pre_Flight_check
        /// </summary>
        /// <returns></returns>
        private bool DownloadDocumentPreCheck(string workspaceId, string documentId, string versionNumber, bool viewAsPDF,string openIn)
        {
            // Starts true. It becomes false without an exception only when the server returns
            // errors whose first entry has an empty code. In every other case a normal return
            // gives true, and every rejection reaches the caller as an exception.
            bool isSuccess = true;

            try
            {
                ////CR-EQBH_Whitelist_domains_existing_bugs_fixes
                ARCResponse response = null;
                DownloadDocumentPreCheckRequest downloadDocumentPreCheck = new DownloadDocumentPreCheckRequest();
                downloadDocumentPreCheck.WorkspaceId = workspaceId;
                downloadDocumentPreCheck.DocumentId = documentId;
                downloadDocumentPreCheck.OpenIn = openIn;
                // When versionNumber is null or empty, the request's VersionNumber is left unset
                // instead of being assigned an empty value.
                if (!string.IsNullOrEmpty(versionNumber))
                {
                    downloadDocumentPreCheck.VersionNumber = versionNumber;
                }
                downloadDocumentPreCheck.ViewAsPDF = viewAsPDF;
                // Builds the request body from the properties set above, so every property must be
                // assigned before this call.
                downloadDocumentPreCheck.downloadDocumentPreCheckRequest();
                string errorCode = string.Empty;
                string errorSubCode = string.Empty;
                response = m_communicator.Invoke(downloadDocumentPreCheck);
                // Only the first entry of the errors array is read; its code and subcode are
                // mapped by ConvertWSBErrorCode for the WSB destination before being thrown.
                if (response.failureResponse != null)
                {
                    if (response.failureResponse.errors != null && response.failureResponse.errors.Length > 0)
                    {
                        errorCode = response.failureResponse.errors[0].code;
                        errorSubCode = response.failureResponse.errors[0].subcode;
                        isSuccess = false;
                        if (!string.IsNullOrEmpty(errorCode))
                        {
                            throw new WebServiceCommunicationException { ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubCode, ErrorCodeDestination.WSB) };
                        }
                    }
                }
                else
                {
                    // Success replies are read as DownloadDocumentPreCheckResponse. Any other
                    // type, a missing DocumentAssertionState, or an empty assertion list passes
                    // the check with true.
                    DownloadDocumentPreCheckResponse responseObj = response as DownloadDocumentPreCheckResponse;
                    if (responseObj != null && responseObj.DocumentAssertionState != null)
                    {
                        if (responseObj.DocumentAssertionState.AssertionState != null && responseObj.DocumentAssertionState.AssertionState.Length > 0)
                        {

                            bool isDeletedAssertionState = false;
                            bool isVirusAssertionState = false;
                            bool isIrmNotCompletedAssertionState = false;
                            bool isIrmExceptionTypeAssertionState = false;
                            string irmExceptionType = String.Empty;
                            string irmExceptionCode = String.Empty;
                            bool isPDFStateFound = false;
                            bool isPDFConverted = false;
                            bool isPDFFailed = false;
                            // Each assertion is a name/value pair, compared after Trim and
                            // ToUpper, so a name "is_deleted" with value " t " counts the same as
                            // "IS_DELETED" with "T". Most flags here are only ever turned on, so
                            // one "T" among repeated names is enough. Repeated IRM type or code
                            // entries keep the last value.
                            for (int j = 0; j < responseObj.DocumentAssertionState.AssertionState.Length; j++)
                            {
                                string AssertionStateName = responseObj.DocumentAssertionState.AssertionState[j].Name;
                                string AssertionStateValue = responseObj.DocumentAssertionState.AssertionState[j].Value;

                                // Null becomes empty, so the test below skips null and empty names
                                // or values alike.
                                AssertionStateName = String.IsNullOrEmpty(AssertionStateName) ? String.Empty : AssertionStateName;
                                AssertionStateValue = String.IsNullOrEmpty(AssertionStateValue) ? String.Empty : AssertionStateValue;
                                if (!String.IsNullOrEmpty(AssertionStateName) && !String.IsNullOrEmpty(AssertionStateValue))
                                {
                                    if (AssertionStateName.Trim().ToUpper() == "IS_DELETED")
                                    {
                                        if (AssertionStateValue.Trim().ToUpper() == "T")
                                        {
                                            isDeletedAssertionState = true;
                                        }
                                    }
                                    else if (AssertionStateName.Trim().ToUpper() == "VIRUS_FOUND")
                                    {
                                        if (AssertionStateValue.Trim().ToUpper() == "T")
                                        {
                                            isVirusAssertionState = true;
                                        }
                                    }
                                    else if (AssertionStateName.Trim().ToUpper() == "IRM_NOT_COMPLETED")
                                    {
                                        if (AssertionStateValue.Trim().ToUpper() == "T")
                                        {
                                            isIrmNotCompletedAssertionState = true;
                                        }
                                    }
                                    else if (AssertionStateName.Trim().ToUpper() == "IRM_EXCEPTION_TYPE" || AssertionStateName.Trim().ToUpper() == "IRM_EXECPTION_TYPE")
                                    {
                                        // The type flag is set whatever the value is, and the
                                        // value is kept upper-cased for the "SERVICE" comparison
                                        // below.
                                        isIrmExceptionTypeAssertionState = true;
                                        irmExceptionType = AssertionStateValue.Trim().ToUpper();
                                    }
                                    else if (AssertionStateName.Trim().ToUpper() == "IRM_EXCEPTION_CODE")
                                    {
                                        irmExceptionCode = AssertionStateValue.Trim().ToUpper();
                                    }
                                    else if (AssertionStateName.Trim().ToUpper() == "PDF_CONVERTED")
                                    {
                                        isPDFStateFound = true;
                                        if (AssertionStateValue.Trim().ToUpper() == "T")
                                        {
                                            isPDFConverted = true;
                                        }
                                    }
                                    else if (AssertionStateName.Trim().ToUpper() == "PDF_FAILED")
                                    {
                                        isPDFStateFound = true;
                                        if (AssertionStateValue.Trim().ToUpper() == "T")
                                        {
                                            isPDFFailed = true;
                                        }
                                    }
                                    else if (AssertionStateName.Trim().ToUpper() == "PROCEED_TO_ILVIEWER")
                                    {
                                        // isILViewerEnabled is an instance field written both ways
                                        // here. When the reply has no such entry, this method
                                        // leaves it holding whatever it held before, and callers
                                        // read it after this method returns.
                                        if (AssertionStateValue.Trim().ToUpper() == "T")
                                        {
                                            isILViewerEnabled = true;
                                        }
                                        else
                                        {
                                            isILViewerEnabled = false;
                                        }
                                    }
                                    else if (AssertionStateName.Trim().ToUpper() == "CHUNKING_ERROR_CODE")///CR-INTTV-5105_IRMPasswordFunctionality
                                    {
                                        // isPasswordProtected and isFilePasswordProtected are
                                        // instance fields that this method only ever sets to true;
                                        // each pair of values listed turns on one of them, and
                                        // DownloadILVEnabledDocumentPreCheck reads them
                                        // afterwards.
                                        if (AssertionStateValue.Trim().ToUpper() == "26-1-4" || AssertionStateValue.Trim().ToUpper() == "588")
                                        {
                                            isPasswordProtected = true;
                                        }

                                        if (AssertionStateValue.Trim().ToUpper() == "26-1-3" || AssertionStateValue.Trim().ToUpper() == "599")
                                        {
                                            isFilePasswordProtected = true;
                                        }

                                    }
                                }
                            }
                            // The checks run in a fixed order: deleted, virus, IRM, then PDF
                            // conversion. The first match throws, so a file that is both deleted
                            // and infected reports only DW_Error_File_Deleted.
                            if (isDeletedAssertionState)
                            {
                                isSuccess = false;
                                throw new WebServiceCommunicationException { ErrorCode = "DW_Error_File_Deleted" };
                            }
                            if (isVirusAssertionState)
                            {
                                isSuccess = false;
                                throw new WebServiceCommunicationException { ErrorCode = "DW_Error_Virus_Found" };
                            }
                            // All three must hold: IRM not completed, an exception-type entry, and
                            // a non-empty code. For example, IRM_NOT_COMPLETED=T,
                            // IRM_EXCEPTION_TYPE=service and IRM_EXCEPTION_CODE=" 12 " throw
                            // "DW_Error_IRM_12". When all three hold but the type is not SERVICE,
                            // nothing is thrown and the PDF test in the else branch is skipped as
                            // well.
                            if (isIrmNotCompletedAssertionState && isIrmExceptionTypeAssertionState && irmExceptionCode.Trim().Length > 0)
                            {
                                if (irmExceptionType == "SERVICE")
                                {
                                    isSuccess = false;
                                    throw new WebServiceCommunicationException { ErrorCode = "DW_Error_IRM_" + irmExceptionCode.Trim() };
                                }
                            }
                            else
                            if (!isILViewerEnabled && isPDFStateFound && (!isPDFConverted || isPDFFailed))
                            {
                                isSuccess = false;
                                throw new WebServiceCommunicationException { ErrorCode = "DW_Error_PDF_Conversion" };
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //CR-3143
                ILCException.HandleException(ex);
                // Exceptions thrown inside the try are caught here too, so each DW_ or mapped
                // error code is logged once by HandleException before it reaches the caller.
                throw ex;
                //CR-3143
            }
            return isSuccess;
        }

        /// <summary>
        /// CR-Latest-INTRW-9650
        /// Handles native and viewer pop-ups when Forced IL-Viewer is ON by Workspace Admin
        /// </summary>
        /// <param name="documentEntry"></param>
        /// <returns></returns>
        private bool DownloadILVEnabledDocumentPreCheck(IBulkJobDocumentEntry documentEntry)
        {
            // Runs the pre-check for a bulk-job document when the IL-Viewer may be forced. It
            // picks "native" or "viewer", calls the server pre-check, then turns the password and
            // viewer states into one of three outcomes: a flag on the entry, a plain return, or an
            // error code.
            AbstractDocument document = documentEntry.Document as AbstractDocument;
            bool viewAsPDF = false;
            bool isPreCheckSuccessful = false;
            String openIn = String.Empty;

            // A PDF view is requested only when the bulk job two levels up and the workspace both
            // allow IRM documents as PDF, and then only if the document itself is IRM-protected.
            if (documentEntry.Parent.Parent.ViewIRMDocumentsAsPDF && document.Workspace.ConvertIRMDocsToPDF)
            {
                viewAsPDF = document.IsIRMProtectedDocument();
            }
            // OpenInNative must run before the pre-check, because through OpenDocumentMenu it sets
            // isNativeAllowedOnConversionFail, which the tests after the pre-check read.
            if (OpenInNative(documentEntry, document.Workspace))
            {
                openIn = "native";
            }
            else
            {
                openIn = "viewer";
            }

            #region WSB
            // The WSB and MnA branches match except at the end: for the WSB client the
            // forced-viewer case only throws, while in the MnA branch the document is opened in
            // the IL-Viewer first.
            if (ConnectionParameters.GetClientId() == "ILC-WSB")
            {
                isPreCheckSuccessful = DownloadDocumentPreCheck(document.Workspace.getWorkSpaceID(), document.CurrentID, ((document as MnADocument)).VersionNumber, viewAsPDF, openIn);
                // Order matters here. When the original file may be opened after a failed
                // conversion, a password-protected document is flagged on the entry and the
                // pre-check result is returned. Without that access, the same state throws; for
                // example, isPasswordProtected true and isNativeAllowedOnConversionFail false give
                // Password_Protected_File_View.
                if (isPasswordProtected && isNativeAllowedOnConversionFail)
                {
                    documentEntry.IsPasswordProtectedDocument = true;
                    return isPreCheckSuccessful;
                }
                if (isFilePasswordProtected && isNativeAllowedOnConversionFail)
                {
                    documentEntry.IsFilePasswordProtectedDocument = true;
                    return isPreCheckSuccessful;
                }
                if (isPasswordProtected && !isNativeAllowedOnConversionFail)
                {
                    throw new WebServiceCommunicationException { ErrorCode = "Password_Protected_File_View" };
                }
                if (isFilePasswordProtected && !isNativeAllowedOnConversionFail)
                {
                    throw new WebServiceCommunicationException { ErrorCode = "Password_Protected_Microsoft_File_View" };
                }
                // Reached only when no password case applied; a positive PROCEED_TO_ILVIEWER state
                // then stops the download with ILViewer_Download_Faiure.
                if (isILViewerEnabled)
                {
                    throw new WebServiceCommunicationException { ErrorCode = "ILViewer_Download_Faiure" };
                }

               return isPreCheckSuccessful;
            }
            #endregion

            #region MnA
            // The MnA path repeats the WSB sequence above with the same arguments and the same
            // order of password tests.
            isPreCheckSuccessful = DownloadDocumentPreCheck(document.Workspace.getWorkSpaceID(), document.CurrentID, ((document as MnADocument)).VersionNumber, viewAsPDF, openIn);
            if (isPasswordProtected && isNativeAllowedOnConversionFail)
            {
                documentEntry.IsPasswordProtectedDocument = true;
                return isPreCheckSuccessful;
            }
            if (isFilePasswordProtected && isNativeAllowedOnConversionFail)
            {
                documentEntry.IsFilePasswordProtectedDocument = true;
                return isPreCheckSuccessful;
            }
            if (isPasswordProtected && !isNativeAllowedOnConversionFail)
            {
                throw new WebServiceCommunicationException { ErrorCode = "Password_Protected_File_View" };
            }
            if (isFilePasswordProtected && !isNativeAllowedOnConversionFail)
            {
                throw new WebServiceCommunicationException { ErrorCode = "Password_Protected_Microsoft_File_View" };
            }
            if (isILViewerEnabled)
            {
                // The viewer is opened before the throw, so the caller still sees a failed
                // download while the document is shown in the IL-Viewer.
                LaunchDocumentInILViewer(document);
                throw new WebServiceCommunicationException { ErrorCode = "ILViewer_Download_Faiure" };
            }

            #endregion

            return isPreCheckSuccessful;
        }

        /// <summary>
        /// Check if document should be opened in native or viewer or hide the hyperlink
        /// </summary>
        /// <param name="currDoc"></param>
        /// <param name="workspace"></param>
        private bool OpenInNative(IBulkJobDocumentEntry currDoc, AbstractWorkspace workspace)
        {
            //CR-Latest-INTRW-9650 Code refactoring
            
            bool nativeOpen = true;
            // Only BulkJobDocumentEntry instances consult the workspace viewer settings; any other
            // entry type opens natively.
            if ((currDoc as BulkJobDocumentEntry) != null)
            {
                string strOpenInValue = OpenDocumentMenu(currDoc, workspace);
                // Both viewer-first values mean the viewer, while "nativeOnly" and
                // "nativeThenViewer" keep native. For example, "viewerThenNative" returns false
                // here, so DownloadILVEnabledDocumentPreCheck sends openIn "viewer".
                if (strOpenInValue == "viewerThenNative" || strOpenInValue == "viewerOnly")
                {
                    nativeOpen = false;
                }
            }
            return nativeOpen;
        }

        /// <summary>
        /// Returns true when original-file access after a failed conversion is allowed for all
        /// users, or allowed for managers only and the role counts as a manager under
        /// IsManagerRoleType.
        /// </summary>
        private bool IsNativeAllowedOnConversionFail(WorkspaceViewerSettings viewerSetting, string workspaceRole)
        {
            if ((viewerSetting.AllowAllUsersAccessOriginalFileIfConversionFail) || (viewerSetting.AllowOnlyManagersAccessOriginalFileIfConversionFail && IsManagerRoleType(workspaceRole)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns one of "nativeOnly", "viewerOnly", "nativeThenViewer" or "viewerThenNative".
        /// When the IL-Viewer is off for this extension, it returns "nativeOnly" and leaves
        /// isNativeAllowedOnConversionFail unchanged from any earlier call.
        /// </summary>
        private string OpenDocumentMenu(IBulkJobDocumentEntry currDoc, AbstractWorkspace workspace)
        {
            string openInValue = "nativeOnly";

            WorkspaceViewerSettings viewerSetting = GetWorkspaceViewerSettings(currDoc.Document.Extension, workspace);
            // Called before any of the settings' flags below are read.
            viewerSetting.ProcessBitMask();

            if (viewerSetting.ILViewerEnabled)
            {
                // Stored in the instance field that DownloadILVEnabledDocumentPreCheck reads after
                // the pre-check.
                isNativeAllowedOnConversionFail = IsNativeAllowedOnConversionFail(viewerSetting, workspace.WorkspaceUserRole.ToString());
                //CR-INTRW-2227 - Start - ILC-WSB: Force All In IL-Viewer & Force All Protected In IL-Viewer
                if (viewerSetting.ForceAllInILViewer)
                {
                    // For the WSB client, only the AMU role gets managers' access to the original
                    // file; other clients accept any role that IsManagerRoleType counts.
                    if (Common.BusinessObject.ConnectionParameters.GetClientId() == "ILC-WSB")
                    {
                        if (viewerSetting.AllowManagersAccessOriginalFile && workspace.WorkspaceUserRole == WorkspaceUserRoleType.AMU)
                        {
                            openInValue = GetOpenInVlue(viewerSetting, currDoc);
                        }
                        else
                        {
                            openInValue = "viewerOnly";
                        }
                    }
                    else
                    {
                        if (viewerSetting.AllowManagersAccessOriginalFile)
                        {
                            if (IsManagerRoleType(workspace.WorkspaceUserRole.ToString()))
                            {
                                // For example, with ForceAllInILViewer on a non-WSB client and
                                // AllowManagersAccessOriginalFile set, role WSM gets
                                // GetOpenInVlue's order, while a role that is not a manager gets
                                // "viewerOnly".
                                openInValue = GetOpenInVlue(viewerSetting, currDoc);
                            }
                            else
                            {
                                openInValue = "viewerOnly";
                            }
                        }
                        else
                        {
                            openInValue = "viewerOnly";
                        }
                    }
                }
                else if (viewerSetting.ForceProtectedInILViewer)
                {
                    if (Common.BusinessObject.ConnectionParameters.GetClientId() == "ILC-WSB")
                    {
                        // The viewer is forced only for documents whose PDFProtection equals
                        // DRM_NOSAVENOPRINT or DRM_NOSAVE, compared ignoring case; other documents
                        // follow GetOpenInVlue.
                        if (string.Compare(currDoc.Document.PDFProtection, DRM_NOSAVENOPRINT, true) == 0 || string.Compare(currDoc.Document.PDFProtection, DRM_NOSAVE, true) == 0)
                        {
                            if (viewerSetting.AllowManagersAccessOriginalFile && workspace.WorkspaceUserRole == WorkspaceUserRoleType.AMU)
                            {
                                openInValue = GetOpenInVlue(viewerSetting, currDoc);
                            }
                            else
                            {
                                openInValue = "viewerOnly";
                            }
                        }
                        else
                        {
                            openInValue = GetOpenInVlue(viewerSetting, currDoc);
                        }
                    }
                    else
                    {
                        // Same rule as the WSB branch, except that any manager role qualifies
                        // instead of AMU alone.
                        bool openInILViewer = false;
                        if (string.Compare(currDoc.Document.PDFProtection, DRM_NOSAVENOPRINT, true) == 0 || string.Compare(currDoc.Document.PDFProtection, DRM_NOSAVE, true) == 0)
                        {
                            openInILViewer = true;
                        }
                        if (openInILViewer)
                        {
                            if (viewerSetting.AllowManagersAccessOriginalFile)
                            {
                                if (IsManagerRoleType(workspace.WorkspaceUserRole.ToString()))
                                {
                                    openInValue = GetOpenInVlue(viewerSetting, currDoc);
                                }
                                else
                                {
                                    openInValue = "viewerOnly";
                                }
                            }
                            else
                            {
                                openInValue = "viewerOnly";
                            }
                        }
                        else
                        {
                            openInValue = GetOpenInVlue(viewerSetting, currDoc);
                        }
                    }
                }
                else
                {
                    // With the viewer enabled but nothing forced, the order comes from
                    // GetOpenInVlue.
                    openInValue = GetOpenInVlue(viewerSetting, currDoc);
                }
                //CR-INTRW-2227 - End - ILC-WSB: Force All In IL-Viewer & Force All Protected In IL-Viewer
            }

            return openInValue;
        }

        /// <summary>
        /// The role string is compared with the enum member names, so it must match the ToString
        /// form of WorkspaceUserRoleType exactly to count as a manager.
        /// </summary>
        private bool IsManagerRoleType(string roleType)
        {
            if(((roleType == WorkspaceUserRoleType.WSA.ToString() || roleType == WorkspaceUserRoleType.AMU.ToString())
                    || roleType == WorkspaceUserRoleType.CHO.ToString()) || roleType == WorkspaceUserRoleType.WSM.ToString())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private string GetOpenInVlue(WorkspaceViewerSettings viewerSetting, IBulkJobDocumentEntry currDoc)
        {
            // Stays "nativeThenViewer" unless DefaultInILViewer is set, which gives
            // "viewerThenNative". The exception is when ForceProtectedInILViewer is also set and
            // the document has neither DRM protection; native then stays first.
            string strOpenInVlue = "nativeThenViewer";
            if (viewerSetting.DefaultInILViewer)
            {
                if (viewerSetting.ForceProtectedInILViewer && !(string.Compare(currDoc.Document.PDFProtection, DRM_NOSAVENOPRINT, true) == 0 || string.Compare(currDoc.Document.PDFProtection, DRM_NOSAVE, true) == 0))
                {
                    strOpenInVlue = "nativeThenViewer";
                }
                else
                {
                    strOpenInVlue = "viewerThenNative";
                }
            }
            return strOpenInVlue;
        }

        private WorkspaceViewerSettings GetWorkspaceViewerSettings(string extension, AbstractWorkspace workspace)
        {
            // The extension match is exact and case-sensitive, so ".PDF" or any unlisted extension
            // leaves BitMask as a new WorkspaceViewerSettings holds it.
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

        /// <summary>
        /// CR-EQBH_Whitelist_domains_existing_bugs_fixes
        /// </summary>
        /// <param name="documentEntry"></param>
        /// <returns></returns>
        private bool DownloadDocumentPreCheck(IBulkJobDocumentEntry documentEntry)
        {
            // Runs the plain download pre-check. It always sends openIn "native" and fails with
            // ILViewer_Download_Faiure when the server says to proceed to the IL-Viewer; password
            // states are not examined on this path.
            AbstractDocument document = documentEntry.Document as AbstractDocument;
            bool viewAsPDF = false;
            bool isPreCheckSuccessful = false;
            string openIn = "native";

            if (documentEntry.Parent.Parent.ViewIRMDocumentsAsPDF && document.Workspace.ConvertIRMDocsToPDF)
            {
                viewAsPDF = document.IsIRMProtectedDocument();
            }

            isPreCheckSuccessful = DownloadDocumentPreCheck(document.Workspace.getWorkSpaceID(), document.CurrentID, ((document as MnADocument)).VersionNumber, viewAsPDF, openIn);

            // Read after the pre-check, which writes isILViewerEnabled only when the reply
            // contains a PROCEED_TO_ILVIEWER entry.
            if (isILViewerEnabled)
            {
                throw new WebServiceCommunicationException { ErrorCode = "ILViewer_Download_Faiure" };
            }

            return isPreCheckSuccessful;
        }

        /// <summary>
        /// CR-Latest-INTRW-9650
        /// </summary>
        /// <param name="documentObject"></param>
        private void LaunchDocumentInILViewer(AbstractDocument documentObject)
        {
            // Builds the IL-Viewer URL for the document and opens it with Process.Start, which
            // hands the URL to the shell's default handler.
            string targetURL = string.Empty;
            //Assign the Request Parameters  
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            
            // The ids pass through double before long, so "12345" becomes 12345, and a fractional
            // text such as "12.7" would be cut to 12.
            requestPro.WorkspaceId = (long)Convert.ToDouble(documentObject.Workspace.getWorkSpaceID());
            requestPro.DocumentId = (long)Convert.ToDouble(documentObject.CurrentID);
            // The display name is URL-encoded so that spaces and reserved characters are safe in
            // the path.
            string fileNamePart = @"/services/workspaces/documents/file/" + HttpUtility.UrlEncode(documentObject.DisplayName) + ".swf";
            //INTRAWAY-9999 | ARC REVOLM - View and download cannot happen concurrently
            string parameters = GetILViewerDocumentURL(requestPro, documentObject.Extension);
            #region CR-3125- URL encode
            // The whole query string is encoded so that its ? and & stay inside the getDocUrl
            // value of the outer viewer URL instead of splitting it. The path part is prepended
            // afterwards, so it is not encoded a second time.
            parameters = HttpUtility.UrlEncode(parameters);
            #endregion
            parameters = fileNamePart + parameters; 
            string userId = Context.currentContext.User.Name;
            //Get the document URL
            if (documentObject.Extension == ".xlsx" || documentObject.Extension == ".xls")
            {
                // Excel extensions get the Excel viewer page, and every other extension gets the
                // PDF viewer page.
                targetURL = ViewDocumentInILViewerURL(requestPro, userId, "ilExcelViewer.html", parameters);
            }
            else
            {
                targetURL = ViewDocumentInILViewerURL(requestPro, userId, "ilPDFViewer.html", parameters);
            }

            Process.Start(targetURL);
        }

        /// <summary>
        /// Builds the query string the viewer uses to fetch the document. Parameters are appended
        /// in a fixed order, with the CSF token and vap flag included only when they apply.
        /// </summary>
        private string GetILViewerDocumentURL(RequestProperty p_request, string extension)
        {
            string strviv = "&viv=T";
            string strHttp = "?httpStatus=F";
            string strOpenIn = "&openIn=viewer";
            string strForceDownload = "&forceDownload=F";
            string strClient = "&client=MA-FX";
            string strgetworkspaceId = "&workspaceId=";
            string strGetDocumentId = "&documentId=";
            string strvap = "&vap=T";
            string strcsrToken = "&csfToken=";//3132
            //INTRAWAY-10176: Merge changes for INTRAWAY-9971 from release 4.18 to release 4.20
            StringBuilder sbgetdocumentURL = new StringBuilder();
            // For workspace 12345, document 678, a ".doc" file and token "abc", the result is
            // "?httpStatus=F&openIn=viewer&workspaceId=12345&viv=T&csfToken=abc&client=MA-FX&documentId=678&forceDownload=F&vap=T".
            sbgetdocumentURL.Append(strHttp);
            sbgetdocumentURL.Append(strOpenIn);
            sbgetdocumentURL.Append(strgetworkspaceId + p_request.WorkspaceId);
            sbgetdocumentURL.Append(strviv);
            //INTRAWAY-10176
            string csfToken = Context.currentContext.ClientSession.getCsfToken();
            // The token parameter is added only when the client session holds a non-empty token.
            if (!String.IsNullOrEmpty(csfToken))
            {
                sbgetdocumentURL.Append(strcsrToken + csfToken);
            }
            sbgetdocumentURL.Append(strClient);
            //INTRAWAY-9971
            sbgetdocumentURL.Append(strGetDocumentId + p_request.DocumentId);
            sbgetdocumentURL.Append(strForceDownload);
            // vap=T is added only for Word extensions, and the comparison is case-sensitive.
            if(extension==".docx" || extension ==".doc")
            {
                sbgetdocumentURL.Append(strvap);//CR-REVOLM
            }
            return sbgetdocumentURL.ToString();
        }

        /// <summary>
        /// Builds the viewer page URL from the server base, "ui/flex/" plus the viewer page, then
        /// language, locale, faqId, the encoded document URL and an optional learnLinkPLI value.
        /// </summary>
        private string ViewDocumentInILViewerURL(RequestProperty p_request, string userId, string viewer, string getDocumentUrl)
        {
            string strviewer = "ui/flex/";
            string strFaqId = "&faqId=3140";
            string strgetdocumenturl = "&getDocUrl=";
            string strlocale = "&locale=en_US";//INTRAWAY-9346
            string strlanguage = "?language=en";
            string strlearnLinkPLI = "&learnLinkPLI=";
            string libraryurl = string.Empty;
            StringBuilder sbILVURL = new StringBuilder();
            libraryurl = libraryurl + strviewer + viewer;
            sbILVURL.Append(strlanguage);
            sbILVURL.Append(strlocale);//INTRAWAY-9346            
            sbILVURL.Append(strFaqId);
            sbILVURL.Append(strgetdocumenturl + getDocumentUrl.ToString());
            string learnLinkPLI = GetLearnLinkPLI(userId.ToLower());
            if (!string.IsNullOrEmpty(learnLinkPLI))
            {
                sbILVURL.Append(strlearnLinkPLI + learnLinkPLI);
            }
            // ArcServerURL is used as a format string, with {0} for the scheme and {1} for the
            // host; non-empty ConnectionParameters values override the configured scheme and host.
            string targetURL = BusinessConfiguration.GetConfigurationValue("ArcServerURL");
            string urlSheme = BusinessConfiguration.GetConfigurationValue("URLScheme");
            string archostName = BusinessConfiguration.GetConfigurationValue("ArcHostName");
            if (!string.IsNullOrEmpty(ConnectionParameters.UrlScheme) && ConnectionParameters.UrlScheme.Length > 0)
            {
                urlSheme = ConnectionParameters.UrlScheme;
            }
            if (!string.IsNullOrEmpty(ConnectionParameters.ArcHostName) && ConnectionParameters.ArcHostName.Length > 0)
            {
                archostName = ConnectionParameters.ArcHostName;
            }

            return string.Format(targetURL, urlSheme, archostName).Replace("/services", "/") + libraryurl + sbILVURL.ToString();
        }

        /// <summary>
        /// Builds a key=value string holding the lower-cased user id in both the user and email
        /// fields, plus fixed workspace type and role values. It returns the string Base64-encoded
        /// from its UTF-8 bytes.
        /// </summary>
        private string GetLearnLinkPLI(string userId)
        {
            StringBuilder sblearnLinksValue = new StringBuilder();
            sblearnLinksValue.Append("p_userid=" + userId.ToLower());
            sblearnLinksValue.Append("&p_passwd=");
            sblearnLinksValue.Append("&p_email.addr=" + userId.ToLower());
            sblearnLinksValue.Append("&p_workspace_type=ARC");
            sblearnLinksValue.Append("&p_workspace_role=MANAGER_PLUS");
            sblearnLinksValue.Append("&p_li_passwd=LEARN_LINK_PASSWORD_PLACEHOLDER");
            return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(sblearnLinksValue.ToString()));
        }
    }
}
