using System;
using System.Runtime.InteropServices;

namespace ProxyTestUtility
{
    /// <summary>
    /// Native bindings for the pacparser library. Strings are marshalled as ANSI by default.
    /// </summary>
    public class PacParser
    {

        /// <summary>
        /// Call init before any parse or find call, and call cleanup when done. Returns an int
        /// status code.
        /// </summary>
        [DllImport("pacparser.dll", EntryPoint = "pacparser_init")]
        public static extern int pacparser_init();

        [DllImport("pacparser.dll", EntryPoint = "pacparser_parse_pac")]
        public static extern int pacparser_parse_pac(string pacfile);

        /// <summary>
        /// The native buffer is owned by the library, so it is copied here and not freed.
        /// </summary>
        [DllImport("pacparser.dll", EntryPoint = "pacparser_find_proxy")]
        private static extern IntPtr pacparser_find_proxy_native(string url, string host);

        public static string pacparser_find_proxy(string url, string host)
        {
            return Marshal.PtrToStringAnsi(pacparser_find_proxy_native(url, host));
        }

        [DllImport("pacparser.dll", EntryPoint = "pacparser_cleanup")]
        public static extern void pacparser_cleanup();

        [DllImport("pacparser.dll", EntryPoint = "pacparser_parse_pac_file")]
        public static extern int pacparser_parse_pac_file(string pacfile);

        /// <summary>
        /// Takes the PAC file, URL and host in one call and returns the proxy string, copied from
        /// the native buffer without freeing it.
        /// </summary>
        [DllImport("pacparser.dll", EntryPoint = "pacparser_just_find_proxy")]
        private static extern IntPtr pacparser_just_find_proxy_native(string pacfile, string url, string host);

        public static string pacparser_just_find_proxy(string pacfile, string url, string host)
        {
            return Marshal.PtrToStringAnsi(pacparser_just_find_proxy_native(pacfile, url, host));
        }

    }
}
