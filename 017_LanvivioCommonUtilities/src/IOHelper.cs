/*
 * Routes file, directory and path operations through one static switch: each static method checks
 * a flag read once from configuration, then calls either the matching System.IO member or the
 * same-named member in the LongPaths namespace, mostly passing its arguments through unchanged.
 * The flag is the only state the methods share. The static constructor sets it before any member
 * runs, so all calls in a process take the same branch. The nested DirectoryInfo and FileInfo
 * wrappers also read the flag when they are built and keep one inner object, which their members
 * then use. Methods that return those wrappers rebuild them from a full path string, so the result
 * follows the flag too.
 */
using Lanvivio.Common.Utilities.LongPaths;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.AccessControl;
using System.Text;

namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Holds no instance members; callers use its static methods and its nested wrapper types.
    /// </summary>
    public class IOHelper
    {
        /// <summary>
        /// When false, every method calls the LongPaths types; when true, it calls System.IO. False
        /// is also the value kept when the setting is missing or empty.
        /// </summary>
        static bool useSystemIO = false;
        /// <summary>
        /// Runs once per application domain, before the first member is used, so a change to the
        /// setting takes effect only in a new process or domain. bool.TryParse ignores case and
        /// surrounding white space, so "True" or " true " both select System.IO. Any other
        /// non-empty text, such as "yes" or "1", fails to parse; TryParse then writes false, which
        /// keeps the LongPaths branch.
        /// </summary>
        static IOHelper()
        {
            string strUseSystem = BusinessConfiguration.GetConfigurationValue("UseSystemIOMethods");
            // A missing or empty value skips parsing, so the field keeps its initializer value of
            // false.
            if (!string.IsNullOrEmpty(strUseSystem))
                bool.TryParse(strUseSystem, out useSystemIO);
        }

        #region File
        /// <summary>
        /// The System.IO branch returns false rather than throwing for a null, empty or malformed
        /// path, and when access is denied.
        /// </summary>
        public static bool File_Exists(string filePath)
        {
            if (useSystemIO)
                return System.IO.File.Exists(filePath);
            else
                return Lanvivio.Common.Utilities.LongPaths.File.Exists(filePath);
        }

        /// <summary>
        /// In the System.IO branch a missing file is not an error, but a missing parent directory
        /// is.
        /// </summary>
        public static void File_Delete(string filePath)
        {
            if (useSystemIO)
                System.IO.File.Delete(filePath);
            else
                Lanvivio.Common.Utilities.LongPaths.File.Delete(filePath);
        }

        #endregion File

        #region for File/Directory/Path operations

        /// <summary>
        /// Example: "C:\data\in\a.txt" gives "C:\data\in". In the System.IO branch a root such as
        /// "C:\" gives null.
        /// </summary>
        public static string Path_GetDirectoryName(string path)
        {
            if (useSystemIO)
                return System.IO.Path.GetDirectoryName(path);
            else
                return Lanvivio.Common.Utilities.LongPaths.Path.GetDirectoryName(path);
        }

        /// <summary>
        /// In the System.IO branch, a rooted segment discards everything before it. For example,
        /// {"C:\base", "D:\out", "f.txt"} gives "D:\out\f.txt".
        /// </summary>
        public static string Path_Combine(string[] paths)
        {
            if (useSystemIO)
                return System.IO.Path.Combine(paths);
            else
                return Lanvivio.Common.Utilities.LongPaths.Path.Combine(paths);
        }

        /// <summary>
        /// A separator is inserted only when path1 does not already end with one, so ("C:\a", "b")
        /// and ("C:\a\", "b") both give "C:\a\b".
        /// </summary>
        public static string Path_Combine(string path1, string path2)
        {
            if (useSystemIO)
                return System.IO.Path.Combine(path1, path2);
            else
                return Lanvivio.Common.Utilities.LongPaths.Path.Combine(path1, path2);
        }

        public static string Path_Combine(string path1, string path2, string path3)
        {
            if (useSystemIO)
                return System.IO.Path.Combine(path1, path2, path3);
            else
                return Lanvivio.Common.Utilities.LongPaths.Path.Combine(path1, path2, path3);
        }

        public static string Path_Combine(string path1, string path2, string path3, string path4)
        {
            if (useSystemIO)
                return System.IO.Path.Combine(path1, path2, path3, path4);
            else
                return Lanvivio.Common.Utilities.LongPaths.Path.Combine(path1, path2, path3, path4);
        }

        /// <summary>
        /// Only the last extension is removed: "C:\x\arch.tar.gz" gives "arch.tar".
        /// </summary>
        public static string Path_GetFileNameWithoutExtension(string path)
        {
            if (useSystemIO)
                return System.IO.Path.GetFileNameWithoutExtension(path);
            else
                return Lanvivio.Common.Utilities.LongPaths.Path.GetFileNameWithoutExtension(path);
        }

        /// <summary>
        /// ("report.txt", "csv") gives "report.csv", and the leading dot is optional. In the
        /// System.IO branch a null extension strips it, giving "report".
        /// </summary>
        public static string Path_ChangeExtension(string filename, string extension)
        {
            if (useSystemIO)
                return System.IO.Path.ChangeExtension(filename, extension);
            else
                return Lanvivio.Common.Utilities.LongPaths.Path.ChangeExtension(filename, extension);
        }

        /// <summary>
        /// Relative input is resolved against the process current directory, which
        /// Directory_SetCurrentDirectory changes, so the same input can yield different results
        /// over time. The path does not need to exist.
        /// </summary>
        public static string Path_GetFullPath(string path)
        {
            if (useSystemIO)
                return System.IO.Path.GetFullPath(path);
            else
                return Lanvivio.Common.Utilities.LongPaths.Path.GetFullPath(path);
        }

        /// <summary>
        /// "C:\a\b" gives "C:\"; in the System.IO branch a relative path such as "a\b" gives an
        /// empty string.
        /// </summary>
        public static string Path_GetPathRoot(string path)
        {
            if (useSystemIO)
                return System.IO.Path.GetPathRoot(path);
            else
                return Lanvivio.Common.Utilities.LongPaths.Path.GetPathRoot(path);
        }

        /// <summary>
        /// On Windows, System.IO reports both "C:\a" and "\a" as rooted, but not "a\b".
        /// </summary>
        public static bool Path_IsPathRooted(string path)
        {
            if (useSystemIO)
                return System.IO.Path.IsPathRooted(path);
            else
                return Lanvivio.Common.Utilities.LongPaths.Path.IsPathRooted(path);
        }

        /// <summary>
        /// Only builds a random name; no file is created, unlike Path_GetTempFileName in the
        /// System.IO branch.
        /// </summary>
        public static string Path_GetRandomFileName()
        {
            if (useSystemIO)
                return System.IO.Path.GetRandomFileName();
            else
                return Lanvivio.Common.Utilities.LongPaths.Path.GetRandomFileName();
        }

        public static char[] Path_GetInvalidFileNameChars()
        {
            if (useSystemIO)
                return System.IO.Path.GetInvalidFileNameChars();
            else
                return Lanvivio.Common.Utilities.LongPaths.Path.GetInvalidFileNameChars();
        }

        /// <summary>
        /// "a.txt" gives true; "a" and "a." give false in the System.IO branch.
        /// </summary>
        public static bool Path_HasExtension(string path)
        {
            if (useSystemIO)
                return System.IO.Path.HasExtension(path);
            else
                return Lanvivio.Common.Utilities.LongPaths.Path.HasExtension(path);
        }

        /// <summary>
        /// The System.IO result ends with a directory separator, so a file name can be appended
        /// directly.
        /// </summary>
        public static string Path_GetTempPath()
        {
            if (useSystemIO)
                return System.IO.Path.GetTempPath();
            else
                return Lanvivio.Common.Utilities.LongPaths.Path.GetTempPath();
        }

        /// <summary>
        /// The System.IO branch creates a zero-byte file with a unique name on disk and returns its
        /// full path; the caller must delete it.
        /// </summary>
        public static string Path_GetTempFileName()
        {
            if (useSystemIO)
                return System.IO.Path.GetTempFileName();
            else
                return Lanvivio.Common.Utilities.LongPaths.Path.GetTempFileName();
        }

        /// <summary>
        /// Returns process-wide state shared with Directory_SetCurrentDirectory and used by every
        /// relative path passed to this class.
        /// </summary>
        public static string Directory_GetCurrentDirectory()
        {
            if (useSystemIO)
                return System.IO.Directory.GetCurrentDirectory();
            else
                return Lanvivio.Common.Utilities.LongPaths.Directory.GetCurrentDirectory();
        }

        /// <summary>
        /// The result includes the dot: "a.tar.gz" gives ".gz", and a name without an extension
        /// gives an empty string.
        /// </summary>
        public static string Path_GetExtension(string path)
        {
            if (useSystemIO)
                return System.IO.Path.GetExtension(path);
            else
                return Lanvivio.Common.Utilities.LongPaths.Path.GetExtension(path);
        }

        /// <summary>
        /// Returns the text after the last separator, so "C:\a\" gives an empty string.
        /// </summary>
        public static string Path_GetFileName(string path)
        {
            if (useSystemIO)
                return System.IO.Path.GetFileName(path);
            else
                return Lanvivio.Common.Utilities.LongPaths.Path.GetFileName(path);
        }

        /// <summary>
        /// Unlike File_Create, this first ensures the parent folder exists, so a path under folders
        /// that do not exist yet still works. Both branches run the same steps with their own
        /// FileInfo type. The caller owns the returned stream and must dispose it to release the
        /// file handle.
        /// </summary>
        public static System.IO.FileStream CreateFileStream(string filepath)
        {
            if (useSystemIO)
            {
                System.IO.FileInfo sysFileInfo = new System.IO.FileInfo(filepath);
                // Directory is the file's parent folder. Without this step, System.IO File.Create
                // throws DirectoryNotFoundException for a missing folder.
                if (!sysFileInfo.Directory.Exists)
                {
                    sysFileInfo.Directory.Create();
                }
                // An existing file is truncated to zero length and opened for reading and writing.
                return System.IO.File.Create(filepath);
            }
            else
            {
                Lanvivio.Common.Utilities.LongPaths.FileInfo lngFileInfo = new Lanvivio.Common.Utilities.LongPaths.FileInfo(filepath);
                if (!lngFileInfo.Directory.Exists)
                {
                    lngFileInfo.Directory.Create();
                }
                return Lanvivio.Common.Utilities.LongPaths.File.Create(filepath);
            }
        }

        /// <summary>
        /// In the System.IO branch, invalid paths and access failures yield false instead of an
        /// exception.
        /// </summary>
        public static bool Directory_Exists(string path)
        {
            if (useSystemIO)
                return System.IO.Directory.Exists(path);
            else
                return Lanvivio.Common.Utilities.LongPaths.Directory.Exists(path);
        }

        /// <summary>
        /// In the System.IO branch the move fails when the destination already exists.
        /// </summary>
        public static void Directory_Move(string sourcePath, string destinationPath)
        {
            if (useSystemIO)
                System.IO.Directory.Move(sourcePath, destinationPath);
            else
                Lanvivio.Common.Utilities.LongPaths.Directory.Move(sourcePath, destinationPath);
        }

        /// <summary>
        /// SearchOption.AllDirectories walks the whole subtree below path; TopDirectoryOnly looks
        /// at path itself only.
        /// </summary>
        public static string[] Directory_GetDirectories(string path, string searchPattern, System.IO.SearchOption searchOption)
        {
            if (useSystemIO)
                return System.IO.Directory.GetDirectories(path, searchPattern, searchOption);
            else
                return Lanvivio.Common.Utilities.LongPaths.Directory.GetDirectories(path, searchPattern, searchOption);
        }

        /// <summary>
        /// Each entry is prefixed with the given path, so a relative input yields relative results.
        /// </summary>
        public static string[] Directory_GetFiles(string path, string searchPattern, System.IO.SearchOption searchOption)
        {
            if (useSystemIO)
                return System.IO.Directory.GetFiles(path, searchPattern, searchOption);
            else
                return Lanvivio.Common.Utilities.LongPaths.Directory.GetFiles(path, searchPattern, searchOption);
        }

        /// <summary>
        /// The value is treated as UTC, so pass DateTime values with Kind Utc or convert them
        /// first.
        /// </summary>
        public static void Directory_SetCreationTimeUtc(string path, DateTime creationTimeUtc)
        {
            if (useSystemIO)
                System.IO.Directory.SetCreationTimeUtc(path, creationTimeUtc);
            else
                Lanvivio.Common.Utilities.LongPaths.Directory.SetCreationTimeUtc(path, creationTimeUtc);
        }

        /// <summary>
        /// Uses an early return instead of else; the branch choice is the same as in the other
        /// methods.
        /// </summary>
        public static DirectorySecurity Directory_GetAccessControl(string path)
        {
            if (useSystemIO)
                return System.IO.Directory.GetAccessControl(path);
            return Lanvivio.Common.Utilities.LongPaths.Directory.GetAccessControl(path);
        }

        /// <summary>
        /// includeSections limits which parts of the security descriptor are read, for example only
        /// the access rules.
        /// </summary>
        public static System.Security.AccessControl.DirectorySecurity Directory_GetAccessControl(string path, System.Security.AccessControl.AccessControlSections includeSections)
        {
            if (useSystemIO)
                return System.IO.Directory.GetAccessControl(path, includeSections);
            return Lanvivio.Common.Utilities.LongPaths.Directory.GetAccessControl(path, includeSections);
        }

        public static string[] Directory_GetDirectories(string path)
        {
            if (useSystemIO)
                return System.IO.Directory.GetDirectories(path);
            return Lanvivio.Common.Utilities.LongPaths.Directory.GetDirectories(path);
        }

        public static string[] Directory_GetDirectories(string path, string searchPattern)
        {
            if (useSystemIO)
                return System.IO.Directory.GetDirectories(path, searchPattern);
            return Lanvivio.Common.Utilities.LongPaths.Directory.GetDirectories(path, searchPattern);
        }

        /// <summary>
        /// Lists files directly under path only, without subfolders.
        /// </summary>
        public static string[] Directory_GetFiles(string path)
        {
            if (useSystemIO)
                return System.IO.Directory.GetFiles(path);
            return Lanvivio.Common.Utilities.LongPaths.Directory.GetFiles(path);
        }

        /// <summary>
        /// Wraps each matching path in IOHelper.FileInfo. That constructor reads the flag again, so
        /// every wrapper uses the same backend as the listing. The result is an empty array, never
        /// null, when nothing matches.
        /// </summary>
        public static FileInfo[] Directory_GetFiles_Lng_FileInfo(string path, string searchPattern)
        {
            List<IOHelper.FileInfo> lngFileInfoList = new List<IOHelper.FileInfo>();
            if (!useSystemIO)
            {
                var fileNames = Lanvivio.Common.Utilities.LongPaths.Directory.GetFiles(path, searchPattern);
                // Guards against a null listing from LongPaths; a null or empty listing both lead
                // to an empty result.
                if (fileNames != null && fileNames.Length > 0)
                {
                    foreach (var fn in fileNames)
                    {
                        var fileInfo = new IOHelper.FileInfo(fn);
                        lngFileInfoList.Add(fileInfo);
                    }
                }
            }
            else
            {
                // Only the top directory is searched here, matching the LongPaths call above.
                foreach (var fn in System.IO.Directory.GetFiles(path, searchPattern))
                    lngFileInfoList.Add(new IOHelper.FileInfo(fn));
            }
            // Example: two matching files give an array of two wrappers in listing order.
            return lngFileInfoList.ToArray();
        }

        public static string[] Directory_GetFiles(string path, string searchPattern)
        {
            if (useSystemIO)
                return System.IO.Directory.GetFiles(path, searchPattern);
            return Lanvivio.Common.Utilities.LongPaths.Directory.GetFiles(path, searchPattern);
        }

        /// <summary>
        /// "C:\a\b" gives "C:\".
        /// </summary>
        public static string Directory_GetDirectoryRoot(string path)
        {
            if (useSystemIO)
                return System.IO.Directory.GetDirectoryRoot(path);
            return Lanvivio.Common.Utilities.LongPaths.Directory.GetDirectoryRoot(path);
        }

        /// <summary>
        /// Files and folders are returned together in one array.
        /// </summary>
        public static string[] Directory_GetFileSystemEntries(string path)
        {
            if (useSystemIO)
                return System.IO.Directory.GetFileSystemEntries(path);
            return Lanvivio.Common.Utilities.LongPaths.Directory.GetFileSystemEntries(path);
        }

        public static string[] Directory_GetFileSystemEntries(string path, string searchPattern)
        {
            if (useSystemIO)
                return System.IO.Directory.GetFileSystemEntries(path, searchPattern);
            return Lanvivio.Common.Utilities.LongPaths.Directory.GetFileSystemEntries(path, searchPattern);
        }

        public static string[] Directory_GetFileSystemEntries(string path, string searchPattern, System.IO.SearchOption searchOption)
        {
            if (useSystemIO)
                return System.IO.Directory.GetFileSystemEntries(path, searchPattern, searchOption);
            return Lanvivio.Common.Utilities.LongPaths.Directory.GetFileSystemEntries(path, searchPattern, searchOption);
        }

        /// <summary>
        /// Returns root names such as "C:\".
        /// </summary>
        public static string[] Directory_GetLogicalDrives()
        {
            if (useSystemIO)
                return System.IO.Directory.GetLogicalDrives();
            return Lanvivio.Common.Utilities.LongPaths.Directory.GetLogicalDrives();
        }

        /// <summary>
        /// Writes the sections present in directorySecurity to the directory.
        /// </summary>
        public static void Directory_SetAccessControl(string path, System.Security.AccessControl.DirectorySecurity directorySecurity)
        {
            if (useSystemIO)
                System.IO.Directory.SetAccessControl(path, directorySecurity);
            else
                Lanvivio.Common.Utilities.LongPaths.Directory.SetAccessControl(path, directorySecurity);
        }

        /// <summary>
        /// Changes state for the whole process and all threads: every relative path later passed to
        /// any method here, including Path_GetFullPath, resolves against the new directory.
        /// </summary>
        public static void Directory_SetCurrentDirectory(string path)
        {
            if (useSystemIO)
                System.IO.Directory.SetCurrentDirectory(path);
            else
                Lanvivio.Common.Utilities.LongPaths.Directory.SetCurrentDirectory(path);
        }

        /// <summary>
        /// In the System.IO branch the text is written as UTF-8 without a byte order mark. An
        /// existing file is overwritten, but missing folders are not created, unlike
        /// CreateFileStream.
        /// </summary>
        public static void File_WriteAllText(string path, string text)
        {
            if (useSystemIO)
                System.IO.File.WriteAllText(path, text);
            else
                Lanvivio.Common.Utilities.LongPaths.File.WriteAllText(path, text);
        }

        /// <summary>
        /// In the System.IO branch this throws IOException when the directory is not empty; use the
        /// recursive overload to remove contents.
        /// </summary>
        public static void Directory_Delete(string path)
        {
            if (useSystemIO)
                System.IO.Directory.Delete(path);
            else
                Lanvivio.Common.Utilities.LongPaths.Directory.Delete(path);
        }

        /// <summary>
        /// With recursive set to true, all files and subfolders are removed before the directory
        /// itself.
        /// </summary>
        public static void Directory_Delete(string path, bool recursive)
        {
            if (useSystemIO)
                System.IO.Directory.Delete(path, recursive);
            else
                Lanvivio.Common.Utilities.LongPaths.Directory.Delete(path, recursive);
        }

        /// <summary>
        /// System.IO picks the encoding from a byte order mark when present, and otherwise reads
        /// UTF-8.
        /// </summary>
        public static string File_ReadAllText(string path)
        {
            if (useSystemIO)
                return System.IO.File.ReadAllText(path);
            return Lanvivio.Common.Utilities.LongPaths.File.ReadAllText(path);
        }

        /// <summary>
        /// In the System.IO branch a byte order mark in the file still takes precedence over the
        /// given encoding.
        /// </summary>
        public static string File_ReadAllText(string path, System.Text.Encoding encoding)
        {
            if (useSystemIO)
                return System.IO.File.ReadAllText(path, encoding);
            return Lanvivio.Common.Utilities.LongPaths.File.ReadAllText(path, encoding);
        }

        /// <summary>
        /// An existing file is overwritten with contents encoded by encoding.
        /// </summary>
        public static void File_WriteAllText(string path, string contents, System.Text.Encoding encoding)
        {
            if (useSystemIO)
                System.IO.File.WriteAllText(path, contents, encoding);
            else
                Lanvivio.Common.Utilities.LongPaths.File.WriteAllText(path, contents, encoding);
        }

        /// <summary>
        /// Loads the whole file into memory, so size is bounded by available memory.
        /// </summary>
        public static byte[] File_ReadAllBytes(string path)
        {
            if (useSystemIO)
                return System.IO.File.ReadAllBytes(path);
            return Lanvivio.Common.Utilities.LongPaths.File.ReadAllBytes(path);
        }

        /// <summary>
        /// Creates or overwrites the file with exactly these bytes.
        /// </summary>
        public static void File_WriteAllBytes(string path, byte[] bytes)
        {
            if (useSystemIO)
                System.IO.File.WriteAllBytes(path,bytes);
            else
                Lanvivio.Common.Utilities.LongPaths.File.WriteAllBytes(path, bytes);
        }

        /// <summary>
        /// Lines are split on CR LF, LF or CR; a final line break does not add an empty last entry.
        /// </summary>
        public static string[] File_ReadAllLines(string path)
        {
            if (useSystemIO)
                return System.IO.File.ReadAllLines(path);
            return Lanvivio.Common.Utilities.LongPaths.File.ReadAllLines(path);
        }

        public static string[] File_ReadAllLines(string path, System.Text.Encoding encoding)
        {
            if (useSystemIO)
                return System.IO.File.ReadAllLines(path, encoding);
            return Lanvivio.Common.Utilities.LongPaths.File.ReadAllLines(path, encoding);
        }

        /// <summary>
        /// Returns a UTF-8 reader that the caller must dispose.
        /// </summary>
        public static System.IO.StreamReader File_OpenText(string path)
        {
            if (useSystemIO)
                return System.IO.File.OpenText(path);
            return Lanvivio.Common.Utilities.LongPaths.File.OpenText(path);
        }

        /// <summary>
        /// Creates or truncates the file and returns a UTF-8 writer that the caller must dispose.
        /// </summary>
        public static System.IO.StreamWriter File_CreateText(string path)
        {
            if (useSystemIO)
                return System.IO.File.CreateText(path);
            return Lanvivio.Common.Utilities.LongPaths.File.CreateText(path);
        }

        /// <summary>
        /// Creates the file when missing; otherwise writing continues after the existing content.
        /// </summary>
        public static System.IO.StreamWriter File_AppendText(string path)
        {
            if (useSystemIO)
                return System.IO.File.AppendText(path);
            return Lanvivio.Common.Utilities.LongPaths.File.AppendText(path);
        }

        /// <summary>
        /// In the System.IO branch this fails when the destination exists; use the overload with
        /// overwrite to replace it.
        /// </summary>
        public static void File_Copy(string sourceFilePath, string destinationFilePath)
        {
            if (useSystemIO)
                System.IO.File.Copy(sourceFilePath, destinationFilePath);
            else
                Lanvivio.Common.Utilities.LongPaths.File.Copy(sourceFilePath, destinationFilePath);
        }

        public static void File_Copy(string sourceFilePath, string destinationFilePath, bool overwrite)
        {
            if (useSystemIO)
                System.IO.File.Copy(sourceFilePath, destinationFilePath, overwrite);
            else
                Lanvivio.Common.Utilities.LongPaths.File.Copy(sourceFilePath, destinationFilePath, overwrite);
        }

        /// <summary>
        /// Creates or truncates the file but, unlike CreateFileStream, does not create missing
        /// parent folders.
        /// </summary>
        public static System.IO.FileStream File_Create(string path)
        {
            if (useSystemIO)
                return System.IO.File.Create(path);
            return Lanvivio.Common.Utilities.LongPaths.File.Create(path);
        }

        /// <summary>
        /// bufferSize sets the stream's buffer size in bytes.
        /// </summary>
        public static System.IO.FileStream File_Create(string path, int bufferSize)
        {
            if (useSystemIO)
                return System.IO.File.Create(path, bufferSize);
            return Lanvivio.Common.Utilities.LongPaths.File.Create(path, bufferSize);
        }

        /// <summary>
        /// fileOptions change how the file is opened; for example, DeleteOnClose removes the file
        /// when the stream is disposed.
        /// </summary>
        public static System.IO.FileStream File_Create(string path, int bufferSize, System.IO.FileOptions fileOptions)
        {
            if (useSystemIO)
                return System.IO.File.Create(path, bufferSize, fileOptions);
            return Lanvivio.Common.Utilities.LongPaths.File.Create(path, bufferSize, fileOptions);
        }

        /// <summary>
        /// fileSecurity is applied when the file is created.
        /// </summary>
        public static System.IO.FileStream File_Create(string path, int bufferSize, System.IO.FileOptions fileOptions, System.Security.AccessControl.FileSecurity fileSecurity)
        {
            if (useSystemIO)
                return System.IO.File.Create(path, bufferSize, fileOptions, fileSecurity);
            return Lanvivio.Common.Utilities.LongPaths.File.Create(path, bufferSize, fileOptions, fileSecurity);
        }

        /// <summary>
        /// mode decides whether the file is created, truncated, appended to or must already exist.
        /// </summary>
        public static System.IO.FileStream File_Open(string path, System.IO.FileMode mode)
        {
            if (useSystemIO)
                return System.IO.File.Open(path, mode);
            return Lanvivio.Common.Utilities.LongPaths.File.Open(path, mode);
        }

        /// <summary>
        /// In the System.IO branch FileMode.Append is accepted only with FileAccess.Write.
        /// </summary>
        public static System.IO.FileStream File_Open(string path, System.IO.FileMode mode, System.IO.FileAccess access)
        {
            if (useSystemIO)
                return System.IO.File.Open(path, mode, access);
            return Lanvivio.Common.Utilities.LongPaths.File.Open(path, mode, access);
        }

        /// <summary>
        /// share sets what other handles may do with the file while this stream stays open.
        /// </summary>
        public static System.IO.FileStream File_Open(string path, System.IO.FileMode mode, System.IO.FileAccess access, System.IO.FileShare share)
        {
            if (useSystemIO)
                return System.IO.File.Open(path, mode, access, share);
            return Lanvivio.Common.Utilities.LongPaths.File.Open(path, mode, access, share);
        }

        public static System.IO.FileAttributes File_GetAttributes(string path)
        {
            if (useSystemIO)
                return System.IO.File.GetAttributes(path);
            return Lanvivio.Common.Utilities.LongPaths.File.GetAttributes(path);
        }

        /// <summary>
        /// Replaces the whole attribute set. To add ReadOnly to a file marked Archive, pass
        /// File_GetAttributes(path) | ReadOnly so the result is Archive and ReadOnly; passing
        /// ReadOnly alone clears Archive.
        /// </summary>
        public static void File_SetAttributes(string path, System.IO.FileAttributes attributes)
        {
            if (useSystemIO)
                System.IO.File.SetAttributes(path, attributes);
            else
                Lanvivio.Common.Utilities.LongPaths.File.SetAttributes(path, attributes);
        }

        /// <summary>
        /// Opens for reading only and lets other readers share the file.
        /// </summary>
        public static System.IO.FileStream File_OpenRead(string path)
        {
            if (useSystemIO)
                return System.IO.File.OpenRead(path);
            return Lanvivio.Common.Utilities.LongPaths.File.OpenRead(path);
        }

        /// <summary>
        /// Does not truncate: writing 3 bytes over a 10-byte file leaves bytes 4 to 10 in place.
        /// </summary>
        public static System.IO.FileStream File_OpenWrite(string path)
        {
            if (useSystemIO)
                return System.IO.File.OpenWrite(path);
            return Lanvivio.Common.Utilities.LongPaths.File.OpenWrite(path);
        }

        /// <summary>
        /// In the System.IO branch the move fails when the destination already exists.
        /// </summary>
        public static void File_Move(string sourcePath, string destinationPath)
        {
            if (useSystemIO)
                System.IO.File.Move(sourcePath, destinationPath);
            else
                Lanvivio.Common.Utilities.LongPaths.File.Move(sourcePath, destinationPath);
        }

        /// <summary>
        /// The wrapper is rebuilt from the parent's full path through its own constructor, so its
        /// backend follows the flag.
        /// </summary>
        public static DirectoryInfo Directory_GetParent(string path)
        {
            if (useSystemIO)
                return new DirectoryInfo(System.IO.Directory.GetParent(path).FullName);
            return new DirectoryInfo(Lanvivio.Common.Utilities.LongPaths.Directory.GetParent(path).FullName);
        }

        /// <summary>
        /// Creates every missing level of the path; an existing directory is not an error in the
        /// System.IO branch.
        /// </summary>
        public static DirectoryInfo Directory_CreateDirectory(string path)
        {
            if (useSystemIO)
                return new DirectoryInfo(System.IO.Directory.CreateDirectory(path).FullName);
            return new DirectoryInfo(Lanvivio.Common.Utilities.LongPaths.Directory.CreateDirectory(path).FullName);
        }

        /// <summary>
        /// directorySecurity is passed to the create call, and the result is wrapped the same way
        /// as in the overload above.
        /// </summary>
        public static DirectoryInfo Directory_CreateDirectory(string path, System.Security.AccessControl.DirectorySecurity directorySecurity)
        {
            if (useSystemIO)
                return new DirectoryInfo(System.IO.Directory.CreateDirectory(path, directorySecurity).FullName);
            return new DirectoryInfo(Lanvivio.Common.Utilities.LongPaths.Directory.CreateDirectory(path, directorySecurity).FullName);
        }
        #endregion

        #region Wrapper classes
        /// <summary>
        /// Keeps one inner directory object, chosen by the flag at construction, and forwards each
        /// member to it.
        /// </summary>
        public class DirectoryInfo
        {
            /// <summary>
            /// After the constructor runs, exactly one of these two fields is non-null.
            /// </summary>
            System.IO.DirectoryInfo sysDirInfo;
            Lanvivio.Common.Utilities.LongPaths.DirectoryInfo lngDirInfo;

            /// <summary>
            /// Reads the flag here, so a wrapper keeps the backend chosen when it was built.
            /// </summary>
            public DirectoryInfo(string path)
            {
                if (useSystemIO)
                    sysDirInfo = new System.IO.DirectoryInfo(path);
                else
                    lngDirInfo = new Lanvivio.Common.Utilities.LongPaths.DirectoryInfo(path);
            }

            /// <summary>
            /// The final false applies only if neither inner object is set.
            /// </summary>
            public bool Exists
            {
                get
                {
                    if (sysDirInfo != null)
                        return sysDirInfo.Exists;
                    if (lngDirInfo != null)
                        return lngDirInfo.Exists;
                    return false;
                }
            }

            /// <summary>
            /// Creates the directory and any missing parents; does nothing if neither inner object
            /// is set.
            /// </summary>
            public void Create()
            {
                if (sysDirInfo != null)
                    sysDirInfo.Create();
                else if (lngDirInfo != null)
                    lngDirInfo.Create();
            }
        }

        /// <summary>
        /// Keeps one inner file object, chosen by the flag at construction, and forwards each
        /// member to it, returning null, false or DateTime.MinValue when neither is set.
        /// </summary>
        public class FileInfo
        {
            System.IO.FileInfo sysFileInfo;
            Lanvivio.Common.Utilities.LongPaths.FileInfo lngFileInfo;
            /// <summary>
            /// Same rule as the directory wrapper: one inner object, picked by the flag at this
            /// moment.
            /// </summary>
            public FileInfo(string filepath)
            {
                if (useSystemIO)
                    sysFileInfo = new System.IO.FileInfo(filepath);
                else
                    lngFileInfo = new Lanvivio.Common.Utilities.LongPaths.FileInfo(filepath);
            }

            /// <summary>
            /// Returns a new wrapper built from the copy's full path. In the System.IO branch an
            /// existing destination makes the copy fail.
            /// </summary>
            public IOHelper.FileInfo CopyTo(string destinationFileName)
            {
                if (sysFileInfo != null)
                    return new IOHelper.FileInfo(sysFileInfo.CopyTo(destinationFileName).FullName);
                if (lngFileInfo != null)
                    return new IOHelper.FileInfo(lngFileInfo.CopyTo(destinationFileName).FullName);
                return null;
            }

            /// <summary>
            /// With overwrite set to true, an existing destination file is replaced.
            /// </summary>
            public IOHelper.FileInfo CopyTo(string destinationFileName, bool overwrite)
            {
                if (sysFileInfo != null)
                    return new IOHelper.FileInfo(sysFileInfo.CopyTo(destinationFileName,overwrite).FullName);
                if (lngFileInfo != null)
                    return new IOHelper.FileInfo(lngFileInfo.CopyTo(destinationFileName,overwrite).FullName);
                return null;
            }

            /// <summary>
            /// Example: "C:\d\a.txt" gives "a.txt".
            /// </summary>
            public string Name
            {
                get
                {
                    if (sysFileInfo != null)
                        return sysFileInfo.Name;
                    if (lngFileInfo != null)
                        return lngFileInfo.Name;
                    return null;
                }
            }
            /// <summary>
            /// Includes the dot: "C:\d\a.txt" gives ".txt".
            /// </summary>
            public string Extension
            {
                get
                {
                    if (sysFileInfo != null)
                        return sysFileInfo.Extension;
                    if (lngFileInfo != null)
                        return lngFileInfo.Extension;
                    return null;
                }
            }

            /// <summary>
            /// Example: "C:\d\a.txt" gives "C:\d".
            /// </summary>
            public string DirectoryName
            {
                get
                {
                    if (sysFileInfo != null)
                        return sysFileInfo.DirectoryName;
                    if (lngFileInfo != null)
                        return lngFileInfo.DirectoryName;
                    return null;
                }
            }

            /// <summary>
            /// The absolute path, resolved against the current directory when the wrapper was built
            /// from a relative path.
            /// </summary>
            public string FullName
            {
                get
                {
                    if (sysFileInfo != null)
                        return sysFileInfo.FullName;
                    if (lngFileInfo != null)
                        return lngFileInfo.FullName;
                    return null;
                }
            }

            public bool Exists
            {
                get
                {
                    if (sysFileInfo != null)
                        return sysFileInfo.Exists;
                    if (lngFileInfo != null)
                        return lngFileInfo.Exists;
                    return false;
                }
            }

            /// <summary>
            /// The LongPaths branch passes DateTime.MinValue to GetCreationTime, the same value
            /// this getter returns when neither inner object is set.
            /// </summary>
            public DateTime CreationTime
            {
                get
                {
                    if (sysFileInfo != null)
                        return sysFileInfo.CreationTime;
                    if (lngFileInfo != null)
                        return lngFileInfo.GetCreationTime(DateTime.MinValue);
                    return DateTime.MinValue;
                }
            }

            /// <summary>
            /// Builds a fresh wrapper around the parent folder on each read, so callers can check
            /// Exists and call Create before writing a file.
            /// </summary>
            public DirectoryInfo Directory
            {
                get
                {
                    if (sysFileInfo != null)
                        return new IOHelper.DirectoryInfo(sysFileInfo.Directory.FullName);
                    if (lngFileInfo != null)
                        return new IOHelper.DirectoryInfo(lngFileInfo.Directory.FullName);
                    return null;
                }
            }
        }
        #endregion
    }
}
