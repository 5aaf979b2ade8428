/*
 * Declares Win32 structures, constants and P/Invoke entry points for shell file info, icons,
 * drives, the recycle bin, window messaging and network resource enumeration, plus a few managed
 * helpers built on them. GetNetworkSharename turns a path on a mapped drive into its remote share
 * path through WNetGetConnection. GetFileType and GetAssociatedIcon call SHGetFileInfo with
 * different flag sets to get a type description or an icon. The registered window message ids are
 * fetched from user32 when the type is first initialised.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Lanvivio.Common.Utilities
{
    public partial class Win32NativeMethods
    {
        #region Win32
        /// <summary>
        /// The field order mirrors the native BITMAPINFOHEADER followed by one color-table entry in
        /// colors. Because this is a class, CreateDIBSection receives it by pointer through
        /// LPStruct marshaling.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class BITMAPINFO
        {
            public int biSize;
            public int biWidth;
            public int biHeight;
            public short biPlanes;
            public short biBitCount;
            public int biCompression;
            public int biSizeImage;
            public int biXPelsPerMeter;
            public int biYPelsPerMeter;
            public int biClrUsed;
            public int biClrImportant;
            public int colors;
        }

        /// <summary>
        /// These are flags for SHGetFileInfo's uFlags, combined by bitwise OR in the helpers below.
        /// SHGFI_LARGEICON is 0, so a large icon results whenever SHGFI_SMALLICON is absent.
        /// </summary>
        private const int SHGFI_ICON = 0x100;
        private const int SHGFI_LARGEICON = 0x0;
        private const int SHGFI_SMALLICON = 0x1;
        private const int SHGFI_TYPENAME = 0x000000400;
        private const int SHGFI_USEFILEATTRIBUTES = 0x000000010;
        /// <summary>
        /// The Win32 value that addresses every top-level window when passed as a message target.
        /// </summary>
        public const int HWND_BROADCAST = 0xFFFF;

        /// <summary>
        /// Unicode layout with fixed inline buffers of 260 and 80 characters. The size passed to
        /// SHGetFileInfo comes from Marshal.SizeOf, so these sizes must match what the shell
        /// expects.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        /// <summary>
        /// Pack = 1 keeps the three fields contiguous, 4 + 8 + 8 = 20 bytes with no padding after
        /// cbSize. SHQueryRecycleBin reads cbSize, so callers fill it with the structure size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SHQUERYRBINFO
        {
            public uint cbSize;
            public ulong i64Size;
            public ulong i64NumItems;
        }

        [DllImport("gdi32", EntryPoint = "DeleteObject")]
        static extern void DeleteObject(IntPtr lObject);

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr SHGetFileInfo(
            string pszPath,
            uint dwFileAttributes,
            ref SHFILEINFO psfi,
            uint cbSizeFileInfo,
            uint uFlags);

        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        public static extern uint GetDriveType(string lpRootPathName);

        /// <summary>
        /// The three ref values receive, in bytes, the space free to the calling user, the volume's
        /// total size and its total free space.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        public static extern bool SHGetDiskFreeSpaceEx(
            string pszVolume,
            ref ulong pqwFreeCaller,
            ref ulong pqwTot,
            ref ulong pqwFree);

        /// <summary>
        /// Returns an HRESULT, where 0 means success.
        /// </summary>
        [DllImport("shell32.Dll", CharSet = CharSet.Unicode)]
        public static extern int SHQueryRecycleBin(string pszRootPath, ref SHQUERYRBINFO pSHQueryRBInfo);

        [DllImport("comctl32.dll", CharSet = CharSet.Auto)]
        public static extern bool ImageList_Add(IntPtr hImageList, IntPtr hBitmap, IntPtr hMask);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        static extern bool RtlMoveMemory(IntPtr dest, IntPtr source, Int32 dwcount);

        [DllImport("user32.dll")]
        public static extern IntPtr DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// ppvBits receives a pointer to the bitmap's pixel memory, and the return value is the
        /// bitmap handle, or zero on failure.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr CreateDIBSection(IntPtr hdc, [In, MarshalAs(UnmanagedType.LPStruct)] BITMAPINFO pbmi, uint iUsage, out IntPtr ppvBits, IntPtr hSection, uint dwOffset);


        // Reference: http://msdn.microsoft.com/en-us/library/aa384983 
        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        static extern uint WNetGetConnection(string lpLocalName, System.Text.StringBuilder lpRemoteName, ref int lpnLength);

        /// <summary>
        /// Returns the input unchanged in three cases: it is null or empty, it is shorter than two
        /// characters after trimming, or WNetGetConnection reports anything other than NO_ERROR.
        /// </summary>
        public static string GetNetworkSharename(string mappedDrive)
        {
            if (string.IsNullOrEmpty(mappedDrive))
                return mappedDrive;

            // Trailing backslashes are removed so that the remainder computed below has none; for
            // example, "Z:\" becomes "Z:".
            string d = mappedDrive.TrimEnd('\\');

            // The buffer capacity and the in/out length passed to WNetGetConnection are both 256
            // characters, taken from the value of SHGFI_ICON.
            int length = (int)SHGFI_ICON;
            System.Text.StringBuilder sb = new System.Text.StringBuilder(length);

            if (d.Length >= 2)
            {
                // Only the first two characters, the drive letter and colon, are looked up, so any
                // path on that drive resolves through the same mapping.
                uint res = Win32NativeMethods.WNetGetConnection(d.Substring(0, 2), sb, ref length);
                if (res == (uint)Win32NativeMethods.ErrorCodes.NO_ERROR)
                {
                    System.IO.DirectoryInfo info = new System.IO.DirectoryInfo(d);
                    string dirFullPath = System.IO.Path.GetFullPath(d);
                    string root = System.IO.Path.GetPathRoot(d);
                    // For example, "Z:\Projects\" trims to "Z:\Projects", and
                    // WNetGetConnection("Z:") yields a remote name such as "\\host\share". The
                    // root "Z:\" then leaves rest "Projects", and the result is
                    // "\\host\share\Projects".
                    string rest = dirFullPath.Substring(root.Length);
                    // For a bare drive, "Z:" has root "Z:". When the drive's current directory is
                    // its root, the full path is "Z:\", leaving rest "\\", and the share name
                    // alone is returned.
                    if (rest == "\\")
                        return sb.ToString().TrimEnd();
                    // TrimEnd() drops trailing whitespace from the remote name before it is joined
                    // with the rest of the path.
                    return System.IO.Path.Combine(sb.ToString().TrimEnd(), rest);
                }
                else
                {
                    // an error occurred
                    return mappedDrive;
                }
            }
            else
            {
                // an error occurred
                return mappedDrive;
            }
        }

        #endregion

        #region WindowsMessages
        [DllImport("user32", CharSet = CharSet.Unicode)]
        public static extern int RegisterWindowMessage(string message);
        /// <summary>
        /// Each call returns the same system-wide message id for the same string in every process,
        /// or 0 on failure. These fields are set once during type initialisation and can be matched
        /// against messages posted by other processes.
        /// </summary>
        public static readonly int WM_SHOWWSB = RegisterWindowMessage("WM_SHOWWSB");
        public static readonly int WM_SHOWCLU = RegisterWindowMessage("WM_SHOWCLU");
        public static readonly int WM_SHOWILC = RegisterWindowMessage("WM_SHOWILC");
        public static readonly int WM_SHOWDW = RegisterWindowMessage("WM_SHOWDW");
        public static readonly int WM_SHOWWSB_OPEN_WS = RegisterWindowMessage("WM_SHOWWSB_OPEN_WS");
        #endregion

        #region WindowsMessageImports
        [DllImport("user32.dll")]
        public static extern IntPtr GetOpenClipboardWindow();

        /// <summary>
        /// Returns the id of the thread that created the window and writes its process id to pid.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint GetWindowThreadProcessId(IntPtr wnd, out uint pid);

        [DllImport("user32.dll")]
        public static extern void MessageBeep(uint uType);

        [DllImport("user32")]
        [return: MarshalAsAttribute(UnmanagedType.Bool)]
        public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

        /// <summary>
        /// Values match the Win32 SW_HIDE, SW_SHOWNORMAL and SW_SHOW show commands.
        /// </summary>
        public enum WindowShowStyle : uint
        {
            Hide = 0,
            ShowNormal = 1,
            Show = 5
        }

        [DllImport("user32")]
        [return: MarshalAsAttribute(UnmanagedType.Bool)]
        public static extern bool ShowWindow(IntPtr hWnd, WindowShowStyle nCmdShow);

        [DllImport("User32.dll")]
        public static extern IntPtr SetForegroundWindow(IntPtr hWnd);
        #endregion

        #region WindowsNetworkMappedDriveFetcher
        /// <summary>
        /// The values of these enums and flags match the native RESOURCE_*, RESOURCETYPE_*,
        /// RESOURCEDISPLAYTYPE_* and RESOURCEUSAGE_* constants used by WNetOpenEnum and
        /// NETRESOURCE.
        /// </summary>
        public enum ResourceScope : int
        {
            RESOURCE_CONNECTED = 1,
            RESOURCE_GLOBALNET = 2,
            RESOURCE_REMEMBERED = 3,
            RESOURCE_RECENT = 4,
            RESOURCE_CONTEXT = 5
        }
        public enum ResourceType : int
        {
            RESOURCETYPE_ANY = 0,
            RESOURCETYPE_DISK = 1,
            RESOURCETYPE_PRINT = 2,
            RESOURCETYPE_RESERVED = 3,
        }
        public enum ResourceDisplayType : int
        {
            RESOURCEDISPLAYTYPE_GENERIC = 0,
            RESOURCEDISPLAYTYPE_DOMAIN = 1,
            RESOURCEDISPLAYTYPE_SERVER = 2,
            RESOURCEDISPLAYTYPE_SHARE = 3,
            RESOURCEDISPLAYTYPE_FILE = 4,
            RESOURCEDISPLAYTYPE_GROUP = 5,
            RESOURCEDISPLAYTYPE_NETWORK = 6,
            RESOURCEDISPLAYTYPE_ROOT = 7,
            RESOURCEDISPLAYTYPE_SHAREADMIN = 8,
            RESOURCEDISPLAYTYPE_DIRECTORY = 9,
            RESOURCEDISPLAYTYPE_TREE = 10,
            RESOURCEDISPLAYTYPE_NDSCONTAINER = 11
        }
        [FlagsAttribute]
        public enum ResourceUsage : int
        {
            RESOURCEUSAGE_CONNECTABLE = 0x00000001,
            RESOURCEUSAGE_CONTAINER = 0x00000002,
            RESOURCEUSAGE_NOLOCALDEVICE = 0x00000004,
            RESOURCEUSAGE_SIBLING = 0x00000008,
            RESOURCEUSAGE_ATTACHED = 0x00000010,
            /// <summary>
            /// Combines CONNECTABLE, CONTAINER and ATTACHED: 0x1 | 0x2 | 0x10 = 0x13.
            /// </summary>
            RESOURCEUSAGE_ALL = (RESOURCEUSAGE_CONNECTABLE | RESOURCEUSAGE_CONTAINER | RESOURCEUSAGE_ATTACHED),
        }
        public enum ErrorCodes : int
        {
            NO_ERROR = 0,
            /// <summary>
            /// WNetEnumResource returns this once no entries remain, which ends an enumeration
            /// loop.
            /// </summary>
            ERROR_NO_MORE_ITEMS = 259,
        }
        /// <summary>
        /// A sequential class whose private field order must stay the same as the native
        /// NETRESOURCE, since marshaling copies fields by position. The properties only wrap those
        /// fields.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        public class NETRESOURCE
        {
            #region Fields

            ResourceScope dwScope;
            ResourceType dwType;
            ResourceDisplayType dwDisplayType;
            ResourceUsage dwUsage;
            string lpLocalName;
            string lpRemoteName;
            string lpComment;
            string lpProvider;

            #endregion

            #region Properties

            public ResourceScope DwScope
            {
                get
                {
                    return dwScope;
                }
                set
                {
                    dwScope = value;
                }
            }

            public ResourceType DwType
            {
                get
                {
                    return dwType;
                }
                set
                {
                    dwType = value;
                }
            }

            public ResourceDisplayType DwDisplayType
            {
                get
                {
                    return dwDisplayType;
                }
                set
                {
                    dwDisplayType = value;
                }
            }

            public ResourceUsage DwUsage
            {
                get
                {
                    return dwUsage;
                }
                set
                {
                    dwUsage = value;
                }
            }

            public string LpLocalName
            {
                get
                {
                    return lpLocalName;
                }
                set
                {
                    lpLocalName = value;
                }
            }

            public string LpRemoteName
            {
                get
                {
                    return lpRemoteName;
                }
                set
                {
                    lpRemoteName = value;
                }
            }

            public string LpComment
            {
                get
                {
                    return lpComment;
                }
                set
                {
                    lpComment = value;
                }
            }

            public string LpProvider
            {
                get
                {
                    return lpProvider;
                }
                set
                {
                    lpProvider = value;
                }
            }

            #endregion
        }
        /// <summary>
        /// The handle written to lphEnum is passed to WNetEnumResource and must be released with
        /// WNetCloseEnum.
        /// </summary>
        [DllImport("Mpr.dll", EntryPoint = "WNetOpenEnumA", CharSet = CharSet.Unicode)]
        public static extern ErrorCodes WNetOpenEnum(ResourceScope dwScope,
                                                                                                    ResourceType dwType,
                                                                                                    ResourceUsage dwUsage,
                                                                                                    NETRESOURCE p,
                                                                                                    out IntPtr lphEnum);
        [DllImport("Mpr.dll")]
        public static extern ErrorCodes WNetCloseEnum(IntPtr hEnum);

        /// <summary>
        /// lpcCount carries the number of entries requested in and the number returned out.
        /// lpBufferSize carries the buffer size in bytes, and the unmanaged buffer receives
        /// NETRESOURCE records.
        /// </summary>
        [DllImport("Mpr.dll", EntryPoint = "WNetEnumResourceA")]
        public static extern ErrorCodes WNetEnumResource(IntPtr hEnum, ref uint lpcCount, IntPtr buffer, ref uint lpBufferSize);
        #endregion

        #region Win32GetIcon
        public static string GetFileType(string path)
        {
            SHFILEINFO shfi = new SHFILEINFO();
            // Pre-fills the 80-character type-name buffer. With SHGFI_USEFILEATTRIBUTES the path
            // does not need to exist, so only its extension decides the description.
            shfi.szTypeName = new string(' ', 80);

            string desc = null;
            IntPtr ret = SHGetFileInfo(path, 0, ref shfi, (uint)Marshal.SizeOf(shfi), SHGFI_TYPENAME | SHGFI_USEFILEATTRIBUTES);

            // A zero return means SHGetFileInfo failed, and the method then returns null instead
            // of a description.
            if (ret != IntPtr.Zero)
            {
                desc = shfi.szTypeName.Trim();
            }
            return desc;
        }

        public static string GetFileDescriptionFromType(string path)
        {
            // Turns an extension given without its dot into a path-like string, so "txt" is looked
            // up as ".txt".
            return GetFileType("." + path);
        }

        public static System.Drawing.Icon GetIconFromType(string strFilePath, bool bLargeIcon)
        {
            return GetAssociatedIcon("." + strFilePath, bLargeIcon, true);
        }

        /// <summary>
        /// Streamlined version of getting an icon from Win32:
        ///  http://netcode.ru/dotnet/?lang=&amp;katID=30&amp;skatID=253&amp;artID=4332
        ///  http://support.microsoft.com/kb/322480
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <param name="bLargeIcon"></param>
        /// <param name="extensionOnly">True if only an extension is passed</param>
        public static System.Drawing.Icon GetAssociatedIcon(string strFilePath, bool bLargeIcon, bool extensionOnly)
        {
            IntPtr hImg;
            SHFILEINFO shinfo = new SHFILEINFO();

            // For example, a small icon for an extension gives 0x100 | 0x1 | 0x10 = 0x111, while a
            // large icon for a real file gives just 0x100.
            int iSHGFI_Flags = SHGFI_ICON | (bLargeIcon ? SHGFI_LARGEICON : SHGFI_SMALLICON);
            if (extensionOnly)
                iSHGFI_Flags |= SHGFI_USEFILEATTRIBUTES;

            // 0x80 is the Win32 FILE_ATTRIBUTE_NORMAL value; SHGetFileInfo uses these attributes
            // only when SHGFI_USEFILEATTRIBUTES is set.
            uint iBIRF_NORMAL = 0x80;

            System.Drawing.Icon icon;

            // Get a handle to operating system icon of the given file
            IntPtr result = SHGetFileInfo(strFilePath, iBIRF_NORMAL, ref shinfo, (uint)Marshal.SizeOf(shinfo), (uint)iSHGFI_Flags);
            if (result != IntPtr.Zero)
            {
                hImg = (IntPtr)shinfo.hIcon;
                // Icon.FromHandle does not own the native handle, so the icon is cloned into a
                // managed copy before DestroyIcon frees the shell's handle. Returning the
                // un-cloned icon would leave it pointing at a destroyed handle.
                if (!hImg.Equals(IntPtr.Zero))
                    icon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(hImg).Clone();
                else
                    icon = null;
                DestroyIcon(hImg);
            }
            else
                icon = null;

            // Returns null when SHGetFileInfo fails or hands back no icon; otherwise the cloned
            // icon belongs to the caller.
            return icon;
        }

        #endregion
    }
}
