/*
 * Sends workspace sync commands to the ARC server: copying case processes, copying naming rules,
 * reading naming rules and updating workspace data. Each request is built by serializing a request
 * object to XML, placing it in a RequestProperty and sending it through m_communicator.Invoke, and
 * the reply is cast to the expected response type. A failureResponse on the reply becomes a
 * WSBCommunicationException whose error code is converted for the UI. Batch methods stamp each
 * command with start and end times, a status, a WSBErrorCode and an ErrorReason. Session-expired
 * and web-service communication exceptions are rethrown to stop the batch, while most other errors
 * are recorded on the commands. CopyNamingRules and both UpdateWorkspaceData overloads read or
 * replace the shared requestPro field.
 */
using HighSpeedFileTransfer;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Communicator.ARC;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics.Eventing.Reader;
using static Lanvivio.Common.Utilities.CommonUtilities;
using System.Net.Security;
using SerializedRequestObject = Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using SerializedResponseObject = Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    ///  Codebase for ARCCommunication.
    ///  It uses ARCCommunication dll from Communicator project.
    /// </summary>
    public partial class ARCCommunicator : ICommunicator , FileTransferClient_Callback
    {
        #region ICommunicator Implemented Methods

        /// <summary>
        /// This method is used to Copy Case processes from api.
        /// </summary>
        /// <param name="syncCopyCaseProcessCommands"></param>
        public void CopyCaseProcesses(List<SyncCopyCaseProcessesCommand> syncCopyCaseProcessCommands)
        {

            string webServiceErrorCode = string.Empty, errorReason = string.Empty, code = string.Empty, subCode = string.Empty;
            bool success = true;
            GetCaseProcessCreateResponse response = null;
            // A null list is ignored. No command is touched and nothing is thrown.
            if (syncCopyCaseProcessCommands != null)
            {
                foreach (SyncCopyCaseProcessesCommand currentCopyCaseProcsesDBSyncCommand in syncCopyCaseProcessCommands)
                {
                    success = true;
                    // The start time and InProgress status are set before any server call. A
                    // command whose exception is rethrown below therefore keeps InProgress and
                    // gets no end time.
                    currentCopyCaseProcsesDBSyncCommand.StartDateTime = System.DateTime.Now;
                    currentCopyCaseProcsesDBSyncCommand.setStatus(SyncCommandStatus.InProgress);
                    try
                    {
                        AbstractWorkspace sourceWorkspace = currentCopyCaseProcsesDBSyncCommand.Workspace;
                        // The command's own workspace only supplies the id of the source
                        // workspace. That workspace is then looked up in the current user's
                        // workspaces, and the as cast yields null when the result is not an
                        // AbstractWorkspace.
                        string sourceWorkSpaceID = sourceWorkspace.getSourceWorkSpaceID();
                        AbstractWorkspace _sourceWorkspace = Context.currentContext.User.GetWorkspaceById(sourceWorkSpaceID) as AbstractWorkspace;
                        
                        // CopyWorkspaceRole runs for every command, before the case processes are
                        // read, and it runs even when the source turns out to have no cases.
                        CopyWorkspaceRole(sourceWorkspace, _sourceWorkspace);
                        CaseProcessResponse serverSourceCaseProcecces = GetCaseProcesses(_sourceWorkspace);
                        // When the source has no cases, no create request is sent. The command
                        // still reaches the completion branch below with the default success code.
                        if(serverSourceCaseProcecces != null && serverSourceCaseProcecces.ILCases != null && serverSourceCaseProcecces.ILCases.Length > 0)
                        { 
                        RequestProperty requestPro = new RequestProperty();
                        // Cases are read from the looked-up source workspace, but the create
                        // request is addressed to the command's workspace id. long.Parse throws
                        // FormatException for a non-numeric id, and the general catch block
                        // records that as an error.
                        requestPro.WorkspaceId = long.Parse(sourceWorkspace.getWorkSpaceID());

                        GetCaseProcessCreateRequest request = new GetCaseProcessCreateRequest();
                        Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CaseProcessCreateRequest sendingCaseProcessCreateRequest = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CaseProcessCreateRequest();
                        SerializedResponseObject.ILCase[] deletedCaseArray = null;
                        if (serverSourceCaseProcecces.ILCases != null)
                        {
                            // Keeps every case whose State is not DELETED in any letter case. For
                            // example, states "Active", "deleted" and "DELETED" leave only the
                            // "Active" case, because ToUpper makes both deleted forms match.
                            deletedCaseArray = serverSourceCaseProcecces.ILCases.Where(item => item.State.ToUpper() != "DELETED").ToArray();
                        }
                        // If every case is deleted, ILCases stays unset and the request is still
                        // serialized and sent without cases.
                        if (deletedCaseArray != null && deletedCaseArray.Length > 0)
                        {
                            sendingCaseProcessCreateRequest.ILCases = new SerializedResponseObject.ILCase[deletedCaseArray.Length];
                            int Count = 0;
                            foreach (SerializedResponseObject.ILCase currentUpdateILCase in deletedCaseArray)
                            {
                                // CreateILCase rebuilds each kept case against the command's
                                // workspace. Count keeps each rebuilt case at the same index as
                                // its position in the filtered array.
                                sendingCaseProcessCreateRequest.ILCases[Count] = CreateILCase(currentUpdateILCase, sourceWorkspace);

                                Count++;

                            }
                        }
                        string caseProcessCopyRequest = SerializeToXml(sendingCaseProcessCreateRequest, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CaseProcessCreateRequest));

                        // The serialized XML is trimmed before it becomes the request body.
                        requestPro.Xml = caseProcessCopyRequest.Trim();
                        request.getCaseProcessCreateRequest(requestPro);
                        response =
                            m_communicator.Invoke(request) as GetCaseProcessCreateResponse;
                        // A failure reply is logged and turned into a thrown exception carrying
                        // the UI error code. The catch blocks below then handle it, and success
                        // stays true, so unless a catch rethrows it the command ends in the Error
                        // branch.
                        if (response != null && response.failureResponse != null)
                        {
                            WSBCommunicationException ex = new WSBCommunicationException(response.failureResponse.m_status.message);
                            code = response.failureResponse.m_status.code;
                            subCode = response.failureResponse.m_status.subcode;
                            ex.ErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode(code, subCode, Common.Utilities.ErrorCodeDestination.UI);
                            ILCException.HandleException(ex);
                            throw ex;
                        }
                        }
                        // Reaching this line means no exception was thrown, so clearing the flag
                        // sends the command into the SyncComplete branch below. The flag is set
                        // again at the start of each command, so a later command that fails
                        // still takes the ProcessingFailed branch.
                        success = false;
                    }
                    catch (ILCBaseApplicationException ex)
                    {
                        // Session-expired, permission and web-service communication exceptions are
                        // rethrown after logging. That ends the whole loop, so later commands are
                        // never processed. Other application exceptions leave their error code and
                        // message for the Error branch.
                        ILCException.HandleException(ex, Common.Utilities.LogMessageType.Error);
                        if (ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException)
                            throw ex;
                        webServiceErrorCode = ex.ErrorCode;
                        errorReason = ex.Message;
                    }
                    catch (ThreadAbortException threadAbortException)
                    {
                        // A ThreadAbortException is only logged here. success stays true, so the
                        // command is marked as an error.
                        ILCException.HandleException(threadAbortException);
                    }
                    catch (Exception ex)
                    {
                        ILCException.HandleException(ex, Common.Utilities.LogMessageType.Error);
                        errorReason = ex.Message;
                    }
                    // The end time is stamped on both the completed and the failed path.
                    currentCopyCaseProcsesDBSyncCommand.EndDateTime = System.DateTime.Now;
                    if (!success)
                    {
                        // The status is Complete with the default code. When the server returned a
                        // create-response status, its message becomes the ErrorReason even on
                        // success, and its code replaces the default.
                        currentCopyCaseProcsesDBSyncCommand.setStatus(SyncCommandStatus.Complete);
                        currentCopyCaseProcsesDBSyncCommand.WSBErrorCode = "IL_ARC_200_200"; //Default Success Response Code
                        if (response != null && response.caseProcessCreateResponse != null && response.caseProcessCreateResponse.Status != null)
                        {
                            currentCopyCaseProcsesDBSyncCommand.ErrorReason = response.caseProcessCreateResponse.Status.message;
                            if (response.caseProcessCreateResponse.Status.code == "200" || response.caseProcessCreateResponse.Status.code == "201" || response.caseProcessCreateResponse.Status.code == "202")
                                currentCopyCaseProcsesDBSyncCommand.WSBErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode(
                                                                                            response.caseProcessCreateResponse.Status.code,
                                                                                            response.caseProcessCreateResponse.Status.code,
                                                                                            Common.Utilities.ErrorCodeDestination.UI);
                            else
                            {
                                // For any status code other than 200, 201 or 202, the code and its
                                // m_subcode are converted together into the UI error code.
                                currentCopyCaseProcsesDBSyncCommand.WSBErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode(
                                                                                            response.caseProcessCreateResponse.Status.code,
                                                                                            response.caseProcessCreateResponse.Status.m_subcode,
                                                                                            Common.Utilities.ErrorCodeDestination.UI);
                            }
                        }
                    }
                    else
                    {
                        // The error code and reason come from the catch blocks above. They stay
                        // empty when a ThreadAbortException was the cause.
                        currentCopyCaseProcsesDBSyncCommand.setStatus(SyncCommandStatus.Error);
                        currentCopyCaseProcsesDBSyncCommand.WSBErrorCode = webServiceErrorCode;
                        currentCopyCaseProcsesDBSyncCommand.ErrorReason = errorReason;
                    }
                }
            }
             
        }
        /// <summary>
        /// This method is used to Copy Naming Rule from ARC workspace to other.
        /// </summary>
        /// <param name="namingConvention">NamingConvention : NamingConvention source WorkSpacefriendly</param>
        /// <param name="workspace">AbstractWorkspace : Destination workspace</param>
        /// <returns>ARCResponse</returns>
        private ARCResponse CopyNamingRule(NamingConvention namingConvention, AbstractWorkspace workspace)
        {
            RequestProperty requestPro = new RequestProperty();

            // The request carries one rule id and a one-element target list. For example, rule id
            // R1 copied to workspace 42 sends NamingRuleId R1 with TargetWorkspaceIds holding only
            // 42.
            NamingRuleCopyRequest namingRuleRequest = new NamingRuleCopyRequest() { NamingRuleId = namingConvention.NameRuleId, TargetWorkspaceIds = new string[1] };
            namingRuleRequest.TargetWorkspaceIds[0] = workspace.getWorkSpaceID();

            string sendingNamingRuleCopyRequest = SerializeToXml(namingRuleRequest, typeof(NamingRuleCopyRequest));

            requestPro.Xml = sendingNamingRuleCopyRequest;
            CopyNamingRulesRequest request = new CopyNamingRulesRequest();
            request.copyNamingRulesRequest(requestPro);
            // The as cast yields null when Invoke returns a different response type.
            // CopyNamingRules treats that as a failed copy.
            return m_communicator.Invoke(request) as CopyNamingRulesResponse;
        }

        /// <summary>
        /// This method is used to Copy Naming Rules from api.
        /// </summary>
        /// <param name="syncCopyNamingRuleCommands"></param>
        public void CopyNamingRules(List<SyncCopyNamingRuleCommand> syncCopyNamingRuleCommands)
        {
            logInfo("Communication CopyNamingRules-> ");

            try
            {
                // The list is validated before any command is touched. Whatever this throws is
                // handled by the outer catch blocks at the end of the method.
                ValidateParameter("CopyNamingRules", syncCopyNamingRuleCommands);
                // The shared requestPro field is created only when it is still null. The update
                // methods also read and replace this field.
                if (requestPro == null)
                {
                    requestPro = new RequestProperty();
                }

                CopyNamingRulesResponse copyNamingRuleResponse = null;
                ARCResponse response = null;
                string code = string.Empty;
                string subCode = string.Empty;
                string errorReason = string.Empty;
                string WSBErrorCode = string.Empty;
               
                // Each command copies its NamingRule into the workspace that the NamingRule itself
                // holds.
                foreach (SyncCopyNamingRuleCommand currentSyncNamingCommand in syncCopyNamingRuleCommands)
                {
                    currentSyncNamingCommand.StartDateTime = System.DateTime.Now;
                    currentSyncNamingCommand.setStatus(SyncCommandStatus.InProgress);
                    try
                    {
                        // The untyped response is kept so that its failureResponse can still be
                        // read when the cast to CopyNamingRulesResponse gives null.
                        response = CopyNamingRule(currentSyncNamingCommand.NamingRule, currentSyncNamingCommand.NamingRule.Workspace);
                        copyNamingRuleResponse = response as CopyNamingRulesResponse;
                       
                    }
                    catch (ILCBaseApplicationException ex1)
                    {
                        ILCException.HandleException(ex1, Common.Utilities.LogMessageType.Error);
                        // Only session-expired and web-service communication exceptions are
                        // rethrown here. A PermissionException is recorded on the command like any
                        // other application error. The outer catch then passes the rethrown
                        // exception up.
                        if (ex1 is SessionExpiredException || ex1 is WebServiceCommunicationException)
                            throw ex1;
                        WSBErrorCode = ex1.ErrorCode;
                        errorReason = ex1.Message;
                        // Clearing the typed response sends the command into the failure branch
                        // below.
                        copyNamingRuleResponse = null;
                    }
                    catch (ThreadAbortException threadAbortException)
                    {
                        // A ThreadAbortException is only logged. The command is then judged by
                        // whatever copyNamingRuleResponse currently holds.
                        ILCException.HandleException(threadAbortException);
                    }
                    catch (Exception ex)
                    {
                        ILCException.HandleException(ex, Common.Utilities.LogMessageType.Error);
                        errorReason = ex.Message;
                        copyNamingRuleResponse = null;
                    }
                    // A missing typed response, or one without a copyNamingRuleResponse body,
                    // marks the command as failed with Progress 100.
                    if (copyNamingRuleResponse == null || copyNamingRuleResponse.copyNamingRuleResponse == null)
                    {
                        // A server failure reply supplies the reason, code and subcode.
                        if (response != null && response.failureResponse != null)
                        {
                            errorReason = response.failureResponse.m_status.message;
                            code = response.failureResponse.m_status.code;
                            subCode = response.failureResponse.m_status.subcode;
                        }
                        else
                        {
                            // Without failure details, the generic code pair 400 and GEN_0000 is
                            // used. If no exception message exists, the reason is the
                            // contact-administrator resource text.
                            if (errorReason == string.Empty)
                            {
                                errorReason = ILResources.GetString("SyncRpt_ContactAdmin");
                            }
                            code = "400";
                            subCode = "GEN_0000";
                        }
                        currentSyncNamingCommand.setStatus(SyncCommandStatus.Error);
                        currentSyncNamingCommand.Progress = 100;
                        currentSyncNamingCommand.ErrorReason = errorReason;
                        // An error code taken from a caught exception takes priority over the one
                        // converted from code and subcode.
                        if (string.IsNullOrEmpty(WSBErrorCode))
                        {
                            currentSyncNamingCommand.WSBErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode(code, subCode, Common.Utilities.ErrorCodeDestination.UI);
                        }
                        else
                        {
                            currentSyncNamingCommand.WSBErrorCode = WSBErrorCode;
                        }
                        logInfo("Server Send Error Response -- Code --> " + code + " Sub Code--> " + subCode + " Error Message--> " + errorReason);
                    }
                    else
                    {
                        // Both code and subCode are read from the same Status.code field.
                        subCode = copyNamingRuleResponse.copyNamingRuleResponse.Status.code;
                        code = copyNamingRuleResponse.copyNamingRuleResponse.Status.code;
                        errorReason = copyNamingRuleResponse.copyNamingRuleResponse.Status.message;
                        
                        // A status that HttpStatusCodeParser maps to Ok completes the command, and
                        // any other status marks it as an error. Int32.Parse runs outside the
                        // inner try, so a non-numeric code reaches the outer catch. The copy is
                        // then reported as a WSBCommunicationException, the current command stays
                        // InProgress and later commands are skipped.
                        if (Lanvivio.Common.Utilities.HttpStatusCodeParser.ResponseStatus(Int32.Parse(subCode)) == ILHttpStatusCode.Ok)
                        {
                            currentSyncNamingCommand.setStatus(SyncCommandStatus.Complete);
                            currentSyncNamingCommand.Progress = 100;
                        }
                        else
                        {
                            currentSyncNamingCommand.setStatus(SyncCommandStatus.Error);
                            currentSyncNamingCommand.Progress = 100;
                        }
                        // The server message and converted code are stored for both outcomes, so a
                        // completed command still carries the server's message.
                        currentSyncNamingCommand.ErrorReason = errorReason;
                        currentSyncNamingCommand.WSBErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode(
                                                                                                        code,
                                                                                                        subCode,
                                                                                                        Common.Utilities.ErrorCodeDestination.UI);
                        logInfo("Server Error Response -- Code --> " + code + " Sub Code--> " + subCode + " Error Message--> " + errorReason);
                    }
                    // The end time is stamped for every command that reaches the end of its loop
                    // pass.
                    currentSyncNamingCommand.EndDateTime = System.DateTime.Now;
                }
                logInfo("Communication Copy Naming Rules - End - Time -> ");
            }
            catch (ILCBaseApplicationException ex1)
            {
                // Application exceptions, including those rethrown from inside the loop, are
                // passed to the caller without further logging.
                throw ex1;
            }
            catch (ThreadAbortException threadAbortException)
            {
                // A ThreadAbortException that escapes the loop is only logged, and the method
                // returns normally.
                ILCException.HandleException(threadAbortException);
            }
            catch (Exception ex)
            {
                // Any other exception is logged and wrapped in a WSBCommunicationException that
                // keeps the original as its inner exception.
                ILCException.HandleException(ex, Common.Utilities.LogMessageType.Error);
                throw new WSBCommunicationException(ex.Message, ex);
            }
             
        }

        /// <summary>
        /// This method is used to get Naming rules of perticular workspace. 
        /// Here Workspace will be dealt as Source
        /// </summary>
        /// <param name="workspace">AbstractWorkspace : Source workspace from which we requests to resive naming rues</param>
        /// <returns>List<NamingConvention></returns>
        public List<NamingConvention> GetWorkspaceNamingRules(AbstractWorkspace workspace)
        {
            // The method returns null, not an empty list, in three cases: a null workspace, no
            // rules on the server, or a caught WSBCommunicationException. Other exception types
            // from GetNamingRules propagate to the caller.
            List<NamingConvention> namingConventionList = null;
            if (workspace != null)
            {
                try
                {
                   
                    SerializedResponseObject.NamingRule[] namingRuleDetailsArray = GetNamingRules(workspace);


                    if (namingRuleDetailsArray != null && namingRuleDetailsArray.Length > 0)
                    {
                        namingConventionList = new List<NamingConvention>();
                        foreach (SerializedResponseObject.NamingRule currentNamingRuleItem in namingRuleDetailsArray)
                        {
                            // Each server rule becomes a NamingConvention holding its name and id.
                            // It is marked online and registered under the workspace's
                            // Id.WorkspaceId before being added. The cast throws
                            // InvalidCastException if the workspace is not an
                            // AbstractBusinessObject.
                            NamingConvention currentNamingConvention = new NamingConvention(workspace);
                            currentNamingConvention.NameRule = currentNamingRuleItem.RuleName;
                            currentNamingConvention.NameRuleId = currentNamingRuleItem.RuleId;
                            currentNamingConvention.online();
                            currentNamingConvention.register(((AbstractBusinessObject)workspace).Id.WorkspaceId);
                            namingConventionList.Add(currentNamingConvention);
                        }
                    }
                }
                catch (WSBCommunicationException ex)
                {
                    // The exception is logged and swallowed. Because only GetNamingRules throws
                    // it, the list is still null when returned.
                    ILCException.HandleException(ex);
                }
            }
            return namingConventionList;
        }
        
        /// <summary>
        /// Fetches the raw naming rules of one workspace from the server. A failure reply is raised
        /// as a WSBCommunicationException, and a reply without a namingRulesResponse body yields
        /// null.
        /// </summary>
        public Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.NamingRule[] GetNamingRules(AbstractWorkspace workspace)
        {
            RequestProperty requestPro = new RequestProperty();

            string code = string.Empty;
            string subCode = string.Empty;
            // long.Parse throws FormatException when the workspace id is not numeric.
            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

            GetNamingRulesRequest request = new GetNamingRulesRequest();
            request.getNamingRulesRequest(requestPro);
            GetNamingRulesResponse response = 
                m_communicator.Invoke(request) as GetNamingRulesResponse;
            // The failure reply is logged, given a UI error code and then thrown to the caller.
            if (response != null && response.failureResponse != null)
            {
                WSBCommunicationException ex = new WSBCommunicationException(response.failureResponse.m_status.message);
                code = response.failureResponse.m_status.code;
                subCode = response.failureResponse.m_status.subcode;
                ex.ErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode(code, subCode, Common.Utilities.ErrorCodeDestination.UI);
                ILCException.HandleException(ex);
                throw ex;
            }
            else if (response.namingRulesResponse == null)
            {
                return null;
            }
            // The returned array may itself be null or empty, which GetWorkspaceNamingRules
            // checks.
            return response.namingRulesResponse.NamingRules;

        }

        /// <summary>
        /// This method is used to update Workspace details.Workspace was interpreted as Target
        /// </summary>
        /// <param name="syncUpdateWSDataCommands">List of Workspace details that need to updated at the time of synchronization</param>
        public void UpdateWorkspaceData(List<SyncUpdateWorkspaceDataCommand> syncUpdateWSDataCommands)
        {
            ILCLogging.HandleLogging("ArcCommunicator.UpdateWorkspaceData - Start Update Workspace data", Common.Utilities.LogMessageType.Info, Common.Utilities.LogMessagePriority.High);
            string msgCode = string.Empty;
            string webServiceErrorCode = string.Empty;
            string WSBErrorCode = string.Empty;
            string errorReason = string.Empty;
            // isSuccess becomes true only when the loop finishes without throwing. A null or empty
            // list leaves it false.
            bool isSuccess = false;

            try
            {
                // With an empty list, the error branch below has no commands to mark.
                if (syncUpdateWSDataCommands != null && syncUpdateWSDataCommands.Count > 0)
                {
                    bool allUpdated = true;
                    foreach (SyncUpdateWorkspaceDataCommand currentSyncUpdateWSDataDBCommand in syncUpdateWSDataCommands)
                    {
                        currentSyncUpdateWSDataDBCommand.StartDateTime = System.DateTime.Now;
                        currentSyncUpdateWSDataDBCommand.setStatus(SyncCommandStatus.InProgress);

                        // Only changed properties are read. Names are matched exactly and
                        // case-sensitively, and unrecognized names are ignored.
                        List<WorkspaceData> workspaceCompareData = currentSyncUpdateWSDataDBCommand.Workspace.getUpdatedWorkspaceData();
                        string workspaceName = string.Empty;
                        string description = string.Empty;
                        string phase = string.Empty;
                        string host = string.Empty;
                        string cusip = string.Empty;

                        foreach (WorkspaceData wsData in workspaceCompareData)
                        {
                            if (wsData.PropertyName == "WorkspaceName")
                                workspaceName = wsData.PropertyValue;
                            else if (wsData.PropertyName == "WorkSpaceDescription")
                            {
                                // Only the description is normalized from null to empty. The other
                                // properties keep null when their value is null.
                                description = wsData.PropertyValue;
                                if (description == null)
                                    description = string.Empty;
                            }
                            else if (wsData.PropertyName == "WorkSpacePhase")
                                phase = wsData.PropertyValue;
                            else if (wsData.PropertyName == "WorkSpaceHost")
                                host = wsData.PropertyValue;
                            else if (wsData.PropertyName == "CUSIP")
                                cusip = wsData.PropertyValue;
                        }
                        // Each command gets a new RequestProperty in the shared field, replacing
                        // the one left by an earlier command or call.
                        this.requestPro = new RequestProperty();
                        UpdateWorkspaceDataRequest updateWorkspaceDataRequest = new UpdateWorkspaceDataRequest();
                        // The CUSIP value is sent as IndustryCodeValue, and the workspace's
                        // WorkspaceTemplateId is sent as ParentTemplateId.
                        string sendingUpdateWorkspaceDataRequest =
                              SerializeToXml(new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.UpdateWorkspaceDataSerializedRequest()
                              {
                                  WorkspaceData = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.UpdateWorkspaceData()
                                  {
                                      Description = description,
                                      Host = host,
                                      Id = currentSyncUpdateWSDataDBCommand.Workspace.getWorkSpaceID(),
                                      IndustryCodeValue = cusip,
                                      Phase = phase,
                                      WorkspaceName = workspaceName,
                                      ParentTemplateId = currentSyncUpdateWSDataDBCommand.Workspace.WorkspaceTemplateId
                                  }
                              }, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.UpdateWorkspaceDataSerializedRequest));
                       
                        this.requestPro.Xml = sendingUpdateWorkspaceDataRequest;

                        // The workspace id is sent both inside the XML body and to
                        // PrepareUpdateWorkspaceDataRequest.
                        updateWorkspaceDataRequest.PrepareUpdateWorkspaceDataRequest(
                            currentSyncUpdateWSDataDBCommand.Workspace.getWorkSpaceID(), this.requestPro);
                        UpdateWorkspaceDataResponse response =
                            m_communicator.Invoke(updateWorkspaceDataRequest) as UpdateWorkspaceDataResponse;
                        // The result is one flag for the whole batch. The commands are marked
                        // complete only when every command in the list gets a successful
                        // response.
                        if (response == null || response.updateWorkspaceDataSerializedResponse == null || response.failureResponse != null)
                        {
                            allUpdated = false;
                        }
                    }
                    isSuccess = allUpdated;
                }

            }
            catch (ILCBaseApplicationException ex)
            {
                ILCException.HandleException(ex, Common.Utilities.LogMessageType.Error);
                // These three exception types are rethrown before the marking below runs, so every
                // command keeps the status it had.
                if (ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException)
                    throw ex;
                // Any other exception ends the loop. Commands after the failing one are never
                // sent, and the error branch then marks every command in the list, including those
                // already updated.
                webServiceErrorCode = ex.ErrorCode;
                errorReason = ex.Message;
            }
            catch (ThreadAbortException threadAbortException)
            {
                ILCException.HandleException(threadAbortException);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, Common.Utilities.LogMessageType.Error);
                errorReason = ex.Message;
            }

            // On success, every command is marked Complete with Progress 100 and its end time.
            if (isSuccess)
            {
                foreach (SyncUpdateWorkspaceDataCommand syncData in syncUpdateWSDataCommands)
                {
                    syncData.EndDateTime = System.DateTime.Now;
                    syncData.setStatus(SyncCommandStatus.Complete);

                    syncData.Progress = 100;
                }
            }
            else
            {
                // For example, with two commands where the second reply has a failureResponse,
                // allUpdated becomes false and no exception message exists. Both commands then get
                // the contact-administrator reason and the generic error code.
                for (int i = 0; i <= syncUpdateWSDataCommands.Count - 1; i++)
                {
                    syncUpdateWSDataCommands[i].setStatus(SyncCommandStatus.Error);
                    if (errorReason == string.Empty)
                    {
                        syncUpdateWSDataCommands[i].ErrorReason = ILResources.GetString("SyncRpt_ContactAdmin");
                    }
                    else
                    {
                        syncUpdateWSDataCommands[i].ErrorReason = errorReason;
                    }
                    // The generic 400 and GEN_0000 pair is converted for the Knowledge
                    // destination, unlike the UI destination used elsewhere. An error code taken
                    // from a caught exception is preferred.
                    if (string.IsNullOrEmpty(webServiceErrorCode))
                        syncUpdateWSDataCommands[i].WSBErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode("400", "GEN_0000",
                                                                                                ErrorCodeDestination.Knowledge);
                    else
                        syncUpdateWSDataCommands[i].WSBErrorCode = webServiceErrorCode;

                    syncUpdateWSDataCommands[i].Progress = 100;
                    syncUpdateWSDataCommands[i].EndDateTime = System.DateTime.Now;

                }
            }
            ILCLogging.HandleLogging("ArcCommunicator.UpdateWorkspaceData - End Update Workspace data", Common.Utilities.LogMessageType.Info, Common.Utilities.LogMessagePriority.High);
        }

        /// <summary>
        /// This method is used to update Workspace details.Workspace was interpreted as Target
        /// </summary>
        /// <param name="workspace">AbstractWorkspace : Update this details on server</param>
        public void UpdateWorkspaceData(AbstractWorkspace workspace)
        {
            // A null workspace or a null property list sends nothing and reports nothing.
            if (workspace != null)
            {
                List<WorkspaceData> workspaceCompareData = workspace.GetWorkspaceData();
                if (workspaceCompareData != null)
                {
                     
                    // This flag becomes true only when the phase is changed from HOLD to OPEN. It
                    // controls whether users are read and welcome alerts are sent.
                    bool isOrignalWorkspaceVisible =false;
                    UpdateWorkspaceDataResponse response = null;
                    string webServiceErrorCode = string.Empty;
                    string code = string.Empty;
                    string subCode = string.Empty;
                    string workspaceName = string.Empty;
                    string description = string.Empty;
                    string phase = string.Empty;
                    string host = string.Empty;
                    string cusip = string.Empty;
                    string version = string.Empty;
                     

                    foreach (WorkspaceData wsData in workspaceCompareData)
                    {
                        if (wsData.PropertyName == "WorkspaceName")
                        {
                            workspaceName = wsData.PropertyValue;
                        }
                        else if (wsData.PropertyName == "WorkSpaceDescription")
                        {
                            description = wsData.PropertyValue;
                            if (description == null)
                                description = string.Empty;
                            // An empty description falls back to the workspace's own Description
                            // when that is set.
                            if (string.IsNullOrEmpty(description) && !string.IsNullOrEmpty(workspace.Description))
                                description = workspace.Description;
                        }
                        else if (wsData.PropertyName == "WorkSpacePhase")
                        {
                            // The phase is sent only when it differs from its original value,
                            // ignoring case. For example, original Hold and new open compare
                            // unequal ignoring case, so phase becomes open.
                            if (string.Compare(wsData.PropertyValue, wsData.PropertyOriginalValue, true) != 0)
                                phase = wsData.PropertyValue;
                            // Continuing the example, original Hold matches HOLD and open matches
                            // OPEN, both ignoring case, so the workspace counts as reopened.
                            if (!string.IsNullOrEmpty(phase) && string.Compare(wsData.PropertyOriginalValue, "HOLD", true) == 0 && string.Compare(phase, "OPEN", true) == 0)
                            {
                                isOrignalWorkspaceVisible = true;
                            }
                        }
                        else if (wsData.PropertyName == "WorkSpaceHost")
                            host = wsData.PropertyValue;
                        else if (wsData.PropertyName == "CUSIP")
                        {
                            cusip = wsData.PropertyValue;
                            // An empty CUSIP falls back to the workspace's CusipId when that is
                            // set.
                            if (string.IsNullOrEmpty(cusip) && !string.IsNullOrEmpty(workspace.CusipId))
                                cusip = workspace.CusipId;
                        }                         
						else if (wsData.PropertyName == "Version")
                        {
                            version = wsData.PropertyValue;
                        }
                    }

                    try
                    {
                        IWorkspaceUser[] currentUsers = null;
                        // The user list is read before the update is sent, and only for a reopened
                        // workspace.
                        if (isOrignalWorkspaceVisible)
                        {
                            currentUsers = workspace.GetWorkspaceUsers();
                        }

                        // An existing requestPro field is reused here, unlike the list overload.
                        // Its Xml is overwritten below.
                        if (this.requestPro == null)
                        {
                            this.requestPro = new RequestProperty();
                        }
                        UpdateWorkspaceDataRequest updateWorkspaceDataRequest = new UpdateWorkspaceDataRequest();
                        // An unchanged or empty phase is sent as null, and ParentTemplateId is
                        // always null in this overload. The version value is passed through as
                        // read.
                        string sendingUpdateWorkspaceDataRequest =
                              SerializeToXml(new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.UpdateWorkspaceDataSerializedRequest()
                              {
                                  WorkspaceData = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.UpdateWorkspaceData()
                                  {
                                      Description = description,
                                      Host = host,
                                      Id = workspace.getWorkSpaceID(),
                                      IndustryCodeValue = cusip,
                                      Phase = (string.IsNullOrEmpty(phase)) ? null : phase,
                                      WorkspaceName = workspaceName,
                                      ParentTemplateId = null,
                                      Version = version                                       
                                  }
                              }, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.UpdateWorkspaceDataSerializedRequest));

                        this.requestPro.Xml = sendingUpdateWorkspaceDataRequest;
                        updateWorkspaceDataRequest.PrepareUpdateWorkspaceDataRequest(
                            workspace.getWorkSpaceID(), this.requestPro);
                        response =
                            m_communicator.Invoke(updateWorkspaceDataRequest) as UpdateWorkspaceDataResponse;
                        // A failure reply is logged, given a UI error code and thrown into the
                        // catch blocks below.
                        if (response != null && response.failureResponse != null)
                        {
                            WSBCommunicationException ex = new WSBCommunicationException(response.failureResponse.m_status.message);
                            code = response.failureResponse.m_status.code;
                            subCode = response.failureResponse.m_status.subcode;
                            ex.ErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode(code, subCode, Common.Utilities.ErrorCodeDestination.UI);
                            ILCException.HandleException(ex);
                            throw ex;
                        }
                        else
                        {
                            // A null response is not treated as a failure here. Alerts go out only
                            // for a reopened workspace whose SuppressWelcomeAlert is false.
                            if (isOrignalWorkspaceVisible && !workspace.SuppressWelcomeAlert)
                            {
                                List<String> currentUsersIds = new List<String>();
                                if (currentUsers != null && currentUsers.Length > 0)
                                {
                                    foreach (IWorkspaceUser currentUser in currentUsers)
                                    {
                                        // Only non-null users whose status is ACTIVE are alerted.
                                        if (currentUser != null && currentUser.UserDetails.Status == Common.UserStatusType.ACTIVE)
                                        {
                                            currentUsersIds.Add(currentUser.UserID);
                                        }
                                    }
                                }
                                if (currentUsersIds.Count > 0)
                                {
                                    // SendWelcomeAlert is called only when at least one active
                                    // user id was collected.
                                    SendWelcomeAlert(workspace.getWorkSpaceID(), currentUsersIds);
                                }
                            }
                        }
                    }
                    catch (ILCBaseApplicationException ex)
                    {
                        ILCException.HandleException(ex, Common.Utilities.LogMessageType.Error);
                        // These three exception types reach the caller. Any other application
                        // exception is logged and swallowed, and the method returns normally.
                        if (ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException)
                            throw ex;
                        webServiceErrorCode = ex.ErrorCode;
                        string errorReason = ex.Message;
                    }
                    catch (ThreadAbortException threadAbortException)
                    {
                        // A ThreadAbortException is only logged here.
                        ILCException.HandleException(threadAbortException);
                    }
                    catch (Exception ex)
                    {
                        // Other exceptions are logged and swallowed, so the caller gets no sign
                        // that the update failed.
                        ILCException.HandleException(ex, Common.Utilities.LogMessageType.Error);
                        string errorReason = ex.Message;
                    }
                }
            }
        }

        #endregion
    }
}
