/*
 * Results and exceptions, such as those for null paths or invalid path characters, are those of
 * System.IO.Path, so callers using this namespace see no different behaviour.
 */
namespace Lanvivio.Common.Utilities.LongPaths
{
    /// <summary>
    /// Path operations for paths of any length. The runtime handles long paths itself, so each member
    /// is the System.IO one.
    /// </summary>
    public static class Path
    {
        /// <summary>
        /// These are static readonly rather than const, so their values come from the running
        /// platform, for example \ and / on Windows.
        /// </summary>
        public static readonly char DirectorySeparatorChar = System.IO.Path.DirectorySeparatorChar;

        public static readonly char AltDirectorySeparatorChar = System.IO.Path.AltDirectorySeparatorChar;

        public static string Combine(params string[] paths)
        {
            // A rooted segment discards those before it: Combine("a", @"C:\b") gives C:\b.
            return System.IO.Path.Combine(paths);
        }

        public static string ChangeExtension(string path, string extension)
        {
            // A null extension removes the existing one: ChangeExtension("a.txt", null) gives "a".
            return System.IO.Path.ChangeExtension(path, extension);
        }

        public static string GetDirectoryName(string path)
        {
            // Returns null for a root path such as C:\.
            return System.IO.Path.GetDirectoryName(path);
        }

        public static string GetExtension(string path)
        {
            return System.IO.Path.GetExtension(path);
        }

        public static string GetFileName(string path)
        {
            return System.IO.Path.GetFileName(path);
        }

        public static string GetFileNameWithoutExtension(string path)
        {
            return System.IO.Path.GetFileNameWithoutExtension(path);
        }

        public static string GetFullPath(string path)
        {
            // Relative paths are resolved against the process's current directory.
            return System.IO.Path.GetFullPath(path);
        }

        public static char[] GetInvalidFileNameChars()
        {
            return System.IO.Path.GetInvalidFileNameChars();
        }

        public static string GetPathRoot(string path)
        {
            return System.IO.Path.GetPathRoot(path);
        }

        public static string GetRandomFileName()
        {
            // Only builds a name and creates nothing on disk, unlike GetTempFileName, which
            // creates an empty file.
            return System.IO.Path.GetRandomFileName();
        }

        public static string GetTempFileName()
        {
            return System.IO.Path.GetTempFileName();
        }

        public static string GetTempPath()
        {
            return System.IO.Path.GetTempPath();
        }

        public static bool HasExtension(string path)
        {
            return System.IO.Path.HasExtension(path);
        }

        public static bool IsPathRooted(string path)
        {
            return System.IO.Path.IsPathRooted(path);
        }
    }
}
