/* Stands in for the kernel32, user32, shell32, shlwapi and mpr functions the programs import. */

#include <stdint.h>
#include <sys/stat.h>
#include <wctype.h>

typedef int32_t BOOL;
typedef uint32_t DWORD;
typedef uint16_t WCHAR;

#define ERROR_BAD_DEVICE 1200
#define ERROR_NOT_CONNECTED 2250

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

/* There are no shell icons or registered file types, so nothing is found. */
uintptr_t SHGetFileInfo(const WCHAR *pszPath, DWORD dwFileAttributes, void *psfi, DWORD cbFileInfo, DWORD uFlags)
{
    return 0;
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
