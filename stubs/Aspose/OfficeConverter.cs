// Converts office files with LibreOffice for the Aspose stand-ins (Word, Excel and PowerPoint to PDF, Word formats).
namespace Aspose
{
    using System;
    using System.Diagnostics;
    using System.IO;

    /// <summary>
    /// Runs "soffice --headless --convert-to". One conversion runs at a time in a process, with a
    /// LibreOffice profile of its own.
    /// </summary>
    internal static class OfficeConverter
    {
        private static readonly object Sync = new object();

        /// <summary>
        /// Converts sourcePath to the format named by an extension such as "pdf" or "doc" and
        /// writes the result to targetPath.
        /// </summary>
        internal static void Convert(string sourcePath, string format, string targetPath)
        {
            string work = Path.Combine(Path.GetTempPath(), "soffice-" + Guid.NewGuid().ToString("N"));
            string profile = Path.Combine(Path.GetTempPath(), "soffice-profile-" + Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(work);
            try
            {
                string input = Path.Combine(work, "document" + Path.GetExtension(sourcePath));
                File.Copy(sourcePath, input);
                ProcessStartInfo start = new ProcessStartInfo("soffice");
                start.Arguments = "-env:UserInstallation=" + new Uri(profile).AbsoluteUri + " --headless --norestore --convert-to " + format + " --outdir \"" + work + "\" \"" + input + "\"";
                start.UseShellExecute = false;
                start.RedirectStandardOutput = true;
                start.RedirectStandardError = true;
                string output = Path.Combine(work, "document." + format);
                lock (Sync)
                {
                    using (Process process = Process.Start(start))
                    {
                        string messages = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                        process.WaitForExit();
                        if (process.ExitCode != 0 || !File.Exists(output))
                        {
                            throw new IOException("LibreOffice could not convert " + sourcePath + " to " + format + ": " + messages.Trim());
                        }
                    }
                }

                if (File.Exists(targetPath))
                {
                    File.Delete(targetPath);
                }

                File.Move(output, targetPath);
            }
            finally
            {
                try
                {
                    Directory.Delete(work, true);
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
