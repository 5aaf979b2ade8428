using System;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using Lanvivio.Common.ILResources;
using Microsoft.Win32;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using System.Threading;
using File = Lanvivio.Common.Utilities.LongPaths.File;
using FileInfo = Lanvivio.Common.Utilities.LongPaths.FileInfo;

namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable]
    public class PrintUtility
    {
        #region PUBLIC METHODS

        /// <summary>
        /// Throws when the file is missing or its extension has no registry class; PDFs go to
        /// Acrobat when a path is found, everything else to the shell "Print" verb, and the call
        /// waits for that process to exit.
        /// </summary>
        public void PrintFile(string filename)
        {
            ILCLogging.HandleLogging("PrintFile - " + filename, Common.Utilities.LogMessageType.Information, Common.Utilities.LogMessagePriority.Low);

            if (!File.Exists(filename))
            {
                throw new FileNotFoundException(ILResources.GetString("DW_FileNotFound"), filename);
            }

            if (!IsThereAnAssociatedFileExtensionHandler(filename))
            {
                throw new InvalidOperationException(ILResources.GetString("DW_FileTypeNotSupported"));
            }

            //use acrobat to print pdfs if acrobat is installed
            if (IsPdf(filename) && !string.IsNullOrEmpty(GetPathToAcrobat()))
            {
                PrintPdf(filename);
            }
            else
            {
                Process p = new Process { StartInfo = { FileName = filename, Verb = "Print", CreateNoWindow = true, WindowStyle = ProcessWindowStyle.Hidden } };
                p.Start();
                p.WaitForExit();
            }
        }

        #endregion

        #region HELPER METHODS

        /// <summary>
        /// Starts Acrobat with /p /h, waits up to 30 seconds, then closes or kills the process by
        /// its id, since the viewer can stay open after printing.
        /// </summary>
        private void PrintPdf(string filename)
        {
            if (string.IsNullOrEmpty(filename) || !File.Exists(filename))
            {
                throw new FileNotFoundException(ILResources.GetString("DW_FileNotFound"), filename);
            }

            Process pdfToPrintProcess = new Process();

            pdfToPrintProcess.StartInfo.FileName = GetPathToAcrobat();

            // /p option is silent printing for 32 bit systems, but on 64 bit win 7 (with 90 DPI setting) at least,
            // a window titled 'Preview' appears for a couple of seconds, then closes. No known workaround - we don't print a lot of PDF files.
            // /h may take care of the window title problem;  if adjusted, must be adjusted everywhere

            pdfToPrintProcess.StartInfo.Arguments = string.Format("/p /h \"{0}\"", filename);
            pdfToPrintProcess.StartInfo.UseShellExecute = false;
            pdfToPrintProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            pdfToPrintProcess.Start();
            // wait 300 ms and in sure that because Acrobat and Reader share the same DLLs the current process id changes to the other DLL
            Thread.Sleep(300);

            // get current process id again
            var processId = pdfToPrintProcess.Id;

            // wait until the original process finishes printing pdf
            pdfToPrintProcess.WaitForExit(30000);
            // originally this was acrord32.exe but the issue is that since this is running as a service when the print is done 
            // the Acrobat Reader splash screen perists in Interactive services (because acrord32 will exit and another process the print manager will be spawned)
            // we can check this by looking at the Interactive Services detection service and we will see Acrobat Reader DC and Print spooler as running.
            KillProcessIfRunning(processId);
        }

        /// <summary>
        /// Compares the lower-cased extension with the resource value, so the resource must be
        /// lower case for a match.
        /// </summary>
        private bool IsPdf(string filename)
        {
            if (filename == null)
            {
                return false;
            }

            FileInfo fi = new FileInfo(filename);

            if (fi.Extension.ToLower() == ILResources.GetString("DW_PDFExtension"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True whenever HKEY_CLASSES_ROOT holds a key named after the extension; it does not check
        /// that a print verb exists.
        /// </summary>
        private bool IsThereAnAssociatedFileExtensionHandler(string filename)
        {
            FileInfo fi = new FileInfo(filename);

            if (Registry.ClassesRoot.OpenSubKey(fi.Extension) == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Asks the main window to close, waits one second, then kills the process if the id still
        /// resolves. GetProcessById throws once the process is gone, and that exception is handled
        /// here, which makes an already-exited process a normal case.
        /// </summary>
        private void KillProcessIfRunning(int id)
        {
            try
            {
                Process currentProcess = Process.GetProcessById(id);

                if (currentProcess != null)
                {
                    currentProcess.CloseMainWindow();

                    currentProcess.Close();

                    //wait one second
                    System.Threading.Thread.Sleep(1000);

                    //for some reason in some cases closing the process doesn't close it
                    currentProcess = Process.GetProcessById(id);

                    if (currentProcess != null)
                    {
                        currentProcess.Kill();
                    }
                }
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
            }
        }

        private string GetPathToAcrobat()
        {
            string pathToAcrobat = null;

            // Tries the print, then open, then read command of AcroExch.Document; the first key
            // found supplies the command line.
            RegistryKey docHandlerCommandKey = Registry.ClassesRoot.OpenSubKey("\\AcroExch.Document\\shell\\print\\command");

            if (docHandlerCommandKey == null)
            {
                docHandlerCommandKey = Registry.ClassesRoot.OpenSubKey("\\AcroExch.Document\\shell\\open\\command");
            }

            if (docHandlerCommandKey == null)
            {
                docHandlerCommandKey = Registry.ClassesRoot.OpenSubKey("\\AcroExch.Document\\shell\\read\\command");
            }

            if (docHandlerCommandKey == null)
            {
                return null;
            }

            string printCommand = docHandlerCommandKey.GetValue("") as string;

            ILCLogging.HandleLogging("GetPathToAcrobat - " + printCommand, Common.Utilities.LogMessageType.Information, Common.Utilities.LogMessagePriority.Low);

            string exe = ILResources.GetString("DW_EXEExtension");

            // Keeps the command up to and including the executable extension, dropping the
            // arguments after it. For example "\"C:\\A\\Acrobat.exe\" /p \"%1\"" becomes
            // "\"C:\\A\\Acrobat.exe", and the loop below strips the leading quote.
            int exeIndex = printCommand.IndexOf(exe);

            if (exeIndex == -1)
            {
                return null;
            }

            printCommand = printCommand.Substring(0, exeIndex + exe.Length);

            char firstCharacter = printCommand[0];

            while (firstCharacter == '\\' || firstCharacter == '"')
            {
                printCommand = printCommand.Remove(0, 1);
                firstCharacter = printCommand[0];
            }

            // Returns null unless the trimmed path names an existing file.
            if (File.Exists(printCommand))
            {
                pathToAcrobat = printCommand;
            }

            return pathToAcrobat;
        }

        #endregion
    }
}
