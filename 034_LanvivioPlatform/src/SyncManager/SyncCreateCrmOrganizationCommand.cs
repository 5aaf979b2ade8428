namespace Lanvivio.Platform.SyncManager
{
    using System;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Platform.ObjectImpl;

    /// <summary>
    /// Create Crm Organization command implementation.
    /// </summary>
    [Serializable]
    public class SyncCreateCrmOrganizationCommand : SyncCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncCreateCrmOrganizationCommand"/> class.
        /// </summary>
        public SyncCreateCrmOrganizationCommand()
        {
            // Fixed to create and CRM organisation so the runner can route this command without
            // inspecting the item.
            this.CommandType = CommandType.Add;
            this.ItemType = ItemType.CrmOrganization;
            this.Progress = 0;
        }

        /// <summary>
        /// Gets or sets the crm organization item.
        /// </summary>
        /// <value>
        /// The crm organization item.
        /// </value>
        public CrmOrganization CrmOrganizationItem { get; set; }

        #region ISyncCommand Members

        // <summary>
        /// Gets Internal business object. Child classes MUST override this method.
        /// </summary>
        /// <returns>
        /// Abstract business object.
        /// </returns>
        protected override IBusinessObject getInternalBusinessObject()
        {
            // The organisation set on CrmOrganizationItem is the object this command syncs; null
            // until it is assigned.
            return this.CrmOrganizationItem;
        }

        #endregion
    }
}
