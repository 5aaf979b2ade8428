/*
 * Implements the ARC communicator's system-setting and workspace-administration calls. Most
 * methods fill a RequestProperty, build a typed request object, send it through
 * m_communicator.Invoke and cast the reply to the expected response type with "as", so a reply of
 * any other type counts as null. Settings read from the server are stored in fields of this class
 * and on Context.currentContext.User, where upload, download and aggregator code can read them
 * later. Results come back either as raw response objects or as ServerReport and group objects,
 * whose codes are taken from the success status, from failureResponse.m_status, or from a fixed
 * generic failure. XML payloads are built with SerializeToXml, and both folder-update entry points
 * hand off to updateFolderInternal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using System.Web.Security;
using System.Security.Cryptography;

using Lanvivio.Platform;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.IO;
using Lanvivio.Platform.Arc.ObjectImpl;

using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.HighSpeed.Common.Exceptions;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.GenericDelegate;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.Response.SerializedRequestObject;
using Lanvivio.Communicator.ARC;
using Lanvivio.Communicator.ARC.Request;
using Lanvivio.Communicator.ARC.Response;

using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.HighSpeed.Producer.Communication;

using Lanvivio.Platform.SyncManager;
using System.Web.UI.WebControls;

using SearchResponse = Lanvivio.Communicator.ARC.Response.SearchResponse;
using System.IO;
using Lanvivio.Common.ILResources;
using Common = Lanvivio.Common;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Fetches the settings of one category and checks each name/value pair against a set of
        /// known constants; inside the loop only the first matching branch runs. A setting missing
        /// from the reply leaves its field or user property at its earlier value. The method
        /// returns true even when the reply is null or has no Settings; in that case only the
        /// aggregator reconciliation after the loop runs.
        /// </summary>
        public bool GetSystemSetting(string settingCategory)  /* e.g. @"Search" */
        {
            /*******************************
             * get system setting
             *******************************/
            RequestProperty requestPro = new RequestProperty();
            // A local RequestProperty is built here, so the shared requestPro field used by the
            // workspace methods below is not touched.
            SystemSettingRequest arcSystemSettingReq = new SystemSettingRequest();
            arcSystemSettingReq.getSystemSettingRequest(requestPro, settingCategory);

            // The chain of null checks skips the whole loop when the reply is missing, has a
            // different type, or carries no Settings array.
            SystemSettingResponse objSystemSettingResponse = m_communicator.Invoke(arcSystemSettingReq) as SystemSettingResponse;
            if (objSystemSettingResponse != null && objSystemSettingResponse.m_SystemSettingResponse != null && objSystemSettingResponse.m_SystemSettingResponse.Settings != null)
            {
                for (int i = 0; i <= objSystemSettingResponse.m_SystemSettingResponse.Settings.Length - 1; i++)
                {
                    // Some names are matched by uppercasing and then testing equality with ==, so
                    // they match only if the constant is uppercase. Others use case-insensitive
                    // string.Compare. Either way, leading and trailing spaces are trimmed first.
                    if (objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Name.ToUpper().Trim() == AGGREGATOR_MAX_LIMIT)
                    {
                        int aggregatorMaxLimit = 0;
                        // If TryParse fails, it leaves 0 in aggregatorMaxLimit. The check after
                        // the loop treats 0 the same as a missing setting, so a value such as
                        // "abc" ends with the configuration value in use.
                        Int32.TryParse(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value.ToUpper().Trim(), out aggregatorMaxLimit);

                        AggregatorBulkLimit = aggregatorMaxLimit;
                    }
                    else if (string.Compare(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Name.Trim(), LARGE_FOLDER_NAMES_ENABLED, true) == 0)
                    {
                        // When the value is empty or there is no current user, the flag keeps its
                        // previous value.
                        if (!string.IsNullOrEmpty(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value) && Context.currentContext.User != null)
                        {
                            string enable = objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value.ToUpper().Trim();
                            // Only "T" turns the flag on, with case and surrounding spaces
                            // ignored, so " t " enables it and "Y" or "1" disables it.
                            Context.currentContext.User.IsLongFolderNamesEnabled = (enable == "T" ? true : false);
                        }
                    }
                    else if (string.Compare(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Name.Trim(), LARGE_FOLDER_NAMES_ENABLED_DCN, true) == 0)
                    {
                        if (!string.IsNullOrEmpty(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value) && Context.currentContext.User != null)
                        {
                            string enable = objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value.ToUpper().Trim();
                            // Same "T"-only rule as the long-folder-names flag, but it sets the
                            // DCN variant on the user.
                            Context.currentContext.User.IsLongFolderNamesDCNEnabled = (enable == "T" ? true : false);
                        }
                    }
                    else if (string.Compare(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Name.Trim(), LARGE_FILE_UPLOAD_CHUNK_SIZE, true) == 0)
                    {
                        if (!string.IsNullOrEmpty(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value) && Context.currentContext.User != null)
                        {
                            long fileUploadChunkSize = 0;
                            // A non-numeric value, zero or a negative number all fall back to
                            // 10485760 bytes (10 × 1024 × 1024). For example, "0" ends as
                            // 10485760. The result is stored in a class field, but the guard above
                            // still requires a current user.
                            long.TryParse(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value.Trim(), out fileUploadChunkSize);
                            if (fileUploadChunkSize <= 0)
                            {
                                fileUploadChunkSize = 10485760L; //10 MB
                            }
                            largeFileUploadChunkSize = fileUploadChunkSize;
                        }
                    }
                    else if (string.Compare(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Name.Trim(), LARGE_FILE_UPLOAD_MIN_FILE_SIZE, true) == 0)
                    {
                        if (!string.IsNullOrEmpty(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value) && Context.currentContext.User != null)
                        {
                            long fileUploadMinFileSize = 0;
                            // Uses the same fallback pattern as the chunk size. An unparsable or
                            // non-positive value becomes 2147483648 bytes (2 × 1024³). For
                            // example, "-5" ends as 2147483648.
                            long.TryParse(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value.Trim(), out fileUploadMinFileSize);
                            if (fileUploadMinFileSize <= 0)
                            {
                                fileUploadMinFileSize = 2147483648L; //2 GB
                            }
                            largeFileUploadMinFileSize = fileUploadMinFileSize;
                        }
                    }
                    else if (string.Compare(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Name.Trim(), DCN_LARGE_FILE_UPLOAD_CHUNK_SIZE, true) == 0)
                    {
                        if (!string.IsNullOrEmpty(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value) && Context.currentContext.User != null)
                        {
                            long smpFileUploadChunkSize = 0;
                            // Works like the general chunk size but writes
                            // dcnLargeFileUploadChunkSize. An unparsable or non-positive value
                            // again falls back to 10485760.
                            long.TryParse(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value.Trim(), out smpFileUploadChunkSize);
                            if (smpFileUploadChunkSize <= 0)
                            {
                                smpFileUploadChunkSize = 10485760L; //10 MB
                            }
                            dcnLargeFileUploadChunkSize = smpFileUploadChunkSize;
                        }
                    }
                    else if (string.Compare(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Name.Trim(), DCN_LARGE_FILE_UPLOAD_MIN_FILE_SIZE, true) == 0)
                    {
                        if (!string.IsNullOrEmpty(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value) && Context.currentContext.User != null)
                        {
                            long smpFileUploadMinFileSize = 0;
                            // Works like the general minimum size but writes
                            // dcnLargeFileUploadMinFileSize, with the same 2147483648 fallback.
                            long.TryParse(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value.Trim(), out smpFileUploadMinFileSize);
                            if (smpFileUploadMinFileSize <= 0)
                            {
                                smpFileUploadMinFileSize = 2147483648L; //2 GB
                            }
                            dcnLargeFileUploadMinFileSize = smpFileUploadMinFileSize;
                        }
                    }
                    else if (string.Compare(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Name.Trim(), LARGE_FILE_UPLOAD_PARALLEL_CHUNK_COUNT, true) == 0)
                    {
                        if (!string.IsNullOrEmpty(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value) && Context.currentContext.User != null)
                        {
                            int fileUploadParallelChunkCount = 0;
                            // The parallel chunk count is kept at least 1, so "-3", "0" or "x" all
                            // store 1, while "4" stores 4.
                            int.TryParse(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value.Trim(), out fileUploadParallelChunkCount);
                            if (fileUploadParallelChunkCount <= 0)
                            {
                                fileUploadParallelChunkCount = 1;
                            }
                            largeFileUploadParallelChunkCount = fileUploadParallelChunkCount;
                        }
                    }
                    else if (string.Compare(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Name.Trim(), DCN_FILE_UPLOAD_PARALLEL_CHUNK_COUNT, true) == 0)
                    {
                        if (!string.IsNullOrEmpty(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value) && Context.currentContext.User != null)
                        {
                            int smpFileUploadParallelChunkCount = 0;
                            // Applies the same at-least-1 rule to the DCN parallel chunk count.
                            int.TryParse(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value.Trim(), out smpFileUploadParallelChunkCount);
                            if (smpFileUploadParallelChunkCount <= 0)
                            {
                                smpFileUploadParallelChunkCount = 1;
                            }
                            dcnLargeFileUploadParallelChunkCount = smpFileUploadParallelChunkCount;
                        }
                    }
                    else if (string.Compare(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Name.Trim(), MAX_LARGE_FILE_UPLOAD_SIZE, true) == 0)
                    {
                        if (!string.IsNullOrEmpty(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value) && Context.currentContext.User != null)
                        {
                            long largefileUploadMaxFileSize = 0;
                            // Unlike the upload sizes, a non-positive or unparsable maximum does
                            // not fall back to a default. It stores 0 on the user, overwriting any
                            // earlier value.
                            long.TryParse(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value.Trim(), out largefileUploadMaxFileSize);
                            if (largefileUploadMaxFileSize > 0)
                            {
                                Context.currentContext.User.MaxSupportedLargeFileSize = largefileUploadMaxFileSize;
                            }
                            else
                            {
                                Context.currentContext.User.MaxSupportedLargeFileSize = 0;
                            }
                        }
                    }
                    else if (string.Compare(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Name.Trim(), DCN_MAX_LARGE_FILE_UPLOAD_SIZE, true) == 0)
                    {
                        if (!string.IsNullOrEmpty(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value) && Context.currentContext.User != null)
                        {
                            long largefileUploadMaxFileSize = 0;
                            // Follows the same rule as the general maximum but writes
                            // DcnMaxSupportedLargeFileSize. For example, "abc" stores 0.
                            long.TryParse(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value.Trim(), out largefileUploadMaxFileSize);
                            if (largefileUploadMaxFileSize > 0)
                            {
                                Context.currentContext.User.DcnMaxSupportedLargeFileSize = largefileUploadMaxFileSize;
                            }
                            else
                            {
                                Context.currentContext.User.DcnMaxSupportedLargeFileSize = 0;
                            }
                        }
                    }
                    else if (objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Name.ToUpper().Trim() == IRM_ENABLED)
                    {
                        // This flag uses the reverse default to the folder-name flags: only "F"
                        // disables it, and any other text, including an empty string, enables it.
                        // This branch has no current-user or empty-value guard.
                        string irmEnable = objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value.ToUpper().Trim();
                        isIRMEnabled = irmEnable == "F" ? false : true;
                    }
                    else if (objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Name.ToUpper().Trim() == INVALID_MIME_TYPES)
                    {
                        string invalidMIMEs = objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value.ToUpper().Trim();
                        // The list is filled only while the user has none, so across repeated
                        // calls the first non-empty value is kept. Entries are split on ';' and
                        // have already been uppercased. For example, "a/b;c/d" becomes
                        // ["A/B","C/D"].
                        if (!string.IsNullOrEmpty(invalidMIMEs) && Context.currentContext.User != null && (Context.currentContext.User.InvalidMimeTypes == null || Context.currentContext.User.InvalidMimeTypes.Length == 0))
                        {
                            Context.currentContext.User.InvalidMimeTypes = invalidMIMEs.Split(';');
                        }
                    }
                    else if (objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Name.ToUpper().Trim() == DOWNLOAD_DOMAIN_CLIENT)
                    {
                        string allowableDomainClients = objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value.ToUpper().Trim();
                        if (!String.IsNullOrEmpty(allowableDomainClients) && Context.currentContext.User != null && (Context.currentContext.User.AllowableDownloadDomainClients == null ||
                            Context.currentContext.User.AllowableDownloadDomainClients.Count == 0))
                        {
                            // Splits on ',' into a list. As with the MIME types, an already
                            // populated list is never replaced.
                            Context.currentContext.User.AllowableDownloadDomainClients = allowableDomainClients.Split(',').ToList<string>();
                        }
                    }
                    else if (objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Name.ToUpper().Trim() == DOWNLOAD_DOMAIN)
                    {
                        string downloadDomain = objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value.ToUpper().Trim();
                        // DownloadDomain is set only when it is still empty, and the stored value
                        // is uppercased.
                        if (!String.IsNullOrEmpty(downloadDomain) && Context.currentContext.User != null && String.IsNullOrEmpty(Context.currentContext.User.DownloadDomain))
                        {
                            Context.currentContext.User.DownloadDomain = downloadDomain;
                        }
                    }
                    else if (objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Name.ToUpper().Trim() == DOWNLOAD_URL)
                    {
                        string downloadUrls = objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value.ToUpper().Trim();
                        if (!String.IsNullOrEmpty(downloadUrls) && Context.currentContext.User != null && (Context.currentContext.User.DownloadURLs == null ||
                            Context.currentContext.User.DownloadURLs.Count == 0))
                        {
                            // Splits the URLs on ','. The whole value was uppercased first, so
                            // every URL is stored in uppercase.
                            Context.currentContext.User.DownloadURLs = downloadUrls.Split(',').ToList<string>();
                        }
                    }
                    else if (objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Name.ToUpper().Trim() == ENABLE_MULTI_THREAD_DOWNLOAD)
                    {
                        if (!string.IsNullOrEmpty(objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value) && Context.currentContext.User != null)
                        {
                            string multithreadEnable = objSystemSettingResponse.m_SystemSettingResponse.Settings[i].Value.ToUpper().Trim();
                            // Only "F" disables multi-threaded download; any other non-empty value
                            // enables it.
                            Context.currentContext.User.EnableMultiThreadDownload = multithreadEnable == "F" ? false : true;
                        }
                    }
                }
            }

            // After the loop, the configuration value serves both as the fallback and as an upper
            // cap. For example, with configuration 200: a setting of 500 becomes 200, a setting of
            // 50 stays 50, and a missing or zero setting becomes 200. Int32.Parse throws if the
            // configuration value is not numeric.
            if (AggregatorBulkLimit <= 0)  /* Value not found in system settings */
            {
                /* Try from config */
                AggregatorBulkLimit = Int32.Parse(BusinessConfiguration.GetConfigurationValue(AGGREGATORBULKCALLLIMIT));
            }
            else if (AggregatorBulkLimit > 0) /* Found in sys settings, compare with config */
            {
                // The configuration value is read again here; if it is lower than the server
                // value, it wins.
                int aggLimitFromConfig = Int32.Parse(BusinessConfiguration.GetConfigurationValue(AGGREGATORBULKCALLLIMIT));
                if (aggLimitFromConfig < AggregatorBulkLimit)
                    AggregatorBulkLimit = aggLimitFromConfig;
            }
            return true;
        }

        /// <summary>
        /// Sends a single workspace setting that turns the freeze flag on or off. Returns a
        /// ServerReport stamped with start and end times and filled from whichever status the reply
        /// carries.
        /// </summary>
        public ServerReport FreezUnFreezIndex(string workspaceId, FREEZEUNFREEZEINDEX wsFreezeSetting)
        {
            logInfo("Communication Freeze & Unfreeze Workspace - Start - Setting Set From Platform ->"
                    + wsFreezeSetting.ToString() + " Time -> ");
            // The id is validated before long.Parse below, which would throw a FormatException on
            // a non-numeric id.
            CommonUtilities.ValidateParameter("FreezUnFreezIndex", workspaceId);

            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            // Only WorkspaceId and, below, Xml are overwritten on the shared requestPro. Other
            // properties set by earlier calls, such as Version from DeleteWorkspaceGroup, stay in
            // place.
            requestPro.WorkspaceId = long.Parse(workspaceId);

            FreezUnFreezWorkspaceRequest FreezRequest = new FreezUnFreezWorkspaceRequest();
            WorkspaceSettingsUpdateRequest settingsRequest = new WorkspaceSettingsUpdateRequest();
            CommonSerializeClass.workspaceSetting[] arrWorkspaceSettings = new CommonSerializeClass.workspaceSetting[1];
            CommonSerializeClass.workspaceSetting eachWSS = new CommonSerializeClass.workspaceSetting();
            eachWSS.TypeName = WORKSPACE_SETTING_FREEZE; /* FREEZE INDEX_OPERATION_NAME="DOC_FOL_FREEZE_INDEX" */
            // Any enum value other than FREEZE sends "F".
            if (wsFreezeSetting == FREEZEUNFREEZEINDEX.FREEZE)
                eachWSS.Value = "T"; /* Freeze */
            else
                eachWSS.Value = "F"; /* Unfreeze */
            arrWorkspaceSettings[0] = eachWSS;

            settingsRequest.m_workspaceSetting = arrWorkspaceSettings;
            // settingsRequest is used only to produce this XML, which travels on requestPro.Xml.
            string xml = SerializeToXml(settingsRequest, typeof(WorkspaceSettingsUpdateRequest));

            requestPro.Xml = xml;
            ServerReport rpt = new ServerReport();

            rpt.StartTime = DateTime.Now;
            // The request is built from requestPro after Xml has been set, so the serialized
            // setting is in place when the request reads it.
            FreezRequest.FreezUnFreezIndexRequest(requestPro);
            FreezUnFreezWorkspaceResponse FreezResponce = m_communicator.Invoke(FreezRequest) as FreezUnFreezWorkspaceResponse;

            if (FreezResponce != null && FreezResponce.m_workspaceSettingsListResponse != null && FreezResponce.m_workspaceSettingsListResponse.Status != null)
            {
                // COMPLETED is reported whenever a status comes back, even if that status
                // describes an error. Callers must check Code and ErrorCode to tell the two apart.
                rpt.CommandStatus = Common.SyncCommandStatus.COMPLETED; /* Report as 'Completed' as response received as expected */
                rpt.Code = FreezResponce.m_workspaceSettingsListResponse.Status.code;
                rpt.SubCode = FreezResponce.m_workspaceSettingsListResponse.Status.m_subcode;
                // When the server sends no subcode, the subcode falls back to the status code, so
                // SubCode is filled whenever Code is non-empty.
                if (string.IsNullOrEmpty(rpt.SubCode))
                {
                    rpt.SubCode = rpt.Code;
                }
                rpt.ErrorCode = FreezResponce.m_workspaceSettingsListResponse.Status.m_errorId;
                rpt.Message = FreezResponce.m_workspaceSettingsListResponse.Status.message;
                rpt.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(FreezResponce.m_workspaceSettingsListResponse.Status.code, FreezResponce.m_workspaceSettingsListResponse.Status.m_subcode, ErrorCodeDestination.InterfaceError);
            }
            else
            {
                // On a failure reply, the converted error code goes on an exception that is passed
                // to ILCException.HandleException. If that call returns, the report is still
                // marked STOPPED_WITH_ERROR with Code and SubCode filled. A null reply gives
                // STOPPED_WITH_ERROR with no codes at all.
                if (FreezResponce != null && FreezResponce.failureResponse != null)
                {
                    WSBCommunicationException toThrow = new WSBCommunicationException(FreezResponce.failureResponse.m_status.message);
                    rpt.Code = FreezResponce.failureResponse.m_status.code;
                    rpt.SubCode = FreezResponce.failureResponse.m_status.subcode;
                    toThrow.ErrorCode = CommonUtilities.ConvertWSBErrorCode(rpt.Code, rpt.SubCode, ErrorCodeDestination.InterfaceError);
                    ILCException.HandleException(toThrow);
                }
                rpt.CommandStatus = Common.SyncCommandStatus.STOPPED_WITH_ERROR;
            }
            rpt.EndTime = System.DateTime.Now;
            logInfo("Communication Freeze & Unfreeze Workspace - End - Time -> ");
            return rpt;
        }
        /// <summary>
        /// Lists the groups of a workspace into rpt.WorkspaceGroups, keyed by group id, and fills
        /// the report codes from the reply status, the failure status or the generic failure block.
        /// </summary>
        public ServerReport GetGroupsInWorkspace(string workspaceId)
        {
            logInfo("Communication Get Workspace Group - Start - Time -> ");
            // useGenericFailure is set when there is no usable status, so the fixed failure values
            // are written in one place after all branches.
            bool useGenericFailure = false;
            CommonUtilities.ValidateParameter("GetGroupsInWorkspace", workspaceId);
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            requestPro.WorkspaceId = long.Parse(workspaceId);
            GetWorkspaceGroupRequest request = new GetWorkspaceGroupRequest();
            request.getWorkspaceGroup(requestPro);
            WorkspaceGroupResponse response = m_communicator.Invoke(request) as WorkspaceGroupResponse;
            int count = 0;
            ServerReport rpt = new ServerReport();

            if (response != null && response.getWorkspaceGroupResponse != null)
            {
                if (response.getWorkspaceGroupResponse.WorkspaceGroup != null)
                {
                    // count stays 0 when the reply has no group array, so the loop below adds
                    // nothing.
                    count = response.getWorkspaceGroupResponse.WorkspaceGroup.Length;
                }

                if (response.getWorkspaceGroupResponse.Status != null)
                {
                    rpt.Code = response.getWorkspaceGroupResponse.Status.code;
                    rpt.SubCode = response.getWorkspaceGroupResponse.Status.subCode;
                }
                else
                {
                    // A success reply without a Status still gets the generic failure codes, yet
                    // its groups are still added by the loop below.
                    useGenericFailure = true;
                }
            }
            else if (response != null && response.failureResponse != null && response.failureResponse.m_status != null)
            {
                rpt.Code = response.failureResponse.m_status.code;
                rpt.Message = response.failureResponse.m_status.message;
                rpt.SubCode = response.failureResponse.m_status.subcode;
                rpt.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode, ErrorCodeDestination.InterfaceError);
            }
            else
            {
                useGenericFailure = true;
            }

            if (useGenericFailure)
            {
                // These fixed values mark a failure with no server detail; the message text comes
                // from the "SyncRpt_ContactAdmin" resource.
                rpt.Code = @"400";
                rpt.Message = Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                rpt.ErrorCode = @"IL_ARC_GEN_0000";
                rpt.SubCode = @"IL_ARC_GEN_0000";
                rpt.ResponseString = @"";
                rpt.WsbErrorCode = @"IL_ARC_GEN_0000";
            }

            // count is greater than 0 only when the group array exists. Each non-null entry is
            // added with its Id as a string key and GroupName as the value; null entries are
            // skipped.
            for (int i = 0; i <= count - 1; i++)
            {
                if (response != null && response.getWorkspaceGroupResponse != null && response.getWorkspaceGroupResponse.WorkspaceGroup[i] != null)
                {
                    rpt.WorkspaceGroups.Add(response.getWorkspaceGroupResponse.WorkspaceGroup[i].Id.ToString(), response.getWorkspaceGroupResponse.WorkspaceGroup[i].GroupName);
                }
            }
            logInfo("Communication Get Workspace Group - End - Time -> ");
            return rpt;
        }

        //
        // Summarv:
        //     Create Workspace UserGroup.
        //     Workspace Information is now part of AbstractUserGroup.
        //
        // Parameters:
        //   absCreateGroup:
        //     Abstract UserGroup.
        //
        // Exceptions:
        //   Lanvivio.Platform.ILCArgumentNullException
        //   ILCBaseApplicationException:
        public IWorkspaceUserGroup CreateWorkspaceGroup(AbstractUserGroup absCreateGroup)
        {
            // Validation runs before the workspace id is read from absCreateGroup.Workspace.
            CommonUtilities.ValidateParameter("Create Group Method - Abstract", absCreateGroup);
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            // The target workspace comes from the group object itself, not from a separate
            // parameter.
            requestPro.WorkspaceId = long.Parse(absCreateGroup.Workspace.getWorkSpaceID());
            CreateGroupRequest request = new CreateGroupRequest();
            GroupCreateRequest GroupCreateReq = new GroupCreateRequest();
            // The array has one slot, so the loop runs once and sends a single group built from
            // absCreateGroup. The reply is read only at index 0.
            CommonSerializeClass.workspaceGroup[] retWorkspaceGroups = new CommonSerializeClass.workspaceGroup[1];
            for (int i = 0; i < retWorkspaceGroups.Length; i++)
            {
                CommonSerializeClass.workspaceGroup WSGroup = new CommonSerializeClass.workspaceGroup();
                WSGroup.FtsEnabled = absCreateGroup.FtsEnabled;
                WSGroup.GroupName = absCreateGroup.Name;
                WSGroup.GroupType = absCreateGroup.GroupType;
                retWorkspaceGroups[i] = WSGroup;
            }

            GroupCreateReq.WorkspaceGroupsCreate = retWorkspaceGroups;
            // The group list is serialized into requestPro.Xml before createGroupRequest builds
            // the request from requestPro.
            string xml = SerializeToXml(GroupCreateReq, typeof(GroupCreateRequest));
            requestPro.Xml = xml;
            request.createGroupRequest(requestPro);
            CreateGroupResponse response = m_communicator.Invoke(request) as CreateGroupResponse;
            ArcWorkspaceUserGroup wsg = new ArcWorkspaceUserGroup(absCreateGroup.Workspace);
            string statusCode = string.Empty;
            string subCode = string.Empty;
            // Success requires a first group entry in the reply; its WorkspaceGroupId and Version
            // become the new group's CurrentID and Version.
            if (response != null && response.m_GroupCreateResponse != null && response.m_GroupCreateResponse.WorkspaceGroups[0] != null)
            {
                wsg.CreateStatus = Common.Response.SUCCESS;
                wsg.CurrentID = response.m_GroupCreateResponse.WorkspaceGroups[0].WorkspaceGroupId;
                wsg.Version = response.m_GroupCreateResponse.WorkspaceGroups[0].Version;
            }
            else if (response != null && response.failureResponse != null)
            {
                // On failure, the raw code and subcode are converted into the interface error code
                // stored on StatusCode.
                wsg.CreateStatus = Common.Response.FAIL;
                statusCode = response.failureResponse.m_status.code;
                subCode = response.failureResponse.m_status.subcode;
                wsg.StatusCode = CommonUtilities.ConvertWSBErrorCode(statusCode, subCode, ErrorCodeDestination.InterfaceError);
                wsg.StatusMessage = response.failureResponse.m_status.message;
            }
            // When the reply is null, or has neither a group nor failureResponse, wsg is returned
            // with CreateStatus as the ArcWorkspaceUserGroup constructor left it.
            return wsg;
        }

        //
        // Summarv:
        //     Removeing Workspace user group from any Workspace.
        //
        // Parameters:
        //   absDeleteGroup:
        //     Abstract Workspace User Group.
        //
        // Exceptions:
        //   Lanvivio.Platform.ILCArgumentNullException
        //   ILCBaseApplicationException:
        public bool DeleteWorkspaceGroup(AbstractUserGroup absDeleteGroup)
        {
            /* Initialize return value */
            bool success = false;
            // Validation runs before the workspace id, version and CurrentID are read from
            // absDeleteGroup.
            CommonUtilities.ValidateParameter("Delete Group Method - Abstract", absDeleteGroup);
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            requestPro.WorkspaceId = long.Parse(absDeleteGroup.Workspace.getWorkSpaceID());
            DeleteGroupRequest request = new DeleteGroupRequest();
            // The group's Version is sent with the delete and stays on the shared requestPro for
            // later calls.
            requestPro.Version = absDeleteGroup.Version;
            // CurrentID is cast to long, so it must hold a value convertible to long.
            request.deleteGroupRequest(requestPro, (long)absDeleteGroup.CurrentID);
            ARCResponse deleteResponce = m_communicator.Invoke(request);
            // Success means only that a reply arrived with no failureResponse; nothing else in the
            // reply is examined.
            if (deleteResponce != null && deleteResponce.failureResponse == null)
            {
                success = true;
            }
            return success;
        }

        public IndexSettingResponse getIndexSetting(RequestProperty p_request)
        {
            // Thin wrapper that uses the caller's RequestProperty as given and returns null when
            // the reply has another type.
            IndexSettingRequest request = new IndexSettingRequest();
            request.getIndexSettingRequest(p_request);
            IndexSettingResponse response = m_communicator.Invoke(request) as IndexSettingResponse;

            return response;
        }

        public GetPDFContentResponse getPDFContent(int p_workspaceID, long p_documentID)
        {
            GetPDFContentRequest request = new GetPDFContentRequest();
            // Passes the workspace and document ids straight to the request; the shared requestPro
            // is not used.
            request.getPDFContentRequest(p_workspaceID, p_documentID);
            GetPDFContentResponse response = m_communicator.Invoke(request) as GetPDFContentResponse;
            return response;
        }

        public GetFolderEntityResponce getFolderEntity(long p_workspaceID, long p_folderID)
        {
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            GetFolderEntityRequest req = new GetFolderEntityRequest();
            // The ids, three "F" flags and the client id from ConnectionParameters are passed
            // directly to the request rather than through requestPro.
            req.getFolderEntityData(p_workspaceID, p_folderID, "F", "F", "F", ConnectionParameters.GetClientId());
            return m_communicator.Invoke(req) as GetFolderEntityResponce;
        }

        public ServerReport GetFolderChildrens(AbstractWorkspace p_workspace, long p_folderID)
        {
            ServerReport reporese = new ServerReport();
            // The cast throws InvalidCastException if the workspace is not an ArcWorkspace.
            ArcWorkspace wobj = (ArcWorkspace)p_workspace;
            GetFolderEntityResponce resobj = getFolderEntity(long.Parse(wobj.getWorkSpaceID()), p_folderID);
            if (resobj != null && resobj.m_getFolderEntityResponse != null && resobj.m_getFolderEntityResponse.m_status != null)
            {
                reporese.Code = resobj.m_getFolderEntityResponse.m_status.code;
                reporese.Message = resobj.m_getFolderEntityResponse.m_status.message;
                reporese.ErrorCode = resobj.m_getFolderEntityResponse.m_status.errorId;
                reporese.SubCode = resobj.m_getFolderEntityResponse.m_status.subCode;
                reporese.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(resobj.m_getFolderEntityResponse.m_status.code, resobj.m_getFolderEntityResponse.m_status.subCode, ErrorCodeDestination.InterfaceError);
                // Folder and document objects are created bound to wobj from the reply's content
                // lists.
                AbstractFolder[] folders = CommunicationHelper.CreateFolders(resobj.m_getFolderEntityResponse.contentList.folderList, wobj);
                AbstractDocument[] documents = CommunicationHelper.CreateDocuments(resobj.m_getFolderEntityResponse.contentList.documentList, wobj);
                // Folders and documents replace what the workspace holds only when the reply has
                // at least one; an empty listing leaves the earlier contents in place.
                if (folders != null && folders.Length != 0)
                {
                    wobj.setFolders(folders);
                }
                if (documents != null && documents.Length != 0)
                {
                    wobj.setDocuments(documents);
                }
            }
            else if (resobj != null && resobj.failureResponse != null && resobj.failureResponse.m_status != null)
            {
                // The failure branch copies the failure status into the report but leaves the
                // workspace's folders and documents unchanged.
                reporese.Code = resobj.failureResponse.m_status.code;
                reporese.Message = resobj.failureResponse.m_status.message;
                reporese.ErrorCode = resobj.failureResponse.m_status.errorId;
                reporese.SubCode = resobj.failureResponse.m_status.subcode;
                reporese.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(resobj.failureResponse.m_status.code, resobj.failureResponse.m_status.subcode, ErrorCodeDestination.InterfaceError);
            }
            else
            {
                // The same generic failure values as in GetGroupsInWorkspace are used when the
                // reply has neither status.
                reporese.Code = @"400";
                reporese.Message = Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                reporese.ErrorCode = @"IL_ARC_GEN_0000";
                reporese.SubCode = @"IL_ARC_GEN_0000";
                reporese.ResponseString = @"";
                reporese.WsbErrorCode = @"IL_ARC_GEN_0000";
            }
            return reporese;
        }

        public GetWorkspaceUserDataResponce getUserData(RequestProperty p_request, string emailId)
        {
            GetUserDataRequest req = new GetUserDataRequest();
            // Thin wrapper: the e-mail id and the caller's RequestProperty go into the request,
            // and a reply of another type comes back as null.
            req.getUserData(p_request, emailId);
            return m_communicator.Invoke(req) as GetWorkspaceUserDataResponce;
        }

        private DateTime ConvertJavaMiliSecondToDateTime(string iLMS)
        {
            // Treats the string as milliseconds since 1970-01-01 UTC. It multiplies by 10000
            // because a TimeSpan tick is 100 ns, then converts to local time. For example, "1000"
            // gives 10,000,000 ticks, one second after the epoch. long.Parse throws on non-numeric
            // input.
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Add(new TimeSpan(long.Parse(iLMS) * 10000)).ToLocalTime();
        }

        /// <summary>
        /// Serializes an object of the given type to an XML string. Any failure is rethrown as
        /// WSBCommunicationException.
        /// </summary>
        private static string SerializeToXml(object serializeObject, Type type)
        {
            string serializedXMLString = string.Empty;
            try
            {
                XmlSerializerNamespaces namesp = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding
                // its default xsi and xsd namespace declarations to the root element.
                namesp.Add(string.Empty, string.Empty);
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                XmlSerializer xmlSerializer = new XmlSerializer(type);
                // UTF-8 without a byte-order mark keeps a leading U+FEFF character out of the
                // decoded string.
                System.Text.Encoding utf8NoBom = new System.Text.UTF8Encoding(false);
                XmlTextWriter xmlTw = new XmlTextWriter(ms, utf8NoBom);
                xmlSerializer.Serialize(xmlTw, serializeObject, namesp);
                // The bytes are read back from the MemoryStream behind the writer and decoded as
                // UTF-8.
                serializedXMLString = UTF8ByteArrayToString(((MemoryStream)xmlTw.BaseStream).ToArray());
            }
            catch (Exception e)
            {
                // The original exception is kept as the inner exception, and the method name is
                // put in the message.
                throw new WSBCommunicationException("Method Name - SerializeToXml", e);
            }
            // Leading and trailing whitespace is trimmed before the string is placed on
            // requestPro.Xml.
            return serializedXMLString.Trim();
        }

        //
        // Summarv:
        //     Converts a UTF-8 byte array to a string.
        //
        // Parameters:
        //   characters:
        private static string UTF8ByteArrayToString(byte[] characters)
        {
            // The bytes written by SerializeToXml carry no byte-order mark, so decoding adds no
            // marker character at the start.
            UTF8Encoding encoding = new UTF8Encoding();
            return encoding.GetString(characters);
        }

        private byte[] StringToUTF8ByteArray(string pXmlString)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            // This is the reverse of UTF8ByteArrayToString, so a string converted to bytes and
            // back returns unchanged.
            return encoding.GetBytes(pXmlString);
        }

        //
        // Summarv:
        //     This method assigns each sync folder command to a corresponding sync
        //     folder command response iteam.
        //
        // Parameters:
        //   folders:
        public List<ServerReport> updateUnIndexFolder(List<SyncUpdateFolderCommand> syncFolderCmds, bool forceImmediateAlert)
        {
            // Both entry points share updateFolderInternal and differ only in the operation-name
            // string passed in, so a change to update behavior applies to both.
            return updateFolderInternal(syncFolderCmds, "updateUnIndexFolder", forceImmediateAlert);
        }

        //
        // Summarv:
        //     This method assigns each sync folder command to a corresponding sync
        //     folder command response iteam.
        //
        // Parameters:
        //   folders:
        public List<ServerReport> updateFolder(List<SyncUpdateFolderCommand> syncFolderCmds, bool forceImmediateAlert)
        {
            // Same path as updateUnIndexFolder, but passes "updateFolder" as the operation name.
            return updateFolderInternal(syncFolderCmds, "updateFolder", forceImmediateAlert);
        }
    }
}
