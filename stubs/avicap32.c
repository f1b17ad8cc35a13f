/*
 * Stand-in for the Windows video capture DLL avicap32.dll (and the two user32.dll entry points
 * the capture window takes: SendMessageA, DestroyWindow), for a webcam this machine lacks.
 * Used by LowLevelGraphics.ImageAcquiring.FormCapture; Mono finds it through the <dllmap>s in
 * LowLevelGraphics.ImageAcquiring.dll.config.
 *
 * Driver 0 is a camera that delivers 320x240 frames: eight colour bars that move one bar width
 * to the right with every grabbed frame, and a white bar at the bottom as long as the number of
 * frames grabbed so far (mod 320). WM_CAP_FILE_SAVEDIBA writes the last grabbed frame as a
 * 24-bit BMP file.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

#define WM_USER 0x400
#define WM_CAP_DRIVER_CONNECT (WM_USER + 10)
#define WM_CAP_DRIVER_DISCONNECT (WM_USER + 11)
#define WM_CAP_FILE_SAVEDIBA (WM_USER + 25)
#define WM_CAP_GRAB_FRAME (WM_USER + 60)
#define WM_CAP_GRAB_FRAME_NOSTOP (WM_USER + 61)

#define FRAME_WIDTH 320
#define FRAME_HEIGHT 240
#define CAP_MAGIC 0x43415057

typedef struct {
    unsigned int magic;
    int connected;
    unsigned int frames;
    unsigned char pixels[FRAME_WIDTH * FRAME_HEIGHT * 3]; /* BGR, top row first */
} CapWindow;

static const unsigned char bars[8][3] = { /* B, G, R */
    {255, 255, 255}, {0, 255, 255}, {255, 255, 0}, {0, 255, 0},
    {255, 0, 255}, {0, 0, 255}, {255, 0, 0}, {0, 0, 0}
};

int capGetDriverDescriptionA(unsigned short wDriverIndex, char *lpszName, int cbName, char *lpszVer, int cbVer)
{
    if (wDriverIndex != 0) return 0;
    if (lpszName && cbName > 0) snprintf(lpszName, cbName, "%s", "Stand-in camera (stubs/avicap32.c)");
    if (lpszVer && cbVer > 0) snprintf(lpszVer, cbVer, "%s", "1.0");
    return 1;
}

void *capCreateCaptureWindowA(const char *lpszWindowName, int dwStyle, int x, int y, int nWidth, int nHeight, void *hwndParent, int nID)
{
    CapWindow *cap = calloc(1, sizeof(CapWindow));
    cap->magic = CAP_MAGIC;
    return cap;
}

static void grab(CapWindow *cap)
{
    int shift = cap->frames % 8;
    int bar_width = FRAME_WIDTH / 8;
    int length = cap->frames % FRAME_WIDTH;
    for (int y = 0; y < FRAME_HEIGHT; y++) {
        for (int x = 0; x < FRAME_WIDTH; x++) {
            unsigned char *p = cap->pixels + (y * FRAME_WIDTH + x) * 3;
            if (y >= FRAME_HEIGHT - 16) {
                unsigned char v = x < length ? 255 : 0;
                p[0] = p[1] = p[2] = v;
            } else {
                const unsigned char *c = bars[(x / bar_width + 8 - shift) % 8];
                p[0] = c[0]; p[1] = c[1]; p[2] = c[2];
            }
        }
    }
    cap->frames++;
}

static void put32(unsigned char *b, uint32_t v) { b[0] = v; b[1] = v >> 8; b[2] = v >> 16; b[3] = v >> 24; }

static int save_dib(CapWindow *cap, const char *path)
{
    int row = FRAME_WIDTH * 3; /* 960, a multiple of 4 */
    uint32_t size = 54 + row * FRAME_HEIGHT;
    unsigned char header[54];
    memset(header, 0, sizeof(header));
    header[0] = 'B'; header[1] = 'M';
    put32(header + 2, size);
    put32(header + 10, 54);
    put32(header + 14, 40);
    put32(header + 18, FRAME_WIDTH);
    put32(header + 22, FRAME_HEIGHT);
    header[26] = 1; header[28] = 24;
    put32(header + 34, row * FRAME_HEIGHT);
    FILE *f = fopen(path, "wb");
    if (!f) return 0;
    fwrite(header, 1, sizeof(header), f);
    for (int y = FRAME_HEIGHT - 1; y >= 0; y--) /* bottom-up rows */
        fwrite(cap->pixels + y * row, 1, row, f);
    fclose(f);
    return 1;
}

intptr_t SendMessageA(void *hWnd, unsigned int msg, intptr_t wParam, intptr_t lParam)
{
    CapWindow *cap = hWnd;
    if (!cap || cap->magic != CAP_MAGIC) return 0;
    switch (msg) {
    case WM_CAP_DRIVER_CONNECT:
        cap->connected = wParam == 0;
        return cap->connected;
    case WM_CAP_DRIVER_DISCONNECT:
        cap->connected = 0;
        return 1;
    case WM_CAP_GRAB_FRAME:
    case WM_CAP_GRAB_FRAME_NOSTOP:
        if (!cap->connected) return 0;
        grab(cap);
        return 1;
    case WM_CAP_FILE_SAVEDIBA:
        if (!cap->connected || cap->frames == 0 || !lParam) return 0;
        return save_dib(cap, (const char *)lParam);
    }
    return 0;
}

int DestroyWindow(void *hWnd)
{
    CapWindow *cap = hWnd;
    if (!cap || cap->magic != CAP_MAGIC) return 0;
    cap->magic = 0;
    free(cap);
    return 1;
}
