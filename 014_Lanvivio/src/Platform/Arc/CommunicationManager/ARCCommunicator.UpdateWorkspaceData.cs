/*
 * Sends workspace-related sync work to the server through m_communicator: copying case processes
 * and roles into a target workspace, copying naming rules, reading naming rules, and updating
 * workspace properties. The batch methods walk their command list in order. For each command they
 * stamp the start time, mark it RUNNING, serialize a request object to XML with SerializeToXml,
 * place it in a RequestProperty and invoke the request. They then record status, progress, error
 * reason, WSB error code and end time on that command. Server failure replies are turned into
 * codes through CommonUtilities.ConvertWSBErrorCode. The command-processing methods let
 * session-expired and web-service communication exceptions escape, while other errors are logged
 * and recorded on the command.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Text;
using HighSpeedFileTransfer;
using System.Threading;
using System.Diagnostics;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.WSB.BusinessObjectMapper;
using Lanvivio.Communicator.CommunicationManager;
using Lanvivio.Communicator.WSB.SerializedClass.SerializedResponseObject;
using Lanvivio.Communicator.WSB.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.WSB.SerializedClass;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.BusinessObjectMapper;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.Communication.CommunicationManager;
using Lanvivio.Platform.Arc.CommunicationManager;
using System.Net;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region Copy Case Process

        /// <summary>
        /// Runs each command in turn. It looks up the source workspace by the target's source
        /// workspace ID among the current user's workspaces, calls CopyWorkspaceRole for target and
        /// source, and reads the source's case processes with GetCaseProcesses. It then sends all
        /// non-deleted cases, each rebuilt by CreateILCase for the target, in one create request.
        /// An ordinary failure is recorded on its command and the loop moves on. A null list does
        /// nothing.
        /// </summary>
        public void CopyCaseProcesses(List<SyncCopyCaseProcessesCommand> syncCopyCaseProcessCommands)
        {
            // These hold the code and message of the last caught exception and are copied onto a
            // command only when it fails.
            string errorCode = string.Empty;
            string errorReason = string.Empty;
            string statusCode = string.Empty;
            string subCode = string.Empty;
            // Starts as true, which the status step below reads as failure. It is declared outside
            // the loop and set to true again at the start of each command.
            bool IsSuccessResponse = true;
            GetCaseProcessCreateResponse response = null;
            if (syncCopyCaseProcessCommands != null)
            {
                foreach (SyncCopyCaseProcessesCommand syncCaseProcessCommand in syncCopyCaseProcessCommands)
                {
                    // Start time and RUNNING are set before any server call, so a command
                    // interrupted by an escaping exception keeps RUNNING and gets no end time.
                    syncCaseProcessCommand.StartDateTime = DateTime.Now;
                    syncCaseProcessCommand.setStatus(SyncCommandStatus.RUNNING);
                    IsSuccessResponse = true;
                    try
                    {
                        AbstractWorkspace tWorkspace = syncCaseProcessCommand.Workspace;
                        string sourceWorkspaceId = tWorkspace.getSourceWorkSpaceID();
                        // sWospace is null when the lookup finds nothing or returns a type other
                        // than AbstractWorkspace, and that value is passed on to the role copy and
                        // the case lookup as is.
                        AbstractWorkspace sWospace = Context.currentContext.User.GetWorkspaceById(sourceWorkspaceId) as AbstractWorkspace;
                        //Copy Role
                        CopyWorkspaceRole(tWorkspace, sWospace);
                        // Get Case Process detail
                        CaseProcessResponse dataResponse = GetCaseProcesses(sWospace);
                        // With no case data nothing is sent, yet the command still ends
                        // WAS_SUCCESSFUL because the flag is cleared right after this block.
                        if (dataResponse != null && dataResponse.ILCases != null && dataResponse.ILCases.Length > 0)
                        {
                            RequestProperty requestPro = new RequestProperty();
                            // long.Parse throws FormatException on a non-numeric workspace ID; the
                            // general handler below records its message and the command is marked
                            // FAILED.
                            requestPro.WorkspaceId = long.Parse(tWorkspace.getWorkSpaceID());
                            GetCaseProcessCreateRequest request = new GetCaseProcessCreateRequest();
                            CaseProcessCreateRequest tCaseProcessCreateRequest = new CaseProcessCreateRequest();

                            ILCase[] ilCases = null;

                            if (dataResponse.ILCases != null)
                            {
                                // Keeps cases whose State is anything but DELETED in any letter
                                // case, so "Deleted" and "deleted" are both dropped. If every case
                                // is dropped, ILCases on the request stays unset and the request
                                // is still serialized and sent.
                                ilCases = dataResponse.ILCases.Where(item =>
                                {
                                    return item.State.ToUpper() != "DELETED";
                                }
                                   ).ToArray();
                            }

                            if (ilCases != null && ilCases.Length > 0)
                            {
                                // The output array is sized to the filtered count and filled in
                                // order, so slot i holds the target-side copy of the i-th kept
                                // case.
                                tCaseProcessCreateRequest.ILCases = new ILCase[ilCases.Length];
                                int count = 0;
                                foreach (ILCase ilCase in ilCases)
                                {
                                    tCaseProcessCreateRequest.ILCases[count] = CreateILCase(ilCase, tWorkspace);
                                    count++;
                                }
                            }

                            string xmlString = SerializeToXml(tCaseProcessCreateRequest, typeof(CaseProcessCreateRequest));
                            requestPro.Xml = xmlString.Trim();
                            request.getCaseProcessCreateRequest(requestPro);

                            // The as-cast yields null when the reply is of another type; a null
                            // reply is not treated as a failure, so the command ends
                            // WAS_SUCCESSFUL with the fixed default code.
                            response = m_communicator.Invoke(request) as GetCaseProcessCreateResponse;

                            // A failure reply becomes a WSBCommunicationException whose ErrorCode
                            // is converted from the reply's status code and subcode. It is logged
                            // and thrown, and the handlers below then deal with it.
                            if (response != null && response.failureResponse != null)
                            {
                                WSBCommunicationException ex = new WSBCommunicationException(response.failureResponse.m_status.message);
                                statusCode = response.failureResponse.m_status.code;
                                subCode = response.failureResponse.m_status.subcode;
                                ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(statusCode, subCode, ErrorCodeDestination.WSB);
                                ILCException.HandleException(ex);
                                throw ex;
                            }
                        }
                        // Reached only when nothing above threw; clearing the flag here is what
                        // marks the command successful.
                        IsSuccessResponse = false;
                    }
                    catch (ILCBaseApplicationException ex)
                    {
                        // Logged first; the three listed types are then rethrown and end the whole
                        // batch, leaving later commands untouched. Any other application exception
                        // only records its code and message for this command.
                        ILCException.HandleException(ex, LogMessageType.EXCEPTION);
                        if (ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException)
                            throw ex;
                        errorCode = ex.ErrorCode;
                        errorReason = ex.Message;
                    }
                    catch (System.Threading.ThreadAbortException ex)
                    {
                        // On .NET Framework the runtime raises a ThreadAbortException again when
                        // this handler ends unless the abort is reset, so the status step after it
                        // does not run.
                        ILCException.HandleException(ex);
                    }
                    catch (Exception ex)
                    {
                        // A non-application exception records only its message; errorCode is left
                        // as it was.
                        ILCException.HandleException(ex, LogMessageType.EXCEPTION);
                        errorReason = ex.Message;
                    }
                    syncCaseProcessCommand.EndDateTime = DateTime.Now;
                    if (IsSuccessResponse == false)
                    {
                        syncCaseProcessCommand.setStatus(SyncCommandStatus.WAS_SUCCESSFUL);
                        // This fixed code stays when the reply carries no create status, including
                        // when nothing was sent.
                        syncCaseProcessCommand.WSBErrorCode = "IL_ARC_200_200";
                        if (response != null && response.caseProcessCreateResponse != null && response.caseProcessCreateResponse.Status != null)
                        {
                            syncCaseProcessCommand.ErrorReason = response.caseProcessCreateResponse.Status.message;
                            // For 200, 201 or 202 the status code is passed as both code and
                            // subcode. For example, "201" is converted as ("201", "201"). Any
                            // other code is paired with the reply's m_subcode.
                            if (response.caseProcessCreateResponse.Status.code == "200" || response.caseProcessCreateResponse.Status.code == "201" || response.caseProcessCreateResponse.Status.code == "202")
                            {
                                syncCaseProcessCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.caseProcessCreateResponse.Status.code, response.caseProcessCreateResponse.Status.code, ErrorCodeDestination.WSB);
                            }
                            else
                            {
                                syncCaseProcessCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.caseProcessCreateResponse.Status.code, response.caseProcessCreateResponse.Status.m_subcode, ErrorCodeDestination.WSB);
                            }
                        }
                    }
                    else
                    {
                        // A failed command takes the recorded exception code and message as its
                        // WSB code and reason.
                        syncCaseProcessCommand.setStatus(SyncCommandStatus.FAILED);
                        syncCaseProcessCommand.WSBErrorCode = errorCode;
                        syncCaseProcessCommand.ErrorReason = errorReason;
                    }
                }
            }
        }
        #endregion
        #region Copy NamingRules

        /// <summary>
        /// Sends one copy request for the rule's ID with a one-element target list holding the
        /// given workspace's ID. The result is the reply as CopyNamingRulesResponse, or null when
        /// Invoke returns any other type. Exceptions from serialization or Invoke propagate to the
        /// caller.
        /// </summary>
        private ARCResponse CopyNamingRule(NamingConvention namingConvention, AbstractWorkspace workspace)
        {        
            RequestProperty requestProperty = new RequestProperty();
            NamingRuleCopyRequest tNamingRuleCopyRequest = new NamingRuleCopyRequest() { NamingRuleId = namingConvention.NameRuleId, TargetWorkspaceIds = new string[1] };
            tNamingRuleCopyRequest.TargetWorkspaceIds[0] = workspace.getWorkSpaceID();
            string xmlRequestString = SerializeToXml(tNamingRuleCopyRequest, typeof(NamingRuleCopyRequest));
            requestProperty.Xml = xmlRequestString;

            CopyNamingRulesRequest request = new CopyNamingRulesRequest();
            request.copyNamingRulesRequest(requestProperty);
            return m_communicator.Invoke(request) as CopyNamingRulesResponse;
        }

        /// <summary>
        /// Copies each command's naming rule into the workspace that the rule object itself belongs
        /// to, then sets status, progress 100, reason, code and end time from the reply.
        /// Application exceptions leave the method unchanged, and any other exception escaping the
        /// loop is wrapped in WSBCommunicationException, so one bad reply can end the batch.
        /// </summary>
        public void CopyNamingRules(List<SyncCopyNamingRuleCommand> syncCopyNamingRuleCommands)
        {
            logInfo("Communication CopyNamingRules-> ");

            try
            {
                CommonUtilities.ValidateParameter("CopyNamingRules", syncCopyNamingRuleCommands);
                if (requestPro == null)
                {
                    requestPro = new RequestProperty();
                }
                CopyNamingRulesResponse response = null;
                ARCResponse arcResponse = null;
                string wsbErrorCode = string.Empty;
                string statusCode = string.Empty;
                string errorMessage = string.Empty;
                string arcCode = string.Empty;
                foreach (SyncCopyNamingRuleCommand namingRuleCommand in syncCopyNamingRuleCommands)
                {
                    namingRuleCommand.StartDateTime = DateTime.Now;
                    namingRuleCommand.setStatus(SyncCommandStatus.RUNNING);
                    try
                    {
                        // The rule's workspace is read through a cast to AbstractBusinessObject,
                        // which throws InvalidCastException when the rule is not one. The general
                        // handler below records that message and the command fails.
                        arcResponse = (CopyNamingRule(namingRuleCommand.NamingRule,((AbstractBusinessObject)namingRuleCommand.NamingRule).Workspace));
                        response = arcResponse as CopyNamingRulesResponse;
                    }
                    catch (ILCBaseApplicationException ex)
                    {
                        ILCException.HandleException(ex, LogMessageType.EXCEPTION);
                        if (ex is SessionExpiredException || ex is  WebServiceCommunicationException)
                            throw ex;
                        arcCode = ex.ErrorCode;
                        errorMessage = ex.Message;
                        response = null;
                    }
                    catch (System.Threading.ThreadAbortException ex)
                    {
                        ILCException.HandleException(ex);
                    }
                    catch (Exception ex)
                    {
                        ILCException.HandleException(ex, LogMessageType.EXCEPTION);
                        errorMessage = ex.Message;
                        response = null;
                    }
                    // No reply, or a reply without the copy payload, counts as failure. A reply
                    // carrying failureResponse supplies the message, code and subcode. Otherwise
                    // the pair falls back to 400 and GEN_0000, and the message falls back to the
                    // exception text or the generic contact-admin resource.
                    if (response == null || response.copyNamingRuleResponse == null)
                    {
                        if (arcResponse != null && arcResponse.failureResponse != null)
                        {                            
                            errorMessage = arcResponse.failureResponse.m_status.message;
                            statusCode = arcResponse.failureResponse.m_status.code;
                            wsbErrorCode = arcResponse.failureResponse.m_status.subcode;
                        }
                        else
                        {
                            if (errorMessage == string.Empty)
                            {
                                errorMessage = ILResources.GetString("SyncRpt_ContactAdmin");
                            }
                            statusCode = "400";
                            wsbErrorCode = "GEN_0000";
                        }
                        namingRuleCommand.setStatus(SyncCommandStatus.FAILED);
                        namingRuleCommand.Progress = 100;
                        namingRuleCommand.ErrorReason = errorMessage;
                        // An application exception's own code is used in preference to the
                        // converted code pair.
                        if (string.IsNullOrEmpty(arcCode))
                            namingRuleCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(statusCode, wsbErrorCode, ErrorCodeDestination.WSB);
                        else
                        {
                            namingRuleCommand.WSBErrorCode  = arcCode;
                        }
                        logInfo("Server Send Error Response -- Code --> " + statusCode + " Sub Code--> " + wsbErrorCode + " Error Message--> " + errorMessage);
                    }
                    else
                    {
                        // The reply's status code fills both the code and the subcode, so a status
                        // of "200" is converted as the pair ("200", "200").
                        wsbErrorCode = response.copyNamingRuleResponse.Status.code;
                        statusCode = response.copyNamingRuleResponse.Status.code;
                        errorMessage = response.copyNamingRuleResponse.Status.message;
                        // The command succeeds only when HttpStatusCodeParser maps the parsed code
                        // to HttpStatusCode.OK. int.Parse runs outside the inner try, so a
                        // non-numeric code escapes to the outer handler and ends the batch wrapped
                        // in WSBCommunicationException.
                        if (HttpStatusCodeParser.ResponseStatus(int.Parse(wsbErrorCode)) == System.Net.HttpStatusCode.OK)
                        {
                            namingRuleCommand.setStatus(SyncCommandStatus.WAS_SUCCESSFUL);
                            namingRuleCommand.Progress = 100;
                        }
                        else
                        {
                            namingRuleCommand.setStatus(SyncCommandStatus.FAILED);
                            namingRuleCommand.Progress = 100;
                        }
                        // Reason and code are set for both outcomes, so a successful command also
                        // carries the server's message.
                        namingRuleCommand.ErrorReason = errorMessage;
                        namingRuleCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(statusCode, wsbErrorCode, ErrorCodeDestination.WSB);
                        logInfo("Server Error Response -- Code --> " + statusCode + " Sub Code--> " + wsbErrorCode + " Error Message--> " + errorMessage);
                    }
                    namingRuleCommand.EndDateTime = DateTime.Now;
                }
                logInfo("Communication Copy Naming Rules - End - Time -> ");
            }
            catch (ILCBaseApplicationException ex)
            {
                // Commands not yet processed when this is reached keep whatever status they had
                // before the call.
                throw ex;
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                ILCException.HandleException(ex);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.EXCEPTION);
                // The original exception is kept as the inner exception after being logged.
                throw new WSBCommunicationException(ex.Message, ex);
            }
        }

        #endregion
        #region Naming Rules
        /// <summary>
        /// Returns null, not an empty list, when the workspace is null, the server has no rules, or
        /// GetNamingRules throws WSBCommunicationException, which is logged and swallowed; other
        /// exceptions propagate. Each rule becomes a NamingConvention with the rule's name and ID,
        /// put online and registered under the workspace's ID before being added.
        /// </summary>
        public List<NamingConvention> GetWorkspaceNamingRules(AbstractWorkspace workspace)
        {
            List<NamingConvention> namingRuleList = null;
            if (workspace != null)
            {
                try
                {
                    NamingRule[] tNamings = GetNamingRules(workspace);
                    if (tNamings != null && tNamings.Length > 0)
                    {
                        namingRuleList = new List<NamingConvention>();
                        foreach (NamingRule tNaming in tNamings)
                        {
                            NamingConvention tNamingConvention = new NamingConvention(workspace);
                            tNamingConvention.NameRule = tNaming.RuleName;
                            tNamingConvention.NameRuleId = tNaming.RuleId;
                            tNamingConvention.online();
                            tNamingConvention.register(workspace.Id.WorkspaceId);
                            namingRuleList.Add(tNamingConvention);
                        }
                    }
                }
                catch (WSBCommunicationException ex)
                {
                    ILCException.HandleException(ex);
                }
            }
            return namingRuleList;
        }

        /// <summary>
        /// Requests the rules of the workspace whose ID is parsed as a long, so a non-numeric ID
        /// throws FormatException before any call. A failure reply is logged and thrown as
        /// WSBCommunicationException with the converted code, and a reply without a naming rules
        /// payload yields null.
        /// </summary>
        public NamingRule[] GetNamingRules(AbstractWorkspace workspace)
        {
            RequestProperty requestPro = new RequestProperty();
            string statusCode = string.Empty;
            string subCode = string.Empty;

            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

            GetNamingRulesRequest request = new GetNamingRulesRequest();
            request.getNamingRulesRequest(requestPro);

            GetNamingRulesResponse response = m_communicator.Invoke(request) as GetNamingRulesResponse;

            if (response != null && response.failureResponse != null)
            {
                WSBCommunicationException ex = new WSBCommunicationException(response.failureResponse.m_status.message);
                statusCode = response.failureResponse.m_status.code;
                subCode = response.failureResponse.m_status.subcode;
                ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(statusCode, subCode, ErrorCodeDestination.WSB);
                ILCException.HandleException(ex);
                throw ex;
            }

            if (response.namingRulesResponse == null)
                return null;
            return response.namingRulesResponse.NamingRules;
        }
        #endregion

        #region Update workspace data

        /// <summary>
        /// Each command is marked by its own result. An exception stops the loop and marks every
        /// command without a successful update FAILED.
        /// </summary>
        public void UpdateWorkspaceData(List<SyncUpdateWorkspaceDataCommand> syncUpdateWSDataCommands)
        {
            ILCLogging.HandleLogging("ArcCommunicator.UpdateWorkspaceData - Start Update Workspace data", LogMessageType.STATUS, LogMessagePriority.MEDIUM);
            string errorCode = string.Empty;
            string errorReason = string.Empty;
            string statusCode = string.Empty;
            string subCode = string.Empty;
            // Turns true at the first accepted update and stays true for the rest of the call;
            // successfulCommands records which commands were accepted.
            bool updateSuccessful = false;
            List<SyncUpdateWorkspaceDataCommand> successfulCommands = new List<SyncUpdateWorkspaceDataCommand>();

            try
            {
                // An empty list sends nothing and needs no status changes, since both counts
                // compared below are zero.
                if (syncUpdateWSDataCommands != null && syncUpdateWSDataCommands.Count > 0)
                {
                    foreach (SyncUpdateWorkspaceDataCommand syncUpdateWSDataCommand in syncUpdateWSDataCommands)
                    {
                        syncUpdateWSDataCommand.StartDateTime = DateTime.Now;
                        syncUpdateWSDataCommand.setStatus(SyncCommandStatus.RUNNING);

                        // Only the five names below are read and other property names are ignored.
                        // If a name repeats, its last value is sent, and a name absent from the
                        // list goes out as an empty string.
                        List<WorkspaceData> whatChanged1 = syncUpdateWSDataCommand.Workspace.getUpdatedWorkspaceData();
                        string name = string.Empty;
                        string description = string.Empty;
                        string phase = string.Empty;
                        string host = string.Empty;
                        string cusip = string.Empty;

                        foreach (WorkspaceData pair in whatChanged1)
                        {
                            switch (pair.PropertyName)
                            {
                                case "WorkspaceName":
                                    name = pair.PropertyValue;
                                    break;
                                case "WorkSpaceDescription":
                                    description = pair.PropertyValue;
                                    // Only the description is forced from null to empty; the other
                                    // fields keep a null PropertyValue as null.
                                    description = description ?? string.Empty;
                                    break;
                                case "WorkSpacePhase":
                                    phase = pair.PropertyValue;
                                    break;
                                case "WorkSpaceHost":
                                    host = pair.PropertyValue;
                                    break;
                                case "CUSIP":
                                    cusip = pair.PropertyValue;
                                    break;
                            }
                        }
                        // The shared requestPro field is replaced for each command, so after the
                        // loop it holds the last command's request data.
                        requestPro = new RequestProperty();
                        UpdateWorkspaceDataRequest request = new UpdateWorkspaceDataRequest();
                        // Unlike the single-workspace overload, the workspace's template ID is
                        // sent as ParentTemplateId, and Version is not set.
                        string xmlString = SerializeToXml(new UpdateWorkspaceDataSerializedRequest()
                        {
                            WorkspaceData = new UpdateWorkspaceData()
                            {
                                Description = description,
                                Host = host,
                                Id = syncUpdateWSDataCommand.Workspace.getWorkSpaceID(),
                                IndustryCodeValue = cusip,
                                Phase = phase,
                                WorkspaceName = name,
                                ParentTemplateId = syncUpdateWSDataCommand.Workspace.WorkspaceTemplateId
                            }
                        }, typeof(UpdateWorkspaceDataSerializedRequest));
                        requestPro.Xml = xmlString;
                        request.PrepareUpdateWorkspaceDataRequest(syncUpdateWSDataCommand.Workspace.getWorkSpaceID(), requestPro);
                        // A null reply, a reply of another type, or one with failureResponse
                        // throws nothing here. The command is simply left out of
                        // successfulCommands and the loop goes on to the next one.
                        UpdateWorkspaceDataResponse response = m_communicator.Invoke(request) as UpdateWorkspaceDataResponse;
                        if ((response != null) && (response.updateWorkspaceDataSerializedResponse != null) && (response.failureResponse == null))
                        {
                            updateSuccessful = true;
                            successfulCommands.Add(syncUpdateWSDataCommand);
                        }
                    }
                }
            }
            catch (ILCBaseApplicationException ex)
            {
                ILCException.HandleException(ex, LogMessageType.EXCEPTION);
                if (ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException)
                    throw ex;
                // These values are applied below to every command not accepted, including those
                // never reached because this exception stopped the loop.
                errorCode = ex.ErrorCode;
                errorReason = ex.Message;
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                // As in the copy loop, on .NET Framework the abort is raised again when this
                // handler ends, so the marking steps below do not run.
                ILCException.HandleException(ex);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.EXCEPTION);
                errorReason = ex.Message;
            }
            // Accepted commands get their end time, WAS_SUCCESSFUL and progress 100 only after the
            // loop. They therefore stay RUNNING while later commands are being sent.
            if (updateSuccessful)
            {
                foreach (SyncUpdateWorkspaceDataCommand syncUpdateWSDataCommand in successfulCommands)
                {
                    //Update Status as Completed
                    syncUpdateWSDataCommand.EndDateTime = DateTime.Now;
                    syncUpdateWSDataCommand.setStatus(SyncCommandStatus.WAS_SUCCESSFUL);
                    syncUpdateWSDataCommand.Progress = 100;
                }
            }
            // Example: with three commands where the second reply has failureResponse and nothing
            // throws, two are accepted. Only the second is marked FAILED, with the contact-admin
            // text and the code converted from 400 and GEN_0000.
            if (successfulCommands.Count < syncUpdateWSDataCommands.Count)
            {
                // A null list reaches this step and throws.
                for (int loop = 0; loop <= syncUpdateWSDataCommands.Count - 1; loop++)
                {
                    // List.Contains uses the default equality of the command type to match each
                    // command against the accepted ones.
                    if (successfulCommands.Contains(syncUpdateWSDataCommands[loop]))
                        continue;
                    syncUpdateWSDataCommands[loop].setStatus(SyncCommandStatus.FAILED);
                    if (errorReason == string.Empty)
                    {
                        syncUpdateWSDataCommands[loop].ErrorReason = ILResources.GetString("SyncRpt_ContactAdmin");
                    }
                    else 
                    {
                        syncUpdateWSDataCommands[loop].ErrorReason = errorReason;
                    }
                    if (string.IsNullOrEmpty(errorCode))
                    {
                        // This fallback code is converted with ErrorCodeDestination.WS, while the
                        // other conversions in this file use ErrorCodeDestination.WSB.
                        syncUpdateWSDataCommands[loop].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode("400", "GEN_0000", ErrorCodeDestination.WS);
                    }
                    else
                    {
                        syncUpdateWSDataCommands[loop].WSBErrorCode  = errorCode;
                    }
                    syncUpdateWSDataCommands[loop].Progress = 100;
                    syncUpdateWSDataCommands[loop].EndDateTime = DateTime.Now;                    
                }
            }
            ILCLogging.HandleLogging("ArcCommunicator.UpdateWorkspaceData - End Update Workspace data", LogMessageType.STATUS, LogMessagePriority.MEDIUM);

        }

        /// <summary>
        /// Sends one update built from the workspace's GetWorkspaceData. When the phase moves from
        /// HOLD to OPEN, it also sends a welcome alert to the workspace's activated users, unless
        /// SuppressWelcomeAlert is set. A null workspace or a null data list sends nothing. Errors
        /// are logged, and only session-expired, permission and web-service communication
        /// exceptions leave the method.
        /// </summary>
        public void UpdateWorkspaceData(AbstractWorkspace workspace)
        {
            if (workspace != null)
            {
                List<WorkspaceData> whatChanged1 = workspace.GetWorkspaceData();
                if (whatChanged1 != null)
                {
                    UpdateWorkspaceDataResponse response = null;
                    string errorCode = string.Empty;
                    string errorReason = string.Empty;
                    string statusCode = string.Empty;
                    string subCode = string.Empty;

                    string name = string.Empty;
                    string description = string.Empty;
                    string defaultUserSettingName = string.Empty;
                    string newclosedname = string.Empty;
                    string phase = string.Empty;
                    string host = string.Empty;
                    string cusip = string.Empty;
                    string version = string.Empty;
                    bool isUserInvited = false;

                    foreach (WorkspaceData pair in whatChanged1)
                    {
                        switch (pair.PropertyName)
                        {
                            case "WorkspaceName":
                                name = pair.PropertyValue;
                                break;
                            case "WorkSpaceDescription":
                                description = pair.PropertyValue;
                                description = description ?? string.Empty;
                                // An empty or null description falls back to the workspace's
                                // current Description, so the update does not blank it while the
                                // workspace has one.
                                if (string.IsNullOrEmpty(description) && !string.IsNullOrEmpty(workspace.Description))
                                {
                                    description = workspace.Description;
                                }

                                break;
                            case "WorkSpacePhase":
                                // The phase is sent only when it differs from its original value,
                                // ignoring case. For example, original "Hold" and new "open" set
                                // phase to "open" and set isUserInvited. Original "OPEN" and new
                                // "open" leave phase empty, so it goes out as null.
                                if (string.Compare(pair.PropertyValue, pair.PropertyOriginalValue, true) != 0)
                                {
                                    phase = pair.PropertyValue;
                                }
                                if (!string.IsNullOrEmpty(phase))
                                {
                                    if (string.Compare(pair.PropertyOriginalValue, "HOLD", true) == 0 && string.Compare(phase, "OPEN", true) == 0)
                                    {
                                        isUserInvited = true;
                                    }
                                }

                                break;
                            case "WorkSpaceHost":
                                host = pair.PropertyValue;
                                break;
                            case "CUSIP":
                                cusip = pair.PropertyValue;
                                // An empty CUSIP value falls back to the workspace's current
                                // CusipId in the same way as the description.
                                if (string.IsNullOrEmpty(cusip) && !string.IsNullOrEmpty(workspace.CusipId))
                                {
                                    cusip = workspace.CusipId;
                                }
                                break;
                            case "Version":
                                version = pair.PropertyValue;
                                break;                           
                        }
                    }

                    try
                    {
                        IWorkspaceUser[] users = null;
                        if(isUserInvited)
                        {
                            // Users are fetched before the update is sent, so the alert targets
                            // the members listed at that moment.
                            users = workspace.GetWorkspaceUsers();
                        }
                        // An existing shared requestPro is reused and only its Xml is overwritten,
                        // so any other values it holds from an earlier call remain in place.
                        if (requestPro == null)
                        {
                            requestPro = new RequestProperty();
                        }
                        UpdateWorkspaceDataRequest request = new UpdateWorkspaceDataRequest();
                        // An empty phase is sent as null, ParentTemplateId is always null here,
                        // and Version carries the value read from the Version property.
                        string xmlString = SerializeToXml(new UpdateWorkspaceDataSerializedRequest()
                        {
                            WorkspaceData = new UpdateWorkspaceData()
                            {
                                Description = description,
                                Host = host,
                                Id = workspace.getWorkSpaceID(),
                                IndustryCodeValue = cusip,
                                Phase = string.IsNullOrEmpty(phase) ? null : phase,
                                WorkspaceName = name,
                                ParentTemplateId = null,
                                Version = version
                            }
                        }, typeof(UpdateWorkspaceDataSerializedRequest));
                        requestPro.Xml = xmlString;
                        request.PrepareUpdateWorkspaceDataRequest(workspace.getWorkSpaceID(), requestPro);

                        response = m_communicator.Invoke(request) as UpdateWorkspaceDataResponse;

                        // A failure reply is thrown as a logged WSBCommunicationException and
                        // handled below, so no welcome alert is sent for a rejected update.
                        if (response != null && response.failureResponse != null)
                        {
                            WSBCommunicationException ex = new WSBCommunicationException(response.failureResponse.m_status.message);
                            statusCode = response.failureResponse.m_status.code;
                            subCode = response.failureResponse.m_status.subcode;
                            ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(statusCode, subCode, ErrorCodeDestination.WSB);
                            ILCException.HandleException(ex);
                            throw ex;
                        }

                        // The alert step runs only after a reply without failureResponse, and only
                        // for the HOLD-to-OPEN change.
                        if (isUserInvited && (!workspace.SuppressWelcomeAlert))
                        {
                            List<string> userIds = new List<string>();
                            if ((users != null) && (users.Length > 0))
                            {
                                foreach (var user in users)
                                {
                                    // Null entries and users whose status is not ACTIVATED are
                                    // skipped. If none remain, SendWelcomeAlert is not called.
                                    if ((user != null) && (user.UserDetails.Status == UserStatusType.ACTIVATED))
                                    {
                                        userIds.Add(user.UserID);
                                    }
                                }
                            }
                            if (userIds.Count > 0)
                            {
                                SendWelcomeAlert(workspace.getWorkSpaceID(), userIds);
                            }
                        }
                    }
                    catch (ILCBaseApplicationException ex)
                    {
                        // Apart from the three rethrown types, errors are logged, their code and
                        // message are kept in locals, and the method returns normally.
                        ILCException.HandleException(ex, LogMessageType.EXCEPTION);
                        if (ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException)
                            throw ex;
                        errorCode = ex.ErrorCode;
                        errorReason = ex.Message;
                    }                    
                    catch (System.Threading.ThreadAbortException ex)
                    {
                        ILCException.HandleException(ex);
                    }
                    catch (Exception ex)
                    {
                        ILCException.HandleException(ex, LogMessageType.EXCEPTION);
                        errorReason = ex.Message;
                    }
                   
                }

            }
        }
        #endregion
    }
}
