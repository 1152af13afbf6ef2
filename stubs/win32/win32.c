/*
 * win32.c - a stand-in for the Windows system libraries (user32.dll, kernel32.dll,
 * shell32.dll, ole32.dll) on Linux, for the program running under Mono.
 *
 * Built as libwin32.so beside ValviLix.exe (stubs/win32/win32.targets). ValviLix.exe.config
 * maps user32.dll, kernel32.dll and shell32.dll to it with Mono's <dllmap>. Mono reads that
 * map only for the exe's own [DllImport]s; the COM call is made by mscorlib, which looks
 * for "ole32.dll" by name. So this library is linked with the soname "ole32.dll": once the
 * exe has loaded it for one of its own calls (PeekMessage, at start-up), the dynamic loader
 * hands it out for that name as well.
 *
 * What each function does here:
 *   PeekMessage      No message here: Mono keeps the window messages of its X11 WinForms in
 *                    managed code, out of sight of native code. Returns 0 (queue empty).
 *   GetSysColor      Gives the colour from the table below; it starts with the highlight
 *   SetSysColors     colours of Mono's System.Drawing here. SetSysColors writes the table and
 *                    returns TRUE; Mono draws with its own theme, so the screen keeps its colours.
 *   GetSystemMenu    No window menu to reach: returns NULL.
 *   EnableMenuItem   No such menu item: returns -1, as Windows does then.
 *   DestroyIcon      Mono's System.Drawing makes icon handles of libgdiplus images, and an
 *                    Icon may still use the image behind one: frees nothing, returns TRUE.
 *   GetShortPathName No 8.3 names on Linux: the long path is the short path. Copies it and
 *                    returns its length, or, when the buffer is too small, the size it needs.
 *                    Mono passes CharSet.Auto strings on Linux as UTF-8 char *, so lengths
 *                    count bytes.
 *   FindExecutableA  No association database is read here: a file that does not exist gives
 *                    2 (SE_ERR_FNF), any other 31 (SE_ERR_NOASSOC), so the caller takes its
 *                    own "no associated program" way. lpDirectory is not read.
 *   CoCreateInstance Hands out one object that has IUnknown only. Mono aborts the whole
 *                    process when CoCreateInstance fails inside Activator.CreateInstance; with
 *                    this object the creation succeeds and the first call made on it throws an
 *                    exception, which the caller can catch.
 *
 * x86-64 has one calling convention, so no WINAPI markings are needed.
 */

#include <string.h>
#include <sys/stat.h>

#define COLOR_HIGHLIGHT     13
#define COLOR_HIGHLIGHTTEXT 14

/* COLORREF 0x00BBGGRR */
static unsigned int sys_colors[31] =
{
    [COLOR_HIGHLIGHT] = 0x00C56A31,
    [COLOR_HIGHLIGHTTEXT] = 0x00FFFFFF
};

int PeekMessage(void *lpMsg, void *hWnd, unsigned int wMsgFilterMin, unsigned int wMsgFilterMax, unsigned int wRemoveMsg)
{
    return 0;
}

unsigned int GetSysColor(int nIndex)
{
    if (nIndex < 0 || nIndex >= 31)
        return 0;
    return sys_colors[nIndex];
}

int SetSysColors(int cElements, const int *lpaElements, const unsigned int *lpaRgbValues)
{
    int i;

    for (i = 0; i < cElements; i++)
    {
        if (lpaElements[i] >= 0 && lpaElements[i] < 31)
            sys_colors[lpaElements[i]] = lpaRgbValues[i];
    }
    return 1;
}

void *GetSystemMenu(void *hWnd, int bRevert)
{
    return 0;
}

int EnableMenuItem(void *hMenu, unsigned int uIDEnableItem, unsigned int uEnable)
{
    return -1;
}

int DestroyIcon(void *hIcon)
{
    return 1;
}

unsigned int GetShortPathName(const char *lpszLongPath, char *lpszShortPath, unsigned int cchBuffer)
{
    unsigned int length = strlen(lpszLongPath);

    if (length >= cchBuffer)
        return length + 1;
    memcpy(lpszShortPath, lpszLongPath, length + 1);
    return length;
}

int FindExecutableA(const char *lpFile, const char *lpDirectory, char *lpResult)
{
    struct stat st;

    lpResult[0] = '\0';
    if (stat(lpFile, &st) != 0)
        return 2;
    return 31;
}

/* COM: one static object with IUnknown only */

typedef struct
{
    unsigned int Data1;
    unsigned short Data2;
    unsigned short Data3;
    unsigned char Data4[8];
} GUID;

typedef struct Unknown Unknown;

typedef struct
{
    int (*QueryInterface)(Unknown *self, const GUID *riid, void **ppv);
    unsigned int (*AddRef)(Unknown *self);
    unsigned int (*Release)(Unknown *self);
} UnknownVtbl;

struct Unknown
{
    const UnknownVtbl *lpVtbl;
};

static const GUID IID_IUnknown = { 0x00000000, 0x0000, 0x0000, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };

static int Unknown_QueryInterface(Unknown *self, const GUID *riid, void **ppv)
{
    if (memcmp(riid, &IID_IUnknown, sizeof(GUID)) == 0)
    {
        *ppv = self;
        return 0;
    }
    *ppv = 0;
    return (int)0x80004002; /* E_NOINTERFACE */
}

/* The object is static: counting references would free nothing. */
static unsigned int Unknown_AddRef(Unknown *self)
{
    return 1;
}

static unsigned int Unknown_Release(Unknown *self)
{
    return 1;
}

static const UnknownVtbl unknown_vtbl = { Unknown_QueryInterface, Unknown_AddRef, Unknown_Release };
static Unknown unknown = { &unknown_vtbl };

int CoCreateInstance(const GUID *rclsid, void *pUnkOuter, unsigned int dwClsContext, const GUID *riid, void **ppv)
{
    return Unknown_QueryInterface(&unknown, riid, ppv);
}
