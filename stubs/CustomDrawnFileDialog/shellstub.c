/*
 * Stand-in for the Windows host DLLs shell32.dll and user32.dll, as far as CustomDrawnFileDialog calls them
 * (Shell32.SHGetFileInfo, DLLFunction.ShellExecute, User32.DestroyIcon). Built by CustomDrawnFileDialog.csproj
 * into libshellstub.so; CustomDrawnFileDialog.dll.config maps shell32.dll and User32.dll to it (Mono <dllmap>).
 *
 * An icon handle is a libgdiplus GpBitmap*, which Mono's Icon.FromHandle accepts. SHGetFileInfo draws the icon:
 * a folder for FILE_ATTRIBUTE_DIRECTORY, else a page whose band colour follows the file's extension, 16x16 with
 * SHGFI_SMALLICON, else 32x32. ShellExecute hands the file to xdg-open. DestroyIcon disposes the bitmap.
 */
#include <spawn.h>
#include <stdint.h>
#include <string.h>
#include <strings.h>
#include <sys/types.h>

extern char **environ;

/* libgdiplus */
typedef void GpBitmap;
extern int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, unsigned char *scan0, GpBitmap **bitmap);
extern int GdipBitmapSetPixel(GpBitmap *bitmap, int x, int y, uint32_t argb);
extern int GdipDisposeImage(GpBitmap *image);
#define PixelFormat32bppARGB 0x26200A

#define SHGFI_ICON 0x100
#define SHGFI_SMALLICON 0x1
#define FILE_ATTRIBUTE_DIRECTORY 0x10

typedef struct {
    void *hIcon;
    int iIcon;
    uint32_t dwAttributes;
    char szDisplayName[260];
    char szTypeName[80];
} SHFILEINFO;

static uint32_t ExtensionColor(const char *path)
{
    const char *dot = path ? strrchr(path, '.') : NULL;
    uint32_t h = 2166136261u;
    if (dot == NULL || strchr(dot, '/') || strchr(dot, '\\'))
        return 0xFF808080;
    for (const char *p = dot + 1; *p; p++)
        h = (h ^ (uint32_t)(*p | 0x20)) * 16777619u;
    return 0xFF000000 | (h & 0x00BFBFBF) | 0x00202020;
}

static GpBitmap *DrawIcon(int size, int folder, uint32_t band)
{
    GpBitmap *bmp = NULL;
    if (GdipCreateBitmapFromScan0(size, size, 0, PixelFormat32bppARGB, NULL, &bmp) != 0)
        return NULL;
    int u = size / 16;
    for (int y = 0; y < size; y++)
        for (int x = 0; x < size; x++)
        {
            uint32_t c = 0x00000000;
            if (folder)
            {
                int tab = y >= 2 * u && y < 4 * u && x >= u && x < 7 * u;
                int body = y >= 4 * u && y < 14 * u && x >= u && x < 15 * u;
                int edge = body && (y == 4 * u || y == 14 * u - 1 || x == u || x == 15 * u - 1);
                if (tab || edge) c = 0xFFB08000;
                else if (body) c = 0xFFF0C840;
            }
            else
            {
                int page = x >= 3 * u && x < 13 * u && y >= u && y < 15 * u && (x - 9 * u) <= (y - u) + 0;
                int edge = page && (x == 3 * u || x == 13 * u - 1 || y == u || y == 15 * u - 1 || (x - 9 * u) == (y - u));
                if (edge) c = 0xFF606060;
                else if (page) c = (y >= 9 * u && y < 12 * u) ? band : 0xFFFFFFFF;
            }
            GdipBitmapSetPixel(bmp, x, y, c);
        }
    return bmp;
}

/* shell32.dll */
void *SHGetFileInfo(const char *pszPath, uint32_t dwFileAttributes, SHFILEINFO *psfi, uint32_t cbFileInfo, uint32_t uFlags)
{
    SHFILEINFO info;
    memset(&info, 0, sizeof(info));
    info.dwAttributes = dwFileAttributes;
    if (pszPath != NULL)
    {
        const char *name = pszPath + strlen(pszPath);
        while (name > pszPath && name[-1] != '/' && name[-1] != '\\') name--;
        strncpy(info.szDisplayName, name, sizeof(info.szDisplayName) - 1);
    }
    if (uFlags & SHGFI_ICON)
        info.hIcon = DrawIcon((uFlags & SHGFI_SMALLICON) ? 16 : 32, (dwFileAttributes & FILE_ATTRIBUTE_DIRECTORY) != 0,
                              ExtensionColor(pszPath));
    memcpy(psfi, &info, cbFileInfo < sizeof(info) ? cbFileInfo : sizeof(info));
    return (void *)(intptr_t)(info.hIcon != NULL || !(uFlags & SHGFI_ICON));
}

void *ShellExecute(void *hwnd, const char *lpOperation, const char *lpFile, const char *lpParameters,
                   const char *lpDirectory, int nShowCmd)
{
    pid_t pid;
    char *argv[] = { "xdg-open", (char *)lpFile, NULL };
    if (lpFile == NULL || posix_spawnp(&pid, "xdg-open", NULL, NULL, argv, environ) != 0)
        return (void *)31; /* SE_ERR_NOASSOC */
    return (void *)42;
}

/* user32.dll */
int DestroyIcon(void *hIcon)
{
    return hIcon != NULL && GdipDisposeImage(hIcon) == 0;
}
