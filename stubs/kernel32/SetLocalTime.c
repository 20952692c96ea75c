/*
 * Stand-in for Kernel32 SetLocalTime (SetSystemDateTime.SetLocalTimeByStr), which exists on
 * Windows only. Build it as libKernel32.so and preload it (LD_PRELOAD): Mono then finds this
 * symbol for [DllImport("Kernel32.dll")]. It prints the local time it was asked to set and
 * reports success; it never changes this machine's clock.
 */
#include <stdio.h>

typedef struct
{
    unsigned short wYear;
    unsigned short wMonth;
    unsigned short wDayOfWeek;
    unsigned short wDay;
    unsigned short wHour;
    unsigned short wMinute;
    unsigned short wSecond;
    unsigned short wMilliseconds;
} SYSTEMTIME;

int SetLocalTime(const SYSTEMTIME *st)
{
    printf("SetLocalTime: %04u-%02u-%02u %02u:%02u:%02u.%03u\n", st->wYear, st->wMonth, st->wDay,
           st->wHour, st->wMinute, st->wSecond, st->wMilliseconds);
    fflush(stdout);
    return 1;
}
