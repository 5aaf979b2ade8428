namespace Lanvivio.Platform.SyncManager
{
    using System;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Platform.ObjectImpl;
    using Lanvivio.Platform.ObjectImpl.BusinessProcesses;

    /// <summary>
    /// Copies business process to target workspace.
    /// </summary>
    [Serializable]
    public class SyncCopyBusinessProcessCommand : SyncCommand
    {
        /// <summary>
        /// The target workspace ID.
        /// </summary>
        private string targetWorkspaceId;

        /// <summary>
        /// The business process to copy.
        /// </summary>
        private BusinessProcess copyBusinessProcess;

        /// <summary>
        /// Initializes a new instance of the <see cref="SyncCopyBusinessProcessCommand"/> class. 
        /// </summary>
        public SyncCopyBusinessProcessCommand()
        {
            this.CommandType = CommandType.Copy;
            this.ItemType = ItemType.BusinessProcess;
            this.Progress = 0;
        }

        /// <summary>
        /// Gets or sets the workspace Id where the copy needs to be done.
        /// </summary>
        public string TargetWorkspaceId
        {
            get
            {
                return this.targetWorkspaceId;
            }

            set
            {
                this.targetWorkspaceId = value;
            }
        }

        /// <summary>
        /// Gets or sets the business process to copy.
        /// </summary>
        public BusinessProcess CopyBusinessProcess
        {
            get
            {
                return this.copyBusinessProcess;
            }

            set
            {
                this.copyBusinessProcess = value;
            }
        }

        #region ISyncCommand Members

        /// <summary>
        /// Gets Current ID.
        /// </summary>
        public override string CurrentID
        {
            get
            {
                // CopyBusinessProcess must be set before this is read; only an empty ProcessId
                // maps to an empty string.
                if (this.copyBusinessProcess.ProcessId == null || string.IsNullOrEmpty(this.copyBusinessProcess.ProcessId))
                {
                    return string.Empty;
                }

                return this.copyBusinessProcess.ProcessId;
            }
        }

        /// <summary>
        /// Gets Version.
        /// </summary>
        public override string Version
        {
            get
            {
                // Business process copies carry no version.
                return string.Empty;
            }
        }
        /// <summary>
        /// Gets Internal business object. Child classes MUST override this method.
        /// </summary>
        /// <returns>
        /// Abstract business object.
        /// </returns>
        protected override IBusinessObject getInternalBusinessObject()
        {
            return this.CopyBusinessProcess;
        }

        #endregion
    }
}
