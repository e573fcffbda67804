/* Stand-in for the C runtime's _controlfp (msvcrt.dll) under Mono, whose own map sends msvcrt to libc,
   which has no _controlfp. Only the exception masks (_MCW_EM) are kept: a set bit masks the exception. */
#define _GNU_SOURCE
#include <fenv.h>

static const struct { unsigned int ms; int fe; } masks[] = {
    { 0x01, FE_INEXACT }, { 0x02, FE_UNDERFLOW }, { 0x04, FE_OVERFLOW },
    { 0x08, FE_DIVBYZERO }, { 0x10, FE_INVALID }
};

unsigned int _controlfp(unsigned int newValue, unsigned int mask)
{
    unsigned int i, word = 0;
    for (i = 0; i < sizeof masks / sizeof masks[0]; i++) {
        if (mask & masks[i].ms) {
            if (newValue & masks[i].ms)
                fedisableexcept(masks[i].fe);
            else
                feenableexcept(masks[i].fe);
        }
        if (!(fegetexcept() & masks[i].fe))
            word |= masks[i].ms;
    }
    return word;
}
