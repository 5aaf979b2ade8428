/*
 * Pushes a workspace's custom field definitions to the ARC server and reads back the results, gets
 * and sets the published or draft state of the workspace's custom field collection, lists
 * workspace templates, creates workspaces and loads template settings. Most methods follow the
 * same path: fill the shared requestPro field (created lazily and reused across calls), serialize
 * a request object to XML into it, wrap it in a typed request and send it through
 * m_communicator.Invoke. The reply is then cast to the expected response type. A failureResponse
 * becomes a WSBCommunicationException whose ErrorCode comes from
 * CommonUtilities.ConvertWSBErrorCode, and it is logged through ILCException.HandleException and
 * then either thrown or swallowed depending on the method. A successful status is copied into a
 * ServerReport, or local workspace state is updated.
 */
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.ObjectImpl;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using Communicator = Lanvivio.Communicator;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using SerializedRequestObject = Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.ARC.Request;
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// Communicates with the ARC server.
    /// </summary>
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region methods
        #region Custom field
        /// <summary>
        /// Deletes the custom fields of a given workspace that are marked for deletion
        /// </summary>
        /// <param name="workspace">Workspace from which the custom fields are deleted</param>
        /// <returns>ServerReport. Status and error information from webservice call</returns>
        public ServerReport DeleteCustomFieldDefinitions(AbstractWorkspace workspace)
        {
            // The report is returned only when something was sent; with nothing to delete the
            // method returns null instead of an empty report.
            ServerReport objServerReport = new ServerReport();
            // requestPro is shared by every call on this communicator, so each method overwrites
            // the parts it needs before sending.
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            // Clearing Xml first keeps a body left by an earlier call out of this request.
            requestPro.Xml = string.Empty;
            // Int64.Parse throws FormatException or OverflowException for an id that is not a
            // whole number in range, and nothing here catches it.
            requestPro.WorkspaceId = Int64.Parse(workspace.getWorkSpaceID());

            var request = new DeleteCustomFieldDefinitionRequest();
            var deleteCustomfieldrequest = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CustomFieldDefinitionRequest();

            deleteCustomfieldrequest.FieldDefinitionList = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.FieldDefinitionRequestList();
            List<Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.FieldDefinitionRequest> lstFieldDefinitionRequests = new List<global::Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.FieldDefinitionRequest>();
            // The helper turns each custom field into zero or more delete entries, and which
            // fields produce entries is decided there. Fields that yield none add nothing, so if
            // no field qualifies the list stays empty and no request is sent.
            foreach (CustomField cf in workspace.FieldDefinitions)
            {
                var fieldDefinitionRequests = CommunicationHelper.DeleteFieldDefinitionRequest(cf);
                if (fieldDefinitionRequests.Count > 0)
                {
                    lstFieldDefinitionRequests.AddRange(fieldDefinitionRequests);
                }
            }
            // With an empty list no server call is made and null is returned, so callers have to
            // handle null as "nothing to do".
            if (lstFieldDefinitionRequests.Count > 0)
            {
                deleteCustomfieldrequest.FieldDefinitionList.fields = lstFieldDefinitionRequests.ToArray();
                // The delete body is serialized as the same CustomFieldDefinitionRequest type that
                // the create method uses; only the request wrapper differs.
                string Xml = SerializeToXml(deleteCustomfieldrequest,
                                                 typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CustomFieldDefinitionRequest));
                requestPro.Xml = Xml;
                request.deleteCustomFieldDefinitionRequest(requestPro);
                // The as cast yields null when Invoke returns null or a different response type,
                // and that case falls through to the Error branch below.
                DeleteCustomFieldDefinitionResponse deleteCustomfieldresponse = m_communicator.Invoke(request) as DeleteCustomFieldDefinitionResponse;
                string strBSNErrorCode = string.Empty, strBSNDetailErrorCode = string.Empty;
                // A failure response wins over everything else. The server message becomes the
                // exception text, code and subcode are mapped to an error code, and the exception
                // is logged and then thrown, so the caller gets no report.
                if (deleteCustomfieldresponse != null && deleteCustomfieldresponse.failureResponse != null)
                {
                    WSBCommunicationException objNException = new WSBCommunicationException(
                        deleteCustomfieldresponse.failureResponse.m_status.message);
                    strBSNErrorCode = deleteCustomfieldresponse.failureResponse.m_status.code;
                    strBSNDetailErrorCode = deleteCustomfieldresponse.failureResponse.m_status.subcode;
                    objNException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(strBSNErrorCode, strBSNDetailErrorCode, ErrorCodeDestination.GlobalErrorPageUrl);
                    ILCException.HandleException(objNException);
                    throw objNException;
                }
                else if (deleteCustomfieldresponse != null && deleteCustomfieldresponse.deleteCustomFieldDefinitionResponse != null &&
                    deleteCustomfieldresponse.deleteCustomFieldDefinitionResponse.Status != null)
                {
                    // Complete only means a status arrived. The status code itself may still
                    // report an error, which is why the local cleanup below checks for OK
                    // separately.
                    objServerReport.CommandStatus = SyncCommandStatus.Complete;
                    objServerReport.Code = deleteCustomfieldresponse.deleteCustomFieldDefinitionResponse.Status.code;
                    objServerReport.SubCode = deleteCustomfieldresponse.deleteCustomFieldDefinitionResponse.Status.subCode;
                    objServerReport.ErrorCode = deleteCustomfieldresponse.deleteCustomFieldDefinitionResponse.Status.errorId;
                    objServerReport.Message = deleteCustomfieldresponse.deleteCustomFieldDefinitionResponse.Status.message;
                    objServerReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(deleteCustomfieldresponse.deleteCustomFieldDefinitionResponse.Status.code, deleteCustomfieldresponse.deleteCustomFieldDefinitionResponse.Status.subCode, ErrorCodeDestination.GlobalErrorPageUrl);
                    
                    // Local deletions are dropped only after an OK status is received, so a missing
                    // response or an error code leaves them pending for a later retry.
                    if (HttpStatusCodeParser.ResponseStatus(int.Parse(deleteCustomfieldresponse.deleteCustomFieldDefinitionResponse.Status.code)) == ILHttpStatusCode.Ok)
                    {
                        workspace.RemoveDeletedCustomFields();
                    }
                }
                else
                {
                    // This is reached when the response is null, has the wrong type, or lacks a
                    // status. Local deletion marks stay in place, and the report is still returned
                    // with an end time.
                    objServerReport.CommandStatus = SyncCommandStatus.Error;
                }
            }
            else
            {
                return null;
            }
            // EndTime is stamped only on paths that reach this point; the null return and the
            // thrown exception skip it.
            objServerReport.EndTime = DateTime.Now;
            return objServerReport;
        }
        /// <summary>
        /// Push the custom field to server
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns></returns>
        public ServerReport CreateCustomFieldDefinitions(AbstractWorkspace workspace)
        {
            // This validates the workspace object itself, while the status methods below validate
            // only the id string.
            CommonUtilities.ValidateParameter("CreateCustomFieldDefinitions", workspace);
            ServerReport objServerReport = new ServerReport();
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }

            // Xml is not cleared here, but it is assigned before any send and the method returns
            // without sending when the list is empty, so an old body is never used.
            requestPro.WorkspaceId = Int64.Parse(workspace.getWorkSpaceID());
            var request = new CreateCustomFieldDefinitionRequest();

            var customfieldrequest = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CustomFieldDefinitionRequest();

            customfieldrequest.FieldDefinitionList = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.FieldDefinitionRequestList();

            List<Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.FieldDefinitionRequest> lstFieldDefinitionRequests = new List<global::Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.FieldDefinitionRequest>();
            foreach (CustomField cf in workspace.FieldDefinitions)
            {
                // As in the delete path, the helper maps each custom field to zero or more create
                // entries.
                var fieldDefinitionRequests = CommunicationHelper.CreateFieldDefinitionRequest(cf);
                if (fieldDefinitionRequests.Count > 0)
                {
                    lstFieldDefinitionRequests.AddRange(fieldDefinitionRequests);
                }
            }

            // The array is attached before the count check; when it is empty the request object is
            // simply discarded.
            customfieldrequest.FieldDefinitionList.fields = lstFieldDefinitionRequests.ToArray();
            if (lstFieldDefinitionRequests.Count > 0)
            {
                string Xml = SerializeToXml(customfieldrequest,
                                                typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CustomFieldDefinitionRequest));
                requestPro.Xml = Xml;

                request.CreateCustomFieldDefinition(requestPro);
                // The reply to the create call is read as a GetCustomFieldDefinitionResponse,
                // whose getFieldDefinitionsResponse carries the server's field definitions that
                // are merged back below.
                GetCustomFieldDefinitionResponse customfieldresponse = m_communicator.Invoke(request) as GetCustomFieldDefinitionResponse;

                string strBSNErrorCode = string.Empty, strBSNDetailErrorCode = string.Empty;
                // A failure response is logged and thrown exactly as in the delete method.
                if (customfieldresponse != null && customfieldresponse.failureResponse != null)
                {
                    WSBCommunicationException objNException = new WSBCommunicationException(
                        customfieldresponse.failureResponse.m_status.message);
                    strBSNErrorCode = customfieldresponse.failureResponse.m_status.code;
                    strBSNDetailErrorCode = customfieldresponse.failureResponse.m_status.subcode;
                    objNException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(strBSNErrorCode, strBSNDetailErrorCode, ErrorCodeDestination.GlobalErrorPageUrl);
                    ILCException.HandleException(objNException);
                    throw objNException;
                }
                else if (customfieldresponse != null && customfieldresponse.getFieldDefinitionsResponse != null 
                    && customfieldresponse.getFieldDefinitionsResponse.Status != null)
                {
                    objServerReport.CommandStatus = SyncCommandStatus.Complete;
                    objServerReport.Code = customfieldresponse.getFieldDefinitionsResponse.Status.code;
                    objServerReport.SubCode = customfieldresponse.getFieldDefinitionsResponse.Status.subCode;
                    objServerReport.ErrorCode = customfieldresponse.getFieldDefinitionsResponse.Status.errorId;
                    objServerReport.Message = customfieldresponse.getFieldDefinitionsResponse.Status.message;
                    objServerReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(customfieldresponse.getFieldDefinitionsResponse.Status.code, customfieldresponse.getFieldDefinitionsResponse.Status.subCode, ErrorCodeDestination.GlobalErrorPageUrl);
                    // The server definitions are merged and created-field marks reset only when
                    // the numeric status code parses to OK. int.Parse throws if the code is not
                    // numeric.
                    if (HttpStatusCodeParser.ResponseStatus(int.Parse(customfieldresponse.getFieldDefinitionsResponse.Status.code)) == ILHttpStatusCode.Ok)
                    {
                        // Every local field is compared with every returned definition. A pair
                        // matches when the labels are equal after lowercasing and trimming and the
                        // data types agree, so a local "  Due Date" matches a server "due date" of
                        // the same type. Each matching server definition is passed in turn to
                        // UpdateFieldDefinitionResponse. Both labels must be non-null for the
                        // comparison.
                        foreach (CustomField cf in workspace.FieldDefinitions)
                        {
                            foreach (FieldDefinition fieldDefinition in customfieldresponse.getFieldDefinitionsResponse.FieldDefinitions)
                            {
                                if (cf.Label.ToLower().Trim().Equals(fieldDefinition.Label.ToLower().Trim()) &&
                                    CommunicationHelper.IsCustomFieldDataTypeSame(cf.FieldType, fieldDefinition.CustomFieldType))
                                {
                                    CommunicationHelper.UpdateFieldDefinitionResponse(cf, fieldDefinition);
                                }
                            }
                        }
                        // Created-field marks are reset only after a successful merge, so on an
                        // error status the same fields are offered again on the next push.
                        workspace.ResetCreatedCustomFields();
                    }
                }
                else
                {
                    // A null, mistyped or status-less response yields an Error report and leaves
                    // local state unchanged.
                    objServerReport.CommandStatus = SyncCommandStatus.Error;
                }
            }
            else
            {
                return null;
            }
            objServerReport.EndTime = DateTime.Now;
            // Only the paths that return a report are logged; the null return and the thrown
            // exception skip this line.
            logInfo("End of create custom field definitions comm.");
            return objServerReport;
        }

        /// <summary>
        /// Fetch the custom field state from server for any given workspace
        /// </summary>
        /// <param name="workspace"></param>
        public void GetCustomFieldStatus(AbstractWorkspace workspace)
        {
            // Only the workspace id string is validated here.
            CommonUtilities.ValidateParameter("GetCustomFieldStatus", workspace.getWorkSpaceID());
            ServerReport objServerReport = new ServerReport();
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            requestPro.WorkspaceId = Int64.Parse(workspace.getWorkSpaceID());

            // This is a GET on the collection of type "CUSTOMFIELD", with the "T" argument passed
            // through as is.
            var request = new CollectionsTagsRequest();
            requestPro.OperationType = "GET";

            // A GET carries no body, so any XML left in the shared requestPro by an earlier call
            // is removed.
            requestPro.Xml = null;

            request.CollectionsRequest(requestPro, "CUSTOMFIELD", "T");

            GetCollectionsResponse ilcCollectionResponse = m_communicator.Invoke(request) as GetCollectionsResponse;

            string strBSNErrorCode = string.Empty, strBSNDetailErrorCode = string.Empty;
            if (ilcCollectionResponse != null && ilcCollectionResponse.collectionsResponse != null
                && ilcCollectionResponse.collectionsResponse.Collection != null && ilcCollectionResponse.collectionsResponse.Collection.Status != null)
            {
                // The status is compared with "DRAFT" case-insensitively. Any other non-null
                // value, including unknown ones, is treated as published and sets
                // IsCustomFieldStatusServerPublished, which this method never sets back to false.
                if (ilcCollectionResponse.collectionsResponse.Collection.Status.ToUpper() == "DRAFT")
                {
                    workspace.CustomFieldStatus = CustomFieldStatus.Draft;
                }
                else
                {
                    workspace.CustomFieldStatus = CustomFieldStatus.Publish;
                    workspace.IsCustomFieldStatusServerPublished = true;
                }
                // The collection id is stored on the workspace, and UpdateCustomFieldStatus sends
                // it back, so this method needs to run first for the update to name the right
                // collection.
                workspace.CustomFieldCollectionId = ilcCollectionResponse.collectionsResponse.Collection.Id;
            }
            else if (ilcCollectionResponse != null && ilcCollectionResponse.failureResponse != null)
            {
                // On a failure response the workspace is forced to Draft and the exception is
                // logged but not thrown. When the response is null or lacks a collection status,
                // the workspace is left as it was.
                workspace.CustomFieldStatus = CustomFieldStatus.Draft;
                WSBCommunicationException objNException = new WSBCommunicationException(
                    ilcCollectionResponse.failureResponse.m_status.message);
                strBSNErrorCode = ilcCollectionResponse.failureResponse.m_status.code;
                strBSNDetailErrorCode = ilcCollectionResponse.failureResponse.m_status.subcode;
                objNException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(strBSNErrorCode, strBSNDetailErrorCode, ErrorCodeDestination.GlobalErrorPageUrl);
                ILCException.HandleException(objNException);
            }
            logInfo("End of Get  custom field status comm.");
        }

        /// <summary>
        /// Update the custom field status
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns></returns>
        public ServerReport UpdateCustomFieldStatus(AbstractWorkspace workspace)
        {
            // As in the get method, only the workspace id string is validated.
            CommonUtilities.ValidateParameter("UpdateCustomFieldStatus", workspace.getWorkSpaceID());
            ServerReport objServerReport = new ServerReport();
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            requestPro.WorkspaceId = Int64.Parse(workspace.getWorkSpaceID());

            CollectionsTagsRequest request = new CollectionsTagsRequest();
            var collectionRequest = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CollectionsRequest();
            // The request always carries exactly one collection entry. If the workspace has no
            // status value, col[0] stays null and is serialized as is.
            var col = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.Collection[1];
            if (workspace.GetCustomFieldsStatus().HasValue)
            {
                // Draft maps to "Draft" and every other status value maps to "Published". The id
                // is the CustomFieldCollectionId stored by an earlier GetCustomFieldStatus.
                if (workspace.GetCustomFieldsStatus() == CustomFieldStatus.Draft)
                {
                    col[0] = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.Collection(workspace.CustomFieldCollectionId, "Draft");
                }
                else
                {
                    col[0] = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.Collection(workspace.CustomFieldCollectionId, "Published");
                }
            }
            collectionRequest.Collections = col;
            string Xml = SerializeToXml(collectionRequest, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CollectionsRequest));
            requestPro.Xml = Xml;
            // OperationType stays "UPDATE" on the shared requestPro after this call until another
            // method overwrites it.
            requestPro.OperationType = "UPDATE";
            request.CollectionsRequest(requestPro, "CUSTOMFIELD", "T");

            GetCollectionsResponse ilcCollectionResponse = m_communicator.Invoke(request) as GetCollectionsResponse;

            string strBSNErrorCode = string.Empty, strBSNDetailErrorCode = string.Empty;
            if (ilcCollectionResponse != null && ilcCollectionResponse.collectionsResponse != null
                && ilcCollectionResponse.collectionsResponse.Collection != null && ilcCollectionResponse.collectionsResponse.Collection.Status != null)
            {
                // The server's answer is applied with the same mapping as in the get method, but
                // the collection id is not refreshed here.
                if (ilcCollectionResponse.collectionsResponse.Collection.Status.ToUpper()
                    == "DRAFT")
                {
                    workspace.CustomFieldStatus = CustomFieldStatus.Draft;
                }
                else
                {
                    workspace.CustomFieldStatus = CustomFieldStatus.Publish;
                    workspace.IsCustomFieldStatusServerPublished = true;
                }
            }
            else if (ilcCollectionResponse != null && ilcCollectionResponse.failureResponse != null)
            {
                // The failure is logged and not thrown. Because the report below uses the same
                // condition as the first branch, a failure with no collection status produces an
                // Error report.
                WSBCommunicationException objNException = new WSBCommunicationException(
                    ilcCollectionResponse.failureResponse.m_status.message);
                strBSNErrorCode = ilcCollectionResponse.failureResponse.m_status.code;
                strBSNDetailErrorCode = ilcCollectionResponse.failureResponse.m_status.subcode;
                objNException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(strBSNErrorCode, strBSNDetailErrorCode, ErrorCodeDestination.GlobalErrorPageUrl);
                ILCException.HandleException(objNException);
            }

            // The report is filled from the response-level Status, while the state change above
            // used the status of the collection inside the response.
            if (ilcCollectionResponse != null && ilcCollectionResponse.collectionsResponse != null
                && ilcCollectionResponse.collectionsResponse.Collection != null && ilcCollectionResponse.collectionsResponse.Collection.Status != null)
            {
                objServerReport.CommandStatus = SyncCommandStatus.Complete;
                objServerReport.Code = ilcCollectionResponse.collectionsResponse.Status.code;
                objServerReport.SubCode = ilcCollectionResponse.collectionsResponse.Status.subCode;
                objServerReport.ErrorCode = ilcCollectionResponse.collectionsResponse.Status.errorId;
                objServerReport.Message = ilcCollectionResponse.collectionsResponse.Status.message;
                objServerReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(ilcCollectionResponse.collectionsResponse.Status.code, ilcCollectionResponse.collectionsResponse.Status.subCode, ErrorCodeDestination.GlobalErrorPageUrl);
            }
            else
            {
                objServerReport.CommandStatus = SyncCommandStatus.Error;
            }
            objServerReport.EndTime = DateTime.Now;
            logInfo("End of UPDATE custom field status comm.");
            return objServerReport;
        }
        #endregion

        /// <summary>
        /// Get All Workspace Templates available for PM to choose when workspace is created
        /// </summary>
        /// <returns>Array of WorkspaceTemplates</returns>
        public WorkspaceTemplate[] GetAllWorkspaceTemplates()
        {
            // The list is never null, so the method always returns an array, which is empty when
            // the call fails or nothing is parsed.
            List<WorkspaceTemplate> templates = new List<WorkspaceTemplate>();

            GetTemplatesRequest request = new GetTemplatesRequest();
            request.getTemplatesRequest();

            GetTemplatesRespose wsbTemplatesResponse = null;
            // Only SessionExpiredException and WebServiceCommunicationException escape to the
            // caller. Every other exception is logged, and the response is treated as missing,
            // which leads to an empty result.
            try
            {
                wsbTemplatesResponse = m_communicator.Invoke(request) as GetTemplatesRespose;
            }
            catch (ILCBaseApplicationException ex)
            {
                ILCException.HandleException(ex, LogMessageType.ApplicationCommunication);
                if (ex is SessionExpiredException || ex is WebServiceCommunicationException)
                {
                    throw ex;
                }
                wsbTemplatesResponse = null;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.ApplicationCommunication);
                wsbTemplatesResponse = null;
            }

            string strBSNErrorCode = string.Empty, strBSNDetailErrorCode = string.Empty;
            // The reply nests templates inside business groups. Each non-null template becomes one
            // WorkspaceTemplate tagged with the name and organization of its group, and groups
            // without templates are skipped.
            if (wsbTemplatesResponse != null && wsbTemplatesResponse.businessGroupsResponse != null
                && wsbTemplatesResponse.businessGroupsResponse.BusinessGroups != null
                && wsbTemplatesResponse.businessGroupsResponse.BusinessGroups.BusinessGroup != null)
            {
                if (wsbTemplatesResponse.businessGroupsResponse.BusinessGroups.BusinessGroup.Length > 0)
                {
                    for (int i = 0; i < wsbTemplatesResponse.businessGroupsResponse.BusinessGroups.BusinessGroup.Length; i++)
                    {
                        if (wsbTemplatesResponse.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates != null
                            && wsbTemplatesResponse.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates.Template != null
                            && wsbTemplatesResponse.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates.Template.Length > 0)
                        {
                            for (int j = 0; j < wsbTemplatesResponse.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates.Template.Length; j++)
                            {
                                if (wsbTemplatesResponse.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates.Template[j] != null)
                                {
                                    WorkspaceTemplate temp = new WorkspaceTemplate();
                                    temp.TemplateName = wsbTemplatesResponse.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates.Template[j].Name;
                                    temp.WorkspaceTemplateId = wsbTemplatesResponse.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates.Template[j].Id;
                                    temp.IndustryTemplateId = wsbTemplatesResponse.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates.Template[j].IndustryTemplateId;

                                    // Only the exact string "T" enables the flag; "t", "F", null
                                    // or anything else gives false.
                                    if (wsbTemplatesResponse.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates.Template[j].ArcEnabled == "T")
                                    {
                                        temp.ArcEnabled = true;
                                    }
                                    else
                                    {
                                        temp.ArcEnabled = false;
                                    }

                                    // The CUSIP flag uses the same exact "T" test as ArcEnabled.
                                    if (wsbTemplatesResponse.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates.Template[j].CusipEnabled == "T")
                                    {
                                        temp.IsCusipEnabled = true;
                                    }
                                    else
                                    {
                                        temp.IsCusipEnabled = false;
                                    }

                                    temp.Host = wsbTemplatesResponse.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates.Template[j].Host;
                                    temp.BusinessGroup =
                                        wsbTemplatesResponse.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Name;
                                    temp.Organization =
                                        wsbTemplatesResponse.businessGroupsResponse.BusinessGroups.BusinessGroup[i].OrgName;
                                    templates.Add(temp);
                                }
                            }
                        }
                    }
                }
            }
            else if (wsbTemplatesResponse != null && wsbTemplatesResponse.failureResponse != null)
            {
                // A failure response is logged but not thrown, so the caller receives an empty
                // array.
                WSBCommunicationException objNException = new WSBCommunicationException(
                    wsbTemplatesResponse.failureResponse.m_status.message);
                strBSNErrorCode = wsbTemplatesResponse.failureResponse.m_status.code;
                strBSNDetailErrorCode = wsbTemplatesResponse.failureResponse.m_status.subcode;
                objNException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(strBSNErrorCode, strBSNDetailErrorCode, ErrorCodeDestination.GlobalErrorPageUrl);
                ILCException.HandleException(objNException);
            }

            // This check always passes because templates is assigned once at the top and never set
            // to null.
            if (templates != null)
            {
                return templates.ToArray();
            }
            return null;
        }
        /// <summary>
        /// Create a Workspace
        /// </summary>
        /// <param name="templateId">template id from which the workspace should be created</param>
        /// <param name="workspaceName">Name of the workspace</param>
        /// <param name="hostName">Host Name Which will be present in the URL</param>
        /// <returns>WorkspaceID as string</returns>
        public string CreateWorkspace(string templateId, string workspaceName, string hostName)
        {
            // The empty string is what the caller gets for any failure that is swallowed below,
            // and also when the reply contains no workspace.
            string strWorkspaceId = string.Empty;

            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            CreateWorkspaceResponse createWorkspaceResponse = null;
            string strBSNErrorCode = string.Empty, strBSNDetailErrorCode = string.Empty;
            Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CreateWorkspaceSerializedRequest createWorkspaceSerializedRequest = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CreateWorkspaceSerializedRequest();
            // Each request creates exactly one workspace, built from the host name, template id
            // and name given.
            createWorkspaceSerializedRequest.WorkspacesToCreate = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.WorkspaceToCreate[1];
            createWorkspaceSerializedRequest.WorkspacesToCreate[0] = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.WorkspaceToCreate
            {
                HostName = hostName,
                TemplateId = templateId,
                Name = workspaceName
            };

            try
            {
                string Xml = SerializeToXml(createWorkspaceSerializedRequest, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CreateWorkspaceSerializedRequest));
                requestPro.Xml = Xml;
                CreateWorkspaceRequest request = new CreateWorkspaceRequest();
                request.PrepareCreateWorkspaceRequest(requestPro);
                createWorkspaceResponse = m_communicator.Invoke(request) as CreateWorkspaceResponse;

                // The exception thrown here goes through the catch clauses below, so whether it
                // reaches the caller depends on which clause its type matches.
                if (createWorkspaceResponse != null && createWorkspaceResponse.failureResponse != null)
                {
                    WSBCommunicationException objNException = new WSBCommunicationException(
                        createWorkspaceResponse.failureResponse.m_status.message);
                    strBSNErrorCode = createWorkspaceResponse.failureResponse.m_status.code;
                    strBSNDetailErrorCode =
                        createWorkspaceResponse.failureResponse.m_status.subcode;
                    objNException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(strBSNErrorCode, strBSNDetailErrorCode, ErrorCodeDestination.GlobalErrorPageUrl);
                    ILCException.HandleException(objNException);
                    throw objNException;
                }
            }
            catch (ILCBaseApplicationException ex)
            {
                ILCException.HandleException(ex, LogMessageType.ApplicationCommunication);
                // Only session-expiry, permission and web-service communication errors are
                // rethrown. Other application errors are logged, and execution continues to read
                // whatever response was obtained.
                if (ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException)
                {
                    throw ex;
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                // The abort is logged here, and the runtime raises a ThreadAbortException again at
                // the end of the catch block unless the abort is reset.
                ILCException.HandleException(ex);
            }
            catch (Exception generalExcep)
            {
                // Any other exception is logged and swallowed, which leaves the workspace id
                // empty.
                ILCException.HandleException(generalExcep, LogMessageType.ApplicationCommunication);
            }

            // Only the first entry of the partial list is read; any further entries are ignored.
            if (createWorkspaceResponse != null && createWorkspaceResponse.createWorkspaceSerializedResponse != null
                && createWorkspaceResponse.createWorkspaceSerializedResponse.WorkspacePartialList != null
                && createWorkspaceResponse.createWorkspaceSerializedResponse.WorkspacePartialList.Length > 0)
            {
                strWorkspaceId = createWorkspaceResponse.createWorkspaceSerializedResponse.WorkspacePartialList[0].WorkspaceId;
            }
            return strWorkspaceId;
        }

        /// <summary>
        /// Change the workspace settings for the given workspace
        /// </summary>
        /// <param name="workspace">Workspace whose settings like welcome message, Archive etc are set/updated or enabled/disabled</param>
        public bool UpdateWorkspaceSettings(AbstractWorkspace workspace)
        {
            // The result is always true. Any exception from UpdateWorkspaceData reaches the caller
            // instead of a false value.
            UpdateWorkspaceData(workspace);
            return true;
        }

        /// <summary>
        /// Gets Settings of the Workspace Template
        /// </summary>
        /// <param name="workspaceTemplate">Workspace template whose settings are fetched</param>
        /// <returns>WorkspaceTemplate</returns>
        public WorkspaceTemplate GetTemplateSettings(WorkspaceTemplate workspaceTemplate)
        {
            logInfo("Communication Get Template Setting - Start - Time -> ");

            // This local requestPro hides the shared field, so this call neither reads nor changes
            // the state other methods rely on.
            RequestProperty requestPro = new RequestProperty();
            long wid = 0;
            // For a dotted id only the part after the last dot is parsed, so "12.345" gives 345. A
            // dot at index 0 fails the > 0 test and goes to the else branch, where ".5" does not
            // parse.
            if (workspaceTemplate.WorkspaceTemplateId.IndexOf('.') > 0)
            {

                // When TryParse fails it sets wid to 0, so an id that does not parse, such as
                // "12.abc", is sent as workspace id 0 instead of throwing.
                long.TryParse(workspaceTemplate.WorkspaceTemplateId.Substring(workspaceTemplate.WorkspaceTemplateId.LastIndexOf('.') + 1), out wid);
            }
            else
            {
                long.TryParse(workspaceTemplate.WorkspaceTemplateId, out wid);
            }

            requestPro.WorkspaceId = wid;

            IndexSettingRequest request = new IndexSettingRequest();
            // The template's numeric id is sent in the WorkspaceId slot of the index-setting
            // request.
            request.getIndexSettingRequest(requestPro);


            IndexSettingResponse response = m_communicator.Invoke(request) as IndexSettingResponse;
            // The null first argument and the template's TemplateSettings are passed to
            // AssignWorkspaceSettings, and the same workspaceTemplate instance is returned to the
            // caller.
            AssignWorkspaceSettings(null, workspaceTemplate.TemplateSettings, response);

            logInfo("Communication Get Template Setting - End - Time -> ");

            return workspaceTemplate;
        }

        /// <summary>
        /// Populate the deleted document and folders from the server
        /// </summary>
        /// <param name="workspace">Selected workspace</param>
        /// <returns></returns>
        public List<AbstractDocument> PopulateDeletedDocuments(AbstractWorkspace workspace)
        {
            // Deleted items are fetched through DownloadDeletedDocuments with the Documents smart
            // folder type.
            return DownloadDeletedDocuments(workspace, Common.SmartFolderType.Documents);
        }
        #endregion
    }
}
