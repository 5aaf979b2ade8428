/*
 * Asks WinHTTP to evaluate the proxy auto-config script at a given address for one target URL. It
 * opens a session, fills an options struct, calls WinHttpGetProxyForUrl and closes the session,
 * then returns the proxy string from the filled result struct.
 */
using System;
using System.Runtime.InteropServices;

namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Runs a proxy auto-config script through WinHTTP.
    /// </summary>
    public static class Proxy
    {
        /// <summary>
        /// Flag values written to dwFlags and dwAutoDetectFlags of the options struct.
        /// </summary>
        private const int WINHTTP_AUTOPROXY_CONFIG_URL_RUN_INPROCESS = 0x00010002;
        private const int WINHTTP_AUTO_DETECT_TYPE_DHCP_DNS_A = 0x00000001 | 0x00000002;

        /// <summary>
        /// The proxies the script at pacFileUrl gives for url, as "host:port" entries separated by
        /// semicolons; null when the script cannot be run.
        /// </summary>
        public static string GetProxyForUrlUsingPac(string url, string pacFileUrl)
        {
            // Opens a session with the user agent "User", access type 0, no proxy name or bypass
            // list and no flags; the handle serves only the one lookup below.
            IntPtr session = WinHttpOpen("User", 0, IntPtr.Zero, IntPtr.Zero, 0);
            WINHTTP_AUTOPROXY_OPTIONS autoProxyOptions = new WINHTTP_AUTOPROXY_OPTIONS();
            WINHTTP_PROXY_INFO proxyInfo = new WINHTTP_PROXY_INFO();

            autoProxyOptions.dwFlags = WINHTTP_AUTOPROXY_CONFIG_URL_RUN_INPROCESS;
            autoProxyOptions.dwAutoDetectFlags = WINHTTP_AUTO_DETECT_TYPE_DHCP_DNS_A;
            autoProxyOptions.lpszAutoConfigUrl = pacFileUrl;
            bool success = WinHttpGetProxyForUrl(session, url, ref autoProxyOptions, ref proxyInfo);
            // The session is closed right after the lookup whether or not it succeeded, so each
            // call opens and closes its own session.
            WinHttpCloseHandle(session);

            return success ? proxyInfo.lpszProxy : null;
        }

        /// <summary>
        /// Field order and types must match the native structure, since it is passed by ref;
        /// CharSet.Unicode marshals the strings as wide characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WINHTTP_AUTOPROXY_OPTIONS
        {
            public int dwFlags;
            public int dwAutoDetectFlags;
            public string lpszAutoConfigUrl;
            public IntPtr lpvReserved;
            public int dwReserved;
            public bool fAutoLogonIfChallenged;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WINHTTP_PROXY_INFO
        {
            public int dwAccessType;
            public string lpszProxy;
            public string lpszProxyBypass;
        }

        [DllImport("winhttp.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr WinHttpOpen(string pwszUserAgent, int dwAccessType, IntPtr pwszProxyName, IntPtr pwszProxyBypass, int dwFlags);

        [DllImport("winhttp.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool WinHttpGetProxyForUrl(IntPtr hSession, string lpcwszUrl, ref WINHTTP_AUTOPROXY_OPTIONS pAutoProxyOptions, ref WINHTTP_PROXY_INFO pProxyInfo);

        [DllImport("winhttp.dll", SetLastError = true)]
        private static extern bool WinHttpCloseHandle(IntPtr hInternet);
    }
}
