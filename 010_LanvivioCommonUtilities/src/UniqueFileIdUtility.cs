using Lanvivio.Common.Utilities.LongPaths;
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Utility class to fetch unique file id of any system file. e.g C:\test\test.txt file has unique id that represents that file uniquely. This can be used, as a PrimaryKey of that file and used in database to uniquely store information about that file.
    /// e.g. If a file is moved from one location to other in same file system, than there can be possibility that file may move to same location in the new file system again, which may lead to duplicate entries in database, if file path is used to store the information about file.
    /// </summary>
    public class UniqueFileIdUtility
    {
        /// <summary>
        /// Structure to hold unique id for the file which can be used in database
        /// </summary>
        public struct BY_HANDLE_FILE_INFORMATION
        {
            /// <summary>
            /// Fields must stay in this order and keep these types, because the struct is filled by
            /// the native call using its sequential layout.
            /// </summary>
            public uint FileAttributes;
            public System.Runtime.InteropServices.FILETIME CreationTime;
            public System.Runtime.InteropServices.FILETIME LastAccessTime;
            public System.Runtime.InteropServices.FILETIME LastWriteTime;
            public uint VolumeSerialNumber;
            public uint FileSizeHigh;
            public uint FileSizeLow;
            public uint NumberOfLinks;
            public uint FileIndexHigh;
            public uint FileIndexLow;
        }

        /// <summary>
        /// System native method to get file information object
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool GetFileInformationByHandle(
          IntPtr hFile,
          out BY_HANDLE_FILE_INFORMATION lpFileInformation);

        /// <summary>
        /// System native method to get File stream
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr CreateFile(
          string fileName,
          [MarshalAs(UnmanagedType.U4)] int dwDesiredAccess,
          [MarshalAs(UnmanagedType.U4)] System.IO.FileShare dwShareMode,
          IntPtr securityAttrs_MustBeZero,
          [MarshalAs(UnmanagedType.U4)] System.IO.FileMode dwCreationDisposition,
          [MarshalAs(UnmanagedType.U4)] int dwFlagsAndAttributes,
          IntPtr hTemplateFile_MustBeZero);


        // constants used in CreateFile call
        // see: http://msdn.microsoft.com/en-us/library/aa363858.aspx

        internal const int GENERIC_READ = int.MinValue; // 0x80000000
        internal const int FILE_FLAG_BACKUP_SEMANTICS = 0x02000000;
        internal const int OPEN_EXISTING = 3;

        /// <summary>
        /// Method to get Unique Id of the file
        /// </summary>
        /// <param name="filePath">absolute file path</param>
        /// <returns></returns>
        public static String GetFileUniqueId(string filePath)
        {
            // Any failure below is swallowed and leaves this empty string, so callers must treat
            // "" as "no id available".
            string fileUniqueIdentifier = "";
            try
            {
                BY_HANDLE_FILE_INFORMATION objectFileInformation = new UniqueFileIdUtility.BY_HANDLE_FILE_INFORMATION();
                Lanvivio.Common.Utilities.LongPaths.FileInfo file = new Lanvivio.Common.Utilities.LongPaths.FileInfo(filePath);

                // FileShare.ReadWrite lets the handle open even while another process has the file
                // open for writing.
                using (FileStream fs = file.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    GetFileInformationByHandle(fs.Handle, out objectFileInformation);
                }

                // The three numbers are joined as decimal text with no separator. For example,
                // serial 1234, size-high 0 and index-low 56 give "1234056".
                fileUniqueIdentifier = objectFileInformation.VolumeSerialNumber.ToString() + objectFileInformation.FileSizeHigh.ToString() + objectFileInformation.FileIndexLow.ToString();
            }
            catch (Exception)
            {
                //unable to fetch unique id
            }

            return fileUniqueIdentifier;
        }

        /// <summary>
        /// Get a unique file name that can be used to create names in predictable fashion
        /// </summary>
        /// <param name="folderPath"></param>
        /// <param name="prefix"></param>
        /// <returns></returns>
        public static string GetUniqueFilename(string folderPath, string prefix)
        {
            // Numbering starts at 1, so an empty or missing folder yields prefix + "1".
            int maxUniqueNum = 1;
            string uniqueFileName = prefix + maxUniqueNum;

            if (Lanvivio.Common.Utilities.LongPaths.Directory.Exists(folderPath))
            {
                Lanvivio.Common.Utilities.LongPaths.DirectoryInfo dirInfo = new Lanvivio.Common.Utilities.LongPaths.DirectoryInfo(folderPath);
                if (dirInfo.Exists)
                {
                    Lanvivio.Common.Utilities.LongPaths.FileInfo[] allFilesOfFolder = dirInfo.GetFiles(prefix + "*"/*this will pick all the files starting with prefix, regardless of the extension, ClassificationSummaryLog1.txt for example*/, SearchOption.TopDirectoryOnly);
                    if (allFilesOfFolder != null
                        &&
                        allFilesOfFolder.Length > 0)
                    {
                        foreach (Lanvivio.Common.Utilities.LongPaths.FileInfo file in allFilesOfFolder)
                        {
                            if (file != null)
                            {
                                string fileNameWithoutExtension = Lanvivio.Common.Utilities.LongPaths.Path.GetFileNameWithoutExtension(file.FullName);

                                if (!string.IsNullOrEmpty(fileNameWithoutExtension))
                                {
                                    // Replace removes every occurrence of the prefix, not just the
                                    // leading one. With prefix "Log", "Log3" becomes "3" and
                                    // "Log1Log2" becomes "12".
                                    string specificPartOfTheFileName = fileNameWithoutExtension.Replace(prefix, "");

                                    int iSpecificPartOfTheFileName = 0;

                                    // Non-numeric remainders such as "Log_old" leave 0 and are
                                    // skipped by the check below.
                                    int.TryParse(specificPartOfTheFileName, out iSpecificPartOfTheFileName);

                                    if (iSpecificPartOfTheFileName > 0)
                                    {
                                        // The next name is one past the highest number seen. Files
                                        // Log1.txt and Log3.log give "Log4", whatever the
                                        // extension.
                                        if (iSpecificPartOfTheFileName >= maxUniqueNum)
                                        {
                                            maxUniqueNum = iSpecificPartOfTheFileName + 1;
                                            uniqueFileName = prefix + maxUniqueNum;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return uniqueFileName;
        }
    }
}
