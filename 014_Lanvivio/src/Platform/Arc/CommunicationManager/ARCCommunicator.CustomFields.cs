/*
 * Handles the custom-field, template and workspace-creation calls between a local workspace and
 * the ARC server. Each call follows the same path: it fills a RequestProperty, usually with XML
 * from SerializeToXml, wraps it in a typed request object, sends it through m_communicator.Invoke,
 * and casts the reply with `as`. A failureResponse becomes a WSBCommunicationException, built from
 * the code and subcode via ConvertWSBErrorCode and passed to ILCException.HandleException; some
 * methods then throw it and others only log it. Most methods share the requestPro field. Each call
 * overwrites only the properties it sets, so Xml and OperationType can keep values from an earlier
 * call.
 */
using System;
using System.Xml;
using System.Linq;
using System.Timers;
using System.Threading;
using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using System.Net.Cache;
using System.Configuration;
using System.Xml.Serialization;
using System.Security.Cryptography;
using Newtonsoft.Json;

using Lanvivio.Security;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Web.Utilities;
using Lanvivio.Common.Utilities.Config;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Contracts;
using Lanvivio.Apis.Ilws.Contracts.Requests.Users;

using Lanvivio.Common.ObjectImpl;
using Lanvivio.Communicator.Common;
using Lanvivio.Communicator.Common.Interfaces;
using Lanvivio.Communicator.Common.Request.DocumentService;
using Lanvivio.Communicator.Common.Request.RoomService;
using Lanvivio.Common.SerializedClass;
using IDec = ILC.ILResources.IDecoder;

using ILCFileTransferLib;

using Lanvivio.Common.Interfaces;
using Lanvivio.Common.Repository;
namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
      
        #region Custom Field Methods

        #region Invoke Service Methods

        /// <summary>
        /// Builds one batch of delete entries from the workspace's field definitions, sends it in a
        /// single request and returns a ServerReport. It returns null when no field yields a delete
        /// entry, and throws when the server answers with a failureResponse.
        /// </summary>
        public ServerReport DeleteCustomFieldDefinitions(AbstractWorkspace workspace)
        {
            
                ServerReport serverReport = new ServerReport();
                // requestPro is shared by the methods of this class and is created on first use;
                // later calls reuse and overwrite it.
                if (requestPro == null)
                {
                    requestPro = new RequestProperty();
                }
                // Xml is cleared first, so the shared property holds no body from an earlier call
                // on the path that returns null.
                requestPro.Xml = string.Empty;
                // long.Parse throws a FormatException for a non-numeric workspace id before any
                // request is built.
                requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());
                Lanvivio.Platform.Arc.CommunicationManager.Request.DeleteCustomFieldDefinitionRequest dfr = new Request.DeleteCustomFieldDefinitionRequest();
                Communicator.ARC.SerializedClass.SerializedRequestObject.CustomFieldDefinitionRequest cusField = new Communicator.ARC.SerializedClass.SerializedRequestObject.CustomFieldDefinitionRequest();
                cusField.FieldDefinitionList = new Communicator.ARC.SerializedClass.SerializedRequestObject.FieldDefinitionRequestList();
                List<Communicator.ARC.SerializedClass.SerializedRequestObject.FieldDefinitionRequest> lstFieldDefinitionRequest = new List<Communicator.ARC.SerializedClass.SerializedRequestObject.FieldDefinitionRequest>();
                // Each field can add zero or more entries, and the entries from all fields go into
                // one list, so a single request carries every pending delete.
                foreach (CustomField item in workspace.FieldDefinitions)
                {
                    //Deleted custom field in server from Deleted list (Items removed from HighLevel collection)
                    List<Communicator.ARC.SerializedClass.SerializedRequestObject.FieldDefinitionRequest> listFieldDefinitionRequest = Lanvivio.Platform.Arc.CommunicationManager.CommunicationHelper.DeleteFieldDefinitionRequest(item);
                    if (listFieldDefinitionRequest.Count > 0)
                    {
                        lstFieldDefinitionRequest.AddRange(listFieldDefinitionRequest);
                    }
                }
                // With nothing to delete, no request is sent and the caller gets null instead of a
                // report.
                if (lstFieldDefinitionRequest.Count > 0)
                {
                    cusField.FieldDefinitionList.fields = lstFieldDefinitionRequest.ToArray();
                    string requestxml = SerializeToXml(cusField, typeof(Communicator.ARC.SerializedClass.SerializedRequestObject.CustomFieldDefinitionRequest));
                    requestPro.Xml = requestxml;
                    dfr.deleteCustomFieldDefinitionRequest(requestPro);
                    // The `as` cast yields null when Invoke returns null or another response type;
                    // that case skips both the failure and the status branch and reports
                    // ERROR_ON_EXECUTE.
                    Lanvivio.Platform.Arc.CommunicationManager.Response.DeleteCustomFieldDefinitionResponse response = m_communicator.Invoke(dfr) as Response.DeleteCustomFieldDefinitionResponse;
                    string errorCode = string.Empty;
                    string errorSubCode = string.Empty;
                    // A failure reply is logged through HandleException and then thrown, so no
                    // ServerReport reaches the caller on that path.
                    if (response != null && response.failureResponse != null)
                    {
                        Lanvivio.Common.Utilities.Exceptions.WSBCommunicationException wsbex = new WSBCommunicationException(response.failureResponse.m_status.message);
                        errorCode = response.failureResponse.m_status.code;
                        errorSubCode = response.failureResponse.m_status.subcode;
                        wsbex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubCode, ErrorCodeDestination.ILWS);
                        ILCException.HandleException(wsbex);
                        throw wsbex;
                    }
                    // Any returned status, whatever its code, counts as Executed; the local deleted
                    // list is dropped only for a code mapping to HTTP 200. Otherwise, and without a
                    // status, the list is kept, so the same deletes are built again on the next call.
                    if (response != null && response.deleteCustomFieldDefinitionResponse != null && response.deleteCustomFieldDefinitionResponse.Status != null)
                    {
                        serverReport.CommandStatus = Lanvivio.Common.SyncCommandStatus.Executed;
                        // The report copies the server status fields as they are; WsbErrorCode is
                        // the same code and subcode mapped for the ILWS destination.
                        serverReport.Code = response.deleteCustomFieldDefinitionResponse.Status.code;
                        serverReport.SubCode = response.deleteCustomFieldDefinitionResponse.Status.subCode;
                        serverReport.ErrorCode = response.deleteCustomFieldDefinitionResponse.Status.errorId;
                        serverReport.Message = response.deleteCustomFieldDefinitionResponse.Status.message;
                        serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(response.deleteCustomFieldDefinitionResponse.Status.code, response.deleteCustomFieldDefinitionResponse.Status.subCode, ErrorCodeDestination.ILWS);
                        //Removed if sever delete successfully.
                        if ((int)Lanvivio.Common.Utilities.HttpStatusCodeParser.ResponseStatus(int.Parse(response.deleteCustomFieldDefinitionResponse.Status.code)) == (int)System.Net.HttpStatusCode.OK)
                        {
                            // The status code is parsed with int.Parse, mapped through
                            // HttpStatusCodeParser.ResponseStatus and compared with 200; a
                            // non-numeric code makes int.Parse throw after the report fields are
                            // already set.
                            workspace.RemoveDeletedCustomFields();
                        }
                    }
                    else
                    {
                        serverReport.CommandStatus = Lanvivio.Common.SyncCommandStatus.ERROR_ON_EXECUTE;
                    }
                }
                else {
                    return null;
                }
                // EndTime is stamped only on reports for requests that were actually sent; the
                // empty-batch path returned earlier.
                serverReport.EndTime = DateTime.Now;
                return serverReport;
           
        }
        /// <summary>
        /// Builds create entries for the field definitions, sends them in one request, and on
        /// success matches the returned definitions back to the local fields so that server data is
        /// written onto them. It then clears the workspace's created list. It returns null when
        /// nothing needs creating and throws on a failure reply.
        /// </summary>
        public ServerReport CreateCustomFieldDefinitions(AbstractWorkspace workspace)
        {
            // Unlike the delete call, this one validates the workspace object itself before
            // anything else runs.
            CommonUtilities.ValidateParameter("CreateCustomFieldDefinitions", workspace);
            ServerReport serverReport = new ServerReport();
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            // Xml is not cleared here; it is assigned only below when entries exist, and the empty
            // case returns before any request is sent.
            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());
            Lanvivio.Platform.Arc.CommunicationManager.Request.CreateCustomFieldDefinitionRequest cfr = new Request.CreateCustomFieldDefinitionRequest();
            Communicator.ARC.SerializedClass.SerializedRequestObject.CustomFieldDefinitionRequest cusField = new Communicator.ARC.SerializedClass.SerializedRequestObject.CustomFieldDefinitionRequest();
            cusField.FieldDefinitionList = new Communicator.ARC.SerializedClass.SerializedRequestObject.FieldDefinitionRequestList();
            List<Communicator.ARC.SerializedClass.SerializedRequestObject.FieldDefinitionRequest> lstFieldDefinitionRequest = new List<Communicator.ARC.SerializedClass.SerializedRequestObject.FieldDefinitionRequest>();
            foreach (CustomField item in workspace.FieldDefinitions)
            {
                //Newly created custom field - No server id.
                List<Communicator.ARC.SerializedClass.SerializedRequestObject.FieldDefinitionRequest> listFieldDefinitionRequest = Lanvivio.Platform.Arc.CommunicationManager.CommunicationHelper.CreateFieldDefinitionRequest(item);
                if (listFieldDefinitionRequest.Count > 0)
                {
                    lstFieldDefinitionRequest.AddRange(listFieldDefinitionRequest);
                }
            }
            // The array is assigned before the count check; with zero entries it is empty and is
            // discarded by the null return.
            cusField.FieldDefinitionList.fields = lstFieldDefinitionRequest.ToArray();
            if (lstFieldDefinitionRequest.Count > 0)
            {
                string requestxml = SerializeToXml(cusField, typeof(Communicator.ARC.SerializedClass.SerializedRequestObject.CustomFieldDefinitionRequest));

                requestPro.Xml = requestxml;
                 cfr.CreateCustomFieldDefinition(requestPro);

                // The create request is answered with a GetCustomFieldDefinitionResponse, so both
                // the status and the returned definitions are read from
                // getFieldDefinitionsResponse.
                Lanvivio.Platform.Arc.CommunicationManager.Response.GetCustomFieldDefinitionResponse response = m_communicator.Invoke(cfr) as Response.GetCustomFieldDefinitionResponse;
                string errorCode = string.Empty;
                string errorSubCode = string.Empty;

                // As in the delete call, a failure reply is logged and thrown rather than turned
                // into a report.
                if (response != null && response.failureResponse != null)
                {
                    Lanvivio.Common.Utilities.Exceptions.WSBCommunicationException wsbex = new WSBCommunicationException(response.failureResponse.m_status.message);
                    errorCode = response.failureResponse.m_status.code;
                    errorSubCode = response.failureResponse.m_status.subcode;
                    wsbex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubCode, ErrorCodeDestination.ILWS);
                    ILCException.HandleException(wsbex);
                    throw wsbex;
                }
                if (response != null && response.getFieldDefinitionsResponse != null && response.getFieldDefinitionsResponse.Status != null)
                {
                    // Executed only means a status came back; the local fields are updated below
                    // only if that status maps to HTTP 200.
                    serverReport.CommandStatus = Lanvivio.Common.SyncCommandStatus.Executed;
                    serverReport.Code = response.getFieldDefinitionsResponse.Status.code;
                    serverReport.SubCode = response.getFieldDefinitionsResponse.Status.subCode;
                    serverReport.ErrorCode = response.getFieldDefinitionsResponse.Status.errorId;
                    serverReport.Message = response.getFieldDefinitionsResponse.Status.message;
                    serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(response.getFieldDefinitionsResponse.Status.code, response.getFieldDefinitionsResponse.Status.subCode, ErrorCodeDestination.ILWS);


                    #region Update Repo id and created custom field
                    if ((int)Lanvivio.Common.Utilities.HttpStatusCodeParser.ResponseStatus(int.Parse(response.getFieldDefinitionsResponse.Status.code)) == (int)System.Net.HttpStatusCode.OK)
                    {
                        // Every local field is compared with every returned definition. A pair
                        // matches when the labels agree ignoring case and surrounding spaces and
                        // IsCustomFieldDataTypeSame accepts the two types. For example, a local "
                        // Amount " and a returned "amount" of a matching type pair up.
                        // UpdateFieldDefinitionResponse runs once for each matching pair.
                        foreach (CustomField item in workspace.FieldDefinitions)
                        {
                            foreach (Response.SerializedResponseObject.FieldDefinition field in response.getFieldDefinitionsResponse.FieldDefinitions)
                            {
                                //Assign Server Id In created list
                                if (item.Label.ToLower().Trim().Equals(field.Label.ToLower().Trim()) && Lanvivio.Platform.Arc.CommunicationManager.CommunicationHelper.IsCustomFieldDataTypeSame(item.FieldType, field.CustomFieldType))
                                {
                                    Lanvivio.Platform.Arc.CommunicationManager.CommunicationHelper.UpdateFieldDefinitionResponse(item, field);
                                }
                            }
                        }
                        //Clear Created Field defitions after sync
                        workspace.ResetCreatedCustomFields();
                    }

                    #endregion
                }
                else
                {
                    // Without a status the created list is not reset, so the same create entries
                    // are built again on the next call.
                    serverReport.CommandStatus = Lanvivio.Common.SyncCommandStatus.ERROR_ON_EXECUTE;
                }
            }
            else {
                return null;
            }
            serverReport.EndTime = DateTime.Now;
            logInfo("End of create custom field definitions comm.");
            return serverReport;
        }

        public void GetCustomFieldStatus(AbstractWorkspace workspace)
        {
            // Only the workspace id string is validated; it is parsed with long.Parse two lines
            // below.
            Lanvivio.Common.Utilities.CommonUtilities.ValidateParameter("GetCustomFieldStatus", workspace.getWorkSpaceID());
            ServerReport serverReport = new ServerReport();
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());
            Lanvivio.Platform.Arc.CommunicationManager.Request.CollectionsTagsRequest ctr = new Request.CollectionsTagsRequest();
            // A GET with a null body; both values stay on the shared requestPro until another call
            // overwrites them.
            requestPro.OperationType = "GET";
            requestPro.Xml = null;
            // The collection name and flag are passed through unchanged to CollectionsRequest, the
            // same pair used by the update call.
            ctr.CollectionsRequest(requestPro, "CUSTOMFIELD", "T");

            Lanvivio.Platform.Arc.CommunicationManager.Response.GetCollectionsResponse response = m_communicator.Invoke(ctr) as Response.GetCollectionsResponse;
            string errorCode = string.Empty;
            string errorSubCode = string.Empty;

            // A reply counts as success only when it carries a collection with a non-null status
            // string.
            if (response != null && response.collectionsResponse != null && response.collectionsResponse.Collection != null && response.collectionsResponse.Collection.Status != null)
            {
                // The comparison is case-insensitive through ToUpper, so "draft" or "Draft" both
                // mean draft. Any other value, including an unexpected one, is treated as
                // published and also sets the server-published flag. A draft reply leaves that
                // flag as it was.
                if (response.collectionsResponse.Collection.Status.ToUpper() == "DRAFT")
                {
                    // Local CustomField Status = Draft
                    workspace.CustomFieldStatus = CustomFieldStatus.draft;
                }
                else
                {
                    // Local CustomField Status = Published
                    workspace.CustomFieldStatus = CustomFieldStatus.published;

                    // Local CustomField Server Status = Published
                    workspace.IsCustomFieldStatusServerPublished = true;
                }

                // Local CustomField Server Id Assignment with workspace.CustomFieldCollectionId
                workspace.CustomFieldCollectionId = response.collectionsResponse.Collection.Id;
            }
            else if (response != null && response.failureResponse != null)
            {
                // Local CustomField Status = Draft
                workspace.CustomFieldStatus = CustomFieldStatus.draft;

                // On a failure reply the local status is forced to draft and the error is only
                // logged, not thrown, so the caller sees the draft status rather than an
                // exception. A null reply, or one with neither part, changes nothing on the
                // workspace.
                Lanvivio.Common.Utilities.Exceptions.WSBCommunicationException wsbex = new WSBCommunicationException(response.failureResponse.m_status.message);
                errorCode = response.failureResponse.m_status.code;
                errorSubCode = response.failureResponse.m_status.subcode;
                wsbex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubCode, ErrorCodeDestination.ILWS);
                ILCException.HandleException(wsbex);
            }
            // The method returns nothing; its whole effect is the state written onto the
            // workspace.
            logInfo("End of Get  custom field status comm.");
        }

        /// <summary>
        /// Sends the workspace's local custom-field status to the server as one collection entry
        /// with an UPDATE. It applies the status the server returns back onto the workspace in the
        /// same way as GetCustomFieldStatus, except that it does not reassign the collection id. It
        /// returns a ServerReport, and failure replies are logged, not thrown.
        /// </summary>
        public ServerReport UpdateCustomFieldStatus(AbstractWorkspace workspace)
        {
            Lanvivio.Common.Utilities.CommonUtilities.ValidateParameter("UpdateCustomFieldStatus", workspace.getWorkSpaceID());
            ServerReport serverReport = new ServerReport();
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());
            Lanvivio.Platform.Arc.CommunicationManager.Request.CollectionsTagsRequest ctr = new Request.CollectionsTagsRequest();
            Communicator.ARC.SerializedClass.SerializedRequestObject.CollectionsRequest collections = new Communicator.ARC.SerializedClass.SerializedRequestObject.CollectionsRequest();
            // The array always has one slot; when GetCustomFieldsStatus returns null the slot
            // stays null and the array is serialized that way.
            Communicator.ARC.SerializedClass.SerializedRequestObject.Collection[] collArr = new Communicator.ARC.SerializedClass.SerializedRequestObject.Collection[1];

            // Draft sends "Draft" and any other non-null status sends "Published", always with the
            // collection id stored by an earlier status read.
            if (workspace.GetCustomFieldsStatus() != null)
            {
                if (workspace.GetCustomFieldsStatus() == CustomFieldStatus.draft)
                {
                    collArr[0] = new Communicator.ARC.SerializedClass.SerializedRequestObject.Collection(workspace.CustomFieldCollectionId, "Draft");
                }
                else
                {
                    collArr[0] = new Communicator.ARC.SerializedClass.SerializedRequestObject.Collection(workspace.CustomFieldCollectionId, "Published");
                }
            }

            collections.Collections = collArr;
            string requestxml = SerializeToXml(collections, typeof(Communicator.ARC.SerializedClass.SerializedRequestObject.CollectionsRequest));
            requestPro.Xml = requestxml;
            // UPDATE replaces whatever OperationType an earlier call left on the shared
            // requestPro.
            requestPro.OperationType = "UPDATE";
            ctr.CollectionsRequest(requestPro, "CUSTOMFIELD", "T");

            Lanvivio.Platform.Arc.CommunicationManager.Response.GetCollectionsResponse response = m_communicator.Invoke(ctr) as Response.GetCollectionsResponse;
            string errorCode = string.Empty;
            string errorSubCode = string.Empty;

            // Same mapping as in GetCustomFieldStatus: any status other than DRAFT is treated as
            // published.
            if (response != null && response.collectionsResponse != null && response.collectionsResponse.Collection != null && response.collectionsResponse.Collection.Status != null)
            {
                if (response.collectionsResponse.Collection.Status.ToUpper() == "DRAFT")
                {
                    // Local CustomField Status = Draft
                    workspace.CustomFieldStatus = CustomFieldStatus.draft;
                }
                else
                {
                    // Local CustomField Status = Published
                    workspace.CustomFieldStatus = CustomFieldStatus.published;

                    // Local CustomField Server Status = Published
                    workspace.IsCustomFieldStatusServerPublished = true;
                }
            }
            else if (response != null && response.failureResponse != null)
            {
                // The error is logged only; the report below is then marked ERROR_ON_EXECUTE
                // unless the collection condition also holds.
                Lanvivio.Common.Utilities.Exceptions.WSBCommunicationException wsbex = new WSBCommunicationException(response.failureResponse.m_status.message);
                errorCode = response.failureResponse.m_status.code;
                errorSubCode = response.failureResponse.m_status.subcode;
                wsbex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubCode, ErrorCodeDestination.ILWS);
                ILCException.HandleException(wsbex);
            }

            // The Executed test checks the collection status, but the report's codes come from
            // collectionsResponse.Status, a separate object in the reply.
            if (response != null && response.collectionsResponse != null && response.collectionsResponse.Collection != null && response.collectionsResponse.Collection.Status != null)
            {
                serverReport.CommandStatus = Lanvivio.Common.SyncCommandStatus.Executed;
                serverReport.Code = response.collectionsResponse.Status.code;
                serverReport.SubCode = response.collectionsResponse.Status.subCode;
                serverReport.ErrorCode = response.collectionsResponse.Status.errorId;
                serverReport.Message = response.collectionsResponse.Status.message;
                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(response.collectionsResponse.Status.code, response.collectionsResponse.Status.subCode, ErrorCodeDestination.ILWS);
            }
            else
            {
                serverReport.CommandStatus = Lanvivio.Common.SyncCommandStatus.ERROR_ON_EXECUTE;
            }
            // EndTime is stamped on every path because this method always returns a report.
            serverReport.EndTime = DateTime.Now;
            logInfo("End of UPDATE custom field status comm.");
            return serverReport;
        }

        #endregion
        #endregion


        /// <summary>
        /// Fetches the templates grouped by business group and flattens them into one array. Each
        /// entry carries its group and organization names. Session-expired and web-service
        /// communication errors are rethrown; any other error, and a failure reply, is logged, and
        /// an empty array is returned.
        /// </summary>
        public WorkspaceTemplate[] GetAllWorkspaceTemplates()
        {
            List<WorkspaceTemplate> aList = new List<WorkspaceTemplate>();
            Lanvivio.Platform.Arc.CommunicationManager.Request.GetTemplatesRequest getTemplates = new Lanvivio.Platform.Arc.CommunicationManager.Request.GetTemplatesRequest();
            // This request is prepared without requestPro, so the shared property is not touched
            // here.
            getTemplates.getTemplatesRequest();
            Lanvivio.Platform.Arc.CommunicationManager.Response.GetTemplatesRespose response= null;
            string errorCode;
            string errorSubcode;
            try
            {
                response = m_communicator.Invoke(getTemplates) as Response.GetTemplatesRespose;
            }
            catch (ILCBaseApplicationException ilcEx)
            {
                ILCException.HandleException(ilcEx, LogMessageType.Error);
                // Only these two kinds are rethrown; any other application exception is logged and
                // handled as if no reply came back.
                if (ilcEx is SessionExpiredException || ilcEx is WebServiceCommunicationException)
                {
                    throw ilcEx;
                }
                response = null;
            }
            catch (Exception ex)
            {
                // Any other exception is also logged and leaves response null, which yields an
                // empty result.
                ILCException.HandleException(ex, LogMessageType.Error);
                response = null;
            }

            errorCode = string.Empty;
            errorSubcode = string.Empty;

            #region Template Response Parser...

            // Each level of the nested reply is null-checked before it is read; a missing level
            // leads to the failure branch or to an empty result.
            if (response != null &&
                response.businessGroupsResponse != null &&
                response.businessGroupsResponse.BusinessGroups != null &&
                response.businessGroupsResponse.BusinessGroups.BusinessGroup != null)
            {
                if (response.businessGroupsResponse.BusinessGroups.BusinessGroup.Length != 0)
                {
                    for (int i = 0; i < response.businessGroupsResponse.BusinessGroups.BusinessGroup.Length; i++)
                    {
                        // Groups with a missing or empty template list are skipped instead of
                        // ending the loop.
                        if (response.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates != null &&
                            response.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates.Template != null &&
                            response.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates.Template.Length != 0)
                        {
                            for (int j = 0; j < response.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates.Template.Length; j++)
                            {
                                // Null template entries inside a group are skipped one by one.
                                if (response.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates.Template[j] != null)
                                {
                                    Lanvivio.Platform.ObjectImpl.WorkspaceTemplate serverWorkspaceTemplate = new Lanvivio.Platform.ObjectImpl.WorkspaceTemplate();

                                    serverWorkspaceTemplate.TemplateName = response.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates.Template[j].Name;

                                    // This id string is what GetTemplateSettings parses later,
                                    // taking the part after the last dot when one is present.
                                    serverWorkspaceTemplate.WorkspaceTemplateId = response.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates.Template[j].Id;

                                    serverWorkspaceTemplate.IndustryTemplateId = response.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates.Template[j].IndustryTemplateId;

                                    // Only the exact string "T" gives true; "t", "F", null or any
                                    // other value gives false. The CUSIP flag below follows the
                                    // same rule.
                                    if (response.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates.Template[j].ArcEnabled == "T")
                                    {
                                        serverWorkspaceTemplate.ArcEnabled = true;
                                    }
                                    else
                                    {
                                        serverWorkspaceTemplate.ArcEnabled = false;
                                    }
                                    //FB 35030 - ECMT Fields
                                    if (response.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates.Template[j].CusipEnabled == "T")
                                    {
                                        serverWorkspaceTemplate.IsCusipEnabled = true;
                                    }
                                    else
                                    {
                                        serverWorkspaceTemplate.IsCusipEnabled = false;
                                    }

                                    serverWorkspaceTemplate.Host = response.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates.Template[j].Host;

                                    // The group and organization names come from the enclosing
                                    // group, so every template of that group gets the same two
                                    // values.
                                    serverWorkspaceTemplate.BusinessGroup = response.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Name;

                                    serverWorkspaceTemplate.Organization = response.businessGroupsResponse.BusinessGroups.BusinessGroup[i].OrgName;
                                    aList.Add(serverWorkspaceTemplate);
                                }
                            }
                        }
                    }
                }
            }
            else if (response != null && response.failureResponse != null)
            {
                // The failure is logged but not thrown, so the caller gets an empty array.
                WSBCommunicationException wsbex = new WSBCommunicationException(response.failureResponse.m_status.message);
                errorCode = response.failureResponse.m_status.code;
                errorSubcode = response.failureResponse.m_status.subcode;
                wsbex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubcode, ErrorCodeDestination.ILWS);
                ILCException.HandleException(wsbex);
            }

            #endregion
            // aList is created at the top and never reassigned, so this returns an array, empty
            // when nothing was parsed.
            if (aList != null)
            {
                return aList.ToArray();
            }
            else
            {
                return null;
            }
        }

        #region CreateWorkspace - US 1

        /// <summary>
        /// Asks the server to create one workspace from a template and host, and returns the new
        /// workspace id. It returns an empty string when the call fails in a way that is not
        /// rethrown or when the reply lists no workspace.
        /// </summary>
        public string CreateWorkspace(string templateId, string workspaceName, string hostName)
        {
            // Empty is returned when no id can be read from the reply.
            string workspaceId = string.Empty;

            if (requestPro == null)
            {
                requestPro = new Lanvivio.Common.Utilities.RequestProperty();
            }
            Lanvivio.Platform.Arc.CommunicationManager.Response.CreateWorkspaceResponse response = null;
            string errorCode = string.Empty;
            string errorSubcode = string.Empty;
            string strErrorCode = string.Empty;
            string strErrorSubcode = string.Empty;

            Communicator.ARC.SerializedClass.SerializedRequestObject.CreateWorkspaceSerializedRequest workspacesToCreate = new Communicator.ARC.SerializedClass.SerializedRequestObject.CreateWorkspaceSerializedRequest();
            // The request format takes a list, but exactly one workspace is sent.
            workspacesToCreate.WorkspacesToCreate = new Communicator.ARC.SerializedClass.SerializedRequestObject.WorkspaceToCreate[1];
            workspacesToCreate.WorkspacesToCreate[0] = new Communicator.ARC.SerializedClass.SerializedRequestObject.WorkspaceToCreate
            {
                HostName = hostName,
                TemplateId = templateId,
                Name = workspaceName
            };
            try
            {
                string requestxml = SerializeToXml(workspacesToCreate, typeof(Communicator.ARC.SerializedClass.SerializedRequestObject.CreateWorkspaceSerializedRequest));
                requestPro.Xml = requestxml;
                Lanvivio.Platform.Arc.CommunicationManager.Request.CreateWorkspaceRequest workspace = new Request.CreateWorkspaceRequest();
                workspace.PrepareCreateWorkspaceRequest(requestPro);

                response = m_communicator.Invoke(workspace) as Response.CreateWorkspaceResponse;

                // The exception thrown here is caught by whichever catch below matches its type,
                // so it may be logged and swallowed instead of reaching the caller.
                if (response != null && response.failureResponse != null)
                {
                    WSBCommunicationException wsbex = new WSBCommunicationException(response.failureResponse.m_status.message);
                    strErrorCode = response.failureResponse.m_status.code;
                    strErrorSubcode = response.failureResponse.m_status.subcode;
                    wsbex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(strErrorCode, strErrorSubcode, ErrorCodeDestination.ILWS);
                    ILCException.HandleException(wsbex);
                    throw wsbex;
                }
            }
            catch (ILCBaseApplicationException ilcEx)
            {
                ILCException.HandleException(ilcEx, LogMessageType.Error);
                // Session-expired, permission and web-service communication errors are rethrown;
                // any other application exception is logged, and the method goes on to read
                // whatever response holds.
                if (ilcEx is SessionExpiredException || ilcEx is Common.Utilities.Exceptions.PermissionException || ilcEx is WebServiceCommunicationException)
                {
                    throw ilcEx;
                }
                errorCode = ilcEx.ErrorCode;
                errorSubcode = ilcEx.Message;
            }
            catch (ThreadAbortException ex)
            {
                // On the .NET Framework the runtime raises a ThreadAbortException again at the end
                // of this catch unless the abort is reset, so logging here does not end it.
                ILCException.HandleException(ex);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                // A general exception is logged; response stays as it was, null if Invoke never
                // returned.
                errorSubcode = ex.Message;
            }

            // After a swallowed error the response may still be set, so the id is read only when
            // the success part holds at least one entry. Only the first entry is used.
            if (response != null &&
                response.createWorkspaceSerializedResponse != null &&
                response.createWorkspaceSerializedResponse.WorkspacePartialList != null &&
                response.createWorkspaceSerializedResponse.WorkspacePartialList.Length != 0)
            {
                workspaceId = response.createWorkspaceSerializedResponse.WorkspacePartialList[0].WorkspaceId;
            }

            return workspaceId;
        }

        #endregion

        #region UpdateWorkspaceSettings
        /// <summary>
        /// Update the workspace settings for FIle name allowed characters and Custom tab names
        /// </summary>
        public bool UpdateWorkspaceSettings(AbstractWorkspace workspace)
        {
            // Delegates to UpdateWorkspaceData and reports true whenever that returns; any
            // exception it raises reaches the caller.
            UpdateWorkspaceData(workspace);
            return true;
        }

        #endregion

        #region Get Template Settings - (CR.92.2)

        /// <summary>
        /// GetTemplateSettings - Get Template Name and Allowed Characters
        /// </summary>
        public WorkspaceTemplate GetTemplateSettings(WorkspaceTemplate workspaceTemplate)
        {
            logInfo("Communication Get Template Setting - Start - Time -> ");
            // This local requestPro hides the shared field, so this call neither reads nor changes
            // the shared request state.
            RequestProperty requestPro = new RequestProperty();
            long workspaceTemplateId = 0;
            // An id with a dot after its first character is reduced to the part after the last
            // dot; for example, "12.345" becomes 345. ".345" has its dot at index 0 and is parsed
            // whole, which fails and leaves 0, as does any non-numeric id.
            if (workspaceTemplate.WorkspaceTemplateId.IndexOf('.') > 0)
            {
                long.TryParse(workspaceTemplate.WorkspaceTemplateId.Substring(workspaceTemplate.WorkspaceTemplateId.LastIndexOf('.') + 1), out workspaceTemplateId);
            }
            else
            {
                long.TryParse(workspaceTemplate.WorkspaceTemplateId, out workspaceTemplateId);
            }
            // The parsed template id travels in the WorkspaceId slot of the request.
            requestPro.WorkspaceId = workspaceTemplateId;
            Communicator.ARC.Request.IndexSettingRequest wsRequest = new Communicator.ARC.Request.IndexSettingRequest();
            wsRequest.getIndexSettingRequest(requestPro);
            
            Response.IndexSettingResponse indexSettingResponse = m_communicator.Invoke(wsRequest) as Response.IndexSettingResponse;
            // The settings are written into workspaceTemplate.TemplateSettings in place. The first
            // argument is null because there is no workspace on this path.
            AssignWorkspaceSettings(null, workspaceTemplate.TemplateSettings, indexSettingResponse);
          
            logInfo("Communication Get Template Setting - End - Time -> ");

            // The same instance passed in is returned, now holding the settings.
            return workspaceTemplate;
        }

        #endregion

        #region PopulateDeletedDocuments

        /// <summary>
        /// Delegates to DownloadDeletedDocuments with the SmartFolderACRDelete folder type and
        /// returns its list unchanged.
        /// </summary>
        public List<AbstractDocument> PopulateDeletedDocuments(AbstractWorkspace workspace)
        {
            return DownloadDeletedDocuments(workspace, SmartFolderType.SmartFolderACRDelete);
        }

        #endregion
    }
}
