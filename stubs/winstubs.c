/*
 * Stand-in for the Windows system DLLs user32.dll, gdi32.dll, kernel32.dll and avifil32.dll,
 * exporting only the entry points LowLevelGraphics.dll calls (CGraphics, ImageTools.BitBlt,
 * UnsafeHelper.MoveMemory). Mono finds it through the <dllmap>s in LowLevelGraphics.dll.config.
 *
 * A window handle is an X11 window id (the desktop window is the root window of $DISPLAY), which is
 * also what Mono's Graphics.FromHwnd takes. A bitmap handle is a libgdiplus GpBitmap*, which is what
 * Mono's Image.FromHbitmap accepts. A device context is a small struct made here; BitBlt also
 * accepts a GpGraphics* as destination (what Graphics.GetHdc returns on Mono).
 * The AVI entry points only open and close the file (AviReader reads nothing more).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

/* libgdiplus flat API (libgdiplus.so.0) */
typedef int GpStatus;
extern GpStatus GdipCreateBitmapFromScan0(int width, int height, int stride, int format, unsigned char *scan0, void **bitmap);
extern GpStatus GdipGetImageGraphicsContext(void *image, void **graphics);
extern GpStatus GdipDrawImageRectI(void *graphics, void *image, int x, int y, int width, int height);
extern GpStatus GdipDeleteGraphics(void *graphics);
extern GpStatus GdipDisposeImage(void *image);
extern GpStatus GdipReleaseDC(void *graphics, void *hdc);
extern GpStatus GdipGetDC(void *graphics, void **hdc);
typedef struct { unsigned int GdiplusVersion; void *DebugEventCallback; int SuppressBackgroundThread, SuppressExternalCodecs; } GdiplusStartupInput;
extern GpStatus GdiplusStartup(uintptr_t *token, const GdiplusStartupInput *input, void *output);

#define PixelFormat32bppARGB 0x26200A
#define DC_MAGIC 0x57444321

typedef struct WinDC {
    unsigned int magic;
    Window window;          /* window DC: the X window; memory DC: 0 */
    int is_memory;
    void *bitmap;           /* memory DC: selected GpBitmap* */
    struct WinDC *next;
} WinDC;

typedef struct { int left, top, right, bottom; } RECT;
typedef struct {
    unsigned int cbSize;
    RECT rcWindow;
    RECT rcClient;
    unsigned int dwStyle, dwExStyle, dwWindowStatus, cxWindowBorders, cyWindowBorders;
    unsigned short atomWindowType, wCreatorVersion;
} WINDOWINFO;

static Display *s_display = NULL;
static WinDC *s_dcs = NULL;

static Display *display(void)
{
    if (!s_display)
        s_display = XOpenDisplay(NULL);
    return s_display;
}

/* X errors (a window that is gone, an area off the screen) fail the call instead of ending the
 * process; the previous handler is put back afterwards. */
static int s_x_error = 0;
static int (*s_previous_handler)(Display *, XErrorEvent *) = NULL;

static int on_x_error(Display *d, XErrorEvent *e)
{
    s_x_error = 1;
    return 0;
}

static void trap_x_errors(void)
{
    s_x_error = 0;
    s_previous_handler = XSetErrorHandler(on_x_error);
}

static int untrap_x_errors(void)
{
    XSync(display(), False);
    XSetErrorHandler(s_previous_handler);
    return s_x_error;
}

static WinDC *find_dc(void *hdc)
{
    WinDC *dc;
    for (dc = s_dcs; dc; dc = dc->next)
        if ((void *)dc == hdc)
            return dc;
    return NULL;
}

static WinDC *new_dc(Window window, int is_memory)
{
    WinDC *dc = calloc(1, sizeof(WinDC));
    dc->magic = DC_MAGIC;
    dc->window = window;
    dc->is_memory = is_memory;
    dc->next = s_dcs;
    s_dcs = dc;
    return dc;
}

static int free_dc(void *hdc)
{
    WinDC **p;
    for (p = &s_dcs; *p; p = &(*p)->next) {
        if ((void *)*p == hdc) {
            WinDC *dc = *p;
            *p = dc->next;
            free(dc);
            return 1;
        }
    }
    return 0;
}

/* ---------------- user32 ---------------- */

void *GetDesktopWindow(void)
{
    Display *d = display();
    return d ? (void *)(uintptr_t)DefaultRootWindow(d) : NULL;
}

void *GetDC(void *hwnd)
{
    Display *d = display();
    if (!d)
        return NULL;
    return new_dc(hwnd ? (Window)(uintptr_t)hwnd : DefaultRootWindow(d), 0);
}

void *GetWindowDC(void *hwnd)
{
    return GetDC(hwnd);
}

int ReleaseDC(void *hwnd, void *hdc)
{
    return free_dc(hdc);
}

/* SM_CXSCREEN = 0, SM_CYSCREEN = 1 */
int GetSystemMetrics(int index)
{
    Display *d = display();
    if (!d)
        return 0;
    if (index == 0)
        return DisplayWidth(d, DefaultScreen(d));
    if (index == 1)
        return DisplayHeight(d, DefaultScreen(d));
    return 0;
}

static Window find_by_name(Display *d, Window w, const char *name)
{
    char *wm_name = NULL;
    Window root, parent, *children = NULL, found = 0;
    unsigned int n, i;
    if (XFetchName(d, w, &wm_name) && wm_name) {
        int same = strcmp(wm_name, name) == 0;
        XFree(wm_name);
        if (same)
            return w;
    }
    if (XQueryTree(d, w, &root, &parent, &children, &n)) {
        for (i = 0; i < n && !found; i++)
            found = find_by_name(d, children[i], name);
        if (children)
            XFree(children);
    }
    return found;
}

/* Only the window title is matched; the class name is not looked at. */
void *FindWindowA(const char *class_name, const char *window_name)
{
    Display *d = display();
    if (!d || !window_name)
        return NULL;
    return (void *)(uintptr_t)find_by_name(d, DefaultRootWindow(d), window_name);
}

void *FindWindow(const char *class_name, const char *window_name)
{
    return FindWindowA(class_name, window_name);
}

int GetWindowInfo(void *hwnd, WINDOWINFO *info)
{
    Display *d = display();
    XWindowAttributes attributes;
    Window child;
    int x = 0, y = 0;
    int ok;
    if (!d || !hwnd)
        return 0;
    trap_x_errors();
    ok = XGetWindowAttributes(d, (Window)(uintptr_t)hwnd, &attributes)
        && XTranslateCoordinates(d, (Window)(uintptr_t)hwnd, DefaultRootWindow(d), 0, 0, &x, &y, &child);
    if (untrap_x_errors() || !ok)
        return 0;
    info->rcWindow.left = x;
    info->rcWindow.top = y;
    info->rcWindow.right = x + attributes.width;
    info->rcWindow.bottom = y + attributes.height;
    info->rcClient = info->rcWindow;
    info->cxWindowBorders = info->cyWindowBorders = attributes.border_width;
    info->dwWindowStatus = 0;
    return 1;
}

/* ---------------- gdi32 ---------------- */

void *CreateCompatibleDC(void *hdc)
{
    return new_dc(0, 1);
}

void *CreateCompatibleBitmap(void *hdc, int width, int height)
{
    void *bitmap = NULL;
    static uintptr_t token = 0;
    GdiplusStartupInput input = { 1, NULL, 0, 0 };
    if (width <= 0 || height <= 0)
        return NULL;
    /* GDI+ is started here when no System.Drawing call has started it yet, as Windows' gdi32
     * needs no start. */
    if (!token && GdiplusStartup(&token, &input, NULL) != 0)
        return NULL;
    if (GdipCreateBitmapFromScan0(width, height, 0, PixelFormat32bppARGB, NULL, &bitmap) != 0)
        return NULL;
    return bitmap;
}

void *SelectObject(void *hdc, void *object)
{
    WinDC *dc = find_dc(hdc);
    void *previous;
    if (!dc)
        return NULL;
    previous = dc->bitmap;
    dc->bitmap = object;
    return previous;
}

int DeleteDC(void *hdc)
{
    return free_dc(hdc);
}

int DeleteObject(void *object)
{
    return object && GdipDisposeImage(object) == 0;
}

/* Reads an area of an X window as 32 bpp ARGB rows. */
static unsigned int *read_window(Window window, int x, int y, int width, int height)
{
    Display *d = display();
    XImage *image;
    unsigned int *pixels;
    int i, j;
    if (!d)
        return NULL;
    trap_x_errors();
    image = XGetImage(d, window, x, y, width, height, AllPlanes, ZPixmap);
    if (untrap_x_errors() && image) {
        XDestroyImage(image);
        image = NULL;
    }
    if (!image)
        return NULL;
    pixels = malloc((size_t)width * height * 4);
    if (!image->red_mask || !image->green_mask || !image->blue_mask) {
        /* a visual with a colour map (8 bit): look each pixel value up */
        XWindowAttributes attributes;
        XColor color;
        XGetWindowAttributes(d, window, &attributes);
        for (j = 0; j < height; j++) {
            for (i = 0; i < width; i++) {
                color.pixel = XGetPixel(image, i, j);
                XQueryColor(d, attributes.colormap ? attributes.colormap : DefaultColormap(d, DefaultScreen(d)), &color);
                pixels[j * width + i] = 0xFF000000u | ((color.red >> 8) << 16) | ((color.green >> 8) << 8) | (color.blue >> 8);
            }
        }
        XDestroyImage(image);
        return pixels;
    }
    for (j = 0; j < height; j++) {
        for (i = 0; i < width; i++) {
            unsigned long p = XGetPixel(image, i, j);
            unsigned int r = (p & image->red_mask) >> __builtin_ctzl(image->red_mask);
            unsigned int g = (p & image->green_mask) >> __builtin_ctzl(image->green_mask);
            unsigned int b = (p & image->blue_mask) >> __builtin_ctzl(image->blue_mask);
            pixels[j * width + i] = 0xFF000000u | (r << 16) | (g << 8) | b;
        }
    }
    XDestroyImage(image);
    return pixels;
}

/* Copies from a window DC into a memory DC's bitmap or into a GpGraphics (Graphics.GetHdc).
 * Only SRCCOPY is done. */
int BitBlt(void *hdc_dest, int x_dest, int y_dest, int width, int height, void *hdc_src, int x_src, int y_src, unsigned int rop)
{
    WinDC *src = find_dc(hdc_src), *dest = find_dc(hdc_dest);
    unsigned int *pixels;
    void *source_bitmap = NULL, *graphics = NULL;
    int ok = 0;

    if (!src || src->is_memory || width <= 0 || height <= 0)
        return 0;
    pixels = read_window(src->window, x_src, y_src, width, height);
    if (!pixels)
        return 0;
    if (GdipCreateBitmapFromScan0(width, height, width * 4, PixelFormat32bppARGB, (unsigned char *)pixels, &source_bitmap) == 0) {
        if (dest) {
            if (dest->bitmap && GdipGetImageGraphicsContext(dest->bitmap, &graphics) == 0) {
                ok = GdipDrawImageRectI(graphics, source_bitmap, x_dest, y_dest, width, height) == 0;
                GdipDeleteGraphics(graphics);
            }
        } else if (hdc_dest) {
            /* A GpGraphics* handed out by GdipGetDC is busy until released: release, draw, take again. */
            void *hdc = NULL;
            GdipReleaseDC(hdc_dest, hdc_dest);
            ok = GdipDrawImageRectI(hdc_dest, source_bitmap, x_dest, y_dest, width, height) == 0;
            GdipGetDC(hdc_dest, &hdc);
        }
        GdipDisposeImage(source_bitmap);
    }
    free(pixels);
    return ok;
}

/* ---------------- kernel32 ---------------- */

void RtlMoveMemory(void *dest, const void *src, int size)
{
    memmove(dest, src, size);
}

/* ---------------- avifil32 ---------------- */

void AVIFileInit(void)
{
}

void AVIFileExit(void)
{
}

/* The file handle is the opened FILE*; 0 is AVIERR_OK, 0x80044066 AVIERR_FILEOPEN. */
int AVIFileOpen(void **file, const char *name, unsigned int mode, void *handler)
{
    FILE *f = fopen(name, (mode & 3) ? "r+b" : "rb");
    *file = f;
    return f ? 0 : (int)0x80044066u;
}

int AVIFileRelease(void *file)
{
    if (file)
        fclose((FILE *)file);
    return 0;
}

int AVIStreamRelease(void *stream)
{
    return 0;
}

int AVIStreamGetFrameClose(void *get_frame)
{
    return 0;
}
