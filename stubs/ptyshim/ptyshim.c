/*
 * ptyshim: an LD_PRELOAD shim (not part of the product) that lets Mono's SerialPort open a
 * pseudo-terminal (/dev/pts/N) as if it were a serial port. A pty has no modem lines, so the
 * modem-line ioctls Mono makes on open and on RtsEnable/DtrEnable (TIOCMGET, TIOCMSET, TIOCMBIS,
 * TIOCMBIC) fail with ENOTTY. On a terminal that rejects them, this shim makes them succeed:
 * it keeps DTR/RTS as set and reports CTS, DSR and CD as on. The serial-info ioctls
 * (TIOCGSERIAL/TIOCSSERIAL, used for non-standard baud rates) succeed the same way.
 * Every other call, and every call on a real serial port, goes through unchanged.
 *
 * Build: gcc -shared -fPIC -O2 -o ptyshim.so ptyshim.c -ldl
 * Use:   LD_PRELOAD=/path/to/ptyshim.so mono Program.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <unistd.h>

static int modem_bits = TIOCM_DTR | TIOCM_RTS;   /* lines the program drives */
static const int peer_bits = TIOCM_CTS | TIOCM_DSR | TIOCM_CD;  /* lines the "gauge" drives */

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int ret, err;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    ret = real_ioctl(fd, request, arg);
    err = errno;
    if (ret == 0 || (err != ENOTTY && err != EINVAL) || !isatty(fd))
    {
        errno = err;
        return ret;
    }
    switch (request)
    {
    case TIOCMGET:
        *(int *)arg = modem_bits | peer_bits;
        return 0;
    case TIOCMSET:
        modem_bits = *(int *)arg & (TIOCM_DTR | TIOCM_RTS);
        return 0;
    case TIOCMBIS:
        modem_bits |= *(int *)arg & (TIOCM_DTR | TIOCM_RTS);
        return 0;
    case TIOCMBIC:
        modem_bits &= ~(*(int *)arg & (TIOCM_DTR | TIOCM_RTS));
        return 0;
    case TIOCGSERIAL:
        memset(arg, 0, 72);   /* sizeof(struct serial_struct) */
        return 0;
    case TIOCSSERIAL:
        return 0;
    }
    errno = err;
    return ret;
}
