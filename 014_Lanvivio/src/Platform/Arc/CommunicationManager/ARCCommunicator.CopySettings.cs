using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Backup = Lanvivio.Platform.SyncManager.Backup;
using BackupVersion = Lanvivio.Platform.SyncManager.BackupVersion;
using CustomFieldStatus = Lanvivio.Common.CustomFieldStatus;
using SyncCommandStatus = Lanvivio.Common.SyncCommandStatus;
using WorkspaceSettingType = Lanvivio.Common.WorkspaceSettingType;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// This is an implimentation of ICommunicator interface for communicating with the arc ws 
    /// framework.
    /// </summary>
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region ICommunicator Members

        /// <summary>
        /// Clone Exchange
        /// </summary>
        /// <param name="createWorksapceCommands">createWSCommand is the Create Workspace Command</param>
        public void CloneExchange(List<SyncCreateWorkspaceCommand> createWorksapceCommands)
        {
            // A null or empty list returns without touching any command.
            if (createWorksapceCommands != null)
            {
                if (createWorksapceCommands.Count > 0)
                {
                    foreach (SyncCreateWorkspaceCommand createWSCommand in createWorksapceCommands)
                    {
                        try
                        {
                            ILCLogging.HandleLogging("ArcCommunicator.CloneExchange - Start Create Exchange", LogMessageType.ExecutionTrace, LogMessagePriority.Low);
                            createWSCommand.StartDateTime = System.DateTime.Now;
                            createWSCommand.setStatus(SyncCommandStatus.Started);

                            // CreateWorkspace gets the template id to clone from plus the new
                            // workspace's name and host; its return value is used as the new
                            // workspace id in the URI below.
                            string wsId = CreateWorkspace(createWSCommand.Workspace.CloneWorkspaceTemplateId, createWSCommand.Workspace.ILname, createWSCommand.Workspace.ILhost);
                            // For example, wsId "42" gives "urn:Lanvivio:WORKSPACE.42". The text
                            // after the last '.' is the workspace id, which is the form
                            // CopyCustomFieldDefinition reads back from ILSourceuri.
                            createWSCommand.Workspace.ILuri = "urn:Lanvivio:WORKSPACE." + wsId;
                            createWSCommand.Workspace.ClonedWorkspaceId = createWSCommand.Workspace.getWorkSpaceID();

                            
                            createWSCommand.EndDateTime = System.DateTime.Now;
                            createWSCommand.setStatus(SyncCommandStatus.Succeeded);
                            // A success records the converted form of code and subcode "201", so
                            // the command carries a success code in WSBErrorCode rather than
                            // leaving it empty.
                            createWSCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode("201", "201", ErrorCodeDestination.DSFramework);

                            ILCLogging.HandleLogging("ArcCommunicator.CloneExchange - End Create Exchange", LogMessageType.ExecutionTrace, LogMessagePriority.Low);
                        }
                        catch (ILCBaseApplicationException ilcEx)
                        {
                            // These two types are rethrown and end the whole batch, leaving this
                            // command Started and later commands unprocessed. Unlike the other
                            // loops in this class, PermissionException is not rethrown here, so it
                            // fails only this command.
                            if (ilcEx is SessionExpiredException || ilcEx is WebServiceCommunicationException)
                            { throw ilcEx; }

                            
                            createWSCommand.EndDateTime = System.DateTime.Now;
                            createWSCommand.setStatus(SyncCommandStatus.Failed);
                            // Application exceptions carry an ErrorCode that is stored as it is;
                            // the generic catch below sets no WSBErrorCode.
                            createWSCommand.WSBErrorCode = ilcEx.ErrorCode;
                            createWSCommand.ErrorReason = ilcEx.Message;
                        }
                        catch (System.Threading.ThreadAbortException ex)
                        { ILCException.HandleException(ex); }
                        catch (Exception ex)
                        {
                            // Any other exception is logged as an error and fails only this
                            // command, so the loop continues with the next one.
                            ILCException.HandleException(ex, LogMessageType.Error);
                            
                            createWSCommand.EndDateTime = System.DateTime.Now;
                            createWSCommand.setStatus(SyncCommandStatus.Failed);
                            createWSCommand.ErrorReason = ex.Message;
                            ILCLogging.HandleLogging("ArcCommunicator.CloneExchange - Failed Create Exchange", LogMessageType.ExecutionTrace, LogMessagePriority.Low);
                        }
                    }
                }
            }

        }

        #region Update Workspace Custom Field Value

        /// <summary>
        /// Applies each command's workspace custom field values through the single-workspace
        /// overload and records the outcome on the command. The flag named success starts as true
        /// for each command and is set to false only when the try body finishes. So below, false
        /// means Succeeded and true means an exception was caught and the command is recorded as
        /// Failed.
        /// </summary>
        public void UpdateExchangeCustomFieldsValue(List<SyncUpdateWorkspaceCustomFieldsValueCommand> updateWSCFValueCommands)
        {
            // errorCode and errorMessage are declared once for the whole list and are written only
            // in the catch blocks.
            string errorCode = string.Empty;
            string errorMessage = string.Empty;
            string lanviVioWorkspaceID = string.Empty;
            string lanviVioSubObjectUri = string.Empty;
            bool success = true;
            Response.SerializedResponseObject.WorkspaceUpdateResponse workspaceUpdateResponse = null;
            if (updateWSCFValueCommands != null)
            {
                foreach (SyncUpdateWorkspaceCustomFieldsValueCommand command in updateWSCFValueCommands)
                {
                    // The flag and the response are reset for each command, so a previous
                    // command's outcome or server response is not read for this one.
                    success = true;
                    workspaceUpdateResponse = null;
                    command.StartDateTime = System.DateTime.Now;
                    command.setStatus(SyncCommandStatus.Started);
                    try
                    {
                        // A command with no Workspace skips the call but still reaches the end of
                        // the try, so it is marked Succeeded with no error code or reason.
                        if (command.Workspace != null)
                        {
                            workspaceUpdateResponse = UpdateExchangeCustomFieldsValue(command.Workspace);
                        }

                        // Reaching this line means the update did not throw.
                        success = false;
                    }
                    catch (ILCBaseApplicationException ilcEx)
                    {
                        ILCException.HandleException(ilcEx, LogMessageType.Error);
                        // Session, permission and web-service communication failures are rethrown
                        // and stop the batch, leaving this command Started and later ones
                        // unprocessed. Other application errors fail only this command.
                        if (ilcEx is SessionExpiredException || ilcEx is PermissionException || ilcEx is WebServiceCommunicationException)
                        { throw ilcEx; }
                        
                        errorCode = ilcEx.ErrorCode;
                        errorMessage = ilcEx.Message;
                 
                    }
                    catch (System.Threading.ThreadAbortException ex)
                    { ILCException.HandleException(ex); }
                    catch (Exception ex)
                    {
                        ILCException.HandleException(ex, LogMessageType.Error);
                        // Only the message is taken from non-application exceptions; no error code
                        // is read from them.
                        errorMessage = ex.Message;
                     
                    }

                    command.EndDateTime = System.DateTime.Now;
                    if (!success)
                    {
                        command.setStatus(SyncCommandStatus.Succeeded);

                        // Even on success the server status is copied onto the command: its
                        // message becomes ErrorReason and its code pair is converted into
                        // WSBErrorCode.
                        if (workspaceUpdateResponse != null)
                        {
                            if (workspaceUpdateResponse.Status != null)
                            {
                                // An empty subCode is filled with the main code before conversion.
                                // For example, code "200" with no subCode converts as ("200",
                                // "200"). This writes back into the response object itself.
                                if (string.IsNullOrEmpty(workspaceUpdateResponse.Status.subCode))
                                {
                                    workspaceUpdateResponse.Status.subCode = workspaceUpdateResponse.Status.code;
                                }
                                command.ErrorReason = workspaceUpdateResponse.Status.message;

                                command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(workspaceUpdateResponse.Status.code, workspaceUpdateResponse.Status.subCode, ErrorCodeDestination.DSFramework);
                            }
                        }

                    }
                    else
                    {
                        command.setStatus(SyncCommandStatus.Failed);
                        command.WSBErrorCode = errorCode;
                        command.ErrorReason = errorMessage;
                    }
                }
            }
        }

        /// <summary>
        /// Update Exchange Custom Fields Value
        /// </summary>
        /// <param name="workspace">Arc Workspace</param>
        /// <returns>WorkspaceUpdateResponse</returns>
        public Response.SerializedResponseObject.WorkspaceUpdateResponse UpdateExchangeCustomFieldsValue(AbstractWorkspace workspace)
        {
            // Sends one workspace's changed custom field values to the server and returns the
            // server's update response. It throws WSBCommunicationException when the server
            // answers with a failure response. The workspace argument is validated before anything
            // else is touched.
            CommonUtilities.ValidateParameter("UpdateExchangeCustomFieldsValue", workspace);
            // requestPro is an instance field shared with the other requests of this communicator.
            // It is created on first use, and its WorkspaceId and Xml are overwritten on every
            // call.
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            
            // The workspace id must parse as a long; a non-numeric id throws FormatException here,
            // before any request is built.
            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());
            GetWorkspaceUpdateRequest workspaceUpdateRequest = new GetWorkspaceUpdateRequest();

            WorkspaceUpdateRequest xmlWorkspaceUpdateRequest = new WorkspaceUpdateRequest();
            xmlWorkspaceUpdateRequest.Workspace = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.WorkspaceMetadata();
            xmlWorkspaceUpdateRequest.Workspace.Id = requestPro.WorkspaceId;

            // The workspace must be an ArcWorkspace, because the as-cast gives null otherwise and
            // the next call then throws NullReferenceException. Only the fields returned by
            // getUpdatedCustomFields are sent.
            Lanvivio.Platform.Arc.ObjectImpl.ArcWorkspace arcExchange = workspace as Lanvivio.Platform.Arc.ObjectImpl.ArcWorkspace;
            Dictionary<string, string> customFieldValues = arcExchange.getUpdatedCustomFields();

            // With no updated fields, CustomFields stays unset and the request carries only the
            // workspace id.
            if (customFieldValues != null && customFieldValues.Count > 0)
            {
                xmlWorkspaceUpdateRequest.Workspace.CustomFields = new Response.SerializedResponseObject.CustomFields();
                // The array is sized to the dictionary count and filled in the dictionary's
                // enumeration order. For example, two updated fields fill fields[0] and fields[1]
                // with their ids and values.
                xmlWorkspaceUpdateRequest.Workspace.CustomFields.fields = new Response.SerializedResponseObject.Field[customFieldValues.Count];
                int i = 0;
                foreach (KeyValuePair<string, string> keyValuePair in customFieldValues)
                {
                    xmlWorkspaceUpdateRequest.Workspace.CustomFields.fields[i] = new Response.SerializedResponseObject.Field();
                    xmlWorkspaceUpdateRequest.Workspace.CustomFields.fields[i].Id = keyValuePair.Key;
                    xmlWorkspaceUpdateRequest.Workspace.CustomFields.fields[i].FieldValue = keyValuePair.Value;
                    i++;
                }
            }


            // The request is serialized as WorkspaceUpdateRequest and trimmed before it is stored
            // on requestPro, which getWorkspaceUpdateRequest reads on the next line.
            string xmlStr = SerializeToXml(xmlWorkspaceUpdateRequest, typeof(WorkspaceUpdateRequest));
            requestPro.Xml = xmlStr.Trim();

            workspaceUpdateRequest.getWorkspaceUpdateRequest(requestPro);
            GetWorkspaceUpdateResponse response = m_communicator.Invoke(workspaceUpdateRequest) as GetWorkspaceUpdateResponse; 
            // A failure response from the server becomes a WSBCommunicationException carrying the
            // server message and the converted code and subcode. Callers therefore see a
            // server-side rejection through their exception handling, not through the return
            // value.
            if (response != null && response.failureResponse != null)
            {
                WSBCommunicationException wsbEx = new WSBCommunicationException(response.failureResponse.m_status.message);
                string convertCodeString = response.failureResponse.m_status.code;
                string convertSubCodeString = response.failureResponse.m_status.subcode;

                wsbEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(convertCodeString, convertSubCodeString, ErrorCodeDestination.DSFramework);
                throw wsbEx;

            }
            return response.m_WorkspaceUpdateResponse;
        }

        #endregion Update Workspace Custom Field Value

        /// <summary>
        /// Copy Footer Settings  
        /// </summary>
        /// <param name="syncCopyFooterSettingsCommands">List of copy footer settings commands</param>
        public void CopyFooterSettings(List<Lanvivio.Platform.SyncManager.SyncCopyFooterSettingsCommand> syncCopyFooterSettingsCommands)
        {
            
            // Copies footer text and image entries from each command's source workspace to its
            // workspace: the destination's entries are deleted and the source's entries are
            // created. The flag named success works as in UpdateExchangeCustomFieldsValue, where
            // false after the try means Succeeded.
            string errorCode = string.Empty;
            string errorMessage = string.Empty;
            string lanviVioWorkspaceID = string.Empty;
            string lanviVioSubObjectUri = string.Empty;
            bool success = true;

            if (syncCopyFooterSettingsCommands != null)
            {
                foreach (SyncCopyFooterSettingsCommand syncFooterSettingsCommand in syncCopyFooterSettingsCommands)
                {
                    success = true;
                    syncFooterSettingsCommand.StartDateTime = System.DateTime.Now;
                    syncFooterSettingsCommand.setStatus(SyncCommandStatus.Started);

                    try
                    {
                        if (syncFooterSettingsCommand.Workspace != null)
                        {
                            string sourceWorkspaceID = syncFooterSettingsCommand.Workspace.getSourceWorkSpaceID();
                            // The source is looked up by its id among the current user's
                            // workspaces; a result that is not an AbstractWorkspace becomes null
                            // through the as-cast.
                            Lanvivio.Platform.ObjectImpl.AbstractWorkspace sourceWorkspace = Context.currentContext.User.GetWorkspaceById(sourceWorkspaceID) as Lanvivio.Platform.ObjectImpl.AbstractWorkspace;

                            Lanvivio.Platform.Arc.CommunicationManager.Response.GetWorkspaceFooterResponse sourceWorkspaceFooterData = GetFooterData(sourceWorkspace);

                            // The source is read before the deletes below, so a source that cannot
                            // be read leaves the destination untouched. If creating entries fails,
                            // the deletes have already been applied and are not undone.
                            FooterTextData[] sourceFooterText = GetFooterTextData(sourceWorkspaceFooterData);
                            FooterImageData[] sourceFooterImage = GetFooterImageData(sourceWorkspaceFooterData);

                            //Clear the Current Exchange Footer Data
                            Lanvivio.Platform.Arc.CommunicationManager.Response.GetWorkspaceFooterResponse workspaceFooterData = GetFooterData(syncFooterSettingsCommand.Workspace);

                            // The destination footer is read here, so the deletes below act on the
                            // entries it holds at this point.
                            FooterTextData[] destinationFooterText = GetFooterTextData(workspaceFooterData);
                            FooterImageData[] destinationFooterImage = GetFooterImageData(workspaceFooterData);

                            if (destinationFooterText != null)
                            {
                                // Only entries with HasData are deleted. If none have data,
                                // DeleteFooterText is not called at all.
                                FooterTextData[] destinationFooterTextNew = System.Array.FindAll(destinationFooterText, delegate(FooterTextData fTextData) { return fTextData.HasData; });
                                if (destinationFooterTextNew.Length > 0)
                                {
                                    DeleteFooterText(destinationFooterTextNew, syncFooterSettingsCommand.Workspace);
                                }
                            }

                            if (destinationFooterImage != null)
                            {
                                // Images use the same filter: entries without data are left alone,
                                // and no delete is sent when none has data.
                                FooterImageData[] destinationFooterImageNew = System.Array.FindAll(destinationFooterImage, delegate(FooterImageData fImageData) { return fImageData.HasData; });
                                if (destinationFooterImageNew.Length > 0)
                                {
                                    DeleteFooterImage(destinationFooterImageNew, syncFooterSettingsCommand.Workspace);
                                }
                            }

                            //Copy the Exchange Footer Settings
                            if (sourceFooterText != null)
                            {
                                // Source entries without data are not copied. For example, a
                                // source with no footer text leaves the destination with no text
                                // once the deletes above have run.
                                FooterTextData[] sourceFooterTextNew = System.Array.FindAll(sourceFooterText, delegate(FooterTextData fTextData) { return fTextData.HasData; });
                                if (sourceFooterTextNew.Length > 0)
                                {
                                    CreateFooterText(sourceFooterTextNew, syncFooterSettingsCommand.Workspace);
                                }
                            }

                            if (sourceFooterImage != null)
                            {
                                // Images follow the same rule, and text is created before images,
                                // in the same order as the deletes.
                                FooterImageData[] sourceFooterImageNew = System.Array.FindAll(sourceFooterImage, delegate(FooterImageData fImageData) { return fImageData.HasData; });
                                if (sourceFooterImageNew.Length > 0)
                                {
                                    CreateFooterImage(sourceFooterImageNew, syncFooterSettingsCommand.Workspace);
                                }
                            }
                        }

                        // Reached only when every read, delete and create above returned without
                        // throwing.
                        success = false;
                    }
                    catch (ILCBaseApplicationException ilcEx)
                    {
                        ILCException.HandleException(ilcEx, LogMessageType.Error);
                        // These three types are rethrown and end the batch with this command left
                        // Started; other application errors fail only this command.
                        if (ilcEx is SessionExpiredException || ilcEx is PermissionException || ilcEx is WebServiceCommunicationException)
                        { throw ilcEx; }
                        
                        errorCode = ilcEx.ErrorCode;
                        errorMessage = ilcEx.Message;
                        
                    }
                    catch (System.Threading.ThreadAbortException ex)
                    { ILCException.HandleException(ex); }
                    catch (Exception ex)
                    {
                        ILCException.HandleException(ex, LogMessageType.Error);
                        errorMessage = ex.Message;
                        
                    }
                    syncFooterSettingsCommand.EndDateTime = System.DateTime.Now;

                    // No server status is read in this method, so a successful copy leaves
                    // WSBErrorCode and ErrorReason unset.
                    if (!success)
                    {
                        syncFooterSettingsCommand.setStatus(SyncCommandStatus.Succeeded);

                    }
                    else
                    {
                        syncFooterSettingsCommand.setStatus(SyncCommandStatus.Failed);
                        syncFooterSettingsCommand.WSBErrorCode = errorCode;
                        syncFooterSettingsCommand.ErrorReason = errorMessage;
                    }
                }
            }
        }

        /// <summary>
        /// Copy Splash Settings Command
        /// </summary>
        /// <param name="syncCopySplashSettingsCommands">List of copy splash settings commands</param>
        public void CopySplashSettings(List<Lanvivio.Platform.SyncManager.SyncCopySplashSettingsCommand> syncCopySplashSettingsCommands)
        {

            // Copies splash data from each command's source workspace onto its workspace with one
            // read and one update. It records the outcome with the same flag convention as the
            // footer copy.
            string errorCode = string.Empty;
            string errorMessage = string.Empty;
            string lanviVioWorkspaceID = string.Empty;
            string lanviVioSubObjectUri = string.Empty;
            bool success = true;

            if (syncCopySplashSettingsCommands != null)
            {
                foreach (SyncCopySplashSettingsCommand syncCopySplashSettingsCommand in syncCopySplashSettingsCommands)
                {
                    success = true;
                    syncCopySplashSettingsCommand.StartDateTime = System.DateTime.Now;
                    syncCopySplashSettingsCommand.setStatus(SyncCommandStatus.Started);

                    try
                    {                                       
                        if(syncCopySplashSettingsCommand.Workspace != null)
                        {
                            string sourceWorkspaceID = syncCopySplashSettingsCommand.Workspace.getSourceWorkSpaceID();
                            Lanvivio.Platform.ObjectImpl.AbstractWorkspace sourceWorkspace = Context.currentContext.User.GetWorkspaceById(sourceWorkspaceID) as Lanvivio.Platform.ObjectImpl.AbstractWorkspace;

                            //Get Splash Data for Source Exchange
                            SplashDataDetails splashDataDetails = GetSplashData(sourceWorkspace);

                            // When the source yields no splash data, nothing is updated and the
                            // command still ends Succeeded.
                            if (splashDataDetails != null)
                            {
                                //Copy Splash Data for Destination Exchange
                                UpdateSplashData(splashDataDetails, syncCopySplashSettingsCommand.Workspace);
                            }
                        }

                        success = false;
                    }
                    catch (ILCBaseApplicationException ilcEx)
                    {
                        ILCException.HandleException(ilcEx, LogMessageType.Error);
                        // These three types are rethrown and stop the batch; other application
                        // errors fail only this command with its code and message.
                        if (ilcEx is SessionExpiredException || ilcEx is PermissionException || ilcEx is WebServiceCommunicationException)
                        { throw ilcEx; }
                        
                        errorCode = ilcEx.ErrorCode;
                        errorMessage = ilcEx.Message;
                        
                    }
                    catch (System.Threading.ThreadAbortException ex)
                    { ILCException.HandleException(ex); }
                    catch (Exception ex)
                    {
                        ILCException.HandleException(ex, LogMessageType.Error);
                        errorMessage = ex.Message;
                        
                    }

                    syncCopySplashSettingsCommand.EndDateTime = System.DateTime.Now;

                    if (!success)
                    {
                        syncCopySplashSettingsCommand.setStatus(SyncCommandStatus.Succeeded);

                    }
                    else
                    {
                        syncCopySplashSettingsCommand.setStatus(SyncCommandStatus.Failed);
                        syncCopySplashSettingsCommand.WSBErrorCode = errorCode;
                        syncCopySplashSettingsCommand.ErrorReason = errorMessage;
                    }
                }
            }

        }

        /// <summary>
        /// Copy Workspace Settings
        /// </summary>
        /// <param name="syncCopyWSSettingsCommands">List of copy workspace settings commands</param>
        public void CopyWorkspaceSettings(List<SyncCopyWorkspaceSettingsDataCommand> syncCopyWSSettingsCommands)
        {
            // Copies all settings of each command's source workspace onto its workspace object and
            // sends them with UpdateWSSettingsData. The server's response status is then recorded
            // on the command.
            string errorCode = string.Empty;
            string errorMessage = string.Empty;
            string lanviVioWorkspaceID = string.Empty;
            string lanviVioSubObjectUri = string.Empty;
            bool success = true;
            workspaceSettingsListResponse responseObj = null;
            if (syncCopyWSSettingsCommands != null)
            {
                foreach (SyncCopyWorkspaceSettingsDataCommand syncCopyWSSettingCommand in syncCopyWSSettingsCommands)
                {
                    success = true;
                    // The response is reset for each command, so a command with no Workspace
                    // reports no server status instead of an earlier command's status.
                    responseObj = null;
                    syncCopyWSSettingCommand.StartDateTime = System.DateTime.Now;
                    syncCopyWSSettingCommand.setStatus(SyncCommandStatus.Started);

                    try
                    {
                        if (syncCopyWSSettingCommand.Workspace != null)
                        {
                            //Load the Destination Workspace Settings
                            LoadWorkspaceSettingsData(syncCopyWSSettingCommand.Workspace);

                            string sourceWorkspaceID = syncCopyWSSettingCommand.Workspace.getSourceWorkSpaceID();
                            Lanvivio.Platform.ObjectImpl.AbstractWorkspace sourceWorkspace = Context.currentContext.User.GetWorkspaceById(sourceWorkspaceID) as Lanvivio.Platform.ObjectImpl.AbstractWorkspace;

                            // The settings are requested before workspaceSettingsData is read. If
                            // it stays null, nothing is copied and the destination is sent with
                            // only the settings loaded for it above.
                            sourceWorkspace.GetWorkspaceSettings(WorkspaceSettingType.AllSettings);

                            if (sourceWorkspace.workspaceSettingsData != null)
                            {
                                //Copy the Source Exchange Settings on Desitination Exchange Object
                                syncCopyWSSettingCommand.Workspace.CopyWorkspaceSettings(sourceWorkspace.workspaceSettingsData);
                            }

                            // The update is sent even when no source settings were copied.
                            responseObj = UpdateWSSettingsData(syncCopyWSSettingCommand.Workspace);
                        }

                        success = false;
                    }
                    catch (ILCBaseApplicationException ilcEx)
                    {
                        ILCException.HandleException(ilcEx, LogMessageType.Error);
                        // These three types are rethrown and end the batch; other application
                        // errors fail only this command.
                        if (ilcEx is SessionExpiredException || ilcEx is PermissionException || ilcEx is WebServiceCommunicationException)
                        { throw ilcEx; }

                        errorCode = ilcEx.ErrorCode;
                        errorMessage = ilcEx.Message;
                        
                    }
                    catch (System.Threading.ThreadAbortException ex)
                    { ILCException.HandleException(ex); }
                    catch (Exception ex)
                    {
                        ILCException.HandleException(ex, LogMessageType.Error);
                        errorMessage = ex.Message;
                       
                    }

                    syncCopyWSSettingCommand.EndDateTime = System.DateTime.Now;

                    if (!success)
                    {
                        syncCopyWSSettingCommand.setStatus(SyncCommandStatus.Succeeded);
                        if (responseObj != null)
                        {
                            if (responseObj.Status != null)
                            {                               
                                // ErrorReason holds the server message even though the command is
                                // marked Succeeded.
                                syncCopyWSSettingCommand.ErrorReason = responseObj.Status.message;
                                
                                // For 200, 201 and 202 the code itself is passed as the subcode,
                                // so "202" converts as ("202", "202"). Any other code is converted
                                // together with the server's m_subcode.
                                if (responseObj.Status.code == "200" || responseObj.Status.code == "201" || responseObj.Status.code == "202")
                                {
                                    syncCopyWSSettingCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(responseObj.Status.code, responseObj.Status.code, ErrorCodeDestination.DSFramework);
                                }
                                else
                                {
                                    syncCopyWSSettingCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(responseObj.Status.code, responseObj.Status.m_subcode, ErrorCodeDestination.DSFramework);
                                }

                            }
                        }
                    }
                    else
                    {
                        syncCopyWSSettingCommand.setStatus(SyncCommandStatus.Failed);
                        syncCopyWSSettingCommand.WSBErrorCode = errorCode;
                        syncCopyWSSettingCommand.ErrorReason = errorMessage;
                    }
                }
            }
        }

        /// <summary>
        /// Copy Custom Field Definition Command
        /// </summary>
        /// <param name="syncCopyCFCommands">List of copy custom field definition commands</param>
        public void CopyCustomFieldDefinition(List<SyncCopyCustomFieldDefinitionCommand> syncCopyCFCommands)
        {
            // These two flags track two independent phases for each command: definitions with
            // status first, then values. Together they choose Succeeded, Failed or
            // PartiallySucceeded at the end.
            bool customFieldSet = false;
            bool customFieldValueSet = false;

            string errorCode = string.Empty;
            string errorMessage = string.Empty;

            // The list is enumerated without a null check, so a null list throws
            // NullReferenceException before any command starts.
            foreach (SyncCopyCustomFieldDefinitionCommand syncCustomFieldDefinitionCommand in syncCopyCFCommands)
            {
                customFieldSet = false;
                customFieldValueSet = false;
                syncCustomFieldDefinitionCommand.StartDateTime = System.DateTime.Now;
                syncCustomFieldDefinitionCommand.setStatus(SyncCommandStatus.Started);

                // This takes the text after the last '.'. For example, "urn:Lanvivio:WORKSPACE.42"
                // gives "42". Without a '.', LastIndexOf returns -1 and the whole string is used.
                // This runs outside both try blocks, so an exception here or in the lookup leaves
                // the command Started and ends the loop.
                string sourceWorkspaceID = syncCustomFieldDefinitionCommand.Workspace.ILSourceuri.Substring(syncCustomFieldDefinitionCommand.Workspace.ILSourceuri.LastIndexOf(".") + 1);
                Lanvivio.Platform.ObjectImpl.AbstractWorkspace sourceWorkspace = Context.currentContext.User.GetWorkspaceById(sourceWorkspaceID) as Lanvivio.Platform.ObjectImpl.AbstractWorkspace;
                try
                {
                    // With no FieldDefinitions this phase does nothing and still counts as set.
                    if (syncCustomFieldDefinitionCommand.Workspace.FieldDefinitions != null)
                    {
                        // Create sub CF.
                        CreateCustomFieldDefinitions(syncCustomFieldDefinitionCommand.Workspace);
                        ///Get source WS, Destination WS CF Status value 

                        GetCustomFieldStatus(sourceWorkspace);
                        GetCustomFieldStatus(syncCustomFieldDefinitionCommand.Workspace);

                        // Both statuses were fetched above. Only a source status other than Off is
                        // copied and sent, so an Off source leaves the destination status as it
                        // was.
                        if (sourceWorkspace.CustomFieldStatus != CustomFieldStatus.Off)
                        {
                            syncCustomFieldDefinitionCommand.Workspace.CustomFieldStatus = sourceWorkspace.CustomFieldStatus;
                            // Apply the source custom field status to the destination workspace
                            UpdateCustomFieldStatus(syncCustomFieldDefinitionCommand.Workspace);
                        }
                    }

                    customFieldSet = true;
                }
                catch (ILCBaseApplicationException ilcEx)
                {
                    ILCException.HandleException(ilcEx, LogMessageType.Error);
                    if (ilcEx is SessionExpiredException || ilcEx is PermissionException || ilcEx is WebServiceCommunicationException)
                    { throw ilcEx; }
                    
                    // A failure here is recorded, but the value phase below still runs for this
                    // command.
                    errorCode = ilcEx.ErrorCode;
                    errorMessage = ilcEx.Message;
                    
                }
                catch (System.Threading.ThreadAbortException ex)
                { ILCException.HandleException(ex); }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex, LogMessageType.Error);
                    errorMessage = ex.Message;
                    
                }

                try
                {
                    // The destination's workspace data is fetched, and the source's data is
                    // loaded, before the source CustomFields are read.
                    getWorkspaceData(syncCustomFieldDefinitionCommand.Workspace);

                    ///Get values of Transfered Custom Fields from Source WS
                    sourceWorkspace.LoadWorksapceData();
                    // CustomFields is cast with as, so anything other than a CustomFieldValue[]
                    // gives null. In that case no values are copied, yet this phase still counts
                    // as set.
                    CustomFieldValue[] customFieldValueList = sourceWorkspace.CustomFields as CustomFieldValue[];

                    if (customFieldValueList != null)
                    {
                        // Values are copied onto the destination object first and then sent by the
                        // single-workspace overload. A failure response there throws and is caught
                        // below; the response it returns is not used here.
                        syncCustomFieldDefinitionCommand.Workspace.CopyCustomFieldsValue(customFieldValueList);
                        ///Copy Custom Field Values to destination Workspace
                        UpdateExchangeCustomFieldsValue(syncCustomFieldDefinitionCommand.Workspace);
                    }
                    customFieldValueSet = true;
                }
                catch (ILCBaseApplicationException ilcEx)
                {
                    ILCException.HandleException(ilcEx, LogMessageType.Error);
                    if (ilcEx is SessionExpiredException || ilcEx is PermissionException || ilcEx is WebServiceCommunicationException)
                    { throw ilcEx; }
                    
                    // If both phases fail, these overwrite the first phase's code and message, so
                    // the command reports the second failure.
                    errorCode = ilcEx.ErrorCode;
                    errorMessage = ilcEx.Message;
                    
                }
                catch (System.Threading.ThreadAbortException ex)
                { ILCException.HandleException(ex); }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex, LogMessageType.Error);
                    errorMessage = ex.Message;
                    
                }
                syncCustomFieldDefinitionCommand.EndDateTime = System.DateTime.Now;

                // For example, definitions created but a value update that throws gives true and
                // false, which marks the command PartiallySucceeded with the value phase's error.
                // Both true gives Succeeded with converted code "201", and both false gives
                // Failed.
                if (customFieldSet & customFieldValueSet)
                {
                    syncCustomFieldDefinitionCommand.setStatus(SyncCommandStatus.Succeeded);
                    syncCustomFieldDefinitionCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode("201", "201", ErrorCodeDestination.DSFramework);
                }
                else if(!customFieldSet && !customFieldValueSet)
                {
                    syncCustomFieldDefinitionCommand.setStatus(SyncCommandStatus.Failed);
                    syncCustomFieldDefinitionCommand.WSBErrorCode = errorCode;
                    syncCustomFieldDefinitionCommand.ErrorReason = errorMessage;
                }
                else
                {
                    syncCustomFieldDefinitionCommand.setStatus(SyncCommandStatus.PartiallySucceeded);
                    syncCustomFieldDefinitionCommand.WSBErrorCode = errorCode;
                    syncCustomFieldDefinitionCommand.ErrorReason = errorMessage;
                }
            }        
        }

        #endregion
    }
}
