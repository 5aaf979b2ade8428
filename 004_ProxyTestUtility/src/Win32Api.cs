using System;
using System.Runtime.InteropServices;

namespace ProxyTestUtility
{
    /// <summary>
    /// Native bindings for WinHTTP, used to ask which proxy a PAC script gives for a URL.
    /// Strings are marshalled as Unicode, as WinHTTP expects.
    /// </summary>
    public class Win32Api
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WINHTTP_AUTOPROXY_OPTIONS
        {
            public int dwFlags;
            public int dwAutoDetectFlags;
            public string lpszAutoConfigUrl;
            public IntPtr lpvReserved;
            public int dwReserved;
            public bool fAutoLogonIfChallenged;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WINHTTP_PROXY_INFO
        {
            public int dwAccessType;
            public string lpszProxy;
            public string lpszProxyBypass;
        }

        /// <summary>
        /// Opens a WinHTTP session and returns its handle, or IntPtr.Zero on failure.
        /// </summary>
        [DllImport("winhttp.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern IntPtr WinHttpOpen(string pwszUserAgent, int dwAccessType, IntPtr pwszProxyName, IntPtr pwszProxyBypass, int dwFlags);

        /// <summary>
        /// Fills proxyInfo with the proxy that the auto-proxy options give for url.
        /// </summary>
        [DllImport("winhttp.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern bool WinHttpGetProxyForUrl(IntPtr hSession, string lpcwszUrl, ref WINHTTP_AUTOPROXY_OPTIONS pAutoProxyOptions, ref WINHTTP_PROXY_INFO pProxyInfo);

        [DllImport("winhttp.dll", SetLastError = true)]
        public static extern bool WinHttpCloseHandle(IntPtr hInternet);
    }
}
