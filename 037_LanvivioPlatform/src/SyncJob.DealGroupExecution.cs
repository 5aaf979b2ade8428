/*
 * Sends one deal group's pending sync commands through its communicator in a fixed sequence of
 * steps, then records whether any command ended in error and writes two report logs.
 * ExecuteDealGroup reads the job's command lists, filters each list by status, groups some
 * commands by deal, and calls the matching communicator method. Later steps depend on earlier
 * ones. Working group members and investor contacts are generated only for deals and allocations
 * whose own call left them Complete, and these generated commands are appended to the job's lists
 * so the final error check sees them. SynchronizationManager.Instance.SaveSyncJobsMap is called at
 * the start, after each step that has commands, and in the outer handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.SyncManager;
using System.Globalization;

namespace Lanvivio.Platform
{
    public partial class SyncJob : AbstractSyncJob
    {
        /// <summary>
        /// Executes synchronization of all the items in the dealGroup
        /// </summary>
        private void ExecuteDealGroup()
        {
            // A null deal group leaves the job untouched: there is no context binding, no status
            // change and no save.
            if (DMSDealGroup == null)
            {
                // Because userName is assigned only below this return, it keeps whatever value it
                // held before this call.
                return;
            }

            //bind the SyncJob context to current thread
            SyncJobContext.bind();
            // The user name captured here is passed to every SaveSyncJobsMap call in this method.
            userName = Context.currentContext.User.Name;
            // The thread culture changes only when the user has a non-empty language preference
            // and SynchronizationManager.SyncJobThread is set. Otherwise the thread keeps its
            // current culture for the whole run.
            if (!String.IsNullOrEmpty(Context.currentContext.User.LanguagePreference) &&
                Context.currentContext.User.LanguagePreference.Length > 0)
            {
                // The culture is set on the thread object held by
                // SynchronizationManager.SyncJobThread, not through CultureInfo.CurrentCulture, so
                // it applies to that thread whichever thread runs this method.
                if (SynchronizationManager.SyncJobThread != null)
                {
                    // CultureInfo throws CultureNotFoundException for an unknown name. This runs
                    // before the try, so a bad preference ends the method before the job is marked
                    // RUNNING.
                    SynchronizationManager.SyncJobThread.CurrentCulture = new System.Globalization.CultureInfo(Context.currentContext.User.LanguagePreference);
                }
            }
            // The start time and RUNNING status are saved before any remote call.
            StartDateTime = DateTime.Now;
            // setStatus runs before the save, so the map written next already holds the Updating
            // status together with the new StartDateTime.
            setStatus(SyncJobStatus.Updating);
            SynchronizationManager.Instance.SaveSyncJobsMap(userName);

            // Everything from getting the communicator to writing the reports runs inside this
            // try. An ILCBaseApplicationException from any of these stages therefore lands in the
            // handlers at the end of the method.
            try
            {
                // getCommunicator is called once, and that same communicator serves every step of
                // this run.
                ICommunicator comm = DMSDealGroup.getCommunicator();
                // With no communicator nothing is sent, and this method leaves the end time and
                // both report paths unset.
                if (comm != null)
                {
                    #region CRM Organization
                    //Create CRM Organizations
                    if (createCrmOrganizationCommands.Count > 0)
                    {
                        // Each step has its own try. A general exception thrown partway through a
                        // step skips the remaining sends of that step only.
                        try
                        {
                            //update Organizations start date time.
                            List<SyncCreateCrmOrganizationCommand> commandsWithoutParent = new List<SyncCreateCrmOrganizationCommand>();
                            // Both lists keep the relative order the commands have in
                            // createCrmOrganizationCommands, so within each call commands are sent
                            // in list order.
                            List<SyncCreateCrmOrganizationCommand> commandsWithParent = new List<SyncCreateCrmOrganizationCommand>();


                            // Example: with A (no parent), B (parent A) and C (no parent) in that
                            // order, commandsWithoutParent is [A, C] and commandsWithParent is
                            // [B], which gives two calls.
                            foreach (SyncCreateCrmOrganizationCommand command in createCrmOrganizationCommands)
                            {


                                // hasStatus is tested for several values, so a command may carry
                                // more than one. PENDING and IN_PROGRESS commands are picked up,
                                // and one that also reports SUCCESSFUL is left out so it is not
                                // sent again. Every step below uses the same filter before
                                // stamping StartDateTime.
                                if (command.hasStatus(SyncCommandStatus.InProgress) || command.hasStatus(SyncCommandStatus.Pending))
                                {
                                    if (!command.hasStatus(SyncCommandStatus.Complete))
                                    {
                                        // Every selected command is stamped with its own
                                        // DateTime.Now while the lists are built, before any call
                                        // of this step is made. StartDateTime therefore marks when
                                        // the command was selected, not when its batch went out.
                                        command.StartDateTime = DateTime.Now;
                                        // A command whose business object is not a CrmOrganization
                                        // gets a start time but is never sent.
                                        CrmOrganization crmOrganization = command.InternalBusinessObject as CrmOrganization;
                                        if (crmOrganization != null)
                                        {
                                            // Keep this order. Organizations with no parent go in
                                            // the first call and those with a parent in the
                                            // second, so a top-level parent created in this job is
                                            // sent before the organizations under it. Only one
                                            // level is split: a child and its own child both land
                                            // in the second call.
                                            if (crmOrganization.ParentCrmOrganization == null)
                                            {
                                                commandsWithoutParent.Add(command);
                                            }
                                            else
                                            {
                                                commandsWithParent.Add(command);
                                            }
                                        }

                                    }
                                }

                            }

                            // The Count checks keep the communicator from being called with an
                            // empty list, for example when every command was already Complete.
                            if (commandsWithoutParent.Count > 0)
                            {
                                // If this first call throws a general exception, the second call
                                // is skipped because both calls share one try. Organizations with
                                // a parent then stay unsent in this run.
                                comm.CreateCrmOrganizations(commandsWithoutParent);
                            }
                            if (commandsWithParent.Count > 0)
                            {
                                comm.CreateCrmOrganizations(commandsWithParent);
                            }



                        }
                        catch (ILCBaseApplicationException calderixBaseAppEx)
                        {
                            // An application exception is rethrown to the outer handler, which
                            // ends the job. Every later step, the errored-out check and both
                            // report logs are then skipped. Any other exception is only handled
                            // below, and the job goes on to the next step. The same pattern is
                            // used in every step of this method.
                            throw calderixBaseAppEx;
                        }
                        catch (Exception ex)
                        {
                            // Handling the exception here lets later steps run even though some
                            // commands of this step may never have been sent.
                            ILCException.HandleException(ex);
                        }
                        // Saving the map after each step records the statuses reached so far, so
                        // they are kept if a later step fails. This save runs after a handled
                        // exception too. A rethrown one skips it and is saved by the outer handler
                        // instead.
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }
                    #endregion

                    #region Update Crm Organization
                    //Update CRM Organizations
                    if (updateCrmOrganizationCommands.Count > 0)
                    {
                        try
                        {
                            //update Organizations start date time.
                            List<SyncUpdateCrmOrganizationCommand> commandsWithoutParent = new List<SyncUpdateCrmOrganizationCommand>();
                            List<SyncUpdateCrmOrganizationCommand> commandsWithParent = new List<SyncUpdateCrmOrganizationCommand>();


                            foreach (SyncUpdateCrmOrganizationCommand command in updateCrmOrganizationCommands)
                            {

                                if (command.hasStatus(SyncCommandStatus.InProgress) || command.hasStatus(SyncCommandStatus.Pending))
                                {
                                    if (!command.hasStatus(SyncCommandStatus.Complete))
                                    {
                                        command.StartDateTime = DateTime.Now;
                                        CrmOrganization crmOrganization = command.InternalBusinessObject as CrmOrganization;
                                        if (crmOrganization != null)
                                        {
                                            // This uses the same split as creation: organizations
                                            // without a parent are updated in a call before those
                                            // with one. A command whose object is not a
                                            // CrmOrganization is stamped but not sent.
                                            if (crmOrganization.ParentCrmOrganization == null)
                                            {
                                                commandsWithoutParent.Add(command);
                                            }
                                            else
                                            {
                                                commandsWithParent.Add(command);
                                            }
                                        }
                                    }
                                }

                            }

                            if (commandsWithoutParent.Count > 0)
                            {
                                // As with creation, a general exception from this first update
                                // call skips the update call for organizations that have a parent.
                                comm.UpdateCrmOrganizations(commandsWithoutParent);
                            }
                            if (commandsWithParent.Count > 0)
                            {
                                comm.UpdateCrmOrganizations(commandsWithParent);
                            }

                        }
                        catch (ILCBaseApplicationException calderixBaseAppEx)
                        {
                            throw calderixBaseAppEx;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        // The map is saved even when this step sent nothing, for example when no
                        // command passed the filter.
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }
                    #endregion

                    #region Create Crm Contact

                    //Create CRM Contacts for Organizations which are already available on CW 
                    if (createCrmContactCommands.Count > 0)
                    {
                        try
                        {
                            // A new helper is built for each run. This method sets no
                            // StartDateTime on contact creation commands, so any stamping depends
                            // on the helper or the communicator.
                            CrmContactHelper crmContactHelper = new CrmContactHelper();
                            // This method applies no status filter here. Contact creations are
                            // sent in the groups the helper returns, one call per non-empty group.
                            IEnumerable<List<SyncCreateCrmContactCommand>> crmContactsToCreate = crmContactHelper.GetCrmContactCreateList(createCrmContactCommands);
                            // Groups are sent in the order the helper yields them. A general
                            // exception from one call skips every group after it.
                            foreach (List<SyncCreateCrmContactCommand> crmContacts in crmContactsToCreate)
                            {
                                // Empty groups are skipped, so the communicator never receives an
                                // empty contact list.
                                if (crmContacts.Count > 0)
                                {
                                    comm.CreateCrmContacts(crmContacts);
                                }
                            }

                        }
                        catch (ILCBaseApplicationException calderixBaseAppEx)
                        {
                            throw calderixBaseAppEx;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }
                    #endregion

                    #region Update Crm Contact
                    //Update CRM Contacts
                    if (updateCrmContactCommands.Count > 0)
                    {
                        try
                        {

                            // Unlike contact creation, contact updates use the same filter as the
                            // organization steps: Pending or InProgress, and not Complete.
                            List<SyncUpdateCrmContactCommand> toBeUpdatedContacts = new List<SyncUpdateCrmContactCommand>();

                            foreach (SyncUpdateCrmContactCommand command in updateCrmContactCommands)
                            {
                                if (command.hasStatus(SyncCommandStatus.InProgress) || command.hasStatus(SyncCommandStatus.Pending))
                                {
                                    if (!command.hasStatus(SyncCommandStatus.Complete))
                                    {
                                        // Stamping happens while the list is collected, so every
                                        // selected command has a start time even if the single
                                        // call below throws.
                                        command.StartDateTime = DateTime.Now;
                                        toBeUpdatedContacts.Add(command);

                                    }
                                }
                            }

                            if (toBeUpdatedContacts.Count > 0)
                            {
                                // Contact updates are sent in one call, with no grouping.
                                comm.UpdateCrmContacts(toBeUpdatedContacts);
                            }
                        }
                        catch (ILCBaseApplicationException calderixBaseAppEx)
                        {
                            throw calderixBaseAppEx;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }
                    #endregion

                    // These lists are declared outside the deal steps because the working group
                    // member steps further down reuse them. They hold only the commands selected
                    // in this run.
                    List<SyncCreateDealCommand> toBeCreated = new List<SyncCreateDealCommand>();
                    List<SyncUpdateDealCommand> toBeUpdated = new List<SyncUpdateDealCommand>();

                    if (createDealCommands.Count > 0)
                    {
                        try
                        {
                            foreach (SyncCreateDealCommand command in createDealCommands)
                            {
                                // Pending is tested before InProgress here, the reverse of the
                                // organization steps. The result is the same because either status
                                // is enough.
                                if (command.hasStatus(SyncCommandStatus.Pending) || command.hasStatus(SyncCommandStatus.InProgress))
                                {
                                    if (!command.hasStatus(SyncCommandStatus.Complete))
                                    {
                                        command.StartDateTime = DateTime.Now;
                                        // A command joins toBeCreated before CreateDeals runs, so
                                        // it stays in the list even when that call fails.
                                        toBeCreated.Add(command);
                                    }
                                }
                            }
                            // If no command passes the filter, CreateDeals is not called, and the
                            // working group member step below finds toBeCreated empty and does
                            // nothing.
                            if (toBeCreated.Count > 0)
                            {
                                // All selected deal creations go in a single call.
                                comm.CreateDeals(toBeCreated);
                            }
                        }
                        catch (ILCBaseApplicationException calderixBaseAppEx)
                        {
                            throw calderixBaseAppEx;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }

                    // Deal updates run after deal creations. A general exception during creation
                    // does not stop this step; only an ILCBaseApplicationException would.
                    if (updateDealCommands.Count > 0)
                    {
                        try
                        {
                            foreach (SyncUpdateDealCommand command in updateDealCommands)
                            {
                                if (command.hasStatus(SyncCommandStatus.Pending) || command.hasStatus(SyncCommandStatus.InProgress))
                                {
                                    if (!command.hasStatus(SyncCommandStatus.Complete))
                                    {
                                        command.StartDateTime = DateTime.Now;
                                        toBeUpdated.Add(command);
                                    }
                                }
                            }
                            if (toBeUpdated.Count > 0)
                            {
                                // All selected deal updates go in a single call.
                                comm.UpdateDeal(toBeUpdated);
                            }
                        }
                        catch (ILCBaseApplicationException calderixBaseAppEx)
                        {
                            throw calderixBaseAppEx;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }

                    // This map holds one list per deal key. Example: selected commands for deals
                    // 7, 7 and 9 give keys "7" and "9" with lists of two and one command, so
                    // CreateTrancheDetails is called twice.
                    Dictionary<string, List<SyncCreateTrancheDetailCommand>> dictToBeCreated = new Dictionary<string, List<SyncCreateTrancheDetailCommand>>();
                    // This variable holds the list found for the current command's deal. It is
                    // reset to null before each lookup.
                    List<SyncCreateTrancheDetailCommand> trancheDetailsToBeCreated = null;
                    if (createTrancheDetailCommands.Count > 0)
                    {
                        try
                        {
                            foreach (SyncCreateTrancheDetailCommand command in createTrancheDetailCommands)
                            {
                                if (command.hasStatus(SyncCommandStatus.Pending) || command.hasStatus(SyncCommandStatus.InProgress))
                                {
                                    if (!command.hasStatus(SyncCommandStatus.Complete))
                                    {
                                        command.StartDateTime = DateTime.Now;
                                        trancheDetailsToBeCreated = null;
                                        // Tranche details are grouped by DealID as a string. The
                                        // same string is passed to the communicator, so each deal
                                        // gets one call. An item whose Parent is null throws here,
                                        // and the handler then ends this step for every command.
                                        dictToBeCreated.TryGetValue(command.TrancheDetailItem.Parent.DealID.ToString(), out trancheDetailsToBeCreated);
                                        // A null result means this is the first selected command
                                        // for the deal, so a new list is created and stored under
                                        // the deal key. Later commands for that deal are appended
                                        // to the stored list.
                                        if (trancheDetailsToBeCreated == null)
                                        {
                                            trancheDetailsToBeCreated = new List<SyncCreateTrancheDetailCommand>();
                                            trancheDetailsToBeCreated.Add(command);
                                            // The key is built again with the same expression, so
                                            // it matches the key used by the TryGetValue lookup
                                            // above.
                                            dictToBeCreated.Add(command.TrancheDetailItem.Parent.DealID.ToString(), trancheDetailsToBeCreated);
                                        }
                                        else
                                        {
                                            trancheDetailsToBeCreated.Add(command);
                                        }
                                    }
                                }
                            }
                            if (dictToBeCreated.Count > 0)
                            {
                                // There is one call per distinct key. A general exception from one
                                // call leaves the deals not yet reached unsent.
                                foreach (KeyValuePair<string, List<SyncCreateTrancheDetailCommand>> pair in dictToBeCreated)
                                {
                                    comm.CreateTrancheDetails(pair.Key, pair.Value);
                                }
                            }
                        }
                        catch (ILCBaseApplicationException calderixBaseAppEx)
                        {
                            throw calderixBaseAppEx;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }

                    // Two maps keep pro-rata updates apart from all other tranche detail updates.
                    // Both maps are keyed by DealID as a string.
                    Dictionary<string, List<SyncUpdateTrancheDetailCommand>> dictProRataToBeUpdated = new Dictionary<string, List<SyncUpdateTrancheDetailCommand>>();
                    Dictionary<string, List<SyncUpdateTrancheDetailCommand>> dictAllOrNothingToBeUpdated = new Dictionary<string, List<SyncUpdateTrancheDetailCommand>>();

                    // This step runs after tranche detail creation, so within a run a deal's new
                    // tranche details are sent before its tranche detail updates.
                    if (updateTrancheDetailCommands.Count > 0)
                    {
                        try
                        {

                            foreach (SyncUpdateTrancheDetailCommand command in updateTrancheDetailCommands)
                            {
                                if (command.hasStatus(SyncCommandStatus.Pending) || command.hasStatus(SyncCommandStatus.InProgress))
                                {
                                    if (!command.hasStatus(SyncCommandStatus.Complete))
                                    {
                                        // Stamping happens before the lending type is read. A
                                        // command whose Parent or DealDetails is null gets a start
                                        // time, then throws when LendingType is read, and the
                                        // general handler ends this step.
                                        command.StartDateTime = DateTime.Now;
                                        // Only the exact, case-sensitive string "PRO_RATA" selects
                                        // the one-per-call path. Any other value, null included,
                                        // goes into the all-or-nothing batches.
                                        if (command.TrancheDetailItem.Parent.DealDetails.LendingType == "PRO_RATA")
                                        {
                                            List<SyncUpdateTrancheDetailCommand> trancheDetailsToBeUpdated = null;
                                            // Grouping follows the same per-deal key as creation,
                                            // kept in two separate maps by lending type.
                                            dictProRataToBeUpdated.TryGetValue(command.TrancheDetailItem.Parent.DealID.ToString(), out trancheDetailsToBeUpdated);
                                            // The lookup and insert follow the same first-command
                                            // pattern as tranche detail creation.
                                            if (trancheDetailsToBeUpdated == null)
                                            {
                                                trancheDetailsToBeUpdated = new List<SyncUpdateTrancheDetailCommand>();
                                                trancheDetailsToBeUpdated.Add(command);
                                                dictProRataToBeUpdated.Add(command.TrancheDetailItem.Parent.DealID.ToString(), trancheDetailsToBeUpdated);
                                            }
                                            else
                                            {
                                                trancheDetailsToBeUpdated.Add(command);
                                            }
                                        }
                                        else
                                        {
                                            List<SyncUpdateTrancheDetailCommand> trancheDetailsToBeUpdated = null;
                                            dictAllOrNothingToBeUpdated.TryGetValue(command.TrancheDetailItem.Parent.DealID.ToString(), out trancheDetailsToBeUpdated);
                                            if (trancheDetailsToBeUpdated == null)
                                            {
                                                trancheDetailsToBeUpdated = new List<SyncUpdateTrancheDetailCommand>();
                                                trancheDetailsToBeUpdated.Add(command);
                                                dictAllOrNothingToBeUpdated.Add(command.TrancheDetailItem.Parent.DealID.ToString(), trancheDetailsToBeUpdated);
                                            }
                                            else
                                            {
                                                trancheDetailsToBeUpdated.Add(command);
                                            }
                                        }
                                    }
                                }
                            }
                            // Per deal, the all-or-nothing batches are sent before any pro-rata
                            // update. Pro-rata updates go one command per call. A PRO_RATA deal
                            // with three tranche updates makes three calls, while any other deal
                            // with three makes one.
                            if (dictAllOrNothingToBeUpdated.Count > 0)
                            {
                                // Each non-pro-rata deal gets one call that carries all of its
                                // selected commands.
                                foreach (KeyValuePair<string, List<SyncUpdateTrancheDetailCommand>> pair in dictAllOrNothingToBeUpdated)
                                {
                                    comm.UpdateTrancheDetails(pair.Key, pair.Value);
                                }
                            }
                            // If an all-or-nothing call throws a general exception, no pro-rata
                            // update is sent in this run, because both loops share one try.
                            if (dictProRataToBeUpdated.Count > 0)
                            {
                                foreach (KeyValuePair<string, List<SyncUpdateTrancheDetailCommand>> pair in dictProRataToBeUpdated)
                                {
                                    foreach (SyncUpdateTrancheDetailCommand syncUpdateTrancheDetailCommand in pair.Value)
                                    {
                                        // A new single-item list is built for each command, so
                                        // each list handed to the communicator is never changed by
                                        // this method afterwards.
                                        List<SyncUpdateTrancheDetailCommand> syncUpdateTrancheDetailCommandList = new List<SyncUpdateTrancheDetailCommand>();
                                        syncUpdateTrancheDetailCommandList.Add(syncUpdateTrancheDetailCommand);
                                        comm.UpdateTrancheDetails(pair.Key, syncUpdateTrancheDetailCommandList);
                                    }
                                }
                            }
                        }
                        catch (ILCBaseApplicationException calderixBaseAppEx)
                        {
                            throw calderixBaseAppEx;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }

                    // This step iterates toBeCreated from the deal creation step, not
                    // createDealCommands. Deals not selected in this run never get members here.
                    if (toBeCreated.Count > 0)
                    {
                        try
                        {
                            foreach (SyncCreateDealCommand command in toBeCreated)
                            {
                                // This relies on CreateDeals having set the command's outcome, and
                                // only deals created successfully get working group members. The
                                // loop still runs when CreateDeals threw an exception that was
                                // handled above.
                                if (command.hasStatus(SyncCommandStatus.Complete))
                                {
                                    // A null member list produces no commands. An empty list
                                    // produces an empty command list, which the Count check below
                                    // keeps from being sent.
                                    if (command.DealItem.DealDetails.WorkingGroupMembers != null)
                                    {
                                        List<SyncCreateWorkingGroupMemberCommand> workingGroupMemberToBeCreated = new List<SyncCreateWorkingGroupMemberCommand>();
                                        // For a newly created deal, every member is sent as a
                                        // creation, whatever its change status.
                                        foreach (DMSWorkingGroupMember workingMember in command.DealItem.DealDetails.WorkingGroupMembers)
                                        {
                                            // The new commands copy the deal command's
                                            // DMSDealGroup. This method sets no StartDateTime on
                                            // them.
                                            SyncCreateWorkingGroupMemberCommand workingGroupMemberCommand = new SyncCreateWorkingGroupMemberCommand();
                                            workingGroupMemberCommand.DMSDealGroup = command.DMSDealGroup;
                                            workingGroupMemberCommand.WorkingGroupMemberItem = workingMember;
                                            workingGroupMemberToBeCreated.Add(workingGroupMemberCommand);
                                        }
                                        if (workingGroupMemberToBeCreated.Count > 0)
                                        {
                                            // The generated commands join the job's lists before
                                            // the call, so the errored-out check sees them even if
                                            // the call throws.
                                            createWorkingGroupMembersCommands.AddRange(workingGroupMemberToBeCreated);
                                            // Members are sent in one call per deal, with the deal
                                            // item passed alongside them. A general exception here
                                            // stops the members of every later deal in
                                            // toBeCreated.
                                            comm.CreateWorkingGroupMembers(command.DealItem, workingGroupMemberToBeCreated);
                                        }
                                    }
                                }
                            }
                        }
                        catch (ILCBaseApplicationException calderixBaseAppEx)
                        {
                            throw calderixBaseAppEx;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }

                    // This step mirrors the creation step for updated deals, but it sorts each
                    // member by its change status instead of creating every member.
                    if (toBeUpdated.Count > 0)
                    {
                        try
                        {
                            foreach (SyncUpdateDealCommand command in toBeUpdated)
                            {
                                // As with creation, only update commands that UpdateDeal left
                                // Complete get member commands.
                                if (command.hasStatus(SyncCommandStatus.Complete))
                                {
                                    if (command.DealItem.DealDetails.WorkingGroupMembers != null)
                                    {
                                        // Each deal gets three lists, and each non-empty list
                                        // makes one call.
                                        List<SyncCreateWorkingGroupMemberCommand> workingGroupMemberToBeCreated = new List<SyncCreateWorkingGroupMemberCommand>();
                                        List<SyncUpdateWorkingGroupMemberCommand> workingGroupMemberToBeUpdated = new List<SyncUpdateWorkingGroupMemberCommand>();
                                        List<SyncDeleteWorkingGroupMemberCommand> workingGroupMemberToBeDeleted = new List<SyncDeleteWorkingGroupMemberCommand>();
                                        foreach (DMSWorkingGroupMember workingMember in command.DealItem.DealDetails.WorkingGroupMembers)
                                        {
                                            // The checks are exclusive and NEW is tested first. A
                                            // member with none of NEW, UPDATED or REMOVED produces
                                            // no command. Per deal, creations are sent first, then
                                            // updates, then deletions.
                                            if (workingMember.hasStatus(ChangeStatus.Created))
                                            {
                                                SyncCreateWorkingGroupMemberCommand workingGroupMemberCommand = new SyncCreateWorkingGroupMemberCommand();
                                                workingGroupMemberCommand.DMSDealGroup = command.DMSDealGroup;
                                                workingGroupMemberCommand.WorkingGroupMemberItem = workingMember;
                                                workingGroupMemberToBeCreated.Add(workingGroupMemberCommand);
                                            }
                                            else if (workingMember.hasStatus(ChangeStatus.Updated))
                                            {
                                                SyncUpdateWorkingGroupMemberCommand workingGroupMemberCommand = new SyncUpdateWorkingGroupMemberCommand();
                                                workingGroupMemberCommand.DMSDealGroup = command.DMSDealGroup;
                                                workingGroupMemberCommand.WorkingGroupMemberItem = workingMember;
                                                workingGroupMemberToBeUpdated.Add(workingGroupMemberCommand);
                                            }
                                            else if (workingMember.hasStatus(ChangeStatus.Removed))
                                            {
                                                SyncDeleteWorkingGroupMemberCommand workingGroupMemberCommand = new SyncDeleteWorkingGroupMemberCommand();
                                                workingGroupMemberCommand.DMSDealGroup = command.DMSDealGroup;
                                                workingGroupMemberCommand.WorkingGroupMemberItem = workingMember;
                                                workingGroupMemberToBeDeleted.Add(workingGroupMemberCommand);
                                            }
                                        }
                                        if (workingGroupMemberToBeCreated.Count > 0)
                                        {
                                            createWorkingGroupMembersCommands.AddRange(workingGroupMemberToBeCreated);
                                            comm.CreateWorkingGroupMembers(command.DealItem, workingGroupMemberToBeCreated);
                                        }
                                        // If the create call throws, the update and delete calls
                                        // for this deal and for every later deal are skipped.
                                        // Commands already appended stay in the job's lists.
                                        if (workingGroupMemberToBeUpdated.Count > 0)
                                        {
                                            updateWorkingGroupMembersCommands.AddRange(workingGroupMemberToBeUpdated);
                                            comm.UpdateWorkingGroupMembers(command.DealItem, workingGroupMemberToBeUpdated);
                                        }
                                        if (workingGroupMemberToBeDeleted.Count > 0)
                                        {
                                            deleteWorkingGroupMembersCommands.AddRange(workingGroupMemberToBeDeleted);
                                            comm.DeleteWorkingGroupMembers(command.DealItem, workingGroupMemberToBeDeleted);
                                        }
                                    }
                                }
                            }
                        }
                        catch (ILCBaseApplicationException calderixBaseAppEx)
                        {
                            throw calderixBaseAppEx;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }

                    #region CreateTrancheAllocationCommands

                    // Allocations are keyed by the DealID two levels up. Example: two allocations
                    // under tranches of deal 12 and one under deal 15 give keys "12" and "15", and
                    // CreateTrancheAllocations is called once for each key.
                    Dictionary<string, List<SyncCreateTrancheAllocationCommand>> dictTrancheAllocationCommandsToBeCreated = new Dictionary<string, List<SyncCreateTrancheAllocationCommand>>();
                    List<SyncCreateTrancheAllocationCommand> trancheAllocationCommandsToBeCreated = null;
                    if (createTrancheAllocationCommands.Count > 0)
                    {
                        try
                        {
                            foreach (SyncCreateTrancheAllocationCommand command in createTrancheAllocationCommands)
                            {
                                if (command.hasStatus(SyncCommandStatus.Pending) || command.hasStatus(SyncCommandStatus.InProgress))
                                {
                                    if (!command.hasStatus(SyncCommandStatus.Complete))
                                    {
                                        command.StartDateTime = DateTime.Now;
                                        // The variable is reset before each lookup, as in the
                                        // tranche steps. A null after TryGetValue starts a new
                                        // list for that deal.
                                        trancheAllocationCommandsToBeCreated = null;
                                        // Allocations are grouped by Parent.Parent.DealID, with
                                        // one call per deal.
                                        dictTrancheAllocationCommandsToBeCreated.TryGetValue(command.TrancheAllocationItem.Parent.Parent.DealID.ToString(), out trancheAllocationCommandsToBeCreated);
                                        if (trancheAllocationCommandsToBeCreated == null)
                                        {
                                            trancheAllocationCommandsToBeCreated = new List<SyncCreateTrancheAllocationCommand>();
                                            trancheAllocationCommandsToBeCreated.Add(command);
                                            dictTrancheAllocationCommandsToBeCreated.Add(command.TrancheAllocationItem.Parent.Parent.DealID.ToString(), trancheAllocationCommandsToBeCreated);
                                        }
                                        else
                                        {
                                            trancheAllocationCommandsToBeCreated.Add(command);
                                        }


                                    }
                                }
                            }
                            if (dictTrancheAllocationCommandsToBeCreated.Count > 0)
                            {
                                foreach (KeyValuePair<string, List<SyncCreateTrancheAllocationCommand>> pair in dictTrancheAllocationCommandsToBeCreated)
                                {
                                    // A deal's investor contact loop runs right after that deal's
                                    // allocation call and before the next deal's call. The
                                    // contacts therefore depend on the statuses this call just
                                    // set.
                                    comm.CreateTrancheAllocations(pair.Key, pair.Value);
                                    foreach (SyncCreateTrancheAllocationCommand command in pair.Value)
                                    {
                                        // Investor contacts are created only for allocations the
                                        // communicator marked SUCCESSFUL in the call just made.
                                        // Every contact is sent as a creation, whatever its change
                                        // status.
                                        if (command.hasStatus(SyncCommandStatus.Complete))
                                        {
                                            // Allocations with a null or empty InvestorAllocation
                                            // list get no contact commands.
                                            if (command.TrancheAllocationItem.DMSTrancheAllocationItem.InvestorAllocation != null && command.TrancheAllocationItem.DMSTrancheAllocationItem.InvestorAllocation.Count > 0)
                                            {
                                                foreach (DMSInvestorAllocation investorAllocation in command.TrancheAllocationItem.DMSTrancheAllocationItem.InvestorAllocation)
                                                {
                                                    if (investorAllocation.InvestorContacts != null)
                                                    {
                                                        // There is one list, and so at most one
                                                        // CreateInvestorContacts call, per investor
                                                        // allocation, not per tranche allocation. An
                                                        // investor allocation with a null contact list is
                                                        // skipped.
                                                        List<SyncCreateInvestorContactCommand> investorContactsToBeCreated = new List<SyncCreateInvestorContactCommand>();
                                                        foreach (DMSInvestorContact investorContact in investorAllocation.InvestorContacts)
                                                        {
                                                            // Each contact command carries the allocation
                                                            // command's DMSDealGroup. The tranche allocation
                                                            // item is passed with the batch when it is sent.
                                                            SyncCreateInvestorContactCommand investorContactCommand = new SyncCreateInvestorContactCommand();
                                                            investorContactCommand.DMSDealGroup = command.DMSDealGroup;
                                                            investorContactCommand.InvestorContactItem = investorContact;
                                                            investorContactsToBeCreated.Add(investorContactCommand);
                                                        }
                                                        if (investorContactsToBeCreated.Count > 0)
                                                        {
                                                            createInvestorContactCommands.AddRange(investorContactsToBeCreated);
                                                            // A general exception here stops the remaining
                                                            // contacts, allocations and deals of this step.
                                                            // Allocations of deals not yet reached are never
                                                            // sent.
                                                            comm.CreateInvestorContacts(command.TrancheAllocationItem, investorContactsToBeCreated);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                        catch (ILCBaseApplicationException calderixBaseAppEx)
                        {
                            throw calderixBaseAppEx;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }

                    #endregion

                    #region UpdateTrancheAllocationCommands

                    // The update step groups by the same deal key as creation and makes one
                    // UpdateTrancheAllocations call per deal.
                    Dictionary<string, List<SyncUpdateTrancheAllocationCommand>> dictTrancheAllocationCommandsToBeUpdated = new Dictionary<string, List<SyncUpdateTrancheAllocationCommand>>();
                    List<SyncUpdateTrancheAllocationCommand> trancheAllocationCommandsToBeUpdated = null;
                    if (updateTrancheAllocationCommands.Count > 0)
                    {
                        try
                        {
                            foreach (SyncUpdateTrancheAllocationCommand command in updateTrancheAllocationCommands)
                            {
                                if (command.hasStatus(SyncCommandStatus.Pending) || command.hasStatus(SyncCommandStatus.InProgress))
                                {
                                    if (!command.hasStatus(SyncCommandStatus.Complete))
                                    {
                                        command.StartDateTime = DateTime.Now;
                                        trancheAllocationCommandsToBeUpdated = null;
                                        dictTrancheAllocationCommandsToBeUpdated.TryGetValue(command.TrancheAllocationItem.Parent.Parent.DealID.ToString(), out trancheAllocationCommandsToBeUpdated);
                                        if (trancheAllocationCommandsToBeUpdated == null)
                                        {
                                            trancheAllocationCommandsToBeUpdated = new List<SyncUpdateTrancheAllocationCommand>();
                                            trancheAllocationCommandsToBeUpdated.Add(command);
                                            dictTrancheAllocationCommandsToBeUpdated.Add(command.TrancheAllocationItem.Parent.Parent.DealID.ToString(), trancheAllocationCommandsToBeUpdated);
                                        }
                                        else
                                        {
                                            trancheAllocationCommandsToBeUpdated.Add(command);
                                        }


                                    }
                                }
                            }
                            if (dictTrancheAllocationCommandsToBeUpdated.Count > 0)
                            {
                                foreach (KeyValuePair<string, List<SyncUpdateTrancheAllocationCommand>> pair in dictTrancheAllocationCommandsToBeUpdated)
                                {
                                    // A deal's contact changes follow its own update call. An
                                    // allocation that did not end Complete leaves its contacts
                                    // unsent.
                                    comm.UpdateTrancheAllocations(pair.Key, pair.Value);
                                    foreach (SyncUpdateTrancheAllocationCommand command in pair.Value)
                                    {
                                        // Only allocations that the update call marked Complete
                                        // get contact changes.
                                        if (command.hasStatus(SyncCommandStatus.Complete))
                                        {
                                            if (command.TrancheAllocationItem.DMSTrancheAllocationItem.InvestorAllocation != null && command.TrancheAllocationItem.DMSTrancheAllocationItem.InvestorAllocation.Count > 0)
                                            {
                                                foreach (DMSInvestorAllocation investorAllocation in command.TrancheAllocationItem.DMSTrancheAllocationItem.InvestorAllocation)
                                                {
                                                    if (investorAllocation.InvestorContacts != null)
                                                    {
                                                        // Each investor allocation gets two lists, and each
                                                        // non-empty list makes one call.
                                                        List<SyncCreateInvestorContactCommand> investorContactsToBeCreated = new List<SyncCreateInvestorContactCommand>();
                                                        List<SyncDeleteInvestorContactCommand> investorContactsToBeDeleted = new List<SyncDeleteInvestorContactCommand>();

                                                        foreach (DMSInvestorContact investorContact in investorAllocation.InvestorContacts)
                                                        {
                                                            // NEW contacts are created and REMOVED ones deleted.
                                                            // Contacts marked UPDATED, or with no change,
                                                            // produce no command. Creations are sent before
                                                            // deletions.
                                                            if (investorContact.hasStatus(ChangeStatus.Created))
                                                            {
                                                                SyncCreateInvestorContactCommand investorContactCommand = new SyncCreateInvestorContactCommand();
                                                                investorContactCommand.DMSDealGroup = command.DMSDealGroup;
                                                                investorContactCommand.InvestorContactItem = investorContact;
                                                                investorContactsToBeCreated.Add(investorContactCommand);
                                                            }

                                                            else if (investorContact.hasStatus(ChangeStatus.Removed))
                                                            {
                                                                SyncDeleteInvestorContactCommand investorContactCommand = new SyncDeleteInvestorContactCommand();
                                                                investorContactCommand.DMSDealGroup = command.DMSDealGroup;
                                                                investorContactCommand.InvestorContactItem = investorContact;
                                                                investorContactsToBeDeleted.Add(investorContactCommand);
                                                            }

                                                        }
                                                        if (investorContactsToBeCreated.Count > 0)
                                                        {
                                                            createInvestorContactCommands.AddRange(investorContactsToBeCreated);
                                                            comm.CreateInvestorContacts(command.TrancheAllocationItem, investorContactsToBeCreated);
                                                        }
                                                        if (investorContactsToBeDeleted.Count > 0)
                                                        {
                                                            deleteInvestorContactCommands.AddRange(investorContactsToBeDeleted);
                                                            // Deletions for an investor allocation are sent
                                                            // after its creations. If the create call throws,
                                                            // these deletions and everything after them in this
                                                            // step are skipped.
                                                            comm.DeleteInvestorContacts(command.TrancheAllocationItem, investorContactsToBeDeleted);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                        catch (ILCBaseApplicationException calderixBaseAppEx)
                        {
                            throw calderixBaseAppEx;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);

                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }

                    #endregion

                    #region DeleteTrancheAllocationCommands

                    // Deletions are grouped by the same Parent.Parent.DealID key as the other
                    // allocation steps.
                    Dictionary<string, List<SyncDeleteTrancheAllocationsCommand>> dictTrancheAllocationCommandsToBeDeleted = new Dictionary<string, List<SyncDeleteTrancheAllocationsCommand>>();
                    List<SyncDeleteTrancheAllocationsCommand> trancheAllocationCommandsToBeDeleted = null;
                    if (deleteTrancheAllocationCommands.Count > 0)
                    {
                        try
                        {
                            foreach (SyncDeleteTrancheAllocationsCommand command in deleteTrancheAllocationCommands)
                            {
                                if (command.hasStatus(SyncCommandStatus.Pending) || command.hasStatus(SyncCommandStatus.InProgress))
                                {
                                    if (!command.hasStatus(SyncCommandStatus.Complete))
                                    {
                                        command.StartDateTime = DateTime.Now;
                                        trancheAllocationCommandsToBeDeleted = null;
                                        dictTrancheAllocationCommandsToBeDeleted.TryGetValue(command.TrancheAllocationItem.Parent.Parent.DealID.ToString(), out trancheAllocationCommandsToBeDeleted);
                                        // Here the new list is stored first and the command is
                                        // added afterwards in both cases. This gives the same
                                        // grouping as the other steps.
                                        if (trancheAllocationCommandsToBeDeleted == null)
                                        {
                                            trancheAllocationCommandsToBeDeleted = new List<SyncDeleteTrancheAllocationsCommand>();
                                            dictTrancheAllocationCommandsToBeDeleted.Add(command.TrancheAllocationItem.Parent.Parent.DealID.ToString(), trancheAllocationCommandsToBeDeleted);
                                        }
                                        trancheAllocationCommandsToBeDeleted.Add(command);
                                    }
                                }
                            }
                            if (dictTrancheAllocationCommandsToBeDeleted.Count > 0)
                            {
                                foreach (KeyValuePair<string, List<SyncDeleteTrancheAllocationsCommand>> pair in dictTrancheAllocationCommandsToBeDeleted)
                                {
                                    // Unlike the create and update allocation steps, deletion does
                                    // not touch investor contacts.
                                    comm.DeleteTrancheAllocations(pair.Key, pair.Value);
                                }
                            }
                        }
                        catch (ILCBaseApplicationException calderixBaseAppEx)
                        {
                            throw calderixBaseAppEx;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }

                    #endregion

                    #region CreateCommentaryCommands

                    // Commentary is the last send step, after all deal, tranche and allocation
                    // steps.
                    List<SyncCreateCommentaryCommand> toBeCreatedCommentaryCommands = new List<SyncCreateCommentaryCommand>();

                    if (createCommentaryCommands.Count > 0)
                    {
                        try
                        {
                            foreach (SyncCreateCommentaryCommand command in createCommentaryCommands)
                            {
                                if (command.hasStatus(SyncCommandStatus.Pending) || command.hasStatus(SyncCommandStatus.InProgress))
                                {
                                    if (!command.hasStatus(SyncCommandStatus.Complete))
                                    {
                                        command.StartDateTime = DateTime.Now;
                                        toBeCreatedCommentaryCommands.Add(command);
                                    }
                                }
                            }
                            if (toBeCreatedCommentaryCommands.Count > 0)
                            {
                                // All selected commentary goes in one call.
                                comm.CreateCommentary(toBeCreatedCommentaryCommands);

                            }
                        }
                        catch (ILCBaseApplicationException calderixBaseAppEx)
                        {
                            throw calderixBaseAppEx;
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        // This is the last SaveSyncJobsMap call on the normal path. The
                        // errored-out flag, EndDateTime and report paths set below are not saved
                        // by this method.
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }

                    #endregion

                    #region Check for any errored out commands from all the sync commands
                    // The flag may already be true when this runs. Once it is set, each remaining
                    // block is skipped, and a block stops at its first ERRORED_OUT command, so the
                    // order of the blocks does not change the result.
                    if (!hasAnyCommandErroredOut)
                    {
                        // This check and the ones below scan whole lists, not only the commands
                        // sent in this run. A command that already had Error status counts even if
                        // this run did not select it.
                        foreach (SyncCreateCrmContactCommand command in createCrmContactCommands)
                        {
                            if (command.hasStatus(SyncCommandStatus.Error))
                            {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }
                    if (!hasAnyCommandErroredOut)
                    {
                        foreach (SyncUpdateCrmContactCommand command in updateCrmContactCommands)
                        {
                            if (command.hasStatus(SyncCommandStatus.Error))
                            {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }
                    if (!hasAnyCommandErroredOut)
                    {
                        foreach (SyncCreateDealCommand command in createDealCommands)
                        {
                            if (command.hasStatus(SyncCommandStatus.Error))
                            {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }
                    if (!hasAnyCommandErroredOut)
                    {
                        foreach (SyncUpdateDealCommand command in updateDealCommands)
                        {
                            if (command.hasStatus(SyncCommandStatus.Error))
                            {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }
                    if (!hasAnyCommandErroredOut)
                    {
                        // These lists include the working group member commands generated above,
                        // since they were appended before sending.
                        foreach (SyncCreateWorkingGroupMemberCommand command in createWorkingGroupMembersCommands)
                        {
                            if (command.hasStatus(SyncCommandStatus.Error))
                            {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }
                    if (!hasAnyCommandErroredOut)
                    {
                        foreach (SyncUpdateWorkingGroupMemberCommand command in updateWorkingGroupMembersCommands)
                        {
                            if (command.hasStatus(SyncCommandStatus.Error))
                            {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }
                    if (!hasAnyCommandErroredOut)
                    {
                        foreach (SyncDeleteWorkingGroupMemberCommand command in deleteWorkingGroupMembersCommands)
                        {
                            if (command.hasStatus(SyncCommandStatus.Error))
                            {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }
                    if (!hasAnyCommandErroredOut)
                    {
                        // The check only reads each command's current status. A tranche detail
                        // command skipped because of an earlier exception counts only if its
                        // existing status includes Error.
                        foreach (SyncCreateTrancheDetailCommand command in createTrancheDetailCommands)
                        {
                            if (command.hasStatus(SyncCommandStatus.Error))
                            {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }
                    if (!hasAnyCommandErroredOut)
                    {
                        foreach (SyncUpdateTrancheDetailCommand command in updateTrancheDetailCommands)
                        {
                            if (command.hasStatus(SyncCommandStatus.Error))
                            {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }
                    if (!hasAnyCommandErroredOut)
                    {
                        foreach (SyncCreateTrancheAllocationCommand command in createTrancheAllocationCommands)
                        {
                            if (command.hasStatus(SyncCommandStatus.Error))
                            {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }
                    if (!hasAnyCommandErroredOut)
                    {
                        foreach (SyncUpdateTrancheAllocationCommand command in updateTrancheAllocationCommands)
                        {
                            if (command.hasStatus(SyncCommandStatus.Error))
                            {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }
                    if (!hasAnyCommandErroredOut)
                    {
                        foreach (SyncDeleteTrancheAllocationsCommand command in deleteTrancheAllocationCommands)
                        {
                            if (command.hasStatus(SyncCommandStatus.Error))
                            {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }

                    if (!hasAnyCommandErroredOut)
                    {
                        // The investor contact lists include the commands generated in the
                        // allocation create and update steps.
                        foreach (SyncCreateInvestorContactCommand command in createInvestorContactCommands)
                        {
                            if (command.hasStatus(SyncCommandStatus.Error))
                            {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }
                    if (!hasAnyCommandErroredOut)
                    {
                        foreach (SyncDeleteInvestorContactCommand command in deleteInvestorContactCommands)
                        {
                            if (command.hasStatus(SyncCommandStatus.Error))
                            {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }
                    if (!hasAnyCommandErroredOut)
                    {
                        foreach (SyncCreateCommentaryCommand command in createCommentaryCommands)
                        {
                            if (command.hasStatus(SyncCommandStatus.Error))
                            {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }

                    // CRM organization commands are checked last, even though they were sent
                    // first.
                    if (!hasAnyCommandErroredOut)
                    {
                        foreach (SyncCreateCrmOrganizationCommand command in createCrmOrganizationCommands)
                        {
                            if (command.hasStatus(SyncCommandStatus.Error))
                            {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }
                    if (!hasAnyCommandErroredOut)
                    {
                        foreach (SyncUpdateCrmOrganizationCommand command in updateCrmOrganizationCommands)
                        {
                            if (command.hasStatus(SyncCommandStatus.Error))
                            {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }
                    #endregion

                    // These values are set only after every step has run or had its exception
                    // handled. A rethrown application exception skips them and both reports.
                    EndDateTime = DateTime.Now;
                    // Both report generators run after EndDateTime is set and after
                    // hasAnyCommandErroredOut is final for this run.
                    generatedSyncReportLogFilePath = this.generateSyncReportLogFile();
                    generatedIndexReportLogFilePath = this.generateIndexReportLogFile();
                }
                
            }
            catch (Lanvivio.Common.Utilities.Exceptions.SessionExpiredException sessionExpireEx)
            {
                // Both handlers pass the exception to HandleException and save the map, so
                // statuses from finished steps are kept. They store the exception in
                // UnhandleException instead of rethrowing, and the method then returns normally.
                // Exceptions of other types raised outside the step handlers, such as from report
                // generation, are not caught here.
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(sessionExpireEx);
                // A SessionExpiredException raised inside a step reaches this handler only if it
                // is an ILCBaseApplicationException. Otherwise the step's general catch takes it,
                // and the job goes on to its next step.
                SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                // No status change follows in this method, so the job keeps the Updating status it
                // was given at the start.
                UnhandleException = sessionExpireEx;
            }
            catch (Lanvivio.Common.Utilities.Exceptions.ILCBaseApplicationException calderixBaseAppEx)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(calderixBaseAppEx);
                // This save also runs when the exception came from getCommunicator or from report
                // generation, not only from a step.
                SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                UnhandleException = calderixBaseAppEx;
            }
        }
    }
}
