/*
 * Static forwarders with the same names and signatures as System.IO.File, plus StreamReader and
 * StreamWriter constructors, so code written against System.IO can switch namespaces without other
 * changes. Each member makes one call and adds no checks, so arguments, results and exceptions are
 * exactly those of the System.IO member it calls.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Text;

namespace Lanvivio.Common.Utilities.LongPaths
{
    /// <summary>
    /// File operations for paths of any length, over System.IO.
    /// </summary>
    public static class File
    {
        public static bool Exists(string path)
        {
            return System.IO.File.Exists(path);
        }

        public static void Delete(string path)
        {
            System.IO.File.Delete(path);
        }

        public static void Copy(string sourceFileName, string destFileName)
        {
            // Throws IOException when destFileName already exists; the overload below with
            // overwrite true replaces it instead.
            System.IO.File.Copy(sourceFileName, destFileName);
        }

        public static void Copy(string sourceFileName, string destFileName, bool overwrite)
        {
            System.IO.File.Copy(sourceFileName, destFileName, overwrite);
        }

        public static void Move(string sourceFileName, string destFileName)
        {
            System.IO.File.Move(sourceFileName, destFileName);
        }

        public static FileStream Create(string path)
        {
            // Creates the file, or truncates an existing one to zero length, and opens it for
            // reading and writing.
            return System.IO.File.Create(path);
        }

        public static FileStream Create(string path, int bufferSize)
        {
            return System.IO.File.Create(path, bufferSize);
        }

        public static FileStream Create(string path, int bufferSize, FileOptions options)
        {
            return System.IO.File.Create(path, bufferSize, options);
        }

        public static FileStream Create(string path, int bufferSize, FileOptions options, FileSecurity fileSecurity)
        {
            return System.IO.File.Create(path, bufferSize, options, fileSecurity);
        }

        /// <summary>
        /// Opens the file with the given mode, like Open; the mode need not create it.
        /// </summary>
        public static FileStream Create(string path, FileMode mode, FileAccess access, FileShare share)
        {
            // For example, FileMode.Open on a missing path throws FileNotFoundException here
            // rather than creating the file.
            return System.IO.File.Open(path, mode, access, share);
        }

        public static FileStream Open(string path, FileMode mode)
        {
            return System.IO.File.Open(path, mode);
        }

        public static FileStream Open(string path, FileMode mode, FileAccess access)
        {
            return System.IO.File.Open(path, mode, access);
        }

        public static FileStream Open(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return System.IO.File.Open(path, mode, access, share);
        }

        public static FileStream OpenRead(string path)
        {
            return System.IO.File.OpenRead(path);
        }

        public static FileStream OpenWrite(string path)
        {
            // Opens or creates the file without truncating it, so writing fewer bytes than it
            // holds leaves the old tail in place.
            return System.IO.File.OpenWrite(path);
        }

        public static StreamReader OpenText(string path)
        {
            return System.IO.File.OpenText(path);
        }

        public static StreamWriter CreateText(string path)
        {
            return System.IO.File.CreateText(path);
        }

        public static StreamWriter AppendText(string path)
        {
            // Creates the file if it is missing and writes after any existing content.
            return System.IO.File.AppendText(path);
        }

        public static StreamReader CreateStreamReader(string path)
        {
            // Detects the encoding from a byte order mark and falls back to UTF-8.
            return new StreamReader(path);
        }

        public static StreamReader CreateStreamReader(string path, Encoding encoding)
        {
            return new StreamReader(path, encoding);
        }

        public static StreamWriter CreateStreamWriter(string path)
        {
            // Creates or overwrites the file and writes UTF-8 without a byte order mark.
            return new StreamWriter(path);
        }

        public static StreamWriter CreateStreamWriter(string path, bool append)
        {
            // With append false this behaves like the single-argument overload; with true it
            // creates a missing file and adds to an existing one.
            return new StreamWriter(path, append);
        }

        public static StreamWriter CreateStreamWriter(string path, bool append, Encoding encoding)
        {
            return new StreamWriter(path, append, encoding);
        }

        public static byte[] ReadAllBytes(string path)
        {
            // Reads the whole file into one array, so memory use equals the file length.
            return System.IO.File.ReadAllBytes(path);
        }

        public static void WriteAllBytes(string path, byte[] bytes)
        {
            System.IO.File.WriteAllBytes(path, bytes);
        }

        public static string ReadAllText(string path)
        {
            return System.IO.File.ReadAllText(path);
        }

        public static string ReadAllText(string path, Encoding encoding)
        {
            return System.IO.File.ReadAllText(path, encoding);
        }

        public static void WriteAllText(string path, string contents)
        {
            // Creates or overwrites the file; without an encoding the text is written as UTF-8
            // without a byte order mark.
            System.IO.File.WriteAllText(path, contents);
        }

        public static void WriteAllText(string path, string contents, Encoding encoding)
        {
            System.IO.File.WriteAllText(path, contents, encoding);
        }

        public static string[] ReadAllLines(string path)
        {
            // Splits at \r\n, \n or \r and keeps no line terminators; an empty file gives an empty
            // array.
            return System.IO.File.ReadAllLines(path);
        }

        public static string[] ReadAllLines(string path, Encoding encoding)
        {
            return System.IO.File.ReadAllLines(path, encoding);
        }

        public static FileAttributes GetAttributes(string path)
        {
            return System.IO.File.GetAttributes(path);
        }

        public static void SetAttributes(string path, FileAttributes fileAttributes)
        {
            // Replaces the whole attribute set, so to add one flag, OR it with the current value
            // first, e.g. GetAttributes(path) | FileAttributes.ReadOnly.
            System.IO.File.SetAttributes(path, fileAttributes);
        }

        public static DateTime GetLastWriteTime(string path)
        {
            // Local time. For a missing path System.IO returns a fixed early time rather than
            // throwing, unlike the FileSystemInfo Get...Time methods, which take a caller default.
            return System.IO.File.GetLastWriteTime(path);
        }

        public static DateTime GetCreationTime(string path)
        {
            return System.IO.File.GetCreationTime(path);
        }
    }
}
