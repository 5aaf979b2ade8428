namespace Lanvivio.Platform.SyncManager
{
    using System;

    /// <summary>
    /// Class holding the attributes of the Document settings configuration object.
    /// </summary>
    [Serializable]
    public class SyncDocSettings
    {
        /// <summary>
        /// The SyncAdapter Job table ID.
        /// </summary>
        private long syncJobId;

        /// <summary>
        /// The user group to allow downloads to.
        /// </summary>
        private string permissionGroup;

        /// <summary>
        /// A value indicating whether to password protect PDF documents downloaded from this room or not.
        /// </summary>
        private bool passwordProtectPdfs;

        /// <summary>
        /// A value indicating whether to prevent PDF printing or not.
        /// </summary>
        private bool preventPrinting;

        /// <summary>
        /// A value indicating whether to prevent PDF saving.
        /// </summary>
        private bool preventSaving;

        /// <summary>
        /// Gets or sets the SyncAdapter Job ID.
        /// </summary>
        public long SyncJobId
        {
            get
            {
                // Links these settings to a row of the job table; zero until set.
                return this.syncJobId;
            }

            set
            {
                this.syncJobId = value;
            }
        }

        /// <summary>
        /// Gets or sets the user group to allow downloads to.
        /// </summary>
        public string PermissionGroup
        {
            get
            {
                // Names the group allowed to download; null until set.
                return this.permissionGroup;
            }

            set
            {
                this.permissionGroup = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to password protect PDF documents downloaded from this room or not.
        /// </summary>
        public bool PasswordProtectPdfs
        {
            get
            {
                // False by default, so PDFs are not password protected unless set.
                return this.passwordProtectPdfs;
            }

            set
            {
                this.passwordProtectPdfs = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to prevent PDF printing or not.
        /// </summary>
        public bool PreventPrinting
        {
            get
            {
                // False by default, so printing is allowed unless set.
                return this.preventPrinting;
            }

            set
            {
                this.preventPrinting = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to prevent PDF saving.
        /// </summary>
        public bool PreventSaving
        {
            get
            {
                // False by default, so saving is allowed unless set.
                return this.preventSaving;
            }

            set
            {
                this.preventSaving = value;
            }
        }
    }
}
