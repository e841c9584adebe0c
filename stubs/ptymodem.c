/*
 * Stand-in for a serial port's modem lines, for the board stand-in (stubs/board.py).
 * An LD_PRELOAD library: Mono's SerialPort reads and sets the modem lines with TIOCMGET,
 * TIOCMSET, TIOCMBIS and TIOCMBIC, which a pseudo-terminal refuses with ENOTTY. When the real
 * call fails that way, these four are answered from one remembered value, so that SerialPort
 * opens a pseudo-terminal and sets RtsEnable on it.
 * Build: gcc -shared -fPIC -o stubs/ptymodem.so stubs/ptymodem.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int modem_lines;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY) {
        int *lines = arg;
        switch (request) {
        case TIOCMGET: *lines = modem_lines; return 0;
        case TIOCMSET: modem_lines = *lines; return 0;
        case TIOCMBIS: modem_lines |= *lines; return 0;
        case TIOCMBIC: modem_lines &= ~*lines; return 0;
        }
    }
    return result;
}
