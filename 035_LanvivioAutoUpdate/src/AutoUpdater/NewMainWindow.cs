/*
 * Runs an unattended MSI upgrade of one of two installed products from a small Windows Forms
 * window. The application type string picks the package pattern, process names, config files and
 * installer product code for each step. Once the form is shown, it finds a package in the patcher
 * folder, stops running processes and saves a copy of the cached installer and the current config
 * files. It then uninstalls the product with msiexec, installs the new package and merges the
 * saved settings back into the new config files. When a step fails, patcherState records where the
 * run stopped, so the Try again button, the closing handler and Pre_Uninstall can continue with an
 * install, a repair or a reinstall of the saved MSI. Progress goes to the status label and to an
 * append-only log file, and all work runs on the UI thread, with Application.DoEvents keeping the
 * window painted between steps.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Linq;
using Lanvivio.AutoUpdate.AutoPatcher.Properties;

namespace Lanvivio.AutoUpdate.AutoUpdater
{
    /// <summary>
    /// Update progress window.
    /// </summary>
    public class NewMainWindow : System.Windows.Forms.Form
    {
        #region "Class Instance variables"
        #region "Windows Form controls"
        
        /// <summary>
        /// Holds designer components; Dispose releases it when the form is disposed explicitly.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public Button btnClose;
        public Label lblStatus;
        /// <summary>
        /// Gets every logged message with a line break after each, but the designer layout hides
        /// it, so the status label is the only text the user sees.
        /// </summary>
        public TextBox txtMessage;
        public GroupBox groupBox1;
        /// <summary>
        /// Hidden and disabled by the designer. Retain_configs shows it when msiexec reports
        /// another installation running, and its own handler hides it again while the retry runs.
        /// </summary>
        public System.Windows.Forms.Button btnTryAgain;
       
        #endregion
        
        /// <summary>
        /// Holds the result of the new-package install in Pre_Install. Together with ifRestored it
        /// decides whether Retain_configs merges configs and reports completion.
        /// </summary>
        public bool ifInstalled = false;
        /// <summary>
        /// Set when a repair in Pre_Restore or a reinstall of the saved backup MSI in
        /// RestoreAfterUninstall succeeds. It also switches the final message to the restore text.
        /// </summary>
        public bool ifRestored = false;
        
        #region "Member and Static Variables"
        
        string _installationPath = string.Empty;
		string _applicationType = string.Empty;
		string _autoPatcherPath = string.Empty;
		string _applicationVersion = string.Empty;
		
		/// <summary>
		/// A bare file name, so the log is created in the process's current working directory.
		/// </summary>
		string _logFileName = "AutoPatcherLog.txt";
        /// <summary>
        /// Parsed from the constructor's string. When true, the Shown handler ends the process with
        /// an exit code and Retain_configs also writes the config warning to the console.
        /// </summary>
        private bool _forceClose = false;
        /// <summary>
        /// DisplayVersion of the installed product, read by SaveMsiBackup. It stays empty when no
        /// registry entry is found, so it matches _applicationVersion only after a successful
        /// lookup, unless both are empty.
        /// </summary>
        private string msiVersion = string.Empty;
        /// <summary>
        /// Set when msiexec exits with 1618, the code logged with the already-running message.
        /// Pre_Install, Pre_Restore and Retain_configs skip their install work while it is set,
        /// until Try again clears it.
        /// </summary>
        public bool process_already_running = false;
        /// <summary>
        /// Set just before the uninstall msiexec starts; the closing handler uses it to choose
        /// between the full and the shortened cancel message.
        /// </summary>
        private bool ifUninstallStated = false;
        /// <summary>
        /// These three names are copied from the install folder to the patcher folder before
        /// uninstall and merged back after install: the first two for ilc-wsb, the CSAService one
        /// for meltevel.
        /// </summary>
        string wsbClientConfigFile = "ILWSBClientV3.exe.config";
        string platformConfigFile = "PrivoNo.exe.config";
        string csaServiceConfigFile = "CSAService.exe.config";
        /// <summary>
        /// Holds the config-changed warning once Retain_configs finds that the MELTEVEL service
        /// registry values differ from the pre-uninstall snapshot; a non-empty value is appended to
        /// the completion message.
        /// </summary>
        string errString = string.Empty;

        /// <summary>
        /// Step the patcher has reached. It is written by the Shown handler, Pre_Uninstall,
        /// UninstallCurrentApp, Pre_Install, the closing handler and Retain_configs, and read by
        /// the Try again and closing handlers to decide what to rerun.
        /// </summary>
        public enum State
        {
            UpdateStarted,
            Uninstall,
            /// <summary>
            /// Set when the uninstall msiexec fails with a code other than 1618; Try again and the
            /// closing handler then run Pre_Restore, which repairs the existing product.
            /// </summary>
            RestoreUninstall,
            /// <summary>
            /// Set when the user cancels during an install whose version differs from the installed
            /// one. Once set, UninstallCurrentApp keeps it and Pre_Uninstall skips both its install
            /// and restore branches.
            /// </summary>
            RestoreVersionMismatch,
            Install,
            /// <summary>
            /// Set by Pre_Install just before the saved backup MSI is reinstalled after a failed
            /// install of the same version.
            /// </summary>
            RestoreInstallation,
            /// <summary>
            /// Set only at the end of the success path in Retain_configs. The Shown handler maps it
            /// to exit code 0 in console mode, and Try again stays hidden once it is reached.
            /// </summary>
            Completed
        }
        /// <summary>
        /// Result of FindKey in Pre_Uninstall: true once the product's installer registry entry is
        /// found. It gates every reinstall of the backup MSI.
        /// </summary>
        bool msibackupstored = false;
        /// <summary>
        /// Set by the Close button handler; the closing handler checks it first and exits the
        /// application instead of prompting.
        /// </summary>
        bool IsBtnCloseClicked = false;
        /// <summary>
        /// Set when the user confirms cancel in the closing handler; Pre_Uninstall and
        /// UninstallCurrentApp both check it before starting msiexec.
        /// </summary>
        public bool UserCancelled = false;
        /// <summary>
        /// Set after an install exits with 1605 or 1620. It hides the install-begins message on
        /// later tries and switches the failure text in Retain_configs to the corrupt-package one.
        /// </summary>
        public bool UserNeedMoreInfo = false;
        #region Meltevel Service subkeys
        /// <summary>
        /// Snapshot of four MELTEVELService registry values taken before uninstall, compared in
        /// Retain_configs against a fresh read after install.
        /// </summary>
        Dictionary<string, string> meltevelServiceSubKeys = new Dictionary<string, string>();

        #endregion Meltevel Service subkeys;
        #endregion "Member and Static Variables"

        public State patcherState;
        #endregion

        #region "Form Events and UI Methods"

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="installationPath">Path where application installed</param>
        /// <param name="appType">Installer Type (ILC-WSB or MELTEVEL)</param>
        /// <param name="autoPatcherPath">Path where auto patcher updates are exists</param>
        /// <param name="applicationVersion">Version of the application being updated</param>
        public NewMainWindow(string installationPath, string appType, string autoPatcherPath, string applicationVersion, string forceClose)
        {
            InitializeComponent();
            _installationPath = installationPath;
            _applicationType = appType;
            _autoPatcherPath = autoPatcherPath;
            _applicationVersion = applicationVersion;
            // TryParse accepts only "true" or "false" in any letter case; "yes", "1", null or an
            // empty string fail and leave _forceClose false.
            bool.TryParse(forceClose, out _forceClose);
        }

        /// <summary>
        /// Close button click
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event Properties</param>
        public void btnClose_Click(object sender, EventArgs e)
        {
            // The closing handler checks this flag first and then calls Application.Exit instead
            // of showing the cancel prompt.
            IsBtnCloseClicked = true;
            //if in process -> show popup
            if (btnClose.Text == AutoUpdate.AutoPatcher.Properties.Resources.Patcher_Close)
            {
                // The button reads Patcher_Close from Load onward unless Retain_configs relabelled
                // it Cancel. With the Close label the form closes without a prompt.
                Close();
            }
            else
            {
                // Close raises FormClosing, where the flag set above leads to Application.Exit.
                if (MessageBox.Show(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_ParallelInstallCancelMsg, AutoUpdate.AutoPatcher.Properties.Resources.Patcher_MessageboxTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    Close();
            }
        }

        /// <summary>
        /// Form Load event
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event Properties</param>
        public void NewMainWindow_Load(object sender, EventArgs e)
        {
            // Sets the initial captions. Setting the button to Patcher_Close here is what lets
            // btnClose_Click close without asking until a failure relabels it.
            lblStatus.Text = AutoUpdate.AutoPatcher.Properties.Resources.Patcher_UpdateCaptionInProgress;
            btnClose.Text = AutoUpdate.AutoPatcher.Properties.Resources.Patcher_Close;
            this.Text = AutoUpdate.AutoPatcher.Properties.Resources.Patcher_AppTitle;
        }

        #endregion

        /// <summary>
        /// Logs the status message
        /// </summary>
        /// <param name="message">Message to log to message box and log file</param>
        public void LogMessage(string message)
        {
            // The label shows only the latest message, while the hidden text box keeps the full
            // history.
            this.lblStatus.Text = message;
            LogToFile(message);
            this.txtMessage.AppendText(message);
            this.txtMessage.AppendText(Environment.NewLine);
        }

        /// <summary>
        /// Appends Message to Log File
        /// </summary>
        /// <param name="message">Message to log</param>
        public void LogToFile(string message)
        {
            //Open Appending to Log File
            TextWriter tr = new StreamWriter(_logFileName, true);

            // The writer is opened before this try, so a failure to open the log file reaches the
            // caller, while failures during writing are swallowed.
            try
            {
                //Write Block to File
                tr.WriteLine(".................................................................................................");
				// Each message becomes a four-line block: a separator, the local timestamp, the
				// message and another separator.
				tr.WriteLine("Timestamp:: " + DateTime.Now.ToString());
				tr.WriteLine("Message: " + message);
                tr.WriteLine(".................................................................................................");
                tr.Close();
                tr.Flush();
            }
            catch (Exception)
            { }
            finally
            {
                // Dispose runs even after a write failure and releases the file, because every
                // message reopens it in append mode.
                tr.Dispose();
                tr = null;
            }
        }
        /// <summary>
        /// log exception
        /// </summary>
        /// <param name="ex">ex object</param>
        public void LogException(Exception ex)
        {
            // Writes the message and stack trace of the exception and of its first inner exception
            // only; deeper inner exceptions are not logged. Errors while logging are swallowed, so
            // this method does not throw.
            try
            {
                LogToFile("Error = " + ex.Message + "\nStack Trace = " + ex.StackTrace);
                if (ex.InnerException != null)
                {
                    LogToFile("Error = " + ex.InnerException.Message + "\nStack Trace = " + ex.InnerException.StackTrace);
                }
            }
            catch { }
        }

        #region ""User Defined Methods"
        /// <summary>
        /// Looks for the available new build package
        /// </summary>
        /// <returns>Path of the available build package, empty if none is available</returns>

        public string VerifyBuild()
        {
            string availableBuildFile = string.Empty;
                string[] files   = null;
            try
            {
                // The type match ignores case, so "ILC-WSB" and "ilc-wsb" both pick the
                // DALVIRIA-*.msi pattern; only the top level of the patcher folder is searched.
                if (string.Compare(_applicationType, "ilc-wsb", true) == 0)
                {
                    files = Directory.GetFiles(_autoPatcherPath, "DALVIRIA-*.msi", SearchOption.TopDirectoryOnly);
                }
                else if (string.Compare(_applicationType, "meltevel", true) == 0)
                {
                    files = Directory.GetFiles(_autoPatcherPath, "MELTEVEL-*.msi", SearchOption.TopDirectoryOnly);
                }
                if (files.Length > 0)
                {
                    // With two packages, for example DALVIRIA-1.msi and DALVIRIA-2.msi, either may
                    // be chosen, because Directory.GetFiles guarantees no order.
                    availableBuildFile = files[0];
                }
            }
            catch (Exception er)
            {
                LogToFile("the verification of files failed due to the reason below.....");
                LogException(er);
                // Every failure, including a missing patcher folder, is logged and rethrown
                // wrapped; the Shown and closing handlers catch it and report it.
                throw new Exception("Could not find latest build files",er);
            }
            // An empty string means no package was found; all callers test Length rather than
            // null.
            return availableBuildFile;
        }

        /// <summary>
        /// Kills the process by given name
        /// </summary>
        /// <param name="name">Process name to kill</param>
        public static void kill(string name)
        {
            // Makes up to five passes. Each pass re-reads the process list, so instances that
            // survived or started meanwhile are retried, and the loop ends early once none are
            // left. Example: a single process that exits on its first Kill takes one pass, plus a
            // second list read that finds nothing.
            for (int i = 0; i < 5; i++)
            {
                Process[] myProcesses = Process.GetProcessesByName(name);
                if (myProcesses.Length == 0)
                    break;

                foreach (Process myProcess in myProcesses)
                {
                    // Access-denied, already-exited and not-supported errors are ignored, so one
                    // stubborn process does not stop the rest; a later pass tries again.
                    try
                    {
                        // Skips the patcher's own process in case it has the same name.
                        if (myProcess.Id != Process.GetCurrentProcess().Id)
                        {
                            myProcess.Kill();
                            // The half-second pause after each kill gives the process time to exit
                            // before the next kill or list read.
                            System.Threading.Thread.Sleep(500);
                        }
                    }
                    catch (System.ComponentModel.Win32Exception)
                    { }
                    catch (System.NotSupportedException)
                    { }
                    catch (System.InvalidOperationException)
                    { }
                }
            }
        }


        /// <summary>
        /// Kills Process
        /// </summary>
        public  void KillProcesses()
        {
            // For ilc-wsb, each client executable name is killed in turn, with a status message
            // before each and a log entry after.
            if (string.Compare(_applicationType, "ilc-wsb", true) == 0)
            {
                //Close running instances
                //ILCWizard
                LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_ClosingILCWizard);

				kill("ILCourier");
				LogToFile("Killed the process name : ILCourier");

				this.LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_ClosingILCWizard);
				kill("LanviVio.Courier");
				LogToFile("Killed the process name : LanviVio.Courier");
				//PrivoNo
				this.LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_ClosePrivoNo);
				kill("PrivoNo");
				LogToFile("Killed the process name : PrivoNo");
				//WSBClient
				this.LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_CloseWSBClient);
				kill("ILWSBClient");
				LogToFile("Killed the process name : ILWSBClient");
				

                this.LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_CloseWSBClient);
				kill("ILWSBClientV2");
				LogToFile("Killed the process name : ILWSBClient");


                this.LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_CloseWSBClient);
                kill("ILWSBClientV3");
                LogToFile("Killed the process name : ILWSBClient");

                

                //ILSessionManager
                this.LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_CloseILCSessionManager);
                kill("ILC-SessionManager");
				LogToFile("Killed the process name : ILCSessionManager");
			}
			else if (string.Compare(_applicationType, "meltevel", true) == 0)
			{
				//MELTEVEL service
				kill("CSAService");
                // For meltevel, the CSAService and MELTEVELService processes are killed before the
                // service is asked to stop; the UI tools are closed afterwards.
                kill("MELTEVELService");
				//Close MELTEVEL Service
				this.LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_CloseMELTEVELService);
				// stopService only logs errors, so a missing or already stopped service does not
				// interrupt the shutdown sequence.
				stopService("MELTEVELService");
				LogToFile("Stopped the service: MELTEVELService");
                //Close ConfigManagerUI 
				this.LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_CloseMELTEVELConfigurationManager);
				kill("ConfigManagerUI");
                kill("ConfigManagerUIV2");
				LogToFile("Killed the process name: ConfigManagerUI");
				//Close Process Monitor
				this.LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_CloseMELTEVELProcessMonitor);
				
				kill("MELTEVELProcessMonitor");
				kill("MELTEVELProcessMonitorV2");
				LogToFile("Killed the process name: MELTEVELProcessMonitor");
				//Service Controller
				this.LogMessage("Closing MELTEVEL Start Stop Service Processes..");
				kill("MELTEVELSvcCtrl");
                kill("MELTEVELSvcCtrlV2");
				LogToFile("Killed the process name: MELTEVELSvcCtrlV");

                LogToFile("Killing MELTEVEL Update Launcher Process");
				kill("MELTEVELUpdateUI");
                kill("MELTEVELUpdateUIV2");
				LogToFile("Killed the process name: MELTEVELUpdateUI");
			}
		}

		/// <summary>
		/// Stops service
		/// </summary>
		/// <param name="serviceName">Service name to stop</param>
		public void stopService(string serviceName)
		{
			ServiceController objService = null;
			try
			{
				//stop service
				objService = new ServiceController(serviceName);
				objService.Stop();
				// WaitForStatus without a timeout polls until the service reports Stopped, holding
				// the UI thread until then.
				objService.WaitForStatus(ServiceControllerStatus.Stopped);
			}
			catch (Exception exception)
			{
				LogToFile("Stop service failed...");
				LogException(exception);
			}
			finally    //always closes service controller
			{
				// Close releases the controller's handle whether or not Stop succeeded.
				if (objService != null)
					objService.Close();
			}
		}

		/// <summary>
		/// Apply CRC on wsb config file
		/// </summary>
		public void ApplyCRC()
		{
			FileStream file = null;
			StreamWriter stream = null;
			// The CRC input and the output both live in the Config subfolder of the install
			// folder: <install>\Config\WSB.config and <install>\Config\Template.dat.
			string wsbConfigFileName = Path.Combine(_installationPath, "Config");
			wsbConfigFileName = Path.Combine(wsbConfigFileName, "WSB.config");
            LogToFile("wsbConfigFileName: " + wsbConfigFileName);
            Application.DoEvents();
			//calculate file CRC
			uint dwCRC = CRCAlgoritham.FileCRC(wsbConfigFileName);

			string fileName = Path.Combine(_installationPath, "Config");
			fileName = Path.Combine(fileName, "Template.dat");
            LogToFile("templateFilePath: " + fileName);
            using (file = File.Create(fileName))
            {
                Application.DoEvents();
                using (stream = new StreamWriter(file))
                {
                    // The unsigned CRC is written as plain decimal text with no newline; a value
                    // of 305419896 becomes the nine characters "305419896".
                    stream.Write(dwCRC.ToString());
                    stream.Flush();
                }
            }
			// A second copy goes to the install root and overwrites any Template.dat already
			// there.
			if (File.Exists(fileName))
			{
				string backupTemplatePath = Path.Combine(_installationPath, "Template.dat");
                File.Copy(fileName, backupTemplatePath, true);
			}
		}

		/// <summary>
		/// Restore Backup
		/// </summary>
		/// <param name="process">The process to install with</param>
		public bool RestoreBackup(Process process = null)
		{
			bool ret = false;
			try
			{
				this.LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_Restoreoldfiles);
				// A Process supplied by the caller is reused, but its file name, working folder,
				// arguments and verb are all overwritten below.
				if (process == null)
				{
					process = new Process();
				}
				process.StartInfo.FileName = "msiexec";
				process.StartInfo.WorkingDirectory = _autoPatcherPath;

				if (string.Compare(_applicationType, "ilc-wsb", true) == 0)
				{
                    // msiexec /f repairs the installed product, identified by its product code,
                    // with the listed reinstall options, and /qn hides all installer UI. For any
                    // other application type no arguments are set.
                    process.StartInfo.Arguments = "/fpoedcums " + "{C8986116-FDA2-4BB5-B1A1-DD78D2CCB01C}" + " /qn";
				}
				else if (string.Compare(_applicationType, "meltevel", true) == 0)
				{
                    process.StartInfo.Arguments ="/fpoedcums " + "{5CC7F0FD-27C3-47CD-8DEE-7496F5A9A6C9}" + " /qn";
				}

				// The runas verb asks Windows to start msiexec elevated.
				process.StartInfo.Verb = "runas";
				process.Start();
				// Blocks the UI thread until msiexec ends; no DoEvents runs meanwhile, so the
				// window does not repaint during the repair.
				process.WaitForExit();

				// Exit code 0 is the only success. 1618, which is logged with the already-running
				// message, also sets process_already_running so Retain_configs offers Try again;
				// any other code is logged and returns false.
				if (process.ExitCode == 0)
				{
					//msi execute sucessful
					ret = true;
				}
				else if(process.ExitCode == 1618)
				{
					this.process_already_running = true;
					this.LogToFile("Process ExitCode Value = " + process.ExitCode + "\n" + AutoUpdate.AutoPatcher.Properties.Resources.Patcher_ProcessAlreadyRunning);
					this.LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_UpdateProcessFail);
					Application.DoEvents();
					System.Threading.Thread.Sleep(500);
					return false;
				}
				else
				{
					this.LogToFile("Process ExitCode Value = " + process.ExitCode);
					this.LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_UpdateProcessFail);
					Application.DoEvents();
					System.Threading.Thread.Sleep(500);
					return false;
				}
			}
			catch (Exception e)
			{
				// Exceptions such as a failed start are shown in the status, and ret stays false.
				this.LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_UpdateProcessFail + e.Message);
				Application.DoEvents();
				System.Threading.Thread.Sleep(500);
			}

			return ret;
		}

		/// <summary>
		/// Uninstalls Current Application
		/// </summary>
		/// <param name="process">The process to install with</param>
		public bool UninstallCurrentApp(Process process = null)
		{
			bool ret = false;
			try
			{
				this.LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_UninstallBegings);
				if (process == null)
				{
					process = new Process();
				}
				process.StartInfo.FileName = "msiexec";
				process.StartInfo.WorkingDirectory = _autoPatcherPath;

				if (string.Compare(_applicationType, "ilc-wsb", true) == 0)
				{   
					// /X removes the product with this product code, and /qn keeps it silent.
					process.StartInfo.Arguments = "/X " + "{C8986116-FDA2-4BB5-B1A1-DD78D2CCB01C}" + " /qn";
				}
				else if ( string.Compare(_applicationType, "meltevel", true) == 0)
				{
					process.StartInfo.Arguments = "/X " + "{5CC7F0FD-27C3-47CD-8DEE-7496F5A9A6C9}" + " /qn";
				}

				process.StartInfo.Verb = "runas";
				// Checked after the arguments are built but before msiexec starts. A cancel
				// confirmed in the closing handler while earlier steps pumped messages returns
				// false here, and Pre_Uninstall then runs Pre_Restore.
				if (UserCancelled)
				{
					return false;
				}
				// Set only when msiexec is about to start, so the closing handler can tell whether
				// the product may already be removed.
				this.ifUninstallStated = true;
				process.Start();
				process.WaitForExit();

				// On success, a RestoreVersionMismatch state is kept and any other state moves to
				// Install; Try again and the closing handler use that to rerun only the install.
				if (process.ExitCode == 0)
				{
					//msi execute sucessful
					if (patcherState == State.RestoreVersionMismatch)
					{
						patcherState = State.RestoreVersionMismatch;
					}
					else
					{
						patcherState = State.Install;
					}
					ret = true;
					this.LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_UninstallSuccessful);
					// The extra message pump is skipped in the mismatch state; the half-second
					// pause runs in both cases.
					if (patcherState != State.RestoreVersionMismatch)
						Application.DoEvents();
					System.Threading.Thread.Sleep(500);
				}
				else if(process.ExitCode == 1618)
				{
					// Unlike other failures, 1618 leaves patcherState at Uninstall, so Try again
					// repeats the whole uninstall step.
					this.process_already_running = true;
					this.LogToFile("Process ExitCode Value = " + process.ExitCode + "\n" + AutoUpdate.AutoPatcher.Properties.Resources.Patcher_ProcessAlreadyRunning);
					this.LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_UninstallFailed);
					Application.DoEvents();
					System.Threading.Thread.Sleep(500);
					return false;
				}
				else
				{
					// Other failing codes move the state to RestoreUninstall, unless it is already
					// RestoreVersionMismatch.
					if (patcherState == State.RestoreVersionMismatch)
					{
						patcherState = State.RestoreVersionMismatch;
					}
					else
					{
						patcherState = State.RestoreUninstall;
					}
					this.LogToFile("Process ExitCode Value = " + process.ExitCode);
					this.LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_UninstallFailed);
					Application.DoEvents();
					System.Threading.Thread.Sleep(500);
					return false;
				}
			}
			catch (Exception e)
			{
				this.LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_UninstallFailed + e.Message);
				Application.DoEvents();
				System.Threading.Thread.Sleep(500);
			}

			return ret;
		}

		/// <summary>
		/// install new app
		/// </summary>
		/// <param name="msiName">Msi name to install</param>
		/// <param name="isNewInstall">if the state is newly installing or restoring</param>
		/// <param name="process">The process to install with</param>
		public bool InstallNewApp(string msiName, bool isNewInstall = true, Process process = null)
		{
			// isNewInstall only picks the opening message; RestoreAfterUninstall passes false to
			// reinstall the saved backup MSI through this same path.
			if (isNewInstall)
			{
                if (!UserNeedMoreInfo)
                    LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_InstallBegins);
			}
			else
			{
				LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_backupInstall);
			}
			bool ret = false;
			try
			{
				// msiName is a bare file name resolved against WorkingDirectory, which is the
				// patcher folder. For example: /i "DALVIRIA-2.msi" TARGETDIR="C:\App" QUIET="1" /qn.
				string args = "/i \"" + msiName + "\"";
				// TARGETDIR points the install at the original install folder, and QUIET is passed
				// as an MSI property alongside the silent /qn switch.
				args = args + " TARGETDIR=\"" + this._installationPath + "\"";
				args += " QUIET=\"1\" /qn";
				if (process == null)
				{
					process = new Process();
				}
				process.StartInfo.FileName = "msiexec";
				process.StartInfo.WorkingDirectory = _autoPatcherPath;
				process.StartInfo.Arguments = args;
				process.StartInfo.Verb = "runas";
				process.Start();
				process.WaitForExit();

				if (process.ExitCode == 0)
				{
					//msi execute sucessful
					ret = true;
				}
				else if (process.ExitCode == 1618)
				{
					// 1618 marks the run as blocked by another installer, as in RestoreBackup.
					process_already_running = true;
					this.LogToFile("Process ExitCode Value = " + process.ExitCode + "\n" + AutoUpdate.AutoPatcher.Properties.Resources.Patcher_ProcessAlreadyRunning);
					this.LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_InstallFailed);
					Application.DoEvents();
					System.Threading.Thread.Sleep(500);
					return false;
				}
				else if (process.ExitCode == 1605 || process.ExitCode == 1620)
				{
					// For 1605 or 1620, the installed version read by SaveMsiBackup is compared
					// with the requested version: equal versions show the plain install failure,
					// differing ones the corrupt-package text.
					this.LogToFile("Process ExitCode Value = " + process.ExitCode);

					if ( _applicationVersion.Equals( msiVersion ) )
                    {
						// enter here if version number is the same , that means an installation issue and not corrupt packageMsi
                        LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_InstallFailed);
					}
					else
					{
						// enter if version number is NOT the same 
                        LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_InstallFailedCorruptMSI);
					}
					Application.DoEvents();
					// UserNeedMoreInfo makes Retain_configs use the corrupt-package text whichever
					// message was chosen above, and it hides the install-begins message on later
					// tries.
					this.UserNeedMoreInfo = true;
					System.Threading.Thread.Sleep(500);
					return false;
				}
				else
				{
					this.LogToFile("Process ExitCode Value = " + process.ExitCode);
					this.LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_InstallFailed);
					Application.DoEvents();
					System.Threading.Thread.Sleep(500);
					return false;
				}
			}
			catch (Exception e)
			{
				// A failure to start msiexec is reported with its message, and ret stays false.
				this.LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_InstallFailed + e.Message);
				Application.DoEvents();
				System.Threading.Thread.Sleep(500);
			}

			return ret;
		}
		/// <summary>
		/// Save Msi in backup folder before uninstalling with application type name and Public Key
		/// </summary>
		/// <param name="installPath">msi install path</param>
		/// <param name="appKey">msi app key</param>
		public bool SaveMsiBackup(string installPath, string appKey)
		{
			bool status = false;
			// Opening the 64-bit view on 64-bit Windows makes the read independent of whether the
			// patcher itself runs as a 32-bit process.
			RegistryKey rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32);
            try
            {
                // installPath is UserData\<SID>\Products. A missing key, when that account has no
                // installs, leaves status false.
                using (RegistryKey key1 = rk.OpenSubKey(installPath))
                {
                    if (key1 != null)
                    {
                        string[] subKeys1 = key1.GetSubKeyNames();
                        if (subKeys1 != null && subKeys1.Length > 0)
                        {
                            foreach (string subKeyName in subKeys1)
                            {
                                // Subkey names are compared exactly, including case.
                                if (subKeyName.Equals(appKey))
                                {
                                    status = true;
                                    break;
                                }
                            }
                        }
                        // A found product key makes the method return true even when the cached
                        // package file no longer exists, though no backup file is made then.
                        if (status)
                        {
                            string installerPath = Path.Combine(installPath, appKey, "InstallProperties");
                            using (RegistryKey key2 = rk.OpenSubKey(installerPath))
                            {
                                // A missing InstallProperties key leaves key2 null; the resulting
                                // exception is caught below and turns status back to false.
                                string displayName = (string)key2.GetValue("DisplayName");
                                string localPackageMsiPath = (string)key2.GetValue("LocalPackage");
                                // Kept for the same-version checks in Pre_Install, InstallNewApp
                                // and the closing handler.
                                msiVersion = (string)key2.GetValue("DisplayVersion");

                                // Example: LocalPackage C:\Windows\Installer\3f2a.msi is copied to
                                // <patcher>\3f2a.msi and then moved to DALVIRIA_Backup.msi or
                                // MELTEVEL_Backup.msi, depending on the type.
                                string msiFileName = Path.GetFileName(localPackageMsiPath);
                                string msiSrcFolder = Path.GetDirectoryName(localPackageMsiPath);
                                string msiDestFolder = _autoPatcherPath;
                                string destMsiFile = Path.Combine(msiDestFolder, msiFileName);
                                string bkup_ildmsiPath = Path.Combine(msiDestFolder, "DALVIRIA_Backup.msi");
                                string bkup_iliamsiPath = Path.Combine(msiDestFolder, "MELTEVEL_Backup.msi");

                                if (File.Exists(localPackageMsiPath))
                                {
                                    if (!Directory.Exists(_autoPatcherPath))
                                        Directory.CreateDirectory(_autoPatcherPath);
                                    
                                    // Copy the msi to the target folder
                                    if (String.Compare(_applicationType, "ilc-wsb", true) == 0)
                                    {
                                        // The older backup is deleted first because
                                        // FileInfo.MoveTo fails when the destination already
                                        // exists.
                                        if (File.Exists(bkup_ildmsiPath))
                                            File.Delete(bkup_ildmsiPath);
                                        File.Copy(localPackageMsiPath, destMsiFile, true);
                                    
                                        FileInfo fi = new FileInfo(destMsiFile);
                                        if (fi.Exists)
                                        {
                                            fi.MoveTo(Path.Combine(msiDestFolder, "DALVIRIA_Backup.msi"));
                                        }
                                    }
                                    else if (String.Compare(_applicationType, "meltevel", true) == 0)
                                    {
                                        if (File.Exists(bkup_iliamsiPath))
                                            File.Delete(bkup_iliamsiPath);
                                        File.Copy(localPackageMsiPath, destMsiFile, true);

                                        FileInfo fi = new FileInfo(destMsiFile);
                                        if (fi.Exists)
                                        {
                                            fi.MoveTo(Path.Combine(msiDestFolder, "MELTEVEL_Backup.msi"));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
			}
			catch (Exception e)
			{
                // Any failure, such as denied registry or file access, is logged and reported as
                // no backup.
                LogException(e);
				status = false;
			}
			return status;
		}

		/// <summary>
		/// finds integration designer public key
		/// </summary>
		public bool FindKey()
		{
			bool retVal = false;
			// Windows Installer records installs under this key, with one subkey per account SID.
			string installPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UserData\";
			string appKey = null;
			WindowsIdentity idn = null;

			// Get the WindowsIdentity of the current user...
			idn = WindowsIdentity.GetCurrent();
			if (String.Compare(_applicationType, "ilc-wsb", true) == 0)
			{
				appKey = "61793CB954A913E99DE93C832C9308CD";
			}
			else if (String.Compare(_applicationType, "meltevel", true) == 0)
			{
				//Meltevel App key
				appKey = "DF2F444BD822001379D8FEB429343729";
			}
			// For an application type other than the two known ones, appKey stays null and the
			// method returns false without touching the registry.
			if (!string.IsNullOrEmpty(appKey))
			{
				// The current user's SID is tried first. Only if that finds nothing is the
				// well-known LocalSystem SID S-1-5-18 tried, under which per-machine installs are
				// recorded.
				string installPathForUsers = Path.Combine(installPath, idn.User.ToString(), "Products");
				if (SaveMsiBackup(installPathForUsers, appKey))
				{
					retVal = true;
				}
				else
				{
					string installdirectoryForSystem = Path.Combine(installPath, "S-1-5-18", "Products");
					if (SaveMsiBackup(installdirectoryForSystem, appKey))
					{
						retVal = true;
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// form closing event
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Properties</param>
        public void NewMainWindow_FormClosing(object sender, FormClosingEventArgs e)
		{
            // A close started from the Close button skips the prompt and ends the application.
            if (IsBtnCloseClicked)
            {
                Application.Exit();
                return;
            }
			// Only user-initiated closes get the prompt; any other close reason is cancelled in
			// the else branch.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				string message = null;

				// Equal versions mean the backup MSI matches the installed product, so the prompt
				// names the product. Otherwise the full parallel-install message appears only
				// after uninstall has started and the state is Install or RestoreUninstall.
				if (_applicationVersion.Equals(msiVersion))
				{
					if (string.Compare(this._applicationType, "ilc-wsb", true) == 0)
					{
						message = string.Format(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_CancelMessage, "Lanvivio Designer");
					}
					else if (string.Compare(this._applicationType, "meltevel", true) == 0)
					{
						message = string.Format(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_CancelMessage, "Lanvivio Integration Adapter Service");
					}
				}
				else
				{
					if (!_applicationVersion.Equals(msiVersion) && (patcherState == State.Install || patcherState == State.RestoreUninstall) && ifUninstallStated)
					{
						message = AutoUpdate.AutoPatcher.Properties.Resources.Patcher_ParallelInstallCancelMsg;
					}
					else
					{
						// Keeps the message up to and including its first '?'. For "Cancel update?
						// Data may be lost." this gives "Cancel update?"; with no '?', IndexOf
						// returns -1, so the length is 0 and the message is empty.
						message = AutoUpdate.AutoPatcher.Properties.Resources.Patcher_ParallelInstallCancelMsg.Substring(0, AutoUpdate.AutoPatcher.Properties.Resources.Patcher_ParallelInstallCancelMsg.IndexOf('?') + 1);
					}
				}
				DialogResult dialogResult = MessageBox.Show(message, AutoUpdate.AutoPatcher.Properties.Resources.Patcher_MessageboxTitle, MessageBoxButtons.YesNo);
                try
                {
                    if (dialogResult == DialogResult.Yes)
                    {
                        // On Yes, the state matters only if it is Install or RestoreUninstall.
                        // Same-version runs then reinstall the saved MSI and merge configs, while
                        // a version mismatch records RestoreVersionMismatch and shows the failure
                        // caption.
                        UserCancelled = true;
                        if (patcherState == State.Install || patcherState == State.RestoreUninstall) {
                            if (_applicationVersion.Equals(msiVersion)) {
                                RestoreAfterUninstall();
                                Retain_configs();
                            } else {
                                this.patcherState = State.RestoreVersionMismatch;
                                LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_UpdateCaptionFail);
                                Application.DoEvents();
                            }
                        }
                    }
                    else
                    {
                        // On No, the current step is retried; an exception from VerifyBuild is
                        // logged by the catch below.
                        string availableBuildFile = VerifyBuild();
                        if (availableBuildFile.Length > 0)
                        {
                            #region "Update process uninstall"
                            // While the uninstall step is still current, the close is simply
                            // refused.
                            if (this.patcherState == State.Uninstall)
                            {
                                e.Cancel = true;
                                return;
                            }
                                // Install reruns Pre_Install, and RestoreUninstall repairs through
                                // Pre_Restore. The early returns still run the finally block, so
                                // the window stays open.
                                if (this.patcherState == State.Install)
                                {
                                    Pre_Install(availableBuildFile);
                                    return;
                                }
                                else if (this.patcherState == State.RestoreUninstall)
                                {
                                    Pre_Restore();
                                    return;
                                }
                            #endregion

                        }
                        else
                        {
                            this.LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_UpdateNotAvailable);
                            Application.DoEvents();
                        }
                    }
                }
                catch (Exception ae)
                {
                    LogException(ae);
                    LogToFile("The update process failed.\n Reason: " + ae.Message);
                }
                finally
                {
                    // Every path through the prompt cancels the close, so the form stays open
                    // after both Yes and No; only the Close button path above ends the program.
                    e.Cancel = true;
                }
			}
            else
            {
                // Any other close reason is refused.
                e.Cancel = true;
            }
		}

		/// <summary>
		/// Button Try again click
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Properties</param>
		public void btnTryAgain_Click(object sender, EventArgs e)//Handler for try again button
		{
			// Both buttons are disabled for the duration of the retry, which runs synchronously on
			// the UI thread.
			btnTryAgain.Visible = false;
			btnTryAgain.Enabled = false;
			btnClose.Enabled = false;
			// Clearing the flag is required, because Pre_Install, Pre_Restore and Retain_configs
			// skip their install work while it is set.
			this.process_already_running = false;

			string availableBuildFile = VerifyBuild();
			if (availableBuildFile.Length > 0)
			{
                //retrigger the state
				if (this.patcherState == State.Uninstall)
				{
					// The state chooses the step. Uninstall reruns the whole
					// uninstall-then-install sequence, Install only the install, and
					// RestoreUninstall a repair of the existing product; other states do nothing
					// here.
					Pre_Uninstall(availableBuildFile);
				}
				else if (this.patcherState == State.Install)
				{
					Pre_Install(availableBuildFile);
				}
				else if (this.patcherState == State.RestoreUninstall)
				{
					Pre_Restore();
				}
			}
			else
			{
				this.LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_UpdateNotAvailable);
				Application.DoEvents();
			}
			// Try again stays available until a run reaches Completed.
			if (this.patcherState != State.Completed)
			{
				btnTryAgain.Visible = true;
				btnTryAgain.Enabled = true;
			}
			btnClose.Enabled = true;

		}
        #endregion

		#region "Patcher Main Methods"

		/// <summary>
		/// Retains Configs
		/// </summary>
		public void Retain_configs()
		{
			// Hiding the control box removes the title-bar close button while configs are merged.
			this.ControlBox = false;
			LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_ApplyConfigChanges);
			Application.DoEvents();
			// A run blocked by another installer, or one where neither install nor restore
			// succeeded, skips the merge and falls through to the failure report below.
			if (!process_already_running)
			{
				if (((ifInstalled) || (ifRestored)))
				{
					LogToFile("Entering copy config file");
					Application.DoEvents();
					// Settings are merged from the copies that SaveBackup_inAppdata left in the
					// patcher folder.
					ApplyConfigurationChanges(_autoPatcherPath);
					LogToFile("The updates completed successfully...");
					Application.DoEvents();
					LogToFile("State: " +this.patcherState.ToString());
					Application.DoEvents();
                    if (String.Compare(_applicationType, "meltevel", true) == 0)
                    {
                        string installPath = @"SYSTEM\CurrentControlSet\Services\MELTEVELService";
                        Dictionary<string, string> dictSubKeys = IldinstallationForUsers(installPath);

                        // Both snapshots are sorted by key and compared pair by pair, so a changed
                        // value, a missing value or a different count all raise the warning.
                        // Example: Start=2 before and Start=3 after differs.
                        if (!dictSubKeys.OrderBy(m => m.Key).SequenceEqual(meltevelServiceSubKeys.OrderBy(m => m.Key)))
                        {
                            errString = AutoUpdate.AutoPatcher.Properties.Resources.Patcher_MELTEVELConfigChanged;
                            if (_forceClose)//Console Code
                            {
                                Console.WriteLine(errString);
                            }

                        }
                    }
					if (String.Compare(_applicationType, "meltevel", true) == 0 && errString != string.Empty)
					{
						LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_UpdateProcessComplete + "\n\n" + errString);
						Application.DoEvents();
					}
					else
					{
						// ifRestored takes priority, so a run that repaired or reinstalled the old
						// version reports the restore text rather than completion.
						if (ifRestored)
						{
							LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_RestoreMessage);
						}
						else
						{
							LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_UpdateProcessComplete);
						}
						Application.DoEvents();
					}
					// Completed is the only success marker; the Shown handler and Try again check
					// for it.
					this.patcherState = State.Completed;
					// Relabelling the button to Patcher_Close lets it close without a prompt.
					btnClose.Text = AutoUpdate.AutoPatcher.Properties.Resources.Patcher_Close;
					return;
				}
			}
			string innerText = string.Empty;
            if (UserNeedMoreInfo)
            {
                innerText = AutoUpdate.AutoPatcher.Properties.Resources.Patcher_InstallFailedCorruptMSI;
            }
            else
            {
                innerText = AutoUpdate.AutoPatcher.Properties.Resources.Patcher_InstallFailed;
            }
			// Try again is offered only when another installer was running. The Close button
			// becomes Cancel, which asks for confirmation, when the product may already be
			// uninstalled.
			if (process_already_running == true)
			{
				btnTryAgain.Visible = true;
				btnTryAgain.Enabled = true;
				innerText = innerText + "\n" + AutoUpdate.AutoPatcher.Properties.Resources.Patcher_ProcessAlreadyRunning;
				if (this.patcherState == State.Install || this.patcherState == State.RestoreUninstall)
				{
					btnClose.Text = AutoUpdate.AutoPatcher.Properties.Resources.Patcher_Cancel;
				}
			}
			LogMessage(innerText);
			Application.DoEvents();
		}

		#region "Install Methods"
        
		public void Pre_Install(string buildFile)
		{
			this.ControlBox = false;
			try
			{
				// Nothing runs while another installer is busy, and the state is left unchanged
				// for Try again.
				if (!process_already_running)
				{
					#region "Delete files from the installation folder"
					//Delete files from the installation directory
					if (Directory.Exists(this._installationPath))
					{
						// Only .exe, .dll, .config and .ico files are removed, with the extension
						// matched regardless of case; files that cannot be deleted, such as ones
						// in use, are skipped silently.
						DirectoryInfo rootDir = new DirectoryInfo(this._installationPath);
						FileInfo[] rootFiles = rootDir.GetFiles();
						if (rootFiles != null && rootFiles.Length > 0)
						{
							foreach (FileInfo rootFile in rootFiles)
							{
								if (!string.IsNullOrEmpty(rootFile.Extension))
								{
									if (string.Compare(rootFile.Extension, ".exe", true) == 0
										|| string.Compare(rootFile.Extension, ".dll", true) == 0
										|| string.Compare(rootFile.Extension, ".config", true) == 0
										|| string.Compare(rootFile.Extension, ".ico", true) == 0
										)
									{
										try
										{
											File.Delete(rootFile.FullName);
										}
										catch
										{ }
									}
								}
							}
						}

						DirectoryInfo[] rootDirs = rootDir.GetDirectories();
						if (rootDirs != null && rootDirs.Length > 0)
						{
							foreach (var rootSubDir in rootDirs)
							{
								// Exclusions apply only to first-level folder names:
								// <install>\History\a.dll is kept, while
								// <install>\Bin\History\a.dll is deleted because the recursive
								// scan of Bin does not check names.
								if (string.Compare(rootSubDir.Name, "ILClient", true) == 0
									|| string.Compare(rootSubDir.Name, "Archive Files", true) == 0
									|| string.Compare(rootSubDir.Name, "History", true) == 0)
								{
									LogToFile("Directory to Ignore - " + rootSubDir.FullName);
									continue;
								}

								FileInfo[] subFiles = rootSubDir.GetFiles("*", SearchOption.AllDirectories);
								if (subFiles != null && subFiles.Length > 0)
								{
									foreach (FileInfo subFile in subFiles)
									{
										if (!string.IsNullOrEmpty(subFile.Extension))
										{
											if (string.Compare(subFile.Extension, ".exe", true) == 0
												|| string.Compare(subFile.Extension, ".dll", true) == 0
												|| string.Compare(subFile.Extension, ".config", true) == 0
												|| string.Compare(subFile.Extension, ".ico", true) == 0
												)
											{
												try
												{
													File.Delete(subFile.FullName);
												}
												catch
												{ }
											}
										}
									}
								}

							}
						}
					}
					#endregion

					// Only the file name is passed; InstallNewApp resolves it against the patcher
					// folder through WorkingDirectory, where VerifyBuild found it.
					this.ifInstalled = this.InstallNewApp(Path.GetFileName(buildFile), true, null);
                    // A failed install with a saved backup reinstalls the old MSI only when the
                    // versions match. With differing versions nothing more happens here, and the
                    // failure message from InstallNewApp stays.
                    if (!this.ifInstalled && this.msibackupstored && !this.process_already_running)
					{
						if (_applicationVersion.Equals(msiVersion))
						{
							this.patcherState = State.RestoreInstallation;
							string message = null;
							if (String.Compare(this._applicationType, "ilc-wsb", true) == 0)
							{
								message = string.Format(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_InstallCancelMsg, "Lanvivio Designer");
							}
							else if (String.Compare(this._applicationType, "meltevel", true) == 0)
							{
								message = string.Format(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_InstallCancelMsg, "Lanvivio Integration Adapter Service");
							}

							MessageBox.Show(message, AutoUpdate.AutoPatcher.Properties.Resources.Patcher_MessageboxTitle, MessageBoxButtons.OK);
							RestoreAfterUninstall();
							Retain_configs();
						}
					}
                    else if (this.ifInstalled || this.process_already_running)
                    {
                        // A blocked run still goes through Retain_configs, so the blocked message
                        // and Try again appear.
                        Retain_configs();
                    }
				}
			}
			catch (Exception e)
			{
				LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_UpdateFail);
				Application.DoEvents();
				LogException(e);
			}
		}

		/// <summary>
		/// Restores backup before installation
		/// </summary>
		public void RestoreAfterUninstall()
		{
			try
			{
				this.ControlBox = false;
				// Runs unless both the new install and a restore have already succeeded; without a
				// saved backup it does nothing.
				if (!ifInstalled || !ifRestored)
				{
                    if (msibackupstored)
                    {
                        string[] files = null;

                        if (string.Compare(_applicationType, "ilc-wsb", true) == 0)
                        {
                            files = Directory.GetFiles(_autoPatcherPath, "DALVIRIA_Backup.msi", SearchOption.TopDirectoryOnly);
                        }
                        if (string.Compare(_applicationType, "meltevel", true) == 0)
                        {
                            files = Directory.GetFiles(_autoPatcherPath, "MELTEVEL_Backup.msi", SearchOption.TopDirectoryOnly);
                        }

                        // Only the first file that matches the backup name is used. The lookup
                        // ignores case on the application type, so for any other type "files"
                        // stays null. The resulting exception is caught
                        // below and reported as an update failure.
                        ifRestored = this.InstallNewApp(Path.GetFileName(files[0]), false, null);
                    }
				}
			}
			catch (Exception e)
			{
				LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_UpdateFail);
				Application.DoEvents();
				LogException(e);
			}
		}

		public void Pre_Restore()
		{
			this.ControlBox = false;
			try
			{
				// While another installer is busy the repair is skipped, but Retain_configs still
				// runs to show the blocked message and Try again.
				if (!process_already_running)
				{
                        ifRestored = RestoreBackup(null);
				}
				Retain_configs();
			}
			catch (Exception e)
			{
				LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_UpdateFail);
				Application.DoEvents();
				LogException(e);
			}
		}

		#endregion

		#region "Uninstall Methods"

		public void Pre_Uninstall(string buildFile)
		{
            // Order matters: processes are closed, then the installer backup and the config copies
            // are made, all before uninstalling. SaveMsiBackup reads the installed product's
            // registry entry and SaveBackup_inAppdata reads the installed config files, so both
            // must still exist.
            KillProcesses();
            try
            {
                //Save msi before uninstalling
                msibackupstored = FindKey();
                LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_ApplyUpdates);
                Application.DoEvents();

                //Save the configuration files
                SaveBackup_inAppdata();
                LogToFile(" SaveBackup_inAppdata() successfully done");
                Application.DoEvents();

                // Reset to Uninstall, so Try again restarts from this step if the uninstall is
                // blocked.
                this.patcherState = State.Uninstall;
                if (!UserCancelled)
                {
                    bool isDone = UninstallCurrentApp(null);
                    if (isDone)
                    {
                        // A successful uninstall leads to the install of the new package, and a
                        // failed one to a repair of the old product; either is skipped once the
                        // state is RestoreVersionMismatch or Completed.
                        if (this.patcherState == State.RestoreVersionMismatch
                            || this.patcherState == State.Completed)
                        {
                        }
                        else
                        {
                            Pre_Install(buildFile);
                        }
                    }
                    else
                    {
                        if (this.patcherState == State.RestoreVersionMismatch
                            || this.patcherState == State.Completed)
                        {
                        }
                        else
                        {
                            Pre_Restore();
                        }
                    }
                    // RestoreVersionMismatch set during the steps above ends the run with the
                    // failure caption.
                    if (this.patcherState == State.RestoreVersionMismatch)
                    {
                        LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_UpdateCaptionFail);
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(500);
                    }
                }
                else
                {
                    // A cancel confirmed before this point skips the uninstall and reports the
                    // restore message.
                    LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_RestoreMessage);
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(500);
                }
            }
            catch (Exception e)
            {
                LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_UpdateFail);
                Application.DoEvents();
                LogException(e);
            }
		}
		#endregion

		/// <summary>
		/// Form Shown event
		/// </summary>
		/// <param name="sender">Event Source</param>
		/// <param name="e">Event Properties</param>
		public void NewMainWindow_Shown(object sender, EventArgs e)
		{
			// Runs the whole update synchronously once the window is visible; DoEvents after each
			// message lets the label repaint.
			try
			{
				LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_StartUpdateProcess);
				Application.DoEvents();
				LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_VerufyBuild);
				Application.DoEvents();
				string availableBuildFile = VerifyBuild();
				if (availableBuildFile.Length > 0)
				{
					LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_UpdateFound);
					Application.DoEvents();
					LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_ClosingApplications);
					Application.DoEvents();
					// Recorded before Pre_Uninstall, so a failure in its first steps still leaves
					// a state that Try again can rerun.
					this.patcherState = State.Uninstall;
					Pre_Uninstall(availableBuildFile); //process of updation begins, availableBuildFile parameter will be the package for further process
				}
				else
				{
					this.LogMessage(AutoUpdate.AutoPatcher.Properties.Resources.Patcher_UpdateNotAvailable);
					Application.DoEvents();
				}
			}
			catch (Exception x)
			{
				LogException(x);
				LogMessage("The update process failed.\n Reason: " + x.Message);
			}
			finally
			{
				// The Close button, disabled in the designer, is enabled only after the run ends,
				// whatever the outcome.
				btnClose.Enabled = true;

				#region Console App Code
				// In console mode the process ends here with exit code 0 for Completed and 1 for
				// any other state, so no further input is taken.
				if (_forceClose)//Console Code
				{
					if (this.patcherState == State.Completed)
					{
                        Console.WriteLine("Update process completed successfully.");
						Environment.Exit(0);
					}
					else
					{
						Console.WriteLine("Please refer to auto update log for more details.");
						Environment.Exit(1);
					}
				}
				#endregion
			}

		}

		/// <summary>
		/// Save current configuration to sandbox backup for further use
		/// </summary>
		public bool SaveBackup_inAppdata()
		{
			// Returns true whenever it finishes. A failed copy throws instead, and Pre_Uninstall
			// catches that before the uninstall runs.
			bool status = false;

            //assigning some local variables for further processing
			string target = this._autoPatcherPath;
			string source = this._installationPath;
            LogToFile("_installationPath: " + this._installationPath);
            LogToFile("_autoPatcherPath: " + this._autoPatcherPath);
            Application.DoEvents();

            //Creates Target Folder if not exists
            if (!Directory.Exists(target))
            {
                // The patcher folder is created here if needed, since both the config copies and
                // the backup MSI are stored in it.
                Directory.CreateDirectory(target);
                LogToFile("Created target folder:" + target);
            }
            Application.DoEvents();

            //start transfer of configuration files from source to target for further use.
			//Copy WSB.Config from the installation directory
			string wsbConfigFilePath = Path.Combine(source, "Config");
			wsbConfigFilePath = Path.Combine(wsbConfigFilePath, "WSB.config");
			// WSB.config is copied for both application types when it exists, under the name
			// WSB.Config that ApplyConfigurationChanges looks for.
			if (File.Exists(wsbConfigFilePath))
			{
				string backupFilePath = Path.Combine(target, "WSB.Config");
				File.Copy(wsbConfigFilePath, backupFilePath, true);
                LogToFile("Copied WSB.Config file: " + wsbConfigFilePath + " to: " + backupFilePath);
			}
			Application.DoEvents();
			//Copy the App.Config and PrivoNo.Config from the installation directory as well
            string wsbClientWSB_ConfigPath = Path.Combine(source, wsbClientConfigFile);
            string platformConfig = Path.Combine(source, platformConfigFile);
            string csaServiceConfig = Path.Combine(source, csaServiceConfigFile);

			// Existing copies in the patcher folder are overwritten; a missing source file is
			// skipped without a log entry.
			if (string.Compare(_applicationType, "ilc-wsb", true) == 0)
			{
				if (File.Exists(wsbClientWSB_ConfigPath))
				{
					string backupFilePath = Path.Combine(target, wsbClientConfigFile);
					File.Copy(wsbClientWSB_ConfigPath, backupFilePath, true);
                    LogToFile("Copied file: " + wsbClientWSB_ConfigPath + " to: " + backupFilePath);
				}
				if (File.Exists(platformConfig))
				{
					string backupFilePath = Path.Combine(target, platformConfigFile);
					File.Copy(platformConfig, backupFilePath, true);
                    LogToFile("Copied file: " + platformConfig + " to: " + backupFilePath);
				}


			}
			else if(String.Compare(this._applicationType, "meltevel", true) == 0)
			{
				if (File.Exists(csaServiceConfig))
				{
					string backupFilePath = Path.Combine(target, csaServiceConfigFile);
                    File.Copy(csaServiceConfig, backupFilePath, true);
                    LogToFile("Copied file: " + csaServiceConfig + " to: " + backupFilePath);
				}
			}
			Application.DoEvents();

			// The service registry snapshot is taken here, before uninstall, for the comparison in
			// Retain_configs.
			if (String.Compare(this._applicationType, "meltevel", true) == 0)
			{
				string installPath = @"SYSTEM\CurrentControlSet\Services\MELTEVELService";
				this.meltevelServiceSubKeys = IldinstallationForUsers(installPath);
			}
			status = true;
            LogToFile("SaveBackup_inAppData(): " + status.ToString());
			Application.DoEvents();
			return status;
		}

		/// <summary>
		/// installation for users
		/// </summary>
		/// <param name="installPath">The installed path of app</param>
		public Dictionary<string, string> IldinstallationForUsers(string installPath)
		{
			Dictionary<string, string> dictSubKeys = new Dictionary<string, string>();
			// The view is chosen as in SaveMsiBackup, so the same native registry is read whatever
			// the process bitness.
			RegistryKey rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32);
			try
			{
				using (RegistryKey key1 = rk.OpenSubKey(installPath))
				{
					// A missing service key returns an empty dictionary.
					if (key1 != null)
					{
						// ToString on a missing value throws, and the empty catch then returns
						// only the values read so far. Example: a key without Start returns
						// ErrorControl and ObjectName only.
						string ErrorControl = key1.GetValue("ErrorControl").ToString();
						dictSubKeys.Add("ErrorControl", ErrorControl);
                        LogToFile("ErrorControl" + ErrorControl);

						string ObjectName = key1.GetValue("ObjectName").ToString();
						dictSubKeys.Add("ObjectName", ObjectName);
                        LogToFile("ObjectName" + ObjectName);

						string Start = key1.GetValue("Start").ToString();
						dictSubKeys.Add("Start", Start);
                        LogToFile("Start" + Start);

						string Type = key1.GetValue("Type").ToString();
						dictSubKeys.Add("Type", Type);
                        LogToFile("Type" + Type);
					}
				}
			}
			catch
			{ }
			return dictSubKeys;
		}

		/// <summary>
		/// applys configuration changes by moving data from backup folder to destination(new install) folder
		/// </summary>
		/// <param name="backupPath">backup path from where the package is extracted , Appdata folder</param>
		public void ApplyConfigurationChanges(string backupPath)
		{
			//get the backup file config value
            if (string.Compare(this._applicationType, "ilc-wsb", true) == 0)
            {
                // The app configs go through the key-by-key merge rather than a file copy, so keys
                // that exist only in the new file are kept.
                string wsbClientBackUpFile = Path.Combine(backupPath,wsbClientConfigFile); //Appdata Folder/ILWSBClient.config
                string wsbClientconfigpath = Path.Combine(this._installationPath, wsbClientConfigFile);//installation dir/ILWSBClient.exe.Config

                this.CompareAndRestoreAppConfig(wsbClientBackUpFile, wsbClientconfigpath);

                string platformBackUpFile = Path.Combine(backupPath, platformConfigFile); //Appdata Folder/PrivoNo.config
                string platformconfigpath = Path.Combine(this._installationPath, platformConfigFile);//installation dir/PrivoNo.config

                this.CompareAndRestoreAppConfig(platformBackUpFile, platformconfigpath);
            }
            else if (String.Compare(this._applicationType, "meltevel", true) == 0)
            {
                string csaBackUpFile = Path.Combine(backupPath, csaServiceConfigFile); //Appdata Folder/CSAService.exe.config
                string csaconfigpath = Path.Combine(this._installationPath, csaServiceConfigFile);//installation dir/CSAService.exe.config

                this.CompareAndRestoreAppConfig(csaBackUpFile, csaconfigpath);
            }
            
            //Restore WSB.Config and MELTEVEL
            string bakupPathForWSB = Path.Combine(backupPath, "WSB.Config");

            string targetPathForWSB = Path.Combine(_installationPath, "Config");
            targetPathForWSB = Path.Combine(targetPathForWSB, "WSB.config");

            // WSBIncrement.Config must be in the backup folder next to the saved WSB.Config.
            // Without it the WSB merge is skipped, but ApplyCRC still runs.
            string wsbIncrementPath = Path.Combine(backupPath, "WSBIncrement.Config");
            
            this.CompareAndRestoreWSBConfig(bakupPathForWSB, targetPathForWSB, wsbIncrementPath);
            // Apply CRC on WSB.Config and copy it as Template.dat
            this.ApplyCRC();
        }

        /// <summary>
        /// Compare and Restore WSB.Config file changes
        /// </summary>
        /// <param name="sourceConfigPath">previous values backup path</param>
        /// <param name="targetConfigPath">newly installed config path</param>
        /// <param name="wsbIncrementPath">path of the file listing must use and removed keys</param>
        public void CompareAndRestoreWSBConfig(string sourceConfigPath, string targetConfigPath, string wsbIncrementPath)
        {
            LogToFile("Compare and Restore WSB.Config - " + sourceConfigPath + " - " + targetConfigPath + " - " + wsbIncrementPath);
            
            // All three files must exist; if any is missing, the new WSB.config is left as
            // installed.
            if (File.Exists(sourceConfigPath) && File.Exists(targetConfigPath) && File.Exists(wsbIncrementPath))
            {
                // setAppConfigFile is called before each read, in the order backup, increment
                // file, target; the target is selected last, right before the SetValue calls
                // below.
                AppConfigUpdate.setAppConfigFile(sourceConfigPath);
                Dictionary<string, string> backUpSettings = AppConfigUpdate.GetAllAppSettings();

                AppConfigUpdate.setAppConfigFile(wsbIncrementPath);
                List<string> mustUseSettings = new List<string>();
                List<string> removedSettings = new List<string>();

                string mustUseKeysString = AppConfigUpdate.GetAllMustUseAppSettings();
                string removedKeysString = AppConfigUpdate.GetAllRemovedSettings();

                if (!string.IsNullOrEmpty(mustUseKeysString))
                {
                    // Key lists are split on commas, empty entries are dropped and the rest
                    // lowercased, so "Timeout,,Mode" gives timeout and mode; spaces are not
                    // trimmed, so " Mode" keeps its leading space and does not match.
                    string[] mustUseArray = mustUseKeysString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (mustUseArray != null && mustUseArray.Length > 0)
                    {
                        foreach (string mustUse in mustUseArray)
                        {
                            mustUseSettings.Add(mustUse.ToLower());
                        }
                    }
                }

                if (!string.IsNullOrEmpty(removedKeysString))
                {
                    string[] removedKeysArray = removedKeysString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (removedKeysArray != null && removedKeysArray.Length > 0)
                    {
                        foreach (string removedKey in removedKeysArray)
                        {
                            removedSettings.Add(removedKey.ToLower());
                        }
                    }

                }

                AppConfigUpdate.setAppConfigFile(targetConfigPath);
                Dictionary<string, string> previewSettings = AppConfigUpdate.GetAllAppSettings();

                if (backUpSettings != null && previewSettings != null)
                {
                    foreach (KeyValuePair<string, string> setting in backUpSettings)
                    {
                        // Example: backup Timeout=30 against new Timeout=60 restores 30 unless
                        // timeout is a must-use key, and values differing only in case count as
                        // equal. A backup key missing from the new file is added back unless it is
                        // listed as removed.
                        if (previewSettings.ContainsKey(setting.Key))
                        {
                            if (string.Compare(previewSettings[setting.Key], setting.Value, true) != 0)
                            {
                                if (!mustUseSettings.Contains(setting.Key.ToLower()))
                                {
                                    AppConfigUpdate.SetValue(setting.Key, setting.Value);
                                    LogToFile("WSB.Config - Modified Key - " + setting.Key + " = " + setting.Value);
                                }
                            }
                        }
                        else
                        {
                            if (!removedSettings.Contains(setting.Key.ToLower()))
                            {
                                AppConfigUpdate.SetValue(setting.Key, setting.Value);
                                LogToFile("WSB.Config - Added Key - " + setting.Key + " = " + setting.Value);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// To restore application config changes
        /// </summary>
        /// <param name="sourceConfigPath"></param>
        /// <param name="targetConfigPath"></param>
        public void CompareAndRestoreAppConfig(string sourceConfigPath, string targetConfigPath)
        {
            LogToFile("Restore App Config - " + sourceConfigPath + " - " + targetConfigPath);
            // Both files must exist, otherwise nothing changes.
            if (File.Exists(sourceConfigPath) && File.Exists(targetConfigPath))
            {
                AppConfigUpdate.setAppConfigFile(sourceConfigPath);
                Dictionary<string, string> backUpSettings = AppConfigUpdate.GetAllAppSettings();

                AppConfigUpdate.setAppConfigFile(targetConfigPath);
                Dictionary<string, string> previewSettings = AppConfigUpdate.GetAllAppSettings();

                // The must-use list is read from the file selected last, which at this point is
                // the new target config.
                string mustUseKeysString = AppConfigUpdate.GetAllMustUseAppSettings();

                List<string> mustUseSettings = new List<string>();

                if (!string.IsNullOrEmpty(mustUseKeysString))
                {
                    string[] mustUseArray = mustUseKeysString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (mustUseArray != null && mustUseArray.Length > 0)
                    {
                        foreach (string mustUse in mustUseArray)
                        {
                            mustUseSettings.Add(mustUse.ToLower());
                        }
                    }
                }

                if (previewSettings != null && backUpSettings != null)
                {
                    // Only keys present in the new config are visited, so settings that exist only
                    // in the backup are not carried over, unlike in the WSB merge.
                    foreach (KeyValuePair<string, string> setting in previewSettings)
                    {
                        if (backUpSettings.ContainsKey(setting.Key))
                        {
                            string value = backUpSettings[setting.Key];
                            if (string.Compare(value, setting.Value, true) != 0)
                            {
                                if (!mustUseSettings.Contains(setting.Key.ToLower()))
                                {
                                    // The backup value replaces the new one, while must-use keys
                                    // keep the package's value.
                                    AppConfigUpdate.SetValue(setting.Key, value);
                                    LogToFile("App Config Modified: " + setting.Key + " - " + setting.Value);
                                }
                            }
                        }
                    }
                }
                Application.DoEvents();
            }
        }
		#endregion "Patcher Main Methods"

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal; the base form then
            // releases its own resources.
            if (disposing)
                if (components != null)
                {
                    components.Dispose();
                }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnTryAgain = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtMessage
            // 
            this.txtMessage.BackColor = System.Drawing.SystemColors.Window;
            this.txtMessage.Location = new System.Drawing.Point(12, 39);
            this.txtMessage.Margin = new System.Windows.Forms.Padding(4);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ReadOnly = true;
            this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMessage.Size = new System.Drawing.Size(613, 56);
            this.txtMessage.TabIndex = 2;
            this.txtMessage.Visible = false;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(8, 25);
            this.lblStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(213, 17);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.AutoSize = true;
            this.lblStatus.MaximumSize = new System.Drawing.Size(600, 0);
            this.lblStatus.Text = "Please wait for update to finish...";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblStatus);
            this.groupBox1.Controls.Add(this.txtMessage);
            this.groupBox1.Location = new System.Drawing.Point(16, 16);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(633, 111);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.Enabled = false;
            this.btnClose.Location = new System.Drawing.Point(541, 135);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 28);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnTryAgain
            // 
            this.btnTryAgain.Enabled = false;
            this.btnTryAgain.Location = new System.Drawing.Point(405, 135);
            this.btnTryAgain.Margin = new System.Windows.Forms.Padding(4);
            this.btnTryAgain.Name = "btnTryAgain";
            this.btnTryAgain.Size = new System.Drawing.Size(100, 28);
            this.btnTryAgain.TabIndex = 3;
            this.btnTryAgain.Text = "Try again";
            this.btnTryAgain.UseVisualStyleBackColor = true;
            this.btnTryAgain.Visible = false;
            this.btnTryAgain.Click += new System.EventHandler(this.btnTryAgain_Click);
            // 
            // NewMainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(662, 174);
            this.Controls.Add(this.btnTryAgain);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::Lanvivio.AutoUpdate.AutoPatcher.Properties.Resources.IL;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(690, 481);
            this.Name = "NewMainWindow";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NewMainWindow_FormClosing);
            this.Load += new System.EventHandler(this.NewMainWindow_Load);
            this.Shown += new System.EventHandler(this.NewMainWindow_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
