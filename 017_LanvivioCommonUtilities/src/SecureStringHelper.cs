/*
 * Converts plain strings or char arrays into read-only SecureString values and back. It compares
 * two SecureString values by copying each into unmanaged memory that is zeroed and freed
 * afterwards.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Lanvivio.Common.Utilities 
{
    public class SecureStringHelper
    {
        /// <summary>
        /// A null string throws NullReferenceException from ToCharArray before the null check in
        /// the overload runs.
        /// </summary>
        public static SecureString ToSecureString(string value)
        { return ToSecureString(value.ToCharArray()); }

        public static SecureString ToSecureString(char[] value)
        {
            if (value == null)
                throw new ArgumentNullException("value");

            SecureString result = new SecureString();

            foreach (char c in value)
                result.AppendChar(c);

            // After this, AppendChar calls on the result throw InvalidOperationException.
            result.MakeReadOnly();

            return result;
        }

        public static string Unwrap(SecureString value)
        {
            if (value == null)
                throw new ArgumentNullException("value");

            IntPtr ptr = Marshal.SecureStringToCoTaskMemUnicode(value);

            try { return Marshal.PtrToStringUni(ptr); }
            finally { Marshal.ZeroFreeCoTaskMemUnicode(ptr); }
        }

        public static bool IsNullOrEmpty(SecureString value)
        { return (value == null) || (value.Length == 0); }

        public static bool Matches(SecureString value, SecureString other)
        {
            if (value == null && other == null)
                return true;

            if (value == null || other == null)
                return false;

            if (value.Length != other.Length)
                return false;

            if (value.Length == 0 && other.Length == 0)
                return true;

            IntPtr valuePtr = Marshal.SecureStringToCoTaskMemUnicode(value);
            IntPtr otherPtr = Marshal.SecureStringToCoTaskMemUnicode(other);

            try
            {
                Int16 valueChar = 1; Int16 otherChar = 1;
                Int32 offset = 0;

                // Walks both buffers two bytes at a time; since the lengths match, both reach the
                // terminating zero together. For "ab" against "ab", offsets 0 and 2 match and
                // offset 4 reads zero in both, which ends the loop with true.
                while (valueChar != 0 && otherChar != 0)
                {
                    valueChar = Marshal.ReadInt16(valuePtr, offset);
                    otherChar = Marshal.ReadInt16(otherPtr, offset);

                    if (valueChar != otherChar)
                        return false;

                    offset += 2;
                }

                return true;
            }
            finally
            {
                Marshal.ZeroFreeCoTaskMemUnicode(valuePtr);
                Marshal.ZeroFreeCoTaskMemUnicode(otherPtr);
            }
        }
    }
}
