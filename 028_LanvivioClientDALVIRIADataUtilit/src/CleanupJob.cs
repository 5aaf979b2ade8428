/*
 * Clears cached user data under the configured data storage path and records each deletion that
 * fails. CleanUpData walks the ILClient folder's subfolders, deleting whole folders or selected
 * files by name and extension, then deletes the LM folder. Every deletion goes through
 * DeleteFileNLog or DeleteDirNLog, which turn an exception into a row of the shared failurelog
 * table instead of stopping the walk. Process runs CleanUpData on a new thread, so progress and
 * outcome reach other code only through percentCompleted, isProcessFinished and FailureLogTable.
 * GenerateFailureLogFile writes that table to a tab-separated file after a run.
 */
using System;
using Lanvivio.Common.Utilities;
using System.Text;
using System.IO;
using System.Data;
using Lanvivio.Client;
using Lanvivio.Client.DALVIRIADataUtility.Properties;
using System.Threading;

namespace Lanvivio.Client.DALVIRIADataUtility
{
    public class CleanupJob
    {
        /// <summary>
        /// Progress as a whole percentage of ILClient subfolders handled. It is set to 100 on every
        /// failure path but is not set on the success path, so it stays 0 when no ILClient folder
        /// exists.
        /// </summary>
        public int percentCompleted = 0;
        /// <summary>
        /// Set true only when a run ends with no exception and an empty failure log; every other
        /// ending sets it false.
        /// </summary>
        public bool isProcessFinished = false;
        /// <summary>
        /// Four columns filled by position in the delete helpers: running index, name, path and
        /// error text. It is recreated at the start of each CleanUpData call and is null before the
        /// first run.
        /// </summary>
        private DataTable failurelog;
        /// <summary>
        /// Next row number for the failure log. It starts at 1 and, unlike failurelog, is not reset
        /// by CleanUpData.
        /// </summary>
        public int indexCounter = 1;
        private CleanupUtilities parentProcess;
        /// <summary>
        /// Must be set before Process is called, because the worker thread writes this job into it
        /// as CurrentJob.
        /// </summary>
        public CleanupUtilities ParentProcess
        {
            set { this.parentProcess = value; }
            get { return this.parentProcess; }
        }

        /// <summary>
        /// Returns a status message, but when the method runs through Process that message is
        /// discarded and the fields are the only result. Exceptions raised outside the delete
        /// helpers end the run at once with a message, while deletion errors are logged and the
        /// walk continues.
        /// </summary>
        public String CleanUpData()
        {
            try
            {
                #region Preparing Failure Log

                // The column order must match indexes 0 to 3 used in DeleteFileNLog and
                // DeleteDirNLog.
                failurelog = new DataTable();
                failurelog.Columns.Add(new DataColumn(Resources.CleanupUtil_IndexNumber));
                failurelog.Columns.Add(new DataColumn(Resources.CleanupUtil_FileFolderName));
                failurelog.Columns.Add(new DataColumn(Resources.CleanupUtil_FolderPath));
                failurelog.Columns.Add(new DataColumn(Resources.CleanupUtil_ErrorDescription));

                #endregion

                string strClientName = string.Empty;
                string fileSplitFolder = string.Empty;
                // Both names are compared without regard to case against second-level folder names
                // below.
                strClientName = BusinessConfiguration.GetConfigurationValue("ClientName");
                fileSplitFolder = BusinessConfiguration.GetConfigurationValue("FileSplitFolderName");
                // Each subfolder here is a profile folder, except logfiles, which is deleted
                // whole, and config, which is left alone. GetDALVIRIAUserProfiles skips the same two
                // names.
                DirectoryInfo diParent = new DirectoryInfo(Path.Combine(BusinessConfiguration.GetDataStoragePath(), "ILClient"));

                if (diParent.Exists)
                {
                    int index = 0;
                    // Includes config and logfiles, because index advances for every subfolder.
                    int totalFolders = diParent.GetDirectories().Length;

                    foreach (DirectoryInfo di in diParent.GetDirectories())
                    {
                        if (di.Name.ToLower() == "logfiles")
                        {
                            DeleteDirNLog(di, true);
                        }
                        else if (di.Name.ToLower() != "config")
                        {
                            // A profile folder is removed only if, after cleaning, no file is left
                            // directly in it, in a remaining second-level folder, or in or
                            // below a third-level folder that was kept.
                            bool containsFiles = false;

                            foreach (DirectoryInfo diSub in di.GetDirectories())
                            {
                                foreach (DirectoryInfo diSub1 in diSub.GetDirectories())
                                {
                                    // && binds before ||, so reports is deleted only under the
                                    // file-split folder, while mailmergetemp is deleted under any
                                    // second-level folder.
                                    if (diSub.Name.ToLower() == fileSplitFolder.ToLower() && diSub1.Name.ToLower() == "reports" || diSub1.Name.ToLower() == "mailmergetemp")
                                    {
                                        // continue skips the file check below, so a folder handed
                                        // to DeleteDirNLog never marks the profile as non-empty,
                                        // even if its deletion was logged as failed.
                                        DeleteDirNLog(diSub1, true);
                                        continue;
                                    }

                                    // An ilclient folder is removed only when it sits in a
                                    // second-level folder named after the configured client.
                                    if (diSub.Name.ToLower() == strClientName.ToLower() && diSub1.Name.ToLower() == "ilclient")
                                    {
                                        DeleteDirNLog(diSub1, true);
                                        continue;
                                    }

                                    // Files in the third-level folder or in any folder below it
                                    // count.
                                    if (diSub1.GetFiles("*", SearchOption.AllDirectories).Length > 0)
                                    {
                                        containsFiles = true;
                                    }
                                }

                                foreach (FileInfo file in diSub.GetFiles())
                                {
                                    // Matched files are deleted and any other file keeps the
                                    // profile. The last clause has no parentheses, but && still
                                    // groups it with its own extension test, and its workspace
                                    // prefix already covers workspacelist.dat and
                                    // workspacetemplatelist.dat. For example, Sync01.DAT and
                                    // report.CSV are deleted, while notes.txt keeps the folder.
                                    if (file.Extension.ToLower() == ".xls" || file.Extension.ToLower() == ".csv" || file.Name.ToLower() == "workingsetlist.dat" || file.Name.ToLower() == "workspacelist.dat"
                                        || file.Name.ToLower() == "workspacetemplatelist.dat" || file.Name.ToLower() == "wsdictionary.dat" || (file.Name.ToLower().StartsWith("sync") && file.Extension.ToLower() == ".dat")
                                        || (file.Name.ToLower().StartsWith("wsbuseroption") && file.Extension.ToLower() == ".dat") || (file.Name.ToLower().StartsWith("wsbworkspaceoption") && file.Extension.ToLower() == ".dat")
                                        || file.Name.ToLower().StartsWith("workspace") && file.Extension.ToLower() == ".dat")
                                    {
                                        DeleteFileNLog(file);
                                    }
                                    else
                                    {
                                        containsFiles = true;
                                    }
                                }
                            }

                            // Only files lying directly in the profile folder are checked here.
                            // Second-level folders with nothing left in them are removed along
                            // with the profile by the recursive delete.
                            if (di.GetFiles().Length > 0)
                            {
                                containsFiles = true;
                            }

                            if (!containsFiles)
                            {
                                DeleteDirNLog(di, true);
                            }
                        }

                        //For tracking Percentage
                        index++;
                        // Uses integer division, so with 3 subfolders the value goes 33, 66, 100.
                        percentCompleted = (index * 100) / totalFolders;
                    }
                }

                //deleting LM directory
                diParent = new DirectoryInfo(Path.Combine(BusinessConfiguration.GetDataStoragePath(), "LM"));
                // LM sits beside ILClient under the data storage path and is removed whole, apart
                // from any profile checks.
                if (diParent.Exists)
                {
                    DeleteDirNLog(diParent, true);
                }
            }
            catch (UnauthorizedAccessException)
            {
                // Reached from folder enumeration or other calls outside the delete helpers, which
                // catch their own exceptions. The walk stops here with the tree partly cleaned.
                isProcessFinished = false;
                // Marks progress complete even though isProcessFinished stays false.
                percentCompleted = 100;
                return "Access denied to the folder!";
            }
            catch (Exception)
            {
                isProcessFinished = false;
                percentCompleted = 100;
                return "Unable to clean up data completely!";
            }

            // Any logged failure turns an otherwise complete walk into a partial-failure result.
            if (failurelog != null && failurelog.Rows.Count > 0)
            {
                isProcessFinished = false;
                percentCompleted = 100;
                return "Unable to clean up data completely!";
            }
            else
            {
                isProcessFinished = true;
                return "Data cleaned up successfully!";
            }

        }

        /// <summary>
        /// Deletes one file. Any exception becomes a log row, with the file's containing folder as
        /// the path, and is not rethrown.
        /// </summary>
        private void DeleteFileNLog(FileInfo file)
        {
            try
            {
                file.Delete();
            }
            catch (UnauthorizedAccessException)
            {
                DataRow dr = failurelog.NewRow();
                dr[0] = indexCounter++;
                dr[1] = file.Name;
                dr[2] = file.DirectoryName;
                dr[3] = Resources.CleanupUtil_FileAccessDenied;
                failurelog.Rows.Add(dr);
            }
            catch (IOException)
            {
                // An IOException, such as a file held open by another process, is logged with the
                // in-use message. Any other exception keeps its own message text.
                DataRow dr = failurelog.NewRow();
                dr[0] = indexCounter++;
                dr[1] = file.Name;
                dr[2] = file.DirectoryName;
                dr[3] = Resources.CleanupUtil_FileIsInUse;
                failurelog.Rows.Add(dr);
            }
            catch (Exception e)
            {
                DataRow dr = failurelog.NewRow();
                dr[0] = indexCounter++;
                dr[1] = file.Name;
                dr[2] = file.DirectoryName;
                dr[3] = e.Message;
                failurelog.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Logs the same way as DeleteFileNLog, but the path column holds this folder's own full
        /// path rather than its parent. With recursive true, a failure anywhere inside aborts the
        /// delete and produces one row for this folder, and files already removed stay removed.
        /// </summary>
        private void DeleteDirNLog(DirectoryInfo dir, bool recursive)
        {
            try
            {
                dir.Delete(recursive);
            }
            catch (UnauthorizedAccessException)
            {
                DataRow dr = failurelog.NewRow();
                dr[0] = indexCounter++;
                dr[1] = dir.Name;
                dr[2] = dir.FullName;
                dr[3] = Resources.CleanupUtil_FolderAccessDenied;
                failurelog.Rows.Add(dr);
            }
            catch (IOException)
            {
                DataRow dr = failurelog.NewRow();
                dr[0] = indexCounter++;
                dr[1] = dir.Name;
                dr[2] = dir.FullName;
                dr[3] = Resources.CleanupUtil_FileFolderInUse;
                failurelog.Rows.Add(dr);
            }
            catch (Exception e)
            {
                DataRow dr = failurelog.NewRow();
                dr[0] = indexCounter++;
                dr[1] = dir.Name;
                dr[2] = dir.FullName;
                dr[3] = e.Message;
                failurelog.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Writes the current failure log to filePath as UTF-32 tab-separated text, overwriting any
        /// existing file: a blank line, report name and local date lines, another blank line, the
        /// column header, then one line per row. It returns null on success, and also when filePath
        /// is empty or no run has created the log. Otherwise it returns a resource message.
        /// </summary>
        public string GenerateFailureLogFile(string filePath)
        {
            if (!string.IsNullOrEmpty(filePath) && failurelog != null)
            {
                try
                {
                    StreamWriter file = new StreamWriter(filePath, false, new UTF32Encoding());
                    file.WriteLine();
                    file.WriteLine(Resources.CleanupUtil_ReportName + "\t" + Resources.CleanupUtil_LogFileReportName);
                    file.WriteLine(Resources.CleanupUtil_ReportDate + "\t" + DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local).ToString());
                    file.WriteLine();

                    foreach (DataColumn dc in failurelog.Columns)
                    {
                        if (dc != null)
                        {
                            // Each value is followed by a tab. The header line gets its newline
                            // from the first row's WriteLine, so the file ends without a newline
                            // after the last row.
                            file.Write(dc.ColumnName.ToString() + "\t");
                        }
                    }

                    foreach (DataRow dr in failurelog.Rows)
                    {
                        file.WriteLine();
                        foreach (Object o in dr.ItemArray)
                        {
                            if (o != null)
                            {
                                file.Write(o.ToString() + "\t");
                            }
                        }
                    }

                    file.Close();
                }
                catch (UnauthorizedAccessException)
                {
                    return Resources.CleanupUtil_LogFileCreationFailed;
                }
                catch (IOException)
                {
                    return Resources.CleanupUtil_LogFileCreationFailed;
                }
                catch (Exception)
                {
                    return Resources.CleanupUtil_FailedMsg;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns at once while the job runs on a new thread. ParentProcess must already be set.
        /// </summary>
        internal void Process()
        {
            Thread worker = new Thread(monitorJobThread);
            worker.Start();
        }

        public void monitorJobThread()
        {
            // The job stores itself here rather than the caller doing so, so CurrentJob points to
            // this job only once its thread has started.
            ParentProcess.CurrentJob = this;

            // The returned message is dropped; results are read from IsJobCompleted,
            // PercentCompleted and FailureLogTable.
            CleanUpData();

        }

        /// <summary>
        /// Wraps isProcessFinished, and the setter lets a caller reset it.
        /// </summary>
        public bool IsJobCompleted
        {
            get { return this.isProcessFinished; }
            set { this.isProcessFinished = value; }
        }

        public int PercentCompleted
        {
            get { return this.percentCompleted; }
            set { this.percentCompleted = value; }
        }

        /// <summary>
        /// Null until CleanUpData has started; rows are added by the worker thread during the run.
        /// </summary>
        public DataTable FailureLogTable
        {
            get { return this.failurelog; }
        }
    }
}
