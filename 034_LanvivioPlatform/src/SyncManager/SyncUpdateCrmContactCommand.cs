namespace Lanvivio.Platform.SyncManager
{
    using System;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Platform.ObjectImpl;

    /// <summary>
    /// Update Crm contact Command implementation.
    /// </summary>
    [Serializable]
    public class SyncUpdateCrmContactCommand : SyncCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncUpdateCrmContactCommand"/> class.
        /// </summary>
        public SyncUpdateCrmContactCommand()
        {
            // Fixed to update and CRM contact so the runner can route this command without
            // inspecting the item.
            this.CommandType = CommandType.Update;
            this.ItemType = ItemType.CrmContact;
            this.Progress = 0;
        }

        /// <summary>
        /// Gets or sets the crm contact item.
        /// </summary>
        /// <value>
        /// The crm contact item.
        /// </value>
        public CrmContact CrmContactItem { get; set; }

        #region ISyncCommand Members

        // <summary>
        /// Gets Internal business object. Child classes MUST override this method.
        /// </summary>
        /// <returns>
        /// Abstract business object.
        /// </returns>
        protected override IBusinessObject getInternalBusinessObject()
        {
            // The contact set on CrmContactItem is the object this command syncs; null until the
            // caller assigns it.
            return this.CrmContactItem;
        }

        #endregion
    }
}
