/*
 * Serializable action carrying one DMSCrmContact through DMSCrmContactItem, alongside the ObjectId
 * it passes to its base.
 */
using System;



namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class CrmOrganizationActionSynchronizeCrmContact : AbstractAction
    { 
        public DMSCrmContact DMSCrmContactItem { get; set; }

        public CrmOrganizationActionSynchronizeCrmContact(ObjectId id) : base(id) { }
    }
}
