/*
 * Copies BPM workflows from one ARC workspace to another, and lists the BPM cases of a workspace,
 * by sending request objects that carry a RequestProperty through m_communicator.Invoke.
 * GetBPMProcesses fetches a case collection and then one entity per case. CopyBPMWorkflows reads
 * each source business process and first has CopyWorkflowAttachments copy the workflow documents
 * its nodes link to, writing the new ids into those links in place. It then rebuilds the nodes
 * through CreateProcessNodes and its helpers, serializes the clone to XML and creates it in the
 * clone workspace. The helpers return null or an empty list when nothing is left to copy, so empty
 * parts are dropped rather than sent. Server failures become a WSBCommunicationException passed to
 * ILCException.HandleException; the listing method throws them, while the copy path carries on
 * with the next item.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using System.Xml.Serialization;
using System.Security.Cryptography;
using Lanvivio.Common.Utilities;
using System.Xml;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using System.Linq;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// This class defines the protocol for communication between the ARC server and communicating Application.
    /// </summary>
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Lists the BPM cases of a workspace by asking the server for the case collection and
        /// then, for each case, for its entity, keeping the first BPMCase of each entity reply. Any
        /// failure reply throws, so a caller gets either the whole list or an exception, never a
        /// partial list. An empty list comes back when the collection holds no configurations.
        /// </summary>
        public List<BPMCase> GetBPMProcesses(AbstractWorkspace workspace)
        {
            List<BPMCase> bpmCases = new List<BPMCase>();
            RequestProperty requestProperty = new RequestProperty();
            string errorCode = string.Empty;
            string errorSubcode = string.Empty;

            // long.Parse throws on a workspace id that is not a decimal number within the long
            // range, before any request is sent. The same RequestProperty is reused for every
            // entity request in the loop below.
            requestProperty.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

            GetBPMProcessesCollRequest collRequest = new GetBPMProcessesCollRequest();
            collRequest.bpmProcessesCollRequest(requestProperty);
            // The as cast yields null for a reply of another type; the null-conditional checks
            // below then treat it like an empty reply, and the method returns an empty list.
            GetBPMProcessesCollResponse collResponse = m_communicator.Invoke(collRequest) as GetBPMProcessesCollResponse;

            if (collResponse?.failureResponse != null)
            {
                WSBCommunicationException exception = new WSBCommunicationException(collResponse.failureResponse.m_status.message);
                errorCode = collResponse.failureResponse.m_status.code;
                errorSubcode = collResponse.failureResponse.m_status.subcode;
                // The error code is built from both the code and the subcode of the failure
                // status, for ErrorCodeDestination.WSB. HandleException is called before the
                // throw, so it sees the exception whether or not a caller later catches it.
                exception.ErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubcode, ErrorCodeDestination.WSB);
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(exception);
                throw exception;
            }

            //fetch entity to findout BPM type
            if (collResponse?.bpmConfigurationsResponse?.BPMCaseConfigurations != null && collResponse.bpmConfigurationsResponse.BPMCaseConfigurations.Length > 0)
            {
                // Each configuration costs one extra round trip: for three configurations, four
                // requests are sent in all.
                foreach (BPMCase caseResp in collResponse.bpmConfigurationsResponse.BPMCaseConfigurations)
                {
                    //Fetch bpm entity
                    GetBPMProcesseEntityRequest entityRequest = new GetBPMProcesseEntityRequest();
                    // The case id selects the entity, and the workspace comes from the shared
                    // requestProperty set above.
                    entityRequest.CaseId = caseResp.Id;
                    entityRequest.bpmProcesseEntityRequest(requestProperty);

                    GetBPMProcesseEntityResponse entityResponse = m_communicator.Invoke(entityRequest) as GetBPMProcesseEntityResponse;

                    // A failure on any one case throws out of the loop, and the cases already
                    // collected are discarded.
                    if (entityResponse?.failureResponse != null)
                    {
                        WSBCommunicationException exception = new WSBCommunicationException(entityResponse.failureResponse.m_status.message);
                        errorCode = entityResponse.failureResponse.m_status.code;
                        errorSubcode = entityResponse.failureResponse.m_status.subcode;
                        exception.ErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubcode, ErrorCodeDestination.WSB);
                        Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(exception);
                        throw exception;
                    }

                    //Now find CaseType
                    if (entityResponse?.bpmConfigurationsEntityResponse?.BPMCases != null && entityResponse.bpmConfigurationsEntityResponse.BPMCases.Length > 0)
                    {
                        //Found the type return this
                        bpmCases.Add(entityResponse.bpmConfigurationsEntityResponse.BPMCases[0]);
                    }
                }
            }
            // Cases whose entity reply has no BPMCases are left out, so the list can be shorter
            // than the configuration array. When a reply holds several, only the first is kept.
            return bpmCases;
        }

        /// <summary>
        /// Clones each given workflow's business process into cloneExchange and returns descriptors
        /// for the clones that the server created with a process id. Null entries, processes not
        /// found in sourceExchange and failed creations are skipped, so the result can be shorter
        /// than the input; the successful ones keep the input order. With a null workspace or a
        /// null or empty array, no request is sent and an empty list comes back.
        /// </summary>
        public List<BPMWorkflowBusinessProcess> CopyBPMWorkflows(BPMWorkflowBusinessProcess[] sourceBPMWorkflows, AbstractWorkspace sourceExchange, AbstractWorkspace cloneExchange)
        {
            List<BPMWorkflowBusinessProcess> clonedBPMWFs = new List<BPMWorkflowBusinessProcess>();

            //We do clone only if both source and clone workspaces are not null and there ae business processes
            if (sourceExchange != null && cloneExchange != null && sourceBPMWorkflows != null && sourceBPMWorkflows.Length > 0)
            {
                foreach (BPMWorkflowBusinessProcess bpmWf in sourceBPMWorkflows)
                {
                    if (bpmWf != null)
                    {
                        //First get BPM object from source exchange
                        RequestProperty rp = new RequestProperty();
                        string errorCode = string.Empty;
                        string errorSubcode = string.Empty;

                        // Each workflow gets its own RequestProperty. It is first pointed at the
                        // source workspace for the read and later switched to the clone workspace
                        // for the create.
                        rp.WorkspaceId = long.Parse(sourceExchange.getWorkSpaceID());

                        GetBusinessProcessEntityRequest entityRequest = new GetBusinessProcessEntityRequest();
                        // The source process is looked up by both its process id and its
                        // definition id.
                        entityRequest.ProcessId = bpmWf.BusinessProcessId;
                        entityRequest.DefinitionId = bpmWf.BusinessDefinitionId;
                        entityRequest.GetBusinessProcessEntity(rp);

                        GetBusinessProcessEntityResponse entityResponse = m_communicator.Invoke(entityRequest) as GetBusinessProcessEntityResponse;

                        // Unlike in GetBPMProcesses, the failure is only passed to HandleException
                        // and not thrown. Processing goes on to the check below, which skips this
                        // workflow when the reply carries no business process.
                        if (entityResponse?.failureResponse != null)
                        {
                            WSBCommunicationException exception = new WSBCommunicationException("Getting workflow from source exchange failed (ProcessID + DefinitionID) -( " + bpmWf.BusinessProcessId + "+" + bpmWf.BusinessDefinitionId + entityResponse.failureResponse.m_status.message);
                            errorCode = entityResponse.failureResponse.m_status.code;
                            errorSubcode = entityResponse.failureResponse.m_status.subcode;
                            exception.ErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubcode, ErrorCodeDestination.WSB);
                            Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(exception);
                        }

                        if (entityResponse?.businessProcessEntityResponse?.BusinessProcess != null)
                        {
                            //Found the source object
                            rp.WorkspaceId = long.Parse(cloneExchange.getWorkSpaceID());
                            // From here on rp points at the clone workspace, so the create request
                            // sent below goes to cloneExchange.
                            BusinessProcessResponse businessProc = entityResponse.businessProcessEntityResponse.BusinessProcess;

                            //Clone businessProc to new Entity
                            BusinessProcessesCreateRequest clonedRequest = new BusinessProcessesCreateRequest();
                            // The clone keeps the source definition id, and only the name,
                            // description and clone workspace id are set on the new
                            // BusinessProcessResponse. The source process id is left unset; the id
                            // used for the clone is the one returned in the create reply.
                            clonedRequest.DefinitionId = bpmWf.BusinessDefinitionId;

                            clonedRequest.BusinessProcess = new BusinessProcessResponse();
                            clonedRequest.BusinessProcess.ProcessName = businessProc.ProcessName;
                            clonedRequest.BusinessProcess.Description = businessProc.Description;
                            clonedRequest.BusinessProcess.WorkspaceId = cloneExchange.getWorkSpaceID();

                            //We found wf so sending aspects data
                            List<Aspect> newAspects = CreateAspects(businessProc.Aspects, cloneExchange);
                            // newAspects?.Count > 0 is false for a null list as well as for an
                            // empty one, so Aspects stays unset in either case.
                            if (newAspects?.Count > 0)
                            {
                                clonedRequest.BusinessProcess.Aspects = newAspects.ToArray();
                            }

                            // This must run before CreateProcessNodes. It copies the linked
                            // workflow documents into the clone workspace and writes their new ids
                            // into CloneAttachmentId on the source nodes' attachment links in
                            // place, so the nodes handed on next already carry them.
                            CopyWorkflowAttachments(businessProc.ProcessNodes, cloneExchange);
                            List<ProcessNodeResponse> newProcessNodes = CreateProcessNodes(businessProc.ProcessNodes, cloneExchange);
                            // CreateProcessNodes always returns a list, so Count is read without a
                            // null test; an empty list leaves ProcessNodes unset.
                            if (newProcessNodes.Count > 0)
                            {
                                clonedRequest.BusinessProcess.ProcessNodes = newProcessNodes.ToArray();
                            }

                            //Create an entity on the destination exchange
                            CreateBusinessProcessesRequest procRequest = new CreateBusinessProcessesRequest();
                            // The clone is sent as trimmed XML in rp.Xml rather than as typed
                            // fields, serialized with the request's own type.
                            string requestXml = SerializeToXml(clonedRequest, typeof(BusinessProcessesCreateRequest));
                            rp.Xml = requestXml.Trim();
                            procRequest.createBusinessProcessesRequest(rp);

                            // The create reply is read as the same response type as the entity
                            // fetch, and its failure is again reported without throwing.
                            GetBusinessProcessEntityResponse response = m_communicator.Invoke(procRequest) as GetBusinessProcessEntityResponse;
                            if (response?.failureResponse != null)
                            {
                                WSBCommunicationException exception = new WSBCommunicationException("Creating workflow to clone exchange failed (DefinitionID + processName) -( " + clonedRequest.DefinitionId + "+" + businessProc.ProcessName + response.failureResponse.m_status.message);
                                errorCode = response.failureResponse.m_status.code;
                                errorSubcode = response.failureResponse.m_status.subcode;
                                exception.ErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubcode, ErrorCodeDestination.WSB);
                                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(exception);
                            }

                            // Success is judged only by a non-empty ProcessId in the reply;
                            // without one, nothing is added for this workflow.
                            if (response?.businessProcessEntityResponse?.BusinessProcess != null && !string.IsNullOrEmpty(response.businessProcessEntityResponse.BusinessProcess.ProcessId))
                            {
                                //OK workflow created
                                BPMWorkflowBusinessProcess newWorkflow = new BPMWorkflowBusinessProcess();
                                // The descriptor keeps the source workflow's definition id, case
                                // declaration name, description, enabled flag, status and order,
                                // and takes only the process id from the created clone.
                                newWorkflow.BusinessProcessId = response.businessProcessEntityResponse.BusinessProcess.ProcessId;
								newWorkflow.BusinessDefinitionId = bpmWf.BusinessDefinitionId;
								newWorkflow.CaseDeclarationName = bpmWf.CaseDeclarationName;
								newWorkflow.Description = bpmWf.Description;
								newWorkflow.Enabled = bpmWf.Enabled;
								newWorkflow.Status = bpmWf.Status;
								newWorkflow.Order = bpmWf.Order;
                                //Now copy over custom metadata
                                if (bpmWf.CommonMetaData != null)
                                {
                                    // CommonMetaData goes through Clone() instead of being
                                    // assigned directly; it stays null when the source has none.
                                    newWorkflow.CommonMetaData = bpmWf.CommonMetaData.Clone();
                                }
                                clonedBPMWFs.Add(newWorkflow);
                            }
                        }
                    }
                }
            }
            // An empty list means that no workflow was cloned, whether because of the argument
            // checks or because every item was skipped.
            return clonedBPMWFs;
        }

        /* WF Atachments creation
         * Step 1: Cmbine all attachment ids in workflow
         * Step 2: Copy documents of all these attachment Id
         * This creates new WFDocuments
         * Step 3: Using copy response updates and modify attachment Id to actual cloned WFdocument ids
         * */
        private void CopyWorkflowAttachments(ProcessNodeResponse[] sourceProcessNodes, AbstractWorkspace cloneExchange)
        {
            //Here we will use dictionary to store result
            Dictionary<string, string> oldAttachmentClonedIds = new Dictionary<string, string>();
            // The dictionary maps each source attachment id to its cloned id and holds
            // string.Empty until the copy reply fills it in. The list keeps the same ids in
            // first-seen order for building the request.
            List<string> oldAttachmentIds = new List<string>();

            //Trace the workflow and identify attachments
            if (sourceProcessNodes != null && cloneExchange != null)
            {
                // First pass: the EventFork, VoteSelectionNode, SubmissionNode2 and ApprovalNode2
                // of every node are scanned for Instructions.Links.AttachmentLink entries, and
                // links with a null or empty AttachmentId are ignored. For example, links A, B, A
                // across the nodes give the dictionary {A: "", B: ""} and the list [A, B].
                foreach (ProcessNodeResponse procNode in sourceProcessNodes)
                {
                    if (procNode != null)
                    {
                        // The ?. chain makes a missing Instructions, Links or AttachmentLink array
                        // count as having no attachments.
                        if (procNode.EventFork != null)
                        {
                            if (procNode.EventFork.Instructions?.Links?.AttachmentLink != null && procNode.EventFork.Instructions.Links.AttachmentLink.Length > 0)
                            {
                                foreach (AttachmentLink attLink in procNode.EventFork.Instructions.Links.AttachmentLink)
                                {
                                    if (!string.IsNullOrEmpty(attLink.AttachmentId) && !oldAttachmentClonedIds.ContainsKey(attLink.AttachmentId))
                                    {
                                        // An id already collected from any of the four node kinds
                                        // or nodes is skipped, so each id is added only once.
                                        oldAttachmentClonedIds.Add(attLink.AttachmentId, string.Empty);
                                        oldAttachmentIds.Add(attLink.AttachmentId);
                                    }
                                }
                            }
                        }

                        // The same collection step as for EventFork, applied to the vote selection
                        // node.
                        if (procNode.VoteSelectionNode != null)
                        {
                            if (procNode.VoteSelectionNode.Instructions?.Links?.AttachmentLink != null && procNode.VoteSelectionNode.Instructions.Links.AttachmentLink.Length > 0)
                            {
                                foreach (AttachmentLink attLink in procNode.VoteSelectionNode.Instructions.Links.AttachmentLink)
                                {
                                    if (!string.IsNullOrEmpty(attLink.AttachmentId) && !oldAttachmentClonedIds.ContainsKey(attLink.AttachmentId))
                                    {
                                        oldAttachmentClonedIds.Add(attLink.AttachmentId, string.Empty);
                                        oldAttachmentIds.Add(attLink.AttachmentId);
                                    }
                                }
                            }
                        }

                        // The same collection step, applied to the submission node.
                        if (procNode.SubmissionNode2 != null)
                        {
                            if (procNode.SubmissionNode2.Instructions?.Links?.AttachmentLink != null && procNode.SubmissionNode2.Instructions.Links.AttachmentLink.Length > 0)
                            {
                                foreach (AttachmentLink attLink in procNode.SubmissionNode2.Instructions.Links.AttachmentLink)
                                {
                                    if (!string.IsNullOrEmpty(attLink.AttachmentId) && !oldAttachmentClonedIds.ContainsKey(attLink.AttachmentId))
                                    {
                                        oldAttachmentClonedIds.Add(attLink.AttachmentId, string.Empty);
                                        oldAttachmentIds.Add(attLink.AttachmentId);
                                    }
                                }
                            }
                        }
                        // The same collection step, applied to the approval node.
                        if (procNode.ApprovalNode2 != null)
                        {
                            if (procNode.ApprovalNode2.Instructions?.Links?.AttachmentLink != null && procNode.ApprovalNode2.Instructions.Links.AttachmentLink.Length > 0)
                            {
                                foreach (AttachmentLink attLink in procNode.ApprovalNode2.Instructions.Links.AttachmentLink)
                                {
                                    if (!string.IsNullOrEmpty(attLink.AttachmentId) && !oldAttachmentClonedIds.ContainsKey(attLink.AttachmentId))
                                    {
                                        oldAttachmentClonedIds.Add(attLink.AttachmentId, string.Empty);
                                        oldAttachmentIds.Add(attLink.AttachmentId);
                                    }
                                }
                            }
                        }
                    }
                }

                //Now fire the request for Workflows copy WF documents
                if (oldAttachmentIds.Count > 0)
                {
                    RequestProperty rp = new RequestProperty();
                    string errorCode = string.Empty;
                    string errorSubcode = string.Empty;

                    // The copy request is addressed to the workspace that getSourceWorkSpaceID
                    // returns on cloneExchange, while DestWorkspaceId below names cloneExchange's
                    // own workspace. long.Parse throws if that id is not numeric.
                    rp.WorkspaceId = long.Parse(cloneExchange.getSourceWorkSpaceID());

                    //Create Entity to copy request
                    WorkflowDocumentsCopyRequest copyRequest = new WorkflowDocumentsCopyRequest();
                    List<Entity> entityIds = new List<Entity>();
                    foreach (string id in oldAttachmentIds)
                    {
                        // These ids were already filtered for null or empty when they were
                        // collected, so entityIds ends up with one WORKFLOWDOCUMENT entity for
                        // each id in oldAttachmentIds.
                        if (!string.IsNullOrEmpty(id))
                        {
                            Entity newEntity = new Entity();
                            newEntity.Id = id;
                            newEntity.Type = "WORKFLOWDOCUMENT";
                            entityIds.Add(newEntity);
                        }
                    }
                    if(entityIds.Count > 0)
                    { 
                        copyRequest.EntityIds = entityIds.ToArray();

                        CopyWorkflowDocumentsRequest workflowCopyReq = new CopyWorkflowDocumentsRequest();
                        // The entity list is sent as trimmed XML in rp.Xml, the same way
                        // CopyBPMWorkflows sends its create body.
                        string requestXml = SerializeToXml(copyRequest, typeof(WorkflowDocumentsCopyRequest));
                        rp.Xml = requestXml.Trim();
                        workflowCopyReq.DestWorkspaceId = cloneExchange.getWorkSpaceID();
                        workflowCopyReq.copyWorkflowDocumentsRequest(rp);

                        CopyWorkflowDocumentsResponse workflowCopyResponse = m_communicator.Invoke(workflowCopyReq) as CopyWorkflowDocumentsResponse;
                        // A failure is reported but not thrown. If the reply then carries no
                        // CopyResponses, the dictionary keeps its string.Empty values, and the
                        // second pass sets CloneAttachmentId to string.Empty on every link.
                        if (workflowCopyResponse?.failureResponse != null)
                        {
                            WSBCommunicationException exception = new WSBCommunicationException("Copy workflow attachment to clone exchange failed" + workflowCopyResponse.failureResponse.m_status.message);
                            errorCode = workflowCopyResponse.failureResponse.m_status.code;
                            errorSubcode = workflowCopyResponse.failureResponse.m_status.subcode;
                            exception.ErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubcode, ErrorCodeDestination.WSB);
                            Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(exception);
                        }

                        if (workflowCopyResponse?.workflowDocumentsCopyResponse?.CopyResponses != null && workflowCopyResponse.workflowDocumentsCopyResponse.CopyResponses.Length > 0)
                        {
                            //We have cloned copy created. the next step is to take these out and update the in memory values
                            foreach (CopyResponse cpRes in workflowCopyResponse.workflowDocumentsCopyResponse.CopyResponses)
                            {
                                // Pairs that lack either a source id or a copied id are skipped,
                                // which leaves that source id mapped to string.Empty. Both ids are
                                // trimmed before use, and assigning through the indexer adds a key
                                // that the first pass never collected instead of throwing.
                                // Continuing the example, reply pairs A→X and B→Y turn {A: "", B:
                                // ""} into {A: X, B: Y}.
                                if (cpRes != null && cpRes.CopiedEntity != null && !string.IsNullOrEmpty(cpRes.CopiedEntity.Id) && cpRes.SourceEntity != null && !string.IsNullOrEmpty(cpRes.SourceEntity.Id))
                                {
                                    oldAttachmentClonedIds[cpRes.SourceEntity.Id.Trim()] = cpRes.CopiedEntity.Id.Trim();
                                }
                            }
                        }

                        //We have old and clone Ids ready. Now update in memory processnodes
                        foreach (ProcessNodeResponse procNode in sourceProcessNodes)
                        {
                            if (procNode != null)
                            {
                                if (procNode.EventFork != null)
                                {
                                    if (procNode.EventFork.Instructions?.Links?.AttachmentLink != null && procNode.EventFork.Instructions.Links.AttachmentLink.Length > 0)
                                    {
                                        foreach (AttachmentLink attLink in procNode.EventFork.Instructions.Links.AttachmentLink)
                                        {
                                            if (!string.IsNullOrEmpty(attLink.AttachmentId))
                                            {
                                                // The lookup cannot miss, because the first pass
                                                // entered every non-empty AttachmentId of these same
                                                // links.
                                                attLink.CloneAttachmentId = oldAttachmentClonedIds[attLink.AttachmentId];
                                            }
                                        }
                                    }
                                }

                                if (procNode.VoteSelectionNode != null)
                                {
                                    if (procNode.VoteSelectionNode.Instructions?.Links?.AttachmentLink != null && procNode.VoteSelectionNode.Instructions.Links.AttachmentLink.Length > 0)
                                    {
                                        foreach (AttachmentLink attLink in procNode.VoteSelectionNode.Instructions.Links.AttachmentLink)
                                        {
                                            if (!string.IsNullOrEmpty(attLink.AttachmentId))
                                            {
                                                attLink.CloneAttachmentId = oldAttachmentClonedIds[attLink.AttachmentId];
                                            }
                                        }
                                    }
                                }

                                if (procNode.SubmissionNode2 != null)
                                {
                                    if (procNode.SubmissionNode2.Instructions?.Links?.AttachmentLink != null && procNode.SubmissionNode2.Instructions.Links.AttachmentLink.Length > 0)
                                    {
                                        foreach (AttachmentLink attLink in procNode.SubmissionNode2.Instructions.Links.AttachmentLink)
                                        {
                                            if (!string.IsNullOrEmpty(attLink.AttachmentId))
                                            {
                                                attLink.CloneAttachmentId = oldAttachmentClonedIds[attLink.AttachmentId];
                                            }
                                        }
                                    }
                                }
                                if (procNode.ApprovalNode2 != null)
                                {
                                    if (procNode.ApprovalNode2.Instructions?.Links?.AttachmentLink != null && procNode.ApprovalNode2.Instructions.Links.AttachmentLink.Length > 0)
                                    {
                                        foreach (AttachmentLink attLink in procNode.ApprovalNode2.Instructions.Links.AttachmentLink)
                                        {
                                            if (!string.IsNullOrEmpty(attLink.AttachmentId))
                                            {
                                                attLink.CloneAttachmentId = oldAttachmentClonedIds[attLink.AttachmentId];
                                            }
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
        /// Rebuilds the process nodes for the clone. Each non-null node keeps its NodeDescId and
        /// NodeName, and each of its four parts is rebuilt from what CreateInstructions,
        /// CreateActorRules, CreateProperties and CreateVoteSelectionCriteria return. An empty
        /// list, not null, comes back when the source is null or empty or cloneExchange is null.
        /// </summary>
        private List<ProcessNodeResponse> CreateProcessNodes(ProcessNodeResponse[] sourceProcessNodes, AbstractWorkspace cloneExchange)
        {
            List<ProcessNodeResponse> newProcessNodes = new List<ProcessNodeResponse>();

            if (sourceProcessNodes?.Length > 0 && cloneExchange != null)
            {
                //Create new Nodes
                foreach (ProcessNodeResponse oldNode in sourceProcessNodes)
                {
                    if (oldNode != null)
                    {
                        ProcessNodeResponse newNode = new ProcessNodeResponse();
                        newNode.NodeDescId = oldNode.NodeDescId;
                        newNode.NodeName = oldNode.NodeName;
                        //Now update event fork Event
                        if (oldNode.EventFork != null)
                        {
                            EventFork newEventFork = null;
                            Instructions newEventForkInstructions = CreateInstructions(oldNode.EventFork.Instructions, cloneExchange);
                            List<CaseRule> newEventForkActorRules = CreateActorRules(oldNode.EventFork.ActorRules, cloneExchange);
                            List<Property> newEventForkProperties = CreateProperties(oldNode.EventFork.Properties, cloneExchange);
                            // The event fork is kept only when instructions survived or there is
                            // at least one actor rule or property. The property list is used
                            // without a null test, so this path relies on CreateProperties
                            // returning a list; actor rules may be null and then stay null on the
                            // new part.
                            if (newEventForkInstructions != null || ((newEventForkActorRules != null && newEventForkActorRules.Count > 0) || newEventForkProperties.Count > 0))
                            {
                                newEventFork = new EventFork();
                                newEventFork.Instructions = newEventForkInstructions;
                                newEventFork.ActorRules = newEventForkActorRules != null ? newEventForkActorRules.ToArray() : null;
                                newEventFork.Properties = newEventForkProperties.ToArray();

                                newNode.EventFork = newEventFork;
                            }
                        }

                        if (oldNode.VoteSelectionNode != null)
                        {
                            VoteSelectionNode newVoteSelectionNode = null;
                            Instructions newvoteSelectInst = CreateInstructions(oldNode.VoteSelectionNode.Instructions, cloneExchange);
                            VoteSelectionCriteria newvoteSelectCriteria = CreateVoteSelectionCriteria(oldNode.VoteSelectionNode.VoteSelectionCriteria, cloneExchange);
                            // A vote selection node needs either instructions or criteria;
                            // CreateVoteSelectionCriteria returns null when no tranche was copied.
                            if ((newvoteSelectInst != null || (newvoteSelectCriteria != null)))
                            {
                                newVoteSelectionNode = new VoteSelectionNode();
                                newVoteSelectionNode.Instructions = newvoteSelectInst;
                                newVoteSelectionNode.VoteSelectionCriteria = newvoteSelectCriteria;

                                newNode.VoteSelectionNode = newVoteSelectionNode;
                            }
                        }

                        if (oldNode.SubmissionNode2 != null)
                        {
                            SubmissionNode2 newSubmissionNode = null;
                            Instructions newProcessInst = CreateInstructions(oldNode.SubmissionNode2.Instructions, cloneExchange);
                            List<CaseRule> newActorRules = CreateActorRules(oldNode.SubmissionNode2.ActorRules, cloneExchange);
                            List<Property> newProps = CreateProperties(oldNode.SubmissionNode2.Properties, cloneExchange);
                            // The same keep-or-drop rule as for the event fork, applied to the
                            // submission node.
                            if (newProcessInst != null || ((newActorRules != null && newActorRules.Count > 0) || newProps.Count > 0))
                            {
                                newSubmissionNode = new SubmissionNode2();
                                newSubmissionNode.Instructions = newProcessInst;
                                newSubmissionNode.ActorRules = newActorRules != null ? newActorRules.ToArray() : null;
                                newSubmissionNode.Properties = newProps.ToArray();

                                newNode.SubmissionNode2 = newSubmissionNode;
                            }
                        }

                        if (oldNode.ApprovalNode2 != null)
                        {
                            ApprovalNode2 newApprovalNode = null;
                            Instructions newapprovalInst = CreateInstructions(oldNode.ApprovalNode2.Instructions, cloneExchange);
                            List<CaseRule> newApprovalActorRules = CreateActorRules(oldNode.ApprovalNode2.ActorRules, cloneExchange);
                            List<Property> newApprovalProps = CreateProperties(oldNode.ApprovalNode2.Properties, cloneExchange);
                            // The same keep-or-drop rule, applied to the approval node.
                            if (newapprovalInst != null || ((newApprovalActorRules != null && newApprovalActorRules.Count > 0) || newApprovalProps.Count > 0))
                            {
                                newApprovalNode = new ApprovalNode2();
                                newApprovalNode.Instructions = newapprovalInst;
                                newApprovalNode.ActorRules = newApprovalActorRules != null ? newApprovalActorRules.ToArray() : null;
                                newApprovalNode.Properties = newApprovalProps.ToArray();

                                newNode.ApprovalNode2 = newApprovalNode;
                            }
                        }

                        //Add only if something is there
                        if (newNode.EventFork != null || newNode.VoteSelectionNode != null || newNode.SubmissionNode2 != null || newNode.ApprovalNode2 != null)
                        {
                            // A node whose four parts all came back empty is dropped even though
                            // it has a NodeDescId and a NodeName, so the clone can have fewer
                            // nodes than the source. For example, a node with only an empty
                            // EventFork disappears. The kept nodes follow the source order.
                            newProcessNodes.Add(newNode);
                        }
                    }
                }
            }
            return newProcessNodes;
        }

        /// <summary>
        /// Copies vote selection criteria one tranche at a time: each non-null tranche keeps its
        /// name and commitment agreement, and its option set is rebuilt with Set1 and Set2. Returns
        /// null when the source, cloneExchange or the tranche array is null, when the array is
        /// empty, or when every tranche is null. cloneExchange is only tested for null here.
        /// </summary>
        private VoteSelectionCriteria CreateVoteSelectionCriteria(VoteSelectionCriteria sourceVoteSelectCriteria, AbstractWorkspace cloneExchange)
        {
            VoteSelectionCriteria newVotecriteria = null;
            List<Tracnche> newTranches = new List<Tracnche>();
            if (sourceVoteSelectCriteria != null && cloneExchange != null && sourceVoteSelectCriteria.Tranches != null && sourceVoteSelectCriteria.Tranches.Length > 0)
            {
                foreach (Tracnche voteTranch in sourceVoteSelectCriteria.Tranches)
                {
                    if (voteTranch != null)
                    {
                        Tracnche newTracnche = new Tracnche();
                        newTracnche.Name = voteTranch.Name;
                        newTracnche.CommitmentAgreement = voteTranch.CommitmentAgreement;
                        if (voteTranch.VoteExtensionOptionSet != null)
                        {
                            // A new VoteExtensionOptionSet object is built from Set1 and Set2
                            // instead of reusing the source's object; a null source set leaves the
                            // new tranche's set null.
                            VoteExtensionOptionSet newVoteOptionSet = new VoteExtensionOptionSet();
                            newVoteOptionSet.Set1 = voteTranch.VoteExtensionOptionSet.Set1;
                            newVoteOptionSet.Set2 = voteTranch.VoteExtensionOptionSet.Set2;
                            newTracnche.VoteExtensionOptionSet = newVoteOptionSet;
                        }
                        newTranches.Add(newTracnche);
                    }
                }
                if (newTranches.Count > 0)
                {
                    newVotecriteria = new VoteSelectionCriteria();
                    newVotecriteria.Tranches = newTranches.ToArray();
                    // Consent is copied only together with at least one tranche. For tranches
                    // [null, T1], the result holds one tranche and the source's Consent.
                    newVotecriteria.Consent = sourceVoteSelectCriteria.Consent;
                }
            }
            return newVotecriteria;
        }

        /// <summary>
        /// Rebuilds an Instructions block from the source's links through CreateLinks and from its
        /// properties through CreateProperties. Returns null when the source is null, or when there
        /// are no links to rebuild and the property list is empty, which lets the callers drop that
        /// part.
        /// </summary>
        private Instructions CreateInstructions(Instructions sourceInstructions, AbstractWorkspace cloneExchange)
        {
            Instructions newInstruction = null;
            Links newProcessLinks = null;
            // Starting with an empty list lets the Count test below work when the source has no
            // Properties.
            List<Property> newInstructProperties = new List<Property>();
            if (sourceInstructions != null)
            {
                if (sourceInstructions.Links != null || sourceInstructions.Properties != null)
                {
                    if (sourceInstructions.Links != null)
                    {
                        //Process Links
                        newProcessLinks = CreateLinks(sourceInstructions.Links, cloneExchange);
                    }
                    if (sourceInstructions.Properties != null)
                    {
                        //Process propeties
                        newInstructProperties = CreateProperties(sourceInstructions.Properties, cloneExchange);
                    }
                }
            }
            if (newProcessLinks != null || newInstructProperties.Count > 0)
            {
                newInstruction = new Instructions();
                newInstruction.Links = newProcessLinks;
                // Whenever an Instructions is built, Properties is set to an array that may be
                // empty, while Links may be null if only properties survived.
                newInstruction.Properties = newInstructProperties.ToArray();
            }

            return newInstruction;
        }
    }
}
