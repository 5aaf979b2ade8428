/*
 * Holds, in this part of the partial Win32NativeMethods class, the uint codes that choose a beep.
 * Pass exactly one, since ORing MB_ICONHAND with MB_ICONQUESTION gives MB_ICONWARNING.
 */
namespace Lanvivio.Common.Utilities
{
    public partial class Win32NativeMethods
    {
        /// <summary>
        /// Sound types for MessageBeep.
        /// </summary>
        public const uint MB_OK = 0x00000000;
        public const uint MB_ICONHAND = 0x00000010;
        public const uint MB_ICONQUESTION = 0x00000020;
        public const uint MB_ICONWARNING = 0x00000030;
        public const uint MB_ICONINFORMATION = 0x00000040;
    }
}
