/*
 * 替身：串口设备替身（socat 建的伪终端对）所用的 LD_PRELOAD 垫片。
 * Mono 的 SerialPort 打开串口时读写调制解调器线（TIOCMGET/TIOCMSET），伪终端以 ENOTTY 拒绝，
 * 这里让这两种调用成功（TIOCMGET 读到所有线为低），其余 ioctl 原样交给 libc。
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int ret;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl) real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    ret = real_ioctl(fd, request, arg);
    if (ret == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET))
    {
        if (request == TIOCMGET) *(int *)arg = 0;
        return 0;
    }
    return ret;
}
