/*
 * Provides helpers around the cleanup: closing running client processes, checking for Outlook,
 * starting ILWSBClient.exe again, launching a CleanupJob and listing profile folder names.
 * StartCleanupJob links the job back to this object, and the job's thread then stores itself in
 * CurrentJob.
 */
using Lanvivio.Client;
using System;
using Lanvivio.Common.Utilities;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Management;
using System.Windows.Forms;

namespace Lanvivio.Client.DALVIRIADataUtility
{
    public class CleanupUtilities
    {
        /// <summary>
        /// Set from the job's worker thread in monitorJobThread, not by StartCleanupJob.
        /// </summary>
        private CleanupJob currentJob;

        public CleanupJob CurrentJob
        {
            set { this.currentJob = value; }
            get { return this.currentJob; }
        }

        /// <summary>
        /// Kills every ILWSBClient process, then every PrivoNo process. The first failure ends both
        /// loops, so later processes stay running and the failure message is returned.
        /// </summary>
        public string KillDesignerProcesses()
        {
            try
            {
                foreach (Process workflowClient in Process.GetProcessesByName("ILWSBClient"))
                {
                    workflowClient.Kill();
                }

                foreach (Process privoNo in Process.GetProcessesByName("PrivoNo"))
                {
                    privoNo.Kill();
                }
            }
            catch (Exception)
            {
                return "Failed to close one of the process!";
            }

            return "All processes closed successfully!";
        }

        public bool IsOutlookRunning()
        {
            // True as soon as at least one process named OUTLOOK exists; the loop stops at the
            // first one.
            bool ret = false;
            string ProcessName = "OUTLOOK";
            Process[] runningNow = Process.GetProcessesByName(ProcessName);

            for (int i = 0; i < runningNow.Length; i++)
            {
                Process process = runningNow[i];
                ret = true;
                break;
            }
            return ret;
        }

        public string StartDALVIRIA()
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            // With UseShellExecute true, WorkingDirectory is where the relative file name is
            // looked up, so ILWSBClient.exe must sit beside this assembly. The success text is
            // returned whenever Process.Start does not throw.
            startInfo.UseShellExecute = true;
            startInfo.WindowStyle = ProcessWindowStyle.Normal;

            FileInfo fi = new FileInfo(Assembly.GetExecutingAssembly().Location);
            startInfo.WorkingDirectory = fi.DirectoryName;
            startInfo.FileName = "ILWSBClient.exe";

            Process.Start(startInfo);

            return "DALVIRIA started successfully!";
        }

        /// <summary>
        /// Returns while the job is still running. CurrentJob may still hold the previous job until
        /// the new thread sets it.
        /// </summary>
        public CleanupJob StartCleanupJob()
        {
            CleanupJob job = new CleanupJob();
            job.ParentProcess = this;
            job.Process();
            return job;
        }

        public string[] GetDALVIRIAUserProfiles()
        {
            List<string> userProfiles = new List<string>();

            // Returns an empty array when ILClient does not exist. Only folder names are returned,
            // not full paths.
            DirectoryInfo dir = new DirectoryInfo(BusinessConfiguration.GetDataStoragePath() + "\\ILClient");
            if (dir.Exists)
            {
                foreach (DirectoryInfo di in dir.GetDirectories())
                {
                    if (di.Name.ToLower() == "logfiles")
                    {
                        continue;
                    }

                    if (di.Name.ToLower() == "config")
                    {
                        continue;
                    }
                    userProfiles.Add(di.Name);
                }
            }

            return userProfiles.ToArray();
        }

    }
}
