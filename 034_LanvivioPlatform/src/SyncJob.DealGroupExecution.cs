/*
 * Runs the synchronization of one deal group's pending commands against the data center, using the
 * communicator that the deal group supplies. The job's command lists are filled elsewhere and read
 * here step by step. Each step picks the commands still waiting, groups them by parent level or by
 * deal, hands them to the communicator, and saves the job map under the user's name. Deals and
 * tranche allocations that come back COMPLETED produce new working group member and investor
 * contact commands, which are appended to the job's own lists. When all steps are done, every list
 * is scanned for ERROR to set the shared flag, and then the end time and two report log paths are
 * stored.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Serialization;
using Lanvivio.Common.Utilities.Synchronization;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using System.Security;


namespace Lanvivio.Platform {
    /// <summary>
    /// Represents a single Crm Synchronization Job that can be executed asynchronously.
    /// The sync job represents a collection of business objects (such as create/update dms deals) that require synchronization.
    /// </summary>
    public partial class SyncJob : AbstractSyncJob {

        /// <summary>
        /// Pushes every pending command of this deal group to the data center in a fixed order:
        /// organizations, contacts, deals, tranche details, working group members, tranche
        /// allocations with their investor contacts, then commentary. Each step saves the sync job
        /// map when it ends, so a later run can resume from the saved command statuses. A step
        /// whose business object depends on another is placed after it, so the order of the blocks
        /// below should not be changed.
        /// </summary>
        private void ExecuteDealGroup() {
            // With no deal group the method returns before the context is bound. The status, start
            // time and saved map are then left untouched.
            if (DMSDealGroup == null)
                return;
            // Binds the job context before reading the current user, whose name keys every save of
            // the sync job map.
            SyncJobContext.bind();
            // userName is a field, so the two catch handlers at the bottom save the map under the
            // same key as every step does.
            userName = Context.currentContext.User.Name;
            // The thread culture is changed only when the user has a language preference;
            // otherwise the current culture is kept.
            if (!string.IsNullOrEmpty(Context.currentContext.User.LanguagePreference) && Context.currentContext.User.LanguagePreference.Length > 0)
                SynchronizationManager.SyncJobThread.CurrentCulture = new System.Globalization.CultureInfo(Context.currentContext.User.LanguagePreference);
            // StartDateTime is local time from DateTime.Now. The per-command start stamps and
            // EndDateTime below read the same clock, so all of them share one time base.
            StartDateTime = DateTime.Now;
            // SYNCING is the only status this method sets. No path here, successful or failing,
            // moves the job on to another status.
            setStatus(SyncJobStatus.SYNCING);
            // The map is saved right away so the SYNCING status and start time are stored before
            // any network call.
            SynchronizationManager.Instance.SaveSyncJobsMap(userName);

            // The outer handlers catch only SessionExpiredException and
            // ILCBaseApplicationException. Each step rethrows ILCBaseApplicationException, so one
            // such error skips every later step, the error scan and the report logs. Any other
            // exception type raised outside the steps' own try blocks is not caught here and
            // leaves the method.
            try {
                // getCommunicator runs inside the outer try. An application exception from it
                // therefore reaches the handlers at the end before anything has been sent.
                ICommunicator communicator = DMSDealGroup.getCommunicator();

                // With no communicator nothing is sent, no report logs are written, and the status
                // stays SYNCING.
                if (communicator != null) {
                    //--> Create Crm Organization on DataCenter
                    if (createCrmOrganizationCommands.Count > 0) {
                        // Every step uses this guard. ILCBaseApplicationException goes on to the
                        // outer handlers, while any other exception is passed to
                        // ILCException.HandleException, after which the map is saved and the next
                        // step runs. All calls of one step share a single try block, so an
                        // exception in an early call skips the step's remaining calls.
                        try {
                            // Commands for organizations with no parent. They are filled by the
                            // selection loop below and sent in the first call.
                            List<SyncCreateCrmOrganizationCommand> tStandardCreateItems = new List<SyncCreateCrmOrganizationCommand>();
                            // Commands for organizations that have a parent. They are sent in a
                            // second call, after the roots.
                            List<SyncCreateCrmOrganizationCommand> tHierarchyCreateItems = new List<SyncCreateCrmOrganizationCommand>();
                            // Commands are visited in list order, and each call receives them in
                            // that same order.
                            foreach (SyncCreateCrmOrganizationCommand c in createCrmOrganizationCommands) {
                                // A command is picked up when it is PENDING or PROCESSING but not
                                // yet COMPLETED. A PROCESSING command left over from an
                                // interrupted run is therefore sent again. Because the checks are
                                // made one status at a time, a command carrying both PROCESSING
                                // and COMPLETED is skipped.
                                if (c.hasStatus(SyncCommandStatus.PENDING) || c.hasStatus(SyncCommandStatus.PROCESSING)) {
                                    if (!c.hasStatus(SyncCommandStatus.COMPLETED)) {
                                        // The stamp is written when the command is chosen, so
                                        // every command picked in this step carries a time from
                                        // before the communicator call.
                                        c.StartDateTime = DateTime.Now;
                                        // The as cast yields null for any other type, and that
                                        // null is what drops such a command from both lists.
                                        CrmOrganization cOrg = c.InternalBusinessObject as CrmOrganization;
                                        // A command whose business object is not a CrmOrganization
                                        // gets a start time but is never sent, and it lands in
                                        // neither list.
                                        if (cOrg != null) {
                                            // Only the direct parent is tested. For example,
                                            // pending commands for A with no parent, B under A and
                                            // C under B give a first call with [A] and a second
                                            // call with [B, C].
                                            if (cOrg.ParentCrmOrganization == null) {
                                                // Root organizations keep their relative list order
                                                // inside the first call.
                                                tStandardCreateItems.Add(c);
                                            } else {
                                                tHierarchyCreateItems.Add(c);
                                            }
                                        }
                                    }
                                }
                            }

                            // Top-level organizations go in one call before the organizations that
                            // have a parent. This way a parent created in this run reaches the
                            // data center before its children. Only one level is split this way: a
                            // child and a grandchild created together travel in the same second
                            // call.
                            if (tStandardCreateItems.Count > 0) {
                                // Each call receives its whole list at once. The later steps and
                                // the error scan read the statuses that are on the commands once
                                // these calls return.
                                communicator.CreateCrmOrganizations(tStandardCreateItems);
                            }
                            if (tHierarchyCreateItems.Count > 0) {
                                // Skipped when no chosen organization has a parent, so a run with
                                // only roots makes a single call.
                                communicator.CreateCrmOrganizations(tHierarchyCreateItems);
                            }

                        } catch (ILCBaseApplicationException caldeRixExc) {
                            // An application exception is passed on and ends all remaining steps.
                            // The save after this block is then skipped, and the outer handler
                            // saves the map instead.
                            throw caldeRixExc;
                        } catch (Exception ex) {
                            // After HandleException, control falls through to the save. The step's
                            // commands keep whatever statuses they carried when the exception was
                            // raised.
                            ILCException.HandleException(ex);
                        }
                        // Progress is saved after every step so that statuses set by the
                        // communicator survive a later failure.
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }

                    //--> Update Crm Organization on DataCenter
                    if (updateCrmOrganizationCommands.Count > 0) {
                        // Update commands use the same status filter, cast and split as the create
                        // step. A command whose business object is not a CrmOrganization is
                        // stamped but never sent.
                        try {
                            List<SyncUpdateCrmOrganizationCommand> tStandardUpdateItems = new List<SyncUpdateCrmOrganizationCommand>();
                            List<SyncUpdateCrmOrganizationCommand> tHierarchyUpdateItems = new List<SyncUpdateCrmOrganizationCommand>();
                            // Updates run only after the create calls have returned, so an
                            // organization created in this run already exists when a related
                            // update is sent.
                            foreach (SyncUpdateCrmOrganizationCommand c in updateCrmOrganizationCommands) {
                                if (c.hasStatus(SyncCommandStatus.PENDING) || c.hasStatus(SyncCommandStatus.PROCESSING)) {
                                    if (!c.hasStatus(SyncCommandStatus.COMPLETED)) {
                                        c.StartDateTime = DateTime.Now;
                                        CrmOrganization cOrg = c.InternalBusinessObject as CrmOrganization;
                                        if (cOrg != null) {
                                            if (cOrg.ParentCrmOrganization == null) {
                                                tStandardUpdateItems.Add(c);
                                            } else {
                                                tHierarchyUpdateItems.Add(c);
                                            }
                                        }
                                    }
                                }
                            }

                            // Updates follow the same root-then-child split as creates, and for
                            // the same reason.
                            if (tStandardUpdateItems.Count > 0) {
                                // Root updates are sent first, in one call.
                                communicator.UpdateCrmOrganizations(tStandardUpdateItems);
                            }
                            if (tHierarchyUpdateItems.Count > 0) {
                                communicator.UpdateCrmOrganizations(tHierarchyUpdateItems);
                            }

                        } catch (ILCBaseApplicationException caldeRixExc) {
                            throw caldeRixExc;
                        } catch (Exception ex) {
                            ILCException.HandleException(ex);
                        }
                        // Saved even when a non-application exception was handled above, so the
                        // statuses set so far are stored.
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }

                    //--> Create Crm Contacts on DataCenter			
                    if (createCrmContactCommands.Count > 0) {
                        try {
                            // A fresh helper is made every time this step runs, and the method
                            // keeps no reference to it.
                            CrmContactHelper helper = new CrmContactHelper();
                            // The helper decides how contacts are batched and filtered. Each
                            // non-empty batch is sent in list order, one call per batch.
                            List<List<SyncCreateCrmContactCommand>> jobList = helper.GetCrmContactCreateList(createCrmContactCommands);

                            // This step neither checks command statuses nor stamps start times
                            // itself. The batches are sent exactly as the helper returns them.
                            foreach (List<SyncCreateCrmContactCommand> l in jobList) {
                                // Empty batches are skipped, so an empty inner list costs no call.
                                if (l.Count > 0) {
                                    // Batches go one after another. An exception in one batch
                                    // skips the remaining batches of this step.
                                    communicator.CreateCrmContacts(l);
                                }
                            }
                        } catch (ILCBaseApplicationException caldeRixExc) {
                            throw caldeRixExc;
                        } catch (Exception ex) {
                            ILCException.HandleException(ex);
                        }
                        // Contact creates are saved before any contact update is sent.
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }

                    //--> Update Crm Contacts on DataCenter			
                    if (updateCrmContactCommands.Count > 0) {
                        try {
                            // Contact updates travel as one list in a single call, with no split
                            // by batch or by parent.
                            List<SyncUpdateCrmContactCommand> tList = new List<SyncUpdateCrmContactCommand>();
                            foreach (SyncUpdateCrmContactCommand c in updateCrmContactCommands) {
                                if (c.hasStatus(SyncCommandStatus.PENDING) || c.hasStatus(SyncCommandStatus.PROCESSING)) {
                                    if (!c.hasStatus(SyncCommandStatus.COMPLETED)) {
                                        c.StartDateTime = DateTime.Now;
                                        // Chosen updates keep the order they have in
                                        // updateCrmContactCommands.
                                        tList.Add(c);
                                    }
                                }
                            }

                            if (tList.Count > 0) {
                                // A single call carries every chosen contact update.
                                communicator.UpdateCrmContacts(tList);
                            }
                        } catch (ILCBaseApplicationException caldeRixExc) {
                            throw caldeRixExc;
                        } catch (Exception ex) {
                            ILCException.HandleException(ex);
                        }
                        // Saved after the contact updates, before any deal work starts.
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }


                    // Both lists are declared outside their blocks because the working group
                    // member steps below read them. Only deals sent in this run have their members
                    // synchronized.
                    List<SyncCreateDealCommand> tSyncArrayList = new List<SyncCreateDealCommand>();
                    List<SyncUpdateDealCommand> tSyncUpdate = new List<SyncUpdateDealCommand>();

                    //--> Create Deal on DataCenter
                    if (createDealCommands.Count > 0) {
                        try {
                            // Deal creates use the same status filter. The chosen commands collect
                            // in tSyncArrayList, which is still read after this block ends.
                            foreach (SyncCreateDealCommand c in createDealCommands) {
                                if (c.hasStatus(SyncCommandStatus.PENDING) || c.hasStatus(SyncCommandStatus.PROCESSING)) {
                                    if (!c.hasStatus(SyncCommandStatus.COMPLETED)) {
                                        c.StartDateTime = DateTime.Now;
                                        // A command is added before the call, so the list still
                                        // holds it if CreateDeals fails. The member step below
                                        // uses only entries that end up COMPLETED.
                                        tSyncArrayList.Add(c);
                                    }
                                }
                            }

                            if (tSyncArrayList.Count > 0) {
                                // All chosen deal creates go in one call.
                                communicator.CreateDeals(tSyncArrayList);
                            }

                        } catch (ILCBaseApplicationException caldeRixExc) {
                            throw caldeRixExc;
                        } catch (Exception ex) {
                            ILCException.HandleException(ex);
                        }
                        // Saved before deal updates so that create outcomes persist even if an
                        // update step fails.
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }

                    //--> Update Deal on DataCenter
                    if (updateDealCommands.Count > 0) {
                        try {
                            // Deal updates are chosen the same way, and the chosen commands
                            // collect in tSyncUpdate.
                            foreach (SyncUpdateDealCommand c in updateDealCommands) {
                                if (c.hasStatus(SyncCommandStatus.PENDING) || c.hasStatus(SyncCommandStatus.PROCESSING)) {
                                    if (!c.hasStatus(SyncCommandStatus.COMPLETED)) {
                                        c.StartDateTime = DateTime.Now;
                                        tSyncUpdate.Add(c);
                                    }
                                }
                            }

                            if (tSyncUpdate.Count > 0) {
                                // One call carries every chosen deal update.
                                communicator.UpdateDeal(tSyncUpdate);
                            }

                        } catch (ILCBaseApplicationException caldeRixExc) {
                            throw caldeRixExc;
                        } catch (Exception ex) {
                            ILCException.HandleException(ex);
                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }

                    //--> Create TrancheDetail on DataCenter
                    if (createTrancheDetailCommands.Count > 0) {
                        try {
                            // Keyed by the parent deal's DealID turned into a string. That string
                            // is also the first argument of each call.
                            Dictionary<string, List<SyncCreateTrancheDetailCommand>> tSyncTrancheDetailDictionary = new Dictionary<string, List<SyncCreateTrancheDetailCommand>>();

                            // Tranche detail creates run after the deal steps, so a detail's
                            // parent deal has already been sent in this run or an earlier one.
                            foreach (SyncCreateTrancheDetailCommand c in createTrancheDetailCommands) {
                                if (c.hasStatus(SyncCommandStatus.PENDING) || c.hasStatus(SyncCommandStatus.PROCESSING)) {
                                    if (!c.hasStatus(SyncCommandStatus.COMPLETED)) {
                                        c.StartDateTime = DateTime.Now;
                                        List<SyncCreateTrancheDetailCommand> dictionaryList = null;
                                        // Details are grouped by the DealID string of their parent
                                        // deal, so there is one call per deal. For example, five
                                        // details spread over deals 12 and 40 give two calls.
                                        tSyncTrancheDetailDictionary.TryGetValue(c.TrancheDetailItem.Parent.DealID.ToString(), out dictionaryList);
                                        if (dictionaryList == null) {
                                            // The first detail of a deal starts a new list. Later
                                            // details of the same deal are appended in the else
                                            // branch.
                                            dictionaryList = new List<SyncCreateTrancheDetailCommand>();
                                            dictionaryList.Add(c);
                                            tSyncTrancheDetailDictionary.Add(c.TrancheDetailItem.Parent.DealID.ToString(), dictionaryList);
                                        } else
                                            dictionaryList.Add(c);
                                    }
                                }
                            }

                            if (tSyncTrancheDetailDictionary.Count > 0) {
                                foreach (var kvp in tSyncTrancheDetailDictionary) {
                                    // Each key yields one CreateTrancheDetails call, with the
                                    // deal's DealID string and its details in list order.
                                    communicator.CreateTrancheDetails(kvp.Key, kvp.Value);
                                }
                            }
                        } catch (ILCBaseApplicationException caldeRixExc) {
                            throw caldeRixExc;
                        } catch (Exception ex) {
                            ILCException.HandleException(ex);
                        }
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }

                    //--> Update TrancheDetail on DataCenter
                    if (updateTrancheDetailCommands.Count > 0) {
                        try {
                            Dictionary<string, List<SyncUpdateTrancheDetailCommand>> tSyncTrancheDetailDictionary = new Dictionary<string, List<SyncUpdateTrancheDetailCommand>>();
                            // Holds the details whose parent deal has LendingType PRO_RATA. It is
                            // keyed by DealID string in the same way as the ordinary dictionary.
                            Dictionary<string, List<SyncUpdateTrancheDetailCommand>> tSyncTrancheDetailDictionaryForProRata = new Dictionary<string, List<SyncUpdateTrancheDetailCommand>>();

                            foreach (SyncUpdateTrancheDetailCommand c in updateTrancheDetailCommands) {
                                if (c.hasStatus(SyncCommandStatus.PENDING) || c.hasStatus(SyncCommandStatus.PROCESSING)) {
                                    if (!c.hasStatus(SyncCommandStatus.COMPLETED)) {
                                        c.StartDateTime = DateTime.Now;
                                        // Details of a PRO_RATA deal are collected apart from the
                                        // rest and sent one detail per call after all other
                                        // details. For example, three pro-rata details of deal 7
                                        // give three calls, each with a one-item list.
                                        if (c.TrancheDetailItem.Parent.DealDetails.LendingType == "PRO_RATA") {
                                            List<SyncUpdateTrancheDetailCommand> dictionaryList = null;
                                            tSyncTrancheDetailDictionaryForProRata.TryGetValue(c.TrancheDetailItem.Parent.DealID.ToString(), out dictionaryList);
                                            if (dictionaryList == null) {
                                                dictionaryList = new List<SyncUpdateTrancheDetailCommand>();
                                                dictionaryList.Add(c);
                                                tSyncTrancheDetailDictionaryForProRata.Add(c.TrancheDetailItem.Parent.DealID.ToString(), dictionaryList);
                                            } else
                                                dictionaryList.Add(c);
                                        } else {
                                            List<SyncUpdateTrancheDetailCommand> dictionaryList = null;
                                            // Ordinary details are grouped per deal, just as in
                                            // the create step.
                                            tSyncTrancheDetailDictionary.TryGetValue(c.TrancheDetailItem.Parent.DealID.ToString(), out dictionaryList);
                                            if (dictionaryList == null) {
                                                dictionaryList = new List<SyncUpdateTrancheDetailCommand>();
                                                dictionaryList.Add(c);
                                                tSyncTrancheDetailDictionary.Add(c.TrancheDetailItem.Parent.DealID.ToString(), dictionaryList);
                                            } else
                                                dictionaryList.Add(c);
                                        }
                                    }
                                }
                            }

                            if (tSyncTrancheDetailDictionary.Count > 0) {
                                foreach (var kvp in tSyncTrancheDetailDictionary) {
                                    // Ordinary groups are sent first, one call per deal with all
                                    // of that deal's details.
                                    communicator.UpdateTrancheDetails(kvp.Key, kvp.Value);
                                }
                            }

                            if (tSyncTrancheDetailDictionaryForProRata.Count > 0) {
                                foreach (var kvp in tSyncTrancheDetailDictionaryForProRata) {
                                    foreach (SyncUpdateTrancheDetailCommand item in kvp.Value) {
                                        // A new one-item list is built for every pro-rata detail.
                                        // For example, details d1 and d2 of deal 7 give
                                        // UpdateTrancheDetails("7", [d1]) and then
                                        // UpdateTrancheDetails("7", [d2]).
                                        List<SyncUpdateTrancheDetailCommand> tSyncTrancheProRataDetailCommands = new List<SyncUpdateTrancheDetailCommand>();
                                        tSyncTrancheProRataDetailCommands.Add(item);
                                        communicator.UpdateTrancheDetails(kvp.Key, tSyncTrancheProRataDetailCommands);
                                    }
                                }
                            }

                        } catch (ILCBaseApplicationException caldeRixExc) {
                            throw caldeRixExc;
                        } catch (Exception ex) {
                            ILCException.HandleException(ex);
                        }
                        // Saved before any working group member is sent.
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }

                    //--> Create Working Group Member on DataCenter
                    if (tSyncArrayList.Count > 0) {
                        try {
                            foreach (SyncCreateDealCommand c in tSyncArrayList) {
                                // Members are sent only for deals the communicator marked
                                // COMPLETED. A deal that failed keeps its members unsent. Every
                                // member of a newly created deal is sent as a create, whatever its
                                // own change status.
                                if (c.hasStatus(SyncCommandStatus.COMPLETED) && c.DealItem.DealDetails.WorkingGroupMembers != null) {
                                    // Each deal gets its own list and at most one
                                    // CreateWorkingGroupMembers call.
                                    List<SyncCreateWorkingGroupMemberCommand> tSyncArrayListWorkingGroupMember = new List<SyncCreateWorkingGroupMemberCommand>();
                                    foreach (DMSWorkingGroupMember dmsWorkingGroupMember in c.DealItem.DealDetails.WorkingGroupMembers) {
                                        SyncCreateWorkingGroupMemberCommand item = new SyncCreateWorkingGroupMemberCommand();
                                        // Generated commands take their deal group from the deal
                                        // command that produced them.
                                        item.DMSDealGroup = c.DMSDealGroup;
                                        item.WorkingGroupMemberItem = dmsWorkingGroupMember;
                                        tSyncArrayListWorkingGroupMember.Add(item);
                                    }
                                    if (tSyncArrayListWorkingGroupMember.Count > 0) {
                                        // Generated commands are added to the job's member lists
                                        // before the call, so the error scan further down sees
                                        // their outcome.
                                        createWorkingGroupMembersCommands.AddRange(tSyncArrayListWorkingGroupMember);
                                        // The communicator receives the DMS deal item together
                                        // with that deal's member commands.
                                        communicator.CreateWorkingGroupMembers(c.DealItem, tSyncArrayListWorkingGroupMember);
                                    }
                                }
                            }
                        } catch (ILCBaseApplicationException caldeRixExc) {
                            throw caldeRixExc;
                        } catch (Exception ex) {
                            ILCException.HandleException(ex);
                        }
                        // Member creates for new deals are saved before members of updated deals
                        // are handled.
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }

                    if (tSyncUpdate.Count > 0) {
                        try {
                            // Walks only the deal updates chosen in this run, and uses only those
                            // that came back COMPLETED.
                            foreach (SyncUpdateDealCommand c in tSyncUpdate) {
                                // For an updated deal, each member's change status chooses the
                                // command. SYNC_PENDING_CREATE is checked first, then
                                // SYNC_PENDING_UPDATE, then DELETED. A member with none of these
                                // is left out.
                                if (c.hasStatus(SyncCommandStatus.COMPLETED) && c.DealItem.DealDetails.WorkingGroupMembers != null) {
                                    // Three lists per deal, so each updated deal makes at most
                                    // three member calls.
                                    List<SyncCreateWorkingGroupMemberCommand> tSyncArrayListWorkingGroupMember = new List<SyncCreateWorkingGroupMemberCommand>();
                                    List<SyncUpdateWorkingGroupMemberCommand> tSyncArrayListUpdateWorkingGroupMember = new List<SyncUpdateWorkingGroupMemberCommand>();
                                    List<SyncDeleteWorkingGroupMemberCommand> tSyncArrayListDeleteWorkingGroupMember = new List<SyncDeleteWorkingGroupMemberCommand>();

                                    foreach (DMSWorkingGroupMember dmsWorkingGroupMember in c.DealItem.DealDetails.WorkingGroupMembers) {
                                        // Because the checks form an else-if chain, one command at
                                        // most is made per member. For example, a member carrying
                                        // both SYNC_PENDING_UPDATE and DELETED gets an update
                                        // command and no delete.
                                        if (dmsWorkingGroupMember.hasStatus(ChangeStatus.SYNC_PENDING_CREATE)) {
                                            SyncCreateWorkingGroupMemberCommand item = new SyncCreateWorkingGroupMemberCommand();
                                            item.DMSDealGroup = c.DMSDealGroup;
                                            item.WorkingGroupMemberItem = dmsWorkingGroupMember;
                                            tSyncArrayListWorkingGroupMember.Add(item);
                                        } else
                                            if (dmsWorkingGroupMember.hasStatus(ChangeStatus.SYNC_PENDING_UPDATE)) {
                                            SyncUpdateWorkingGroupMemberCommand item = new SyncUpdateWorkingGroupMemberCommand();
                                            item.DMSDealGroup = c.DMSDealGroup;
                                            item.WorkingGroupMemberItem = dmsWorkingGroupMember;
                                            tSyncArrayListUpdateWorkingGroupMember.Add(item);
                                        } else
                                                if (dmsWorkingGroupMember.hasStatus(ChangeStatus.DELETED)) {
                                            SyncDeleteWorkingGroupMemberCommand item = new SyncDeleteWorkingGroupMemberCommand();
                                            item.DMSDealGroup = c.DMSDealGroup;
                                            item.WorkingGroupMemberItem = dmsWorkingGroupMember;
                                            tSyncArrayListDeleteWorkingGroupMember.Add(item);
                                        }
                                    }
                                    // For each deal, creates are sent before updates, and updates
                                    // before deletes.
                                    if (tSyncArrayListWorkingGroupMember.Count > 0) {
                                        createWorkingGroupMembersCommands.AddRange(tSyncArrayListWorkingGroupMember);
                                        communicator.CreateWorkingGroupMembers(c.DealItem, tSyncArrayListWorkingGroupMember);
                                    }
                                    if (tSyncArrayListUpdateWorkingGroupMember.Count > 0) {
                                        // Update and delete commands go into their own job lists,
                                        // and the error scan below reads both of them.
                                        updateWorkingGroupMembersCommands.AddRange(tSyncArrayListUpdateWorkingGroupMember);
                                        communicator.UpdateWorkingGroupMembers(c.DealItem, tSyncArrayListUpdateWorkingGroupMember);
                                    }
                                    if (tSyncArrayListDeleteWorkingGroupMember.Count > 0) {
                                        deleteWorkingGroupMembersCommands.AddRange(tSyncArrayListDeleteWorkingGroupMember);
                                        // Deletes for a deal are sent only after its creates and
                                        // updates have returned.
                                        communicator.DeleteWorkingGroupMembers(c.DealItem, tSyncArrayListDeleteWorkingGroupMember);
                                    }
                                }
                            }
                        } catch (ILCBaseApplicationException caldeRixExc) {
                            throw caldeRixExc;
                        } catch (Exception ex) {
                            ILCException.HandleException(ex);
                        }
                        // Saved before any tranche allocation is sent.
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }

                    //--> Create TrancheAllocation on DataCenter
                    if (createTrancheAllocationCommands.Count > 0) {
                        try {
                            // Allocation creates run after the tranche detail steps. They are
                            // grouped under the DealID string of the deal two parents up.
                            Dictionary<string, List<SyncCreateTrancheAllocationCommand>> tSyncTrancheAllocationDictionary = new Dictionary<string, List<SyncCreateTrancheAllocationCommand>>();

                            foreach (SyncCreateTrancheAllocationCommand c in createTrancheAllocationCommands) {
                                if (c.hasStatus(SyncCommandStatus.PENDING) || c.hasStatus(SyncCommandStatus.PROCESSING)) {
                                    if (!c.hasStatus(SyncCommandStatus.COMPLETED)) {
                                        c.StartDateTime = DateTime.Now;
                                        List<SyncCreateTrancheAllocationCommand> dictionaryList = null;
                                        // Allocations are grouped by the DealID two parents up, so
                                        // there is one call per deal.
                                        tSyncTrancheAllocationDictionary.TryGetValue(c.TrancheAllocationItem.Parent.Parent.DealID.ToString(), out dictionaryList);
                                        // The first allocation of a deal starts and registers its
                                        // list. Later ones of the same deal are appended.
                                        if (dictionaryList == null) {
                                            dictionaryList = new List<SyncCreateTrancheAllocationCommand>();
                                            dictionaryList.Add(c);

                                            tSyncTrancheAllocationDictionary.Add(c.TrancheAllocationItem.Parent.Parent.DealID.ToString(), dictionaryList);
                                        } else
                                            dictionaryList.Add(c);
                                    }
                                }
                            }

                            if (tSyncTrancheAllocationDictionary.Count > 0) {
                                foreach (var kvp in tSyncTrancheAllocationDictionary) {
                                    // For each deal, the allocation call and then the investor
                                    // contacts of that deal's allocations finish before the next
                                    // deal's allocations are sent.
                                    communicator.CreateTrancheAllocations(kvp.Key, kvp.Value);
                                    // Investor contacts are built only after the allocation call
                                    // and only for allocations it marked COMPLETED. All contacts
                                    // of a new allocation are sent as creates.
                                    foreach (SyncCreateTrancheAllocationCommand item in kvp.Value) {
                                        // An allocation is passed over when it is not COMPLETED,
                                        // or when its DMSTrancheAllocationItem has a null or empty
                                        // InvestorAllocation.
                                        if (item.hasStatus(SyncCommandStatus.COMPLETED) && item.TrancheAllocationItem.DMSTrancheAllocationItem.InvestorAllocation != null && item.TrancheAllocationItem.DMSTrancheAllocationItem.InvestorAllocation.Count > 0) {
                                            foreach (DMSInvestorAllocation dmsInvestorAllocation in item.TrancheAllocationItem.DMSTrancheAllocationItem.InvestorAllocation) {
                                                // A null InvestorContacts skips that investor
                                                // allocation. Otherwise there is one list and at
                                                // most one call per investor allocation. For
                                                // example, investor allocations with two contacts
                                                // and with zero contacts give one call of two
                                                // commands.
                                                if (dmsInvestorAllocation.InvestorContacts != null) {
                                                    List<SyncCreateInvestorContactCommand> tSyncArrayListInvestorContact = new List<SyncCreateInvestorContactCommand>();
                                                    foreach (DMSInvestorContact dmsInvestorContact in dmsInvestorAllocation.InvestorContacts) {
                                                        SyncCreateInvestorContactCommand itemForInsert = new SyncCreateInvestorContactCommand();
                                                        // The generated command takes its deal group from
                                                        // the allocation command.
                                                        itemForInsert.DMSDealGroup = item.DMSDealGroup;
                                                        itemForInsert.InvestorContactItem = dmsInvestorContact;
                                                        tSyncArrayListInvestorContact.Add(itemForInsert);
                                                    }
                                                    if (tSyncArrayListInvestorContact.Count > 0) {
                                                        // These generated contact commands are kept on the
                                                        // job, but the error scan below does not read the
                                                        // investor contact lists.
                                                        createInvestorContactCommands.AddRange(tSyncArrayListInvestorContact);
                                                        // The communicator is passed the tranche allocation
                                                        // item, not its DMS item, together with the contact
                                                        // commands.
                                                        communicator.CreateInvestorContacts(item.TrancheAllocationItem, tSyncArrayListInvestorContact);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        } catch (ILCBaseApplicationException caldeRixExc) {
                            throw caldeRixExc;
                        } catch (Exception ex) {
                            ILCException.HandleException(ex);
                        }
                        // Saved before allocation updates are handled.
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }

                    //--> Update TrancheAllocation on DataCenter
                    if (updateTrancheAllocationCommands.Count > 0) {
                        try {
                            Dictionary<string, List<SyncUpdateTrancheAllocationCommand>> tSyncTrancheAllocationDictionary = new Dictionary<string, List<SyncUpdateTrancheAllocationCommand>>();

                            // Allocation updates are selected and grouped per deal in the same way
                            // as the creates.
                            foreach (SyncUpdateTrancheAllocationCommand c in updateTrancheAllocationCommands) {
                                if (c.hasStatus(SyncCommandStatus.PENDING) || c.hasStatus(SyncCommandStatus.PROCESSING)) {
                                    if (!c.hasStatus(SyncCommandStatus.COMPLETED)) {
                                        c.StartDateTime = DateTime.Now;
                                        List<SyncUpdateTrancheAllocationCommand> dictionaryList = null;
                                        tSyncTrancheAllocationDictionary.TryGetValue(c.TrancheAllocationItem.Parent.Parent.DealID.ToString(), out dictionaryList);
                                        if (dictionaryList == null) {
                                            dictionaryList = new List<SyncUpdateTrancheAllocationCommand>();
                                            dictionaryList.Add(c);

                                            tSyncTrancheAllocationDictionary.Add(c.TrancheAllocationItem.Parent.Parent.DealID.ToString(), dictionaryList);
                                        } else
                                            dictionaryList.Add(c);
                                    }
                                }
                            }

                            if (tSyncTrancheAllocationDictionary.Count > 0) {
                                foreach (var kvp in tSyncTrancheAllocationDictionary) {
                                    // As with creates, each deal's update call and then its
                                    // investor contact calls finish before the next deal.
                                    communicator.UpdateTrancheAllocations(kvp.Key, kvp.Value);
                                    foreach (SyncUpdateTrancheAllocationCommand item in kvp.Value) {
                                        if (item.hasStatus(SyncCommandStatus.COMPLETED) && item.TrancheAllocationItem.DMSTrancheAllocationItem.InvestorAllocation != null && item.TrancheAllocationItem.DMSTrancheAllocationItem.InvestorAllocation.Count > 0) {
                                            foreach (DMSInvestorAllocation dmsInvestorAllocation in item.TrancheAllocationItem.DMSTrancheAllocationItem.InvestorAllocation) {
                                                if (dmsInvestorAllocation.InvestorContacts != null) {
                                                    List<SyncCreateInvestorContactCommand> tSyncArrayListInvestorContact = new List<SyncCreateInvestorContactCommand>();
                                                    // Delete commands collect apart from the creates, so
                                                    // each investor allocation makes at most one create
                                                    // call and one delete call.
                                                    List<SyncDeleteInvestorContactCommand> tSyncArrayListDeleteInvestorContact = new List<SyncDeleteInvestorContactCommand>();

                                                    foreach (DMSInvestorContact dmsInvestorContact in dmsInvestorAllocation.InvestorContacts) {
                                                        // For an updated allocation, only
                                                        // SYNC_PENDING_CREATE contacts are created and
                                                        // DELETED contacts removed. Contacts with any other
                                                        // status are not sent.
                                                        if (dmsInvestorContact.hasStatus(ChangeStatus.SYNC_PENDING_CREATE)) {
                                                            SyncCreateInvestorContactCommand tItem = new SyncCreateInvestorContactCommand();
                                                            tItem.DMSDealGroup = item.DMSDealGroup;
                                                            tItem.InvestorContactItem = dmsInvestorContact;
                                                            tSyncArrayListInvestorContact.Add(tItem);
                                                        } else
                                                            if (dmsInvestorContact.hasStatus(ChangeStatus.DELETED)) {
                                                            // A contact carrying both SYNC_PENDING_CREATE and
                                                            // DELETED gets only a create, because the create
                                                            // check comes first.
                                                            SyncDeleteInvestorContactCommand tItem = new SyncDeleteInvestorContactCommand();
                                                            tItem.DMSDealGroup = item.DMSDealGroup;
                                                            tItem.InvestorContactItem = dmsInvestorContact;
                                                            tSyncArrayListDeleteInvestorContact.Add(tItem);
                                                        }
                                                    }

                                                    // Creates go before deletes for each investor
                                                    // allocation.
                                                    if (tSyncArrayListInvestorContact.Count > 0) {
                                                        createInvestorContactCommands.AddRange(tSyncArrayListInvestorContact);
                                                        communicator.CreateInvestorContacts(item.TrancheAllocationItem, tSyncArrayListInvestorContact);
                                                    }
                                                    if (tSyncArrayListDeleteInvestorContact.Count > 0) {
                                                        // Delete commands are appended to the job list
                                                        // before the call, so the error scan sees their
                                                        // outcome.
                                                        deleteInvestorContactCommands.AddRange(tSyncArrayListDeleteInvestorContact);
                                                        communicator.DeleteInvestorContacts(item.TrancheAllocationItem, tSyncArrayListDeleteInvestorContact);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        } catch (ILCBaseApplicationException caldeRixExc) {
                            throw caldeRixExc;
                        } catch (Exception ex) {
                            ILCException.HandleException(ex);
                        }
                        // Saved before allocation deletes are sent.
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }

                    //--> Delete TrancheAllocationCommand on DataCenter
                    if (deleteTrancheAllocationCommands.Count > 0) {
                        try {
                            Dictionary<string, List<SyncDeleteTrancheAllocationsCommand>> tSyncTrancheAllocationDictionary = new Dictionary<string, List<SyncDeleteTrancheAllocationsCommand>>();

                            // Allocation deletes come after allocation creates and updates. No
                            // investor contact commands are made for them.
                            foreach (SyncDeleteTrancheAllocationsCommand c in deleteTrancheAllocationCommands) {
                                if (c.hasStatus(SyncCommandStatus.PENDING) || c.hasStatus(SyncCommandStatus.PROCESSING)) {
                                    if (!c.hasStatus(SyncCommandStatus.COMPLETED)) {
                                        c.StartDateTime = DateTime.Now;
                                        List<SyncDeleteTrancheAllocationsCommand> dictionaryList = null;
                                        tSyncTrancheAllocationDictionary.TryGetValue(c.TrancheAllocationItem.Parent.Parent.DealID.ToString(), out dictionaryList);
                                        // The list is registered in the dictionary first and the
                                        // command added after it. This gives the same grouping as
                                        // the create and update steps.
                                        if (dictionaryList == null) {
                                            dictionaryList = new List<SyncDeleteTrancheAllocationsCommand>();
                                            tSyncTrancheAllocationDictionary.Add(c.TrancheAllocationItem.Parent.Parent.DealID.ToString(), dictionaryList);
                                        }
                                        dictionaryList.Add(c);
                                    }
                                }
                            }

                            if (tSyncTrancheAllocationDictionary.Count > 0) {
                                foreach (var kvp in tSyncTrancheAllocationDictionary) {
                                    // One DeleteTrancheAllocations call per deal, with that deal's
                                    // DealID string as the key.
                                    communicator.DeleteTrancheAllocations(kvp.Key, kvp.Value);
                                }
                            }
                        } catch (ILCBaseApplicationException caldeRixExc) {
                            throw caldeRixExc;
                        } catch (Exception ex) {
                            ILCException.HandleException(ex);
                        }
                        // Saved before commentary is sent.
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }

                    //--> Create Commentary on DataCenter
                    if (createCommentaryCommands.Count > 0) {
                        try {
                            List<SyncCreateCommentaryCommand> tSyncCommentaryList = new List<SyncCreateCommentaryCommand>();
                            // Commentary is chosen with the same status filter and is the last
                            // thing sent.
                            foreach (SyncCreateCommentaryCommand c in createCommentaryCommands) {
                                if (c.hasStatus(SyncCommandStatus.PENDING) || c.hasStatus(SyncCommandStatus.PROCESSING)) {
                                    if (!c.hasStatus(SyncCommandStatus.COMPLETED)) {
                                        c.StartDateTime = DateTime.Now;
                                        tSyncCommentaryList.Add(c);
                                    }
                                }
                            }

                            if (tSyncCommentaryList.Count > 0) {
                                // One call carries every chosen commentary command.
                                communicator.CreateCommentary(tSyncCommentaryList);
                            }

                        } catch (ILCBaseApplicationException caldeRixExc) {
                            throw caldeRixExc;
                        } catch (Exception ex) {
                            ILCException.HandleException(ex);
                        }
                        // Saved after commentary, which is the last of the sending steps.
                        SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                    }

                    // Each scan runs only while no error has been found yet, so the first ERROR
                    // stops all later checks. The flag is never reset here, so a value already
                    // true before this method stays true.
                    if (!hasAnyCommandErroredOut) {
                        // The scans read the whole job lists, not only the commands chosen in this
                        // run. A command that was not selected this time but carries ERROR
                        // therefore still sets the flag. Contact creates are scanned here even
                        // though the helper chose which of them were sent.
                        foreach (SyncCreateCrmContactCommand command in createCrmContactCommands) {
                            if (command.hasStatus(SyncCommandStatus.ERROR)) {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }

                    if (!hasAnyCommandErroredOut) {
                        foreach (SyncUpdateCrmContactCommand command in updateCrmContactCommands) {
                            if (command.hasStatus(SyncCommandStatus.ERROR)) {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }

                    if (!hasAnyCommandErroredOut) {
                        // Every deal create command is checked, including ones completed or failed
                        // in an earlier run.
                        foreach (SyncCreateDealCommand command in createDealCommands) {
                            if (command.hasStatus(SyncCommandStatus.ERROR)) {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }

                    if (!hasAnyCommandErroredOut) {
                        foreach (SyncUpdateDealCommand command in updateDealCommands) {
                            if (command.hasStatus(SyncCommandStatus.ERROR)) {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }

                    if (!hasAnyCommandErroredOut) {
                        // This list holds the member commands appended during this run as well as
                        // any it already held.
                        foreach (SyncCreateWorkingGroupMemberCommand command in createWorkingGroupMembersCommands) {
                            if (command.hasStatus(SyncCommandStatus.ERROR)) {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }

                    if (!hasAnyCommandErroredOut) {
                        // Member update commands generated from updated deals are checked here.
                        foreach (SyncUpdateWorkingGroupMemberCommand command in updateWorkingGroupMembersCommands) {
                            if (command.hasStatus(SyncCommandStatus.ERROR)) {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }

                    if (!hasAnyCommandErroredOut) {
                        // Member delete commands generated from updated deals are checked here.
                        foreach (SyncDeleteWorkingGroupMemberCommand command in deleteWorkingGroupMembersCommands) {
                            if (command.hasStatus(SyncCommandStatus.ERROR)) {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }

                    if (!hasAnyCommandErroredOut) {
                        // Tranche detail commands are checked whether they were sent in a grouped
                        // call or in a one-item pro-rata call.
                        foreach (SyncCreateTrancheDetailCommand command in createTrancheDetailCommands) {
                            if (command.hasStatus(SyncCommandStatus.ERROR)) {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }

                    if (!hasAnyCommandErroredOut) {
                        foreach (SyncUpdateTrancheDetailCommand command in updateTrancheDetailCommands) {
                            if (command.hasStatus(SyncCommandStatus.ERROR)) {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }

                    if (!hasAnyCommandErroredOut) {
                        // Allocation create commands are checked whether or not their investor
                        // contacts were generated.
                        foreach (SyncCreateTrancheAllocationCommand command in createTrancheAllocationCommands) {
                            if (command.hasStatus(SyncCommandStatus.ERROR)) {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }

                    if (!hasAnyCommandErroredOut) {
                        foreach (SyncUpdateTrancheAllocationCommand command in updateTrancheAllocationCommands) {
                            if (command.hasStatus(SyncCommandStatus.ERROR)) {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }

                    if (!hasAnyCommandErroredOut) {
                        // Allocation delete commands are checked here.
                        foreach (SyncDeleteTrancheAllocationsCommand command in deleteTrancheAllocationCommands) {
                            if (command.hasStatus(SyncCommandStatus.ERROR)) {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }

                    // Investor contact creates appended during both allocation steps are scanned
                    // here, so a contact command left with ERROR sets the flag.
                    if (!hasAnyCommandErroredOut) {
                        foreach (SyncCreateInvestorContactCommand command in createInvestorContactCommands) {
                            if (command.hasStatus(SyncCommandStatus.ERROR)) {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }

                    if (!hasAnyCommandErroredOut) {
                        // Investor contact deletes generated from updated allocations are scanned
                        // here.
                        foreach (SyncDeleteInvestorContactCommand command in deleteInvestorContactCommands) {
                            if (command.hasStatus(SyncCommandStatus.ERROR)) {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }

                    if (!hasAnyCommandErroredOut) {
                        // Commentary commands are scanned here.
                        foreach (SyncCreateCommentaryCommand command in createCommentaryCommands) {
                            if (command.hasStatus(SyncCommandStatus.ERROR)) {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }

                    // Organizations are scanned last, although they were sent first. The order of
                    // the scans changes nothing, because any single ERROR sets the flag.
                    if (!hasAnyCommandErroredOut) {
                        foreach (SyncCreateCrmOrganizationCommand command in createCrmOrganizationCommands) {
                            if (command.hasStatus(SyncCommandStatus.ERROR)) {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }

                    if (!hasAnyCommandErroredOut) {
                        // Organization updates are the last list scanned.
                        foreach (SyncUpdateCrmOrganizationCommand command in updateCrmOrganizationCommands) {
                            if (command.hasStatus(SyncCommandStatus.ERROR)) {
                                hasAnyCommandErroredOut = true;
                                break;
                            }
                        }
                    }
                    // End time and report logs are produced only when a communicator exists and
                    // every step finished without an application exception.
                    EndDateTime = DateTime.Now;
                    // Both report paths are stored in fields. They are assigned only on this path,
                    // so after a caught exception they keep the values they already had.
                    generatedSyncReportLogFilePath = generateSyncReportLogFile();
                    generatedIndexReportLogFilePath = generateIndexReportLogFile();
                }
            } catch (SessionExpiredException e) {
                ILCException.HandleException(e);

                SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                UnhandleException = e;
            } catch (ILCBaseApplicationException applicationException) {
                // Application exceptions passed on by any step end up here and are recorded the
                // same way. Exception types that neither handler catches and that escape the outer
                // try leave the method.
                ILCException.HandleException(applicationException);

                SynchronizationManager.Instance.SaveSyncJobsMap(userName);
                UnhandleException = applicationException;
            }
        }
    }
}
