namespace Lanvivio.Platform.SyncManager
{
    using System;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.Protocol.Remoting.Proxy;
    using Lanvivio.Platform.ObjectImpl;

    /// <summary>
    /// Sync Command Implementation.
    /// </summary>
    [Serializable]
    public class SyncCommand : AbstractSyncCommand
    {
        #region ISyncCommand Members

        /// <summary>
        /// Gets Command details are required.
        /// </summary>
        /// <returns>Sycn Command.</returns>
        public override ISyncCommand getCommandDetails()
        {
            return this;
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns> A clone of Sync Command.</returns>
        public override AbstractBusinessObject clone()
        {
            // doClone is raised only while the copy is built and then cleared.
            this.doClone = true;

            // The copy is a bare SyncCommand; no subclass item or fields are carried over.
            SyncCommand syncCommand = new SyncCommand();

            syncCommand.online();
            
            this.doClone = false;

            return syncCommand;
        }

        /// <summary>
        /// This method create sync command proxy.
        /// </summary>
        /// <returns> Sync Command proxy implementation.</returns>
        protected override SyncCommandProxy createSyncCommandProxy()
        {
            // The proxy reuses this command's Id so both refer to the same job entry.
            SyncCommandProxy syncCommandProxy = new SyncCommandProxy(this.Id);

            syncCommandProxy.CommandType = this.CommandType;
            syncCommandProxy.ErrorReason = this.ErrorReason;
            syncCommandProxy.ItemType = this.ItemType;
            syncCommandProxy.NewItemChangeDateTime = this.NewItemChangeDateTime;
            syncCommandProxy.NewItemChangeReason = this.NewItemChangeReason;
            syncCommandProxy.NewItemIndex = this.NewItemIndex;
            syncCommandProxy.NewItemLocation = this.NewItemLocation;
            syncCommandProxy.NewItemName = this.NewItemName;
            syncCommandProxy.OldItemIndex = this.OldItemIndex;
            // Goes through getDisplayName so subclasses can supply their own name.
            syncCommandProxy.DisplayName = this.getDisplayName();
            syncCommandProxy.OldItemLocation = this.OldItemLocation;
            syncCommandProxy.OldItemName = this.OldItemName;
            syncCommandProxy.Progress = this.Progress;
            syncCommandProxy.StartDateTime = this.StartDateTime;
            syncCommandProxy.EndDateTime = this.EndDateTime;
            syncCommandProxy.DisplayStatus = this.DisplayStatus;
            syncCommandProxy.UploadFileSize = this.UploadFileSize;
            syncCommandProxy.WSBErrorCode = this.WSBErrorCode;
            // CurrentID and Version use the subclass overrides, which return empty strings rather
            // than null.
            syncCommandProxy.CurrentID = this.CurrentID;
            syncCommandProxy.Version = this.Version;
            syncCommandProxy.DisplayNameInternalObject = this.DisplayNameInternalObject;

            return syncCommandProxy;
        }

        /// <summary>
        /// Get Display Name.
        /// </summary>
        /// <returns>Display Name.</returns>
        public override string getDisplayName()
        {
            return base.getDisplayName();
        }

        /// <summary>
        /// Gets Current ID.
        /// </summary>
        public override string CurrentID
        {
            get
            {
               // Default for commands with no item; subclasses with an item override this.
               return string.Empty;
            }
        }

        /// <summary>
        /// Gets Version.
        /// </summary>
        public override string Version
        {
            get 
            {
                return string.Empty;
            }
        }

        // <summary>
        /// Gets Internal business object. Child classes MUST override this method.
        /// </summary>
        /// <returns>
        /// Abstract business object.
        /// </returns>
        protected override IBusinessObject getInternalBusinessObject()
        {
            // Base commands carry no business object; subclasses return their item.
            return null;
        }
        #endregion
    }
}
