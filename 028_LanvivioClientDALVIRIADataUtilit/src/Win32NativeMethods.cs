namespace Lanvivio.Client.DALVIRIADataUtility
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Class containing all the native methods and structures used for interoperability with
    /// unmanaged code.
    /// </summary>
    public class Win32NativeMethods
    {
        /// <summary>
        /// Message that is registered for broadcast to the other DALVIRIA instances
        /// </summary>
        public static readonly int WM_SHOWWSB = RegisterWindowMessage("WM_SHOWWSB");

        /// <summary>
        /// Message that is registered for broadcast to the clean up utility instances
        /// </summary>
        public static readonly int WM_SHOWCLU = RegisterWindowMessage("WM_SHOWCLU");

        /// <summary>
        /// Message that is registered for broadcast to the Importer instances
        /// </summary>
        public static readonly int WM_SHOWILC = RegisterWindowMessage("WM_SHOWILC");

        /// <summary>
        /// Message that is registered for broadcast to the Filesplit manager instances
        /// </summary>
        public static readonly int WM_SHOWDW = RegisterWindowMessage("WM_SHOWDW");

        /// <summary>
        /// Message that is registered for broadcast to the DALVIRIA instances to open a specific workspace
        /// </summary>
        public static readonly int WM_SHOWWSB_OPEN_WS = RegisterWindowMessage("WM_SHOWWSB_OPEN_WS");

        /// <summary>
        /// Broadcast message style
        /// </summary>
        public const int HWND_BROADCAST = 0xffff;

        /// <summary>
        /// Constant used in retreiving the data relating to icon from file
        /// </summary>
        private const int SHGFI_ICON = 0x100;

        /// <summary>
        /// Constant used in retreiving the data relating to small icon from file
        /// </summary>
        private const int SHGFI_SMALLICON = 0x1;

        /// <summary>
        /// Constant used in retreiving the data relating to large icon from file
        /// </summary>
        private const int SHGFI_LARGEICON = 0x0;

        /// <summary>
        /// Fetches the type of file from the file
        /// </summary>
        private const int SHGFI_TYPENAME = 0x400;

        /// <summary>
        /// Indicates whether the file exists or not
        /// </summary>
        private const int SHGFI_USEFILEATTRIBUTES = 0x10;

        /// <summary>
        /// Enumerated values representing display types
        /// </summary>
        public enum ResourceDisplayType : int
        {
            /// <summary>
            /// Enum item represents RESOURCEDISPLAYTYPE_GENERIC
            /// </summary>
            RESOURCEDISPLAYTYPE_GENERIC = 0x0,

            /// <summary>
            /// Enum item represents RESOURCEDISPLAYTYPE_DOMAIN
            /// </summary>
            RESOURCEDISPLAYTYPE_DOMAIN = 0x1,

            /// <summary>
            /// Enum item represents RESOURCEDISPLAYTYPE_SERVER
            /// </summary>
            RESOURCEDISPLAYTYPE_SERVER = 0x2,

            /// <summary>
            /// Enum item represents RESOURCEDISPLAYTYPE_SHARE
            /// </summary>
            RESOURCEDISPLAYTYPE_SHARE = 0x3,

            /// <summary>
            /// Enum item represents RESOURCEDISPLAYTYPE_FILE
            /// </summary>
            RESOURCEDISPLAYTYPE_FILE = 0x4,

            /// <summary>
            /// Enum item represents RESOURCEDISPLAYTYPE_GROUP
            /// </summary>
            RESOURCEDISPLAYTYPE_GROUP = 0x5,

            /// <summary>
            /// Enum item represents RESOURCEDISPLAYTYPE_NETWORK
            /// </summary>
            RESOURCEDISPLAYTYPE_NETWORK = 0x6,

            /// <summary>
            /// Enum item represents RESOURCEDISPLAYTYPE_ROOT
            /// </summary>
            RESOURCEDISPLAYTYPE_ROOT = 0x7,

            /// <summary>
            /// Enum item represents RESOURCEDISPLAYTYPE_SHAREADMIN
            /// </summary>
            RESOURCEDISPLAYTYPE_SHAREADMIN = 0x8,

            /// <summary>
            /// Enum item represents RESOURCEDISPLAYTYPE_DIRECTORY
            /// </summary>
            RESOURCEDISPLAYTYPE_DIRECTORY = 0x9,

            /// <summary>
            /// Enum item represents RESOURCEDISPLAYTYPE_TREE
            /// </summary>
            RESOURCEDISPLAYTYPE_TREE = 0xa,

            /// <summary>
            /// Enum item represents RESOURCEDISPLAYTYPE_NDSCONTAINER
            /// </summary>
            RESOURCEDISPLAYTYPE_NDSCONTAINER = 0xb
        }

        /// <summary>
        /// Enumerated values representing resource scope
        /// </summary>
        public enum ResourceScope : int
        {
            /// <summary>
            /// Enum item represents RESOURCE_CONNECTED
            /// </summary>
            RESOURCE_CONNECTED = 0x1,

            /// <summary>
            /// Enum item represents RESOURCE_GLOBALNET
            /// </summary>
            RESOURCE_GLOBALNET = 0x2,

            /// <summary>
            /// Enum item represents RESOURCE_REMEMBERED
            /// </summary>
            RESOURCE_REMEMBERED = 0x3,

            /// <summary>
            /// Enum item represents RESOURCE_RECENT
            /// </summary>
            RESOURCE_RECENT = 0x4,

            /// <summary>
            /// Enum item represents RESOURCE_CONTEXT
            /// </summary>
            RESOURCE_CONTEXT = 0x5
        }

        /// <summary>
        /// Enumerated values representing resource types
        /// </summary>
        public enum ResourceType : int
        {
            /// <summary>
            /// Enum item represents RESOURCETYPE_ANY
            /// </summary>
            RESOURCETYPE_ANY = 0x0,

            /// <summary>
            /// Enum item represents RESOURCETYPE_DISK
            /// </summary>
            RESOURCETYPE_DISK = 0x1,

            /// <summary>
            /// Enum item represents RESOURCETYPE_PRINT
            /// </summary>
            RESOURCETYPE_PRINT = 0x2,

            /// <summary>
            /// Enum item represents RESOURCETYPE_RESERVED
            /// </summary>
            RESOURCETYPE_RESERVED = 0x3
        }

        /// <summary>
        /// Enumerated values representing resource usage
        /// </summary>
        [Flags]
        public enum ResourceUsage : int
        {
            /// <summary>
            /// Enum item represents RESOURCEUSAGE_CONNECTABLE
            /// </summary>
            RESOURCEUSAGE_CONNECTABLE = 0x00000001,

            /// <summary>
            /// Enum item represents RESOURCEUSAGE_CONTAINER
            /// </summary>
            RESOURCEUSAGE_CONTAINER = 0x00000002,

            /// <summary>
            /// Enum item represents RESOURCEUSAGE_NOLOCALDEVICE
            /// </summary>
            RESOURCEUSAGE_NOLOCALDEVICE = 0x00000004,

            /// <summary>
            /// Enum item represents RESOURCEUSAGE_SIBLING
            /// </summary>
            RESOURCEUSAGE_SIBLING = 0x00000008,

            /// <summary>
            /// Enum item represents RESOURCEUSAGE_ATTACHED
            /// </summary>
            RESOURCEUSAGE_ATTACHED = 0x00000010,

            /// <summary>
            /// Enum item represents RESOURCEUSAGE_ALL
            /// </summary>
            RESOURCEUSAGE_ALL = (RESOURCEUSAGE_CONNECTABLE | RESOURCEUSAGE_CONTAINER | RESOURCEUSAGE_ATTACHED)
        }

        /// <summary>
        /// Enumerated values representing the error codes
        /// </summary>
        public enum ErrorCodes
        {
            /// <summary>
            /// Enum item represents NO_ERROR
            /// </summary>
            NO_ERROR = 0,

            /// <summary>
            /// Enum item represents ERROR_NO_MORE_ITEMS
            /// </summary>
            ERROR_NO_MORE_ITEMS = 259
        }

        /// <summary>
        /// Structure to hold the information about an image
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class BITMAPINFO
        {
            /// <summary>
            /// Field in BITMAPINFOHEADER specifying the number of bytes required
            /// by the structure
            /// </summary>
            public int biSize;

            /// <summary>
            /// Field in BITMAPINFOHEADER specifying the width of the bitmap
            /// </summary>
            public int biWidth;

            /// <summary>
            /// Field in BITMAPINFOHEADER specifying the height of the bitmap
            /// </summary>
            public int biHeight;

            /// <summary>
            /// Field in BITMAPINFOHEADER specifying the number of planes for the
            /// target device. This value must be 1
            /// </summary>
            public short biPlanes;

            /// <summary>
            /// Field in BITMAPINFOHEADER specifying the number of bits-per-pixel.
            /// The biBitCount member of the BITMAPINFOHEADER structure determines
            /// the number of bits that define each pixel and the maximum number of
            /// colors in the bitmap.
            /// This member can be one of the following values:
            /// 1    - The bitmap is monochrome, and the bmiColors member of
            ///        BITMAPINFO contains one entry. Each pixel is represented
            ///        by a single bit, which is 0 or 1. If the bit is 0, the
            ///        pixel is drawn with the color in the first entry of bmiColors;
            ///        if the bit is 1, the pixel is drawn with the color in the
            ///        second entry of bmiColors.
            /// 4    - The bitmap has a maximum of 16 colors, and the bmiColors
            ///        member of BITMAPINFO contains up to 16 entries. Each pixel
            ///        in the bitmap is represented by a 4-bit index into the color
            ///        table. For example, if the first byte in the bitmap has the
            ///        value 0x1F, the byte represents two pixels. The first pixel
            ///        contains the color in the second table entry, and the second
            ///        pixel contains the color in the 16th table entry.
            /// 8    - The bitmap has a maximum of 256 colors, and the bmiColors
            ///        member of BITMAPINFO contains up to 256 entries. In this
            ///        case, each byte in the array represents a single pixel.
            /// 16   - The bitmap has a maximum of 2^16 colors. If the biCompression
            ///        member of BITMAPINFOHEADER is BI_RGB, the bmiColors member
            ///        of BITMAPINFO is NULL. Each WORD in the bitmap array represents
            ///        a single pixel. The relative intensities of red, green, and
            ///        blue are represented with 5 bits for each color component.
            ///        The value for blue is in the least significant 5 bits, followed
            ///        by 5 bits each for green and red. The most significant bit
            ///        is not used. The bmiColors color table is used for optimizing
            ///        colors used on palette-based devices, and must contain the
            ///        number of entries specified by the biClrUsed member of the
            ///        BITMAPINFOHEADER.
            ///        If the biCompression member of the BITMAPINFOHEADER is BI_BITFIELDS,
            ///        the qualities of the pixels are defined by WORD masks in 
            ///        bmiColors.
            /// 24   - The bitmap has a maximum of 2^24 colors, and the bmiColors
            ///        member of BITMAPINFO is NULL. Each 3-byte triplet in the
            ///        bitmap array represents the relative intensities of blue,
            ///        green, and red, respectively, for a pixel. The bmiColors
            ///        color table is used for optimizing colors used on palette-
            ///        based devices, and must contain the number of entries specified
            ///        by the biClrUsed member of the BITMAPINFOHEADER.
            /// 32   - The bitmap has a maximum of 2^32 colors. If the biCompression
            ///        member of the BITMAPINFOHEADER is BI_RGB, the bmiColors member
            ///        of BITMAPINFO is NULL. Each DWORD in the bitmap array represents
            ///        the relative intensities of blue, green, and red for a pixel.
            ///        The value for blue is in the least significant 8 bits, followed
            ///        by 8 bits each for green and red. The high byte in each DWORD
            ///        is not used. The bmiColors color table is used for optimizing
            ///        colors used on palette-based devices, and must contain the
            ///        number of entries specified by the biClrUsed member of the
            ///        BITMAPINFOHEADER.
            ///        If the biCompression member of the BITMAPINFOHEADER is BI_BITFIELDS,
            ///        the qualities of the pixels are defined by DWORD masks in 
            ///        bmiColors. 
            /// </summary>
            public short biBitCount;

            /// <summary>
            /// Field in BITMAPINFOHEADER specifying how bitmap is compressed
            /// This member must be one of the BITMAPCOMPRESSION enumerated types
            /// (BI_RGB or BI_BITFIELDS)
            /// </summary>
            public int biCompression;

            /// <summary>
            /// Field in BITMAPINFOHEADER specifying the size, in bytes, of the image.
            /// This may be set to zero for BI_RGB bitmaps.
            /// </summary>
            public int biSizeImage;

            /// <summary>
            /// Field in BITMAPINFOHEADER specifying the horizontal resolution, in
            /// pixels per meter, of the target device for the bitmap.
            /// An application can use this value to select a bitmap from the resource
            /// group that best matches the characteristics of the current device.
            /// </summary>
            public int biXPelsPerMeter;

            /// <summary>
            /// Field in BITMAPINFOHEADER specifying the vertical resolution, in
            /// pixels per meter, of the target device for the bitmap.
            /// An application can use this value to select a bitmap from the resource
            /// group that best matches the characteristics of the current device.
            /// </summary>
            public int biYPelsPerMeter;

            /// <summary>
            /// Field in BITMAPINFOHEADER specifying the number of color indices in
            /// the color table that are actually used by the bitmap.
            /// If this value is zero, the bitmap uses the maximum number of colors
            /// corresponding to the value of the biBitCount member for the compression
            /// mode specified by biCompression.
            /// If biClrUsed is nonzero and the biBitCount member is less than 16, the
            /// biClrUsed member specifies the actual number of colors the graphics
            /// engine or device driver accesses.
            /// If biBitCount is 16 or greater, the biClrUsed specifies the size of the
            /// color table used to optimize performance of the system color palettes.
            /// If biBitCount equals 16 or 32, the optimal color palette starts immediately
            /// following the three DWORD masks.
            /// When the bitmap array immediately follows the BITMAPINFO structure, 
            /// it is a packed bitmap, and the biClrUsed member specifies the number
            /// of colors in the array at the end of the packed bitmap. When a DIB
            /// section is specified, the biClrUsed member specifies the number of
            /// entries used in the bmiColors color table.
            /// </summary>
            public int biClrUsed;

            /// <summary>
            /// Field in BITMAPINFOHEADER specifying the number of color indices that
            /// are considered important for displaying the bitmap.
            /// If this value is zero, all colors are important.
            /// </summary>
            public int biClrImportant;

            /// <summary>
            /// Item to indicate the colors represented. 
            /// Specifies the colors for an image with 24-bit pixels or more, this
            /// value is zero. For 16 or 32-bit pixel images, this member contains
            /// the three DWORD color masks that specify the red, green, and blue
            /// components, respectively, of each pixel. Image rows are DWORD aligned.
            /// </summary>
            public int colors;
        }

        /// <summary>
        /// Class that stores information about the network resource
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class NETRESOURCE
        {
            /// <summary>
            /// Enumerated value representing scope of the resource
            /// </summary>
            private ResourceScope dwScope;

            /// <summary>
            /// Enumerated value representing the type of the resource
            /// </summary>
            private ResourceType dwType;

            /// <summary>
            /// Enumerated value representing the display type of the resource
            /// </summary>
            private ResourceDisplayType dwDisplayType;

            /// <summary>
            /// Enumerated value representing the usage of the resource
            /// </summary>
            private ResourceUsage dwUsage;

            /// <summary>
            /// String representing the local name
            /// </summary>
            private string lpLocalName;

            /// <summary>
            /// String representing the remote name
            /// </summary>
            private string lpRemoteName;

            /// <summary>
            /// String representing the comment associated with the resource
            /// </summary>
            private string lpComment;

            /// <summary>
            /// String representing the provider of the resource
            /// </summary>
            private string lpProvider;

            /// <summary>
            /// Gets or sets the Scope of the network resource
            /// </summary>
            public ResourceScope DwScope
            {
                // NETRESOURCE is marshalled from its fields in declaration order because of
                // LayoutKind.Sequential. The order of the private fields, not of these properties,
                // defines the native layout seen by WNetOpenEnum.
                get { return this.dwScope; }
                set { this.dwScope = value; }
            }

            /// <summary>
            /// Gets or sets the Type of the network resource
            /// </summary>
            public ResourceType DwType
            {
                get { return this.dwType; }
                set { this.dwType = value; }
            }

            /// <summary>
            /// Gets or sets the Display type of the network resource
            /// </summary>
            public ResourceDisplayType DwDisplayType
            {
                get { return this.dwDisplayType; }
                set { this.dwDisplayType = value; }
            }

            /// <summary>
            /// Gets or sets the Usage of the network resource
            /// </summary>
            public ResourceUsage DwUsage
            {
                get { return this.dwUsage; }
                set { this.dwUsage = value; }
            }

            /// <summary>
            /// Gets or sets the Local name of the network resource
            /// </summary>
            public string LpLocalName
            {
                get { return this.lpLocalName; }
                set { this.lpLocalName = value; }
            }

            /// <summary>
            /// Gets or sets the Remote name of the network resource
            /// </summary>
            public string LpRemoteName
            {
                get { return this.lpRemoteName; }
                set { this.lpRemoteName = value; }
            }

            /// <summary>
            /// Gets or sets the Comment of the network resource
            /// </summary>
            public string LpComment
            {
                get { return this.lpComment; }
                set { this.lpComment = value; }
            }

            /// <summary>
            /// Gets or sets the Provider of the network resource
            /// </summary>
            public string LpProvider
            {
                get { return this.lpProvider; }
                set { this.lpProvider = value; }
            }
        }

        /// <summary>
        /// Delete the object specified
        /// </summary>
        /// <param name="lObject">Object to be deleted</param>
        [DllImport("gdi32")]
        private static extern void DeleteObject(IntPtr lObject);

        /// <summary>
        /// Gets the specific information about an object such as the
        /// file type, mime type, display name and index in the system
        /// imagelist
        /// </summary>
        /// <param name="pszPath">Specifies the path of the file to retreive the data from</param>
        /// <param name="dwFileAttributes">Specifies the file attributes
        /// Use this flag only if uFlags includes the SHGFI_USEFILEATTRIBUTES value.</param>
        /// <param name="psfi">Pointer to the structure to hold the file information</param>
        /// <param name="cbSizeFileInfo">Size of the structure</param>
        /// <param name="uFlags">Flag value</param>
        /// <returns>Retreived file info data</returns>
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr SHGetFileInfo(
            string pszPath,
            uint dwFileAttributes,
            ref SHFILEINFO psfi,
            uint cbSizeFileInfo,
            uint uFlags);

        /// <summary>
        /// Function that determines whether a disk drive is a removable, fixed, CD-ROM, RAM disk,
        /// or network drive.
        /// </summary>
        /// <param name="lpRootPathName">Pointer to the Zero-terminated string that specifies
        /// the root directory of the disk to return information about.</param>
        /// <returns>Returns the type of disk drive, if the function succeeds. Otherwise it
        /// returns a value that indicates the error</returns>
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        public static extern uint GetDriveType(string lpRootPathName);

        /// <summary>
        /// Function that returns the amount of free space available to the user associated
        /// with the calling thread, the total amount of space available to the user, and
        /// the total amount of free space available on a disk drive.
        /// </summary>
        /// <param name="pszVolume">Pointer to a null-terminated string that specifies a directory
        /// on the disk of interest. The disk will be the one on which the directory resides.</param>
        /// <param name="pqwFreeCaller">Points to a variable that receives the total number of
        /// free bytes on a disk that are available to the user associated with the calling thread.</param>
        /// <param name="pqwTot">Points to a variable that receives the total number of bytes on a disk
        /// that are available to the user associated with the calling thread.</param>
        /// <param name="pqwFree">Points to a variable that receives the total number of free bytes on
        /// a disk.</param>
        /// <returns>True if succeeded, false otherwise</returns>
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        public static extern bool SHGetDiskFreeSpaceEx(
            string pszVolume,
            ref ulong pqwFreeCaller,
            ref ulong pqwTot,
            ref ulong pqwFree);

        /// <summary>
        /// Function used to retreive the size of the recyclebin and the number of
        /// items it holds.
        /// </summary>
        /// <param name="pszRootPath">Pointer to the root path of the recycle bin.</param>
        /// <param name="pSHQueryRBInfo">Pointer to the structure to hold the information
        /// that is retreived.</param>
        /// <returns>S_OK if succeeded or E_INVALIDARG if it fails with invalid arguments
        /// specified.</returns>
        [DllImport("shell32.Dll", CharSet = CharSet.Unicode)]
        public static extern int SHQueryRecycleBin(
            string pszRootPath,
            ref SHQUERYRBINFO pSHQueryRBInfo);

        /// <summary>
        /// Adds one or more images to an image list.
        /// </summary>
        /// <param name="hImageList">Handle to the image list</param>
        /// <param name="hBitmap">Handle to the image. The image can be a bitmap
        /// or an icon. The size of the image must be a multiple of the image size set for the
        /// image list. The image list control divides the image into segments using the specified
        /// image size and adds each segment to the list. If hImage is an icon, it is added to the
        /// image list using the transparent color specified by the hMask parameter.</param>
        /// <param name="hMask">Handle to a monochrome mask bitmap. If hImage is an icon,
        /// this parameter is ignored. If hImage is a bitmap, the pixels of the bitmap are masked
        /// depending on the parameter. Pixels that are set to white in the mask are replaced
        /// with the colors from the same coordinates in the image. Pixels that are set to
        /// black in the mask are left unchanged. The mask must contain an image for each image
        /// for the hImage parameter and must be the same size as the bitmap passed in the
        /// hImage parameter.</param>
        /// <returns>Returns true if succeeded, false otherwise.</returns>
        [DllImport("comctl32.dll")]
        public static extern bool ImageList_Add(
            IntPtr hImageList,
            IntPtr hBitmap,
            IntPtr hMask);

        /// <summary>
        /// Move the memory specified in the location specified
        /// </summary>
        /// <param name="dest">Destination memory location</param>
        /// <param name="source"> Source memory location </param>
        /// <param name="dwcount">Size of memory to be moved</param>
        /// <returns>True if operation succeeds false otherwise</returns>
        [DllImport("kernel32.dll")]
        private static extern bool RtlMoveMemory(
            IntPtr dest,
            IntPtr source,
            int dwcount);

        /// <summary>
        /// Destroys an icon and frees any memory the icon occupied.
        /// </summary>
        /// <param name="hIcon">Handle to the icon to destroy. The icon must not be in use.</param>
        /// <returns>Returns nonzero if successful, or 0 otherwise.</returns>
        [DllImport("user32.dll")]
        public static extern IntPtr DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// Function used to create a Bitmap.
        /// </summary>
        /// <param name="hdc">Handle to a device context. If the value of iUsage is DIB_PAL_COLORS,
        /// the function uses this device context's logical palette to initialize the
        /// DIB colors</param>
        /// <param name="pbmi">Pointer to a BITMAPINFO structure that specifies various
        /// attributes of the DIB, including the bitmap dimensions and colors</param>
        /// <param name="iUsage">Specifies the type of data contained in the bmiColors array member
        /// of the BITMAPINFO structure pointed to by the pbmi parameter</param>
        /// <param name="ppvBits">Pointer to a variable that receives a pointer to the location
        /// of the DIB bit values</param>
        /// <param name="hSection">Handle to a file-mapping object that the function will
        /// use to create the DIB. This parameter can be NULL. If hSection is not NULL, it
        /// must be a handle returned by a call to the CreateFileMapping function with the 
        /// PAGE_READWRITE or PAGE_WRITECOPY flag set.</param>
        /// <param name="dwOffset">Specifies the offset from the beginning of the file-mapping
        /// object referenced by hSection where storage for the bitmap bit values is to begin.
        /// This value is ignored if hSection is NULL. The bitmap bit values are aligned on
        /// DWORD boundaries, so dwOffset must be DWORD aligned.</param>
        /// <returns>Bitmap that is created if the function succeeds. Otherwise returns NULL.</returns>
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateDIBSection(
            IntPtr hdc,
            [In, MarshalAs(UnmanagedType.LPStruct)] BITMAPINFO pbmi,
            uint iUsage,
            out IntPtr ppvBits,
            IntPtr hSection,
            uint dwOffset);

        /// <summary>
        /// Function used to get the share name using the drive name
        /// </summary>
        /// <param name="lpLocalName">Drive name</param>
        /// <param name="lpRemoteName">Share name associated with the drive</param>
        /// <param name="lpnLength">length of the share name</param>
        /// <returns>0 if the funtion succeeds else error code</returns>
        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern uint WNetGetConnection(
            string lpLocalName,
            StringBuilder lpRemoteName,
            ref int lpnLength);

        /// <summary>
        /// Function used to initialize the network resources enumeration 
        /// </summary>
        /// <param name="dwScope">Scope of the search that has to be done</param>
        /// <param name="dwType">Type of resource to be searched for</param>
        /// <param name="dwUsage">Resource usage</param>
        /// <param name="p">Resource to search</param>
        /// <param name="lphEnum">Handle to be used in subsequent calls to WNetEnumResource</param>
        /// <returns>NO_ERROR if the method succeeds or an error code if the method fails</returns>
        [DllImport("Mpr.dll", EntryPoint = "WNetOpenEnumA", CharSet = CharSet.Unicode)]
        public static extern ErrorCodes WNetOpenEnum(
            ResourceScope dwScope,
            ResourceType dwType,
            ResourceUsage dwUsage,
            NETRESOURCE p,
            out IntPtr lphEnum);

        /// <summary>
        /// Function that ends enumeration of network resources.
        /// </summary>
        /// <param name="hEnum">Handle to be used in subsequent calls to WNetEnumResource</param>
        /// <returns>NO_ERROR if the method succeeds or an error code if the method fails</returns>
        [DllImport("Mpr.dll")]
        public static extern ErrorCodes WNetCloseEnum(IntPtr hEnum);

        /// <summary>
        /// Function that enumerates availableresources.
        /// </summary>
        /// <param name="hEnum">Type of resources to search</param>
        /// <param name="lpcCount">Requested number of entries to return</param>
        /// <param name="buffer">Memory location into which the data will be written to</param>
        /// <param name="lpBufferSize">Size of the buffer passed in.</param>
        /// <returns>NO_ERROR, if yes some enumerations</returns>
        [DllImport("Mpr.dll", EntryPoint = "WNetEnumResourceA")]
        public static extern ErrorCodes WNetEnumResource(
            IntPtr hEnum,
            ref uint lpcCount,
            IntPtr buffer,
            ref uint lpBufferSize);

        /// <summary>
        /// Function that retrieves the clipboard owner window.
        /// </summary>
        /// <returns>HWND of the wndow owning the clipboard, or NULL if the clipboard 
        /// is empty or is owned by the current task.</returns>
        [DllImport("user32.dll")]
        public static extern IntPtr GetOpenClipboardWindow();

        /// <summary>
        /// Retrieves the identifier of the thread that created the specified window and,
        /// optionally, the identifier of the process that created the window.
        /// </summary>
        /// <param name="wnd">A handle to the window.</param>
        /// <param name="pid">A pointer to a variable that receives the process identifier.</param>
        /// <returns>The identifier of the thread that created the window.</returns>
        [DllImport("user32.dll")]
        public static extern uint GetWindowThreadProcessId(IntPtr wnd, out uint pid);

        /// <summary>
        /// Function that generates a beep of the specified duration and frequency through 
        /// the internal speaker on the Microsoft Windows NT/Windows 2000/Windows 95 
        /// operating systems or through the speaker on the Microsoft Windows 98 operating
        /// systems.
        /// </summary>
        /// <param name="uType">System sound</param>
        [DllImport("user32.dll")]
        public static extern void MessageBeep(uint uType);

        /// <summary>
        /// Function that places (posts) a message in the message queue 
        /// associated with the thread that created the specified window and returns 
        /// without waiting for the thread to process the message.
        /// </summary>
        /// <param name="hwnd">Handle to the window. The window's procedure is to receive the message.
        /// If this parameter is HWND_BROADCAST, the message is broadcasted to all top-level windows in
        /// the system, including disabled or invisible unowned windows.</param>
        /// <param name="msg">Specifies the message to be posted.</param>
        /// <param name="wparam">Specifies additional message-specific information. </param>
        /// <param name="lparam">Specifies additional message-specific information. </param>
        /// <returns>If the function succeeds, the return value is nonzero.</returns>
        [DllImport("user32")]
        public static extern bool PostMessage(
            IntPtr hwnd,
            int msg,
            IntPtr wparam,
            IntPtr lparam);

        /// <summary>
        /// Function that creates or retrieves a new message that is guaranteed
        ///  to be unique throughout the system.
        /// </summary>
        /// <param name="message">Pointer to a null-terminated string that specifies the
        /// message to be registered.</param>
        /// <returns>Identifier of the message if the function is successful</returns>
        [DllImport("user32", CharSet = CharSet.Unicode)]
        public static extern int RegisterWindowMessage(string message);

        /// <summary>
        /// Function that sets the specified window's show state
        /// </summary>
        /// <param name="hWnd">Handle to the window</param>
        /// <param name="nCmdShow">Specifies how the window should be shown</param>
        /// <returns>True if the window was previously visible, false if the window was
        /// previously hidden</returns>
        [DllImport("user32")]
        public static extern bool ShowWindow(IntPtr hWnd, WindowShowStyle nCmdShow);

        /// <summary>
        /// Brings the thread that created the specified window into the foreground and activates
        /// the window. Keyboard input is directed to the window, and various visual cues are changed
        /// for the user. The system assigns a slightly higher priority to the thread that created
        /// the foreground window than it does to other threads.
        /// </summary>
        /// <param name="hWnd">Pointer to the Window that should be brought to the foreground</param>
        /// <returns>IntPtr representing the handle of the previous foreground window if succeeded.
        /// Otherwise returns IntPtr.Zero.</returns>
        [DllImport("User32.dll")]
        public static extern IntPtr SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Method that gets the file type from the file specified
        /// </summary>
        /// <param name="path">Pathof the file from which the type has to be retreived</param>
        /// <returns>File type retreived</returns>
        public static string GetFileType(string path)
        {
            // Set up the parameters required to make the call to SHGetFileInfo
            SHFILEINFO sfi = new SHFILEINFO();
            // The buffer is pre-filled to 80 characters, matching the SizeConst of szTypeName.
            sfi.szTypeName = new string(' ', 80);
            // If the shell call fails, the method returns null.
            string description = null;

            // With SHGFI_USEFILEATTRIBUTES, the shell answers from the name alone, so the file
            // does not need to exist. The flags combine to 0x400 | 0x10 = 0x410, and a zero return
            // means failure.
            if (SHGetFileInfo(path, 0, ref sfi, (uint)Marshal.SizeOf(sfi), SHGFI_TYPENAME | SHGFI_USEFILEATTRIBUTES) != IntPtr.Zero)
            {
                // Trim removes any padding left in the fixed-size buffer.
                description = sfi.szTypeName.Trim();
            }

            return description;
        }

        /// <summary>
        /// Method that gets file description from the file specified
        /// </summary>
        /// <param name="path">Path of the file from which the type has to be retreived</param>
        /// <returns>File type retreived</returns>
        public static string GetFileDescriptionFromType(string path)
        {
            // A dot is prefixed, so callers pass the extension without one. For example, "txt"
            // becomes ".txt", while ".txt" would become "..txt".
            return GetFileType("." + path);
        }

        /// <summary>
        /// Method that gets the icon from the type specified
        /// </summary>
        /// <param name="strFilePath">Path of the file from which the icon needs to be retreived</param>
        /// <param name="bLargeIcon">Indicates if the large or small icon needs to be
        /// retreived</param>
        /// <returns>Icon retreived</returns>
        public static Icon GetIconFromType(string strFilePath, bool bLargeIcon)
        {
            // As with the type lookup, the extension gets a dot, and the lookup is always by
            // extension only.
            return GetAssociatedIcon("." + strFilePath, bLargeIcon, true);
        }

        /// <summary>
        /// Method that gets the icon of the file specified using the size and type of the file
        /// or the size and if the file exists or not
        /// </summary>
        /// <param name="strFilePath">Path of the file from which the icon needs to be retreived</param>
        /// <param name="bLargeIcon">Indicates if the large or small icon needs to be retreived</param>
        /// <param name="extensionOnly">Indicates whether to check if the file exists or not</param>
        /// <returns>Icon retreived</returns>
        public static Icon GetAssociatedIcon(string strFilePath, bool bLargeIcon, bool extensionOnly)
        {
            IntPtr iconInfo;

            // Use SHGetFileInfo (Windows Shell Function) to extract the icon image from the file
            SHFILEINFO sfi = new SHFILEINFO();

            // The flag values work out as follows: a large icon gives 0x100 | 0x0 = 0x100 and a
            // small icon gives 0x101. Adding extensionOnly makes them 0x110 and 0x111.
            int flags = SHGFI_ICON | (bLargeIcon ? SHGFI_LARGEICON : SHGFI_SMALLICON);
            if (extensionOnly)
            {
                flags |= SHGFI_USEFILEATTRIBUTES;
            }

            // The method returns null when the shell call fails.
            Icon associatedIcon = null;

            if (SHGetFileInfo(strFilePath, 0x80, ref sfi, (uint)Marshal.SizeOf(sfi), (uint)flags) != IntPtr.Zero)
            {
                // Produce an image handle from the information retreived
                iconInfo = new IntPtr((int)sfi.hIcon);
                if (!iconInfo.Equals(0))
                {
                    // Convert the icon information retreived into an actul icon by
                    // making use of the Icon class.
                    associatedIcon = (Icon)Icon.FromHandle(iconInfo).Clone();
                }

                // Release the memory allocated to the icon and dereferencing the pointer
                DestroyIcon(iconInfo);
            }

            // return the associated icon
            return associatedIcon;
        }

        /// <summary>
        /// Function that gets the share name for a mapped drive
        /// </summary>
        /// <param name="mappedDrive">Mapped drive name</param>
        /// <returns>Share name of the mapped drive</returns>
        public static string GetNetworkSharename(string mappedDrive)
        {
            // A null or empty input is returned as given.
            if (string.IsNullOrEmpty(mappedDrive))
            {
                return mappedDrive;
            }

            // Trim the ending of the input 
            string trimedMappedDrive = mappedDrive.TrimEnd(Path.DirectorySeparatorChar);

            // Configuring parameter for P/Invoke.  
            int length = SHGFI_ICON; // MAX_PATH    
            // The buffer capacity starts at the value of SHGFI_ICON, 256 characters. The same
            // length variable is passed by reference to WNetGetConnection. Only the first two
            // characters, the drive letter and colon, are looked up; for example, "Z:\Projects" is
            // looked up as "Z:".
            StringBuilder networkSharename = new StringBuilder(length);

            // Ensure that the length of the name is more than the first part of the system
            // naming convention (\\server\share)
            if (trimedMappedDrive.Length >= 2)
            {
                // Try to find a matching share
                uint status = Win32NativeMethods.WNetGetConnection(
                    trimedMappedDrive.Substring(0, 2),
                    networkSharename,
                    ref length);

                // Any other status, such as a drive that is not a network connection, returns the
                // input unchanged.
                if (status == (uint)ErrorCodes.NO_ERROR)
                {
                    // Get the directory information for the mapped drive
                    DirectoryInfo mappedDriveInfo = new DirectoryInfo(trimedMappedDrive);

                    // Find the rest of the path from the mapped drive
                    string restOfPath = Path.GetFullPath(trimedMappedDrive).Substring(Path.GetPathRoot(trimedMappedDrive).Length);
                    // Mapping "Z:" to "\\srv\share" works like this. "Z:\Projects\A" keeps
                    // "Projects\A" after the root "Z:\" (3 characters) and becomes
                    // "\\srv\share\Projects\A". A bare drive resolves to a single backslash and
                    // gives the share alone.
                    if (restOfPath == @"\")
                    {
                        // TrimEnd with an empty character array trims trailing white-space.
                        return networkSharename.ToString().TrimEnd(new char[] { });
                    }
                    else
                    {
                        return Path.Combine(networkSharename.ToString().TrimEnd(new char[] { }), restOfPath);
                    }
                }
                else
                {
                    return mappedDrive;
                }
            }
            else
            {
                // An input of fewer than two characters after trimming is returned as given.
                return mappedDrive;
            }
        }

        /// <summary>
        /// Structure that contains information about a file object
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct SHFILEINFO
        {
            /// <summary>
            /// Handle to the icon that represents the file. You are responsible to delete this
            /// icon when no longer needed by calling Win32 function DestroyIcon
            /// </summary>
            public IntPtr hIcon;

            /// <summary>
            /// Index of the icon image within the system image list
            /// </summary>
            public int iIcon;

            /// <summary>
            /// Array of values showing the attributes of the object
            /// </summary>
            public uint dwAttributes;

            /// <summary>
            /// Defines a common MAX_PATH
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;

            /// <summary>
            /// Name of the file type
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        /// <summary>
        /// Structure that stores information about the recycle bin
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SHQUERYRBINFO
        {
            /// <summary>
            /// Size of the structur passed in to the function. It is not currently used.
            /// </summary>
            public uint cbSize;

            /// <summary>
            /// The total size, in bytes, of all the items contained in the Recycle Bin.
            /// </summary>
            public ulong i64Size;

            /// <summary>
            /// The total number of items contained in the Recycle Bin.
            /// </summary>
            public ulong i64NumItems;
        }

        /// <summary>
        /// Enumeration for the style on how to show a window
        /// </summary>
        public enum WindowShowStyle : uint
        {
            /// <summary>
            /// Hide the window
            /// </summary>
            Hide = 0,

            /// <summary>
            /// Brings the window and activate
            /// </summary>
            ShowNormal = 1,

            /// <summary>
            /// Show the window in its activated size and position
            /// </summary>
            Show = 5
        }
    }
}
