/*
 * Carries out one synchronization job's queued commands against its workspace, one command list at
 * a time, through the communicator that the workspace supplies. Most blocks work the same way:
 * filter the list by command status, stamp start times, send the survivors in one call or in sized
 * batches, then persist the whole job map through SynchronizationManager. That save after each
 * block is what lets a restarted job pick up where it stopped. State is shared through the job's
 * command lists, the Workspace object, the hasAnyCommandErroredOut flag and the user in
 * Context.currentContext, which must be bound before it is read. Earlier blocks feed later ones:
 * cloning sets WorkspaceID, duplicate matching appends update and delete commands, and folder
 * creation supplies the parent IDs that document creates and moves use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Text;
using System.Timers;
using System.Xml.Serialization;
using System.Globalization;
using System.Resources;

namespace Lanvivio.Platform
{
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using ObjectImpl;
    using Lanvivio.Common.BusinessObject.PM;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Platform.SyncManager;

	public partial class SyncJob : AbstractSyncJob
	{
        /// <summary>
        /// Runs every pending command group of this job against the workspace in a fixed order. The
        /// order is: clone, settings copies, custom fields, index unfreeze, workspace data, users,
        /// groups, folder and document updates, folder creation, document creation, document
        /// copies, processes, naming rules, moves and deletes, sort order, index freeze. It then
        /// sets the error flag, writes the report logs and updates link-remapping status. Each
        /// block catches its own non-application exceptions so later blocks still run, while
        /// ILCBaseApplicationException and SessionExpiredException end the run in the outer
        /// handlers.
        /// </summary>
        private void ExecuteWorkspace()
		{
            // Returning here skips everything that follows, including the status change, the map
            // save and the session refresh, so a job without a workspace is left persisted exactly
            // as it was.
            if (this.Workspace == null)
                return;
            
            // The setting is a comma-separated list of geo mount points. Entries are compared
            // exactly, with no trimming, so "EU, US" yields " US", which never matches "US".
            var nonDCNExchangeList = BusinessConfiguration.GetConfigurationValue("NonDCNExchangeList");
            // Determine if the current cloned exchange is from non DCN exchange.
            if (!string.IsNullOrEmpty(nonDCNExchangeList))
            {
                // String.Split never returns null and always returns at least one element for a
                // non-empty string, so once the setting is non-empty the checks on the next line
                // always pass.
                string[] exchangeMountPointList = nonDCNExchangeList.Split(',');
                if (exchangeMountPointList != null && exchangeMountPointList.Length > 0)
                {
                    foreach (string mountPoint in exchangeMountPointList)
                    {
                        // GetGeoMountPoint is called again for every entry until one matches; for
                        // a three-entry setting whose second entry matches, it runs twice before
                        // the break.
                        if (Workspace.GetGeoMountPoint(WorkspaceID) == mountPoint)
                        {
                            // This method only ever sets the flag to true, so a workspace object
                            // flagged on an earlier run stays flagged even if its mount point is
                            // later removed from the setting.
                            Workspace.IsNonDCNExchange = true;
                            break;
                        }
                    }
                }
            }

            // The context is bound before the user is read from Context.currentContext on the next
            // line.
            SyncJobContext.bind();
            // userName is stored on the job and read only this once. Every later SaveSyncJobsMap
            // call passes it, including the calls in the outer catch blocks.
            this.userName = Context.currentContext.User.Name;

            // The user's language becomes the sync thread's culture, so resource strings and
            // culture-sensitive calls such as ToLower in the group name matching below follow that
            // language.
            if (!string.IsNullOrEmpty(Context.currentContext.User.LanguagePreference) && Context.currentContext.User.LanguagePreference.Length > 0 && SynchronizationManager.SyncJobThread != null)
                SynchronizationManager.SyncJobThread.CurrentCulture = new CultureInfo(Context.currentContext.User.LanguagePreference);

            // The job is marked Executing and the map is saved before any server call, so a job
            // that dies mid-run is persisted as Executing rather than Pending.
            this.StartDateTime = System.DateTime.Now;
            // Only the job-level status changes here; each command keeps its own status, and the
            // per-block filters below read those command statuses.
            this.setStatus(SyncJobStatus.Updating);
            SynchronizationManager.Instance.SaveSyncJobsMap(userName);

            // Declared outside the try so the finally block can read it. It stays empty when no
            // communicator is found or no user is bound, and the finally block then skips
            // StopRefreshSession.
            string sessionRefreshRequestID = string.Empty;
			try
			{
				// Every server call in this method goes through this one communicator, except the
				// workspace data update, which calls Workspace.AgreementCommunicator directly.
				ICommunicator agreementCommunicator = Workspace.getCommunicator();
                if (Workspace.ILArcEnabled && agreementCommunicator != null)
                {
                    // ClientType is copied onto the communicator only on the Arc API path;
                    // otherwise the communicator keeps whatever client type it already had.
                    agreementCommunicator.ClientType = ClientType;
                }
                // With no communicator, every command block is skipped. The error scan, the report
                // logs, the import reports and the link-remapping status after this if still run.
                if (agreementCommunicator != null)
				{
					// Starting the session refresh upon starting sync job execution
					if (Context.currentContext != null && Context.currentContext.User != null)
						sessionRefreshRequestID = Context.currentContext.User.StartRefreshSession();

                    // Upload concurrency is configured here, before any document creation,
                    // replacement or copy call later in this block.
                    agreementCommunicator.SetConcurrentUploadSettings();
					
					//Check for CloneFromMultifactor
					Workspace.GetMultiFactorEntry();
					
					//AcceptWorkspaceAgreement() combined with CloneExchange as the first SOAP call for Syncjob
					Workspace.ExplicitAcceptWorkspaceAgreement();
                    // Asset location is set once per run, after the agreement call and before any
                    // clone or content call, whether or not any command list is non-empty.
                    Workspace.SetAssetLocation();
                    

					// New Workspace
					if (this.createWorkspaceCommands.Count > 0)
					{
						// This try covers only the clone block. A non-application failure is
						// handled below and the job goes on to the settings blocks, using whatever
						// WorkspaceID was last assigned.
						try
						{
                            // A fresh list is built on each run from the status filter, so a
                            // command that did not reach Complete is included again on the next
                            // run.
                            List<SyncCreateWorkspaceCommand> list = new List<SyncCreateWorkspaceCommand>();
							foreach (SyncCreateWorkspaceCommand cmd in this.createWorkspaceCommands)
							{
                                // A command is kept only if it is Pending or Executing and not
                                // Completed. A rerun after a saved partial run therefore skips
                                // finished commands but resends ones that were Executing when the
                                // run stopped.
                                if (!((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete)))
								{
									continue;
								}

                                // StartDateTime is stamped only on commands actually sent, so
                                // skipped commands keep their earlier times in the report.
                                cmd.StartDateTime = System.DateTime.Now;
                                list.Add(cmd);
								
							}
                            // When every clone command is already Complete, CloneExchange is
                            // skipped and WorkspaceID keeps its earlier value. The source lookup,
                            // agreement, data save and group-user-role copy below still run.
                            if (list.Count > 0)
                            {
                                // Clone new Workspace
                                agreementCommunicator.CloneExchange(list);
                                // Set LUId to the new workspace
                                WorkspaceID = list[0].Workspace.ClonedWorkspaceId;
                            }

                            // The source workspace is looked up in the current user's workspace
                            // list by the ID that the workspace derives from its source.
                            string sourceWKID = this.Workspace.getSourceWorkSpaceID();
                            // The as cast gives null when the lookup result is not an
                            // AbstractWorkspace.
                            AbstractWorkspace sourceWorkspace = Context.currentContext.User.GetWorkspaceById(sourceWKID) as AbstractWorkspace;
                            // The second factor is requested again only when the template is
                            // secured and this clone has not already passed validation.
                            if (this.Workspace.CloneWorkspaceTemplateSettings.IsSecured && !this.Workspace.Is2FAValidatedForClone)
                            {
                                // IsSecuredWorkspace is set to true here and nowhere else in this
                                // method, and only on the clone path.
                                this.Workspace.IsSecuredWorkspace = true;
                                this.Workspace.GetMultiFactorEntry(null, null, null);
                            }

                            // The agreement is accepted on the newly cloned workspace before its
                            // data is saved and groups, users and roles are copied into it.
                            agreementCommunicator.acceptWorkspaceAgreement(Workspace.ILuri);
                            // This SynchronizationManager call takes the whole workspace object
                            // right after the clone. It is separate from the per-command
                            // UpdateWorkspaceData call used for data commands further down.
                            SynchronizationManager.Instance.UpdateWorkspaceData(this.Workspace);
                           
                            // Copying groups, users and roles needs both the target and the source
                            // workspace objects. sourceWorkspace comes from the current user's
                            // workspace list, looked up by ID just above.
                            agreementCommunicator.CopyWorkspaceGroupUserRole(this.Workspace, sourceWorkspace);

                            // Custom field definitions are cleared in the target only when both
                            // the template and the source enable custom fields and values changed.
                            // This leaves the later copy and update blocks to rebuild them.
                            if (sourceWorkspace.CloneWorkspaceTemplateSettings.CustomFieldEnabled && sourceWorkspace.WorkspaceSettings.CustomFieldEnabled && this.Workspace.hasStatus(ChangeStatus.UpdatedCustomField))
                            {
                                // Definitions are deleted only inside the clone block, so they are
                                // never cleared when no clone command is queued, even if custom
                                // field values changed.
                                agreementCommunicator.DeleteAllCustomFieldDefinitions(this.Workspace);
                            }
                        }
						catch (ILCBaseApplicationException ex)
						{
							// Application exceptions propagate to the outer handler, which saves
							// the job map, drops the workspace from cache and records
							// UnhandleException. Any other exception is handled here and execution
							// continues with the next block.
							throw ex;
						}
						catch (Exception ex)
						{
							// Non-application failures are reported through HandleException and
							// then swallowed. The block's commands keep whatever statuses they
							// reached, and the map save that follows still runs.
							ILCException.HandleException(ex);
						}
						// The map is saved after every block so that command statuses survive a
						// crash; a restarted job then resumes through the Pending/Executing
						// filter.
						SynchronizationManager.Instance.SaveSyncJobsMap(userName);
					}
					else
					{
						// When nothing is being cloned, the agreement is accepted at most once per
						// workspace object. The flag is set afterwards whether or not the call
						// ran.
						Workspace.GetMultiFactorEntry(null, null, null);
						if (!Workspace.isAgreementCallDone)
						{
							agreementCommunicator.acceptWorkspaceAgreement(Workspace.ILuri); ;
						}
						Workspace.isAgreementCallDone = true;
					}
                    // From here on, the blocks run both when a clone ran and when the agreement
                    // was accepted on an existing workspace.
                    if (this.copyWorkspaceSettingsDataCommands.Count > 0)
                    {
                        try
                        {
                            List<SyncCopyWorkspaceSettingsDataCommand> list = new List<SyncCopyWorkspaceSettingsDataCommand>();
                            foreach (SyncCopyWorkspaceSettingsDataCommand cmd in this.copyWorkspaceSettingsDataCommands)
                            {
                                // Same filter as for clone commands, and only commands that pass
                                // it get a new StartDateTime.
                                if (!((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete)))
                                {
                                    continue;
                                }
                                cmd.StartDateTime = System.DateTime.Now;
                                list.Add(cmd);
                            }
                            if (list.Count > 0)
                            {
                                // One CopyWorkspaceSettings call carries every pending settings
                                // command; settings lists are not split by size.
                                agreementCommunicator.CopyWorkspaceSettings(list);
                            }
                        }
                        catch (ILCBaseApplicationException ex)
                        {
                            // Rethrowing skips the map save after this try. The outer
                            // ILCBaseApplicationException handler saves the map instead, before
                            // recording the exception.
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        // Saved even when the block failed, so any statuses recorded on these
                        // commands before the failure are kept.
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }

                    if (Workspace.hasStatus(ChangeStatus.Updated))
                    {
                        // Settings are reloaded only when runtime info changed. The content
                        // declaration prompt is then forced whenever public/private mode is on and
                        // a declaration is required.
                        agreementCommunicator.LoadWorkSapceSettings(Workspace);
                        // If it is contextual relation exchange and no content declaration set to workspace settings controller. So always set show prompt
                        if (Workspace.IsPublicPrivateEnabled() == Response.Success && Workspace.GetContentDeclaration().ContentDeclarationRequired)
                        {
                            Workspace.UpdateContentDeclaration(UserPvPDeclaration.ShowPrompt);
                        }     
                    }

					// Footer copies run after the general settings copy and the runtime settings
					// reload, and before the splash copies.
					if (this.copyFooterSettingsCommands.Count > 0)
					{
						try
						{
                            List<SyncCopyFooterSettingsCommand> list = new List<SyncCopyFooterSettingsCommand>();
							foreach (SyncCopyFooterSettingsCommand cmd in this.copyFooterSettingsCommands)
							{
                                if (!((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete)))
								{
									continue;
								}
                                cmd.StartDateTime = System.DateTime.Now;
                                list.Add(cmd);
							}
                            if (list.Count > 0)
                            {
                                // All pending footer commands go in one call, as with the other
                                // settings lists.
                                agreementCommunicator.CopyFooterSettings(list);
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
						// As in every block, the save runs whether the call succeeded or threw a
						// non-application exception.
						SynchronizationManager.Instance.SaveSyncJobsMap(userName);
					}

					if (this.copySplashSettingsCommands.Count > 0)
					{
						try
						{
                            List<SyncCopySplashSettingsCommand> list = new List<SyncCopySplashSettingsCommand>();
							foreach (SyncCopySplashSettingsCommand cmd in this.copySplashSettingsCommands)
							{
								if (!((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete)))
								{
									continue;
								}
								cmd.StartDateTime = System.DateTime.Now;
                                list.Add(cmd);
							}
                            if (list.Count > 0)
                            {
                                // Splash settings commands are sent in a single call after the
                                // footer settings.
                                agreementCommunicator.CopySplashSettings(list);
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
						SynchronizationManager.Instance.SaveSyncJobsMap(userName);
					}
					
					// ILCWSB-25482
					// copy all custom field definition
					if (this.copyCustomFieldDefCommands.Count > 0)
					{
					    // Definition copies run here, before the workspace custom field value
					    // updates in the next block and before the unfreeze and data updates.
					    try
					    {
					        List <SyncCopyCustomFieldDefinitionCommand> list = new List<SyncCopyCustomFieldDefinitionCommand>();
					        foreach (SyncCopyCustomFieldDefinitionCommand cmd in this.copyCustomFieldDefCommands)
					        {
					            if (
					                !((cmd.hasStatus(SyncCommandStatus.InProgress) ||
					                   cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete)))
					            {
					                continue;
					            }
					            cmd.StartDateTime = System.DateTime.Now;
					            list.Add(cmd);
					        }
					        if (list.Count > 0)
					        {
					            // All pending definition copies go in one
					            // CopyCustomFieldDefinition call.
					            agreementCommunicator.CopyCustomFieldDefinition(list);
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
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
					}

				    // ILCWSB-25488
				    // update workspace custom fields
				    if (this.updateWorkspaceCustomFieldsValueCommands.Count > 0)
				    {
				        // Value updates run after the definition copy and before the unfreeze, so
				        // a failed definition copy does not stop them.
				        try
				        {
				            List<SyncUpdateWorkspaceCustomFieldsValueCommand> list = new List<SyncUpdateWorkspaceCustomFieldsValueCommand>();
				            foreach (var cmd in this.updateWorkspaceCustomFieldsValueCommands)
				            {
				                if (
				                    !((cmd.hasStatus(SyncCommandStatus.InProgress) ||
				                       cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete)))
				                {
				                    continue;
				                }
				                cmd.StartDateTime = System.DateTime.Now;
				                list.Add(cmd);
				            }
				            if (list.Count > 0)
				            {
				                // The whole filtered list goes to UpdateExchangeCustomFieldsValue
				                // in one call.
				                agreementCommunicator.UpdateExchangeCustomFieldsValue(list);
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
				        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
				    }

					// ILCWSB-35847
					//Update index and header settings.
					if (this.updateWorkspaceCommands.Count > 0)
					{
						// The loop runs over an array snapshot of the command list.
						SyncUpdateWorkspaceCommand[] arrUpdWorkspaceCmd = this.updateWorkspaceCommands.ToArray();
						// Unlike the other blocks, no map save follows this loop, so unfreeze
						// results are persisted only by a later save in this run.
						foreach (SyncUpdateWorkspaceCommand cmd in arrUpdWorkspaceCmd)
						{							
							// Only non-freezing commands are handled here, before any content
							// changes. Commands with SetFrozen are handled in the freeze block
							// near the end, after sort order updates.
							if (!cmd.SetFrozen)
							{
								try
								{
									cmd.StartDateTime = System.DateTime.Now;
									// The unfreeze uses the command's own workspace ID, not this
									// job's WorkspaceID, and the start time is stamped inside the
									// try.
									ServerReport res = agreementCommunicator.FreezUnFreezIndex(cmd.Workspace.getWorkSpaceID(),FREEZEUNFREEZEINDEX.UNFREEZE);
							
									// Any CommandStatus other than Complete takes the failure
									// branch. Both branches convert Code and SubCode for the
									// report log and set EndDateTime.
									if (res.CommandStatus == SyncCommandStatus.Complete)
									{
										cmd.setStatus(SyncCommandStatus.Complete);
										cmd.EndDateTime = System.DateTime.Now;
										cmd.ErrorReason = Common.ILResources.ILResources.GetString("SyncRpt_UpdateSuccess");
										cmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(res.Code, res.SubCode, Common.Utilities.ErrorCodeDestination.SyncReportLog);
									}
									else
									{
										cmd.setStatus(SyncCommandStatus.Error);
										cmd.EndDateTime = System.DateTime.Now;
								
										cmd.ErrorReason = Common.ILResources.ILResources.GetString("SyncRpt_UpdateSuccess");
										cmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(res.Code, res.SubCode, Common.Utilities.ErrorCodeDestination.SyncReportLog);

										// On a failed unfreeze the rollback flag for this
										// workspace is dropped from the user's dictionary.
										Context.currentContext.User.RemoveIsRollbackRequiredFromDictionary(this.Workspace.getWorkSpaceID());
									}

									// DisplayStatus is read after setStatus. When it reports
									// Error, the job is flagged as errored and the reason is
									// replaced with a fixed message, while the converted code is
									// written again.
									if (cmd.DisplayStatus.Equals(SyncCommandStatus.Error))
									{
										this.hasAnyCommandErroredOut = true;
										cmd.ErrorReason = "Error occurred while updating the workspace!";
										cmd.WSBErrorCode=CommonUtilities.ConvertWSBErrorCode(res.Code, res.SubCode, Common.Utilities.ErrorCodeDestination.SyncReportLog);
									}
									// The loop stops after the first non-freezing command that
									// returns a result, so at most one unfreeze call is made per
									// run. A command whose call throws a non-application exception
									// lets the loop try the next one.
									break;
								}
								catch (ILCBaseApplicationException ex)
								{
									// The rollback flag is dropped before the exception leaves, so
									// it is already gone when the outer handler ends the run.
									Context.currentContext.User.RemoveIsRollbackRequiredFromDictionary(this.Workspace.getWorkSpaceID());
									throw ex;
								}
								catch (Exception ex)
								{
									// The flag is dropped and the failure reported, and the
									// foreach moves on; the next non-freezing command, if any,
									// gets its own unfreeze attempt.
									Context.currentContext.User.RemoveIsRollbackRequiredFromDictionary(this.Workspace.getWorkSpaceID());
									ILCException.HandleException(ex);
								}
							}									
						}
					}
					
		
					//ILCWSB-18735 
					//Update the Workspace basic settings from ILC WSB - Add new API (Unable to update workspace)

					if (this.updateWorkspaceDataCommands.Count > 0)
					{
						// Data updates run after the unfreeze whether or not it succeeded, because
						// the unfreeze outcome is only recorded on its command.
						try
						{
							List<SyncUpdateWorkspaceDataCommand> list = new List<SyncUpdateWorkspaceDataCommand>();
							foreach (SyncUpdateWorkspaceDataCommand cmd in this.updateWorkspaceDataCommands)
							{
								if (!((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete)))
								{
									continue;
								}
								
								cmd.StartDateTime = System.DateTime.Now;
								
								list.Add(cmd);
								
							}
							if (list.Count > 0)
							{
								// This is the only block that calls
								// Workspace.AgreementCommunicator rather than the communicator
								// fetched with getCommunicator at the start of the run.
								Workspace.AgreementCommunicator.UpdateWorkspaceData(list);								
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
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
					}

					// ILCWSB-18756
					//Update the Workspace settings data from ILC  WSB  
					if (this.updateWorkspaceSettingsDataCommands.Count > 0)
					{
						// Settings data updates follow the basic data updates and use the same
						// filter, single call and save.
						try
						{
							List<SyncUpdateWorkspaceSettingsDataCommand> list = new List<SyncUpdateWorkspaceSettingsDataCommand>();
							foreach (SyncUpdateWorkspaceSettingsDataCommand cmd in this.updateWorkspaceSettingsDataCommands)
							{
								if (!((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete)))
								{
									continue;
								}
								cmd.StartDateTime = System.DateTime.Now;
								list.Add(cmd);
								
							}
							if (list.Count > 0)
							{
								// The whole filtered list goes to UpdateWorkspaceSettingsData in
								// one call.
								agreementCommunicator.UpdateWorkspaceSettingsData(list);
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
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
					}

                    // ILCWSB-21208
                    //Manage the user in the workspace. 
                    if ((this.createUserCommands.Count > 0) || (this.updateUserCommands.Count > 0) || (this.deleteUserCommands.Count > 0))
                    {
                        // A single try covers analytics, duplicate matching, batch sizing and
                        // every UsersManagement call. A non-application failure in one batch
                        // therefore skips all later user batches.
                        try
                        {
                            // Analytics record only the number of commands queued, not how many
                            // succeed.
                            if (Workspace.ArcEnabled)
                            {
                                // Counts are taken before duplicate matching. They include creates
                                // that matching later completes without a server call, and leave
                                // out the updates and deletes that matching adds.
                                if (this.createUserCommands.Count > 0 && Context.currentContext.User != null)
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.AnalyticsEventAddUser, new Dictionary<string, object>() { { "Count", this.createUserCommands.Count } });
                                if (this.updateUserCommands.Count > 0 && Context.currentContext.User != null)
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.AnalyticsEventUpdateUser, new Dictionary<string, object>() { { "Count", this.updateUserCommands.Count } });
                                if (this.deleteUserCommands.Count > 0 && Context.currentContext.User != null)
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.AnalyticsEventRemoveUser, new Dictionary<string, object>() { { "Count", this.deleteUserCommands.Count } });
                            }
                            // Duplicate matching runs only when the workspace has a source URI,
                            // users are being created and content changed, which is the clone
                            // case.
                            if (!string.IsNullOrEmpty(this.Workspace.ILSourceuri) && this.createUserCommands.Count > 0 && this.Workspace.hasStatus(ChangeStatus.Replaced))
                            {
                                // Get existing users in target workspace.
                                AbstractWorkspaceUser[] exitingUsers = agreementCommunicator.GetWorkspaceUsers(this.Workspace);
                                // With no user list from the server, no matching or delete
                                // generation happens, but the map is still saved at the end of
                                // this if.
                                if (exitingUsers != null)
                                {
                                    // Find out duplicated users in target workspace, change 
                                    foreach (SyncCreateUserCommand createUserCommand in this.createUserCommands)
                                    {
                                        // Every create is compared with every existing user.
                                        // VerifiedForCloning keeps a create from being matched
                                        // again on a later run, since the flag is set only after
                                        // this inner loop ends.
                                        foreach (AbstractWorkspaceUser existingUser in exitingUsers)
                                        {
                                            // If a new creating user command is also an existing user in the target exchange, we don't need create this user command.
                                            if (createUserCommand.User.UserDetails.CompareTo(existingUser.UserDetails) && !createUserCommand.VerifiedForCloning)
                                            {
                                                // A matching user already exists in the target, so
                                                // the command takes that user's target ID and is
                                                // marked Completed without a server call. The
                                                // Completed status keeps it out of the batch list
                                                // below.
                                                createUserCommand.User.CurrentId = existingUser.CurrentId;
                                                // For the logged-in user the target role is kept.
                                                // KeyContact is cleared when the user cannot be one,
                                                // so the clone is not rejected.
                                                if (createUserCommand.User.IsLogInUser())
                                                {
                                                    // Keep the role of current login user.
                                                    createUserCommand.User.UserDetails.Role = existingUser.UserDetails.Role;

                                                    // To avoid Cloning Exchange failure when the login currentUser is Key Contact but can't be Key COntact
                                                    if (createUserCommand.User.UserDetails.KeyContact)
                                                    {
                                                        // CanBeKeyContact decides the value only when
                                                        // KeyContact was true; a false value is left
                                                        // unchanged.
                                                        createUserCommand.User.UserDetails.KeyContact = createUserCommand.User.UserDetails.CanBeKeyContact();
                                                    }
                                                }
                                                
                                                createUserCommand.StartDateTime = System.DateTime.Now;
                                                createUserCommand.EndDateTime = System.DateTime.Now;
                                                createUserCommand.setStatus(SyncCommandStatus.Complete);
                                                // The same fixed code is written on group creates
                                                // completed by name matching and on the Everyone
                                                // create, so all locally completed creates carry it.
                                                createUserCommand.WSBErrorCode = "IL_ARC_200_200";

                                                // compare the rest member's detail change
                                                if (createUserCommand.User.UserDetails.KeyContact != existingUser.UserDetails.KeyContact
                                                    || createUserCommand.User.UserDetails.LanguagePreference != existingUser.UserDetails.LanguagePreference
                                                    || createUserCommand.User.UserDetails.Role != existingUser.UserDetails.Role
                                                    || createUserCommand.User.UserDetails.QnAAttributes!=null)
                                                {
                                                    // A different key contact, language or role, or any
                                                    // non-null Q&A attributes, adds an update command.
                                                    // It reuses the create's user object, so it carries
                                                    // the target ID and role copied above.
                                                    SyncUpdateUserCommand updateCmd = new SyncUpdateUserCommand();
                                                    updateCmd.User = createUserCommand.User;
                                                    updateCmd.setDisplayName(updateCmd.User.getDisplayName());
                                                    updateCmd.online();
                                                    updateCmd.register(updateCmd.User.Workspace.Id.WorkspaceId);
                                                    // Added to updateUserCommands, so the PM list built
                                                    // below picks it up in this same run, and the map
                                                    // save at the end of the matching persists it.
                                                    this.updateUserCommands.Add(updateCmd);
                                                }
                                            }
                                        }
                                        // Set even when no existing user matched, so later runs
                                        // skip matching for this create command altogether.
                                        createUserCommand.VerifiedForCloning = true;
                                    }

                                    // Append dRemove command to remove the users which source workspace has no these users.
                                    foreach (AbstractWorkspaceUser exitingUser in exitingUsers)
                                    {
                                        // An existing target user with no matching create is one
                                        // the source does not have. CompareTo on UserDetails is
                                        // the same match rule used for creates.
                                        if (createUserCommands.Find(userCmd => (userCmd.User.UserDetails.CompareTo(exitingUser.UserDetails))) == null)
                                        {
                                            // Existing deletes are compared with Equals on
                                            // UserDetails rather than CompareTo, so a delete is
                                            // added only when no queued delete has equal details.
                                            if (deleteUserCommands?.Find(usersCmd => Equals(usersCmd.User.UserDetails, exitingUser.UserDetails)) == null)
                                            {
                                                SyncDeleteUserCommand deleteCmd = new SyncDeleteUserCommand();
                                                deleteCmd.User = exitingUser;
                                                deleteCmd.setDisplayName(deleteCmd.User.getDisplayName());
                                                deleteCmd.online();
                                                deleteCmd.register(deleteCmd.User.Workspace.Id.WorkspaceId);
                                                // The added deletes are registered for the user's
                                                // workspace and sent in this same run through the PM
                                                // list below.
                                                this.deleteUserCommands.Add(deleteCmd);
                                            }
                                        }
                                    }
                                }
                                // The map is saved so the completed, added update and added delete
                                // commands persist before any server call.
                                SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                            }
                            
                            // PM API
                            int pmBatchSize = 0;
                            int clientBatchSize = 0;
                            // A missing or non-numeric PMBatchSize setting leaves clientBatchSize
                            // at 0, since TryParse writes 0 on failure.
                            int.TryParse(BusinessConfiguration.GetConfigurationValue("PMBatchSize"), out clientBatchSize);
                            // The server-side batch size is fetched through the Arc API
                            // communicator on every run, whatever ILArcEnabled says.
                            pmBatchSize = this.Workspace.ARCAPICommunicator.GetCGLPMConfigValues();
                            
                            // The smaller value wins: config 20 with server 100 gives 20, and
                            // config 200 with server 100 gives 100. A config of 0, as from a
                            // missing setting, is smaller than any positive server value and so
                            // gives 0.
                            if (clientBatchSize < pmBatchSize)
                            {
                                pmBatchSize = clientBatchSize;
                            }
                            // Zero or less falls back to 50. For example, a missing setting with a
                            // server value of 100 gives 0 from the step above and then 50 here.
                            if (pmBatchSize <= 0)
                            {
                                pmBatchSize = 50;
                            }

                            // Creates are listed before updates and updates before deletes, and
                            // batching keeps this order, so creates are sent first. A single batch
                            // may mix all three kinds.
                            List<SyncCommand> usersPMList = new List<SyncCommand>();
                            if (this.createUserCommands != null && this.createUserCommands.Count > 0)
                            {
                                foreach (SyncCreateUserCommand cUser in this.createUserCommands)
                                {
                                    // Unlike the clone-block filter, these user filters also
                                    // exclude commands in Error, so a user command that already
                                    // failed is not resent.
                                    if (cUser.hasStatus(SyncCommandStatus.Pending) || cUser.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        //Code not execute with already completed or already error out Sync Commands
                                        if (!cUser.hasStatus(SyncCommandStatus.Complete) && !cUser.hasStatus(SyncCommandStatus.Error))
                                        {
                                            // On the ILC-WSB client a create for a user who
                                            // removed themselves is set to Error with
                                            // PM_SelfRemoveUser and never sent.
                                            if (BusinessConfiguration.GetConfigurationValue("ClientName") == "ILC-WSB"
                                                && IsSelfDeletedUser(cUser.User.UserDetails))
                                            {
                                                // The rejected command gets an end time but no new
                                                // start time, and it never enters the PM list.
                                                cUser.EndDateTime = System.DateTime.Now;
                                                cUser.setStatus(SyncCommandStatus.Error);
                                                cUser.WSBErrorCode = "PM_SelfRemoveUser";
                                            }
                                            else
                                            {
                                                cUser.StartDateTime = System.DateTime.Now;
                                                // Only commands that reach this point get a new
                                                // StartDateTime, and they enter usersPMList in the
                                                // order of createUserCommands.
                                                usersPMList.Add(cUser);
                                            }
                                        }
                                    }
                                }
                            }

                            if (this.updateUserCommands != null && this.updateUserCommands.Count > 0)
                            {
                                foreach (SyncUpdateUserCommand uUser in this.updateUserCommands)
                                {
                                    if (uUser.hasStatus(SyncCommandStatus.Pending) || uUser.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        //Code not execute with already completed or already error out Sync Commands
                                        if (!uUser.hasStatus(SyncCommandStatus.Complete) && !uUser.hasStatus(SyncCommandStatus.Error))
                                        {
                                            uUser.StartDateTime = System.DateTime.Now;
                                            usersPMList.Add(uUser);
                                        }
                                    }
                                }
                            }

                            // Deletes added by duplicate matching are already in this list and
                            // pass the same filter as deletes that were queued before the run.
                            if (this.deleteUserCommands != null && this.deleteUserCommands.Count > 0)
                            {
                                foreach (SyncDeleteUserCommand dUser in this.deleteUserCommands)
                                    {
                                    if (dUser.hasStatus(SyncCommandStatus.Pending) || dUser.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        //Code not execute with already completed or already error out Sync Commands
                                        if (!dUser.hasStatus(SyncCommandStatus.Complete) && !dUser.hasStatus(SyncCommandStatus.Error))
                                        {
                                            dUser.StartDateTime = System.DateTime.Now;
                                            usersPMList.Add(dUser);
                                        }
                                    }
                                }
                            }

                            // The list is cut into consecutive chunks of pmBatchSize; for example,
                            // 120 commands at size 50 become 50, 50 and 20.
                            List<List<SyncCommand>> splitPMUsers = new List<List<SyncCommand>>();
                            // After the fallback, pmBatchSize is always positive here, so the last
                            // condition only guards the loop step.
                            if (usersPMList != null && usersPMList.Count > 0 && pmBatchSize > 0)
                            {
                                for (int i = 0; i < usersPMList.Count; i += pmBatchSize)
                                {
                                    splitPMUsers.Add(usersPMList.GetRange(i, Math.Min(pmBatchSize, usersPMList.Count - i)));
                                }
                            }

                            if (splitPMUsers != null && splitPMUsers.Count > 0)
                            {
                                // Batches are sent in order, one UsersManagement call each. A
                                // batch that throws ends the loop, because the whole user block
                                // shares one try.
                                foreach (List<SyncCommand> syncCommand in splitPMUsers)
                                {
                                    if (syncCommand != null && syncCommand.Count > 0)
                                    {
                                        // Each chunk is split again by command type so that one
                                        // UsersManagement call carries all three kinds for that
                                        // chunk.
                                        List<SyncCreateUserCommand> listOfCreateUser = new List<SyncCreateUserCommand>();
                                        List<SyncUpdateUserCommand> listOfUpdateUser = new List<SyncUpdateUserCommand>();
                                        List<SyncDeleteUserCommand> listOfDeleteUser = new List<SyncDeleteUserCommand>();
                                        foreach (SyncCommand syncUsersCommand in syncCommand)
                                        {
                                            if (syncUsersCommand != null)
                                            {
                                                // Commands are routed by runtime type; the list
                                                // holds only create, update and delete user
                                                // commands, so every entry lands in one of the three
                                                // lists.
                                                if (syncUsersCommand is SyncCreateUserCommand)
                                                    listOfCreateUser.Add(syncUsersCommand as SyncCreateUserCommand);
                                                else if (syncUsersCommand is SyncUpdateUserCommand)
                                                    listOfUpdateUser.Add(syncUsersCommand as SyncUpdateUserCommand);
                                                else if (syncUsersCommand is SyncDeleteUserCommand)
                                                    listOfDeleteUser.Add(syncUsersCommand as SyncDeleteUserCommand);
                                            }
                                        }
                                        if (listOfCreateUser.Count > 0 || listOfUpdateUser.Count > 0 || listOfDeleteUser.Count > 0)
                                        {
                                            // The workspace's RemoveUserCustomAlertNote is passed
                                            // unchanged with every batch.
                                            agreementCommunicator.UsersManagement(listOfCreateUser, listOfUpdateUser, listOfDeleteUser, this.Workspace.RemoveUserCustomAlertNote);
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
                            ILCException.HandleException(ex);
                        }
                        // Saved after all batches, or after the first non-application failure, so
                        // statuses from the batches that finished are kept.
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }
                    //Manage groups in the workspace.
                    if (this.createGroupCommands.Count > 0 || this.updateGroupCommands.Count > 0 || this.deleteGroupCommands.Count > 0 || (this.Workspace.IsAVEnabled && this.updateTranchCommands.Count > 0))
                    {
                        // Same layout as the user block: analytics, duplicate matching on clone,
                        // batch sizing, group batches, then tranche batches, all under one try.
                        try
                        {
                            if (Workspace.ArcEnabled)
                            {
                                if (this.createGroupCommands.Count > 0 && Context.currentContext.User != null)
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.AnalyticsEventCreateGroup, new Dictionary<string, object>() { { "Count", this.createGroupCommands.Count } });
                                if (this.updateGroupCommands.Count > 0 && Context.currentContext.User != null)
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.AnalyticsEventUpdateGroup, new Dictionary<string, object>() { { "Count", this.updateGroupCommands.Count } });
                                if (this.deleteGroupCommands.Count > 0 && Context.currentContext.User != null)
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.AnalyticsEventRemoveGroup, new Dictionary<string, object>() { { "Count", this.deleteGroupCommands.Count } });
                            }
                            // Group matching runs under the same condition as user matching: a
                            // source URI, queued creates and the Replaced status.
                            if (!string.IsNullOrEmpty(this.Workspace.ILSourceuri) && this.createGroupCommands.Count > 0 && this.Workspace.hasStatus(ChangeStatus.Replaced))
                            {
                                // The source workspace ID is the text after the last '.' in
                                // ILSourceuri; for example "a.b.123" gives "123", and a URI with
                                // no dot yields the whole string.
                                string sourceWKID = this.Workspace.ILSourceuri.Substring(this.Workspace.ILSourceuri.LastIndexOf(".") + 1);
                                // Here the source ID is parsed from ILSourceuri, whereas the clone
                                // block used getSourceWorkSpaceID. GetWorkspaceGroups is called
                                // with false.
                                WorkspaceUserGroup[] sourceGroups = (Context.currentContext.User.GetWorkspaceById(sourceWKID) as AbstractWorkspace).GetWorkspaceGroups(false) as WorkspaceUserGroup[];
                                if (sourceGroups != null)
                                {
                                    foreach (WorkspaceUserGroup sourceGroup in sourceGroups)
                                    {
                                        // To identify the target group is no need to duplicate, find out target group by workspace uri first, then compare name.
                                        WorkspaceUserGroup cloningGroup = this.Workspace.GetGroup(sourceGroup.CurrentID);
                                        // Group custom field values are copied only when the
                                        // workspace is flagged UpdatedCustomField and the target
                                        // already has a group found by the source group's ID.
                                        if (this.Workspace.hasStatus(ChangeStatus.UpdatedCustomField) && sourceGroup.CustomFields != null && cloningGroup != null)
                                            cloningGroup.CopyCustomFieldsValue(sourceGroup.CustomFields as CustomFieldValue[]);

                                        // Member roles are copied only when the clone template
                                        // enables group member roles and the target has a group
                                        // found by the source group's ID.
                                        if (this.Workspace != null &&  this.Workspace.CloneWorkspaceTemplateSettings.IsGroupMemberRolesEnabled && cloningGroup != null)
                                        {
                                            var sourceGroupMembers = sourceGroup.getMembers();
                                            var cloningGroupMembers = cloningGroup.getMembers();

                                            if (sourceGroupMembers != null && cloningGroupMembers != null)
                                            {
                                                // Every source member is compared with every cloned
                                                // member, so the work grows with the product of the
                                                // two member counts.
                                                foreach (var sourceMember in sourceGroupMembers)
                                                {
                                                    foreach (var cloningMember in cloningGroupMembers)
                                                    {
                                                        // Members are paired by the source user's ID against
                                                        // the cloned member's SourceCurrentID. Each role is
                                                        // resolved by name in the target workspace, and a
                                                        // name with no match leaves its array slot null.
                                                        if (sourceMember.User.CurrentId == cloningMember.User.SourceCurrentID &&
                                                            sourceMember.GroupMemberRoles != null &&
                                                            sourceMember.GroupMemberRoles.Length > 0)
                                                        {
                                                            // Any roles the cloned member had before are
                                                            // replaced outright, not merged.
                                                            cloningMember.GroupMemberRoles = new WorkspaceGroupMemberRole[sourceMember.GroupMemberRoles.Length];;
                                                            var rolePosition = 0;
                                                            foreach (var sourceGroupMemberRole in sourceMember.GroupMemberRoles)
                                                            {
                                                                // rolePosition moves in step with the foreach, so
                                                                // the name read here is that of
                                                                // sourceGroupMemberRole. Only the first entry of the
                                                                // generated role set is kept.
                                                                var roleSet = ImportResultHelper.GenerateGroupUserRoleSet(sourceMember.GroupMemberRoles[rolePosition].Name, Workspace);
                                                                if (roleSet != null && roleSet.Length > 0)
                                                                {
                                                                    cloningMember.GroupMemberRoles[rolePosition] = roleSet[0];
                                                                }

                                                                rolePosition++;
                                                            }
                                                        }
                                                    }
                                                }
                                            }                                                                             
                                        }                                            
                                    }
                                }

                                // Get groups from original workspace.
                                WorkspaceUserGroup[] srcGroups = agreementCommunicator.GetGroupsWorkspace(this.Workspace);
                                // The list is fetched for this.Workspace, the job's target, and
                                // each queued create is compared against the groups it returns.
                                if (srcGroups != null )
                                {
                                    foreach (SyncCreateGroupCommand newGroupCommand in this.createGroupCommands)
                                    {
                                        foreach (WorkspaceUserGroup orgGroup in srcGroups)
                                        {
                                            // Group names are compared case-insensitively with
                                            // culture-dependent ToLower. A match reuses the target
                                            // group's ID and completes the create without a server
                                            // call.
                                            if (orgGroup.GroupDetails.GroupName.ToLower().Equals(newGroupCommand.Group.GroupDetails.GroupName.ToLower()) && !newGroupCommand.VerifiedForCloning)
                                            {
                                                // The create takes the existing group's ID, so the
                                                // update command built from the same group object
                                                // addresses the group already in the target.
                                                newGroupCommand.Group.CurrentID = orgGroup.CurrentID;
                                                
                                                newGroupCommand.StartDateTime = System.DateTime.Now;
                                                newGroupCommand.EndDateTime = System.DateTime.Now;
                                                newGroupCommand.setStatus(SyncCommandStatus.Complete);
                                                newGroupCommand.WSBErrorCode = "IL_ARC_200_200";

                                                // The Everyone group is never updated or deleted
                                                // here. Its create command is marked Completed below
                                                // without a server call.
                                                if (orgGroup.GroupDetails.GroupType != WorkspaceUserGroupType.ALL_PARTICIPANT)
                                                {
                                                    SyncUpdateGroupCommand updateCmd = new SyncUpdateGroupCommand();
                                                    updateCmd.Group = newGroupCommand.Group;
                                                    List<GroupMembers> groupMemberUser = orgGroup.getMembers();
                                                    // The update command carries the target group's
                                                    // current members through SynchronizeMembers, so the
                                                    // batch below sends group changes and membership
                                                    // together.
                                                    updateCmd.Group.SynchronizeMembers(groupMemberUser);
                                                    updateCmd.setDisplayName(updateCmd.Group.getDisplayName());
                                                    updateCmd.online();
                                                    updateCmd.register(updateCmd.Group.Workspace.Id.WorkspaceId);
                                                    // Added to updateGroupCommands, so the group PM list
                                                    // below includes it in this run.
                                                    this.updateGroupCommands.Add(updateCmd);
                                                }
                                            }
                                        }
                                        // Set whether or not a name matched, so later runs skip
                                        // matching for this create.
                                        newGroupCommand.VerifiedForCloning = true;
                                    }

                                    // Non-Everyone target groups with no same-named create
                                    // command, and no existing delete, get a delete command so the
                                    // target mirrors the source.
                                    foreach (WorkspaceUserGroup existingGroup in srcGroups)
                                    {
                                        // Delete generation compares lowercase names, not IDs, and
                                        // never targets the Everyone group.
                                        if (createGroupCommands.Find(grpCmd => (grpCmd.Group.GroupDetails.GroupName.ToLower().Equals(existingGroup.GroupDetails.GroupName.ToLower()))) == null && existingGroup.GroupDetails.GroupType != WorkspaceUserGroupType.ALL_PARTICIPANT)
                                        {
                                            // Queued deletes are matched by lowercase name too, so
                                            // a name with a delete already queued gets no second
                                            // delete.
                                            if (deleteGroupCommands?.Find(grpCmd => (grpCmd.Group.GroupDetails.GroupName.ToLower().Equals(existingGroup.GroupDetails.GroupName.ToLower()))) == null)
                                            {
                                                SyncDeleteGroupCommand deleteCmd = new SyncDeleteGroupCommand();
                                                deleteCmd.Group = existingGroup;
                                                deleteCmd.setDisplayName(deleteCmd.Group.getDisplayName());
                                                deleteCmd.online();
                                                deleteCmd.register(deleteCmd.Group.Workspace.Id.WorkspaceId);
                                                this.deleteGroupCommands.Add(deleteCmd);
                                            }
                                        }
                                    }
                                }

                                // Find returns only the first Everyone create. It is completed
                                // here whether or not a same-named target group was found, so in
                                // the clone case it is never sent to the server.
                                SyncCreateGroupCommand needVerifiedEveryoneGroup = createGroupCommands.Find(grpCmd => (grpCmd.Group.GroupDetails.GroupType == WorkspaceUserGroupType.ALL_PARTICIPANT));
                                if (needVerifiedEveryoneGroup != null)
                                {
                                    needVerifiedEveryoneGroup.StartDateTime = System.DateTime.Now;
                                    needVerifiedEveryoneGroup.EndDateTime = System.DateTime.Now;
                                    needVerifiedEveryoneGroup.setStatus(SyncCommandStatus.Complete);
                                    needVerifiedEveryoneGroup.WSBErrorCode = "IL_ARC_200_200";
                                }
                                // Saved here so that matched creates, the Everyone create and
                                // added commands persist even if a batch below fails.
                                SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                            }

                            // Same batch size rule as for users: the smaller of config and server
                            // value, or 50 when that is zero or less.
                            int pmBatchSize = 0;
                            int clientBatchSize = 0;
                            int.TryParse(BusinessConfiguration.GetConfigurationValue("PMBatchSize"), out clientBatchSize);
                            
                            // Same rule as for users: the server value is fetched again, the
                            // smaller of config and server wins, and 50 replaces a result of zero
                            // or less.
                            pmBatchSize = this.Workspace.ARCAPICommunicator.GetCGLPMConfigValues();
                           
                            if (clientBatchSize < pmBatchSize)
                            {
                                pmBatchSize = clientBatchSize;
                            }
                            if (pmBatchSize <= 0)
                            {
                                pmBatchSize = 50;
                            }

                            List<SyncCommand> groupsPMList = new List<SyncCommand>();

                            if (this.createGroupCommands != null && this.createGroupCommands.Count > 0)
                            {
                                foreach (SyncCreateGroupCommand cGroup in this.createGroupCommands)
                                {
                                    // Creates matched by name are Complete by now and drop out
                                    // here, leaving only unmatched creates for the server.
                                    if (cGroup.hasStatus(SyncCommandStatus.Pending) || cGroup.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        //Code not execute with already completed or already error out Sync Commands
                                        if (!cGroup.hasStatus(SyncCommandStatus.Complete) && !cGroup.hasStatus(SyncCommandStatus.Error))
                                        {
                                            cGroup.StartDateTime = System.DateTime.Now;
                                            groupsPMList.Add(cGroup);
                                        }
                                    }
                                }
                            }

                            if (this.updateGroupCommands != null && this.updateGroupCommands.Count > 0)
                            {
                                foreach (SyncUpdateGroupCommand uGroup in this.updateGroupCommands)
                                {
                                    if (uGroup.hasStatus(SyncCommandStatus.Pending) || uGroup.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        //Code not execute with already completed or already error out Sync Commands
                                        if (!uGroup.hasStatus(SyncCommandStatus.Complete) && !uGroup.hasStatus(SyncCommandStatus.Error))
                                        {
                                            uGroup.StartDateTime = System.DateTime.Now;
                                            groupsPMList.Add(uGroup);
                                        }
                                    }
                                }
                            }

                            if (this.deleteGroupCommands != null && this.deleteGroupCommands.Count > 0)
                            {
                                foreach (SyncDeleteGroupCommand dGroup in this.deleteGroupCommands)                           
                                    {
                                    if (dGroup.hasStatus(SyncCommandStatus.Pending) || dGroup.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        //Code not execute with already completed or already error out Sync Commands
                                        if (!dGroup.hasStatus(SyncCommandStatus.Complete) && !dGroup.hasStatus(SyncCommandStatus.Error))
                                        {
                                            dGroup.StartDateTime = System.DateTime.Now;
                                            groupsPMList.Add(dGroup);
                                        }
                                    }
                                }
                            }

                            List<List<SyncCommand>> splitPMGroups = new List<List<SyncCommand>>();
                            // As for users, pmBatchSize is positive here. For example, 7 group
                            // commands at size 5 give batches of 5 and 2.
                            if (groupsPMList != null && groupsPMList.Count > 0 && pmBatchSize > 0)
                            {
                                for (int i = 0; i < groupsPMList.Count; i += pmBatchSize)
                                {
                                    splitPMGroups.Add(groupsPMList.GetRange(i, Math.Min(pmBatchSize, groupsPMList.Count - i)));
                                }
                            }

                            if (splitPMGroups != null && splitPMGroups.Count > 0)
                            {
                                foreach (List<SyncCommand> syncCommand in splitPMGroups)
                                {
                                    if (syncCommand != null && syncCommand.Count > 0)
                                    {
                                        List<SyncCreateGroupCommand> listOfCreateGroup = new List<SyncCreateGroupCommand>();
                                        List<SyncUpdateGroupCommand> listOfUpdateGroup = new List<SyncUpdateGroupCommand>();
                                        List<SyncDeleteGroupCommand> listOfDeleteGroup = new List<SyncDeleteGroupCommand>();
                                        // Splitting by type within each chunk keeps the create,
                                        // update, delete order. A chunk of 50 holding 30 updates
                                        // and 20 deletes goes out as one call with an empty create
                                        // list.
                                        foreach (SyncCommand syncGroupCommand in syncCommand)
                                        {
                                            if (syncGroupCommand != null)
                                            {
                                                if (syncGroupCommand is SyncCreateGroupCommand)
                                                    listOfCreateGroup.Add(syncGroupCommand as SyncCreateGroupCommand);
                                                else if (syncGroupCommand is SyncUpdateGroupCommand)
                                                    listOfUpdateGroup.Add(syncGroupCommand as SyncUpdateGroupCommand);
                                                else if (syncGroupCommand is SyncDeleteGroupCommand)
                                                    listOfDeleteGroup.Add(syncGroupCommand as SyncDeleteGroupCommand);
                                            }
                                        }

                                        if (listOfCreateGroup.Count > 0 || listOfUpdateGroup.Count > 0 || listOfDeleteGroup.Count > 0)
                                        {
                                            // Each batch becomes one GroupsManagement call. Unlike
                                            // the user call, no alert-note argument is passed.
                                            agreementCommunicator.GroupsManagement(listOfCreateGroup, listOfUpdateGroup, listOfDeleteGroup);
                                        }
                                    }
                                }
                            }

                            // Tranche relationship updates are batched with the same size as
                            // groups and sent after all group batches, so the groups they refer to
                            // are created first.
                            List<SyncUpdateTrancheGroupRelationshipCommand> updateTrancheCommandsList = new List<SyncUpdateTrancheGroupRelationshipCommand>();
                            // Tranche commands are collected whenever this block runs, even when
                            // IsAVEnabled is false, as long as group commands brought the run into
                            // the block.
                            if (this.updateTranchCommands != null && this.updateTranchCommands.Count > 0)
                            {
                                foreach (SyncUpdateTrancheGroupRelationshipCommand uTrancheGroup in this.updateTranchCommands)
                                {
                                    if (uTrancheGroup.hasStatus(SyncCommandStatus.Pending) || uTrancheGroup.hasStatus(SyncCommandStatus.InProgress))
                                    {
                                        //Code not execute with already completed or already error out Sync Commands
                                        if (!uTrancheGroup.hasStatus(SyncCommandStatus.Complete) && !uTrancheGroup.hasStatus(SyncCommandStatus.Error))
                                        {
                                            uTrancheGroup.StartDateTime = System.DateTime.Now;
                                            updateTrancheCommandsList.Add(uTrancheGroup);
                                        }
                                    }
                                }
                            }

                            List<List<SyncUpdateTrancheGroupRelationshipCommand>> splitUpdateTrancheGroupRelationship = new List<List<SyncUpdateTrancheGroupRelationshipCommand>>();
                            // Tranche batches reuse the group batch size; 120 tranche commands at
                            // size 50 become 50, 50 and 20.
                            if (updateTrancheCommandsList != null && updateTrancheCommandsList.Count > 0 && pmBatchSize > 0)
                            {
                                for (int i = 0; i < updateTrancheCommandsList.Count; i += pmBatchSize)
                                {
                                    splitUpdateTrancheGroupRelationship.Add(updateTrancheCommandsList.GetRange(i, Math.Min(pmBatchSize, updateTrancheCommandsList.Count - i)));
                                }
                            }

                            if (splitUpdateTrancheGroupRelationship != null && splitUpdateTrancheGroupRelationship.Count > 0)
                            {
                                foreach (List<SyncUpdateTrancheGroupRelationshipCommand> updateTrancheRelationship in splitUpdateTrancheGroupRelationship)
                                {
                                    if (updateTrancheRelationship != null && updateTrancheRelationship.Count > 0)
                                    {
                                        // Each tranche batch is its own
                                        // UpdateTrancheGroupRelationship call, made only after
                                        // every group batch has been sent.
                                        agreementCommunicator.UpdateTrancheGroupRelationship(updateTrancheRelationship);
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
                            ILCException.HandleException(ex);
                        }
                        // Saved once after groups and tranches, or after the first non-application
                        // failure in either.
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }

					// ILArcEnabled picks the update path, while the analytics calls in both paths
					// check ArcEnabled, a separate flag.
					if (this.Workspace.ILArcEnabled)
					{
						if (this.updateFolderCommands.Count > 0 || this.updateDocumentCommands.Count > 0 || this.updFolPermCommands.Count > 0 || this.updDocPermCommands.Count > 0)
						{
                            // Analytics are recorded before the try, so queued counts are reported
                            // even if the updates fail.
                            if (Workspace.ArcEnabled)
                            {
                                if (this.updateFolderCommands.Count > 0 && Context.currentContext.User != null)
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.AnalyticsEventSyncJobUpdateFolder, new Dictionary<string, object>() { { "Count", this.updateFolderCommands.Count } });
                                if (this.updateDocumentCommands.Count > 0 && Context.currentContext.User != null)
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.AnalyticsEventSyncJobUpdateDocument, new Dictionary<string, object>() { { "Count", this.updateDocumentCommands.Count } });
                                if (this.updFolPermCommands.Count > 0 && Context.currentContext.User != null)
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.AnalyticsEventModifyFolderPermission, new Dictionary<string, object>() { { "Count", this.updFolPermCommands.Count } });
                                if (this.updDocPermCommands.Count > 0 && Context.currentContext.User != null)
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.AnalyticsEventModifyDocumentPermission, new Dictionary<string, object>() { { "Count", this.updDocPermCommands.Count } });
                            }
							try
							{
								List<SyncUpdateFolderCommand> updFolPMList = new List<SyncUpdateFolderCommand>();
								foreach (SyncUpdateFolderCommand cmd in this.updateFolderCommands)
								{
                                    // Update filters in this section skip Complete but do not
                                    // exclude Error, unlike the user and group filters.
                                    if ((cmd.hasStatus(SyncCommandStatus.Pending) || cmd.hasStatus(SyncCommandStatus.InProgress)) && !cmd.hasStatus(SyncCommandStatus.Complete))
                                    {
                                        cmd.StartDateTime = System.DateTime.Now;
                                        updFolPMList.Add(cmd);
                                    }
								}
								
                                // Document updates that carry a local file go to ReplaceDocuments;
                                // the rest go to the metadata update call.
                                List<SyncUpdateDocumentCommand> listNormalUceByFile = new List<SyncUpdateDocumentCommand>();
                                List<SyncUpdateDocumentCommand> listNormalUce = new List<SyncUpdateDocumentCommand>();
                                foreach (SyncUpdateDocumentCommand cmd in this.updateDocumentCommands)
								{
								    if ((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete))
                                    {	
                                        cmd.StartDateTime = System.DateTime.Now;
                                        
                                        // A document with a non-empty SysFilePath goes to
                                        // ReplaceDocuments; a command with a null Document goes to
                                        // the metadata list.
                                        if (cmd.Document != null && !string.IsNullOrEmpty(cmd.Document.SysFilePath))
                                            listNormalUceByFile.Add(cmd);
                                        else
                                            listNormalUce.Add(cmd);
                                    }
                                    
								}

								List<SyncUpdateFolderPermissionCommand> updFolPermPMList = new List<SyncUpdateFolderPermissionCommand>();
								foreach (SyncUpdateFolderPermissionCommand cmd in this.updFolPermCommands)
								{
                                    // Permission updates use the same filter and go in the
                                    // combined update call together with folder and document
                                    // metadata.
                                    if ((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete))
                                    {
                                        cmd.StartDateTime = System.DateTime.Now;
                                        updFolPermPMList.Add(cmd);
                                    }
								}
								
								List<SyncUpdateDocumentPermissionCommand> updDocPermPMList = new List<SyncUpdateDocumentPermissionCommand>();
								foreach (SyncUpdateDocumentPermissionCommand cmd in this.updDocPermCommands)
								{
                                    if ((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete))
                                    {
                                        cmd.StartDateTime = System.DateTime.Now;
                                        updDocPermPMList.Add(cmd);
                                    }
								}

                                // Replace doc API has to be called before update folder as folder needs updated index/sortorder of the doc
                                if (listNormalUceByFile.Count > 0)
                                {
                                    agreementCommunicator.ReplaceDocuments(listNormalUceByFile, this.Workspace, this.forceImmediateAlert);
                                }

                                // If only file replacements were queued, the combined update call
                                // is skipped.
                                if (updFolPMList.Count > 0 || listNormalUce.Count > 0 || updFolPermPMList.Count > 0 || updDocPermPMList.Count > 0)
                                {
								// Folder, document and both permission updates for the Arc API go
								// in one combined call.
								agreementCommunicator.update(updFolPMList, listNormalUce, updFolPermPMList, updDocPermPMList, this.forceImmediateAlert).ToArray();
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
							// One save covers replacements and the combined update, since both
							// share this try.
							SynchronizationManager.Instance.SaveSyncJobsMap(userName);
						}
					}
					else
					{
						// Without the Arc API, folder updates, folder permissions, document
						// updates and document permissions are sent as separate calls in that
						// order.
						if (this.updateFolderCommands.Count > 0)
						{
                            // On the non-Arc path each kind has its own analytics, try and save,
                            // so a failure in folder updates still lets permission and document
                            // updates run.
                            if (this.updateFolderCommands.Count > 0 && Workspace.ArcEnabled && Context.currentContext.User != null)
                                Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.AnalyticsEventSyncJobUpdateFolder, new Dictionary<string, object>() { { "Count", this.updateFolderCommands.Count } });
							try
							{
								List<SyncUpdateFolderCommand> updFolPMList = new List<SyncUpdateFolderCommand>();
								foreach (SyncUpdateFolderCommand cmd in this.updateFolderCommands)
								{
                                    if ((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete))
                                    {
                                        cmd.StartDateTime = System.DateTime.Now;
                                        updFolPMList.Add(cmd);
                                    }
								}
                                if (updFolPMList.Count > 0)
                                {
								agreementCommunicator.updateFolder(updFolPMList, this.ForceImmediateAlert).ToArray();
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
							// Saving after each kind keeps earlier kinds' results if a later kind
							// throws an application exception.
							SynchronizationManager.Instance.SaveSyncJobsMap(userName);
						}

						// Folder permission updates run after folder updates and before document
						// updates.
						if (this.updFolPermCommands.Count > 0)
						{
                            if (this.updFolPermCommands.Count > 0 && Workspace.ArcEnabled && Context.currentContext.User != null)
                                Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.AnalyticsEventModifyFolderPermission, new Dictionary<string, object>() { { "Count", this.updFolPermCommands.Count } });
							try
							{
								List<SyncUpdateFolderPermissionCommand> updFolPermPMList = new List<SyncUpdateFolderPermissionCommand>();
								foreach (SyncUpdateFolderPermissionCommand cmd in this.updFolPermCommands)
								{
                                    if ((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete))
                                    {
                                        cmd.StartDateTime = System.DateTime.Now;
                                        updFolPermPMList.Add(cmd);
                                    }
								}
                                if (updFolPermPMList.Count > 0)
                                {
								agreementCommunicator.UpdateFolderPermissions(updFolPermPMList).ToArray();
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
							SynchronizationManager.Instance.SaveSyncJobsMap(userName);
						}

						// On this path, document updates do not split off file replacements; every
						// pending command goes to updateDocument.
						if (this.updateDocumentCommands.Count > 0)
						{
                            if (this.updateDocumentCommands.Count > 0 && Workspace.ArcEnabled && Context.currentContext.User != null)
                                Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.AnalyticsEventSyncJobUpdateDocument, new Dictionary<string, object>() { { "Count", this.updateDocumentCommands.Count } });
							try
							{
								List<SyncUpdateDocumentCommand> updDocPMList = new List<SyncUpdateDocumentCommand>();
								foreach (SyncUpdateDocumentCommand cmd in this.updateDocumentCommands)
								{
                                    if ((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete))
                                    {
                                        cmd.StartDateTime = System.DateTime.Now;
                                        updDocPMList.Add(cmd);
                                    }
								}
                                if (updDocPMList.Count > 0)
                                {
								agreementCommunicator.updateDocument(updDocPMList).ToArray();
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
							SynchronizationManager.Instance.SaveSyncJobsMap(userName);
						}
						
						// Document permission updates are the last of the four non-Arc update
						// kinds.
						if (this.updDocPermCommands.Count > 0)
						{
                            if ( this.updDocPermCommands.Count > 0 && Workspace.ArcEnabled && Context.currentContext.User != null)
                                Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.AnalyticsEventModifyDocumentPermission, new Dictionary<string, object>() { { "Count", this.updDocPermCommands.Count } });
							try
							{
								List<SyncUpdateDocumentPermissionCommand> updDocPermPMList = new List<SyncUpdateDocumentPermissionCommand>();
								foreach (SyncUpdateDocumentPermissionCommand cmd in this.updDocPermCommands)
								{
                                    if ((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete))
                                    {
                                        cmd.StartDateTime = System.DateTime.Now;
                                        updDocPermPMList.Add(cmd);
                                    }
								}
                                if (updDocPermPMList.Count > 0)
                                {
								agreementCommunicator.UpdateDocumentPermissions(updDocPermPMList).ToArray();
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
							SynchronizationManager.Instance.SaveSyncJobsMap(userName);
						}
					}

					// Folder creation runs after all updates and before document creation, copies
					// and moves, so those can be pointed at the new folders' target IDs.
					if (this.createFolderCommands.Count > 0)
					{
                        // Analytics count every queued create, including ones already Complete
                        // from an earlier run.
                        if (this.createFolderCommands.Count > 0 && Workspace.ArcEnabled && Context.currentContext.User != null)
                            Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.AnalyticsEventSyncJobCreateFolder, new Dictionary<string, object>() { { "Count", this.createFolderCommands.Count } });
						// Declared outside the try so both the Arc and non-Arc branches fill the
						// same list.
						List<SyncCreateFolderCommand> listNormalCfc = new List<SyncCreateFolderCommand>();
						try
						{
							// The Arc branch relinks by parent object and index and fills empty
							// document ParentIDs. The non-Arc branch relinks by index alone and
							// also attaches documents to the folder tree.
							if (Workspace.ILArcEnabled)
							{
								//folder updates are not required for Arc API implemenation
								foreach (SyncCreateFolderCommand cmd in this.createFolderCommands)
								{
									if ((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete))
									{
										cmd.StartDateTime = System.DateTime.Now;
										listNormalCfc.Add(cmd);
									}
								}
                                
                                // When nothing is pending, the creation call is skipped, but the
                                // relinking loops below still run over every create command,
                                // including completed ones.
                                if (listNormalCfc.Count > 0)
                                {
                                    // Use new API call which is designed for Sync job only to create folder. It will avoid to get the new whole folder tree and improve the performance. 
                                    string value=BusinessConfiguration.GetConfigurationValue("DoNotUseFolderTreeAPI");
                                    bool doNotUseFolderTreeAPI=false;
                                    // A missing setting, or any value bool.TryParse does not read
                                    // as true, leaves the flag false and selects
                                    // BulkFolderCreation.
                                    bool.TryParse(value, out doNotUseFolderTreeAPI);

                                    if (doNotUseFolderTreeAPI)
                                    {
                                        // On this path createFolder is passed false for the alert
                                        // argument.
                                        agreementCommunicator.createFolder(listNormalCfc, false).ToArray();
                                    }
                                    else
                                {
                                    // BulkFolderCreation is the default and takes only the list.
                                    agreementCommunicator.BulkFolderCreation(listNormalCfc).ToArray();
                                }
                                }

                                // Even if move folder after creating, the folder tree in the target exchange still use the fake Id (which is source workspace Id), so we need reconstruct the folder tree.
                                foreach (SyncCreateFolderCommand createFolderCommand in this.createFolderCommands)
                                {
                                    foreach (SyncMoveFolderCommand moveFolderCommand in this.moveFolderCommands)
                                    {
                                        // On the Arc path only moves with no ParentID yet, whose
                                        // Parent equals the created folder, are relinked; a zero
                                        // parent index is treated as unset.
                                        if (moveFolderCommand.Folder != null && moveFolderCommand.Folder.Parent != null && moveFolderCommand.Folder.Parent.Id != null && moveFolderCommand.Folder.Parent.Id.Index != 0 &&
                                            createFolderCommand.Folder != null && createFolderCommand.Folder.Id != null && string.IsNullOrEmpty(moveFolderCommand.Folder.ParentID) && moveFolderCommand.Folder.Parent.Equals(createFolderCommand.Folder))
                                        {
                                            // Both the Parent equality test and this index
                                            // comparison must hold before a move is relinked.
                                            long index = moveFolderCommand.Folder.Parent.Id.Index;
                                            if (index.Equals(createFolderCommand.Folder.Id.Index))
                                            {
                                                // The move gets the created folder's CurrentID as
                                                // its parent, and the folder gains the moved folder
                                                // as a child.
                                                moveFolderCommand.Folder.ParentID = createFolderCommand.Folder.CurrentID;
                                                createFolderCommand.Folder.addChild(moveFolderCommand.Folder);
                                            }
                                        }
                                    }
                                }                               
			
                                // Documents to create, copy or move take their ParentID from the
                                // parent object when it is empty. The created folders now hold
                                // their target IDs, so this must run after folder creation.
                                foreach (SyncCreateDocumentCommand syncCreateDocumentCommand in this.createDocumentCommands)
                                {
                                    if (string.IsNullOrEmpty(syncCreateDocumentCommand.Document.ParentID) && syncCreateDocumentCommand.Document.Parent != null)
                                        syncCreateDocumentCommand.Document.ParentID = syncCreateDocumentCommand.Document.Parent.CurrentID;
                                }

                                foreach (SyncCopyDocumentCommand syncCopyDocumentCommand in this.copyDocumentCommands)
                                {
                                    if (string.IsNullOrEmpty(syncCopyDocumentCommand.Document.ParentID) && syncCopyDocumentCommand.Document.Parent != null)
                                        syncCopyDocumentCommand.Document.ParentID = syncCopyDocumentCommand.Document.Parent.CurrentID;
                                }

                                foreach (SyncMoveDocumentCommand syncMoveDocumentCommand in this.moveDocumentCommands)
                                {
                                    // Moves whose ParentID is already set are left unchanged.
                                    if (string.IsNullOrEmpty(syncMoveDocumentCommand.Document.ParentID) && syncMoveDocumentCommand.Document.Parent != null)
                                        syncMoveDocumentCommand.Document.ParentID = syncMoveDocumentCommand.Document.Parent.CurrentID;
                                }
							}
							else
							{
								// On the non-Arc path creates are filtered the same way, but
								// folder creation always goes through createFolder.
								foreach (SyncCreateFolderCommand cmd in this.createFolderCommands)
								{
									if ((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete))
									{
										cmd.StartDateTime = System.DateTime.Now;
										listNormalCfc.Add(cmd);
									}
								}
								// Called with no empty-list check and with ForceImmediateAlert.
								agreementCommunicator.createFolder(listNormalCfc, this.ForceImmediateAlert).ToArray();

                                // Even if move folder after creating, the folder tree in the target exchange still use the fake Id (which is source workspace Id), so we need reconstruct the folder tree.
                                // ILCWSB-38605
                                foreach (SyncCreateFolderCommand createFolderCommand in this.createFolderCommands)
                                {
                                    foreach (SyncMoveFolderCommand moveFolderCommand in this.moveFolderCommands)
                                    {
                                        // Unlike the Arc branch, relinking here needs only a
                                        // non-zero parent index equal to the created folder's
                                        // index. An already set ParentID is overwritten.
                                        if (moveFolderCommand.Folder != null && moveFolderCommand.Folder.Parent != null && moveFolderCommand.Folder.Parent.Id != null && moveFolderCommand.Folder.Parent.Id.Index != 0 &&
                                            createFolderCommand.Folder != null && createFolderCommand.Folder.Id != null)
                                        {
                                            long index = moveFolderCommand.Folder.Parent.Id.Index;
                                            if (index.Equals(createFolderCommand.Folder.Id.Index))
                                            {
                                                moveFolderCommand.Folder.ParentID = createFolderCommand.Folder.CurrentID;
                                                createFolderCommand.Folder.addChild(moveFolderCommand.Folder);
                                            }
                                        }
                                    }

                                    // Without the Arc API, created and moved documents are linked
                                    // to the new folder by matching the parent index with the
                                    // folder's index.
                                    foreach (SyncCreateDocumentCommand createDocumentCommand in this.createDocumentCommands)
                                    {
                                        // Every document create and move is compared with every
                                        // created folder, so F folders and D documents take F
                                        // times D comparisons.
                                        long index = createDocumentCommand.Document.Parent.Id.Index;
                                        if (index.Equals(createFolderCommand.Folder.Id.Index))
                                        {
                                            // The document is added to the folder's children
                                            // before its ParentID is set to the folder's
                                            // CurrentID.
                                            createFolderCommand.Folder.addChild(createDocumentCommand.Document);
                                            createDocumentCommand.Document.ParentID = createFolderCommand.Folder.CurrentID;
                                        }
                                    }

                                    foreach (SyncMoveDocumentCommand moveDocumentCommand in this.moveDocumentCommands)
                                    {
                                        long index = moveDocumentCommand.Document.Parent.Id.Index;
                                        if (index.Equals(createFolderCommand.Folder.Id.Index))
                                        {
                                            createFolderCommand.Folder.addChild(moveDocumentCommand.Document);
                                            moveDocumentCommand.Document.ParentID = createFolderCommand.Folder.CurrentID;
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
                            // The message is written to the console and the failure is also passed
                            // to HandleException before the map save.
                            Console.WriteLine(ex.Message);
							ILCException.HandleException(ex);
						}						
						SynchronizationManager.Instance.SaveSyncJobsMap(userName);
					}

					// Document creation runs after folder creation, so ParentIDs filled there are
					// in place when the creates are sent.
					if (this.createDocumentCommands.Count > 0)
					{
                        // Analytics count every queued create, including ones already Complete
                        // from an earlier run.
                        if (this.createDocumentCommands.Count > 0 && Workspace.ArcEnabled && Context.currentContext.User != null)
                            Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.AnalyticsEventSyncJobCreateDocument, new Dictionary<string, object>() { { "Count", this.createDocumentCommands.Count } });
						try
						{
							List<SyncCreateDocumentCommand> cdoeList = new List<SyncCreateDocumentCommand>();
							foreach (SyncCreateDocumentCommand cmd in this.createDocumentCommands)
							{
								// This filter decides which creates are sent; their ParentIDs were
								// filled during folder creation when that block ran.
								if ((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete))
								{
									cmd.StartDateTime = System.DateTime.Now;
									cdoeList.Add(cmd);
								}
							}

                            // With nothing pending, neither creation call runs and
                            // MarkForBulkDocumentUpload keeps its value.
                            if (cdoeList.Count > 0)
                            {
                                // The bulk-upload mark applies to one run only and is cleared
                                // after use, so later runs use CreateDocumentsBulk unless it is
                                // set again.
                                if (this.Workspace != null && this.Workspace.MarkForBulkDocumentUpload == true)
                                {
                                    // createDocumentBulkUpload takes only the list, while
                                    // CreateDocumentsBulk also takes the workspace.
                                    agreementCommunicator.createDocumentBulkUpload(cdoeList);
                                }
                                else
                                {
								agreementCommunicator.CreateDocumentsBulk(cdoeList, this.Workspace);
                                }
                                // Reset
                                this.Workspace.MarkForBulkDocumentUpload = false;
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
						SynchronizationManager.Instance.SaveSyncJobsMap(userName);
					}

					//Copy Document Commands
					if (this.copyDocumentCommands.Count > 0)
					{
						try
						{
							// The copy batch size defaults to 50 when the setting is missing,
							// unparseable, or zero or less.
							string batchSizeValue= BusinessConfiguration.GetConfigurationValue("BulkDocumentUpload_CopyAPIBatchSize");
                            // Int32.TryParse writes 0 on failure, so an unparseable value falls
                            // into the fallback below.
                            Int32 batchSizeOfCopyAPI=0;
                            if (!string.IsNullOrEmpty(batchSizeValue))
                            {
                                Int32.TryParse(batchSizeValue, out batchSizeOfCopyAPI);
                            }
                            // A setting of 0, -5 or a non-number gives batches of 50, and 20 gives
                            // batches of 20.
                            if (batchSizeOfCopyAPI <= 0)
                                batchSizeOfCopyAPI = 50;

                            // The full command list is split, including commands already Complete,
                            // so finished commands sit in their batch and are passed to
                            // CopyDocument again.
                            List<List<SyncCopyDocumentCommand>> splitSyncCopyDocumentCommandsList = SplitCopyDocumentList(this.copyDocumentCommands, batchSizeOfCopyAPI);
                            if (splitSyncCopyDocumentCommandsList != null && splitSyncCopyDocumentCommandsList.Count > 0)
                            {
                                // Each batch is one CopyDocument call followed by a save. A
                                // throwing batch ends the loop, and the remaining batches are not
                                // sent in this run.
                                foreach (List<SyncCopyDocumentCommand> copyDocList in splitSyncCopyDocumentCommandsList)
                                {
                                    if (copyDocList != null && copyDocList != null && copyDocList.Count > 0)
                                    {
                                        foreach(SyncCopyDocumentCommand cmd in copyDocList)
                                        {
                                            // Only pending commands get a start time, but the
                                            // whole batch list is passed to CopyDocument.
                                            if ((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete))
                                            {
                                                // The inner test repeats the Complete check and adds
                                                // Error, so only pending commands not in Error are
                                                // restamped.
                                                if (!cmd.hasStatus(SyncCommandStatus.Error) && !cmd.hasStatus(SyncCommandStatus.Complete))
                                                {
                                                    cmd.StartDateTime = System.DateTime.Now;
                                                }
                                            }
                                        }
                                        
                                        // The whole batch goes to CopyDocument, stamped or not.
                                        agreementCommunicator.CopyDocument(copyDocList);
                                        
                                        // Saving after each batch keeps the results of finished
                                        // batches if a later batch fails.
                                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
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
                            // Non-application errors are only written to the console here, and the
                            // job continues.
                            Console.WriteLine(ex.Message);
						}
						// Saved once more after the loop, which covers the case where a batch
						// threw and the failure was only written to the console.
						SynchronizationManager.Instance.SaveSyncJobsMap(userName);
					}

                    // ILCWSB-28849
						//Update the Workspace basic settings from ILC WSB - Add new API (Copy QnACategories)
					if (this.copyQnACategoriesCommands.Count > 0)
					{
                        // Q&A categories are copied after documents and before processes.
                        try
						{
                            List<SyncCopyQnACategoriesCommand> list = new List<SyncCopyQnACategoriesCommand>();
                            foreach (SyncCopyQnACategoriesCommand cmd in this.copyQnACategoriesCommands)
                            {
                                if (!((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete)))
                                {
                                    continue;
                                }
                                cmd.StartDateTime = System.DateTime.Now;
                                list.Add(cmd);
                            }
                            if (list.Count > 0)
                            {
                                // All pending Q&A category copies go in one call.
                                agreementCommunicator.CopyQnACategories(list);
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
						SynchronizationManager.Instance.SaveSyncJobsMap(userName);
					}

					// All commands regarding BPM handling in the sync job
					if (this.copyBPMProcessesCommands.Count > 0)
					{
						// BPM process copies run before case process copies and business process
						// copies.
						try
						{
							List<SyncCopyBPMProcessesCommand> list = new List<SyncCopyBPMProcessesCommand>();
							foreach (SyncCopyBPMProcessesCommand cmd in this.copyBPMProcessesCommands)
							{
								if (!((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete)))
								{
									continue;
								}
								cmd.StartDateTime = System.DateTime.Now;
								list.Add(cmd);
							}
							if (list.Count > 0)
							{
								// All pending BPM copies go in one call.
								agreementCommunicator.CopyBPMProcesses(list);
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
						SynchronizationManager.Instance.SaveSyncJobsMap(userName);
					}

					// ILCWSB-27293 Initiate/Copy case processes
					if (this.copyCaseProcessesCommands.Count > 0)
					{
						// Case processes are initiated or copied after BPM processes.
						try
						{
							List<SyncCopyCaseProcessesCommand> list = new List<SyncCopyCaseProcessesCommand>();
							foreach (SyncCopyCaseProcessesCommand cmd in this.copyCaseProcessesCommands)
							{
								if (!((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete)))
								{
									continue;
								}
								cmd.StartDateTime = System.DateTime.Now;
								list.Add(cmd);
							}
							if (list.Count > 0)
							{
								// All pending case process copies go in one call.
								agreementCommunicator.CopyCaseProcesses(list);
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
						SynchronizationManager.Instance.SaveSyncJobsMap(userName);
					}
                    
					// Business process copies come last of the process lists.
					if (this.copyBusinessProcessCommands.Count > 0)
					{
						try
						{
                            List<SyncCopyBusinessProcessCommand> list = new List<SyncCopyBusinessProcessCommand>();
							foreach (SyncCopyBusinessProcessCommand cmd in this.copyBusinessProcessCommands)
							{
								if (!((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete)))
								{
									continue;
								}
								cmd.StartDateTime = System.DateTime.Now;
								list.Add(cmd);
							}
                            if (list.Count > 0)
                            {
                                agreementCommunicator.CopyBusinessProcesses(list).ToArray();
                            }
						}
						catch (ILCBaseApplicationException ex)
						{
							throw ex;
						}
						catch (Exception ex)
						{
							// Failures here reach only the console, not HandleException, and the
							// map is still saved.
							Console.WriteLine(ex.Message);
						}
						SynchronizationManager.Instance.SaveSyncJobsMap(userName);
					}

                    // Naming rules are copied after all process copies and before moves and
                    // deletes.
                    if (this.copyNamingRuleCommands.Count > 0)
                    {
                        try
                        {
                            List<SyncCopyNamingRuleCommand> list = new List<SyncCopyNamingRuleCommand>();
                            foreach (SyncCopyNamingRuleCommand cmd in this.copyNamingRuleCommands)
                            {
                                if (!((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete)))
                                {
                                    continue;
                                }
                                cmd.StartDateTime = System.DateTime.Now;
                                list.Add(cmd);
                            }
                            if (list.Count > 0)
                            {
                                // All pending naming rule copies go in one call.
                                agreementCommunicator.CopyNamingRules(list);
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
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }

                    // Moves and deletes run after every create and copy block on both paths.
                    if (this.Workspace.ILArcEnabled)
                    {
                        // With the Arc API, moves and deletes of folders and documents go in a
                        // single MoveDelete call after all creates and copies, so the new parents
                        // already exist.
                        if (this.moveFolderCommands.Count > 0 || this.moveDocumentCommands.Count > 0 || this.deleteDocumentCommands.Count > 0 || this.deleteFolderCommands.Count > 0)
                        {
                            // Analytics, filtering and the combined call share this try, so an
                            // analytics failure skips the call for this run.
                            try
                            {
                                // These four analytics calls do not check ArcEnabled, unlike every
                                // other analytics call in this method.
                                if (this.moveFolderCommands.Count > 0 && Context.currentContext.User != null)
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.AnalyticsEventSyncJobMoveFolder, new Dictionary<string, object>() { { "Count", this.moveFolderCommands.Count } });
                                if (this.moveDocumentCommands.Count > 0 && Context.currentContext.User != null)
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.AnalyticsEventSyncJobMoveDocument, new Dictionary<string, object>() { { "Count", this.moveDocumentCommands.Count } });
                                if (this.deleteDocumentCommands.Count > 0 && Context.currentContext.User != null)
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.AnalyticsEventSyncJobDeleteDocument, new Dictionary<string, object>() { { "Count", this.deleteDocumentCommands.Count } });
                                if (this.deleteFolderCommands.Count > 0 && Context.currentContext.User != null)
                                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.AnalyticsEventSyncJobDeleteFolder, new Dictionary<string, object>() { { "Count", this.deleteFolderCommands.Count } });

                                // Each of the four lists is filtered the same way and stamped
                                // before the combined call.
                                List<SyncMoveFolderCommand> moveFolderList = new List<SyncMoveFolderCommand>();
                                foreach (SyncMoveFolderCommand cmd in this.moveFolderCommands)
                                {
                                    if ((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete))
                                    {
                                        cmd.StartDateTime = System.DateTime.Now;
                                        moveFolderList.Add(cmd);
                                    }
                                }
                                
                                List<SyncMoveDocumentCommand> moveDocumentList = new List<SyncMoveDocumentCommand>();
                                foreach (SyncMoveDocumentCommand cmd in this.moveDocumentCommands)
                                {
                                    if ((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete))
                                    {
                                        cmd.StartDateTime = System.DateTime.Now;
                                        moveDocumentList.Add(cmd);
                                    }   
                                }


                                List<SyncDeleteDocumentCommand> deleteDocumentList = new List<SyncDeleteDocumentCommand>();
                                foreach (SyncDeleteDocumentCommand cmd in this.deleteDocumentCommands)
                                {
                                    if ((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete))
                                    {
                                        cmd.StartDateTime = System.DateTime.Now;
                                        deleteDocumentList.Add(cmd);
                                    }
                                }


                                List<SyncDeleteFolderCommand> deleteFolderList = new List<SyncDeleteFolderCommand>();
                                foreach (SyncDeleteFolderCommand cmd in this.deleteFolderCommands)
                                {
                                    if ((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete))
                                    {
                                        cmd.StartDateTime = System.DateTime.Now;
                                        deleteFolderList.Add(cmd);
                                    }
                                }

                                // When every command is already Complete, MoveDelete is not called
                                // but the map is still saved.
                                if (moveFolderList.Count > 0 || moveDocumentList.Count > 0 || deleteDocumentList.Count > 0 || deleteFolderList.Count > 0)
                                {
                                // The argument order puts folder deletes before document deletes,
                                // the reverse of the order the lists are built in.
                                agreementCommunicator.MoveDelete(moveFolderList, moveDocumentList, deleteFolderList, deleteDocumentList, forceImmediateAlert).ToArray();
                                }
                                
                            }                            
                            catch (ILCBaseApplicationException ex)
                            {
                                throw ex;
                            }
                            catch (Exception ex)
                            {
                                // Non-application failures are written to the console only.
                                Console.WriteLine(ex.Message);
                            }
                            SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                        }                        
                    }
                    else
                    {
			            // Without the Arc API the order is: folder moves, document moves, document
			            // deletes, folder deletes.
			            if (this.moveFolderCommands.Count > 0)
			            {
                            // Each non-Arc kind has its own try and save, so a failed folder move
                            // still lets document moves and deletes run.
                            if (this.moveFolderCommands.Count > 0 && Workspace.ArcEnabled && Context.currentContext.User != null)
                                Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.AnalyticsEventSyncJobMoveFolder, new Dictionary<string, object>() { { "Count", this.moveFolderCommands.Count } });
				            try
				            {
					            List<SyncMoveFolderCommand> movFolderPMList = new List<SyncMoveFolderCommand>();
					            foreach (SyncMoveFolderCommand cmd in this.moveFolderCommands)
					            {
                                    if ((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending))
                                        && !cmd.hasStatus(SyncCommandStatus.Complete))
                                    {
                                        cmd.StartDateTime = System.DateTime.Now;
                                        movFolderPMList.Add(cmd);
                                    }
					            }
                                if (movFolderPMList.Count > 0)
                                {
					            agreementCommunicator.moveFolder(movFolderPMList).ToArray();
                                }
				            }
							catch (ILCBaseApplicationException ex)
							{
								throw ex;
							}		            
				            catch (Exception ex)
				            {
                                // Move failures here reach only the console.
                                Console.WriteLine(ex.Message);
				            }
				            SynchronizationManager.Instance.SaveSyncJobsMap(userName);
			            }
			            
                        // Document moves run after folder moves, so a document moved into a moved
                        // folder sees the folder's final place.
                        if (this.moveDocumentCommands.Count > 0)
			            {
                            if (this.moveDocumentCommands.Count > 0 && Workspace.ArcEnabled && Context.currentContext.User != null)
                                Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.AnalyticsEventSyncJobMoveDocument, new Dictionary<string, object>() { { "Count", this.moveDocumentCommands.Count } });
				            try
				            {
					            List<SyncMoveDocumentCommand> movDocPMList = new List<SyncMoveDocumentCommand>();
					            foreach (SyncMoveDocumentCommand cmd in this.moveDocumentCommands)
					            {
                                    if ((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending))
                                        && !cmd.hasStatus(SyncCommandStatus.Complete))
                                    {
                                        cmd.StartDateTime = System.DateTime.Now;
                                        movDocPMList.Add(cmd);
                                    }
					            }
                                if (movDocPMList.Count > 0)
                                {
					            agreementCommunicator.moveDocument(movDocPMList).ToArray();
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
				            SynchronizationManager.Instance.SaveSyncJobsMap(userName);
			            }

                        // Document deletes run after both kinds of move and before folder deletes.
                        if (this.deleteDocumentCommands.Count > 0)
                        {
                            if (this.deleteDocumentCommands.Count > 0 && Workspace.ArcEnabled && Context.currentContext.User != null)
                                Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.AnalyticsEventSyncJobDeleteDocument, new Dictionary<string, object>() { { "Count", this.deleteDocumentCommands.Count } });
				            try
				            {
					            List<SyncDeleteDocumentCommand> delDocPMList = new List<SyncDeleteDocumentCommand>();
					            foreach (SyncDeleteDocumentCommand cmd in this.deleteDocumentCommands)
					            {
                                    if ((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending))
                                        && !cmd.hasStatus(SyncCommandStatus.Complete))
                                    {
                                        cmd.StartDateTime = System.DateTime.Now;
                                        delDocPMList.Add(cmd);
                                    }
					            }
                                if (delDocPMList.Count > 0)
                                {
					            // The return value of deleteDocument is not used.
					            agreementCommunicator.deleteDocument(delDocPMList);
                                }
				            }
							catch (ILCBaseApplicationException ex)
							{
								throw ex;
							}
				            catch (Exception ex)
				            {
                                // Delete failures go to HandleException, while the move blocks
                                // only write to the console.
                                ILCException.HandleException(ex);
				            }
				            SynchronizationManager.Instance.SaveSyncJobsMap(userName);
				            
                        }

                        // Folder deletes are the last content change on the non-Arc path.
                        if (this.deleteFolderCommands.Count > 0)
                        {
                            if (this.deleteFolderCommands.Count > 0 && Workspace.ArcEnabled && Context.currentContext.User != null)
                                Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.AnalyticsEventSyncJobDeleteFolder, new Dictionary<string, object>() { { "Count", this.deleteFolderCommands.Count } });
				            try
				            {
					            List<SyncDeleteFolderCommand> delFolderPMList = new List<SyncDeleteFolderCommand>();
					            foreach (SyncDeleteFolderCommand cmd in this.deleteFolderCommands)
					            {
                                    if ((cmd.hasStatus(SyncCommandStatus.InProgress) || cmd.hasStatus(SyncCommandStatus.Pending))
						                && !cmd.hasStatus(SyncCommandStatus.Complete))
					                {
                                        cmd.StartDateTime = System.DateTime.Now;
                                        delFolderPMList.Add(cmd);
					                }
					            }
                                if (delFolderPMList.Count > 0)
                                {
					            // The return value of deleteFolder is not used.
					            agreementCommunicator.deleteFolder(delFolderPMList);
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
				            // Saved after folder deletes, before the sort order update.
				            SynchronizationManager.Instance.SaveSyncJobsMap(userName);
			            }
			        }

				    // ILCWSB-29223
					// update the sort order of multiple documents in one folder
					if (this.updateSortOrderCommands.Count > 0)
					{
					    // Sort order updates run after all moves and deletes on either path.
					    try
					    {
					        List <SyncUpdateSortOrderCommand> list = new List<SyncUpdateSortOrderCommand>();
					        foreach (SyncUpdateSortOrderCommand cmd in this.updateSortOrderCommands)
					        {
					            if (
					                !((cmd.hasStatus(SyncCommandStatus.InProgress) ||
					                   cmd.hasStatus(SyncCommandStatus.Pending)) && !cmd.hasStatus(SyncCommandStatus.Complete)))
					            {
					                continue;
					            }
					            cmd.StartDateTime = System.DateTime.Now;
					            list.Add(cmd);
					        }
					        if (list.Count > 0)
					        {
					            // All pending sort order commands go in one UpdateSortOrder call.
					            agreementCommunicator.UpdateSortOrder(list);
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
					    SynchronizationManager.Instance.SaveSyncJobsMap(userName);
					}

					// The same command list is walked again; this pass acts only on SetFrozen
					// commands.
					if (this.updateWorkspaceCommands.Count > 0)
					{
					    SyncUpdateWorkspaceCommand[] arrUpdWorkspaceCmd = this.updateWorkspaceCommands.ToArray();
						foreach (SyncUpdateWorkspaceCommand cmd in arrUpdWorkspaceCmd)
						{							
							// Freezing runs last, after all content and sort order changes. A
							// successful freeze clears the workspace's rollback flag, and a
							// failure marks the job as errored.
							if (cmd.SetFrozen)
							{
								// StartDateTime is set outside the try, unlike the unfreeze loop,
								// so it is stamped even when the call throws.
								cmd.StartDateTime = System.DateTime.Now;
								try
								{
									// There is no break here, so several SetFrozen commands mean
									// several freeze calls, one per command.
									ServerReport res = agreementCommunicator.FreezUnFreezIndex(cmd.Workspace.getWorkSpaceID(),FREEZEUNFREEZEINDEX.FREEZE);
									if (res.CommandStatus == SyncCommandStatus.Complete)
									{
										cmd.setStatus(SyncCommandStatus.Complete);
										cmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(res.Code, res.SubCode, Common.Utilities.ErrorCodeDestination.SyncReportLog);
										cmd.EndDateTime = System.DateTime.Now;

										Context.currentContext.User.RemoveIsRollbackRequiredFromDictionary(this.Workspace.getWorkSpaceID());
									}
									else
									{
										cmd.setStatus(SyncCommandStatus.Error);										
										cmd.EndDateTime = System.DateTime.Now;
										cmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(res.Code, res.SubCode, Common.Utilities.ErrorCodeDestination.SyncReportLog);
										// The job is flagged directly, and the error scan below
										// finds the same Error status on this command.
										this.hasAnyCommandErroredOut = true;
									}
								}
								catch (ILCBaseApplicationException ex)
								{
									throw ex;
								}
								catch (Exception ex)
								{
									// A non-application failure leaves this command's status
									// unchanged and does not set the error flag, and no map save
									// follows this loop.
									Console.WriteLine(ex.Message);
								}
							}											
						}
					}
				}

			    // The first five checks always run. Each later check runs only while no error has
			    // been found, so the scan stops at the first command in Error.
			    foreach (SyncCreateWorkspaceCommand createWorkspaceCommand in this.createWorkspaceCommands)
			    {
			        if (createWorkspaceCommand.hasStatus(SyncCommandStatus.Error))
			        {
			            // The flag may already be true from the unfreeze or freeze loops; these
			            // checks only ever set it to true.
			            hasAnyCommandErroredOut = true;
			            break;
			        }
			    }

			    foreach (SyncUpdateWorkspaceCustomFieldsValueCommand updateWorkspaceCustomFieldsValueCommand in this.updateWorkspaceCustomFieldsValueCommands)
			    {
			        if (updateWorkspaceCustomFieldsValueCommand.hasStatus(SyncCommandStatus.Error))
			        {
			            hasAnyCommandErroredOut = true;
			            break;
			        }
			    }

                foreach (SyncUpdateWorkspaceCommand updateWorkspaceCommand in this.updateWorkspaceCommands)
                {
                    if (updateWorkspaceCommand.hasStatus(SyncCommandStatus.Error))
                    {
                        hasAnyCommandErroredOut = true;
                        break;
                    }
                }
                foreach (SyncUpdateWorkspaceDataCommand updateWorkspaceDataCommand in this.updateWorkspaceDataCommands)
                {
                    if (updateWorkspaceDataCommand.hasStatus(SyncCommandStatus.Error))
                    {
                        hasAnyCommandErroredOut = true;
                        break;
                    }
                }
                foreach (SyncUpdateWorkspaceSettingsDataCommand updateWorkspaceSettingsDataCommand in this.updateWorkspaceSettingsDataCommands)
                {
                    if (updateWorkspaceSettingsDataCommand.hasStatus(SyncCommandStatus.Error))
                    {
                        hasAnyCommandErroredOut = true;
                        break;
                    }
                }
                // From here on, each list is scanned only while no Error has been found. The
                // result matches a full scan, since the flag is never reset, and the scan covers
                // every command list run above.
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCopyCustomFieldDefinitionCommand copyCustomFieldDefinitionCommand in this.copyCustomFieldDefCommands)
                    {
                        if (copyCustomFieldDefinitionCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCopyWorkspaceSettingsDataCommand copyWorkspaceSettingsDataCommand in this.copyWorkspaceSettingsDataCommands)
                    {
                        if (copyWorkspaceSettingsDataCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCopySplashSettingsCommand copySplashSettingsCommand in this.copySplashSettingsCommands)
                    {
                        if (copySplashSettingsCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCopyFooterSettingsCommand copyFooterSettingsCommand in this.copyFooterSettingsCommands)
                    {
                        if (copyFooterSettingsCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCopyQnACategoriesCommand copyQnACategoriesCommand in this.copyQnACategoriesCommands)
                    {
                        if (copyQnACategoriesCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCopyCaseProcessesCommand copyCaseProcessesCommand in this.copyCaseProcessesCommands)
                    {
                        if (copyCaseProcessesCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCopyBPMProcessesCommand copyBPMProcessesCommand in this.copyBPMProcessesCommands)
                    {
                        if (copyBPMProcessesCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCopyNamingRuleCommand copyNamingRuleCommand in this.copyNamingRuleCommands)
                    {
                        if (copyNamingRuleCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    // The user and group lists include the update and delete commands added by
                    // duplicate matching, so their outcomes count too.
                    foreach (SyncCreateUserCommand createUserCommand in createUserCommands)
                    {
                        if (createUserCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncUpdateUserCommand updateUserCommand in updateUserCommands)
                    {
                        if (updateUserCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncDeleteUserCommand deleteUserCommand in deleteUserCommands)
                    {
                        if (deleteUserCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCreateGroupCommand createGroupCommand in createGroupCommands)
                    {
                        if (createGroupCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncUpdateGroupCommand updateGroupCommand in updateGroupCommands)
                    {
                        if (updateGroupCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }

                if (!hasAnyCommandErroredOut)
                {
                    // Tranche commands are scanned whether or not IsAVEnabled let them be sent.
                    foreach (SyncUpdateTrancheGroupRelationshipCommand updateTranchGroupCommand in updateTranchCommands)
                    {
                        if (updateTranchGroupCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }

                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncDeleteGroupCommand deleteGroupCommand in deleteGroupCommands)
                    {
                        if (deleteGroupCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCopyDocumentCommand copyDocumentCommand in copyDocumentCommands)
                    {
                        if (copyDocumentCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCreateDocumentCommand createDocumentCommand in createDocumentCommands)
                    {
                        if (createDocumentCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCreateFolderCommand createFolderCommand in createFolderCommands)
                    {
                        if (createFolderCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncCopyBusinessProcessCommand copyBusinessProcessCommand in copyBusinessProcessCommands)
                    {
                        if (copyBusinessProcessCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncDeleteDocumentCommand deleteDocumentCommand in deleteDocumentCommands)
                    {
                        if (deleteDocumentCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncDeleteFolderCommand deleteFolderCommand in deleteFolderCommands)
                    {
                        if (deleteFolderCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncMoveDocumentCommand moveDocumentCommand in moveDocumentCommands)
                    {
                        if (moveDocumentCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncMoveFolderCommand moveFolderCommand in moveFolderCommands)
                    {
                        if (moveFolderCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncUpdateDocumentCommand updateDocumentCommand in updateDocumentCommands)
                    {
                        if (updateDocumentCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncUpdateFolderCommand updateFolderCommand in updateFolderCommands)
                    {
                        if (updateFolderCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncUpdateSortOrderCommand updateSortOrderCommand in updateSortOrderCommands)
                    {
                        if (updateSortOrderCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncUpdateFolderPermissionCommand updateFolderPermissionCommand in updFolPermCommands)
                    {
                        if (updateFolderPermissionCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
                if (!hasAnyCommandErroredOut)
                {
                    foreach (SyncUpdateDocumentPermissionCommand updateDocumentPermissionCommand in updDocPermCommands)
                    {
                        if (updateDocumentPermissionCommand.hasStatus(SyncCommandStatus.Error))
                        {
                            hasAnyCommandErroredOut = true;
                            break;
                        }
                    }
                }
				// EndDateTime is set before the report logs are generated so that they include it.
				this.EndDateTime = System.DateTime.Now;
				// The error flag is final by this point, and the sync report is generated before
				// the index report; both paths are kept on the job.
				generatedSyncReportLogFilePath = generateSyncReportLogFile();
                // Stored on the job next to the sync report path.
                generatedIndexReportLogFilePath = generateIndexReportLogFile();
                // Import results get status reports from the final group and user commands,
                // including those completed by duplicate matching. They are then cleared so a
                // later job does not report them again.
                if (this.Workspace.ImportedResults != null)
                {
                    // Each import result is matched to group or user commands by its object type;
                    // results of other types get no report but are still cleared.
                    foreach (var importResult in this.Workspace.ImportedResults)
                    {
                        if (importResult.ImportObjectType == ImportObjectTypes.Groups)
                        {
                            // Only create and update commands are passed, so delete commands never
                            // appear in import status reports.
                            importResult.GenerateGroupStatusReport(this.createGroupCommands, this.updateGroupCommands);
                        }
                        else if (importResult.ImportObjectType == ImportObjectTypes.Users)
                        {
                            importResult.GenerateUserStatusReport(this.createUserCommands, this.updateUserCommands);
                        }
                    }
                    // Cleared after reporting, so the same results are not reported by the next
                    // job on this workspace object.
                    this.Workspace.ImportedResults.Clear();
                }

                // The shared static status list gets an inprogress entry for this workspace when
                // none exists. An existing entry for it that is already completed is removed.
                if (this.Workspace.PDFLinkRemappingEnabled)
                {
                    // The status list is a static field shared by all jobs and is created by the
                    // first job that needs it.
                    if (Lanvivio.Platform.PDFLinkRemapping.PDFLinkMappingStatus.pdfLinkRemappingStatus == null)
                    {
                        Lanvivio.Platform.PDFLinkRemapping.PDFLinkMappingStatus.pdfLinkRemappingStatus = new List<PDFLinkRemapping.PDFLinkMappingStatus.LinkReMappingStatus>();
                        Lanvivio.Platform.PDFLinkRemapping.PDFLinkMappingStatus.pdfLinkRemappingStatus.Add(new PDFLinkRemapping.PDFLinkMappingStatus.LinkReMappingStatus(this.WorkspaceID, PDFLinkRemappingStatus.FirstPassStarted));
                    }
                    else
                    {
                        // An explicit enumerator walks the list. After Remove the loop breaks at
                        // once, so the enumerator is never advanced over the changed list, which
                        // would throw.
                        var enumerator = Lanvivio.Platform.PDFLinkRemapping.PDFLinkMappingStatus.pdfLinkRemappingStatus.GetEnumerator();
                        Boolean isPresent = false;
                        while(enumerator.MoveNext())
                        {
                            if (enumerator.Current.workspaceId == this.workspaceID)
                            {
                                // An entry in any state other than SecondPassCompleted is left as
                                // it is, and no new entry is added.
                                isPresent = true;
                                if (enumerator.Current.linkMappingStatus == PDFLinkRemappingStatus.SecondPassCompleted)
                                {
                                    // A removed SecondPassCompleted entry still counts as present,
                                    // so no FirstPassStarted entry replaces it in this run.
                                    Lanvivio.Platform.PDFLinkRemapping.PDFLinkMappingStatus.pdfLinkRemappingStatus.Remove(enumerator.Current);
                                    break;
                                }
                                
                            }
                        }
                        if (!isPresent)
                        Lanvivio.Platform.PDFLinkRemapping.PDFLinkMappingStatus.pdfLinkRemappingStatus.Add(new PDFLinkRemapping.PDFLinkMappingStatus.LinkReMappingStatus(this.WorkspaceID, PDFLinkRemappingStatus.FirstPassStarted));
                    }
                }
                
			}
			catch (SessionExpiredException ex)
			{
				// HandleException runs first, then the map is saved, so the statuses reached by
				// finished blocks survive the expired session.
				ILCException.HandleException(ex);
				SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                // After a failed run the workspace is dropped from cache, so the next access
                // reloads it rather than using partly updated state.
                Workspace.RemoveWorkspaceFromCache();
				// The exception is stored on the job instead of being rethrown, so the caller
				// reads the failure from UnhandleException.
				this.UnhandleException = ex;
			}
			catch (ILCBaseApplicationException exp)
			{
				// An application exception rethrown by any block lands here after that block's own
				// save was skipped; this save records the statuses reached so far.
				ILCException.HandleException(exp);
				SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                // Same cleanup as for an expired session: the map is saved, the workspace is
                // dropped from cache and the exception is kept on the job.
                Workspace.RemoveWorkspaceFromCache();
				this.UnhandleException = exp;
			}
			finally
			{
				// Stop the session refresh call once the sync job execution get completed
				if ((!string.IsNullOrEmpty(sessionRefreshRequestID)) && (Context.currentContext != null) && (Context.currentContext.User != null))
					Context.currentContext.User.StopRefreshSession(sessionRefreshRequestID);
			}
		}
	}
}
