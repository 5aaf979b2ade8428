 /*
  * Carries the settings-copy and custom-field sync commands to the ARC or Exchange web service,
  * one command at a time. Each public list method stamps every command with start and end times
  * and moves it from InProgress to Complete, Error or Warning. Session-expired, permission and
  * web-service-communication exceptions are rethrown and stop the whole batch. Other exceptions
  * are logged, and their code and message are stored on the command. The single-workspace
  * UpdateExchangeCustomFieldsValue builds the XML request that the list version and
  * CopyCustomFieldDefinition send. That request goes out through the shared requestPro field and
  * m_communicator.
  */
 using System.Collections.Generic;
using System.Web;
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;
using System.Security;
using System.Security.Policy;
using System.Security.Authentication;
using System.Runtime;
using System.Threading;
using System.Resources;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;


namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region exchange api
        /// <summary>
        /// Update Custom fields values to Exchange or ARC platform
        /// </summary>
        /// <param name="updateWSCFValueCommands"></param>
        public void UpdateExchangeCustomFieldsValue(List<SyncUpdateWorkspaceCustomFieldsValueCommand> updateWSCFValueCommands)
        {
            // errorCode and errorReason live outside the loop and receive the code and message of
            // a caught exception, which are copied onto the command only when it ends in Error.
            string errorCode = string.Empty;
            string errorReason = string.Empty;
            bool success = true;

            // Declared outside the loop so the server status returned inside the try block can
            // still be read after it, when the command's result fields are filled.
            WorkspaceUpdateResponse response = null;

            // A null list returns at once and no command is touched.
            if (updateWSCFValueCommands == null)
                return;

            foreach (SyncUpdateWorkspaceCustomFieldsValueCommand command in updateWSCFValueCommands)
            {
                // The flag works inverted: it starts true for each command and becomes false only
                // when the try body runs to its end, so false below means Complete and true means
                // Error.
                success = true;
                command.StartDateTime = DateTime.Now;
                // Status and start time are set before any remote call, so a command whose
                // exception is rethrown below keeps InProgress and never gets an EndDateTime.
                command.setStatus(SyncCommandStatus.InProgress);
                try
                {
                    if (command.Workspace != null)
                    {
                        // A command without a workspace makes no call, yet still reaches the end
                        // of the try block and is marked Complete.
                        response = UpdateExchangeCustomFieldsValue(command.Workspace);
                    }
                    success = false;
                }
                catch (ILCBaseApplicationException e)
                {
                    ILCException.HandleException(e, LogMessageType.ERROR);
                    // These three kinds are rethrown, which leaves this method at once; the
                    // remaining commands in the list are never started.
                    if (e is SessionExpiredException || e is PermissionException || e is WebServiceCommunicationException)
                    {
                        throw e;
                    }
                    else
                    {
                        errorCode = e.ErrorCode;
                        errorReason = e.Message;
                    }
                }
                catch (System.Threading.ThreadAbortException te)
                {
                    // The ThreadAbortException is only logged here; the runtime raises it again
                    // when this catch block ends unless the abort is reset, and success stays
                    // true.
                    ILCException.HandleException(te);
                }
                catch (Exception e)
                {
                    // Unlike the application exception branch, this branch sets only the reason
                    // and leaves errorCode as it was.
                    ILCException.HandleException(e, LogMessageType.ERROR);
                    errorReason = e.Message;
                }
                command.EndDateTime = DateTime.Now;
                if (!success)
                {
                    command.setStatus(SyncCommandStatus.Complete);
                    // Even on Complete, the server status supplies the command's message and WSB
                    // code.
                    if (response != null && response.Status != null)
                    {
                        // An empty sub-code is filled from the main code before conversion, e.g.
                        // code "201" with sub-code "" is converted as ("201", "201").
                        if (string.IsNullOrEmpty(response.Status.subCode))
                        {
                            response.Status.subCode = response.Status.code;
                        }
                        command.ErrorReason = response.Status.message;
                        command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.Status.code, response.Status.subCode);
                    }
                }
                else
                {
                    // The Error path copies the code and reason captured in the catch blocks.
                    command.setStatus(SyncCommandStatus.Error);
                    command.WSBErrorCode = errorCode;
                    command.ErrorReason = errorReason;
                }
            }
        }
        
        /// <summary>
        /// Update Custom fields values to Exchange or ARC platform
        /// </summary>
        /// <param name="workspace"></param>
        public WorkspaceUpdateResponse UpdateExchangeCustomFieldsValue(AbstractWorkspace workspace)
        {
            // The workspace parameter is validated before the shared request property is touched.
            CommonUtilities.ValidateParameter("UpdateExchangeCustomFieldsValue", workspace);

            // requestPro is a communicator field shared across calls; it is created once, then
            // each call overwrites its WorkspaceId and Xml.
            if (requestPro == null)
                requestPro = new RequestProperty();
            // Int64.Parse throws FormatException for a non-numeric workspace id and
            // OverflowException for one outside the long range.
            requestPro.WorkspaceId = Int64.Parse(workspace.getWorkSpaceID());
            GetWorkspaceUpdateRequest reqClass = new GetWorkspaceUpdateRequest();
            WorkspaceUpdateRequest requestWorkspaceObject = new WorkspaceUpdateRequest();
            requestWorkspaceObject.Workspace = new WorkspaceMetadata();
            requestWorkspaceObject.Workspace.Id = requestPro.WorkspaceId;

            // The workspace must be an ArcWorkspace; any other type makes the as-cast null and
            // this call throws NullReferenceException.
            Dictionary<string, string> customfields = (workspace as ArcWorkspace).getUpdatedCustomFields();
            // With no updated fields, the request's CustomFields stays unset and only the
            // workspace id is sent.
            if (customfields != null && customfields.Count > 0)
            {
                requestWorkspaceObject.Workspace.CustomFields = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.CustomFields();
                // The array is sized to the dictionary count, and count walks it in enumeration
                // order, e.g. two updated fields fill fields[0] and fields[1].
                requestWorkspaceObject.Workspace.CustomFields.fields = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field[customfields.Count];
                int count = 0;
                foreach (KeyValuePair<string, string> kvPair in customfields)
                {
                    requestWorkspaceObject.Workspace.CustomFields.fields[count] = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field();
                    requestWorkspaceObject.Workspace.CustomFields.fields[count].Id = kvPair.Key;
                    requestWorkspaceObject.Workspace.CustomFields.fields[count].FieldValue = kvPair.Value;
                    count++;
                }
            }

            // The request is serialized as the WorkspaceUpdateRequest type, and the trimmed XML
            // becomes the body carried by requestPro.
            string xml = SerializeToXml(requestWorkspaceObject, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.WorkspaceUpdateRequest));
            requestPro.Xml = xml.Trim();
            reqClass.getWorkspaceUpdateRequest(requestPro);
            // The as-cast yields null if Invoke returns any other response type.
            GetWorkspaceUpdateResponse response = m_communicator.Invoke(reqClass) as GetWorkspaceUpdateResponse;
            // A failure response is turned into a WSBCommunicationException whose ErrorCode
            // combines the server code and sub-code, so callers see it as an exception rather than
            // a returned status.
            if (response != null && response.failureResponse != null)
            {
                WSBCommunicationException e = new WSBCommunicationException(response.failureResponse.m_status.message);
                string code = response.failureResponse.m_status.code;
                string subcode = response.failureResponse.m_status.subcode;
                e.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subcode);
                throw e;
            }
            // On success, only the inner update response is returned, and the list method reads
            // its Status.
            return response.m_WorkspaceUpdateResponse;

        }

        #endregion

        #region WSBExchange

        #region CopyFooterSetting
        /// <summary>
        /// Implement the copy footer settings functionality using Exchange WSB
        /// </summary>
        /// <param name="syncCopyFooterSettingsCommands">List the copy footer settings commands.</param>
        public void CopyFooterSettings(List<SyncCopyFooterSettingsCommand> syncCopyFooterSettingsCommands)
        {
            // Same command loop and inverted success flag as the custom-field update: false after
            // the try body completes means Complete, true means Error.
            string errorCode = string.Empty;
            string errorReason = string.Empty;

            bool success = true;
            if (syncCopyFooterSettingsCommands != null)
            {
                foreach (SyncCopyFooterSettingsCommand command in syncCopyFooterSettingsCommands)
                {
                    success = true;
                    command.StartDateTime = DateTime.Now;
                    command.setStatus(SyncCommandStatus.InProgress);
                    try
                    {
                        if (command.Workspace != null)
                        {
                            // The source workspace is found through the current user by the source
                            // id held on the destination workspace.
                            string sourceWSId = command.Workspace.getSourceWorkSpaceID();
                            AbstractWorkspace sWS = Context.currentContext.User.GetWorkspaceById(sourceWSId) as AbstractWorkspace;
                            // The destination footer is fetched first, so its current entries are
                            // known before anything is deleted.
                            GetWorkspaceFooterResponse destFooterData = GetFooterData(command.Workspace);

                            // Each footer response is split into text and image arrays, which are
                            // handled separately below.
                            Lanvivio.Common.BusinessObject.FooterTextData[] destFooterTextData = GetFooterTextData(destFooterData);
                            Lanvivio.Common.BusinessObject.FooterImageData[] destFooterImageData = GetFooterImageData(destFooterData);

                            GetWorkspaceFooterResponse sourceFooterData = GetFooterData(sWS);
                            // The source is read before the destination is cleared, so a source
                            // that cannot be read leaves the destination footer in place and the
                            // command is marked Error.
                            Lanvivio.Common.BusinessObject.FooterTextData[] sourceFooterTextData = GetFooterTextData(sourceFooterData);
                            Lanvivio.Common.BusinessObject.FooterImageData[] sourceFooterImageData = GetFooterImageData(sourceFooterData);

                            //Delete destination footer
                            if (destFooterTextData != null && destFooterTextData.Length != 0)
                            {
                                // Only entries whose HasData is true are deleted, and the delete
                                // call is skipped when the filter leaves nothing.
                                Lanvivio.Common.BusinessObject.FooterTextData[] FilteredDestFooterTextData =
                                    Array.FindAll(
                                                    destFooterTextData,
                                                    delegate(Lanvivio.Common.BusinessObject.FooterTextData fTextData) { return fTextData.HasData; }
                                                 );
                                if (FilteredDestFooterTextData != null && FilteredDestFooterTextData.Length != 0)
                                {
                                    DeleteFooterText(FilteredDestFooterTextData, command.Workspace);
                                }
                            }

                            // Images are deleted after text; both deletions finish before any
                            // source entry is created.
                            if (destFooterImageData != null && destFooterImageData.Length != 0)
                            {
                                Lanvivio.Common.BusinessObject.FooterImageData[] FilteredDestFooterImageData = Array.FindAll(
                                    destFooterImageData,
                                    delegate(Lanvivio.Common.BusinessObject.FooterImageData fImageData) { return fImageData.HasData; }
                                );

                                if (FilteredDestFooterImageData != null && FilteredDestFooterImageData.Length != 0)
                                {
                                    DeleteFooterImage(FilteredDestFooterImageData, command.Workspace);
                                }
                            }
                            //End of delete destination footer

                            //Create source Footer
                            if (sourceFooterTextData != null)
                            {
                                // Source text entries are filtered the same way, so only entries
                                // with data are created on the destination.
                                Lanvivio.Common.BusinessObject.FooterTextData[] FilteredSourceFooterTextData = Array.FindAll(
                                            sourceFooterTextData,
                                            delegate(Lanvivio.Common.BusinessObject.FooterTextData fTextData) { return fTextData.HasData; }
                                        );
                                if (FilteredSourceFooterTextData != null && FilteredSourceFooterTextData.Length != 0)
                                {
                                    CreateFooterText(FilteredSourceFooterTextData, command.Workspace);
                                }
                            }

                            if (sourceFooterImageData != null)
                            {
                                Lanvivio.Common.BusinessObject.FooterImageData[] FilteredSourceFooterImageData = Array.FindAll(
                                        sourceFooterImageData,
                                        delegate(Lanvivio.Common.BusinessObject.FooterImageData fImageData) { return fImageData.HasData; }
                                    );

                                if (FilteredSourceFooterImageData != null && FilteredSourceFooterImageData.Length != 0)
                                {
                                    // Source images are created last; an exception at any step
                                    // skips the remaining steps and marks the command Error.
                                    CreateFooterImage(FilteredSourceFooterImageData, command.Workspace);
                                }
                            }
                            //End of create source footer
                        }
                        // A command with no workspace skips all footer work and is still marked
                        // Complete.
                        success = false;
                    }
                    catch (ILCBaseApplicationException e)
                    {
                        ILCException.HandleException(e, LogMessageType.ERROR);
                        // The same three exception kinds are rethrown here, which ends the batch
                        // and leaves this command InProgress.
                        if (e is SessionExpiredException || e is PermissionException || e is WebServiceCommunicationException)
                        {
                            throw e;
                        }
                        else
                        {
                            errorCode = e.ErrorCode;
                            errorReason = e.Message;
                        }

                    }
                    catch (System.Threading.ThreadAbortException te)
                    {
                        ILCException.HandleException(te);
                    }
                    catch (Exception e)
                    {
                        ILCException.HandleException(e, LogMessageType.ERROR);
                        errorReason = e.Message;
                    }
                    command.EndDateTime = DateTime.Now;
                    // Complete sets no error code or reason on this path, unlike the custom-field
                    // update.
                    if (!success)
                    {
                        command.setStatus(SyncCommandStatus.Complete);
                    }
                    else
                    {
                        command.setStatus(SyncCommandStatus.Error);
                        command.WSBErrorCode = errorCode;
                        command.ErrorReason = errorReason;
                    }
                }
            }
        }

        #endregion

        #region CopySplashSettings

        /// <summary>
        /// Implement the copy Login Page settings functionality using Exchange WSB
        /// </summary>
        /// <param name="syncCopySplashSettingsCommands">List the copy Login Page settings commands.</param>
        public void CopySplashSettings(System.Collections.Generic.List<SyncCopySplashSettingsCommand> syncCopySplashSettingsCommands)
        {
            string errorCode = string.Empty;
            string errorReason = string.Empty;
            
            bool success = true;
            if (syncCopySplashSettingsCommands != null)
            {
                foreach (SyncCopySplashSettingsCommand command in syncCopySplashSettingsCommands)
                {
                    success = true;
                    command.StartDateTime = DateTime.Now;
                    command.setStatus(SyncCommandStatus.InProgress);
                    try
                    {
                        if (command.Workspace != null)
                        {
                            // The source workspace is looked up by the source id stored on the
                            // destination workspace.
                            string sourceWSId = command.Workspace.getSourceWorkSpaceID();
                            AbstractWorkspace sWS = Context.currentContext.User.GetWorkspaceById(sourceWSId) as AbstractWorkspace;

                            // Login page data is read from the source and applied to the
                            // destination only when the read returns something.
                            SplashDataDetails splashData = GetSplashData(sWS);

                            // A null result from the source skips the update, and the command
                            // still ends Complete.
                            if (splashData != null)
                            {
                                UpdateSplashData(splashData, command.Workspace);
                            }
                        }
                        // Reaching this line marks the command for Complete, following the same
                        // inverted flag as the other loops.
                        success = false;
                    }
                    catch (ILCBaseApplicationException e)
                    {
                        ILCException.HandleException(e, LogMessageType.ERROR);
                        // Rethrown kinds abort the whole list; all others are recorded on the
                        // command as Error.
                        if (e is SessionExpiredException || e is PermissionException || e is WebServiceCommunicationException)
                        {
                            throw e;
                        }
                        else
                        {
                            errorCode = e.ErrorCode;
                            errorReason = e.Message;
                        }
                    }
                    catch (System.Threading.ThreadAbortException te)
                    {
                        ILCException.HandleException(te);
                    }
                    catch (Exception e)
                    {
                        ILCException.HandleException(e, LogMessageType.ERROR);
                        errorReason = e.Message;
                    }

                    command.EndDateTime = DateTime.Now;
                    if (!success)
                    {
                        command.setStatus(SyncCommandStatus.Complete);
                    }
                    else
                    {
                        command.setStatus(SyncCommandStatus.Error);
                        command.WSBErrorCode = errorCode;
                        command.ErrorReason = errorReason;
                    }
                }
            }
        }

        #endregion

        #region CopyWorkspaceSetting
        /// <summary>
        /// Implement the copy workspace settings functionality using Exchange WSB
        /// </summary>
        /// <param name="syncCopyWSSettingsCommands">List the copy workspace settings commands.</param>
        public void CopyWorkspaceSettings(System.Collections.Generic.List<SyncCopyWorkspaceSettingsDataCommand> syncCopyWSSettingsCommands)
        {
            string errorCode = string.Empty;
            string errorReason = string.Empty;

            bool success = true;
            // response is kept outside the try block so its status can fill the command after a
            // successful update.
            workspaceSettingsListResponse response = null;

            if (syncCopyWSSettingsCommands != null)
            {
                foreach (SyncCopyWorkspaceSettingsDataCommand command in syncCopyWSSettingsCommands)
                {
                    success = true;

                    command.StartDateTime = DateTime.Now;
                    command.setStatus(SyncCommandStatus.InProgress);
                    try
                    {
                        if (command.Workspace != null)
                        {
                            // The destination's settings are loaded before the source's are copied
                            // over them, so the update sends the merged result.
                            LoadWorkspaceSettingsData(command.Workspace);
                            string sourceWSId = command.Workspace.getSourceWorkSpaceID();
                            AbstractWorkspace sourceWS = Context.currentContext.User.GetWorkspaceById(sourceWSId) as AbstractWorkspace;
                            // The source's Advanced settings are fetched, filling its
                            // workspaceSettingsData.
                            sourceWS.GetWorkspaceSettings(WorkspaceSettingType.Advanced);
                            // When the source has no settings data, nothing is copied, but the
                            // destination is still sent through UpdateWSSettingsData.
                            if (sourceWS.workspaceSettingsData != null)
                            {
                                command.Workspace.CopyWorkspaceSettings(sourceWS.workspaceSettingsData);
                            }

                            response = UpdateWSSettingsData(command.Workspace);
                        }
                        success = false;
                    }
                    catch (ILCBaseApplicationException e)
                    {
                        ILCException.HandleException(e, LogMessageType.ERROR);
                        if (e is SessionExpiredException || e is PermissionException || e is WebServiceCommunicationException)
                        {
                            throw e;
                        }
                        else
                        {
                            errorCode = e.ErrorCode;
                            errorReason = e.Message;
                        }
                    }
                    catch (System.Threading.ThreadAbortException te)
                    {
                        ILCException.HandleException(te);
                    }
                    catch (Exception e)
                    {
                        ILCException.HandleException(e, LogMessageType.ERROR);
                        errorReason = e.Message;
                    }

                    command.EndDateTime = DateTime.Now;
                    if (!success)
                    {
                        command.setStatus(SyncCommandStatus.Complete);
                        // On Complete, the server status message and code are stored even though
                        // no exception was thrown.
                        if (response != null && response.Status != null)
                        {
                            command.ErrorReason = response.Status.message;
                            // For codes "200", "201" and "202" the code is passed as its own
                            // sub-code, e.g. "201" converts as ("201", "201"); other codes use the
                            // server's m_subcode.
                            if (response.Status.code == "200" || response.Status.code == "201" || response.Status.code == "202")
                            {
                                command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.Status.code, response.Status.code);
                            }
                            else
                            {
                                command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.Status.code, response.Status.m_subcode);
                            }
                        }
                    }
                    else
                    {
                        command.setStatus(SyncCommandStatus.Error);
                        command.WSBErrorCode = errorCode;
                        command.ErrorReason = errorReason;
                    }
                }
            }
        }
        #endregion

        #endregion

        #region SFTransfer

        #region CopyCustomFieldDefinition
        /// <summary>
        /// Copy custom field defintions based on workspace id in command
        /// </summary>
        /// <param name="syncCopyCFCommands"></param>
        public void CopyCustomFieldDefinition(List<SyncCopyCustomFieldDefinitionCommand> syncCopyCFCommands)
        {
            // Two flags track the two phases per command: definitions and field values, reset at
            // the start of each command.
            bool isCFSuccess = false;
            bool isFvsuccess = false;
            string errorCode = string.Empty;
            string errorReason = string.Empty;

            // The list is enumerated with no null check, so a null list throws here.
            foreach (SyncCopyCustomFieldDefinitionCommand command in syncCopyCFCommands)
            {
                isCFSuccess = false;
                isFvsuccess = false;
                command.StartDateTime = DateTime.Now;
                command.setStatus(SyncCommandStatus.InProgress);

                //Get source workspace.
                AbstractWorkspace ws = command.Workspace;
                // The source id is the text after the last ".", e.g. "x.y.42" gives "42"; with no
                // "." LastIndexOf returns -1, so the whole string is kept.
                string sourceuri = ws.ILSourceuri.Substring(ws.ILSourceuri.LastIndexOf(".") + 1);

                // This lookup runs outside both try blocks, so an exception here leaves the method
                // and skips the rest of the list.
                AbstractWorkspace ArcSourceWorkSpace = Context.currentContext.User.GetWorkspaceById(sourceuri) as AbstractWorkspace;
                try
                {
                    // A workspace with no field definitions skips this phase, yet isCFSuccess
                    // still becomes true below.
                    if (command.Workspace.FieldDefinitions != null)
                    {
                        // Definitions are created on the destination before the overwrite tokens
                        // of both workspaces are read.
                        CreateCustomFieldDefinitions(command.Workspace);

                        //retrieve custom field overwrite token
                        GetCustomFieldStatus(ArcSourceWorkSpace);

                        //retrieve custom field overwrite token for destination workspace
                        GetCustomFieldStatus(command.Workspace);
                        // Only when the source status is not Overwritten is it copied onto the
                        // destination and sent to the server.
                        if (ArcSourceWorkSpace.CustomFieldStatus != Common.CustomFieldStatus.Overwritten)
                        {
                            command.Workspace.CustomFieldStatus = ArcSourceWorkSpace.CustomFieldStatus;
                            UpdateCustomFieldStatus(command.Workspace);
                        }
                    }
                    isCFSuccess = true;
                }
                catch (ILCBaseApplicationException e)
                {
                    ILCException.HandleException(e, LogMessageType.ERROR);
                    if (e is SessionExpiredException || e is PermissionException || e is WebServiceCommunicationException)
                    {
                        throw e;
                    }
                    else
                    {
                        errorCode = e.ErrorCode;
                        errorReason = e.Message;
                    }
                }
                catch (System.Threading.ThreadAbortException te)
                {
                    ILCException.HandleException(te);
                }
                catch (Exception e)
                {
                    ILCException.HandleException(e, LogMessageType.ERROR);
                    errorReason = e.Message;
                }
                // The values phase runs whether or not the definitions phase succeeded.
                try
                {
                    // The destination's workspace data is loaded before the source's values are
                    // copied onto it.
                    getWorkspaceData(command.Workspace);  //get workspace data for destination
                    ArcSourceWorkSpace.LoadWorksapceData();   //get custome field values

                    // If CustomFields is not a CustomFieldValue array, the cast gives null and no
                    // values are copied, but the phase still counts as a success.
                    Lanvivio.Platform.ObjectImpl.CustomFieldValue[] sourcecustomfieldvalues = ArcSourceWorkSpace.CustomFields as Lanvivio.Platform.ObjectImpl.CustomFieldValue[];
                    if (sourcecustomfieldvalues != null)
                    {
                        command.Workspace.CopyCustomFieldsValue(sourcecustomfieldvalues);
                        // The single-workspace update sends the copied values; a failure response
                        // surfaces here as an exception.
                        UpdateExchangeCustomFieldsValue(command.Workspace);
                    }
                    isFvsuccess = true;

                }
                catch (ILCBaseApplicationException e)
                {
                    ILCException.HandleException(e, LogMessageType.ERROR);
                    if (e is SessionExpiredException || e is PermissionException || e is WebServiceCommunicationException)
                    {
                        throw e;
                    }
                    else
                    {
                        // A failure in this phase overwrites any code and reason left by the
                        // definitions phase, so the stored error is the latest one.
                        errorCode = e.ErrorCode;
                        errorReason = e.Message;
                    }
                }
                catch (System.Threading.ThreadAbortException te)
                {
                    ILCException.HandleException(te);
                }
                catch (Exception e)
                {
                    ILCException.HandleException(e, LogMessageType.ERROR);
                    errorReason = e.Message;
                }

                command.EndDateTime = DateTime.Now;
                // Both phases succeeding gives Complete, neither gives Error, and exactly one
                // gives Warning with the last captured error.
                if (isCFSuccess && isFvsuccess)
                {
                    command.setStatus(SyncCommandStatus.Complete);
                    // A fully successful copy records the code converted from ("201", "201"), not
                    // a code returned by the server.
                    command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode("201", "201");
                }
                else if (!isCFSuccess && !isFvsuccess)
                {
                    command.setStatus(SyncCommandStatus.Error);
                    command.WSBErrorCode = errorCode;
                    command.ErrorReason = errorReason;
                }
                else
                {
                    command.setStatus(SyncCommandStatus.Warning);
                    command.WSBErrorCode = errorCode;
                    command.ErrorReason = errorReason;
                }
            }
        }
        #endregion

        #endregion
    }
}
