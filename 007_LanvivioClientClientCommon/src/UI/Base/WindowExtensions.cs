/*
 * Extension helpers for two UI stacks: a WPF Window whose title-bar minimize and maximize buttons
 * are removed by clearing Win32 style bits, and a Windows Forms WebBrowser whose loaded page text
 * is searched for a value between fixed opening and closing markers. GlobalSessionID reads the
 * body's OuterText and falls back to the raw DocumentText when that is empty; CsfToken reads
 * OuterText only. Both return null for a missing control or document, and any exception from the
 * extraction is swallowed, leaving null.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace Lanvivio.Client.ClientCommon.UI.Base
{
    internal static class WindowExtensions
    {
        /// <summary>
        /// Win32 SetWindowLong and GetWindowLong from user32, used with 32-bit int style values.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        internal static extern int SetWindowLong(IntPtr hwnd, int index, int value);

        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        internal static extern int GetWindowLong(IntPtr hwnd, int index);

        internal static void HideMinimizeAndMaximizeButtons(this Window window)
        {
            // GWL_STYLE (-16) selects the window style word; WS_MINIMIZEBOX and WS_MAXIMIZEBOX are
            // the Win32 style bits for the two title-bar buttons.
            const int GWL_STYLE = -16;
            const long WS_MINIMIZEBOX = 0x00020000L;
            const long WS_MAXIMIZEBOX = 0x00010000L;
            // The handle is zero until the WPF window's native window exists, so this must run
            // after the window has been created.
            var hwnd = new WindowInteropHelper(window).Handle;
            long value = GetWindowLong(hwnd, GWL_STYLE);
            // Both bits are cleared and all others kept: a style of 0x00CF0000 becomes 0x00CC0000;
            // the cast keeps the low 32 bits for the int-based API.
            SetWindowLong(hwnd, GWL_STYLE, (int)(value & ~WS_MINIMIZEBOX & ~WS_MAXIMIZEBOX));
        }

        /// <summary>
        ///     Gets a Global Session ID from the WebBrowser control
        /// </summary>
        /// <param name="wb"></param>
        /// <returns></returns>
        internal static string GlobalSessionID(this System.Windows.Forms.WebBrowser wb)
        {
            if (wb == null || wb.Document == null)
            {
                return null;
            }
            var htmlContent = string.Empty;

            // The rendered body text is preferred; raw HTML is used only when it is empty.
            if (wb != null && wb.Document != null && wb.Document.Body != null &&
                !string.IsNullOrEmpty(wb.Document.Body.OuterText))
            {
                htmlContent = wb.Document.Body.OuterText;
            }

            if (string.IsNullOrEmpty(htmlContent))
            {
                htmlContent = wb.DocumentText;
            }

            string globalSessionId = null;
            try
            {
                if (!string.IsNullOrEmpty(htmlContent))
                {
                    // The value is the text between the markers; for
                    // "x<ssoGlobalSessionId>abcd</ssoGlobalSessionId>" the start is 1+20=21 and
                    // the length 25-1-20=4, giving "abcd".
                    globalSessionId = htmlContent.Substring(htmlContent.IndexOf("<ssoGlobalSessionId>", StringComparison.Ordinal) + "<ssoGlobalSessionId>".Length,
                        htmlContent.IndexOf("</ssoGlobalSessionId>", StringComparison.Ordinal) -
                        htmlContent.IndexOf("<ssoGlobalSessionId>", StringComparison.Ordinal) - "<ssoGlobalSessionId>".Length);
                }
            }
            catch
            {
                // ignored
            }

            // Null when there was no text or when the Substring call threw.
            return globalSessionId;
        }

        /// <summary>
        ///     Gets a CSRF token from the WebBrowser control
        /// </summary>
        /// <param name="wb"></param>
        /// <returns></returns>
        internal static string CsfToken(this System.Windows.Forms.WebBrowser wb)
        {
            // No fallback to DocumentText here; an empty body gives null.
            if (wb == null || wb.Document == null || wb.Document.Body == null ||
                               string.IsNullOrEmpty(wb.Document.Body.OuterText))
            {
                return null;
            }

            string csfToken = null;

            try
            {
                var body = wb.Document.Body.OuterText;
                // For "<csfToken>xyz</csfToken>" the start is 0+10=10 and the length 13-0-10=3,
                // giving "xyz".
                csfToken = body.Substring(body.IndexOf("<csfToken>", StringComparison.Ordinal) + "<csfToken>".Length,
                    body.IndexOf("</csfToken>", StringComparison.Ordinal) -
                    body.IndexOf("<csfToken>", StringComparison.Ordinal) - "<csfToken>".Length);
            }
            catch (Exception)
            {
                // ignored
            }

            // Null when the extraction threw.
            return csfToken;
        }
    }
}
