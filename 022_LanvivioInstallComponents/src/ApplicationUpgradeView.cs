/*
 * Runs the post-upgrade step in a small always-on-top window. On load a background worker works in
 * one of two modes. In the default mode it unpacks the first zip found beside the executable into
 * an AppData staging folder, stops related processes and a service, backs up the install folder,
 * copies the build over it, then either merges configuration and updates the registry version or
 * restores the backup, and finally deletes the staging folder, the backup and the zip. In the
 * other mode it swaps the AutoUpdate folder for AutoUpdate_New. The path fields are set inside
 * DoWork and read by the helpers, and the completion handler turns a nullable flag into the dialog
 * result.
 */
using System;
using Lanvivio.Common.Utilities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using Ionic.Zip;
using Lanvivio.AutoUpdate.AutoPatcher.Properties;
using Lanvivio.AutoUpdate.AutoUpdater;
using System.Threading;
using Microsoft.Win32;

namespace Lanvivio.InstallComponents
{
    public partial class ApplicationUpgradeView : Form
    {
        /// <summary>
        /// Install folder the new build is copied onto. DoWork sets it to Application.StartupPath,
        /// and it stays empty until then, so every helper that reads it must run after that point.
        /// </summary>
        private string targetPath = string.Empty;
        /// <summary>
        /// Folder under AppData\ILClient\backup that holds a copy of the install folder while the
        /// update is applied. RestoreBackup reads it and Cleanup deletes it.
        /// </summary>
        private string backupPath = string.Empty;
        /// <summary>
        /// Staging folder under AppData\ILClient\current that the zip is expanded into before
        /// anything is copied into the install folder.
        /// </summary>
        private string buildPath = string.Empty;
        /// <summary>
        /// Full path of the zip picked by GetEmbeddedBuildPath, or empty when none exists. Cleanup
        /// deletes this file at the end.
        /// </summary>
        private string embeddedBuildPath = string.Empty;
		/// <summary>
		/// Format string until Load runs. Load replaces {0} with a yyyyMMddHHmmss stamp once. The
		/// name is relative, so the log is written to the process's current directory.
		/// </summary>
		private string logFileName = "AutoPatcherLog_{0}.txt";
        /// <summary>
        /// DoWork runs off the UI thread. RunWorkerCompleted is raised back on the UI thread, which
        /// is why the completion handler may close the form.
        /// </summary>
        private BackgroundWorker bgWorker = new BackgroundWorker();
        /// <summary>
        /// Outcome of the default mode. It stays null when no zip was found or extraction failed,
        /// and only an explicit false is treated as failure.
        /// </summary>
        private bool? isEmbeddedBuildCopySuccessful = null;
        /// <summary>
        /// Outcome of the patcher-swap mode. It stays null when either patcher folder is missing.
        /// </summary>
        private bool? isNewPatcherCopySuccessful = null;
        /// <summary>
        /// Selects the mode. False, the default, runs the full build upgrade, and true only
        /// replaces the AutoUpdate folder.
        /// </summary>
        private bool checkOnlyForNewUpdater = false;

        /// <summary>
        /// Creates the form in full-upgrade mode.
        /// </summary>
        public ApplicationUpgradeView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lets the caller choose patcher-swap mode by passing true.
        /// </summary>
        public ApplicationUpgradeView(bool checkOnlyForNewUpdater)
        {
            InitializeComponent();
            this.checkOnlyForNewUpdater = checkOnlyForNewUpdater;
        }

        /// <summary>
        /// Wired to the form's Load event in the designer, so the work starts as soon as the window
        /// is shown.
        /// </summary>
        private void ApplicationUpgradeView_Load(object sender, EventArgs e)
        {
			//Writing log to a local file to track the patching and copying of files
            logFileName = string.Format(logFileName, DateTime.Now.ToString("yyyyMMddHHmmss"));

            bgWorker.DoWork += new DoWorkEventHandler(BgWorker_DoWork);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BgWorker_RunWorkerCompleted);
            // Both handlers are attached before RunWorkerAsync, so the completion event cannot
            // fire before it has a listener.
            bgWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs after DoWork returns. It reads only the flag for the current mode, logs the outcome
        /// and closes the form. The caller sees DialogResult.OK only on success.
        /// </summary>
        private void BgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bool isSuccess = true;

            // Only a flag equal to false marks failure. For example, when no zip is present in
            // default mode the flag is still null, isSuccess stays true and OK is returned.
            if (!checkOnlyForNewUpdater)
            {
                if (isEmbeddedBuildCopySuccessful == false)
                {
                    isSuccess = false;
                }
            }
            else
            {
                if (isNewPatcherCopySuccessful == false)
                {
                    isSuccess = false;
                }
            }

            if (isSuccess)
            {
                LogToFile("Update successful");
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                LogToFile("Update unsuccessful");
            }

            this.Close();
        }

        /// <summary>
        /// Looks in the startup folder for *.zip files and takes the first entry GetFiles returns.
        /// With several zips, the pick depends on that order. Returns an empty string when none is
        /// found.
        /// </summary>
        private string GetEmbeddedBuildPath()
        {
            string fileName = "";
            DirectoryInfo dir = new DirectoryInfo(Application.StartupPath);
            FileInfo[] fileInfo = dir.GetFiles("*.zip");
            if (fileInfo != null && fileInfo.Length >= 1)
            {
                fileName = fileInfo[0].FullName;
                LogToFile("Embedded build found - " + fileName);
            }
            return fileName;
        }

        /// <summary>
        /// Carries out all file work for the chosen mode on the worker thread. Its only results are
        /// the path fields and the two outcome flags, which the completion handler reads.
        /// </summary>
        private void BgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Computed in both modes, but only the default mode and Cleanup use it.
            embeddedBuildPath = GetEmbeddedBuildPath();
            if (!checkOnlyForNewUpdater)
            {
                // Without a zip nothing is touched, and the flag stays null.
                if (!string.IsNullOrEmpty(embeddedBuildPath) && File.Exists(embeddedBuildPath))
                {
                    LogToFile("BgWorker DoWork - Embedded Build Found - " + embeddedBuildPath);
                    //Generate build directory path
                    buildPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    // Builds AppData\ILClient\current. It is emptied first so files from an
                    // earlier run are not mixed into this build.
                    buildPath = Path.Combine(buildPath, "ILClient");
                    buildPath = Path.Combine(buildPath, "current");
                    if (Directory.Exists(buildPath))
                    {
                        // A failed delete is ignored. Any leftover files are then overwritten by
                        // extraction, because entries are extracted with OverwriteSilently.
                        try
                        {
                            Directory.Delete(buildPath, true);
                        }
                        catch
                        {
                        }
                    }
                    // Recreates the folder removed above. If the delete failed, the folder still
                    // exists and this step is skipped.
                    if (!Directory.Exists(buildPath))
                    {
                        Directory.CreateDirectory(buildPath);
                    }

                    LogToFile("Expanded Build Path - " + buildPath);

                    //Application current directory
                    targetPath = Application.StartupPath;

                    LogToFile("Target Path - " + targetPath);

                    //Generate backup path
                    backupPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    backupPath = Path.Combine(backupPath, "ILClient");
                    backupPath = Path.Combine(backupPath, "backup");
                    // The backup folder is emptied the same way, so a restore cannot pick up files
                    // from a previous run.
                    if (Directory.Exists(backupPath))
                    {
                        try
                        {
                            Directory.Delete(backupPath, true);
                        }
                        catch
                        {
                        }
                    }
                    if (!Directory.Exists(backupPath))
                    {
                        Directory.CreateDirectory(backupPath);
                    }

                    LogToFile("Backup Path - " + backupPath);

                    //Expand build to AppData directory
                    bool isBuildExtracted = ExpandBuild(embeddedBuildPath);

                    LogToFile("Expanded Build To - " + buildPath + " Success = " + isBuildExtracted.ToString());

                    // The install folder is left untouched unless the whole archive expanded into
                    // the staging folder.
                    if (isBuildExtracted)
                    {
                        //Close processes that needs to be stopped before executing update
                        KillProcesses();
                        //Backup current installation directory folder
                        CreateBackup();

                        // Processes are stopped before the backup and copy so their files are not
                        // locked. The backup is taken before ApplyUpdates so RestoreBackup has the
                        // previous files to copy back.
                        LogToFile("Backup Creation Done - " + backupPath);

                        //Apply updates as the application is not in use
                        bool isUpdatesApplied = ApplyUpdates();

                        LogToFile("Apply Updates Done - " + targetPath + " Success - " + isUpdatesApplied.ToString());

                        // This is false only when a folder is missing or CopyFolder throws. A single
                        // file that fails to copy makes CopyFolder throw, unless this program has it
                        // loaded.
                        if (isUpdatesApplied)
                        {
                            //ApplyConfigurationChanges 
                            ApplyConfigChanges();

                            LogToFile("Apply Configuration Changes Done - " + targetPath);
                            
                            //Update version info in registry
                            UpdateVersionInRegistry();
                            
                            LogToFile("Application Version Updated In Registry");

                            // Set only after configuration and registry updates, which catch and
                            // log their own exceptions, so their failures do not change this flag.
                            isEmbeddedBuildCopySuccessful = true;
                        }
                        else
                        {
                            // The flag is set to false before the restore, so the dialog reports
                            // failure even if the restore succeeds.
                            isEmbeddedBuildCopySuccessful = false;

                            //In case there are any files failed to update, restore the backup directory content
                            RestoreBackup();

                            LogToFile("Restore From Backup Done - " + targetPath);
                        }

                        //Cleanup
                        Cleanup();

                        // Runs after both success and restore, so the backup is deleted in either
                        // case.
                        LogToFile("Cleanup Done");
                    }
                }
            }
            else
            {
                //AutoUpdate directory 
                string targetPatcherPath = Path.Combine(Application.StartupPath, "AutoUpdate");
                // Replacement patcher files are expected in an AutoUpdate_New folder beside the
                // existing AutoUpdate folder.
                string newPatcherPath = Path.Combine(Application.StartupPath, "AutoUpdate_New");
                // Both folders must exist. Otherwise nothing is done and the patcher flag stays
                // null.
                if (Directory.Exists(newPatcherPath) && Directory.Exists(targetPatcherPath))
                {
                    LogToFile("New Patcher Directory Found For Replacement - " + newPatcherPath);

                    //Generate backup path
                    string backupPatcherPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    backupPatcherPath = Path.Combine(backupPatcherPath, "ILClient");
                    // Separate from the build backup folder, so this mode never touches the
                    // full-upgrade backup.
                    backupPatcherPath = Path.Combine(backupPatcherPath, "backup_patcher");
                    if (Directory.Exists(backupPatcherPath))
                    {
                        try
                        {
                            Directory.Delete(backupPatcherPath, true);
                        }
                        catch
                        {
                        }
                    }
                    if (!Directory.Exists(backupPatcherPath))
                    {
                        Directory.CreateDirectory(backupPatcherPath);
                    }

                    LogToFile("Patcher Backup Path - " + backupPatcherPath);

                    // Both patcher executables are stopped so the files in the AutoUpdate folder
                    // can be overwritten.
                    KillProcess("AutoPatcher");
                    KillProcess("AutoPatcherV2");

                    PatcherCopyFolder(targetPatcherPath, backupPatcherPath);

                    LogToFile("Patcher Backup Done - " + backupPatcherPath);

                    // Only this copy decides the mode's outcome, and its result becomes
                    // isNewPatcherCopySuccessful.
                    bool isNewBuildCopied = PatcherCopyFolder(newPatcherPath, targetPatcherPath);

                    LogToFile("Patcher Copy Done - " + targetPatcherPath + " Success - " + isNewBuildCopied.ToString());

                    //Cleanup
                    CleanFolder(backupPatcherPath);
                    // The new-patcher folder is removed once its contents have been copied into
                    // AutoUpdate.
                    CleanFolder(newPatcherPath);

                    LogToFile("Patcher Cleanup Done - " + backupPatcherPath);

                    isNewPatcherCopySuccessful = isNewBuildCopied;
                }
            }
        }

        /// <summary>
        /// Only when the ClientName setting is "ilc-wsb" (compared in lower case), writes the file
        /// version of the AutoUpdate DLL as DisplayVersion under one uninstall key in both the
        /// native and the Wow6432Node registry views. Any exception, such as missing write rights
        /// on HKLM, is logged and not rethrown.
        /// </summary>
        private void UpdateVersionInRegistry()
        {
            try
            {
                if (BusinessConfiguration.GetConfigurationValue("ClientName").ToLower() == "ilc-wsb")
                {
                    string keyNewVersion = string.Empty, keyOldVersion = string.Empty;
                    string keyNameNewVersionPrefix = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";
                    string keyNameOldVersionPrefix = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\";

                    if (BusinessConfiguration.GetConfigurationValue("ClientName").ToLower() == "ilc-wsb")
                    {
                        //Designer
                        keyNewVersion = keyNameNewVersionPrefix + @"{C8986116-FDA2-4BB5-B1A1-DD78D2CCB01C}";
                        keyOldVersion = keyNameOldVersionPrefix + @"{C8986116-FDA2-4BB5-B1A1-DD78D2CCB01C}";
                    }

                    //Get version
                    FileVersionInfo versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Path.Combine(Application.StartupPath, "Lanvivio.AutoUpdate.dll"));
                    // The version comes from the file version of Lanvivio.AutoUpdate.dll in the
                    // install folder. With none, nothing is written.
                    if (!string.IsNullOrEmpty(versionInfo.FileVersion))
                    {

                        // OpenSubKey returns null when the key does not exist. That view is then
                        // skipped, so a product registered under only one view still gets updated
                        // there.
                        RegistryKey key = Registry.LocalMachine.OpenSubKey(keyNewVersion, true);
                        if (key != null)
                        {
                            key.SetValue("DisplayVersion", versionInfo.FileVersion, RegistryValueKind.String);
                            key.Close();
                        }
                        key = Registry.LocalMachine.OpenSubKey(keyOldVersion, true);
                        if (key != null)
                        {
                            key.SetValue("DisplayVersion", versionInfo.FileVersion, RegistryValueKind.String);
                            key.Close();
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                LogToFile("UpdateVersionInRegistry Exception - " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Reads the zip with DotNetZip and extracts each entry under buildPath, overwriting
        /// existing files. It returns true only when every entry was extracted. Any exception,
        /// including the path check below, stops extraction and returns false, and entries already
        /// written stay on disk.
        /// </summary>
        private bool ExpandBuild(string buildFile)
        {
            bool success = false;
            try
            {
                using (ZipFile zip = ZipFile.Read(buildFile))
                {
                    foreach (ZipEntry e in zip)
                    {
                        LogToFile("Extracting - " + e.FileName);
                        // Each entry name is checked before extraction, so no entry is written
                        // outside buildPath.
                        if (!IsWithinFolder(buildPath, e.FileName))
                        {
                            throw new InvalidDataException("Archive entry points outside the build folder: " + e.FileName);
                        }
                        e.Extract(buildPath, ExtractExistingFileAction.OverwriteSilently);
                        LogToFile("Extracted the item successfully: " + e.FileName);
                    }
                }

                success = true;
            }
            catch (Exception ex)
            {
                LogToFile("the extration of files failed due to the reason below.....");
                LogToFile("Exception - " + ex.Message + Environment.NewLine + ex.StackTrace);
            }

            return success;
        }

        /// <summary>
        /// Turns the base folder into a full path ending in exactly one separator, resolves the
        /// entry against it with GetFullPath so ".." segments collapse, and compares prefixes
        /// case-insensitively. Example: for base C:\A\current, the entry x/y.dll becomes
        /// C:\A\current\x\y.dll (true) and ../backup/z becomes C:\A\backup\z (false). The trailing
        /// separator keeps C:\A\current2\f from matching.
        /// </summary>
        private bool IsWithinFolder(string baseFolder, string entryName)
        {
            string basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string entryPath = Path.GetFullPath(Path.Combine(basePath, entryName));
            return entryPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Stops every process and the service whose files the update may overwrite. The service is
        /// stopped with StopService before its monitor and UI processes are killed.
        /// </summary>
        private void KillProcesses()
        {
			//Kill the ILCourier processes that runs for the old versions (before 5.13)
			KillProcess("ILCourier");

			//Kill the ILCourier processes that runs from v5.13 onwards
			KillProcess("LanviVio.Courier");

            //Kill the ILC-SessionManager processes that runs for the old versions (before 5.13)
            KillProcess("ILC-SessionManager");

            //Stop MELTEVEL
            StopService("MELTEVELService");
            KillProcess("ConfigManagerUI");
            KillProcess("MELTEVELProcessMonitor");
            KillProcess("PrivoNo");
            KillProcess("ILWSBClient");
			KillProcess("ILWSBClientV2");
			KillProcess("ILWSBClientV3");
        }

        /// <summary>
        /// Makes up to 5 passes. Each pass looks up processes by name (without the .exe extension),
        /// kills all of them except the current process and waits 100 ms after each kill. It stops
        /// early once a lookup returns none, and the repeat passes catch processes still exiting or
        /// newly started.
        /// </summary>
        private void KillProcess(string name)
        {
            LogToFile("Killing Process - " + name);
            for (int i = 0; i < 5; i++)
            {
                Process[] countProcess = Process.GetProcessesByName(name);

                if (countProcess.Length == 0)
                {
                    break;
                }
                foreach (Process p in countProcess)
                {
                    try
                    {
                        // Skips this process, so a name that matches the running upgrader does not
                        // kill the upgrader itself.
                        if (p.Id != Process.GetCurrentProcess().Id)
                        {
                            p.Kill();
                            Thread.Sleep(100);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one process is logged and the loop goes on with the others.
                        LogToFile("KillProcess Exception - " + ex.Message + Environment.NewLine + ex.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// Asks the service to stop and blocks until it reports Stopped, because WaitForStatus is
        /// given no timeout. Errors such as a service that is not installed or already stopped are
        /// ignored, and the controller is closed in every case.
        /// </summary>
        private void StopService(string serviceName)
        {
            ServiceController controller = null;
            try
            {
                controller = new ServiceController(serviceName);
                controller.Stop();
                controller.WaitForStatus(ServiceControllerStatus.Stopped);
            }
            catch
            {
            }
            finally
            {
                if (controller != null)
                {
                    controller.Close();
                }
            }
        }

        /// <summary>
        /// Returns true only when both the install and staging folders exist and CopyFolder
        /// finishes without throwing.
        /// </summary>
        private bool ApplyUpdates()
        {
            bool success = false;
            try
            {

                LogToFile("Apply Updates - " + targetPath);
                LogToFile("Target Path - " + targetPath);
                LogToFile("Expanded Build Path - " + buildPath);

                if (Directory.Exists(targetPath) && Directory.Exists(buildPath))
                {
                    CopyFolder(buildPath, targetPath);

                    success = true;
                }

            }
            catch (Exception ex)
            {
                LogToFile("CreateBackup Exception - " + ex.Message + Environment.NewLine + ex.StackTrace);
            }

            return success;
        }

        /// <summary>
        /// Copies the install folder into the backup folder under the same conditions as
        /// ApplyUpdates. Subfolders named autoupdate or backup are skipped by CopyFolder.
        /// </summary>
        private bool CreateBackup()
        {
            bool success = false;
            try
            {

                LogToFile("Create Backup of Target Path");
                LogToFile("Target Path - " + targetPath);
                LogToFile("Backup Path - " + backupPath);

                if (Directory.Exists(targetPath) && Directory.Exists(backupPath))
                {
                    //Backup current installation directory folder
                    CopyFolder(targetPath, backupPath);

                    success = true;

                }

            }
            catch (Exception ex)
            {
                LogToFile("CreateBackup Exception - " + ex.Message + Environment.NewLine + ex.StackTrace);
            }

            return success;
        }

        /// <summary>
        /// Copies top-level files and then each subfolder from the backup back into the install
        /// folder. Each item is guarded separately, so one locked file or folder does not stop the
        /// rest. Files that the new build added and the backup lacks are left in place.
        /// </summary>
        private void RestoreBackup()
        {
            try
            {
                LogToFile("Restore Backup to Target Path");
                LogToFile("Target Path - " + targetPath);
                LogToFile("Backup Path - " + backupPath);

                if (Directory.Exists(targetPath) && Directory.Exists(backupPath))
                {
                    DirectoryInfo backupDirectory = new DirectoryInfo(backupPath);
                    foreach (FileInfo fl in backupDirectory.GetFiles())
                    {
                        try
                        {
                            fl.CopyTo(Path.Combine(targetPath, fl.Name), true);
                        }
                        catch (Exception ex)
                        {
                            LogToFile("Restore File Exception - " + fl.FullName + " - " + ex.Message);
                        }
                    }
                    foreach (DirectoryInfo dir in backupDirectory.GetDirectories())
                    {
                        try
                        {
                            CopyFolder(dir.FullName, Path.Combine(targetPath, dir.Name));
                        }
                        catch (Exception ex)
                        {
                            LogToFile("Restore Folder Exception - " + dir.FullName + " - " + ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogToFile("RestoreBackup Exception - " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Same pattern as ApplyUpdates for arbitrary folders. It returns true only when both
        /// folders exist and the copy does not throw.
        /// </summary>
        private bool PatcherCopyFolder(string sourcePath, string destinationPath)
        {
            bool success = false;
            try
            {

                LogToFile("Patcher Copy Folder");
                LogToFile("Target Path - " + destinationPath);
                LogToFile("Source Path - " + sourcePath);

                if (Directory.Exists(sourcePath) && Directory.Exists(destinationPath))
                {
                    CopyFolder(sourcePath, destinationPath);

                    success = true;
                }


            }
            catch (Exception ex)
            {
                LogToFile("PatcherCopyFolder Exception - " + ex.Message + Environment.NewLine + ex.StackTrace);
            }

            return success;
        }

        /// <summary>
        /// Recursively copies a folder tree, creating destination folders as needed and overwriting
        /// files. A file that fails to copy rethrows, which aborts the remaining files and
        /// subfolders, unless it is loaded by this process. Any exception is logged and passed to
        /// the caller.
        /// </summary>
        private void CopyFolder(string sourceFolder, string destinationFolder)
        {
            try
            {
                // Folders whose own name is autoupdate or backup (in any case) copy nothing, at
                // any depth. For example, ...\AutoUpdate is skipped, while ...\AutoUpdate_New is
                // copied.
                if (new DirectoryInfo(sourceFolder).Name.ToLower() != "autoupdate" && new DirectoryInfo(sourceFolder).Name.ToLower() != "backup")
                {
                    if (Directory.Exists(sourceFolder))
                    {
                        if (!Directory.Exists(destinationFolder))
                            Directory.CreateDirectory(destinationFolder);
                        DirectoryInfo directory = new DirectoryInfo(sourceFolder);
                        DirectoryInfo destinationDirectory = new DirectoryInfo(destinationFolder);
                        foreach (FileInfo fl in directory.GetFiles())
                        {
                            // Built from the destination's full path, so it can be compared
                            // exactly with assembly locations in IsLoadedByThisProgram.
                            var destinationFilePath = destinationDirectory.FullName + Path.DirectorySeparatorChar + fl.Name;
                            try
                            {
                                fl.CopyTo(destinationFilePath, true);

                                LogToFile("Copying Source - " + fl.FullName + " to - " + destinationFilePath);
                            }
                            catch (Exception ex)
                            {
                                LogToFile("Copy File Exception - " + fl.FullName + " - " + ex.Message);
                                // The files this program runs from are in use while it runs, so
                                // only they may stay as they are.
                                if (!IsLoadedByThisProgram(destinationFilePath))
                                {
                                    throw;
                                }
                            }
                        }
                        // Subfolders are copied after the files of the current level, depth-first.
                        // An exception in one subfolder stops its siblings as well.
                        DirectoryInfo[] directories = directory.GetDirectories();
                        if (directories != null && directories.Length > 0)
                        {
                            foreach (DirectoryInfo dir in directories)
                            {
                                CopyFolder(dir.FullName, destinationDirectory.FullName + Path.DirectorySeparatorChar + dir.Name);

                                LogToFile("Copying Source - " + dir.FullName + " to - " + destinationDirectory.FullName + Path.DirectorySeparatorChar + dir.Name);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogToFile("CopyFolder Exception - " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Compares the path case-insensitively with the Location of each loaded assembly. Dynamic
        /// assemblies are skipped because they have no file location. Only an exact full-path match
        /// counts.
        /// </summary>
        private static bool IsLoadedByThisProgram(string filePath)
        {
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (!assembly.IsDynamic && string.Compare(assembly.Location, filePath, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Deletes the backup and staging folders, then the zip. Each failure is logged and does
        /// not stop the remaining steps.
        /// </summary>
        private void Cleanup()
        {
            CleanFolder(backupPath);
            CleanFolder(buildPath);

            try
            {
                // File.Exists is false for an empty path, so nothing is attempted when no zip was
                // found.
                if (File.Exists(embeddedBuildPath))
                {
                    try
                    {
                        File.Delete(embeddedBuildPath);
                    }
                    catch (Exception ex)
                    {
                        LogToFile("File Delete Exception - " + ex.Message + Environment.NewLine + ex.StackTrace);
                    }

                    LogToFile("Delete File - " + embeddedBuildPath);
                }
            }
            catch (Exception ex)
            {
                LogToFile("Cleanup Exception - " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Deletes every file under the folder, then every subfolder, and finally the folder
        /// itself, logging each failure. Errors never propagate to the caller.
        /// </summary>
        private void CleanFolder(string folderPath)
        {
            try
            {
                LogToFile("CleanFolder - " + folderPath);

                string[] files = Directory.GetFiles(folderPath, "*.*", SearchOption.AllDirectories);

                foreach (string lstFiles in files)
                {
                    try
                    {
                        File.Delete(lstFiles);
                    }
                    catch (Exception ex)
                    {
                        LogToFile("Delete File Exception - " + ex.Message + Environment.NewLine + ex.StackTrace);
                    }

                    LogToFile("Delete File - " + lstFiles);
                }

                // Directory.Delete without recursion fails on a folder that still holds
                // subfolders. Such a failure is logged, and the final recursive delete below
                // removes what remains.
                string[] dirs = Directory.GetDirectories(folderPath, "*", SearchOption.AllDirectories);

                foreach (string lstDirs in dirs)
                {
                    try
                    {
                        Directory.Delete(lstDirs);
                    }
                    catch (Exception ex)
                    {
                        LogToFile("Delete Folder Exception - " + ex.Message + Environment.NewLine + ex.StackTrace);
                    }
                    
                    LogToFile("Delete Folder - " + lstDirs);
                }

                Directory.Delete(folderPath, true);
            }
            catch (Exception ex)
            {
                LogToFile("CleanFolder Exception - " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// If WSBIncrement.Config exists in the install folder, reads all its settings through
        /// AppConfigUpdate and writes each pair into Config\WSB.config. setAppConfigFile selects
        /// the file the later calls work on, so the read must happen before switching to the old
        /// file. The CRC step runs whether or not an increment file exists.
        /// </summary>
        private void ApplyConfigChanges()
        {
            try
            {
                string newConfigFile = targetPath + Path.DirectorySeparatorChar + "WSBIncrement.Config";
                string oldConfigFile = targetPath + Path.DirectorySeparatorChar + "Config" + Path.DirectorySeparatorChar + "WSB.config";
                if (File.Exists(newConfigFile))
                {
                    //Get all the configurations from new file
                    AppConfigUpdate.setAppConfigFile(newConfigFile);
                    var configuration = AppConfigUpdate.GetAllAppSettings();
                    
                    //Set all the configurations to existing file
                    AppConfigUpdate.setAppConfigFile(oldConfigFile);
                    foreach (KeyValuePair<string, string> pair in configuration)
                    {
                        AppConfigUpdate.SetValue(pair.Key, pair.Value);
                    }

                    LogToFile("Configuration changes applied - " + newConfigFile + " to - " + oldConfigFile);
                }

                // Runs after the merge, so the checksum covers the merged WSB.config.
                ApplyCRC();

                LogToFile("Applied CRC - " + oldConfigFile);
            }
            catch (Exception ex)
            {
                LogToFile("ApplyConfigChanges Exception - " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Computes the CRC of Config\WSB.config with CRCAlgoritham.FileCRC and writes it as
        /// decimal text to Template.dat in the install folder, replacing any existing file. It has
        /// no catch, so failures reach ApplyConfigChanges, which logs them.
        /// </summary>
        private void ApplyCRC()
        {
            FileStream fileStream = null;
            StreamWriter fileWriter = null;

            string configFilepath = targetPath + Path.DirectorySeparatorChar + "Config" + Path.DirectorySeparatorChar + "WSB.config";
            
            try
            {
                uint crc = CRCAlgoritham.FileCRC(configFilepath);
                fileStream = File.Create(Path.Combine(targetPath, "Template.dat"));
                fileWriter = new StreamWriter(fileStream);
                // The uint is written as plain decimal digits with no newline, at most 10
                // characters.
                fileWriter.Write(crc.ToString());
                fileWriter.Flush();
            }
            finally
            {
                if (fileWriter != null)
                {
                    fileWriter.Close();
                }
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }
		
		//To track the copying of files
        private void LogToFile(string message)
        {
            // Opens the log in append mode on every call and writes a four-line block framed by
            // dotted lines. The open happens before the try, so a failure to open the file
            // propagates to the caller.
            TextWriter tw = new StreamWriter(logFileName, true);

            try
            {
                tw.WriteLine(".................................................................................................");
                tw.WriteLine("Timestamp:: " + DateTime.Now.ToString());
                tw.WriteLine("Message: " + message);
                tw.WriteLine(".................................................................................................");

                tw.Close();
                tw.Flush();
            }
            catch (Exception)
            {
            }
            finally
            {
                tw.Dispose();
                tw = null;
            }
        }
    }
}
