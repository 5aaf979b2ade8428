/*
 * Mirrors the static System.IO.Directory API under the same name. Each method passes its arguments
 * on unchanged, so path handling, exceptions and results are exactly those of System.IO. The
 * members keep no state between calls. The methods that return folder details wrap the framework's
 * DirectoryInfo in the DirectoryInfo type these namespaces define.
 */
using System;
using System.IO;
using System.Security.AccessControl;

namespace Lanvivio.Common.Utilities.LongPaths
{
    /// <summary>
    /// Folder operations for paths of any length, over System.IO.
    /// </summary>
    public static class Directory
    {
        public static bool Exists(string path)
        {
            // Fully qualified because inside this namespace the bare name Directory resolves to
            // this class, and the call would recurse into itself.
            return System.IO.Directory.Exists(path);
        }

        public static DirectoryInfo CreateDirectory(string path)
        {
            // The unqualified DirectoryInfo resolves to the type from the enclosing namespaces
            // rather than System.IO's, so the framework result is wrapped, not returned as is.
            return new DirectoryInfo(System.IO.Directory.CreateDirectory(path));
        }

        public static DirectoryInfo CreateDirectory(string path, DirectorySecurity directorySecurity)
        {
            // If the folder already exists, it is returned as is and directorySecurity is not
            // applied to it.
            return new DirectoryInfo(System.IO.Directory.CreateDirectory(path, directorySecurity));
        }

        public static void Delete(string path)
        {
            // Fails with an IOException when the folder still contains files or subfolders.
            System.IO.Directory.Delete(path);
        }

        public static void Delete(string path, bool recursive)
        {
            // With recursive set to true, the whole tree is removed; with false, it behaves like
            // the single-argument overload.
            System.IO.Directory.Delete(path, recursive);
        }

        public static void Move(string sourceDirName, string destDirName)
        {
            System.IO.Directory.Move(sourceDirName, destDirName);
        }

        public static string[] GetFiles(string path)
        {
            return System.IO.Directory.GetFiles(path);
        }

        public static string[] GetFiles(string path, string searchPattern)
        {
            return System.IO.Directory.GetFiles(path, searchPattern);
        }

        public static string[] GetFiles(string path, string searchPattern, SearchOption searchOption)
        {
            // SearchOption.AllDirectories descends into every subfolder, and the whole array is
            // built before anything is returned.
            return System.IO.Directory.GetFiles(path, searchPattern, searchOption);
        }

        public static string[] GetDirectories(string path)
        {
            return System.IO.Directory.GetDirectories(path);
        }

        public static string[] GetDirectories(string path, string searchPattern)
        {
            return System.IO.Directory.GetDirectories(path, searchPattern);
        }

        public static string[] GetDirectories(string path, string searchPattern, SearchOption searchOption)
        {
            return System.IO.Directory.GetDirectories(path, searchPattern, searchOption);
        }

        public static string[] GetFileSystemEntries(string path)
        {
            return System.IO.Directory.GetFileSystemEntries(path);
        }

        public static string[] GetFileSystemEntries(string path, string searchPattern)
        {
            return System.IO.Directory.GetFileSystemEntries(path, searchPattern);
        }

        public static string[] GetFileSystemEntries(string path, string searchPattern, SearchOption searchOption)
        {
            return System.IO.Directory.GetFileSystemEntries(path, searchPattern, searchOption);
        }

        public static DirectorySecurity GetAccessControl(string path)
        {
            // Reads the access rules of an existing folder; the result is a snapshot and does not
            // follow later changes.
            return System.IO.Directory.GetAccessControl(path);
        }

        public static DirectorySecurity GetAccessControl(string path, AccessControlSections includeSections)
        {
            return System.IO.Directory.GetAccessControl(path, includeSections);
        }

        public static void SetAccessControl(string path, DirectorySecurity directorySecurity)
        {
            // Replaces the folder's rules with those in directorySecurity.
            System.IO.Directory.SetAccessControl(path, directorySecurity);
        }

        public static string GetCurrentDirectory()
        {
            // The current directory is shared by the whole process, so SetCurrentDirectory also
            // changes how relative paths resolve on other threads.
            return System.IO.Directory.GetCurrentDirectory();
        }

        public static void SetCurrentDirectory(string path)
        {
            System.IO.Directory.SetCurrentDirectory(path);
        }

        public static void SetCreationTimeUtc(string path, DateTime creationTimeUtc)
        {
            // The time is taken as UTC, so a local time passed here is stored with the wrong
            // offset.
            System.IO.Directory.SetCreationTimeUtc(path, creationTimeUtc);
        }

        public static string GetDirectoryRoot(string path)
        {
            return System.IO.Directory.GetDirectoryRoot(path);
        }

        public static string[] GetLogicalDrives()
        {
            // Returns roots such as "C:\", one for each drive present.
            return System.IO.Directory.GetLogicalDrives();
        }

        public static DirectoryInfo GetParent(string path)
        {
            System.IO.DirectoryInfo parent = System.IO.Directory.GetParent(path);
            // A root such as "C:\" has no parent, so null is passed through instead of being
            // wrapped; "C:\Data" gives a wrapped "C:\".
            return parent == null ? null : new DirectoryInfo(parent);
        }
    }
}
