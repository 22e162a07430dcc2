/*
 * asicboard: a stand-in for the ASIC test board (not part of the product), for running the
 * TordaVik.ASIC link without hardware. It sits on the master side of a pseudo-terminal; the
 * program opens the slave side (printed on stdout) as its COM port, under ../ptyshim/ptyshim.so.
 *
 * It reads the commands of clCommand, [length][0][function][test number][period, 4 bytes]
 * [parameters, 4 bytes each] (numbers little-endian, length counting the whole frame), and
 * answers each with [length][dummy][status][results, 4 bytes each] as clAnswer reads it:
 *   - a function outside 0xA0..0xAF: status 0xF0 (bad functionality), no result;
 *   - ABORT (0xAE): status 0x00 (acknowledge), no result;
 *   - any other test: status 0xAA (test OK), or the one given by --status, with one result per
 *     parameter, each the parameter's bitwise complement; with no parameter, one result, the
 *     period's complement.
 * --silent makes it answer nothing (the program then meets its read timeout). --port-file
 * writes the slave's path to a file as well.
 *
 * Build: gcc -O2 -o asicboard asicboard.c
 * Run:   asicboard [--port-file FILE] [--status HEX] [--silent]
 */
#define _GNU_SOURCE
#include <fcntl.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <termios.h>
#include <unistd.h>

/* Reads exactly n bytes from fd; 0 when the line is gone. */
static int read_all(int fd, unsigned char *p, int n)
{
    for (int k = 0; k < n; )
    {
        int r = read(fd, p + k, n - k);
        if (r <= 0) return 0;
        k += r;
    }
    return 1;
}

int main(int argc, char **argv)
{
    const char *port_file = 0;
    int status = 0xAA, silent = 0;

    for (int i = 1; i < argc; i++)
    {
        const char *a = argv[i], *v = i + 1 < argc ? argv[i + 1] : "";
        if (!strcmp(a, "--silent")) { silent = 1; continue; }
        i++;
        if (!strcmp(a, "--port-file")) port_file = v;
        else if (!strcmp(a, "--status")) status = (int)strtol(v, 0, 16);
        else { fprintf(stderr, "unknown option %s (see the head of asicboard.c)\n", a); return 2; }
    }

    int master = posix_openpt(O_RDWR | O_NOCTTY);
    if (master < 0 || grantpt(master) || unlockpt(master)) { perror("posix_openpt"); return 1; }
    const char *path = ptsname(master);
    int slave = open(path, O_RDWR | O_NOCTTY);      /* held open so the line survives closes */
    struct termios t;
    tcgetattr(slave, &t);
    cfmakeraw(&t);
    tcsetattr(slave, TCSANOW, &t);
    if (port_file)
    {
        char tmp[4096];
        snprintf(tmp, sizeof tmp, "%s.tmp", port_file);
        FILE *pf = fopen(tmp, "w");
        if (pf) { fprintf(pf, "%s\n", path); fclose(pf); rename(tmp, port_file); }
    }
    printf("%s\n", path);
    fflush(stdout);

    unsigned char f[256], a[256];
    while (read_all(master, f, 1))
    {
        if (f[0] < 8) continue;                     /* not a command length: resync */
        if (!read_all(master, f + 1, f[0] - 1)) break;
        if (silent) continue;

        int n = 0;
        a[1] = 0;
        if (f[2] < 0xA0 || f[2] > 0xAF) a[2] = 0xF0;
        else if (f[2] == 0xAE) a[2] = 0x00;
        else
        {
            a[2] = (unsigned char)status;
            int count = (f[0] - 8) / 4;
            for (int i = 0; i < (count ? count : 1); i++)
            {
                unsigned v;
                memcpy(&v, f + (count ? 8 + 4 * i : 4), 4);
                v = ~v;
                memcpy(a + 3 + 4 * n++, &v, 4);
            }
        }
        a[0] = (unsigned char)(3 + 4 * n);
        if (write(master, a, a[0]) < 0) perror("write");
    }
    return 0;
}
