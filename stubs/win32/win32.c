/* Stands in for the kernel32, user32, gdi32, shell32, shlwapi and mpr functions the programs import. */

#include <dlfcn.h>
#include <stdint.h>
#include <sys/stat.h>
#include <wctype.h>

typedef int32_t BOOL;
typedef uint32_t DWORD;
typedef uint16_t WCHAR;

#define ERROR_BAD_DEVICE 1200
#define ERROR_NOT_CONNECTED 2250
#define SHGFI_SMALLICON 0x1
#define SHGFI_ICON 0x100
#define PixelFormat32bppARGB 0x26200A

/* 100-nanosecond intervals between 1601-01-01 and 1970-01-01. */
#define FILETIME_UNIX_EPOCH 116444736000000000ULL

typedef struct
{
    DWORD dwLowDateTime;
    DWORD dwHighDateTime;
} FILETIME;

typedef struct
{
    DWORD dwFileAttributes;
    FILETIME ftCreationTime;
    FILETIME ftLastAccessTime;
    FILETIME ftLastWriteTime;
    DWORD dwVolumeSerialNumber;
    DWORD nFileSizeHigh;
    DWORD nFileSizeLow;
    DWORD nNumberOfLinks;
    DWORD nFileIndexHigh;
    DWORD nFileIndexLow;
} BY_HANDLE_FILE_INFORMATION;

static int error_mode;

/* The process already writes to the terminal it was started from. */
BOOL AttachConsole(DWORD dwProcessId)
{
    return 1;
}

int SetErrorMode(int uMode)
{
    int previous = error_mode;
    error_mode = uMode;
    return previous;
}

static FILETIME to_filetime(struct timespec ts)
{
    uint64_t t = FILETIME_UNIX_EPOCH + (uint64_t)ts.tv_sec * 10000000ULL + (uint64_t)ts.tv_nsec / 100;
    FILETIME ft = { (DWORD)t, (DWORD)(t >> 32) };
    return ft;
}

/* The handle of a FileStream is the file descriptor here; the device and inode identify the file. */
BOOL GetFileInformationByHandle(intptr_t hFile, BY_HANDLE_FILE_INFORMATION *info)
{
    struct stat st;
    if (fstat((int)hFile, &st) != 0)
        return 0;

    info->dwFileAttributes = S_ISDIR(st.st_mode) ? 0x10 : 0x80;
    if (!(st.st_mode & S_IWUSR))
        info->dwFileAttributes |= 0x1;
    info->ftCreationTime = to_filetime(st.st_ctim);
    info->ftLastAccessTime = to_filetime(st.st_atim);
    info->ftLastWriteTime = to_filetime(st.st_mtim);
    info->dwVolumeSerialNumber = (DWORD)st.st_dev;
    info->nFileSizeHigh = (DWORD)((uint64_t)st.st_size >> 32);
    info->nFileSizeLow = (DWORD)st.st_size;
    info->nNumberOfLinks = (DWORD)st.st_nlink;
    info->nFileIndexHigh = (DWORD)((uint64_t)st.st_ino >> 32);
    info->nFileIndexLow = (DWORD)st.st_ino;
    return 1;
}

/* Registered messages take ids from 0xC000 to 0xFFFF. The id is a hash of the name, compared
   without case, so every process gets the same id for the same name. */
int RegisterWindowMessage(const WCHAR *lpString)
{
    uint32_t hash = 2166136261u;
    if (lpString == 0 || *lpString == 0)
        return 0;
    for (; *lpString; lpString++)
    {
        hash ^= (uint32_t)towupper(*lpString);
        hash *= 16777619u;
    }
    return 0xC000 + (int)((hash ^ (hash >> 14)) & 0x3FFF);
}

/* Window state belongs to the X server here; these only report success. */
BOOL MessageBeep(DWORD uType)
{
    return 1;
}

BOOL ShowWindow(intptr_t hWnd, int nCmdShow)
{
    return 1;
}

BOOL SetForegroundWindow(intptr_t hWnd)
{
    return 1;
}

BOOL PostMessage(intptr_t hWnd, int Msg, intptr_t wParam, intptr_t lParam)
{
    return 1;
}

/* No window belongs to a known process, as for a handle that is not a window. */
DWORD GetWindowThreadProcessId(intptr_t hWnd, DWORD *lpdwProcessId)
{
    if (lpdwProcessId)
        *lpdwProcessId = 0;
    return 0;
}

/* Mono's System.Drawing takes an icon handle for a GDI+ image of libgdiplus (Icon.FromHandle copies
   it), so the icons handed out here are made there. */
static void *gdiplus(const char *name)
{
    static void *library;
    if (library == 0)
        library = dlopen("libgdiplus.so.0", RTLD_NOW);
    return library ? dlsym(library, name) : 0;
}

/* There are no registered file types, so no type name is found, and every file gets the same icon:
   a plain page, white with a grey edge. hIcon is the first member of the SHFILEINFO it fills. */
uintptr_t SHGetFileInfo(const WCHAR *pszPath, DWORD dwFileAttributes, uintptr_t *psfi, DWORD cbFileInfo, DWORD uFlags)
{
    int (*from_scan0)(int, int, int, int, void *, void **) = gdiplus("GdipCreateBitmapFromScan0");
    int (*to_icon)(void *, uintptr_t *) = gdiplus("GdipCreateHICONFromBitmap");
    int (*dispose)(void *) = gdiplus("GdipDisposeImage");
    int size = (uFlags & SHGFI_SMALLICON) ? 16 : 32, x, y;
    uint32_t pixels[32 * 32];
    void *bitmap = 0;

    if (!(uFlags & SHGFI_ICON) || from_scan0 == 0)
        return 0;
    for (y = 0; y < size; y++)
        for (x = 0; x < size; x++)
        {
            int left = size / 8, right = size - size / 8 - 1;
            pixels[y * size + x] = x < left || x > right ? 0
                : x == left || x == right || y == 0 || y == size - 1 ? 0xFF808080 : 0xFFFFFFFF;
        }
    psfi[0] = 0;
    if (from_scan0(size, size, size * 4, PixelFormat32bppARGB, pixels, &bitmap) != 0)
        return 0;
    to_icon(bitmap, &psfi[0]);
    dispose(bitmap);
    return psfi[0] != 0;
}

/* Frees an icon that SHGetFileInfo handed out. */
BOOL DestroyIcon(uintptr_t hIcon)
{
    int (*dispose)(void *) = gdiplus("GdipDisposeImage");
    return hIcon != 0 && dispose != 0 && dispose((void *)hIcon) == 0;
}

/* No drive letter is a mapped network drive; anything else is not a device name. */
DWORD WNetGetConnection(const WCHAR *lpLocalName, WCHAR *lpRemoteName, int *lpnLength)
{
    if (lpLocalName && iswalpha(lpLocalName[0]) && lpLocalName[1] == ':' && lpLocalName[2] == 0)
        return ERROR_NOT_CONNECTED;
    return ERROR_BAD_DEVICE;
}

static int is_digit(WCHAR c)
{
    return c >= '0' && c <= '9';
}

/* Compares without case, with runs of digits compared by their value: "a2" before "a10". */
int StrCmpLogicalW(const WCHAR *psz1, const WCHAR *psz2)
{
    static const WCHAR empty = 0;
    if (psz1 == 0)
        psz1 = &empty;
    if (psz2 == 0)
        psz2 = &empty;
    while (*psz1 && *psz2)
    {
        if (is_digit(*psz1) && is_digit(*psz2))
        {
            const WCHAR *end1, *end2;
            while (*psz1 == '0' && is_digit(psz1[1]))
                psz1++;
            while (*psz2 == '0' && is_digit(psz2[1]))
                psz2++;
            for (end1 = psz1; is_digit(*end1); end1++);
            for (end2 = psz2; is_digit(*end2); end2++);
            if (end1 - psz1 != end2 - psz2)
                return end1 - psz1 < end2 - psz2 ? -1 : 1;
            for (; psz1 < end1; psz1++, psz2++)
            {
                if (*psz1 != *psz2)
                    return *psz1 < *psz2 ? -1 : 1;
            }
        }
        else
        {
            wint_t c1 = towlower(*psz1), c2 = towlower(*psz2);
            if (c1 != c2)
                return c1 < c2 ? -1 : 1;
            psz1++;
            psz2++;
        }
    }
    if (*psz1)
        return 1;
    if (*psz2)
        return -1;
    return 0;
}
