/*
 * Lists the BPM cases of a workspace and clones workflow business processes from one workspace
 * into a clone workspace, sending every request through m_communicator.Invoke. GetBPMProcesses
 * makes one collection call and then one entity call per configuration, and throws on any reported
 * failure. CopyBPMWorkflows reads each source process and calls CopyWorkflowAttachments to copy
 * the documents its instruction links point to. It then rebuilds the process through
 * CreateProcessNodes, which uses CreateInstructions and CreateVoteSelectionCriteria, and sends a
 * create request to the clone workspace. The attachment copy must run before the rebuild, because
 * it writes CloneAttachmentId onto the same source links the rebuild reads. In the cloning path a
 * failed call is passed to ILCException.HandleException but not thrown, so one failing workflow
 * does not stop the others.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Log;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using System.Transactions;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using CommunicationManagerProxyUtility;
using Lanvivio.Security.Service.Utility;
using Lanvivio.Person.Data;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectInterface;
using Lanvivio.Platform.Arc.CommunicationManager.Extensions;
using Lanvivio.Common.Utilities.Log.Rollbar;
using System.Runtime.CompilerServices;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Builds one case per configuration. Each configuration listed for the workspace costs a
        /// second service call to fetch its full case entity.
        /// </summary>
        public List<Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.BPMCase> GetBPMProcesses(AbstractWorkspace workspace)
        {
            // Filled only from entity responses. It stays empty when the collection call returns
            // no configurations or returns a response of another type.
            List<Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.BPMCase> bpmCaseList = new List<Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.BPMCase>();
            RequestProperty reqProperty = new RequestProperty();
            // These two hold the status code and subcode of whichever call failed, so both failure
            // paths below can share them.
            string errorCode = string.Empty;
            string errorSubCode = string.Empty;

            // long.Parse throws FormatException if the workspace id is not numeric. The same
            // RequestProperty is reused for every per-case request below.
            reqProperty.WorkspaceId = long.Parse(workspace.getWorkSpaceID());
            // The request is prepared from reqProperty after the workspace id has been assigned to
            // it.
            GetBPMProcessesCollRequest getBPMProcessesCollReq = new GetBPMProcessesCollRequest();
            getBPMProcessesCollReq.bpmProcessesCollRequest(reqProperty);
            // The as cast turns a null reply, or one of an unexpected type, into null. Neither
            // check below then passes, and the method returns an empty list without raising
            // anything.
            GetBPMProcessesCollResponse response = m_communicator.Invoke(getBPMProcessesCollReq) as
                GetBPMProcessesCollResponse;
            //WSB call fail
            if (response != null && response.failureResponse != null)
            {
                // The service's status message becomes the exception message; code and subcode are
                // mapped separately below.
                WSBCommunicationException wsbCommEx = new WSBCommunicationException(response.failureResponse.m_status.message);
                errorCode = response.failureResponse.m_status.code;
                errorSubCode = response.failureResponse.m_status.subcode;
                // ConvertWSBErrorCode combines code and subcode into the error code used for the
                // web service destination.
                wsbCommEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubCode, ErrorCodeDestination.WebService);
                // HandleException is given the exception first, and the exception is then thrown
                // anyway. The caller therefore always sees a WSBCommunicationException when the
                // collection call reports a failure.
                ILCException.HandleException(wsbCommEx);
                throw wsbCommEx;
            }
            // An empty or missing configuration list is not an error; it yields an empty list.
            if (response != null && response.bpmConfigurationsResponse != null && response.bpmConfigurationsResponse.BPMCaseConfigurations != null &&
                response.bpmConfigurationsResponse.BPMCaseConfigurations.Length > 0)
            {
                // One round trip per configuration: ten configurations mean eleven calls in total,
                // counting the collection call.
                foreach (var bpmCase in response.bpmConfigurationsResponse.BPMCaseConfigurations)
                {
                    GetBPMProcesseEntityRequest getBPMProcElementEntityReq = new GetBPMProcesseEntityRequest();
                    // The configuration's Id is the key for fetching that case's full entity.
                    getBPMProcElementEntityReq.CaseId = bpmCase.Id;
                    getBPMProcElementEntityReq.bpmProcesseEntityRequest(reqProperty);
                    // As with the collection call, a null or differently typed reply is treated as
                    // having no case and is skipped.
                    GetBPMProcesseEntityResponse resp = m_communicator.Invoke(getBPMProcElementEntityReq) as GetBPMProcesseEntityResponse;
                    //WSB call fail
                    if (resp != null && resp.failureResponse != null)
                    {
                        // A failure on any single configuration aborts the whole method, and the
                        // cases already gathered in bpmCaseList are lost with it.
                        WSBCommunicationException wsbCommEx = new WSBCommunicationException(resp.failureResponse.m_status.message);
                        errorCode = resp.failureResponse.m_status.code;
                        errorSubCode = resp.failureResponse.m_status.subcode;
                        wsbCommEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubCode, ErrorCodeDestination.WebService);
                        ILCException.HandleException(wsbCommEx);
                        throw wsbCommEx;
                    }
                    if (resp != null && resp.bpmConfigurationsEntityResponse != null && resp.bpmConfigurationsEntityResponse.BPMCases != null &&
                        resp.bpmConfigurationsEntityResponse.BPMCases.Length > 0)
                    {
                        // Only the first case in each entity response is kept; any further entries
                        // are ignored.
                        bpmCaseList.Add(resp.bpmConfigurationsEntityResponse.BPMCases[0]);
                    }
                }
            }
            // The result follows the order of the configurations, minus those whose entity
            // response held no case.
            return bpmCaseList;
        }

        /// <summary>
        /// Returns one tuple per workflow that was actually created in the clone. It carries the
        /// new process id and the source workflow's case metadata, so the result can be shorter
        /// than the input. Null arguments or an empty array give an empty list.
        /// </summary>
        public List<Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.BPMWorkflowBusinessProcess> CopyBPMWorkflows(Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.BPMWorkflowBusinessProcess[] sourceBPMWorkflows, AbstractWorkspace sourceExchange, AbstractWorkspace cloneExchange)
        {
            // Gets one entry per successfully created clone, in the order of the input array.
            List<Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.BPMWorkflowBusinessProcess> bpmWorkflowBusinessProccessList = new List<Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.BPMWorkflowBusinessProcess>();

            // If either workspace is null, the whole input is skipped and an empty list comes
            // back; no exception is raised for that.
            if (sourceExchange != null && cloneExchange != null && sourceBPMWorkflows != null && sourceBPMWorkflows.Length > 0)
            {
                foreach (var wbpBPMWorkFlow in sourceBPMWorkflows)
                {
                    // Null entries in the array are skipped without affecting the others.
                    if (wbpBPMWorkFlow != null)
                    {
                        // A new RequestProperty is made for each workflow, because this one is
                        // switched from the source to the clone workspace and gets Xml assigned
                        // further down. Reusing it across iterations would carry both into the
                        // next read.
                        RequestProperty reqProperty = new RequestProperty();

                        string errorCode = string.Empty;
                        string errorSubCode = string.Empty;

                        //Getting Business Process to clone from source exchange
                        reqProperty.WorkspaceId = long.Parse(sourceExchange.getWorkSpaceID());

                        // The source process is looked up by both its process id and its
                        // definition id, taken from the input workflow.
                        GetBusinessProcessEntityRequest bpProcessEntityReq = new GetBusinessProcessEntityRequest();
                        bpProcessEntityReq.ProcessId = wbpBPMWorkFlow.BusinessProcessId;
                        bpProcessEntityReq.DefinitionId = wbpBPMWorkFlow.BusinessDefinitionId;
                        bpProcessEntityReq.GetBusinessProcessEntity(reqProperty);

                        // A null or mistyped reply fails the entity check below, so that workflow
                        // is skipped without any error.
                        GetBusinessProcessEntityResponse bpProcessResp = m_communicator.Invoke(bpProcessEntityReq) as GetBusinessProcessEntityResponse;

                        //WSB call fail
                        if (bpProcessResp != null && bpProcessResp.failureResponse != null)
                        {
                            // The message joins the process id and definition id with the service
                            // message. Unlike GetBPMProcesses, nothing is thrown after
                            // HandleException, so the loop goes on. This workflow is cloned only
                            // if the same response also carries a business process.
                            WSBCommunicationException wsbCommEx = new WSBCommunicationException("Getting workflow from source exchange failed (ProcessID + DefinitionID) -( " + wbpBPMWorkFlow.BusinessProcessId + "+" + wbpBPMWorkFlow.BusinessDefinitionId + bpProcessResp.failureResponse.m_status.message);
                            errorCode = bpProcessResp.failureResponse.m_status.code;
                            errorSubCode = bpProcessResp.failureResponse.m_status.subcode;
                            wsbCommEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubCode, ErrorCodeDestination.WebService);
                            ILCException.HandleException(wsbCommEx);
                        }
                        // Create workflow to clone

                        if (bpProcessResp != null && bpProcessResp.businessProcessEntityResponse != null && bpProcessResp.businessProcessEntityResponse.BusinessProcess != null)
                        {
                            // From here on, the same reqProperty addresses the clone workspace, so
                            // the create request lands there.
                            reqProperty.WorkspaceId = long.Parse(cloneExchange.getWorkSpaceID());

                            // This is the process read from the source workspace; it supplies the
                            // name, description, aspects and nodes for the new one.
                            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.BusinessProcessResponse sourceBPResp = bpProcessResp.businessProcessEntityResponse.BusinessProcess;

                            // The definition id comes from the input workflow, not from the
                            // fetched process, and stays the same in the clone.
                            BusinessProcessesCreateRequest bpCreateReq = new BusinessProcessesCreateRequest();
                            bpCreateReq.DefinitionId = wbpBPMWorkFlow.BusinessDefinitionId;
                            // A fresh process is built rather than sending the source object. Only
                            // name, description, aspects and rebuilt nodes are carried over, under
                            // the clone's workspace id.
                            bpCreateReq.BusinessProcess = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.BusinessProcessResponse();
                            // Name and description are copied unchanged, so the clone has the same
                            // process name as its source.
                            bpCreateReq.BusinessProcess.ProcessName = sourceBPResp.ProcessName;
                            bpCreateReq.BusinessProcess.Description = sourceBPResp.Description;
                            // This field takes the clone workspace id as the string from
                            // getWorkSpaceID, while reqProperty holds the same id parsed to a
                            // long.
                            bpCreateReq.BusinessProcess.WorkspaceId = cloneExchange.getWorkSpaceID();

                            // Aspects are rebuilt for the clone workspace by CreateAspects rather
                            // than copied as they are.
                            List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Aspect> aspectList = CreateAspects(sourceBPResp.Aspects, cloneExchange);
                            if (aspectList != null && aspectList.Count > 0)
                            {
                                bpCreateReq.BusinessProcess.Aspects = aspectList.ToArray();
                            }

                            //Copy Attachments first
                            CopyWorkflowAttachments(sourceBPResp.ProcessNodes, cloneExchange);

                            // By now CopyWorkflowAttachments has written CloneAttachmentId onto
                            // the links inside sourceBPResp.ProcessNodes, so the rebuild reads
                            // links that already hold their copied document ids. Source nodes
                            // whose parts all come out empty are dropped here.
                            List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.ProcessNodeResponse> processNodeList = (List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.ProcessNodeResponse>)CreateProcessNodes(sourceBPResp.ProcessNodes, cloneExchange);
                            // Aspects and nodes are only set when something was copied, so an
                            // empty source leaves those arrays null in the request rather than
                            // empty.
                            if (processNodeList != null && processNodeList.Count > 0)
                            {
                                bpCreateReq.BusinessProcess.ProcessNodes = processNodeList.ToArray();

                            }

                            // This wrapper request carries the serialized create request to the
                            // service.
                            CreateBusinessProcessesRequest cloneWorkflowRequest = new CreateBusinessProcessesRequest();

                            //Serialize Configuration Message
                            string bpCreateXml = SerializeToXml(bpCreateReq, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.BusinessProcessesCreateRequest));
                            // The create call sends the serialized request as XML in
                            // reqProperty.Xml. The reply is read as the same entity response type
                            // the read call uses.
                            reqProperty.Xml = bpCreateXml.Trim();
                            // The request is prepared from reqProperty after both the clone
                            // workspace id and the XML have been set on it.
                            cloneWorkflowRequest.createBusinessProcessesRequest(reqProperty);

                            // The same as-cast rule applies: a null or mistyped reply means no
                            // tuple is added for this workflow.
                            GetBusinessProcessEntityResponse cloneBPResp = m_communicator.Invoke(cloneWorkflowRequest) as GetBusinessProcessEntityResponse;

                            //WSB call fail
                            if (cloneBPResp != null && cloneBPResp.failureResponse != null)
                            {
                                // Reported but not thrown, like the read failure above; the next
                                // check then decides whether the workflow still counts as created.
                                WSBCommunicationException wsbCommEx = new WSBCommunicationException("Creating workflow to clone exchange failed (DefinitionID + processName) -( "+bpCreateReq.DefinitionId+ "+"+ sourceBPResp.ProcessName +  cloneBPResp.failureResponse.m_status.message);
                                errorCode = cloneBPResp.failureResponse.m_status.code;
                                errorSubCode = cloneBPResp.failureResponse.m_status.subcode;
                                wsbCommEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubCode, ErrorCodeDestination.WebService);
                                ILCException.HandleException(wsbCommEx);
                            }

                            // A clone counts as created only when the reply carries a non-empty
                            // ProcessId. A reply without one drops this workflow from the result
                            // even when no failure was reported.
                            if (cloneBPResp != null && cloneBPResp.businessProcessEntityResponse != null && cloneBPResp.businessProcessEntityResponse.BusinessProcess != null && !string.IsNullOrEmpty(cloneBPResp.businessProcessEntityResponse.BusinessProcess.ProcessId))
                            {
                                // Build return collection
                                Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.BPMWorkflowBusinessProcess bpmWorkflowBPTuple = new Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.BPMWorkflowBusinessProcess();

                                // This is the only field taken from the clone reply; it identifies
                                // the newly created process in the clone workspace.
                                bpmWorkflowBPTuple.BusinessProcessId = cloneBPResp.businessProcessEntityResponse.BusinessProcess.ProcessId;
                                // The definition id and case fields come from the source workflow;
                                // only BusinessProcessId comes from the clone.
                                bpmWorkflowBPTuple.BusinessDefinitionId = wbpBPMWorkFlow.BusinessDefinitionId;
                                // Case declaration name, description, enabled flag, status and
                                // order are copied from the input workflow, so the tuple keeps the
                                // source's case settings.
                                bpmWorkflowBPTuple.CaseDeclarationName = wbpBPMWorkFlow.CaseDeclarationName;
                                bpmWorkflowBPTuple.Description = wbpBPMWorkFlow.Description;
                                bpmWorkflowBPTuple.Enabled = wbpBPMWorkFlow.Enabled;
                                bpmWorkflowBPTuple.Status = wbpBPMWorkFlow.Status;
                                bpmWorkflowBPTuple.Order = wbpBPMWorkFlow.Order;
                                // A null CommonMetaData stays null on the tuple.
                                if (wbpBPMWorkFlow.CommonMetaData != null)
                                {
                                    // CommonMetaData is cloned rather than shared, so the result
                                    // does not alias the caller's objects.
                                    bpmWorkflowBPTuple.CommonMetaData = wbpBPMWorkFlow.CommonMetaData.Clone();
                                }
                                // The tuple is added only after every field is set. A workflow
                                // that fails at any earlier step of this iteration leaves the list
                                // unchanged.
                                bpmWorkflowBusinessProccessList.Add(bpmWorkflowBPTuple);
                            }
                        }
                    }
                }
            }
            // Skipped or failed workflows leave no entry, so index i here need not correspond to
            // index i of sourceBPMWorkflows.
            return bpmWorkflowBusinessProccessList;
        }

        /// <summary>
        /// Collects every attachment id from the instruction links of the four node kinds. It
        /// copies those documents into the clone workspace in one call, then writes the copied id
        /// back onto each source link as CloneAttachmentId. The source nodes are modified in place.
        /// </summary>
        private void CopyWorkflowAttachments(Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.ProcessNodeResponse[] sourceProcessNodes, AbstractWorkspace cloneExchange)
        {
            // Maps each source attachment id to its copied id. It starts as an empty string, and
            // stays that way for any document the copy call does not report back.
            Dictionary<string, string> originalIdCloneId = new Dictionary<string, string>();
            // Holds each attachment id once, in first-seen order, and the copy request is built
            // from it. The dictionary above serves both for de-duplication and for the later
            // lookup.
            List<string> workflowDocIdsList = new List<string>();
            // With null nodes or a null clone exchange, the method does nothing and no link is
            // changed.
            if (sourceProcessNodes != null && cloneExchange != null)
            {
                // The first pass gathers ids from the EventFork, VoteSelectionNode,
                // SubmissionNode2 and ApprovalNode2 parts of every node, in that order.
                foreach (var processNode in sourceProcessNodes)
                {
                    if (processNode != null)
                    {
                        // Each of the four blocks needs the whole chain of Instructions, Links and
                        // AttachmentLink to be present; a part missing any of them contributes no
                        // ids.
                        if (processNode.EventFork != null &&
                            processNode.EventFork.Instructions != null && processNode.EventFork.Instructions.Links != null && processNode.EventFork.Instructions.Links.AttachmentLink != null && processNode.EventFork.Instructions.Links.AttachmentLink.Length > 0)
                        {
                            foreach (var link in processNode.EventFork.Instructions.Links.AttachmentLink)
                            {
                                // The ContainsKey test removes duplicates across all parts and
                                // nodes. For example, links with ids d1, d2, d1 give
                                // workflowDocIdsList [d1, d2] and a dictionary with keys d1 and
                                // d2, both mapped to an empty string. Null or empty ids are
                                // skipped.
                                if (!string.IsNullOrEmpty(link.AttachmentId) && !originalIdCloneId.ContainsKey(link.AttachmentId))
                                {
                                    //copy Attachments
                                    originalIdCloneId.Add(link.AttachmentId, string.Empty);
                                    workflowDocIdsList.Add(link.AttachmentId);
                                }
                            }
                        }
                        // The vote node's instruction links are gathered the same way as the
                        // EventFork's.
                        if (processNode.VoteSelectionNode != null &&
                            processNode.VoteSelectionNode.Instructions != null && processNode.VoteSelectionNode.Instructions.Links != null && processNode.VoteSelectionNode.Instructions.Links.AttachmentLink != null && processNode.VoteSelectionNode.Instructions.Links.AttachmentLink.Length > 0)
                        {
                            foreach (var link in processNode.VoteSelectionNode.Instructions.Links.AttachmentLink)
                            {
                                if (!string.IsNullOrEmpty(link.AttachmentId) && !originalIdCloneId.ContainsKey(link.AttachmentId))
                                {
                                    //copy Attachments
                                    originalIdCloneId.Add(link.AttachmentId, string.Empty);
                                    workflowDocIdsList.Add(link.AttachmentId);
                                }
                            }
                        }
                        // The submission node's instruction links are gathered the same way.
                        if (processNode.SubmissionNode2 != null &&
                            processNode.SubmissionNode2.Instructions != null && processNode.SubmissionNode2.Instructions.Links != null && processNode.SubmissionNode2.Instructions.Links.AttachmentLink != null && processNode.SubmissionNode2.Instructions.Links.AttachmentLink.Length > 0)
                        {
                            foreach (var link in processNode.SubmissionNode2.Instructions.Links.AttachmentLink)
                            {
                                if (!string.IsNullOrEmpty(link.AttachmentId) && !originalIdCloneId.ContainsKey(link.AttachmentId))
                                {
                                    //copy Attachments
                                    originalIdCloneId.Add(link.AttachmentId, string.Empty);
                                    workflowDocIdsList.Add(link.AttachmentId);
                                }
                            }
                        }
                        // The approval node's instruction links are gathered the same way.
                        if (processNode.ApprovalNode2 != null && processNode.ApprovalNode2.Instructions != null && processNode.ApprovalNode2.Instructions.Links != null && processNode.ApprovalNode2.Instructions.Links.AttachmentLink != null && processNode.ApprovalNode2.Instructions.Links.AttachmentLink.Length > 0)
                        {
                            foreach (var link in processNode.ApprovalNode2.Instructions.Links.AttachmentLink)
                            {
                                if (!string.IsNullOrEmpty(link.AttachmentId) && !originalIdCloneId.ContainsKey(link.AttachmentId))
                                {
                                    //copy Attachments
                                    originalIdCloneId.Add(link.AttachmentId, string.Empty);
                                    workflowDocIdsList.Add(link.AttachmentId);
                                }
                            }
                        }
                    }
                }
                // No copy call is made when no link has an attachment id, and no CloneAttachmentId
                // is then set.
                if (workflowDocIdsList.Count > 0)
                {
                    // This RequestProperty is separate from any the caller uses, so setting its
                    // workspace and Xml here does not touch theirs.
                    RequestProperty reqProperty = new RequestProperty();

                    // These are only used by the failure report below.
                    string errorCode = string.Empty;
                    string errorSubCode = string.Empty;

                    // The documents are read from the clone exchange's source workspace, while
                    // DestWorkspaceId below names the clone workspace itself.
                    reqProperty.WorkspaceId = long.Parse(cloneExchange.getSourceWorkSpaceID());

                    // This inner request lists the documents; it is serialized to XML rather than
                    // sent as it is.
                    WorkflowDocumentsCopyRequest workflowDocCopyReq = new WorkflowDocumentsCopyRequest();
                    // One entity is made per gathered id.
                    List<Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.Entity> entityList = new List<Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.Entity>();
                    foreach (string wfDocId in workflowDocIdsList)
                    {
                        // The list holds only non-empty ids, so every id becomes an entity here.
                        if (!string.IsNullOrEmpty(wfDocId))
                        {
                            Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.Entity entity = new Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.Entity();
                            // The id is sent untrimmed, exactly as found on the link.
                            entity.Id = wfDocId;
                            // Every entity is sent with the type WORKFLOWDOCUMENT.
                            entity.Type = "WORKFLOWDOCUMENT";
                            entityList.Add(entity);
                        }
                    }
                    if (entityList.Count > 0)
                    {
                        // All ids go into one request, so every attachment of the process is
                        // copied in a single call.
                        workflowDocCopyReq.EntityIds = entityList.ToArray();
                        // This wrapper request is sent to the service; it carries the XML and the
                        // destination workspace.
                        CopyWorkflowDocumentsRequest copyRequest = new CopyWorkflowDocumentsRequest();

                        //Serialize Configuration Message
                        string copyWorkFlowDocXml = SerializeToXml(workflowDocCopyReq, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.WorkflowDocumentsCopyRequest));
                        // The entity list travels as trimmed XML in reqProperty.Xml, while the
                        // destination workspace is set on the wrapper request below.
                        reqProperty.Xml = copyWorkFlowDocXml.Trim();

                        // The clone workspace id is passed as the string from getWorkSpaceID, not
                        // parsed like WorkspaceId.
                        copyRequest.DestWorkspaceId = cloneExchange.getWorkSpaceID();
                        // The request is prepared after both the XML and the destination workspace
                        // id have been set.
                        copyRequest.copyWorkflowDocumentsRequest(reqProperty);

                        // A null or mistyped reply leaves every dictionary value empty, so each
                        // link later gets an empty CloneAttachmentId.
                        CopyWorkflowDocumentsResponse response = m_communicator.Invoke(copyRequest) as CopyWorkflowDocumentsResponse;

                        //WSB call fail
                        if (response != null && response.failureResponse != null)
                        {
                            // Not thrown: after a reported failure, the method still runs the
                            // write-back pass. That pass sets each link from the dictionary, which
                            // is empty for every id the reply did not pair up.
                            WSBCommunicationException wsbCommEx = new WSBCommunicationException("Copy workflow attachment to clone exchange failed" + response.failureResponse.m_status.message);
                            errorCode = response.failureResponse.m_status.code;
                            errorSubCode = response.failureResponse.m_status.subcode;
                            wsbCommEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubCode, ErrorCodeDestination.WebService);
                            ILCException.HandleException(wsbCommEx);
                        }
                        if (response != null && response.workflowDocumentsCopyResponse != null && response.workflowDocumentsCopyResponse.CopyResponses != null && response.workflowDocumentsCopyResponse.CopyResponses.Length > 0)
                        {
                            // Each reply entry pairs a source entity with its copied entity.
                            // Because the pairing goes by id, the order of the replies does not
                            // matter.
                            foreach (var copyResp in response.workflowDocumentsCopyResponse.CopyResponses)
                            {
                                // Only pairs with both a source id and a copied id are recorded;
                                // partial entries are skipped.
                                if (copyResp != null && copyResp.CopiedEntity != null && !string.IsNullOrEmpty(copyResp.CopiedEntity.Id) && copyResp.SourceEntity != null && !string.IsNullOrEmpty(copyResp.SourceEntity.Id))
                                {
                                    // Ids from the reply are trimmed before use. A source id that
                                    // matches a key only after trimming still overwrites that key,
                                    // but one that differs in other ways adds a new key and leaves
                                    // the original empty.
                                    originalIdCloneId[copyResp.SourceEntity.Id.Trim()] = copyResp.CopiedEntity.Id.Trim();
                                }
                            }
                        }
                        //Now update clone Id in processNodeResponse
                        foreach (var processNode in sourceProcessNodes)
                        {
                            // The second pass walks the same nodes and links and writes each
                            // link's copied id onto it in place.
                            if (processNode != null)
                            {
                                if (processNode.EventFork != null &&
                                    processNode.EventFork.Instructions != null && processNode.EventFork.Instructions.Links != null && processNode.EventFork.Instructions.Links.AttachmentLink != null && processNode.EventFork.Instructions.Links.AttachmentLink.Length > 0)
                                {
                                    foreach (var link in processNode.EventFork.Instructions.Links.AttachmentLink)
                                    {
                                        // The indexer finds a key here because the first pass
                                        // added every non-empty link id as a key. For example, a
                                        // link with AttachmentId d1 and a reply pairing source "
                                        // d1 " with copied "c7" set key d1 to c7, so this link
                                        // gets CloneAttachmentId c7.
                                        if (!string.IsNullOrEmpty(link.AttachmentId))
                                        {
                                            link.CloneAttachmentId = originalIdCloneId[link.AttachmentId];
                                        }
                                    }
                                }
                                // The vote node's links are written back the same way.
                                if (processNode.VoteSelectionNode != null &&
                                    processNode.VoteSelectionNode.Instructions != null && processNode.VoteSelectionNode.Instructions.Links != null && processNode.VoteSelectionNode.Instructions.Links.AttachmentLink != null && processNode.VoteSelectionNode.Instructions.Links.AttachmentLink.Length > 0)
                                {
                                    foreach (var link in processNode.VoteSelectionNode.Instructions.Links.AttachmentLink)
                                    {
                                        if (!string.IsNullOrEmpty(link.AttachmentId))
                                        {
                                            link.CloneAttachmentId = originalIdCloneId[link.AttachmentId];
                                        }
                                    }
                                }
                                // The submission node's links are written back the same way.
                                if (processNode.SubmissionNode2 != null &&
                                    processNode.SubmissionNode2.Instructions != null && processNode.SubmissionNode2.Instructions.Links != null && processNode.SubmissionNode2.Instructions.Links.AttachmentLink != null && processNode.SubmissionNode2.Instructions.Links.AttachmentLink.Length > 0)
                                {
                                    foreach (var link in processNode.SubmissionNode2.Instructions.Links.AttachmentLink)
                                    {
                                        if (!string.IsNullOrEmpty(link.AttachmentId))
                                        {
                                            link.CloneAttachmentId = originalIdCloneId[link.AttachmentId];
                                        }
                                    }
                                }
                                // The approval node's links are written back the same way.
                                if (processNode.ApprovalNode2 != null && processNode.ApprovalNode2.Instructions != null && processNode.ApprovalNode2.Instructions.Links != null && processNode.ApprovalNode2.Instructions.Links.AttachmentLink != null && processNode.ApprovalNode2.Instructions.Links.AttachmentLink.Length > 0)
                                {
                                    foreach (var link in processNode.ApprovalNode2.Instructions.Links.AttachmentLink)
                                    {
                                        if (!string.IsNullOrEmpty(link.AttachmentId))
                                        {
                                            link.CloneAttachmentId = originalIdCloneId[link.AttachmentId];
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds each source node with only the parts that yielded content. A node whose four
        /// parts all come out empty is left out of the result, so the list may be shorter than the
        /// input.
        /// </summary>
        private List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.ProcessNodeResponse> CreateProcessNodes(Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.ProcessNodeResponse[] sourceProcessNodes, AbstractWorkspace cloneExchange)
        {
            // Rebuilt nodes are kept in source order.
            List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.ProcessNodeResponse> processNodeRespList = new List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.ProcessNodeResponse>();
            // A null or empty source array, or a null clone exchange, yields an empty list, and
            // the caller then leaves ProcessNodes unset.
            if (sourceProcessNodes != null && sourceProcessNodes.Length > 0 && cloneExchange != null)
            {
                foreach (var processNode in sourceProcessNodes)
                {
                    // Null entries are skipped.
                    if (processNode != null)
                    {
                        // A fresh node object is built for each source node; source nodes are only
                        // read, so the create request gets just the parts rebuilt below.
                        Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.ProcessNodeResponse processNodeResp = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.ProcessNodeResponse();
                        // Node id and name are copied as is; only the node parts are rebuilt.
                        processNodeResp.NodeDescId = processNode.NodeDescId;
                        processNodeResp.NodeName = processNode.NodeName;
                        // Each of the four parts is rebuilt on its own, and a null part in the
                        // source stays null in the clone.
                        if (processNode.EventFork != null)
                        {

                            // Stays null unless the keep test below passes.
                            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.EventFork eventFork = null;
                            // Instructions, actor rules and properties are rebuilt for the clone
                            // workspace through their helper methods.
                            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Instructions ef_instructions = CreateInstructions(processNode.EventFork.Instructions, cloneExchange);
                            List<Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.CaseRule> ef_actorRules = CreateActorRules(processNode.EventFork.ActorRules, cloneExchange);
                            // This list is used with Count and ToArray without a null check, so
                            // CreateProperties has to return a list, empty when there is nothing
                            // to copy.
                            List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Property> ef_properties = CreateProperties(processNode.EventFork.Properties, cloneExchange);

                            // An EventFork is kept when it has instructions, at least one actor
                            // rule, or at least one property. Otherwise it is dropped from the
                            // clone.
                            if (ef_instructions != null || (ef_actorRules != null && ef_actorRules.Count > 0) || ef_properties.Count > 0)
                            {
                                eventFork = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.EventFork();
                                eventFork.Instructions = ef_instructions;
                                // A null actor-rule list stays null on the node instead of
                                // becoming an empty array.
                                eventFork.ActorRules = ef_actorRules != null ? ef_actorRules.ToArray() : null;
                                // Properties is always an array on a kept part. It is empty when
                                // only instructions or actor rules survived.
                                eventFork.Properties = ef_properties.ToArray();

                                processNodeResp.EventFork = eventFork;
                            }
                        }

                        // The rebuilt vote node carries only instructions and selection criteria
                        // into the clone.
                        if (processNode.VoteSelectionNode != null)
                        {
                            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.VoteSelectionNode voteSelectNode = null;
                            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Instructions vs_instructions = CreateInstructions(processNode.VoteSelectionNode.Instructions, cloneExchange);
                            // Criteria are rebuilt tranche by tranche, with Consent copied along
                            // with them.
                            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.VoteSelectionCriteria voteSelectCriteria = CreateVoteSelectionCriteria(processNode.VoteSelectionNode.VoteSelectionCriteria, cloneExchange);

                            // The vote node is kept if either instructions or criteria survive.
                            // Criteria are null when no tranche could be copied.
                            if (vs_instructions != null || (voteSelectCriteria != null))
                            {
                                // Whichever field did not survive is null on the kept node.
                                voteSelectNode = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.VoteSelectionNode();
                                voteSelectNode.Instructions = vs_instructions;
                                voteSelectNode.VoteSelectionCriteria = voteSelectCriteria;
                                processNodeResp.VoteSelectionNode = voteSelectNode;
                            }
                        }

                        // The submission node is rebuilt the same way as the EventFork, using the
                        // same three helpers.
                        if (processNode.SubmissionNode2 != null)
                        {
                            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.SubmissionNode2 submissionNode2 = null;
                            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Instructions sn_instructions = CreateInstructions(processNode.SubmissionNode2.Instructions, cloneExchange);
                            List<Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.CaseRule> sn_actorRules = CreateActorRules(processNode.SubmissionNode2.ActorRules, cloneExchange);
                            // The same list rule as for the EventFork properties applies: no null
                            // check before Count and ToArray.
                            List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Property> sn_properties = CreateProperties(processNode.SubmissionNode2.Properties, cloneExchange);

                            // Same keep rule as the EventFork: instructions, actor rules or
                            // properties must yield something.
                            if (sn_instructions != null || (sn_actorRules != null && sn_actorRules.Count > 0) || sn_properties.Count > 0)
                            {
                                submissionNode2 = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.SubmissionNode2();
                                submissionNode2.Instructions = sn_instructions;
                                submissionNode2.ActorRules = sn_actorRules != null ? sn_actorRules.ToArray() : null;
                                submissionNode2.Properties = sn_properties.ToArray();

                                processNodeResp.SubmissionNode2 = submissionNode2;
                            }
                        }
                        // The approval node is rebuilt the same way as the EventFork.
                        if (processNode.ApprovalNode2 != null)
                        {
                            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.ApprovalNode2 approvalNode2 = null;
                            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Instructions an_instructions = CreateInstructions(processNode.ApprovalNode2.Instructions, cloneExchange);
                            List<Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.CaseRule> an_actorRules = CreateActorRules(processNode.ApprovalNode2.ActorRules, cloneExchange);
                            // The same list rule applies here.
                            List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Property> an_properties = CreateProperties(processNode.ApprovalNode2.Properties, cloneExchange);

                            // Same keep rule as the EventFork: instructions, actor rules or
                            // properties must yield something.
                            if (an_instructions != null || (an_actorRules != null && an_actorRules.Count > 0) || an_properties.Count > 0)
                            {
                                approvalNode2 = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.ApprovalNode2();
                                approvalNode2.Instructions = an_instructions;
                                approvalNode2.ActorRules = an_actorRules != null ? an_actorRules.ToArray() : null;
                                approvalNode2.Properties = an_properties.ToArray();

                                processNodeResp.ApprovalNode2 = approvalNode2;
                            }
                        }
                        // A node is added only if at least one of its four parts was kept.
                        if (processNodeResp.EventFork != null || processNodeResp.VoteSelectionNode != null || processNodeResp.SubmissionNode2 != null || processNodeResp.ApprovalNode2 != null)
                        {
                            // For example, a node whose only part is an EventFork with no
                            // instructions, actor rules or properties ends up with all four parts
                            // null and is not added.
                            processNodeRespList.Add(processNodeResp);
                        }
                    }
                }
            }
            // Can be empty even for a non-empty input, when no node kept any part.
            return processNodeRespList;
        }

        /// <summary>
        /// Returns null unless at least one non-null tranche is copied. In that case Consent is not
        /// carried over either.
        /// </summary>
        private Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.VoteSelectionCriteria CreateVoteSelectionCriteria(Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.VoteSelectionCriteria sourceVoteSelectCriteria, AbstractWorkspace cloneExchange)
        {
            // Stays null on every early exit.
            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.VoteSelectionCriteria voteSelectCriteria = null;
            // Tranches are collected first, so the criteria object is created only when at least
            // one tranche exists.
            List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Tracnche> tranchesList = new List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Tracnche>();
            // A null clone exchange, or a null or empty Tranches array, returns null.
            if (sourceVoteSelectCriteria != null && cloneExchange != null && sourceVoteSelectCriteria.Tranches != null && sourceVoteSelectCriteria.Tranches.Length > 0)
            {
                foreach (var tranche in sourceVoteSelectCriteria.Tranches)
                {
                    // Null tranches are skipped; for example, [null, t1] yields one tranche.
                    if (tranche != null)
                    {
                        // The copy keeps only the name, the commitment agreement and the two
                        // option sets.
                        Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Tracnche tranchObj = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Tracnche();
                        tranchObj.Name = tranche.Name;
                        tranchObj.CommitmentAgreement = tranche.CommitmentAgreement;
                        // A new option set is built holding only Set1 and Set2; a missing option
                        // set stays null.
                        if (tranche.VoteExtensionOptionSet != null)
                        {
                            // A new option set object is built, so the clone does not share the
                            // source's option set object.
                            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.VoteExtensionOptionSet voteExtOptionSet = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.VoteExtensionOptionSet();
                            voteExtOptionSet.Set1 = tranche.VoteExtensionOptionSet.Set1;
                            voteExtOptionSet.Set2 = tranche.VoteExtensionOptionSet.Set2;
                            tranchObj.VoteExtensionOptionSet = voteExtOptionSet;
                        }
                        tranchesList.Add(tranchObj);
                    }
                }
                // For example, tranches [null, null] leave the list empty, so null is returned
                // even though Tranches had two entries.
                if (tranchesList.Count > 0)
                {
                    voteSelectCriteria = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.VoteSelectionCriteria();
                    voteSelectCriteria.Tranches = tranchesList.ToArray();
                    // Consent is carried over only when at least one tranche was kept.
                    voteSelectCriteria.Consent = sourceVoteSelectCriteria.Consent;
                }
            }
            return voteSelectCriteria;
        }

        /// <summary>
        /// Returns null when neither links nor properties produce anything. Callers use null to
        /// mean that a node part has no instructions.
        /// </summary>
        private Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Instructions CreateInstructions(Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Instructions sourceInstructions, AbstractWorkspace cloneExchange)
        {
            // Stays null unless links or properties survive the rebuild.
            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Instructions instructions = null;
            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Links links = null;
            // Starts as an empty list so the Count test below works when the source has no
            // properties.
            List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Property> instructionPropertyList = new List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Property>();
            if (sourceInstructions != null)
            {
                if (sourceInstructions.Links != null || sourceInstructions.Properties != null)
                {
                    if (sourceInstructions.Links != null)
                    {
                        // A null result from CreateLinks counts as no links in the test below.
                        links = CreateLinks(sourceInstructions.Links, cloneExchange);
                    }
                    if (sourceInstructions.Properties != null)
                    {
                        // This replaces the empty starting list, so CreateProperties must return a
                        // list here as well.
                        instructionPropertyList = CreateProperties(sourceInstructions.Properties, cloneExchange);
                    }
                }
            }
            // Properties are always set as an array when instructions are returned; it is empty if
            // only links survived.
            if (links != null || instructionPropertyList.Count > 0)
            {
                // For example, a source whose links rebuild to null and whose two properties
                // rebuild to two gives Instructions with Links null and a two-element Properties
                // array.
                instructions = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Instructions();
                instructions.Links = links;
                instructions.Properties = instructionPropertyList.ToArray();
            }
            // Callers check this for null to decide whether the node part keeps its instructions.
            return instructions;
        }
    }
}
