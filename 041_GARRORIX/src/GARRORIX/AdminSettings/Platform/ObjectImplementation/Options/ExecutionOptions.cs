/*
 * Holds login retry, update-check and concurrency settings, with defaults set in the constructor.
 * Every setter stores its value with no range check. The four concurrency and session flags are
 * marked NonSerialized, so they are left out when the object is serialized. After deserialization
 * they read false, whatever was set before, while the remaining five values round-trip.
 */
using GARRORIX.AdminSettings.Platform.Interfaces;
using Lanvivio.Common.Utilities;
using System;

namespace GARRORIX.AdminSettings.Platform.ObjectImplementation.Options
{
    [Serializable]
    public class ExecutionOptions : IExecutionOptions, IConfigOption
    {
        private int loginAttempts;

        private int reLoginWaitPeriod;

        private bool checkForUpdates;

        private int updateFrequency;

        private int maxConcurrentProcesses;
        /// <summary>
        /// NonSerialized keeps this and the next three flags out of the serialized data; only
        /// in-memory instances keep the values a caller sets.
        /// </summary>
        [NonSerialized]
        private bool allowConcurrentUploads;
        [NonSerialized]
        private bool allowConcurrentDownloads;
        [NonSerialized]
        private bool utilizeNetworkBandwidth;
        /// <summary>
        /// Not assigned in the constructor, so it starts false like the other three non-serialized
        /// flags.
        /// </summary>
        [NonSerialized]
        private bool enableSessionSharing;

        public ExecutionOptions()
        {
            // Defaults for a new instance: three login attempts, a wait period of 1, update checks
            // off with a frequency of 7, and at most three concurrent processes.
            this.loginAttempts = 3;
            this.reLoginWaitPeriod = 1;
            this.checkForUpdates = false;
            this.updateFrequency = 7;
            this.maxConcurrentProcesses = 3;
            // These three concurrency flags start false; because they are not serialized, false is
            // also what they hold after a reload.
            this.allowConcurrentDownloads = false;
            this.allowConcurrentUploads = false;
            this.utilizeNetworkBandwidth = false;
        }

        /// <summary>
        /// Accepts any integer, including zero or negative values; callers that need a range must
        /// enforce it themselves.
        /// </summary>
        public int LoginAttempts
        {
            set
            {
                this.loginAttempts = value;
            }
            get
            {
                return this.loginAttempts;
            }
        }

        public int ReLoginWaitPeriod
        {
            set
            {
                this.reLoginWaitPeriod = value;
            }
            get
            {
                return this.reLoginWaitPeriod;
            }
        }

        public bool CheckForUpdates
        {
            set
            {
                this.checkForUpdates = value;
            }
            get
            {
                return this.checkForUpdates;
            }
        }

        public int UpdateFrequency
        {
            set
            {
                this.updateFrequency = value;
            }
            get
            {
                return this.updateFrequency;
            }
        }

        /// <summary>
        /// Gets or Sets the Max Concurrent Process
        /// </summary>
        public int MaxConcurrentProcesses
        {
            set
            {
                this.maxConcurrentProcesses = value;
            }
            get
            {
                return maxConcurrentProcesses;
            }

        }


        /// <summary>
        /// Gets or Sets whether to allow concurrent uploads
        /// </summary>
        public bool AllowConcurrentUploads
        {
            set
            {
                this.allowConcurrentUploads = value;
            }
            get
            {
                return this.allowConcurrentUploads;
            }
        }

        public bool AllowConcurrentDownloads
        {
            set
            {
                this.allowConcurrentDownloads = value;
            }
            get
            {
                return this.allowConcurrentDownloads;
            }
        }

        public bool UtilizeNetworkBandwidth
        {
            set
            {
                this.utilizeNetworkBandwidth = value;
            }
            get
            {
                return this.utilizeNetworkBandwidth;
            }
        }

        public bool EnableSessionSharing
        {
            set
            {
                this.enableSessionSharing = value;
            }
            get
            {
                return this.enableSessionSharing;
            }
        }
    }
}
