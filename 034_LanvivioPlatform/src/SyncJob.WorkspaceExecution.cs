/*
 * Runs one synchronization job against one workspace. It sends the job's queued command lists to
 * the workspace communicator in a fixed order: optional clone, agreement and settings steps; users
 * and groups in size-limited rounds; folder and document updates; creations and copies; moves,
 * deletes and sort order; and a final index freeze. Most steps send only commands still marked
 * NotExecuted or InProgress, stamp their start times and save the job map through
 * SynchronizationManager afterwards, so progress is persisted. An ILCBaseApplicationException from
 * any step ends the run through the outer handlers, while most other exceptions are logged and the
 * next step still runs. The outcome is rolled up into hasAnyCommandErroredOut, report file paths
 * and a shared static PDF link remapping list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Diagnostics;
using Lanvivio.Common;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.AdminCenter;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.BusinessObject.VD;
using Lanvivio.Common.BusinessObject.APIManager;
using Lanvivio.Common.BusinessObject.QA;
using Lanvivio.Common.BusinessObject.BPM;
using Lanvivio.Common.BusinessObject.CaseM;
using Lanvivio.Common.BusinessObject.ERecordState;
using Lanvivio.Common.BusinessObject.File;
using Lanvivio.Common.BusinessObject.GrpUserMgmt;
using Lanvivio.Common.BusinessObject.Notification;
using Lanvivio.Common.BusinessObject.Proposal;
using Lanvivio.Common.BusinessObject.RecordsManagement;
using Lanvivio.Common.BusinessObject.SettingsMgmtComponent;
using Lanvivio.Common.BusinessObject.SplashMgmt;
using Lanvivio.Common.BusinessObject.KNOWLEDGETOPIC;
using Lanvivio.Common.BusinessObject.Workflow;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.TO;
using Lanvivio.Common.TO.Interface;
using Lanvivio.Common.UiEntity;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.ExcelExport;
using Lanvivio.Remoting;
using Lanvivio.Remoting.Event;
using Lanvivio.Remoting.Interface;
using Lanvivio.Remoting.Events;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.PDFLinkRemapping;
using Lanvivio.Platform.SyncManager;


namespace Lanvivio.Platform
{
    public partial class SyncJob : AbstractSyncJob
    {

        /// <summary>
        /// Reads only the job's fields and returns nothing. Results are written into the command
        /// objects (status, start and end times, error codes), into hasAnyCommandErroredOut and
        /// UnhandleException, and into the two report path fields. Exceptions other than
        /// SessionExpiredException and ILCBaseApplicationException that arise outside the per-step
        /// handlers leave the method.
        /// </summary>
        private void ExecuteWorkspace()
        {
            // Without a workspace nothing happens: the status is not changed, no job map is saved
            // and no report is generated.
            if (Workspace == null)
                return;
            // NonDCNExchangeList is a comma-separated list of geo mount points. A missing or empty
            // value skips the check and leaves IsNonDCNExchange as it was.
            string nonDCNExchangeList = BusinessConfiguration.GetConfigurationValue("NonDCNExchangeList");
            if(!string.IsNullOrEmpty(nonDCNExchangeList))
            {
                // Split does not trim. For the value "a, b" the second entry is " b" with a
                // leading space, and it only matches a mount point written the same way.
                string[] nonDCNExchanges = nonDCNExchangeList.Split(new char[] { ',' });
                if (nonDCNExchanges != null  && nonDCNExchanges.Length > 0)
                {
                    // Stops at the first matching entry. The flag is only ever set to true here
                    // and never cleared, so a value set by an earlier run stays.
                    foreach(string exchangeMP in nonDCNExchanges)
                    {
                        // The mount point is fetched again for each entry and compared by exact,
                        // case-sensitive string equality with the configured entry.
                        if(Workspace.GetGeoMountPoint(this.WorkspaceID) == exchangeMP)
                        {
                            Workspace.IsNonDCNExchange = true;
                            break;
                        }
                    }
                }
            }
            // bind runs before the first read of Context.currentContext below, which supplies both
            // the user name and the language preference.
            SyncJobContext.bind();
            // userName is the key passed to every SaveSyncJobsMap call in this method, including
            // those in the outer exception handlers.
            userName = Context.currentContext.User.Name;

            // A non-empty preference becomes the culture of the synchronization thread.
            // CultureInfo throws for an unknown culture name, and because this line sits before
            // the try block, such an exception is not handled here.
            if (!string.IsNullOrEmpty(Context.currentContext.User.LanguagePreference) && Context.currentContext.User.LanguagePreference.Length > 0)
                SynchronizationManager.SyncJobThread.CurrentCulture = new CultureInfo(Context.currentContext.User.LanguagePreference);

            // The start time, the InProgress status and the first job map save all happen before
            // any command is sent, so the job is already recorded as in progress if a later step
            // throws.
            StartDateTime = DateTime.Now;
            setStatus(SyncJobStatus.InProgress);
            SynchronizationManager.Instance.SaveSyncJobsMap(userName);
            // This block catches only SessionExpiredException and ILCBaseApplicationException.
            // When one arrives, all remaining steps, the error roll-up, the report generation and
            // the PDF remapping update are skipped.
            try
            {
                // Every step below uses this one communicator instance. If it is null, all command
                // steps are skipped, but the error roll-up, report files and PDF status further
                // down still run.
                ICommunicator iCommunicator = Workspace.getCommunicator();
                // ClientType is passed to the communicator only for ILArc-enabled workspaces.
                // Other workspaces leave the communicator's client type unchanged.
                if (Workspace.ILArcEnabled && iCommunicator != null)
                {
                    iCommunicator.ClientType = ClientType;
                }
                if (iCommunicator != null)
                {
                    //Get multi-factor credentials from user before creating executing commands(for 2FA enabled clone)
                    Workspace.GetMultiFactorEntry();

                    //Explicitly accept agreemnt before executing commands
                    Workspace.ExplicitAcceptWorkspaceAgreement();
                    //Fetch the geo server from p&c if not already fetched
                    Workspace.SetAssetLocation();
                    // The clone path runs only when create-workspace commands exist. Otherwise the
                    // else branch handles the multi-factor prompt and the agreement for the
                    // existing workspace.
                    if (createWorkspaceCommands.Count > 0)
                    {
                        try
                        {
                            // Collects pending clone commands. hasStatus is tested per status
                            // value, so a command marked NotExecuted or InProgress is still
                            // dropped if it also reports Successful. The same selection rule is
                            // used by most steps below.
                            List<SyncCreateWorkspaceCommand> syncCreateWorkspaceCommandsList = new List<SyncCreateWorkspaceCommand>();
                            foreach (SyncCreateWorkspaceCommand syncCreateWorkspaceCommand in createWorkspaceCommands)
                            {
                                if (syncCreateWorkspaceCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncCreateWorkspaceCommand.hasStatus(SyncCommandStatus.InProgress))
                                {
                                    if (!syncCreateWorkspaceCommand.hasStatus(SyncCommandStatus.Successful))
                                    {
                                        // The start time is stamped when the command is selected,
                                        // before the server call, so a command that then fails
                                        // still shows when it was attempted.
                                        syncCreateWorkspaceCommand.StartDateTime = DateTime.Now;
                                        syncCreateWorkspaceCommandsList.Add(syncCreateWorkspaceCommand);
                                    }
                                }
                            }
                            // All pending clone commands go in one CloneExchange call. The job's
                            // WorkspaceID is then replaced by the cloned workspace id read from
                            // the first command, and later reads of WorkspaceID, such as the PDF
                            // remapping entry at the end, use the clone's id.
                            if (syncCreateWorkspaceCommandsList.Count > 0)
                            {
                                iCommunicator.CloneExchange(syncCreateWorkspaceCommandsList);
                                this.WorkspaceID = syncCreateWorkspaceCommandsList[0].Workspace.ClonedWorkspaceId;
                            }

                            // The source workspace is looked up by id among the current user's
                            // workspaces. It is used below as the source of group and user roles
                            // and for its clone template and settings flags.
                            string sourceWorkspaceID = Workspace.getSourceWorkSpaceID();
                            AbstractWorkspace sourceWorkspace = Context.currentContext.User.GetWorkspaceById(sourceWorkspaceID) as AbstractWorkspace;

                            // If the clone template is secured and two-factor validation has not
                            // yet passed for the clone, the workspace is marked secured and
                            // multi-factor entry is requested again. This happens before the
                            // agreement call on the new workspace.
                            if (Workspace.CloneWorkspaceTemplateSettings.IsSecured && !(Workspace.Is2FAValidatedForClone))
                            {
                                Workspace.IsSecuredWorkspace = true;
                                Workspace.GetMultiFactorEntry(null, null, null);
                            }

                            // These calls follow CloneExchange. The agreement is accepted for the
                            // workspace's ILuri, the workspace data is refreshed in
                            // SynchronizationManager, and group and user roles are copied from the
                            // source workspace.
                            iCommunicator.acceptWorkspaceAgreement(Workspace.ILuri);
                            SynchronizationManager.Instance.UpdateWorkspaceData(Workspace);
                            iCommunicator.CopyWorkspaceGroupUserRole(Workspace, sourceWorkspace);

                            // Custom field definitions are deleted only when custom fields are
                            // enabled both in the source's clone template and in its settings, and
                            // the workspace has CustomFieldDefinitionChanged. This runs before the
                            // custom field definition copy step further down.
                            if (sourceWorkspace.CloneWorkspaceTemplateSettings.CustomFieldEnabled &&
                                sourceWorkspace.WorkspaceSettings.CustomFieldEnabled &&
                                Workspace.hasStatus(ChangeStatus.CustomFieldDefinitionChanged))
                            {
                                iCommunicator.DeleteAllCustomFieldDefinitions(Workspace);
                            }
                        }
                        catch (ILCBaseApplicationException ex)
                        {
                            // Application exceptions go on to the outer handler and end the run.
                            // Any other exception is logged by HandleException, and the job
                            // continues with the next step.
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        // The job map is saved after the step whether it succeeded or failed, so
                        // statuses and times written by the communicator so far are persisted.
                        SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                    }
                    else
                    {
                        // For an existing workspace, multi-factor entry is requested with three
                        // null arguments. The agreement is accepted only while isAgreementCallDone
                        // is false on this workspace object.
                        Workspace.GetMultiFactorEntry(null, null, null);

                        if (!Workspace.isAgreementCallDone)
                            iCommunicator.acceptWorkspaceAgreement(Workspace.ILuri);

                        // Set after the call. If acceptWorkspaceAgreement throws, this line is not
                        // reached, the flag stays false and the exception propagates.
                        Workspace.isAgreementCallDone = true;
                    }

                    // Copies workspace settings data for the clone: pending commands are collected
                    // with the usual rule and sent in a single call.
                    if (copyWorkspaceSettingsDataCommands.Count > 0)
                    {
                        try
                        {
                            // The list holds only the commands selected below. The original
                            // copyWorkspaceSettingsDataCommands list keeps all commands for the
                            // error roll-up at the end.
                            List<SyncCopyWorkspaceSettingsDataCommand> syncCopyWorkspaceSettingsDataCommandsList = new List<SyncCopyWorkspaceSettingsDataCommand>();
                            foreach (SyncCopyWorkspaceSettingsDataCommand syncCopyWorkspaceSettingsDataCommand in copyWorkspaceSettingsDataCommands)
                            {
                                if (syncCopyWorkspaceSettingsDataCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncCopyWorkspaceSettingsDataCommand.hasStatus(SyncCommandStatus.InProgress))
                                {
                                    if (!syncCopyWorkspaceSettingsDataCommand.hasStatus(SyncCommandStatus.Successful))
                                    {
                                        syncCopyWorkspaceSettingsDataCommand.StartDateTime = DateTime.Now;
                                        syncCopyWorkspaceSettingsDataCommandsList.Add(syncCopyWorkspaceSettingsDataCommand);
                                    }
                                }
                            }
                            if (syncCopyWorkspaceSettingsDataCommandsList.Count > 0)
                            {
                                iCommunicator.CopyWorkspaceSettings(syncCopyWorkspaceSettingsDataCommandsList);
                            }
                        }
                        catch (ILCBaseApplicationException ex)
                        {
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        // Saved even when the step threw a non-application exception, which
                        // HandleException has already logged.
                        SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                    }
                    // When users changed, the workspace settings are reloaded before the
                    // public/private and content declaration checks that follow.
                    if (Workspace.hasStatus(ChangeStatus.UsersChanged))
                    {
                        iCommunicator.LoadWorkSapceSettings(Workspace);
                        // The content declaration is set to HasSeen only when public/private is
                        // enabled (Response.Yes) and the declaration is required. Otherwise it is
                        // left unchanged.
                        if (Workspace.IsPublicPrivateEnabled() == Response.Yes && Workspace.GetContentDeclaration().ContentDeclarationRequired)
                        {
                            Workspace.UpdateContentDeclaration(UserPvPDeclaration.HasSeen);
                        }
                    }
                    // Footer settings copy: same pattern as the settings copy above, with one call
                    // for all pending commands and a job map save after it.
                    if (copyFooterSettingsCommands.Count > 0)
                    {
                        try
                        {
                            // Built fresh for each run, so only commands still pending in this run
                            // are sent.
                            List<SyncCopyFooterSettingsCommand> syncCopyFooterSettingsCommandsList = new List<SyncCopyFooterSettingsCommand>();
                            foreach (SyncCopyFooterSettingsCommand syncCopyFooterSettingsCommand in copyFooterSettingsCommands)
                            {
                                if (syncCopyFooterSettingsCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncCopyFooterSettingsCommand.hasStatus(SyncCommandStatus.InProgress))
                                {
                                    if (!syncCopyFooterSettingsCommand.hasStatus(SyncCommandStatus.Successful))
                                    {
                                        syncCopyFooterSettingsCommand.StartDateTime = DateTime.Now;
                                        syncCopyFooterSettingsCommandsList.Add(syncCopyFooterSettingsCommand);
                                    }
                                }
                            }
                            if (syncCopyFooterSettingsCommandsList.Count > 0)
                            {
                                iCommunicator.CopyFooterSettings(syncCopyFooterSettingsCommandsList);
                            }
                        }
                        catch (ILCBaseApplicationException ex)
                        {
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                    }
                    // Splash settings copy, run after the footer step and before the custom field
                    // definition copy.
                    if (copySplashSettingsCommands.Count > 0)
                    {
                        try
                        {
                            // Same selection as the other copy steps. Commands already Successful
                            // are left out, so a job that is run again does not copy them twice.
                            List<SyncCopySplashSettingsCommand> syncCopySplashSettingsCommandsList = new List<SyncCopySplashSettingsCommand>();
                            foreach (SyncCopySplashSettingsCommand syncCopySplashSettingsCommand in copySplashSettingsCommands)
                            {
                                if (syncCopySplashSettingsCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncCopySplashSettingsCommand.hasStatus(SyncCommandStatus.InProgress))
                                {
                                    if (!syncCopySplashSettingsCommand.hasStatus(SyncCommandStatus.Successful))
                                    {
                                        syncCopySplashSettingsCommand.StartDateTime = DateTime.Now;
                                        syncCopySplashSettingsCommandsList.Add(syncCopySplashSettingsCommand);
                                    }
                                }
                            }
                            if (syncCopySplashSettingsCommandsList.Count > 0)
                            {
                                iCommunicator.CopySplashSettings(syncCopySplashSettingsCommandsList);
                            }
                        }
                        catch (ILCBaseApplicationException ex)
                        {
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                    }

                    // Custom field definitions are copied here. This step comes after the clone
                    // step's definition deletion and before the custom field value update below.
                    if (copyCustomFieldDefCommands.Count > 0)
                    {
                        try
                        {
                            // Pending definition copy commands are collected and get their start
                            // time before the call.
                            List<SyncCopyCustomFieldDefinitionCommand> syncCopyCustomFieldDefCommandsList = new List<SyncCopyCustomFieldDefinitionCommand>();
                            foreach (SyncCopyCustomFieldDefinitionCommand syncCopyCustomFieldDefCommand in copyCustomFieldDefCommands)
                            {
                                if (syncCopyCustomFieldDefCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncCopyCustomFieldDefCommand.hasStatus(SyncCommandStatus.InProgress))
                                {
                                    if (!syncCopyCustomFieldDefCommand.hasStatus(SyncCommandStatus.Successful))
                                    {
                                        syncCopyCustomFieldDefCommand.StartDateTime = DateTime.Now;
                                        syncCopyCustomFieldDefCommandsList.Add(syncCopyCustomFieldDefCommand);
                                    }
                                }
                            }
                            if (syncCopyCustomFieldDefCommandsList.Count > 0)
                            {
                                iCommunicator.CopyCustomFieldDefinition(syncCopyCustomFieldDefCommandsList);
                            }
                        }
                        catch (ILCBaseApplicationException ex)
                        {
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                    }

                    // Workspace custom field values are updated after the definition copy above,
                    // using the same pending-only selection.
                    if (updateWorkspaceCustomFieldsValueCommands.Count > 0)
                    {
                        try
                        {
                            // Collects pending value update commands; the whole list goes to
                            // UpdateExchangeCustomFieldsValue in a single call.
                            List<SyncUpdateWorkspaceCustomFieldsValueCommand> syncUpdateExchangeCustomFieldsValueCommandsList = new List<SyncUpdateWorkspaceCustomFieldsValueCommand>();
                            foreach (SyncUpdateWorkspaceCustomFieldsValueCommand syncUpdateExchangeCustomFieldsValueCommand in updateWorkspaceCustomFieldsValueCommands)
                            {
                                if (syncUpdateExchangeCustomFieldsValueCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncUpdateExchangeCustomFieldsValueCommand.hasStatus(SyncCommandStatus.InProgress))
                                {
                                    if (!syncUpdateExchangeCustomFieldsValueCommand.hasStatus(SyncCommandStatus.Successful))
                                    {
                                        syncUpdateExchangeCustomFieldsValueCommand.StartDateTime = DateTime.Now;
                                        syncUpdateExchangeCustomFieldsValueCommandsList.Add(syncUpdateExchangeCustomFieldsValueCommand);
                                    }
                                }
                            }
                            if (syncUpdateExchangeCustomFieldsValueCommandsList.Count > 0)
                            {
                                iCommunicator.UpdateExchangeCustomFieldsValue(syncUpdateExchangeCustomFieldsValueCommandsList);
                            }
                        }
                        catch (ILCBaseApplicationException ex)
                        {
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                    }

                    // Unfreeze pass. Only commands with SetFrozen false are handled here; those
                    // with SetFrozen true are handled by the freeze pass after all content steps.
                    // These commands are not filtered by status.
                    if (this.updateWorkspaceCommands.Count > 0)
                    {
                        SyncUpdateWorkspaceCommand[] updWsarr = this.updateWorkspaceCommands.ToArray();
                        // Iterates over an array copy of the list, by index.
                        for (int i = 0; updWsarr.Length > i; i++)
                        {
                            if (updWsarr[i].SetFrozen == false)
                            {
                                try
                                {
                                    updWsarr[i].StartDateTime = DateTime.Now;
                                    // Sends UNFREEZE for the command's workspace id. The returned
                                    // ServerReport's CommandStatus decides the command's status,
                                    // and its Code and SubCode are converted to the display form
                                    // of the WSB error code.
                                    ServerReport sr = iCommunicator.FreezUnFreezIndex(updWsarr[i].Workspace.getWorkSpaceID(), Common.Utilities.FREEZEUNFREEZEINDEX.UNFREEZE);

                                    if (sr.CommandStatus == SyncCommandStatus.Successful)
                                    {
                                        // On success the reason is the localized
                                        // SyncRpt_UpdateSuccess text and the end time is recorded.
                                        updWsarr[i].setStatus(SyncCommandStatus.Successful);
                                        updWsarr[i].EndDateTime = DateTime.Now;
                                        updWsarr[i].ErrorReason = ILResources.GetString("SyncRpt_UpdateSuccess");
                                        updWsarr[i].WSBErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(sr.Code, sr.SubCode, ErrorCodeDestination.DisplayCode);
                                    }
                                    else
                                    {
                                        // On failure the command is marked CommandError, and the
                                        // workspace id is removed from the current user's
                                        // rollback-required dictionary.
                                        updWsarr[i].setStatus(SyncCommandStatus.CommandError);
                                        updWsarr[i].EndDateTime = DateTime.Now;
                                        updWsarr[i].ErrorReason = ILResources.GetString("SyncRpt_UpdateSuccess");
                                        updWsarr[i].WSBErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(sr.Code, sr.SubCode, ErrorCodeDestination.DisplayCode);
                                        Context.currentContext.User.RemoveIsRollbackRequiredFromDictionary(Workspace.getWorkSpaceID());
                                    }
                                    // Reads DisplayStatus rather than the status just set. When it
                                    // reports CommandError, the job-wide error flag is raised and
                                    // the reason becomes a fixed English message.
                                    if (updWsarr[i].DisplayStatus == SyncCommandStatus.CommandError)
                                    {
                                        hasAnyCommandErroredOut = true;
                                        updWsarr[i].ErrorReason = "Error occurred while updating the workspace!";
                                        updWsarr[i].WSBErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(sr.Code, sr.SubCode, ErrorCodeDestination.DisplayCode);
                                    }
                                    // The loop ends after the first SetFrozen-false command whose
                                    // call returns a report. Later unfrozen commands in the array
                                    // are not sent in this run.
                                    break;
                                }
                                catch (ILCBaseApplicationException wsBEx)
                                {
                                    Context.currentContext.User.RemoveIsRollbackRequiredFromDictionary(Workspace.getWorkSpaceID());
                                    throw wsBEx;
                                }
                                catch (Exception wsEx)
                                {
                                    Context.currentContext.User.RemoveIsRollbackRequiredFromDictionary(Workspace.getWorkSpaceID());
                                    ILCException.HandleException(wsEx);
                                }
                            }
                        }
                    }
                    // Workspace data updates go through Workspace.AgreementCommunicator, not
                    // through the iCommunicator that the other steps use.
                    if (updateWorkspaceDataCommands.Count > 0)
                    {
                        try
                        {
                            // Collected with the usual pending-only rule. A command stays out once
                            // it reports Successful.
                            List<SyncUpdateWorkspaceDataCommand> syncUpdateWorkspaceDataCommandsList = new List<SyncUpdateWorkspaceDataCommand>();
                            foreach (SyncUpdateWorkspaceDataCommand syncUpdateWorkspaceDataCommand in updateWorkspaceDataCommands)
                            {
                                if (syncUpdateWorkspaceDataCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncUpdateWorkspaceDataCommand.hasStatus(SyncCommandStatus.InProgress))
                                {
                                    if (!syncUpdateWorkspaceDataCommand.hasStatus(SyncCommandStatus.Successful))
                                    {
                                        syncUpdateWorkspaceDataCommand.StartDateTime = DateTime.Now;
                                        syncUpdateWorkspaceDataCommandsList.Add(syncUpdateWorkspaceDataCommand);
                                    }
                                }
                            }
                            if (syncUpdateWorkspaceDataCommandsList.Count > 0)
                            {
                                Workspace.AgreementCommunicator.UpdateWorkspaceData(syncUpdateWorkspaceDataCommandsList);
                            }
                        }
                        catch (ILCBaseApplicationException ex)
                        {
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                    }

                    // Workspace settings data updates, sent after the workspace data updates and
                    // before any user or group change.
                    if (updateWorkspaceSettingsDataCommands.Count > 0)
                    {
                        try
                        {
                            // The loop variable is named like its type, but it refers to the
                            // individual command, not to the class.
                            List<SyncUpdateWorkspaceSettingsDataCommand> syncUpdateWorkspaceSettingsDataCommandsList = new List<SyncUpdateWorkspaceSettingsDataCommand>();
                            foreach (SyncUpdateWorkspaceSettingsDataCommand SyncUpdateWorkspaceSettingsDataCommand in updateWorkspaceSettingsDataCommands)
                            {
                                if (SyncUpdateWorkspaceSettingsDataCommand.hasStatus(SyncCommandStatus.NotExecuted) || SyncUpdateWorkspaceSettingsDataCommand.hasStatus(SyncCommandStatus.InProgress))
                                {
                                    if (!SyncUpdateWorkspaceSettingsDataCommand.hasStatus(SyncCommandStatus.Successful))
                                    {
                                        SyncUpdateWorkspaceSettingsDataCommand.StartDateTime = DateTime.Now;
                                        syncUpdateWorkspaceSettingsDataCommandsList.Add(SyncUpdateWorkspaceSettingsDataCommand);
                                    }
                                }
                            }
                            if (syncUpdateWorkspaceSettingsDataCommandsList.Count > 0)
                            {
                                iCommunicator.UpdateWorkspaceSettingsData(syncUpdateWorkspaceSettingsDataCommandsList);
                            }
                        }
                        catch (ILCBaseApplicationException ex)
                        {
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                    }
                    // User step: runs if any create, update or delete user command exists. It
                    // holds an optional clone reconciliation followed by the batched send.
                    if ((this.createUserCommands.Count > 0) || (this.updateUserCommands.Count > 0) || (this.deleteUserCommands.Count > 0))
                    {
                        try
                        {
                            // Analytics use the full list counts taken before reconciliation, so
                            // commands that reconciliation adds below are not counted. Each event
                            // also needs ArcEnabled and a current user.
                            if (Workspace.ArcEnabled)
                            {
                                if (createUserCommands.Count > 0 && Context.currentContext.User != null)
                                {
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.CreateUsers, new Dictionary<string, object>() { { "Count", createUserCommands.Count } });
                                }
                                if (updateUserCommands.Count > 0 && Context.currentContext.User != null)
                                {
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.UpdateUsers, new Dictionary<string, object>() { { "Count", updateUserCommands.Count } });
                                }
                                if (deleteUserCommands.Count > 0 && Context.currentContext.User != null)
                                {
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.DeleteUsers, new Dictionary<string, object>() { { "Count", deleteUserCommands.Count } });
                                }
                            }

                            // Clone reconciliation runs when the workspace has a non-empty
                            // ILSourceuri, user creates exist and UsersChanged is set. The users
                            // already present in the workspace are fetched so that creates can be
                            // matched against them.
                            if (!String.IsNullOrEmpty(Workspace.ILSourceuri) && createUserCommands.Count > 0 && Workspace.hasStatus(ChangeStatus.UsersChanged))
                            {
                                AbstractWorkspaceUser[] users = iCommunicator.GetWorkspaceUsers(Workspace);

                                // If the server returns null, no create is matched and no delete
                                // is added, but the job map is still saved below.
                                if (users != null)
                                {
                                    // Each create command is compared with every existing user
                                    // using CompareTo on UserDetails. A match on a command not yet
                                    // VerifiedForCloning is completed locally, without a server
                                    // call.
                                    foreach (SyncCreateUserCommand userCmd in createUserCommands)
                                    {
                                        foreach (AbstractWorkspaceUser existingUser in users)
                                        {
                                            if (userCmd.User.UserDetails.CompareTo(existingUser.UserDetails) && !userCmd.VerifiedForCloning)
                                            {
                                                // The command takes over the existing user's id, so
                                                // the update queued below refers to the user already
                                                // in the workspace.
                                                userCmd.User.CurrentId = existingUser.CurrentId;

                                                // For the logged-in user, the role from the existing
                                                // record is kept, and a KeyContact flag is kept only
                                                // if CanBeKeyContact still allows it.
                                                if (userCmd.User.IsLogInUser())
                                                {
                                                    userCmd.User.UserDetails.Role = existingUser.UserDetails.Role;
                                                    if (userCmd.User.UserDetails.KeyContact)
                                                    {
                                                        userCmd.User.UserDetails.KeyContact = userCmd.User.UserDetails.CanBeKeyContact();
                                                    }
                                                }
                                                // Start and end times are the same instant and the
                                                // status is Successful, so the batch loop below
                                                // skips this command. The fixed code IL_ARC_200_200
                                                // is recorded as its WSB error code.
                                                userCmd.StartDateTime = DateTime.Now;
                                                userCmd.EndDateTime = DateTime.Now;
                                                userCmd.setStatus(SyncCommandStatus.Successful);
                                                userCmd.WSBErrorCode = "IL_ARC_200_200";

                                                // An update is queued when KeyContact, language
                                                // preference or role differ from the existing user,
                                                // or when the command carries any QnAAttributes. For
                                                // the logged-in user the role was just copied, so
                                                // only the other fields can trigger it. Example:
                                                // existing role Viewer and command role Editor queue
                                                // an update that the batch loop sends.
                                                if (userCmd.User.UserDetails.KeyContact != existingUser.UserDetails.KeyContact ||
                                                    userCmd.User.UserDetails.LanguagePreference != existingUser.UserDetails.LanguagePreference ||
                                                    userCmd.User.UserDetails.Role != existingUser.UserDetails.Role ||
                                                    userCmd.User.UserDetails.QnAAttributes != null)
                                                {
                                                    // The new update command shares the create command's
                                                    // user object. It gets that user's display name, is
                                                    // brought online and is registered under the user's
                                                    // workspace id before it joins updateUserCommands.
                                                    SyncUpdateUserCommand updateUserCmd = new SyncUpdateUserCommand();
                                                    updateUserCmd.User = userCmd.User;
                                                    updateUserCmd.setDisplayName(updateUserCmd.User.getDisplayName());
                                                    updateUserCmd.online();
                                                    updateUserCmd.register(updateUserCmd.User.Workspace.Id.WorkspaceId);
                                                    this.updateUserCommands.Add(updateUserCmd);
                                                }

                                            }
                                        }
                                        // Set after all existing users were checked, whether or
                                        // not one matched, so this command is not matched again
                                        // later in the same job.
                                        userCmd.VerifiedForCloning = true;
                                    }

                                    // Each existing user that matches no create command
                                    // (CompareTo) and has no delete command yet (Equals on
                                    // UserDetails) gets a new delete command. Example: existing A,
                                    // B and C with creates for A and B queue a delete for C,
                                    // unless C already has one.
                                    foreach (AbstractWorkspaceUser existingUser in users)
                                    {
                                        if (
                                            createUserCommands.Find(delegate(SyncCreateUserCommand userCmd) { return userCmd.User.UserDetails.CompareTo(existingUser.UserDetails); }) == null &&
                                            (
                                                deleteUserCommands == null || deleteUserCommands.Count <= 0 ||
                                                deleteUserCommands.Find(delegate(SyncDeleteUserCommand usersCmd) { return usersCmd.User.UserDetails.Equals(existingUser.UserDetails); }) == null
                                            )
                                        )
                                        {
                                            SyncDeleteUserCommand deleteUserCmd = new SyncDeleteUserCommand();

                                            deleteUserCmd.User = existingUser;
                                            deleteUserCmd.setDisplayName(deleteUserCmd.User.getDisplayName());
                                            deleteUserCmd.online();
                                            deleteUserCmd.register(deleteUserCmd.User.Workspace.Id.WorkspaceId);
                                            this.deleteUserCommands.Add(deleteUserCmd);
                                        }
                                    }

                                }

                                // Saved here so that the locally completed creates and the added
                                // update and delete commands are persisted before any batch is
                                // sent.
                                SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                            }

                            // The batch size is the smaller of the PMBatchSize setting and
                            // GetCGLPMConfigValues. Example: a setting of 50 and a server value of
                            // 100 give 50. A missing or non-numeric setting parses to 0, which is
                            // smaller than any positive server value.
                            int batchSize;
                            int pmsizeWsbDriven = 0;
                            int.TryParse(BusinessConfiguration.GetConfigurationValue("PMBatchSize"), out pmsizeWsbDriven);
                            batchSize = Workspace.ARCAPICommunicator.GetCGLPMConfigValues();
                            if (pmsizeWsbDriven < batchSize)
                            {
                                batchSize = pmsizeWsbDriven;
                            }
                            // counter starts equal to batchSize, so the first round resets it to
                            // 0. Each round fills one shared budget with creates, then updates,
                            // then deletes. Once counter reaches batchSize, each loop breaks at
                            // its next pending command.
                            int counter = batchSize;
                            while (true)
                            {
                                // Example with batchSize 3, five pending creates and two updates.
                                // Round one sends creates 1-3. Round two resets to 0 and sends
                                // creates 4-5 plus update 1. Round three sends update 2 and ends
                                // with counter 1. Round four sees 1 below 3, sets counter to 3,
                                // collects nothing and exits.
                                if (counter == batchSize)
                                {
                                    counter = 0;
                                }
                                else if (counter < batchSize)
                                {
                                    counter = batchSize;
                                }
                                // The loop relies on UsersManagement moving each sent command out
                                // of NotExecuted and InProgress, or into Successful or
                                // CommandError. A command left pending would be collected again in
                                // the next round.
                                List<SyncCreateUserCommand> syncCreateUserCommandsList = new List<SyncCreateUserCommand>();
                                foreach (SyncCreateUserCommand syncCreateUserCommand in createUserCommands)
                                {
                                    if (syncCreateUserCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncCreateUserCommand.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        // Unlike the single-call steps, the batched steps also
                                        // exclude commands already in CommandError.
                                        if (!syncCreateUserCommand.hasStatus(SyncCommandStatus.Successful) && !syncCreateUserCommand.hasStatus(SyncCommandStatus.CommandError))
                                        {
                                            // With the ClientName value tested here, a user that
                                            // IsSelfDeletedUser reports is marked CommandError
                                            // with code PM_SelfRemoveUser and is not sent. It uses
                                            // no room in the batch.
                                            if (BusinessConfiguration.GetConfigurationValue("ClientName") == "ILC-WSB" && IsSelfDeletedUser(syncCreateUserCommand.User.UserDetails))
                                            {
                                                syncCreateUserCommand.EndDateTime = DateTime.Now;
                                                syncCreateUserCommand.setStatus(SyncCommandStatus.CommandError);
                                                syncCreateUserCommand.WSBErrorCode = "PM_SelfRemoveUser";
                                            }
                                            else
                                            {
                                                // The budget is checked before the command is added,
                                                // so a full batch leaves the remaining creates for
                                                // the next round.
                                                if (counter == batchSize)
                                                {
                                                    break;
                                                }
                                                syncCreateUserCommand.StartDateTime = DateTime.Now;
                                                syncCreateUserCommandsList.Add(syncCreateUserCommand);
                                                counter++;
                                            }
                                        }
                                    }
                                }
                                // Updates share the same counter, so in each round they only fill
                                // the room the creates left.
                                List<SyncUpdateUserCommand> syncUpdateUserCommandsList = new List<SyncUpdateUserCommand>();
                                foreach (SyncUpdateUserCommand syncUpdateUserCommand in updateUserCommands)
                                {
                                    if (syncUpdateUserCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncUpdateUserCommand.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        if (!syncUpdateUserCommand.hasStatus(SyncCommandStatus.Successful) && !syncUpdateUserCommand.hasStatus(SyncCommandStatus.CommandError))
                                        {
                                            if (counter == batchSize)
                                            {
                                                break;
                                            }
                                            syncUpdateUserCommand.StartDateTime = DateTime.Now;
                                            syncUpdateUserCommandsList.Add(syncUpdateUserCommand);
                                            counter++;
                                        }
                                    }
                                }
                                // Deletes come last and take whatever room is left in the round.
                                List<SyncDeleteUserCommand> syncDeleteUserCommandsList = new List<SyncDeleteUserCommand>();
                                foreach (SyncDeleteUserCommand syncDeleteUserCommand in deleteUserCommands)
                                {
                                    if (syncDeleteUserCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncDeleteUserCommand.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        if (!syncDeleteUserCommand.hasStatus(SyncCommandStatus.Successful) && !syncDeleteUserCommand.hasStatus(SyncCommandStatus.CommandError))
                                        {
                                            if (counter == batchSize)
                                            {
                                                break;
                                            }
                                            syncDeleteUserCommand.StartDateTime = DateTime.Now;
                                            syncDeleteUserCommandsList.Add(syncDeleteUserCommand);
                                            counter++;
                                        }
                                    }
                                }
                                // The loop ends when a round collects nothing. With a batch size
                                // of 0 this happens in the first round, because every pending
                                // command meets counter == batchSize at once.
                                if (syncCreateUserCommandsList.Count <= 0 && syncUpdateUserCommandsList.Count <= 0 && syncDeleteUserCommandsList.Count <= 0)
                                {
                                    break;
                                }

                                // One call sends the round's creates, updates and deletes
                                // together, with the workspace's RemoveUserCustomAlertNote value.
                                iCommunicator.UsersManagement(
                                    syncCreateUserCommandsList, syncUpdateUserCommandsList, syncDeleteUserCommandsList, Workspace.RemoveUserCustomAlertNote);
                            }
                        }
                        catch (ILCBaseApplicationException ex)
                        {
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        // A single save after all rounds. If a non-application exception stopped
                        // the rounds, the statuses written so far are saved here.
                        SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                    }
                    // Group step: runs for any create, update or delete group command, or for
                    // tranche relationship commands when IsAVEnabled.
                    if ((this.createGroupCommands.Count > 0) || (this.updateGroupCommands.Count > 0) || (this.deleteGroupCommands.Count > 0) || (this.Workspace.IsAVEnabled && this.updateTranchCommands.Count > 0))
                    {
                        try
                        {
                            // Group analytics follow the same gating as the user step: ArcEnabled,
                            // a non-empty list and a current user.
                            if (Workspace.ArcEnabled)
                            {
                                if (createGroupCommands.Count > 0 && Context.currentContext.User != null)
                                {
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.CreateGroups, new Dictionary<string, object>() { { "Count", createGroupCommands.Count } });
                                }
                                if (updateGroupCommands.Count > 0 && Context.currentContext.User != null)
                                {
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.UpdateGroups, new Dictionary<string, object>() { { "Count", updateGroupCommands.Count } });
                                }
                                if (deleteGroupCommands.Count > 0 && Context.currentContext.User != null)
                                {
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.DeleteGroups, new Dictionary<string, object>() { { "Count", deleteGroupCommands.Count } });
                                }
                            }

                            // Clone reconciliation for groups, under the same conditions as for
                            // users but keyed on pending group creates.
                            if (!String.IsNullOrEmpty(Workspace.ILSourceuri) && createGroupCommands.Count > 0 && Workspace.hasStatus(ChangeStatus.UsersChanged))
                            {
                                //DOCSOVYHT-1431 -  workspaceId of a group in the target workspace has to be passed (as GetGroupsWorkspace doesn't work for a group whose parent id is not empty) while querying groups in the target exchange
                                //SourceUri has the created exchange's Id. Here the 'source' essentially refers to the new workspace's uri
                                string targetWorkspaceId = Workspace.ILSourceuri.Substring(Workspace.ILSourceuri.LastIndexOf(".") + 1);
                                // The id computed just above is the text after the last dot of
                                // ILSourceuri: "a.b.123" gives "123". With no dot, LastIndexOf
                                // returns -1, so the whole string is used.
                                AbstractWorkspace targetWorkspace = Context.currentContext.User.GetWorkspaceById(targetWorkspaceId) as AbstractWorkspace;
                                // Groups are read from that workspace with the argument false. The
                                // as cast gives null if the result is not a WorkspaceUserGroup
                                // array, and the copy loop is then skipped.
                                WorkspaceUserGroup[] sourceGroups = targetWorkspace.GetWorkspaceGroups(false) as WorkspaceUserGroup[];
                                if (sourceGroups != null)
                                {
                                    foreach (WorkspaceUserGroup cloGroup in sourceGroups)
                                    {
                                        // Each group is matched to the group in this job's
                                        // workspace that has the same CurrentID. A group with no
                                        // such counterpart is skipped by both copies below.
                                        WorkspaceUserGroup sourceGroup = Workspace.GetGroup(cloGroup.CurrentID);
                                        // Custom field values are copied only when the definitions
                                        // changed and the group has values.
                                        if (Workspace.hasStatus(ChangeStatus.CustomFieldDefinitionChanged) && cloGroup.CustomFields != null && sourceGroup != null)
                                        {
                                            sourceGroup.CopyCustomFieldsValue(cloGroup.CustomFields as CustomFieldValue[]);
                                        }
                                        // Member roles are copied only when the clone template
                                        // enables group member roles and both member lists are
                                        // present.
                                        if ((sourceGroup != null) && Workspace.CloneWorkspaceTemplateSettings.IsGroupMemberRolesEnabled)
                                        {
                                            List<GroupMembers> cloGroupMembers = cloGroup.getMembers();
                                            List<GroupMembers> srcGroupMembers = sourceGroup.getMembers();
                                            if (cloGroupMembers != null && srcGroupMembers != null)
                                            {
                                                foreach (GroupMembers cloMbr in cloGroupMembers)
                                                {
                                                    foreach (GroupMembers srcMbr in srcGroupMembers)
                                                    {
                                                        // Two members match when one member's CurrentId
                                                        // equals the other member's SourceCurrentID and the
                                                        // first has at least one role. The second member's
                                                        // roles are then rebuilt in the same order.
                                                        if (cloMbr.User.CurrentId == srcMbr.User.SourceCurrentID && cloMbr.GroupMemberRoles != null && cloMbr.GroupMemberRoles.Length > 0)
                                                        {
                                                            // The new array has one slot per role. Each slot
                                                            // gets the first role that GenerateGroupUserRoleSet
                                                            // builds for that role's name in this workspace.
                                                            // Example: roles Reader, Unknown and Editor, where
                                                            // Unknown yields nothing, give [Reader, null,
                                                            // Editor].
                                                            srcMbr.GroupMemberRoles = new WorkspaceGroupMemberRole[cloMbr.GroupMemberRoles.Length];
                                                            int index = 0;
                                                            foreach (WorkspaceGroupMemberRole role in cloMbr.GroupMemberRoles)
                                                            {
                                                                WorkspaceGroupMemberRole[] roles = ImportResultHelper.GenerateGroupUserRoleSet(
                                                                    cloMbr.GroupMemberRoles[index].Name, Workspace);
                                                                if (roles != null && roles.Length > 0)
                                                                {
                                                                    srcMbr.GroupMemberRoles[index] = roles[0];
                                                                }
                                                                index++;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // After the member copy, the groups now present in the workspace
                                // are fetched from the server for the name matching below.
                                WorkspaceUserGroup[] destGroups = iCommunicator.GetGroupsWorkspace(Workspace);

                                if (destGroups != null)
                                {
                                    foreach (SyncCreateGroupCommand groupCmd in createGroupCommands)
                                    {
                                        foreach (WorkspaceUserGroup existingGroup in destGroups)
                                        {
                                            // Groups match on names lowercased with the current
                                            // culture, so "Finance" and "FINANCE" are the same
                                            // group. A matched create not yet verified takes over
                                            // the existing id and is marked Successful with the
                                            // fixed code, without a server call.
                                            if (existingGroup.GroupDetails.GroupName.ToLower().Equals(groupCmd.Group.GroupDetails.GroupName.ToLower()) && !groupCmd.VerifiedForCloning)
                                            {
                                                groupCmd.Group.CurrentID = existingGroup.CurrentID;
                                                groupCmd.StartDateTime = DateTime.Now;
                                                groupCmd.EndDateTime = DateTime.Now;
                                                groupCmd.setStatus(SyncCommandStatus.Successful);
                                                groupCmd.WSBErrorCode = "IL_ARC_200_200";

                                                // The all-users group gets no update. Any other
                                                // matched group gets an update whose members are
                                                // first synchronized with the existing group's
                                                // members.
                                                if (existingGroup.GroupDetails.GroupType != WorkspaceUserGroupType.AllUsers)
                                                {
                                                    SyncUpdateGroupCommand updateGpCmd = new SyncUpdateGroupCommand();
                                                    updateGpCmd.Group = groupCmd.Group;
                                                    List<GroupMembers> targetGroupMembers = existingGroup.getMembers();
                                                    updateGpCmd.Group.SynchronizeMembers(targetGroupMembers);
                                                    updateGpCmd.setDisplayName(updateGpCmd.Group.getDisplayName());
                                                    updateGpCmd.online();
                                                    updateGpCmd.register(updateGpCmd.Group.Workspace.Id.WorkspaceId);
                                                    updateGroupCommands.Add(updateGpCmd);
                                                }
                                            }
                                        }
                                        // Marked verified after all existing groups were scanned,
                                        // so the match is not repeated in this job.
                                        groupCmd.VerifiedForCloning = true;
                                    }

                                    // An existing group other than all-users gets a delete command
                                    // when its lowercased name matches no create and no existing
                                    // delete command. This removes groups that are in the
                                    // workspace but not in the create list.
                                    foreach (WorkspaceUserGroup existingGroup in destGroups)
                                    {
                                        if (createGroupCommands.Find(delegate(SyncCreateGroupCommand grpCmd) { return grpCmd.Group.GroupDetails.GroupName.ToLower().Equals(existingGroup.GroupDetails.GroupName.ToLower()); }) == null
                                                        && existingGroup.GroupDetails.GroupType != WorkspaceUserGroupType.AllUsers)
                                        {
                                            if (deleteGroupCommands == null || deleteGroupCommands.Count <= 0 || deleteGroupCommands.Find(delegate(SyncDeleteGroupCommand grpCmd) { return grpCmd.Group.GroupDetails.GroupName.ToLower().Equals(existingGroup.GroupDetails.GroupName.ToLower()); }) == null)
                                            {
                                                SyncDeleteGroupCommand deleteGroupCmd = new SyncDeleteGroupCommand();

                                                deleteGroupCmd.Group = existingGroup;
                                                deleteGroupCmd.setDisplayName(deleteGroupCmd.Group.getDisplayName());
                                                deleteGroupCmd.online();
                                                deleteGroupCmd.register(deleteGroupCmd.Group.Workspace.Id.WorkspaceId);
                                                deleteGroupCommands.Add(deleteGroupCmd);
                                            }
                                        }
                                    }
                                }

                                //Original code for updating EVERYONE group
                                SyncCreateGroupCommand grpCmds = this.createGroupCommands.Find(delegate(SyncCreateGroupCommand grpCmd) { return (grpCmd.Group.GroupDetails.GroupType == WorkspaceUserGroupType.AllUsers); });
                                // Within this clone branch, the create for the all-users group is
                                // always completed locally with the fixed code, so the batch loop
                                // never sends it.
                                if (grpCmds != null)
                                {
                                    grpCmds.StartDateTime = DateTime.Now;
                                    grpCmds.EndDateTime = DateTime.Now;
                                    grpCmds.setStatus(SyncCommandStatus.Successful);
                                    grpCmds.WSBErrorCode = "IL_ARC_200_200";
                                }
                                // Persists the reconciled group statuses and the added update and
                                // delete commands before batching starts.
                                SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                            }

                            // Same batch size rule as the user step: the smaller of the
                            // PMBatchSize setting and GetCGLPMConfigValues, with 0 when the
                            // setting does not parse.
                            int batchSize;
                            int pmsizeWsbDriven = 0;
                            int.TryParse(BusinessConfiguration.GetConfigurationValue("PMBatchSize"), out pmsizeWsbDriven);
                            batchSize = Workspace.ARCAPICommunicator.GetCGLPMConfigValues();
                            if (pmsizeWsbDriven < batchSize)
                            {
                                batchSize = pmsizeWsbDriven;
                            }
                            // Same round-based budget as the user step, shared in order by group
                            // creates, updates, deletes and then tranche relationship commands.
                            int counter = batchSize;
                            while (true)
                            {
                                if (counter == batchSize)
                                {
                                    counter = 0;
                                }
                                else if (counter < batchSize)
                                {
                                    counter = batchSize;
                                }
                                // Group commands in CommandError are excluded, as in the user
                                // step, so a failed command is not resent in a later round.
                                List<SyncCreateGroupCommand> syncCreateGroupCommandsList = new List<SyncCreateGroupCommand>();
                                foreach (SyncCreateGroupCommand syncCreateGroupCommand in createGroupCommands)
                                {
                                    if (syncCreateGroupCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncCreateGroupCommand.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        if (!syncCreateGroupCommand.hasStatus(SyncCommandStatus.Successful) && !syncCreateGroupCommand.hasStatus(SyncCommandStatus.CommandError))
                                        {
                                            if (counter == batchSize)
                                            {
                                                break;
                                            }
                                            syncCreateGroupCommand.StartDateTime = DateTime.Now;
                                            syncCreateGroupCommandsList.Add(syncCreateGroupCommand);
                                            counter++;
                                        }
                                    }
                                }
                                List<SyncUpdateGroupCommand> syncUpdateGroupCommandsList = new List<SyncUpdateGroupCommand>();
                                foreach (SyncUpdateGroupCommand syncUpdateGroupCommand in updateGroupCommands)
                                {
                                    if (syncUpdateGroupCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncUpdateGroupCommand.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        if (!syncUpdateGroupCommand.hasStatus(SyncCommandStatus.Successful) && !syncUpdateGroupCommand.hasStatus(SyncCommandStatus.CommandError))
                                        {
                                            if (counter == batchSize)
                                            {
                                                break;
                                            }
                                            syncUpdateGroupCommand.StartDateTime = DateTime.Now;
                                            syncUpdateGroupCommandsList.Add(syncUpdateGroupCommand);
                                            counter++;
                                        }
                                    }
                                }
                                List<SyncDeleteGroupCommand> syncDeleteGroupCommandsList = new List<SyncDeleteGroupCommand>();
                                foreach (SyncDeleteGroupCommand syncDeleteGroupCommand in deleteGroupCommands)
                                {
                                    if (syncDeleteGroupCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncDeleteGroupCommand.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        if (!syncDeleteGroupCommand.hasStatus(SyncCommandStatus.Successful) && !syncDeleteGroupCommand.hasStatus(SyncCommandStatus.CommandError))
                                        {
                                            if (counter == batchSize)
                                            {
                                                break;
                                            }
                                            syncDeleteGroupCommand.StartDateTime = DateTime.Now;
                                            syncDeleteGroupCommandsList.Add(syncDeleteGroupCommand);
                                            counter++;
                                        }
                                    }
                                }
                                // Tranche commands are collected whenever this block runs. That
                                // includes runs entered through group commands on a workspace
                                // without IsAVEnabled.
                                List<SyncUpdateTrancheGroupRelationshipCommand> syncUpdateTrancheGroupRelationshipCommandsList = new List<SyncUpdateTrancheGroupRelationshipCommand>();
                                foreach (SyncUpdateTrancheGroupRelationshipCommand syncUpdateTrancheGroupRelationshipCommand in updateTranchCommands)
                                {
                                    if (syncUpdateTrancheGroupRelationshipCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncUpdateTrancheGroupRelationshipCommand.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        if (!syncUpdateTrancheGroupRelationshipCommand.hasStatus(SyncCommandStatus.Successful) && !syncUpdateTrancheGroupRelationshipCommand.hasStatus(SyncCommandStatus.CommandError))
                                        {
                                            if (counter == batchSize)
                                            {
                                                break;
                                            }
                                            syncUpdateTrancheGroupRelationshipCommand.StartDateTime = DateTime.Now;
                                            syncUpdateTrancheGroupRelationshipCommandsList.Add(syncUpdateTrancheGroupRelationshipCommand);
                                            counter++;
                                        }
                                    }
                                }
                                // The loop stops when a round collects nothing from any of the
                                // four lists.
                                if (syncCreateGroupCommandsList.Count <= 0 && syncUpdateGroupCommandsList.Count <= 0 && syncDeleteGroupCommandsList.Count <= 0 && syncUpdateTrancheGroupRelationshipCommandsList.Count <= 0)
                                {
                                    break;
                                }
                                // Groups and tranche relationships go in separate calls, group
                                // changes first. Each call is skipped when its lists are empty.
                                if (syncCreateGroupCommandsList.Count > 0 || syncUpdateGroupCommandsList.Count > 0 || syncDeleteGroupCommandsList.Count > 0)
                                {
                                    iCommunicator.GroupsManagement(syncCreateGroupCommandsList,
                                                         syncUpdateGroupCommandsList,
                                                         syncDeleteGroupCommandsList);
                                }
                                if (syncUpdateTrancheGroupRelationshipCommandsList.Count > 0)
                                {
                                    iCommunicator.UpdateTrancheGroupRelationship(syncUpdateTrancheGroupRelationshipCommandsList);
                                }
                            }
                        }
                        catch (ILCBaseApplicationException ex)
                        {
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        // Saved once after all group rounds, including after a logged
                        // non-application exception.
                        SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                    }

                    ////Process folder updates after group updates as folder updates may cause recall of listusersactivitiesandpreferences and get users. This causes unprocessed group updates too
                    if (Workspace.ILArcEnabled)
                    {
                        // For ILArc-enabled workspaces, folder, document and both kinds of
                        // permission updates go out in one combined update call. The else branch
                        // sends them in separate calls.
                        if (this.updateFolderCommands.Count > 0 || this.updateDocumentCommands.Count > 0 || this.updFolPermCommands.Count > 0 || this.updDocPermCommands.Count > 0)
                        {
                            // Analytics for these four kinds need ArcEnabled and a current user.
                            // They count the full lists, including commands that are already done.
                            if (Workspace.ArcEnabled)
                            {
                                if (updateFolderCommands.Count > 0 && Context.currentContext.User != null)
                                {
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.UpdateFolders, new Dictionary<string, object>() { { "Count", updateFolderCommands.Count } });
                                }
                                if (updateDocumentCommands.Count > 0 && Context.currentContext.User != null)
                                {
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.UpdateDocuments, new Dictionary<string, object>() { { "Count", updateDocumentCommands.Count } });
                                }
                                if (updFolPermCommands.Count > 0 && Context.currentContext.User != null)
                                {
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.ChangeFolderPermissions, new Dictionary<string, object>() { { "Count", updFolPermCommands.Count } });
                                }
                                if (updDocPermCommands.Count > 0 && Context.currentContext.User != null)
                                {
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.ChangeDocumentPermissions, new Dictionary<string, object>() { { "Count", updDocPermCommands.Count } });
                                }
                            }

                            try
                            {
                                // Each of the four lists is filtered with the pending-only rule
                                // before the combined call, and each selected command gets its
                                // start time.
                                List<SyncUpdateFolderCommand> syncUpdateFolderCommandsList = new List<SyncUpdateFolderCommand>();
                                foreach (SyncUpdateFolderCommand syncUpdateFolderCommand in updateFolderCommands)
                                {
                                    if (syncUpdateFolderCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncUpdateFolderCommand.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        if (!syncUpdateFolderCommand.hasStatus(SyncCommandStatus.Successful))
                                        {
                                            syncUpdateFolderCommand.StartDateTime = DateTime.Now;
                                            syncUpdateFolderCommandsList.Add(syncUpdateFolderCommand);
                                        }
                                    }
                                }

                                List<SyncUpdateDocumentCommand> syncUpdateDocumentCommandsList = new List<SyncUpdateDocumentCommand>();
                                foreach (SyncUpdateDocumentCommand syncUpdateDocumentCommand in updateDocumentCommands)
                                {
                                    if (syncUpdateDocumentCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncUpdateDocumentCommand.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        if (!syncUpdateDocumentCommand.hasStatus(SyncCommandStatus.Successful))
                                        {
                                            syncUpdateDocumentCommand.StartDateTime = DateTime.Now;
                                            syncUpdateDocumentCommandsList.Add(syncUpdateDocumentCommand);
                                        }
                                    }
                                }

                                List<SyncUpdateFolderPermissionCommand> syncUpdateFolderPermissionCommandsList = new List<SyncUpdateFolderPermissionCommand>();
                                foreach (SyncUpdateFolderPermissionCommand syncUpdateFolderPermissionCommand in updFolPermCommands)
                                {
                                    if (syncUpdateFolderPermissionCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncUpdateFolderPermissionCommand.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        if (!syncUpdateFolderPermissionCommand.hasStatus(SyncCommandStatus.Successful))
                                        {
                                            syncUpdateFolderPermissionCommand.StartDateTime = DateTime.Now;
                                            syncUpdateFolderPermissionCommandsList.Add(syncUpdateFolderPermissionCommand);
                                        }
                                    }
                                }

                                List<SyncUpdateDocumentPermissionCommand> syncUpdateDocumentPermissionCommandsList = new List<SyncUpdateDocumentPermissionCommand>();
                                foreach (SyncUpdateDocumentPermissionCommand syncUpdateDocumentPermissionCommand in updDocPermCommands)
                                {
                                    if (syncUpdateDocumentPermissionCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncUpdateDocumentPermissionCommand.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        if (!syncUpdateDocumentPermissionCommand.hasStatus(SyncCommandStatus.Successful))
                                        {
                                            syncUpdateDocumentPermissionCommand.StartDateTime = DateTime.Now;
                                            syncUpdateDocumentPermissionCommandsList.Add(syncUpdateDocumentPermissionCommand);
                                        }
                                    }
                                }
                                // The combined call is made when any of the four filtered lists is
                                // non-empty, and it passes forceImmediateAlert.
                                if (syncUpdateFolderCommandsList.Count > 0 || syncUpdateDocumentCommandsList.Count > 0 || syncUpdateFolderPermissionCommandsList.Count > 0 || syncUpdateDocumentPermissionCommandsList.Count > 0)
                                {
                                    iCommunicator.update(syncUpdateFolderCommandsList,
                                                            syncUpdateDocumentCommandsList,
                                                            syncUpdateFolderPermissionCommandsList,
                                                            syncUpdateDocumentPermissionCommandsList, this.forceImmediateAlert
                                                            ).ToArray();
                                }
                            }
                            catch (ILCBaseApplicationException rewBEx)
                            {
                                throw rewBEx;
                            }
                            catch (Exception rewEx)
                            {
                                ILCException.HandleException(rewEx);
                            }
                            // One save covers the combined update, whether it succeeded or was
                            // logged as failed.
                            SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                        }
                    }
                    else
                    {
                        // Without ILArc, separate calls run in the order folders, folder
                        // permissions, documents and document permissions, each followed by its
                        // own job map save.
                        if (this.updateFolderCommands.Count > 0)
                        {
                            if (updateFolderCommands.Count > 0 && Workspace.ArcEnabled)
                            {
                                if (Context.currentContext.User != null)
                                {
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.UpdateFolders, new Dictionary<string, object>() { { "Count", updateFolderCommands.Count } });
                                }
                            }
                            try
                            {
                                List<SyncUpdateFolderCommand> syncUpdateFolderCommandsList = new List<SyncUpdateFolderCommand>();
                                foreach (SyncUpdateFolderCommand syncUpdateFolderCommand in updateFolderCommands)
                                {
                                    if (syncUpdateFolderCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncUpdateFolderCommand.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        if (!syncUpdateFolderCommand.hasStatus(SyncCommandStatus.Successful))
                                        {
                                            syncUpdateFolderCommand.StartDateTime = DateTime.Now;
                                            syncUpdateFolderCommandsList.Add(syncUpdateFolderCommand);
                                        }
                                    }
                                }
                                if (syncUpdateFolderCommandsList.Count > 0)
                                {
                                    // Folder updates pass ForceImmediateAlert; the other separate
                                    // update calls take no alert flag.
                                    iCommunicator.updateFolder(syncUpdateFolderCommandsList, this.ForceImmediateAlert
                                                              ).ToArray();
                                }
                            }
                            catch (ILCBaseApplicationException ex)
                            {
                                throw ex;
                            }
                            catch (Exception ex)
                            {
                                ILCException.HandleException(ex);
                            }
                            SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                        }
                        // Folder permission updates, sent after the folder updates.
                        if (this.updFolPermCommands.Count > 0)
                        {
                            if (updFolPermCommands.Count > 0 && Workspace.ArcEnabled)
                            {
                                if (Context.currentContext.User != null)
                                {
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.ChangeFolderPermissions, new Dictionary<string, object>() { { "Count", updFolPermCommands.Count } });
                                }
                            }
                            try
                            {
                                List<SyncUpdateFolderPermissionCommand> syncUpdateFolderPermissionCommandsList = new List<SyncUpdateFolderPermissionCommand>();
                                foreach (SyncUpdateFolderPermissionCommand syncUpdateFolderPermissionCommand in updFolPermCommands)
                                {
                                    if (syncUpdateFolderPermissionCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncUpdateFolderPermissionCommand.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        if (!syncUpdateFolderPermissionCommand.hasStatus(SyncCommandStatus.Successful))
                                        {
                                            syncUpdateFolderPermissionCommand.StartDateTime = DateTime.Now;
                                            syncUpdateFolderPermissionCommandsList.Add(syncUpdateFolderPermissionCommand);
                                        }
                                    }
                                }
                                if (syncUpdateFolderPermissionCommandsList.Count > 0)
                                {
                                    // Permissions for the selected folders are sent in one call.
                                    iCommunicator.UpdateFolderPermissions(syncUpdateFolderPermissionCommandsList).ToArray();
                                }
                            }
                            catch (ILCBaseApplicationException ex)
                            {
                                throw ex;
                            }
                            catch (Exception ex)
                            {
                                ILCException.HandleException(ex);
                            }
                            SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                        }
                        // Document updates, sent after the folder permissions.
                        if (this.updateDocumentCommands.Count > 0)
                        {
                            if (updateDocumentCommands.Count > 0 && Workspace.ArcEnabled)
                            {
                                if (Context.currentContext.User != null)
                                {
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.UpdateDocuments, new Dictionary<string, object>() { { "Count", updateDocumentCommands.Count } });
                                }
                            }
                            try
                            {
                                List<SyncUpdateDocumentCommand> syncUpdateDocumentCommandsList = new List<SyncUpdateDocumentCommand>();
                                foreach (SyncUpdateDocumentCommand syncUpdateDocumentCommand in updateDocumentCommands)
                                {
                                    if (syncUpdateDocumentCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncUpdateDocumentCommand.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        if (!syncUpdateDocumentCommand.hasStatus(SyncCommandStatus.Successful))
                                        {
                                            syncUpdateDocumentCommand.StartDateTime = DateTime.Now;
                                            syncUpdateDocumentCommandsList.Add(syncUpdateDocumentCommand);
                                        }
                                    }
                                }
                                if (syncUpdateDocumentCommandsList.Count > 0)
                                {
                                    iCommunicator.updateDocument(syncUpdateDocumentCommandsList).ToArray();
                                }
                            }
                            catch (ILCBaseApplicationException ex)
                            {
                                throw ex;
                            }
                            catch (Exception ex)
                            {
                                ILCException.HandleException(ex);
                            }
                            SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                        }
                        // Document permission updates, the last of the separate update calls.
                        if (this.updDocPermCommands.Count > 0)
                        {
                            if (updDocPermCommands.Count > 0 && Workspace.ArcEnabled)
                            {
                                if (Context.currentContext.User != null)
                                {
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.ChangeDocumentPermissions, new Dictionary<string, object>() { { "Count", updDocPermCommands.Count } });
                                }
                            }
                            try
                            {
                                List<SyncUpdateDocumentPermissionCommand> syncUpdateDocumentPermissionCommandsList = new List<SyncUpdateDocumentPermissionCommand>();
                                foreach (SyncUpdateDocumentPermissionCommand syncUpdateDocumentPermissionCommand in updDocPermCommands)
                                {
                                    if (syncUpdateDocumentPermissionCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncUpdateDocumentPermissionCommand.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        if (!syncUpdateDocumentPermissionCommand.hasStatus(SyncCommandStatus.Successful))
                                        {
                                            syncUpdateDocumentPermissionCommand.StartDateTime = DateTime.Now;
                                            syncUpdateDocumentPermissionCommandsList.Add(syncUpdateDocumentPermissionCommand);
                                        }
                                    }
                                }
                                if (syncUpdateDocumentPermissionCommandsList.Count > 0)
                                {
                                    iCommunicator.UpdateDocumentPermissions(syncUpdateDocumentPermissionCommandsList).ToArray();
                                }
                            }
                            catch (ILCBaseApplicationException ex)
                            {
                                throw ex;
                            }
                            catch (Exception ex)
                            {
                                ILCException.HandleException(ex);
                            }
                            SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                        }
                    }



                    // Folder creation runs after all update steps and before the document steps,
                    // which send commands whose ParentID this step fills.
                    if (this.createFolderCommands.Count > 0)
                    {
                        if (createFolderCommands.Count > 0 && Workspace.ArcEnabled)
                        {
                            if (Context.currentContext.User != null)
                            {
                                Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.CreateFolders, new Dictionary<string, object>() { { "Count", createFolderCommands.Count } });
                            }
                        }
                        // Declared outside the try so that both the ILArc and the non-ILArc path
                        // add to the same list.
                        List<SyncCreateFolderCommand> syncCreateFolderCommandsList = new List<SyncCreateFolderCommand>();
                        try
                        {
                            // ILArc path: pending creates are sent in one call, then move and
                            // document commands are linked to the created parent folders.
                            if (Workspace.ILArcEnabled)
                            {
                                foreach (SyncCreateFolderCommand syncCreateFolderCommand in createFolderCommands)
                                {
                                    if (syncCreateFolderCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncCreateFolderCommand.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        if (!syncCreateFolderCommand.hasStatus(SyncCommandStatus.Successful))
                                        {
                                            syncCreateFolderCommand.StartDateTime = DateTime.Now;
                                            syncCreateFolderCommandsList.Add(syncCreateFolderCommand);
                                        }
                                    }
                                }
                                if (syncCreateFolderCommandsList.Count > 0)
                                {
                                    // A DoNotUseFolderTreeAPI value that parses as true selects
                                    // the createFolder call, with false as its second argument. A
                                    // missing or unparsable value leaves false, so
                                    // BulkFolderCreation is used.
                                    string doNotUseFolderTreeAPIConfig = Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue("DoNotUseFolderTreeAPI");
                                    bool doNotUseFolderTreeAPI = false;
                                    bool.TryParse(doNotUseFolderTreeAPIConfig, out doNotUseFolderTreeAPI);
                                    if (doNotUseFolderTreeAPI)
                                    {
                                        iCommunicator.createFolder(syncCreateFolderCommandsList, false).ToArray();
                                    }
                                    else
                                    {
                                        iCommunicator.BulkFolderCreation(syncCreateFolderCommandsList).ToArray();
                                    }
                                }
                                // For every create and move-folder pair, the moved folder is
                                // attached to the created folder when all of these hold: its
                                // parent has a non-zero Index, it has no ParentID yet, its Parent
                                // equals the created folder and the Index values agree. It then
                                // takes the created folder's CurrentID as ParentID and becomes its
                                // child.
                                foreach (SyncCreateFolderCommand parentCmd in createFolderCommands)
                                {
                                    foreach (SyncMoveFolderCommand moveFolderCmd in moveFolderCommands)
                                    {

                                        // find if we find a root folder, if so we may need to move the folder
                                        if (moveFolderCmd.Folder != null && moveFolderCmd.Folder.Parent != null
                                            && moveFolderCmd.Folder.Parent.Id != null && moveFolderCmd.Folder.Parent.Id.Index != 0
                                            && parentCmd.Folder != null && parentCmd.Folder.Id != null
                                            && string.IsNullOrEmpty(moveFolderCmd.Folder.ParentID) && moveFolderCmd.Folder.Parent.Equals(parentCmd.Folder))
                                        {
                                            // check if our move command is the same root folder
                                            long index = moveFolderCmd.Folder.Parent.Id.Index;
                                            if (index.Equals(parentCmd.Folder.Id.Index))
                                            {
                                                moveFolderCmd.Folder.ParentID = parentCmd.Folder.CurrentID;
                                                parentCmd.Folder.addChild(moveFolderCmd.Folder);
                                            }
                                        }
                                    }
                                }

                                // Create, copy and move document commands with an empty ParentID
                                // take it from their Parent's CurrentID. This happens after the
                                // folder creation call and before the document steps that send
                                // these commands.
                                foreach (SyncCreateDocumentCommand parentCmd in createDocumentCommands)
                                {
                                    if(string.IsNullOrEmpty(parentCmd.Document.ParentID) && parentCmd.Document.Parent != null)
                                    {
                                        parentCmd.Document.ParentID = parentCmd.Document.Parent.CurrentID;
                                    }
                                }

                                foreach (SyncCopyDocumentCommand parentCmd in copyDocumentCommands)
                                {
                                    if(string.IsNullOrEmpty(parentCmd.Document.ParentID) && parentCmd.Document.Parent != null)
                                    {
                                        parentCmd.Document.ParentID = parentCmd.Document.Parent.CurrentID;
                                    }
                                }

                                foreach (SyncMoveDocumentCommand parentcmd in moveDocumentCommands)
                                {
                                    if(string.IsNullOrEmpty(parentcmd.Document.ParentID) && parentcmd.Document.Parent != null)
                                    {
                                        parentcmd.Document.ParentID = parentcmd.Document.Parent.CurrentID;
                                    }
                                }
                            }
                            else
                            {
                                // Non-ILArc path: pending creates are collected, and createFolder
                                // is called with ForceImmediateAlert, here even when the list is
                                // empty.
                                foreach (SyncCreateFolderCommand syncCreateFolderCommand in createFolderCommands)
                                {
                                    if (syncCreateFolderCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncCreateFolderCommand.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        if (!syncCreateFolderCommand.hasStatus(SyncCommandStatus.Successful))
                                        {
                                            syncCreateFolderCommand.StartDateTime = DateTime.Now;
                                            syncCreateFolderCommandsList.Add(syncCreateFolderCommand);
                                        }
                                    }
                                }
                                iCommunicator.createFolder(syncCreateFolderCommandsList, this.ForceImmediateAlert
                                                          ).ToArray();

                                // Linking here matches only on the parent's Index, without the
                                // ParentID and Equals tests of the ILArc path. It covers create
                                // and move document commands; copy document commands are not
                                // linked in this path.
                                foreach (SyncCreateFolderCommand parentCmd in createFolderCommands)
                                {
                                    foreach (SyncMoveFolderCommand moveFolderCmd in moveFolderCommands)
                                    {
                                        if (moveFolderCmd.Folder != null && moveFolderCmd.Folder.Parent != null
                                            && moveFolderCmd.Folder.Parent.Id != null && moveFolderCmd.Folder.Parent.Id.Index != 0
                                            && parentCmd.Folder != null && parentCmd.Folder.Id != null)
                                        {
                                            long index = moveFolderCmd.Folder.Parent.Id.Index;
                                            if (index.Equals(parentCmd.Folder.Id.Index))
                                            {
                                                moveFolderCmd.Folder.ParentID = parentCmd.Folder.CurrentID;
                                                parentCmd.Folder.addChild(moveFolderCmd.Folder);
                                            }
                                        }
                                    }
                                    foreach (SyncCreateDocumentCommand docCmd in createDocumentCommands)
                                    {
                                        // Each document's parent Index is compared with the
                                        // created folder's Index. A match adds the document as the
                                        // folder's child and sets its ParentID to the folder's
                                        // CurrentID.
                                        long index = docCmd.Document.Parent.Id.Index;
                                        if (index.Equals(parentCmd.Folder.Id.Index))
                                        {
                                            parentCmd.Folder.addChild(docCmd.Document);
                                            docCmd.Document.ParentID = parentCmd.Folder.CurrentID;
                                        }
                                    }

                                    foreach (SyncMoveDocumentCommand moveDocCmd in moveDocumentCommands)
                                    {
                                        // Moved documents are linked the same way, so a document
                                        // moved into a folder created in this job gets that
                                        // folder's id.
                                        long index = moveDocCmd.Document.Parent.Id.Index;
                                        if (index.Equals(parentCmd.Folder.Id.Index))
                                        {
                                            parentCmd.Folder.addChild(moveDocCmd.Document);
                                            moveDocCmd.Document.ParentID = parentCmd.Folder.CurrentID;
                                        }
                                    }
                                }
                            }
                        }
                        catch (ILCBaseApplicationException ex)
                        {
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            // Non-application failures are printed to the console and then logged
                            // through HandleException.
                            Console.WriteLine(ex.Message);
                            ILCException.HandleException(ex);
                        }

                        SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                    }
                    // Document creation runs after folder creation, so the ParentID values set
                    // above are in place when the commands are sent.
                    if (this.createDocumentCommands.Count > 0)
                    {
                        if (createDocumentCommands.Count > 0 && Workspace.ArcEnabled)
                        {
                            if (Context.currentContext.User != null)
                            {
                                Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.CreateDocuments, new Dictionary<string, object>() { { "Count", createDocumentCommands.Count } });
                            }
                        }
                        try
                        {
                            // Pending create commands are collected and get their start times
                            // before the call.
                            List<SyncCreateDocumentCommand> syncCreateDocumentCommandsList = new List<SyncCreateDocumentCommand>();
                            foreach (SyncCreateDocumentCommand syncCreateDocumentCommand in createDocumentCommands)
                            {
                                if (syncCreateDocumentCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncCreateDocumentCommand.hasStatus(SyncCommandStatus.InProgress))
                                {
                                    if (!syncCreateDocumentCommand.hasStatus(SyncCommandStatus.Successful))
                                    {
                                        syncCreateDocumentCommand.StartDateTime = DateTime.Now;
                                        syncCreateDocumentCommandsList.Add(syncCreateDocumentCommand);
                                    }
                                }
                            }
                            if (syncCreateDocumentCommandsList.Count > 0)
                            {
                                // A failure other than ILCBaseApplicationException in document
                                // creation is written to the console and logged, and the job
                                // continues.
                                List<ServerReport> res = null;
                                // MarkForBulkDocumentUpload selects the bulk upload call.
                                // Otherwise createDocument sends the list.
                                if (Workspace != null && Workspace.MarkForBulkDocumentUpload)
                                {
                                    res = iCommunicator.createDocumentBulkUpload(syncCreateDocumentCommandsList);
                                }
                                else
                                {
                                    res = iCommunicator.createDocument(syncCreateDocumentCommandsList);
                                }
                                
                                //FB 177553 Failed to save as template
                                var ress = res.ToArray();

                                //To re-initialize to false, otherwise all folder contents refresh after bulk document upload creates bulk upload again
                                Workspace.MarkForBulkDocumentUpload = false;
                            }
                        }
                        catch (ILCBaseApplicationException ex)
                        {
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                            ILCException.HandleException(ex);
                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                    }
                    // Document copies are sent in chunks. BulkDocumentUpload_CopyAPIBatchSize sets
                    // the chunk size; a missing, unparsable, zero or negative value gives 50.
                    if (this.copyDocumentCommands.Count > 0)
                    {
                        try
                        {
                            int copyBatchSize = 0;
                            string copyBatchSizeSetting = BusinessConfiguration.GetConfigurationValue("BulkDocumentUpload_CopyAPIBatchSize");

                            if (!string.IsNullOrEmpty(copyBatchSizeSetting))
                            {
                                Int32.TryParse(copyBatchSizeSetting, out copyBatchSize);
                            }

                            if (copyBatchSize <= 0)
                            {
                                copyBatchSize = 50;
                            }

                            // SplitCopyDocumentList receives the whole copy list and the size, and
                            // each list it returns is sent in one CopyDocument call.
                            List<List<SyncCopyDocumentCommand>> lsSplit = SplitCopyDocumentList(copyDocumentCommands, copyBatchSize);

                            if (lsSplit != null && lsSplit.Count > 0)
                            {
                                foreach(var list in lsSplit)
                                {
                                    if (list != null && list != null && list.Count > 0)
                                    {
                                        // Start times are stamped only on pending commands that
                                        // are not Successful or CommandError, but the whole chunk,
                                        // including finished commands, is passed to CopyDocument.
                                        foreach (SyncCopyDocumentCommand syncCopyDocumentCommand in list)
                                        {
                                            if (syncCopyDocumentCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncCopyDocumentCommand.hasStatus(SyncCommandStatus.InProgress))
                                            {
                                                if (!syncCopyDocumentCommand.hasStatus(SyncCommandStatus.Successful) && !syncCopyDocumentCommand.hasStatus(SyncCommandStatus.CommandError))
                                                {
                                                    syncCopyDocumentCommand.StartDateTime = DateTime.Now;
                                                }
                                            }
                                        }

                                        iCommunicator.CopyDocument(list);
                                        // The job map is saved after every chunk, so the statuses
                                        // of earlier chunks are persisted even if a later chunk
                                        // fails.
                                        SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                                    }
                                }
                            }
                        }
                        catch (ILCBaseApplicationException ex)
                        {
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            // A non-application failure here is only written to the console, not
                            // passed to HandleException. The remaining chunks are not sent.
                            Console.WriteLine(ex.Message);
                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                    }
                    // QnA category copies: one call for all pending commands, then a save.
                    if (this.copyQnACategoriesCommands.Count > 0)
                    {
                        try
                        {
                            List<SyncCopyQnACategoriesCommand> syncCopyQnACategoriesCommandsList = new List<SyncCopyQnACategoriesCommand>();
                            foreach (SyncCopyQnACategoriesCommand copyQnACategoriesCommand in copyQnACategoriesCommands)
                            {
                                if (copyQnACategoriesCommand.hasStatus(SyncCommandStatus.NotExecuted) || copyQnACategoriesCommand.hasStatus(SyncCommandStatus.InProgress))
                                {
                                    if (!copyQnACategoriesCommand.hasStatus(SyncCommandStatus.Successful))
                                    {
                                        copyQnACategoriesCommand.StartDateTime = DateTime.Now;
                                        syncCopyQnACategoriesCommandsList.Add(copyQnACategoriesCommand);
                                    }
                                }
                            }
                            if (syncCopyQnACategoriesCommandsList.Count > 0)
                            {
                                iCommunicator.CopyQnACategories(syncCopyQnACategoriesCommandsList);
                            }
                        }
                        catch (ILCBaseApplicationException ex)
                        {
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                    }

                    // BPM process copies, same single-call pattern.
                    if (this.copyBPMProcessesCommands.Count > 0)
                    {
                        try
                        {
                            List<SyncCopyBPMProcessesCommand> syncCopyBPMProcessesCommandsList = new List<SyncCopyBPMProcessesCommand>();
                            foreach (SyncCopyBPMProcessesCommand copyBPMProcessesCommand in copyBPMProcessesCommands)
                            {
                                if (copyBPMProcessesCommand.hasStatus(SyncCommandStatus.NotExecuted) || copyBPMProcessesCommand.hasStatus(SyncCommandStatus.InProgress))
                                {
                                    if (!copyBPMProcessesCommand.hasStatus(SyncCommandStatus.Successful))
                                    {
                                        copyBPMProcessesCommand.StartDateTime = DateTime.Now;
                                        syncCopyBPMProcessesCommandsList.Add(copyBPMProcessesCommand);
                                    }
                                }
                            }
                            if (syncCopyBPMProcessesCommandsList.Count > 0)
                            {
                                iCommunicator.CopyBPMProcesses(syncCopyBPMProcessesCommandsList);
                            }
                        }
                        catch (ILCBaseApplicationException ex)
                        {
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                    }

                    // Case process copies, same single-call pattern.
                    if (this.copyCaseProcessesCommands.Count > 0)
                    {
                        try
                        {
                            List<SyncCopyCaseProcessesCommand> syncCopyCaseProcessesCommandsList = new List<SyncCopyCaseProcessesCommand>();
                            foreach (SyncCopyCaseProcessesCommand copyCaseProcessesCommand in copyCaseProcessesCommands)
                            {
                                if (copyCaseProcessesCommand.hasStatus(SyncCommandStatus.NotExecuted) || copyCaseProcessesCommand.hasStatus(SyncCommandStatus.InProgress))
                                {
                                    if (!copyCaseProcessesCommand.hasStatus(SyncCommandStatus.Successful))
                                    {
                                        copyCaseProcessesCommand.StartDateTime = DateTime.Now;
                                        syncCopyCaseProcessesCommandsList.Add(copyCaseProcessesCommand);
                                    }
                                }
                            }
                            if (syncCopyCaseProcessesCommandsList.Count > 0)
                            {
                                iCommunicator.CopyCaseProcesses(syncCopyCaseProcessesCommandsList);
                            }
                        }
                        catch (ILCBaseApplicationException ex)
                        {
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                    }

                    // Business process copies. A non-application failure here is only printed to
                    // the console, not logged.
                    if (this.copyBusinessProcessCommands.Count > 0)
                    {
                        try
                        {
                            List<SyncCopyBusinessProcessCommand> syncCopyBusinessProcessCommandsList = new List<SyncCopyBusinessProcessCommand>();
                            foreach (SyncCopyBusinessProcessCommand copyBusinessProcessCommand in copyBusinessProcessCommands)
                            {
                                if (copyBusinessProcessCommand.hasStatus(SyncCommandStatus.NotExecuted) || copyBusinessProcessCommand.hasStatus(SyncCommandStatus.InProgress))
                                {
                                    if (!copyBusinessProcessCommand.hasStatus(SyncCommandStatus.Successful))
                                    {
                                        copyBusinessProcessCommand.StartDateTime = DateTime.Now;
                                        syncCopyBusinessProcessCommandsList.Add(copyBusinessProcessCommand);
                                    }
                                }
                            }
                            if (syncCopyBusinessProcessCommandsList.Count > 0)
                            {
                                iCommunicator.CopyBusinessProcesses(syncCopyBusinessProcessCommandsList).ToArray();
                            }
                        }
                        catch (ILCBaseApplicationException ex)
                        {
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                    }

                    // Naming rule copies, the last copy step before moves and deletes.
                    if (this.copyNamingRuleCommands.Count > 0)
                    {
                        try
                        {
                            List<SyncCopyNamingRuleCommand> syncCopyNamingRuleCommandsList = new List<SyncCopyNamingRuleCommand>();
                            foreach (SyncCopyNamingRuleCommand copyNamingRuleCommand in copyNamingRuleCommands)
                            {
                                if (copyNamingRuleCommand.hasStatus(SyncCommandStatus.NotExecuted) || copyNamingRuleCommand.hasStatus(SyncCommandStatus.InProgress))
                                {
                                    if (!copyNamingRuleCommand.hasStatus(SyncCommandStatus.Successful))
                                    {
                                        copyNamingRuleCommand.StartDateTime = DateTime.Now;
                                        syncCopyNamingRuleCommandsList.Add(copyNamingRuleCommand);
                                    }
                                }
                            }
                            if (syncCopyNamingRuleCommandsList.Count > 0)
                            {
                                iCommunicator.CopyNamingRules(syncCopyNamingRuleCommandsList);
                            }
                        }
                        catch (ILCBaseApplicationException ex)
                        {
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                    }

                    // Moves and deletes run after all creates and copies, so they can refer to
                    // items created earlier in this job.
                    if (Workspace.ILArcEnabled)
                    {
                        if (this.moveFolderCommands.Count > 0 || this.moveDocumentCommands.Count > 0 || this.deleteDocumentCommands.Count > 0 || this.deleteFolderCommands.Count > 0)
                        {
                            try
                            {
                                // On this path the analytics need only a current user, not
                                // ArcEnabled.
                                if (moveFolderCommands.Count > 0 && Context.currentContext.User != null)
                                {
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.MoveFolders, new Dictionary<string, object>() { { "Count", moveFolderCommands.Count } });
                                }
                                if (moveDocumentCommands.Count > 0 && Context.currentContext.User != null)
                                {
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.MoveDocuments, new Dictionary<string, object>() { { "Count", moveDocumentCommands.Count } });
                                }
                                if (deleteDocumentCommands.Count > 0 && Context.currentContext.User != null)
                                {
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.DeleteDocuments, new Dictionary<string, object>() { { "Count", deleteDocumentCommands.Count } });
                                }
                                if (deleteFolderCommands.Count > 0 && Context.currentContext.User != null)
                                {
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.DeleteFolders, new Dictionary<string, object>() { { "Count", deleteFolderCommands.Count } });
                                }

                                List<SyncMoveFolderCommand> syncMoveFolderCommandsList = new List<SyncMoveFolderCommand>();
                                foreach (SyncMoveFolderCommand syncMoveFolderCommand in moveFolderCommands)
                                {
                                    if (syncMoveFolderCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncMoveFolderCommand.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        if (!syncMoveFolderCommand.hasStatus(SyncCommandStatus.Successful))
                                        {
                                            syncMoveFolderCommand.StartDateTime = DateTime.Now;
                                            syncMoveFolderCommandsList.Add(syncMoveFolderCommand);
                                        }
                                    }
                                }
                                List<SyncMoveDocumentCommand> syncMoveDocumentCommandsList = new List<SyncMoveDocumentCommand>();
                                foreach (SyncMoveDocumentCommand syncMoveDocumentCommand in moveDocumentCommands)
                                {
                                    if (syncMoveDocumentCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncMoveDocumentCommand.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        if (!syncMoveDocumentCommand.hasStatus(SyncCommandStatus.Successful))
                                        {
                                            syncMoveDocumentCommand.StartDateTime = DateTime.Now;
                                            syncMoveDocumentCommandsList.Add(syncMoveDocumentCommand);
                                        }
                                    }
                                }
                                List<SyncDeleteDocumentCommand> syncDeleteDocumentCommandsList = new List<SyncDeleteDocumentCommand>();
                                foreach (SyncDeleteDocumentCommand syncDeleteDocumentCommand in deleteDocumentCommands)
                                {
                                    if (syncDeleteDocumentCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncDeleteDocumentCommand.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        if (!syncDeleteDocumentCommand.hasStatus(SyncCommandStatus.Successful))
                                        {
                                            syncDeleteDocumentCommand.StartDateTime = DateTime.Now;
                                            syncDeleteDocumentCommandsList.Add(syncDeleteDocumentCommand);
                                        }
                                    }
                                }
                                List<SyncDeleteFolderCommand> syncDeleteFolderCommandsList = new List<SyncDeleteFolderCommand>();
                                foreach (SyncDeleteFolderCommand syncDeleteFolderCommand in deleteFolderCommands)
                                {
                                    if (syncDeleteFolderCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncDeleteFolderCommand.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        if (!syncDeleteFolderCommand.hasStatus(SyncCommandStatus.Successful))
                                        {
                                            syncDeleteFolderCommand.StartDateTime = DateTime.Now;
                                            syncDeleteFolderCommandsList.Add(syncDeleteFolderCommand);
                                        }
                                    }
                                }
                                // One MoveDelete call covers all four lists when any is non-empty.
                                // Its argument order is folder moves, document moves, folder
                                // deletes, then document deletes, followed by forceImmediateAlert.
                                if (syncMoveFolderCommandsList.Count > 0 || syncMoveDocumentCommandsList.Count > 0 || syncDeleteDocumentCommandsList.Count > 0 || syncDeleteFolderCommandsList.Count > 0)
                                {
                                    iCommunicator.MoveDelete(syncMoveFolderCommandsList,
                                                                syncMoveDocumentCommandsList,
                                                                syncDeleteFolderCommandsList,
                                                                syncDeleteDocumentCommandsList, this.forceImmediateAlert
                                                               ).ToArray();
                                }
                            }

                            catch (ILCBaseApplicationException ex)
                            {
                                throw ex;
                            }
                            catch (Exception ex)
                            {
                                // Non-application failures are only printed to the console; the
                                // save below still runs.
                                Console.WriteLine(ex.Message);
                            }
                            SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);

                        }
                    }
                    else 
                    {
                        //Moves should be processed after creates as a folder/document can have pending create commands in the queue which may not be processed by now
                        if (this.moveFolderCommands.Count > 0)
                        {
                            // Separate calls run in the order folder moves, document moves,
                            // document deletes and folder deletes. Move failures other than
                            // application exceptions are only printed, while delete failures are
                            // logged through HandleException.
                            if (moveFolderCommands.Count > 0 && Workspace.ArcEnabled)
                            {
                                if (Context.currentContext.User != null)
                                {
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.MoveFolders, new Dictionary<string, object>() { { "Count", moveFolderCommands.Count } });
                                }
                            }
                            try
                            {
                                List<SyncMoveFolderCommand> syncMoveFolderCommandsList = new List<SyncMoveFolderCommand>();
                                foreach (SyncMoveFolderCommand syncMoveFolderCommand in moveFolderCommands)
                                {
                                    if (syncMoveFolderCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncMoveFolderCommand.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        if (!syncMoveFolderCommand.hasStatus(SyncCommandStatus.Successful))
                                        {
                                            syncMoveFolderCommand.StartDateTime = DateTime.Now;
                                            syncMoveFolderCommandsList.Add(syncMoveFolderCommand);
                                        }
                                    }
                                }
                                if (syncMoveFolderCommandsList.Count > 0)
                                {
                                    iCommunicator.moveFolder(syncMoveFolderCommandsList).ToArray();
                                }
                            }
                            catch (ILCBaseApplicationException ex)
                            {
                                throw ex;
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(ex.Message);
                            }

                            SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);

                        }
                        // Document moves, after the folder moves, so a target folder moved in this
                        // job is already in place.
                        if (this.moveDocumentCommands.Count > 0)
                        {
                            if (moveDocumentCommands.Count > 0 && Workspace.ArcEnabled)
                            {
                                if (Context.currentContext.User != null)
                                {
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.MoveDocuments, new Dictionary<string, object>() { { "Count", moveDocumentCommands.Count } });
                                }
                            }
                            try
                            {
                                List<SyncMoveDocumentCommand> syncMoveDocumentCommandsList = new List<SyncMoveDocumentCommand>();
                                foreach (SyncMoveDocumentCommand syncMoveDocumentCommand in moveDocumentCommands)
                                {
                                    if (syncMoveDocumentCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncMoveDocumentCommand.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        if (!syncMoveDocumentCommand.hasStatus(SyncCommandStatus.Successful))
                                        {
                                            syncMoveDocumentCommand.StartDateTime = DateTime.Now;
                                            syncMoveDocumentCommandsList.Add(syncMoveDocumentCommand);
                                        }
                                    }
                                }
                                if (syncMoveDocumentCommandsList.Count > 0)
                                {
                                    iCommunicator.moveDocument(syncMoveDocumentCommandsList).ToArray();
                                }
                            }
                            catch (ILCBaseApplicationException ex)
                            {
                                throw ex;
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(ex.Message);
                            }
                            SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                        }
                        // Document deletes run before folder deletes.
                        if (this.deleteDocumentCommands.Count > 0)
                        {
                            if (deleteDocumentCommands.Count > 0 && Workspace.ArcEnabled)
                            {
                                if (Context.currentContext.User != null)
                                {
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.DeleteDocuments, new Dictionary<string, object>() { { "Count", deleteDocumentCommands.Count } });
                                }
                            }
                            try
                            {
                                List<SyncDeleteDocumentCommand> syncDeleteDocumentCommandsList = new List<SyncDeleteDocumentCommand>();
                                foreach (SyncDeleteDocumentCommand syncDeleteDocumentCommand in deleteDocumentCommands)
                                {
                                    if (syncDeleteDocumentCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncDeleteDocumentCommand.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        if (!syncDeleteDocumentCommand.hasStatus(SyncCommandStatus.Successful))
                                        {
                                            syncDeleteDocumentCommand.StartDateTime = DateTime.Now;
                                            syncDeleteDocumentCommandsList.Add(syncDeleteDocumentCommand);
                                        }
                                    }
                                }
                                if (syncDeleteDocumentCommandsList.Count > 0)
                                {
                                    iCommunicator.deleteDocument(syncDeleteDocumentCommandsList).ToArray();
                                }
                            }
                            catch (ILCBaseApplicationException ex)
                            {
                                throw ex;
                            }
                            catch (Exception ex)
                            {
                                ILCException.HandleException(ex);
                            }
                            SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                        }
                        // Folder deletes, the last step of the non-ILArc move and delete sequence.
                        if (this.deleteFolderCommands.Count > 0)
                        {
                            if (deleteFolderCommands.Count > 0 && Workspace.ArcEnabled)
                            {
                                if (Context.currentContext.User != null)
                                {
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.DeleteFolders, new Dictionary<string, object>() { { "Count", deleteFolderCommands.Count } });
                                }
                            }
                            try
                            {
                                List<SyncDeleteFolderCommand> syncDeleteFolderCommandsList = new List<SyncDeleteFolderCommand>();
                                foreach (SyncDeleteFolderCommand syncDeleteFolderCommand in deleteFolderCommands)
                                {
                                    if (syncDeleteFolderCommand.hasStatus(SyncCommandStatus.NotExecuted) || syncDeleteFolderCommand.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        if (!syncDeleteFolderCommand.hasStatus(SyncCommandStatus.Successful))
                                        {
                                            syncDeleteFolderCommand.StartDateTime = DateTime.Now;
                                            syncDeleteFolderCommandsList.Add(syncDeleteFolderCommand);
                                        }
                                    }
                                }
                                if (syncDeleteFolderCommandsList.Count > 0)
                                {
                                    iCommunicator.deleteFolder(syncDeleteFolderCommandsList).ToArray();
                                }
                            }
                            catch (ILCBaseApplicationException ex)
                            {
                                throw ex;
                            }
                            catch (Exception ex)
                            {
                                ILCException.HandleException(ex);
                            }
                            SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                        }

                    }

                    // Sort order updates run after all moves and deletes, with one call for all
                    // pending commands.
                    if (this.updateSortOrderCommands.Count > 0)
                    {
                        try
                        {
                            List<SyncUpdateSortOrderCommand> syncUpdateSortOrderCommandsList = new List<SyncUpdateSortOrderCommand>();
                            foreach (SyncUpdateSortOrderCommand UpdateSortOrderCommand in updateSortOrderCommands)
                            {
                                if (UpdateSortOrderCommand.hasStatus(SyncCommandStatus.NotExecuted) || UpdateSortOrderCommand.hasStatus(SyncCommandStatus.InProgress))
                                {
                                    if (!UpdateSortOrderCommand.hasStatus(SyncCommandStatus.Successful))
                                    {
                                        UpdateSortOrderCommand.StartDateTime = DateTime.Now;
                                        syncUpdateSortOrderCommandsList.Add(UpdateSortOrderCommand);
                                    }
                                }
                            }
                            if (syncUpdateSortOrderCommandsList.Count > 0)
                            {
                                iCommunicator.UpdateSortOrder(syncUpdateSortOrderCommandsList);
                            }
                        }
                        catch (ILCBaseApplicationException ex)
                        {
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                    }

                    // Freeze pass, the last server step. Every command with SetFrozen true sends
                    // FREEZE for its workspace, with no status filter and no early exit.
                    if (updateWorkspaceCommands.Count > 0)
                    {
                        SyncUpdateWorkspaceCommand[] updWsarr = this.updateWorkspaceCommands.ToArray();
                        for (int i = 0; updWsarr.Length > i; i++)
                        {
                            if (updWsarr[i].SetFrozen == true)
                            {
                                updWsarr[i].StartDateTime = DateTime.Now;
                                try
                                {
                                    ServerReport sr = iCommunicator.FreezUnFreezIndex(updWsarr[i].Workspace.getWorkSpaceID(), Lanvivio.Common.Utilities.FREEZEUNFREEZEINDEX.FREEZE);
                                    // Success records the converted code and end time and removes
                                    // the workspace from the rollback-required dictionary. Failure
                                    // marks CommandError and raises the job-wide error flag.
                                    if (sr.CommandStatus == SyncCommandStatus.Successful)
                                    {
                                        updWsarr[i].setStatus(SyncCommandStatus.Successful);
                                        updWsarr[i].WSBErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(sr.Code, sr.SubCode, ErrorCodeDestination.DisplayCode);
                                        updWsarr[i].EndDateTime = DateTime.Now;
                                        Context.currentContext.User.RemoveIsRollbackRequiredFromDictionary(Workspace.getWorkSpaceID());
                                    }
                                    else
                                    {
                                        updWsarr[i].setStatus(SyncCommandStatus.CommandError);
                                        updWsarr[i].EndDateTime = DateTime.Now;
                                        updWsarr[i].WSBErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(sr.Code, sr.SubCode, ErrorCodeDestination.DisplayCode);
                                        hasAnyCommandErroredOut = true;
                                    }
                                }
                                catch (ILCBaseApplicationException wsBEx)
                                {
                                    throw wsBEx;
                                }
                                catch (Exception wsEx)
                                {
                                    // Other failures are only printed, and the loop continues with
                                    // the next command.
                                    Console.WriteLine(wsEx.Message);
                                }
                            }
                        }
                    }
                }

                // Error roll-up: the first five lists are always scanned, and each loop stops at
                // its first CommandError.
                foreach (SyncCreateWorkspaceCommand cmd in createWorkspaceCommands)
                {
                    if (cmd.hasStatus(SyncCommandStatus.CommandError))
                    {
                        hasAnyCommandErroredOut = true;
                        break;
                    }
                }
                
                foreach (SyncUpdateWorkspaceCustomFieldsValueCommand cmd in updateWorkspaceCustomFieldsValueCommands)
                {
                    if (cmd.hasStatus(SyncCommandStatus.CommandError))
                    {
                        hasAnyCommandErroredOut = true;
                        break;
                    }
                }

                foreach (SyncUpdateWorkspaceCommand cmd in updateWorkspaceCommands)
                {
                    if (cmd.hasStatus(SyncCommandStatus.CommandError))
                    {
                        hasAnyCommandErroredOut = true;
                        break;
                    }
                }
                foreach (SyncUpdateWorkspaceDataCommand cmd in updateWorkspaceDataCommands)
                {
                    if (cmd.hasStatus(SyncCommandStatus.CommandError))
                    {
                        hasAnyCommandErroredOut = true;
                        break;
                    }
                }
                foreach (SyncUpdateWorkspaceSettingsDataCommand cmd in updateWorkspaceSettingsDataCommands)
                {
                    if (cmd.hasStatus(SyncCommandStatus.CommandError))
                    {
                        hasAnyCommandErroredOut = true;
                        break;
                    }
                }

                // From here on, each list is scanned only while no error has been found, so the
                // first CommandError found skips all later scans. The flag can already be true
                // from the unfreeze or freeze pass, and nothing in this method sets it back to
                // false.
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCopyCustomFieldDefinitionCommand cmd in copyCustomFieldDefCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }

                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCopyWorkspaceSettingsDataCommand cmd in copyWorkspaceSettingsDataCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }

                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCopySplashSettingsCommand cmd in copySplashSettingsCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }

                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCopyFooterSettingsCommand cmd in copyFooterSettingsCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }

                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCopyQnACategoriesCommand cmd in copyQnACategoriesCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }

                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCopyCaseProcessesCommand cmd in copyCaseProcessesCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }

                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCopyBPMProcessesCommand cmd in copyBPMProcessesCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCopyNamingRuleCommand cmd in copyNamingRuleCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }

                // User command lists, including the updates and deletes that clone reconciliation
                // added, are checked after the copy steps.
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCreateUserCommand cmd in createUserCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncUpdateUserCommand cmd in updateUserCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncDeleteUserCommand cmd in deleteUserCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }

                // Group and tranche lists are checked next, in the order create, update, tranche,
                // delete.
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCreateGroupCommand cmd in createGroupCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncUpdateGroupCommand cmd in updateGroupCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncUpdateTrancheGroupRelationshipCommand cmd in updateTranchCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncDeleteGroupCommand cmd in deleteGroupCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }

                // Copy, create, delete and move lists for documents and folders follow; the order
                // of the checks has no effect beyond skipping once an error is found.
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCopyDocumentCommand cmd in copyDocumentCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCreateDocumentCommand cmd in createDocumentCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCreateFolderCommand cmd in createFolderCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }

                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCopyBusinessProcessCommand cmd in copyBusinessProcessCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                } 
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncDeleteDocumentCommand cmd in deleteDocumentCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncDeleteFolderCommand cmd in deleteFolderCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncMoveDocumentCommand cmd in moveDocumentCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncMoveFolderCommand cmd in moveFolderCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }

                // Update lists come last, with sort order and both permission kinds after them.
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncUpdateDocumentCommand cmd in updateDocumentCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncUpdateFolderCommand cmd in updateFolderCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }

                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncUpdateSortOrderCommand cmd in updateSortOrderCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }

                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncUpdateFolderPermissionCommand cmd in updFolPermCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }

                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncUpdateDocumentPermissionCommand cmd in updDocPermCommands)
                    {
                        if (cmd.hasStatus(SyncCommandStatus.CommandError))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }

                // EndDateTime is set only on this normal path. When an outer handler catches an
                // exception, this line and the report generation below are skipped.
                EndDateTime = DateTime.Now;
                // Both report paths are stored on the job after the error roll-up and the end time
                // have been set.
                this.generatedSyncReportLogFilePath = generateSyncReportLogFile();
                this.generatedIndexReportLogFilePath = generateIndexReportLogFile();
                // Each import result gets a status report: group items from the group create and
                // update lists, user items from the user lists; other types get none. The results
                // are then cleared, so the next run does not report them again.
                if (Workspace.ImportedResults != null)
                {
                    foreach (ImportResult item in Workspace.ImportedResults)
                    {
                        if (item.ImportObjectType == ImportObjectTypes.Group)
                        {
                            item.GenerateGroupStatusReport(createGroupCommands, updateGroupCommands);
                        }
                        else if(item.ImportObjectType == ImportObjectTypes.Users)
                        {
                            item.GenerateUserStatusReport(createUserCommands, updateUserCommands);
                        }
                    }
                    Workspace.ImportedResults.Clear();
                }
                /*Update cache with sync job done*/
                if (Workspace.PDFLinkRemappingEnabled)
                {
                    // The remapping status list is static and shared across jobs. The first job
                    // creates it with a SyncCompleted entry for its workspace.
                    if (PDFLinkMappingStatus.pdfLinkRemappingStatus == null)
                    {
                        PDFLinkMappingStatus.pdfLinkRemappingStatus = new List<PDFLinkMappingStatus.LinkReMappingStatus>();
                        PDFLinkMappingStatus.pdfLinkRemappingStatus.Add(new PDFLinkMappingStatus.LinkReMappingStatus(WorkspaceID, PDFLinkRemappingStatus.SyncCompleted));
                    }
                    else
                    {
                        // Scans for this workspace's entry. An entry in
                        // LocalMetadataRefreshCompleted is removed and the scan stops; an entry in
                        // any other state is kept as it is. In both cases no new entry is added.
                        var tempLinkMappingStatus = PDFLinkMappingStatus.pdfLinkRemappingStatus.GetEnumerator();
                        bool isWorkspaceFound = false;
                        while (tempLinkMappingStatus.MoveNext())
                        {
                            if (tempLinkMappingStatus.Current.workspaceId == workspaceID)
                            {
                                isWorkspaceFound = true;
                                // Handle scenario where steps 4-7 were complete but New deltaSync was done before refreshing local metadata
                                if (tempLinkMappingStatus.Current.linkMappingStatus == PDFLinkRemappingStatus.LocalMetadataRefreshCompleted)
                                {
                                    PDFLinkMappingStatus.pdfLinkRemappingStatus.Remove(tempLinkMappingStatus.Current);
                                    break;
                                }
                            }
                        }
                        // Only a workspace with no entry at all gets a new SyncCompleted entry.
                        // Example: if the list holds X in LocalMetadataRefreshCompleted, a sync of
                        // X removes that entry and leaves X with none.
                        if (!isWorkspaceFound)
                        {
                            PDFLinkMappingStatus.pdfLinkRemappingStatus.Add(new PDFLinkMappingStatus.LinkReMappingStatus(WorkspaceID, PDFLinkRemappingStatus.SyncCompleted));
                        }
                    }
                }
            }
            catch (SessionExpiredException sessionExpEx)
            {
                // Session expiry is caught before the general application exception. Both handlers
                // log, save the job map, drop the workspace from the cache and keep the exception
                // in UnhandleException instead of rethrowing it.
                ILCException.HandleException(sessionExpEx);
                SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                this.Workspace.RemoveWorkspaceFromCache();
                UnhandleException = sessionExpEx;
            }
            catch (ILCBaseApplicationException wsfiBEx)
            {
                // Same handling for application exceptions, including those rethrown by the
                // per-step handlers above.
                ILCException.HandleException(wsfiBEx);
                SynchronizationManager.Instance.SaveSyncJobsMap(this.userName);
                this.Workspace.RemoveWorkspaceFromCache();
                UnhandleException = wsfiBEx;
            }
        }
    }
}
