namespace Lanvivio.ConfigManagerUI.Presenters
{
    #region Namespace

    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;

    using GARRORIX.AdminSettings.Platform.Interfaces;
    using GARRORIX.AdminSettings.Platform.ObjectImplementation;
    using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;

    using Lanvivio.ConfigManagerUI.Interfaces;

    using Lanvivio.Client.ClientCommon;

    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Common.Utilities.Logging;
    using Lanvivio.Common.Utilities;

    #endregion Namespace

    /// <summary>
    /// Presenter class for Output Schedule Jobs
    /// </summary>
    public class ScheduledJobsPresenter : BaseConfigPresenter
    {
        /// <summary>
        /// The jobs view.
        /// </summary>
        private IScheduledJobsView jobsView;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScheduledJobsPresenter"/> class.
        /// </summary>
        /// <param name="view">
        /// The view.
        /// </param>
        /// <param name="mainPresenter">
        /// The main presenter.
        /// </param>
        public ScheduledJobsPresenter(IScheduledJobsView view, MainOptionsPresenter mainPresenter)
            : base(view, mainPresenter)
        {
            // The typed view is kept so CheckJobNameExists can query the live job list and not the
            // saved option.
            this.jobsView = view;
            m_configOption = m_mainOptPresenter.GetConfigOption(typeof(ScheduledJobsOptions));
            view.ViewTitle = mainPresenter.MainViewTitle;

            // Initializing UI
            view.ScheduledJobs = ((IScheduledJobsOptions)m_configOption).ScheduledJobs;
            view.LastUpdated = ((IScheduledJobsOptions)m_configOption).LastUpdated;
        }

        /// <summary>
        /// To Save the changes
        /// </summary>
        public override void SaveChanges()
        {
            ILCLogging.HandleLogging("Save Config Manager UI changes for Scheduled Jobs Options Start:", LogMessageType.Debug, LogMessagePriority.High);
            ((IScheduledJobsOptions)m_configOption).ScheduledJobs = ((IScheduledJobsView)m_view).ScheduledJobs;
            ((IScheduledJobsOptions)m_configOption).LastUpdated = ((IScheduledJobsView)m_view).LastUpdated;
            ILCLogging.HandleLogging("Scheduled Jobs List Persisted", LogMessageType.Debug, LogMessagePriority.High);
            ILCLogging.HandleLogging("Save Config Manager UI changes for Scheduled Jobs Options End:", LogMessageType.Debug, LogMessagePriority.High);
            // The in-memory option is updated first, then the same object is also written to a
            // file beside the executable.
            this.SaveChangesLocally();
        }

        /// <summary>
        /// Serializing an object to BinaryFile
        /// </summary>
        private void SaveChangesLocally()
        {
            // Any failure in finding the path or writing the file goes to the common exception
            // handler, and SaveChanges still returns normally.
            try
            {
                string binFileName = "ScheduledJobsList.dat";
                string fullPathLocal = string.Empty;

                // fetch the current EXE location.
                fullPathLocal = LongPaths.Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);

                // combine it with the file name which we need to check for
                fullPathLocal = LongPaths.Path.Combine(fullPathLocal, binFileName);

                // append is false, so each save replaces the file with one serialized object.
                // Appending would stack objects in the file.
                this.WriteToBinaryFile(fullPathLocal, m_configOption as IScheduledJobsOptions, false);
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
            }
        }

        /// <summary>
        /// Check if Job Name Exists
        /// </summary>
        /// <param name="jobName">
        /// The job name.
        /// </param>
        /// <returns>
        /// True if job name Exists else false
        /// </returns>
        public bool CheckJobNameExists(string jobName)
        {
            bool JobNameExists = false;

            // A null or empty name, a missing view, or an empty or null job list all return false
            // without searching.
            if (!string.IsNullOrEmpty(jobName) && this.jobsView != null && this.jobsView.ScheduledJobs != null && this.jobsView.ScheduledJobs.Count > 0)
            {
                // The comparison ignores case, so "Daily" and "daily" count as the same job name.
                if (this.jobsView.ScheduledJobs.Find(x => string.Compare(x.JobName, jobName, true) == 0) != null)
                {
                    JobNameExists = true;
                }
            }

            return JobNameExists;
        }

        /// <summary>
        /// Write to Binary File
        /// </summary>
        /// <param name="filePath">
        /// The file path.
        /// </param>
        /// <param name="objectToWrite">
        /// The object to write.
        /// </param>
        /// <param name="append">
        /// The append.
        /// </param>
        /// <typeparam name="T">
        /// Class Type
        /// </typeparam>
        private void WriteToBinaryFile<T>(string filePath, T objectToWrite, bool append = false)
        {
            // FileMode.Create truncates an existing file. FileMode.Append adds after the existing
            // content.
            using (Stream stream = File.Open(filePath, append ? FileMode.Append : FileMode.Create))
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                binaryFormatter.Serialize(stream, objectToWrite);
            }
        }
    }
}
