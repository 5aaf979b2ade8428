using GARRORIX.AdminSettings.Platform.Interfaces;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.LongPaths;
using System;
using System.Reflection;

namespace GARRORIX.AdminSettings.Platform.ObjectImplementation.Options
{
    /// <summary>
    /// Archive options implementation
    /// </summary>
    [Serializable]
    public class ArchiveOptions : IArchiveOptions, IConfigOption
    {
        private string archiveDirectory; // Will be set to below constructor
        private string archiveDirectoryErrorCd;
        private string archiveRemoveOldDaysErrorCd;

        private bool removeOld;
        private int removeOldDays;

        /// <summary>
        /// The default archive folder is "Archive Files" next to the running assembly.
        /// ArchiveRemoveOld starts off, so no day count is enforced until it is turned on.
        /// </summary>
        public ArchiveOptions()
        {
            // The location of Archive Files directory when installed.
            this.archiveDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + "Archive Files"; ;

            // Making sure the directory is "Lanvivio" and not "LanviVio" so this works fine if Desktop moves to Linux file system.
            if (!string.IsNullOrEmpty(this.archiveDirectory))
            {
                // Replace is case-sensitive, so only the exact spelling "LanviVio" is rewritten.
                // Any other casing is left as it is.
                if (this.archiveDirectory.Contains("LanviVio"))
                {
                    this.archiveDirectory = this.archiveDirectory.Replace("LanviVio", "Lanvivio");
                }
            }
            this.removeOld = false;
        }
        #region Public Properties

        public string ArchiveDirectory
        {
            set
            {
                // The value is always stored, even when invalid. Callers read
                // ArchiveDirectoryErrorCd to decide whether to accept it. An empty string there
                // means the last check passed.
                this.archiveDirectory = value;
                this.archiveDirectoryErrorCd = "";
                if (string.IsNullOrEmpty(this.archiveDirectory))
                {
                    this.archiveDirectoryErrorCd = Properties.Resources.GARRORIX_ArchiveDirectoryEmptyNotAllowed;
                }
                // The write-access check runs only for a non-empty path, so the empty-path code is
                // never overwritten by the access-denied code.
                if (!string.IsNullOrEmpty(archiveDirectory)
                    && !CommonUtilities.HasWriteAccess(this.archiveDirectory))
                {
                    this.archiveDirectoryErrorCd = Properties.Resources.GARRORIX_ArchiveDirectoryAccessDenied;
                }
            }
            get { return this.archiveDirectory; }
        }
        /// <summary>
        /// Error code for archive directory validation.
        /// </summary>
        public string ArchiveDirectoryErrorCd
        {
            set { this.archiveDirectoryErrorCd = value; }
            get { return this.archiveDirectoryErrorCd; }
        }
        /// <summary>
        /// Error code for archive remove old days validation.
        /// </summary>
        public string ArchiveRemoveOldDaysErrorCd
        {
            set { this.archiveRemoveOldDaysErrorCd = value; }
            get { return this.archiveRemoveOldDaysErrorCd; }
        }
        /// <summary>
        /// Remove Archive Files Older Than (days)
        /// </summary>
        public bool ArchiveRemoveOld
        {
            set
            {
                this.removeOld = value;
            }
            get { return this.removeOld; }
        }
        /// <summary>
        /// Remove Archive Files Older Than (days)
        /// </summary>
        public int ArchiveRemoveOldDays
        {
            set
            {
                // The day count is checked against ArchiveRemoveOld as it stands now, so set
                // ArchiveRemoveOld first. Turning the flag on later does not recheck the days.
                this.removeOldDays = value;
                this.archiveRemoveOldDaysErrorCd = null;
                // Zero or negative days are an error only while removal is on. For example, 0 with
                // removal off is stored with no error code.
                if (this.removeOld && this.removeOldDays <= 0)
                {
                    this.archiveRemoveOldDaysErrorCd = Properties.Resources.GARRORIX_OutputInvalidRemoveDays;
                }
            }
            get
            {
                return this.removeOldDays;
            }
        }
        #endregion Public Properties
    }
}
