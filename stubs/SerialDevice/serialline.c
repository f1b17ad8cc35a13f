/*
 * Stands in for the modem-control lines (DTR, RTS, CTS, DSR, CD) of the serial port hardware
 * this machine lacks. Mono's SerialPort sets DTR and RTS when it opens a port (ioctl TIOCMGET /
 * TIOCMSET); a pseudo-terminal has no such lines and answers ENOTTY, so the open fails with
 * "Inappropriate ioctl for device". Preloaded (LD_PRELOAD) into the process that opens the port,
 * this library keeps the line states for such a terminal, so the open goes through; every other
 * ioctl goes to the C library unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>
#include <unistd.h>

/* the lines a connected device holds up */
static int m_nLines = TIOCM_DSR | TIOCM_CTS | TIOCM_CD;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *arg;
    int nResult;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (real_ioctl == NULL)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    nResult = real_ioctl(fd, request, arg);
    if (nResult == -1 && errno == ENOTTY && isatty(fd))
    {
        switch (request)
        {
            case TIOCMGET: *(int *)arg = m_nLines; return 0;
            case TIOCMSET: m_nLines = *(int *)arg; return 0;
            case TIOCMBIS: m_nLines |= *(int *)arg; return 0;
            case TIOCMBIC: m_nLines &= ~*(int *)arg; return 0;
        }
    }
    return nResult;
}
