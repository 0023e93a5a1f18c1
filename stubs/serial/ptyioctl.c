/*
 * Stand-in for the modem control lines of a real serial port (GUIDE section 3).
 * Mono's SerialPort sets RTS/DTR while opening a port; a pty has no modem lines, so those
 * ioctls fail with "Inappropriate ioctl for device". Preloaded (LD_PRELOAD), this library lets
 * TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC succeed where the real call fails, keeping the
 * line bits in one variable; every other request goes to the real ioctl.
 * Build: gcc -shared -fPIC -o libptyioctl.so ptyioctl.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int lines = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int *bits;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
    {
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    }
    if (real_ioctl(fd, request, arg) == 0)
    {
        return 0;
    }
    bits = (int *)arg;
    switch (request)
    {
    case TIOCMGET:
        *bits = lines;
        return 0;
    case TIOCMSET:
        lines = *bits;
        return 0;
    case TIOCMBIS:
        lines |= *bits;
        return 0;
    case TIOCMBIC:
        lines &= ~*bits;
        return 0;
    }
    return -1;
}
