using System;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using System.Security;

namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// A serializable copy of file details; it holds no link to the file itself.
    /// </summary>
    [Serializable]
    public class SavedWorkspaceFileInfo
    {
        public string Name { get; set; }

        public DateTime LastWriteTime { get; set; }

        public string FullName { get; set; }

        public DateTime CreationTime { get; set; }

        public DateTime CreationTimeUtc { get; set; }

        public DateTime LastWriteTimeUtc { get; set; }

        public DateTime LastAccessTime { get; set; }

        public DateTime LastAccessTimeUtc { get; set; }

        public string Extension { get; set; }

    }

    public class SecureStringHelper
    {
        /// <summary>
        /// Creates a System.Security.SecureString object from a string.
        /// </summary>
        /// <param name="value">The string to be converted into a SecureString.</param>
        /// <returns>A System.Security.SecureString object.</returns>
        public static SecureString ToSecureString(string value)
        {
            // A null string throws from ToCharArray, not the ArgumentNullException the char[]
            // overload throws.
            return ToSecureString(value.ToCharArray());
        }

        /// <summary>
        /// Creates a System.Security.SecureString object from a System.Char[] array.
        /// </summary>
        /// <param name="value">The array to be converted into a SecureString.</param>
        /// <returns>A System.Security.SecureString object.</returns>
        public static SecureString ToSecureString(char[] value)
        {
            if (value == null)
                throw new ArgumentNullException("value");

            SecureString result = new SecureString();
            for (int i = 0; i < value.Length; i++)
            {
                result.AppendChar(value[i]);
            }
            // Made read-only so callers cannot append to it.
            result.MakeReadOnly();
            return result;
        }

        /// <summary>
        /// Decrypts a System.Security.SecureString and returns a string.
        /// </summary>
        /// <param name="value">The SecureString to be decrypted.</param>
        /// <returns>A string object.</returns>
        public static string Unwrap(SecureString value)
        {
            if (value == null)
                throw new ArgumentNullException("value");

            IntPtr valuePtr = IntPtr.Zero;
            try
            {
                // The unmanaged copy is zeroed and freed in finally; the returned managed string
                // still holds the value.
                valuePtr = System.Runtime.InteropServices.Marshal.SecureStringToCoTaskMemUnicode(value);
                return System.Runtime.InteropServices.Marshal.PtrToStringUni(valuePtr);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.ZeroFreeCoTaskMemUnicode(valuePtr);
            }
        }

        /// <summary>
        /// Tests whether the underlying string of the System.Security.SecureString is either
        /// null or an empty string.
        /// </summary>
        /// <param name="value">The SecureString to be tested.</param>
        /// <returns>Is true if the underlying string of the System.Security.SecureString
        /// is either null or an empty string; otherwise, false.</returns>
        public static bool IsNullOrEmpty(SecureString value)
        {
            return (value == null) || (value.Length == 0);
        }

        /// <summary>
        /// Tests whether two System.Security.SecureString values are equal without
        /// decrypting both SecureString values first.
        /// </summary>
        /// <param name="value">The SecureString to test for equality.</param>
        /// <param name="other">The other SecureString to test for equality.</param>
        /// <returns>True if both SecureString values are equal; otherwise, false.</returns>
        public static bool Matches(SecureString value, SecureString other)
        {
            if ((value == null) && (other == null))
                return true;

            if ((value == null) || (other == null))
                return false;

            // Unequal lengths return false without copying either value out.
            if (value.Length != other.Length)
                return false;

            if ((value.Length == 0) && (other.Length == 0))
                return true;

            IntPtr valuePtr = IntPtr.Zero;
            IntPtr otherPtr = IntPtr.Zero;
            try
            {
                // read 2 bytes at a time
                short result = 1;
                short otherResult = 1;
                valuePtr = System.Runtime.InteropServices.Marshal.SecureStringToCoTaskMemUnicode(value);
                otherPtr = System.Runtime.InteropServices.Marshal.SecureStringToCoTaskMemUnicode(other);

                // Reads one UTF-16 unit (two bytes) from each copy per step. It stops at the first
                // zero unit, which SecureStringToCoTaskMemUnicode appends as terminator.
                for (int i = 0; ((result != 0) && (otherResult != 0)); i += 2)
                {
                    result = System.Runtime.InteropServices.Marshal.ReadInt16(valuePtr, i);
                    otherResult = System.Runtime.InteropServices.Marshal.ReadInt16(otherPtr, i);
                    if (result != otherResult)
                        return false;
                }

                return true;
            }
            finally
            {
                // Both unmanaged copies are zeroed and freed, even on an early return.
                System.Runtime.InteropServices.Marshal.ZeroFreeCoTaskMemUnicode(valuePtr);
                System.Runtime.InteropServices.Marshal.ZeroFreeCoTaskMemUnicode(otherPtr);
            }
        }
    }
}
