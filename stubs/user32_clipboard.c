/*
 * Stand-in for user32.dll's clipboard-viewer chain (Windows host code), used by
 * CommonLib's Win32API.Win32.User32 / ClipboardMonitor under Mono on X11.
 * Exports SetClipboardViewer, ChangeClipboardChain and SendMessage (SendMessageA/W).
 * A window handle of Mono's Windows Forms is an X window id; a message reaches the window as
 * the X ClientMessage Mono's own PostMessage uses ("_SWF_PostMessageAtom", data = hwnd, msg,
 * wParam, lParam). A thread watches the CLIPBOARD selection (XFixes) and sends
 * WM_DRAWCLIPBOARD to the first viewer of the chain each time the clipboard is set (owner
 * changes less than 50 ms apart are one setting: Mono clears and sets the owner several times
 * for one Clipboard.SetText, and the server's clock may tick between them).
 * Built by CommonLib/CommonLib.csproj; mapped by CommonLib.dll.config.
 */
#include <X11/Xlib.h>
#include <X11/extensions/Xfixes.h>
#include <pthread.h>
#include <string.h>
#include <unistd.h>

#define WM_DRAWCLIPBOARD 0x0308
#define WM_CHANGECBCHAIN 0x030D

static pthread_mutex_t s_lock = PTHREAD_MUTEX_INITIALIZER;
static Display *s_display = NULL;
static Atom s_postAtom;
static Window s_firstViewer = 0;
static int s_watching = 0;
/* set once the watching thread listens, so a clipboard set right after SetClipboardViewer is seen */
static volatile int s_listening = 0;

static void post(Display *display, long hwnd, long msg, long wParam, long lParam)
{
    XEvent ev;
    memset(&ev, 0, sizeof(ev));
    ev.xclient.type = ClientMessage;
    ev.xclient.window = (Window)hwnd;
    ev.xclient.message_type = s_postAtom;
    ev.xclient.format = 32;
    ev.xclient.data.l[0] = hwnd;
    ev.xclient.data.l[1] = msg;
    ev.xclient.data.l[2] = wParam;
    ev.xclient.data.l[3] = lParam;
    XSendEvent(display, (Window)hwnd, False, NoEventMask, &ev);
    XFlush(display);
}

static void *watch_clipboard(void *arg)
{
    Display *display = XOpenDisplay(NULL);
    int eventBase, errorBase;
    XEvent ev;
    Time lastSet = CurrentTime;
    (void)arg;
    if (display == NULL || !XFixesQueryExtension(display, &eventBase, &errorBase))
    {
        s_listening = 1;
        return NULL;
    }
    XFixesSelectSelectionInput(display, DefaultRootWindow(display),
                               XInternAtom(display, "CLIPBOARD", False),
                               XFixesSetSelectionOwnerNotifyMask);
    XSync(display, False);
    s_listening = 1;
    for (;;)
    {
        XNextEvent(display, &ev);
        if (ev.type == eventBase + XFixesSelectionNotify)
        {
            Time set = ((XFixesSelectionNotifyEvent *)&ev)->selection_timestamp;
            if (lastSet == CurrentTime || set - lastSet >= 50)
            {
                pthread_mutex_lock(&s_lock);
                if (s_firstViewer != 0)
                    post(display, (long)s_firstViewer, WM_DRAWCLIPBOARD, 0, 0);
                pthread_mutex_unlock(&s_lock);
            }
            lastSet = set;
        }
    }
    return NULL;
}

static int open_display(void)
{
    if (s_display == NULL)
    {
        XInitThreads();
        s_display = XOpenDisplay(NULL);
        if (s_display == NULL)
            return 0;
        s_postAtom = XInternAtom(s_display, "_SWF_PostMessageAtom", False);
    }
    return 1;
}

/* Makes hWnd the first viewer; returns the previous first viewer (the next one in the chain). */
void *SetClipboardViewer(void *hWnd)
{
    Window previous;
    pthread_t thread;
    pthread_mutex_lock(&s_lock);
    if (!open_display())
    {
        pthread_mutex_unlock(&s_lock);
        return NULL;
    }
    previous = s_firstViewer;
    s_firstViewer = (Window)hWnd;
    if (!s_watching && pthread_create(&thread, NULL, watch_clipboard, NULL) == 0)
    {
        pthread_detach(thread);
        s_watching = 1;
        for (int i = 0; i < 400 && !s_listening; i++)
            usleep(5000);
    }
    pthread_mutex_unlock(&s_lock);
    return (void *)previous;
}

/* Removes hWndRemove: the first viewer becomes hWndNewNext, any other window in the chain is
 * told through WM_CHANGECBCHAIN sent to the first viewer. */
int ChangeClipboardChain(void *hWndRemove, void *hWndNewNext)
{
    pthread_mutex_lock(&s_lock);
    if (s_display == NULL)
    {
        pthread_mutex_unlock(&s_lock);
        return 0;
    }
    if (s_firstViewer == (Window)hWndRemove)
        s_firstViewer = (Window)hWndNewNext;
    else if (s_firstViewer != 0)
        post(s_display, (long)s_firstViewer, WM_CHANGECBCHAIN, (long)hWndRemove, (long)hWndNewNext);
    pthread_mutex_unlock(&s_lock);
    return 1;
}

/* Delivers the message to the window's queue; a null window receives nothing. */
int SendMessage(void *hwnd, int wMsg, void *wParam, void *lParam)
{
    pthread_mutex_lock(&s_lock);
    if (hwnd != NULL && open_display())
        post(s_display, (long)hwnd, wMsg, (long)wParam, (long)lParam);
    pthread_mutex_unlock(&s_lock);
    return 0;
}
int SendMessageA(void *hwnd, int wMsg, void *wParam, void *lParam) { return SendMessage(hwnd, wMsg, wParam, lParam); }
int SendMessageW(void *hwnd, int wMsg, void *wParam, void *lParam) { return SendMessage(hwnd, wMsg, wParam, lParam); }
