/*
 * Arranges CRM contact create commands into ordered levels by their reporting chain. Level zero
 * holds contacts with no ReportsTo value, and each later level holds contacts whose manager,
 * matched by email, sits in the level before. The public method builds these levels in an instance
 * field and then stamps a start time on pending or suspended commands before returning the same
 * list. The field is not cleared between calls, so a second call on one instance adds to the
 * levels left by the first.
 */
namespace Lanvivio.Platform.SyncManager
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Helper class for <see cref="SyncCreateCrmContactCommand"/>.
    /// </summary>
    public class CrmContactHelper
    {
        /// <summary>
        /// List of <see cref="SyncCreateCrmContactCommand"/> list with parent-child hierarchy.
        /// </summary>
        private List<List<SyncCreateCrmContactCommand>> collectionOfCrmContacts;

        /// <summary>
        /// Initializes a new instance of the <see cref="CrmContactHelper"/> class.
        /// </summary>
        public CrmContactHelper()
        {
            // Starts empty; levels are appended in order, so the list index is the depth in the
            // reporting chain.
            this.collectionOfCrmContacts = new List<List<SyncCreateCrmContactCommand>>();
        }

        /// <summary>
        /// Gets the CRM contact create list.
        /// </summary>
        /// <param name="createCrmContactCommands">The create crm contact commands.</param>
        /// <returns> list of CRM contact commands in correct order along with hierarchy.</returns>
        public List<List<SyncCreateCrmContactCommand>> GetCrmContactCreateList(List<SyncCreateCrmContactCommand> createCrmContactCommands)
        {
            // Contacts with a null or empty ReportsTo become level zero. This must happen first so
            // that their reports can find them.
            List<SyncCreateCrmContactCommand> reportsToNullCommands = createCrmContactCommands.Where(item =>
                                                                                                      string.IsNullOrEmpty(item.CrmContactItem.CrmContactDetails.ReportsTo)).ToList();

            if (reportsToNullCommands != null && reportsToNullCommands.Count > 0)
            {
                this.collectionOfCrmContacts.Add(reportsToNullCommands);
            }

            // Contacts that report to someone are placed one at a time, in input order, against
            // the levels built so far.
            List<SyncCreateCrmContactCommand> reportsToNonNullCommands = createCrmContactCommands.Where(item =>
                                                                                                      !string.IsNullOrEmpty(item.CrmContactItem.CrmContactDetails.ReportsTo)).ToList();

            if (reportsToNonNullCommands != null && reportsToNonNullCommands.Count > 0)
            {
                foreach (SyncCreateCrmContactCommand child in reportsToNonNullCommands)
                {
                    bool hasParentBeenFound = false;
                    List<SyncCreateCrmContactCommand> previousLevelContacts = null;
                    // The first level holding a contact whose Email equals this child's ReportsTo
                    // decides where the child goes. The comparison is ordinal and case-sensitive.
                    for (int index = 0; index < this.collectionOfCrmContacts.Count; index++)
                    {
                        IEnumerable<SyncCreateCrmContactCommand> parentsFound = this.collectionOfCrmContacts[index]
                                                                    .Where(x => string.Equals(x.CrmContactItem.CrmContactDetails.Email, child.CrmContactItem.CrmContactDetails.ReportsTo));
                        if (parentsFound != null && parentsFound.Count() > 0)
                        {
                            hasParentBeenFound = true;
                            // When the manager sits in the deepest level, no next level exists
                            // yet, so previousLevelContacts stays null and a new level is created
                            // below.
                            if (this.collectionOfCrmContacts.Count - 1 == index)
                            {
                                break;
                            }

                            // The child goes one level below its manager. For example, with A at
                            // level 0, B reporting to A and C reporting to B, the result is [[A],
                            // [B], [C]].
                            previousLevelContacts = this.collectionOfCrmContacts[index + 1];
                            break;
                        }
                    }

                    if (hasParentBeenFound && previousLevelContacts == null)
                    {
                        previousLevelContacts = new List<SyncCreateCrmContactCommand>();
                        previousLevelContacts.Add(child);
                        this.collectionOfCrmContacts.Add(previousLevelContacts);
                    }
                    else if (hasParentBeenFound && previousLevelContacts != null)
                    {
                        previousLevelContacts.Add(child);
                    }
                    else if (!hasParentBeenFound)
                    {
                        // A child whose manager has not been placed yet joins level zero. If C
                        // comes before B in the input, the result is [[A, C], [B]].
                        if (this.collectionOfCrmContacts.Count > 0)
                        {
                            this.collectionOfCrmContacts[0].Add(child);
                        }
                        else if (this.collectionOfCrmContacts.Count == 0)
                        {
                            List<SyncCreateCrmContactCommand> firstList = new List<SyncCreateCrmContactCommand>();
                            firstList.Add(child);
                            this.collectionOfCrmContacts.Add(firstList);
                        }
                    }
                }
            }

            // Start times are set only after every level is built, so commands placed by this call
            // are covered.
            SetStartDate();
            return this.collectionOfCrmContacts;
        }

        /// <summary>
        /// Sets the start date.
        /// </summary>
        private void SetStartDate()
        {
            foreach (List<SyncCreateCrmContactCommand> levelWiseCommands in this.collectionOfCrmContacts)
            {
                foreach (SyncCreateCrmContactCommand command in levelWiseCommands)
                {
                    // A command gets a start time only if it reports Pending or Suspended and does
                    // not also report Complete.
                    if (command.hasStatus(Lanvivio.Common.SyncCommandStatus.Pending) || command.hasStatus(Lanvivio.Common.SyncCommandStatus.Suspended))
                    {
                        if (!command.hasStatus(Lanvivio.Common.SyncCommandStatus.Complete))
                        {
                            // Uses local time, not UTC.
                            command.StartDateTime = System.DateTime.Now;
                        }
                    }
                }
            }
        }
    }
}
