/* LD_PRELOAD shim for Mono's SerialPort on a pseudo-terminal. Mono sets and reads the modem
 * lines (DTR, RTS) with the TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC ioctls, which a pty refuses with
 * ENOTTY. Where the real call fails that way for one of those four requests, this answers
 * success (TIOCMGET reports no lines set); every other call goes through unchanged. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int rc;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    rc = real(fd, request, arg);
    if (rc == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        errno = 0;
        return 0;
    }
    return rc;
}
