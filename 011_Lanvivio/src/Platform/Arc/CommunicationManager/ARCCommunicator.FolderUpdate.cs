/*
 * Sends folder-update commands to the server and turns the replies into one ServerReport per
 * response, while writing each command's status, progress, error fields and new folder values back
 * onto the command objects. A configuration flag picks between two routes: sending the whole batch
 * through workspaceAggregator and splitting its combined reply, or calling updateFolder once per
 * command. Both routes fill a shared list of ARCResponse objects, and a final loop maps that list
 * to reports. The public overload first stores a RequestProperty in the shared requestPro field,
 * which updateFolderInternal creates with defaults when nothing has set it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using Lanvivio.Platform.SyncManager;
using System.Threading;

using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Request;



using Lanvivio.Common.Utilities;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Exceptions;


using HighSpeedFileTransfer;
using ILResources = Lanvivio.Common.ILResources.ILResources;
using Lanvivio.Platform.ObjectImpl;
using System.Net;


namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator
        : ICommunicator
        , HighSpeedFileTransfer.FileTransferClient_Callback
    {

        #region methods

        #region SyncCommands

        /// <summary>
        /// Returns one report per collected response; updateType and forceImmediateAlert are used
        /// only on the non-aggregator route. Session-expiry and communication exceptions abort the
        /// whole batch, while other per-command failures are recorded on that command and
        /// processing continues.
        /// </summary>
        private List<ServerReport> updateFolderInternal(List<SyncUpdateFolderCommand> syncFolderCmds, string updateType, bool forceImmediateAlert)
        {
            logInfo("Communication Update Folder - Start - Time -> ");
            List<ServerReport> serverReports = new List<ServerReport>();

            try
            {
                CommonUtilities.ValidateParameter("Update folder Method", syncFolderCmds);
                // requestPro is shared instance state; a default instance is created only when no
                // caller has set one beforehand.
                if (requestPro == null)
                {
                    requestPro = new RequestProperty();
                }

                UpdateFolderResponse wsbResponse = null;
                ARCResponse arcResponse = null;
                List<ARCResponse> arcUpdatefolderResponse = new List<ARCResponse>();

                // These working values are declared once for the batch, so on the aggregator route
                // a message or code set for one command is still present when the next command is
                // handled.
                string wsbErrorCode = string.Empty;
                string subCode = string.Empty;
                string webCode = string.Empty;
                string errorMessage = string.Empty;

                // The aggregator route is taken only when the configuration value is exactly "T";
                // any other value, including a missing one, uses the per-command route.
                if (BusinessConfiguration.GetConfigurationValue(AGGREGATORENABLED) == "T")
                {
                    // The aggregator takes base SyncCommand objects, so the typed commands are
                    // copied into a list of that type.
                    List<SyncCommand> cmdsList = new List<SyncCommand>();

                    foreach (SyncUpdateFolderCommand cmd in syncFolderCmds)
                    {
                        cmdsList.Add(cmd);
                    }

                    //Calling Aggregator
                    List<ServerReport> srList = workspaceAggregator(cmdsList);

                    // Only the first report's AggResponse is parsed. Its responses are then paired
                    // with syncFolderCmds by position, so response i updates command i.
                    arcUpdatefolderResponse = ExtractResponse(srList[0].AggResponse);
                    for (int i = 0; i <= arcUpdatefolderResponse.Count - 1; i++)
                    {
                        arcResponse = arcUpdatefolderResponse[i];
                        wsbResponse = arcUpdatefolderResponse[i] as UpdateFolderResponse;

                        // A reply that is not an UpdateFolderResponse, or carries no update
                        // payload, counts as a failure for that command.
                        if (wsbResponse == null ||
                            wsbResponse.m_updateFolderResponse == null)
                        {
                            if (arcResponse != null && arcResponse.failureResponse != null && arcResponse.failureResponse.m_status != null)
                            {
                                errorMessage = arcResponse.failureResponse.m_status.message;
                                webCode = arcResponse.failureResponse.m_status.code;
                                subCode = arcResponse.failureResponse.m_status.subcode;
                            }
                            else
                            {
                                // The generic contact-admin text is used only while no earlier
                                // message is held.
                                if (errorMessage == string.Empty)
                                {
                                    errorMessage = ILResources.GetString("SyncRpt_ContactAdmin");
                                }
                                // When the server gave no failure status, fixed fallback codes are
                                // used so ConvertWSBErrorCode still has a code and subcode to map.
                                webCode = "400";
                                subCode = "GEN_0000";
                            }

                            syncFolderCmds[i].setStatus(SyncCommandStatus.Error);
                            syncFolderCmds[i].Progress = 100;
                            syncFolderCmds[i].ErrorReason = errorMessage;
                            syncFolderCmds[i].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(webCode, subCode, ErrorCodeDestination.FailedCommands);
                            logInfo("Server Send Error Response -- Code --> " + webCode + " Sub Code--> " + subCode + " Error Message--> " + errorMessage);
                        }
                        else
                        {
                            // subCode and webCode are both taken from Status.code; the subcode
                            // field of Status is not read on this path.
                            if (wsbResponse.m_updateFolderResponse != null && wsbResponse.m_updateFolderResponse.Status != null)
                            {
                                subCode = wsbResponse.m_updateFolderResponse.Status.code;
                                webCode = wsbResponse.m_updateFolderResponse.Status.code;
                                errorMessage = wsbResponse.m_updateFolderResponse.Status.message;

                                // The numeric status code decides success. For example, a code of
                                // "200" parses to 200; if HttpStatusCodeParser maps that to Ok,
                                // the command is marked Complete. A non-numeric code makes
                                // int.Parse throw, which the outer catch turns into a
                                // WSBCommunicationException for the whole batch.
                                if (HttpStatusCodeParser.ResponseStatus(int.Parse(subCode)) == ILHttpStatusCode.Ok)
                                {
                                    syncFolderCmds[i].setStatus(SyncCommandStatus.Complete);
                                    syncFolderCmds[i].Progress = 100;
                                    // Only the first FolderPartial entry supplies the new index,
                                    // name and order number.
                                    if (wsbResponse.m_updateFolderResponse.FolderPartial != null && wsbResponse.m_updateFolderResponse.FolderPartial[0] != null)
                                    {
                                        syncFolderCmds[i].NewItemIndex = wsbResponse.m_updateFolderResponse.FolderPartial[0].indexNumber;
                                        syncFolderCmds[i].NewItemName = wsbResponse.m_updateFolderResponse.FolderPartial[0].name;
                                        syncFolderCmds[i].NewItemLocation = wsbResponse.m_updateFolderResponse.FolderPartial[0].orderNumber.ToString();
                                    }
                                }
                                else
                                {
                                    syncFolderCmds[i].setStatus(SyncCommandStatus.Error);
                                    syncFolderCmds[i].Progress = 100;
                                }
                            }
                            // Message and mapped error code are written for successful commands
                            // too, so ErrorReason holds the server's status message even when the
                            // update succeeded.
                            syncFolderCmds[i].ErrorReason = errorMessage;
                            syncFolderCmds[i].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(webCode, subCode, ErrorCodeDestination.FailedCommands);
                            // The previous index and name are read from the local folder object,
                            // which the code here does not change, so they sit next to the new
                            // values for comparison.
                            syncFolderCmds[i].OldItemIndex = syncFolderCmds[i].Folder.Indexer.Index;
                            syncFolderCmds[i].OldItemName = syncFolderCmds[i].Folder.Name;
                            logInfo("Server Send Error Response -- Code --> " + webCode + " Sub Code--> " + subCode + " Error Message--> " + errorMessage);
                        }
                        syncFolderCmds[i].EndDateTime = System.DateTime.Now;
                    }
                }
                else
                {
                    //Calling without Aggregator
                    foreach (SyncUpdateFolderCommand fsCmd in syncFolderCmds)
                    {
                        // On this route each command is stamped and marked InProgress before its
                        // own server call.
                        fsCmd.StartDateTime = DateTime.Now;
                        fsCmd.setStatus(SyncCommandStatus.InProgress);

                        AbstractFolder corrFolder = fsCmd.Folder;
                        // Both values are cleared for each command so a previous command's
                        // response cannot be mistaken for this one's.
                        arcResponse = null;
                        wsbErrorCode = string.Empty;

                        try
                        {
                            arcResponse = updateFolder(corrFolder, updateType, forceImmediateAlert);

                            wsbResponse = arcResponse as UpdateFolderResponse;
                        }
                        catch (ILCBaseApplicationException ilcExp)
                        {
                            ILCException.HandleException(ilcExp, LogMessageType.Error);

                            // These two exception types end the batch at once; the outer catch
                            // throws them again to the caller.
                            if (ilcExp is SessionExpiredException || ilcExp is WebServiceCommunicationException)
                            {
                                throw ilcExp;
                            }
                            else
                            {
                                // wsbErrorCode is reset for each command, so only this
                                // command's own application error code is used below.
                                wsbErrorCode = ilcExp.ErrorCode;
                                errorMessage = ilcExp.Message;
                                wsbResponse = null;
                            }

                        }
                        catch (ThreadAbortException threadEx)
                        {
                            // The runtime raises ThreadAbortException again when this catch block
                            // ends unless the abort is reset, so the loop does not simply
                            // continue.
                            ILCException.HandleException(threadEx);
                        }
                        catch (System.Exception exp)
                        {
                            ILCException.HandleException(exp, LogMessageType.Error);
                            // Keeping the exception text means the generic contact-admin message
                            // below is not used for this command.
                            errorMessage = exp.Message;
                            wsbResponse = null;
                        }

                        //UI Update - start
                        if (wsbResponse == null ||
                            wsbResponse.m_updateFolderResponse == null)
                        {
                            // arcResponse is null when this call threw, so only this command's
                            // own failure status can be reported here.
                            if (arcResponse != null && arcResponse.failureResponse != null && arcResponse.failureResponse.m_status != null)
                            {
                                errorMessage = arcResponse.failureResponse.m_status.message;
                                webCode = arcResponse.failureResponse.m_status.code;
                                subCode = arcResponse.failureResponse.m_status.subcode;
                            }
                            else
                            {
                                if (errorMessage == string.Empty)
                                {
                                    errorMessage = ILResources.GetString("SyncRpt_ContactAdmin");
                                }
                                webCode = "400";
                                subCode = "GEN_0000";
                            }

                            fsCmd.setStatus(SyncCommandStatus.Error);
                            fsCmd.Progress = 100;
                            fsCmd.ErrorReason = errorMessage;
                            // An application error code from a caught exception is kept as-is;
                            // otherwise the code is derived from the web code and subcode.
                            if (string.IsNullOrEmpty(wsbErrorCode))
                            {
                                fsCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(webCode, subCode, ErrorCodeDestination.FailedCommands);
                            }
                            else
                            {
                                fsCmd.WSBErrorCode = wsbErrorCode;
                            }
                            logInfo("Server Send Error Response -- Code --> " + webCode + " Sub Code--> " + subCode + " Error Message--> " + errorMessage);
                            // A failed command still adds an entry, possibly null, so the report
                            // list below has one report per command.
                            arcUpdatefolderResponse.Add(arcResponse);

                        }
                        else
                        {

                            // From here on this mirrors the aggregator branch above, but acts on
                            // the loop's own command rather than on an index.
                            if (wsbResponse.m_updateFolderResponse != null && wsbResponse.m_updateFolderResponse.Status != null)
                            {
                                subCode = wsbResponse.m_updateFolderResponse.Status.code;
                                webCode = wsbResponse.m_updateFolderResponse.Status.code;
                                errorMessage = wsbResponse.m_updateFolderResponse.Status.message;

                                // As on the aggregator route, Status.code is parsed as an integer.
                                // This parse sits outside the per-command try, so a non-numeric
                                // code ends the whole batch.
                                if (HttpStatusCodeParser.ResponseStatus(int.Parse(subCode)) == ILHttpStatusCode.Ok)
                                {
                                    fsCmd.setStatus(SyncCommandStatus.Complete);
                                    fsCmd.Progress = 100;
                                    if (wsbResponse.m_updateFolderResponse.FolderPartial != null && wsbResponse.m_updateFolderResponse.FolderPartial[0] != null)
                                    {
                                        fsCmd.NewItemIndex = wsbResponse.m_updateFolderResponse.FolderPartial[0].indexNumber;
                                        fsCmd.NewItemName = wsbResponse.m_updateFolderResponse.FolderPartial[0].name;
                                        fsCmd.NewItemLocation = wsbResponse.m_updateFolderResponse.FolderPartial[0].orderNumber.ToString();
                                    }
                                }
                                else
                                {
                                    fsCmd.setStatus(SyncCommandStatus.Error);
                                    fsCmd.Progress = 100;
                                }
                            }
                            fsCmd.ErrorReason = errorMessage;
                            fsCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(webCode, subCode, ErrorCodeDestination.FailedCommands);
                            fsCmd.OldItemIndex = fsCmd.Folder.Indexer.Index;
                            fsCmd.OldItemName = fsCmd.Folder.Name;
                            logInfo("Server Send Error Response -- Code --> " + webCode + " Sub Code--> " + subCode + " Error Message--> " + errorMessage);
                            // The successful typed response is stored so the report loop can read
                            // its folder data.
                            arcUpdatefolderResponse.Add(wsbResponse);

                        }
                        fsCmd.EndDateTime = System.DateTime.Now;
                        //UI Update - end

                    }
                }

                // The flag is cleared for each response and set when none of the known shapes
                // matches, which selects the fallback report.
                bool addRepFailed = false;
                foreach (ARCResponse response in arcUpdatefolderResponse)
                {
                    addRepFailed = false;
                    ServerReport sr = new ServerReport();
                    // A null entry, such as one left by a thrown call, goes straight to the
                    // fallback report.
                    if (response != null)
                    {
                        UpdateFolderResponse res = response as UpdateFolderResponse;
                        // A response with a status but a null FolderPartial falls through to the
                        // status branch. The Status used below is assumed to be non-null when a
                        // folder entry exists.
                        if (res != null && res.m_updateFolderResponse != null && res.m_updateFolderResponse.FolderPartial != null && res.m_updateFolderResponse.FolderPartial[0] != null)
                        {
                            // A response with folder data produces a report carrying the server's
                            // id, index, name, order, version and raw response XML.
                            sr.Id = res.m_updateFolderResponse.FolderPartial[0].id.ToString();
                            sr.IndexNumber = res.m_updateFolderResponse.FolderPartial[0].indexNumber;
                            sr.Name = res.m_updateFolderResponse.FolderPartial[0].name;
                            sr.OrderNumber = res.m_updateFolderResponse.FolderPartial[0].orderNumber.ToString();
                            sr.Version = res.m_updateFolderResponse.FolderPartial[0].version;
                            sr.ResponseString = res.ResponseXML;
                            sr.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(res.m_updateFolderResponse.Status.code, res.m_updateFolderResponse.Status.m_subcode, ErrorCodeDestination.FailedCommands);
                        }
                        else if (res != null && res.m_updateFolderResponse != null && res.m_updateFolderResponse.Status != null)
                        {
                            // A response with a status but no folder data is reported by its
                            // status code, message, error id and subcode.
                            sr.Code = res.m_updateFolderResponse.Status.code;
                            sr.Message = res.m_updateFolderResponse.Status.message;
                            sr.ErrorCode = res.m_updateFolderResponse.Status.m_errorId;
                            sr.SubCode = res.m_updateFolderResponse.Status.m_subcode;
                            sr.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(res.m_updateFolderResponse.Status.code, res.m_updateFolderResponse.Status.m_subcode, ErrorCodeDestination.FailedCommands);
                        } //This was added to handle ARC error when the server url returns any other format response 
                        else if (response != null && response.failureResponse != null && response.failureResponse.m_status != null)
                        {
                            sr.Code = response.failureResponse.m_status.code;
                            sr.Message = response.failureResponse.m_status.message;
                            sr.ErrorCode = response.failureResponse.m_status.errorId;
                            sr.SubCode = response.failureResponse.m_status.subcode;
                            sr.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode, ErrorCodeDestination.FailedCommands);
                            // Failure replies are also passed to HandleARCError after their report
                            // fields are filled.
                            HandleARCError(response);

                        }
                        else
                        {
                            addRepFailed = true;
                        }
                    }
                    else
                    {
                        addRepFailed = true;
                    }
                    if (addRepFailed)
                    {
                        // Fixed generic values are used so every report has a code, message and
                        // WSB error code even when the response held nothing usable.
                        sr.Code = "400";
                        sr.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                        sr.ErrorCode = "IL_ARC_GEN_0000";
                        sr.SubCode = "IL_ARC_GEN_0000";
                        sr.ResponseString = "";
                        sr.WsbErrorCode = "IL_ARC_GEN_0000";
                    }
                    serverReports.Add(sr);

                }
                logInfo("Communication Update Folder - End - Time -> ");
            }
            catch (ILCBaseApplicationException ilcEx)
            {
                // Application exceptions, including those thrown again from the per-command catch,
                // go to the caller unchanged.
                throw ilcEx;
            }
            catch (ThreadAbortException threadEx)
            {
                ILCException.HandleException(threadEx);
            }
            catch (System.Exception exp)
            {
                ILCException.HandleException(exp, LogMessageType.Error);
                // Any other failure, such as a parse error, is logged and wrapped in
                // WSBCommunicationException, so callers see only application exception types.
                throw new WSBCommunicationException(exp.Message, exp);

            }
            return serverReports;
        }

        /// <summary>
        /// Stores the given RequestProperty in the shared field before delegating, so the delegated
        /// update uses it instead of a default. A null argument leads updateFolderInternal to
        /// create a default instance.
        /// </summary>
        public List<ServerReport> updateFolder(List<SyncUpdateFolderCommand> syncFolderCmds, RequestProperty requestP, bool forceImmediateAlert)
        {
            this.requestPro = requestP;
            return updateFolder(syncFolderCmds, forceImmediateAlert);
        }

        #endregion SyncCommands
        #endregion methods
    }
}
