/*
 * gauge: a stand-in for a gauge device (not part of the product), for running the toolbox's
 * gauge jobs without hardware. It sits on the master side of a pseudo-terminal; the toolbox
 * opens the slave side (printed on stdout) as its COM port, under ../ptyshim/ptyshim.so.
 *
 * It answers the framed commands of TordaVik.GaugeCommunication (PC: [len][cks][cmd][params],
 * gauge: [len][cks][data], cks = byte sum of the frame with cks taken as 0; OK = 03 03 00,
 * error = 03 cks code with code 0x80..0x87): com mode, baud rate selection (the gauge then
 * listens only at the new rate, read from the slave's line settings), tool spec (4 blocks of 32
 * bytes), battery blocks, upload state and the raw firmware blocks that follow it
 * ([size hi][size lo][index][data][type][sum], acked 03 03 00; a block of type 01 ends the
 * upload and the gauge restarts at 1200 Bd), and the OMAP exchange (0x55 'J''D' -> "UACK",
 * 0x55 'L' 0 -> "ERR:92", both then at 115200 Bd; 0x51 frames follow; the S7 frame gets "OK").
 * In smart-tester mode it also sends the battery frames every period.
 *
 * Its memory is two image files in the store folder, read and written at the addresses the
 * commands give (absent bytes read as 0): eeprom.bin, the setup memory of 32-byte blocks
 * (0x02 read [block hi][lo], 0x03 write [block hi][lo][32 bytes]), and data.bin, the recorded
 * data of 1024-byte blocks (0x0E read [block hi][lo], answered FF [size lo][size hi][data][sum]).
 * The spec lays the setup memory out for the CGM5 family (tool ids 56 to 58): system block 0,
 * parameters 1-53, statistics 54-55 then environment 56-101, mark table 102-249, data from 0.
 * START (0x0D [seconds since 1939-12-31, little-endian]...) sets the gauge clock and starts it;
 * it answers with its wake-up beep frame (tool id, beep type 0, the serial number at byte 1 of
 * the environment, pressure, temperature). STOP (0x09) stops it; STATUS (0x14) answers 1 when
 * started, 0 when stopped; REAL TIME (0x3C) answers clock (u32), pressure, temperature (floats)
 * and the raw pressure and temperature (3 bytes each), the values of --real-time.
 *
 * What it was sent is kept in the store folder: battery.bin (block n at (n-1)*32),
 * firmware.bin (the firmware frames as received), omap.bin (the 0x51 frames as received) and
 * commands.log (one line per frame: gauge rate, then the bytes in hex).
 *
 * With --tcp PORT it listens on 127.0.0.1 (or --address) at PORT (0: a free port) instead of a
 * pseudo-terminal, one connection at a time, and prints the port in place of the path.
 *
 * Build: gcc -O2 -o gauge gauge.c
 * Run:   gauge --store DIR [--port-file FILE] [--tool-id N] [--version V2.10] [--max-baud N]
 *              [--rate N] [--error CMD=CODE[:COUNT]] [--any-baud] [--tcp PORT [--address A]]
 *              [--real-time PRESSURE,TEMPERATURE,RAW_P,RAW_T]
 *              [--smart-tester NAME --battery-type 4|5 --initial N --remaining N --serial N
 *               --period MS]
 */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <arpa/inet.h>
#include <poll.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/stat.h>
#include <termios.h>
#include <time.h>
#include <unistd.h>

enum { MODE_CMD, MODE_UPLOAD, MODE_OMAP };

static int master, slave, mode = MODE_CMD, rate = 1200, any_baud = 0;
static const char *store = ".";
static unsigned char spec[128], battery[256 * 32];
static unsigned char buf[8192];
static int have = 0;
static int err_cmd = -1, err_code = 0, err_count = -1;
static int started = 0;
static unsigned clock_set = 0;                      /* gauge clock at clock_ms */
static long clock_ms = 0;
static float rt_pressure = 14.7f, rt_temperature = 25.0f;
static unsigned rt_raw_pressure = 0, rt_raw_temperature = 0;

static long now_ms(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return t.tv_sec * 1000L + t.tv_nsec / 1000000;
}

static unsigned char sum(const unsigned char *p, int n)
{
    unsigned char s = 0;
    while (n-- > 0) s += *p++;
    return s;
}

static void save(const char *name, const unsigned char *p, int n, long offset)
{
    char path[4096];
    snprintf(path, sizeof path, "%s/%s", store, name);
    int fd = open(path, O_WRONLY | O_CREAT | (offset < 0 ? O_APPEND : 0) | (offset == -2 ? O_TRUNC : 0), 0644);
    if (fd < 0) return;
    if (n > 0) { if (offset >= 0) pwrite(fd, p, n, offset); else write(fd, p, n); }
    close(fd);
}

/* Reads n bytes of a memory image at offset; bytes past its end read as 0. */
static void load(const char *name, unsigned char *p, int n, long offset)
{
    char path[4096];
    snprintf(path, sizeof path, "%s/%s", store, name);
    memset(p, 0, n);
    int fd = open(path, O_RDONLY);
    if (fd < 0) return;
    if (pread(fd, p, n, offset) < 0) perror("pread");
    close(fd);
}

static void logline(const char *what, const unsigned char *p, int n)
{
    char line[20000];
    int k = snprintf(line, sizeof line, "%d %s", rate, what);
    for (int i = 0; i < n && k < (int)sizeof line - 4; i++) k += sprintf(line + k, " %02X", p[i]);
    line[k++] = '\n';
    save("commands.log", (unsigned char *)line, k, -1);
}

static void send_bytes(const void *p, int n) { if (write(master, p, n) < 0) perror("write"); }

/* Answer frame [len][cks][data]. */
static void answer(const unsigned char *data, int n)
{
    unsigned char f[300];
    f[0] = (unsigned char)(n + 2);
    memcpy(f + 2, data, n);
    f[1] = 0;
    f[1] = sum(f, n + 2);
    send_bytes(f, n + 2);
}

static void ok(void) { unsigned char z = 0; answer(&z, 1); }
static void fail(unsigned char code) { answer(&code, 1); }
static unsigned gauge_clock(void) { return clock_set + (unsigned)((now_ms() - clock_ms) / 1000); }

/* Baud rate code of the baud commands: the rate / 100, divided by 10 until it fits a byte. */
static int rate_of_code(int code)
{
    static const int rates[] = { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200, 230400, 460800, 512000 };
    for (unsigned i = 0; i < sizeof rates / sizeof *rates; i++)
    {
        long r = rates[i] / 100;
        while (r >= 256) r /= 10;
        if (r == code) return rates[i];
    }
    return 0;
}

/* True when the program's end of the line runs at the gauge's rate (Mono sets 512000 as a
   custom speed over B38400). */
static int line_matches(void)
{
    struct termios t;
    if (any_baud || tcgetattr(master, &t) != 0) return 1;
    speed_t s = cfgetospeed(&t);
    switch (rate)
    {
    case 1200: return s == B1200;
    case 2400: return s == B2400;
    case 4800: return s == B4800;
    case 9600: return s == B9600;
    case 19200: return s == B19200;
    case 38400: case 512000: return s == B38400;
    case 57600: return s == B57600;
    case 115200: return s == B115200;
    case 230400: return s == B230400;
    case 460800: return s == B460800;
    }
    return 0;
}

static void command(const unsigned char *f, int n)
{
    int cmd = f[2];
    const unsigned char *p = f + 3;
    int np = n - 3;

    logline("cmd", f, n);
    if (f[1] != (unsigned char)(sum(f, n) - f[1])) { fail(0x82); return; }
    if (cmd == err_cmd && err_count != 0)
    {
        if (err_count > 0) err_count--;
        fail((unsigned char)err_code);
        return;
    }
    switch (cmd)
    {
    case 0x06: /* PC_SET_COM_MODE */
    case 0x40: /* PC_RS232_SWITCH_SLOT */
        ok();
        break;
    case 0x09: /* PC_STOP_TOOL */
        started = 0;
        ok();
        break;
    case 0x0D: /* PC_START_TOOL [seconds LE]...: answered by the wake-up beep */
    {
        unsigned char beep[38] = { spec[0], 0 };
        if (np >= 4) { memcpy(&clock_set, p, 4); clock_ms = now_ms(); }
        started = 1;
        load("eeprom.bin", beep + 2, 4, 56 * 32 + 1);
        memcpy(beep + 6, &rt_pressure, 4);
        memcpy(beep + 10, &rt_temperature, 4);
        answer(beep, sizeof beep);
        break;
    }
    case 0x14: /* PC_REQUEST_STATUS */
    {
        unsigned char state = (unsigned char)started;
        answer(&state, 1);
        break;
    }
    case 0x3C: /* PC_REAL_TIME_MEASURES */
    {
        unsigned char rt[18];
        unsigned t = gauge_clock();
        memcpy(rt, &t, 4);
        memcpy(rt + 4, &rt_pressure, 4);
        memcpy(rt + 8, &rt_temperature, 4);
        memcpy(rt + 12, &rt_raw_pressure, 3);
        memcpy(rt + 15, &rt_raw_temperature, 3);
        answer(rt, sizeof rt);
        break;
    }
    case 0x02: /* PC_GET_EEPROM_BLOCK [block hi][lo] */
        if (np == 2)
        {
            unsigned char block[32];
            load("eeprom.bin", block, 32, (p[0] << 8 | p[1]) * 32L);
            answer(block, 32);
        }
        else fail(0x85);
        break;
    case 0x03: /* PC_BURN_BLOCK [block hi][lo][32 bytes] */
        if (np == 34) { save("eeprom.bin", p + 2, 32, (p[0] << 8 | p[1]) * 32L); ok(); }
        else fail(0x85);
        break;
    case 0x0E: /* PC_GET_BLOCK [block hi][lo]: FF [size lo][size hi][1024 bytes][sum] */
        if (np == 2)
        {
            static unsigned char block[1028];
            block[0] = 0xFF; block[1] = 1028 & 0xFF; block[2] = 1028 >> 8;
            load("data.bin", block + 3, 1024, (p[0] << 8 | p[1]) * 1024L);
            block[1027] = sum(block, 1027);
            send_bytes(block, sizeof block);
        }
        else fail(0x85);
        break;
    case 0x41: /* PC_BOOT_OK: the boot loader then talks at 115200 Bd */
        ok();
        rate = 115200;
        break;
    case 0x01: /* PC_GET_TOOL_SPEC1 [block 1..4] */
        if (np == 1 && p[0] >= 1 && p[0] <= 4) answer(spec + (p[0] - 1) * 32, 32);
        else fail(0x85);
        break;
    case 0x05: /* PC_SET_COMMUNICATION_BAUD_RATE [code] */
    case 0x50: /* PC_SET_COMMUNICATION_REALTIME_BAUD_RATE [code] */
        if (np == 1 && rate_of_code(p[0])) { ok(); rate = rate_of_code(p[0]); logline("rate", 0, 0); }
        else fail(0x85);
        break;
    case 0x0C: /* PC_BURN_BATTERY_BLOCK [block 1..][32 bytes] */
        if (np == 33 && p[0] >= 1)
        {
            if (p[0] == 1) save("battery.bin", 0, 0, -2);
            memcpy(battery + (p[0] - 1) * 32, p + 1, 32);
            save("battery.bin", p + 1, 32, (p[0] - 1) * 32L);
            ok();
        }
        else fail(0x85);
        break;
    case 0x0B: /* PC_GET_BATTERY_BLOCK [block] */
        if (np == 1 && p[0] >= 1) answer(battery + (p[0] - 1) * 32, 32);
        else fail(0x85);
        break;
    case 0x32: /* PC_SET_UPLOAD_STATE: raw firmware blocks follow */
        ok();
        save("firmware.bin", 0, 0, -2);
        mode = MODE_UPLOAD;
        break;
    case 0x55: /* PC_OMAP_SPECIAL_CMD: 'J' 'D' download, 'L' 0 recovery; no framed answer */
        if (np == 2 && (p[0] == 'J' || p[0] == 'L'))
        {
            const char *msg = p[0] == 'J' ? "\r\nUACK\r\n" : "\r\nERR:92\r\n";
            send_bytes(msg, strlen(msg));
            save("omap.bin", 0, 0, -2);
            rate = 115200;
            mode = MODE_OMAP;
            logline("rate", 0, 0);
        }
        else fail(0x85);
        break;
    default:
        fail(0x84);
    }
}

/* Size of the frame at the head of buf (0: need more bytes, -1: not a frame, drop a byte). */
static int frame_size(void)
{
    if (have < 1) return 0;
    if (mode == MODE_UPLOAD)
    {
        if (have < 2) return 0;
        int size = buf[0] << 8 | buf[1], data = size - 5;
        if (data >= 16 && data <= 4096 && (data & (data - 1)) == 0) return size;
        mode = MODE_CMD; /* not a firmware block: back to commands */
    }
    return buf[0] >= 3 ? buf[0] : -1;
}

static void handle(const unsigned char *f, int n)
{
    if (!line_matches()) { logline("ignored (line at another rate)", f, n); return; }
    if (mode == MODE_UPLOAD)
    {
        logline("block", f, 3);
        if (sum(f, n - 1) != f[n - 1]) { fail(0x82); return; }
        save("firmware.bin", f, n, -1);
        ok();
        if (f[n - 2] == 0x01) { mode = MODE_CMD; rate = 1200; logline("end of upload, restart", 0, 0); }
    }
    else if (mode == MODE_OMAP && n >= 3 && f[2] == 0x51)
    {
        logline("omap", f, n < 8 ? n : 8);
        save("omap.bin", f, n, -1);
        if (n >= 5 && f[3] == 'S' && f[4] == '7')
        {
            send_bytes("\r\nOK\r\n", 6);
            mode = MODE_CMD;
            rate = 1200;
            logline("end of omap upload, restart", 0, 0);
        }
    }
    else
    {
        mode = MODE_CMD;
        command(f, n);
    }
}

/* Smart tester battery frames: 35 bytes, [35][cks][sub-type]..., numbers little-endian. */
static void battery_frames(const char *name, int type, unsigned initial, int remaining, unsigned serial)
{
    unsigned char f[4][35];
    memset(f, 0, sizeof f);
    f[0][0] = 3; f[0][2] = 0x00;                    /* short message: status OK */
    f[1][0] = 35; f[1][2] = 0x01;                   /* battery infos */
    strncpy((char *)f[1] + 6, name, 13);
    if (type == 4) { memcpy(f[1] + 19, &remaining, 4); memcpy(f[1] + 23, &initial, 4); }
    else { memcpy(f[1] + 19, &initial, 4); memcpy(f[1] + 27, &serial, 4); }
    f[2][0] = 35; f[2][2] = 0x02; memcpy(f[2] + 3, &remaining, 4);   /* remaining capacity */
    f[3][0] = 35; f[3][2] = 0x22; memcpy(f[3] + 7, &serial, 4);      /* serial number */
    unsigned char all[3 + 3 * 35];
    int n = 0;
    for (int i = 0; i < 4; i++)
    {
        f[i][1] = sum(f[i], f[i][0]);
        memcpy(all + n, f[i], f[i][0]);
        n += f[i][0];
    }
    tcflush(slave, TCIFLUSH);                       /* drop frames nobody read */
    send_bytes(all, n);                             /* one write: no half-updated battery shown */
}

int main(int argc, char **argv)
{
    const char *port_file = 0, *version = "V2.10", *st_name = 0;
    int tool_id = 1, st_type = 5, st_remaining = 0, period = 1000;
    unsigned max_baud = 115200, st_initial = 0, st_serial = 0;
    int tcp_port = -1, listener = -1;
    const char *address = "127.0.0.1";

    for (int i = 1; i < argc; i++)
    {
        const char *a = argv[i], *v = i + 1 < argc ? argv[i + 1] : "";
        if (!strcmp(a, "--any-baud")) { any_baud = 1; continue; }
        i++;
        if (!strcmp(a, "--store")) store = v;
        else if (!strcmp(a, "--port-file")) port_file = v;
        else if (!strcmp(a, "--tool-id")) tool_id = atoi(v);
        else if (!strcmp(a, "--version")) version = v;
        else if (!strcmp(a, "--rate")) rate = atoi(v);
        else if (!strcmp(a, "--max-baud")) max_baud = strtoul(v, 0, 10);
        else if (!strcmp(a, "--error")) sscanf(v, "%x=%x:%d", &err_cmd, &err_code, &err_count);
        else if (!strcmp(a, "--smart-tester")) st_name = v;
        else if (!strcmp(a, "--battery-type")) st_type = atoi(v);
        else if (!strcmp(a, "--initial")) st_initial = strtoul(v, 0, 10);
        else if (!strcmp(a, "--remaining")) st_remaining = atoi(v);
        else if (!strcmp(a, "--serial")) st_serial = strtoul(v, 0, 10);
        else if (!strcmp(a, "--period")) period = atoi(v);
        else if (!strcmp(a, "--tcp")) tcp_port = atoi(v);
        else if (!strcmp(a, "--address")) address = v;
        else if (!strcmp(a, "--real-time"))
            sscanf(v, "%f,%f,%u,%u", &rt_pressure, &rt_temperature, &rt_raw_pressure, &rt_raw_temperature);
        else { fprintf(stderr, "unknown option %s (see the head of gauge.c)\n", a); return 2; }
    }
    mkdir(store, 0755);

    /* Tool spec, as clSpec parses it: hardware version with bit 7 set, so the fast baud rate is
       little-endian; setup blocks of 32 bytes (system, param, environ, mark table, save, data
       start, lookup), data blocks of 1024; absent blocks at 0xFFFF; flags: real time. */
    static const unsigned short layout[] = { 0, 0, 1, 53, 54, 101, 102, 249, 0xFFFF, 0xFFFF, 0,
                                             0xFFFF, 0xFFFF, 32, 1024 };
    spec[0] = (unsigned char)tool_id;
    strncpy((char *)spec + 1, version, 22);
    spec[23] = 0x80 | 0x2A;
    strncpy((char *)spec + 24, "Jan 01 2024", 22);
    unsigned data_size = 4u << 20;
    memcpy(spec + 48, &data_size, 4);
    memcpy(spec + 52, layout, sizeof layout);
    memcpy(spec + 82, &max_baud, 4);
    spec[88] = 8;
    spec[92] = spec[93] = spec[94] = spec[95] = 0xFF;

    char path[64];
    if (tcp_port >= 0)
    {
        struct sockaddr_in sa = { .sin_family = AF_INET, .sin_port = htons(tcp_port) };
        socklen_t len = sizeof sa;
        int one = 1;
        signal(SIGPIPE, SIG_IGN);                   /* a program gone mid-answer ends nothing */
        listener = socket(AF_INET, SOCK_STREAM, 0);
        setsockopt(listener, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
        if (inet_pton(AF_INET, address, &sa.sin_addr) != 1 || bind(listener, (struct sockaddr *)&sa, sizeof sa)
            || listen(listener, 1) || getsockname(listener, (struct sockaddr *)&sa, &len)) { perror("tcp"); return 1; }
        snprintf(path, sizeof path, "%d", ntohs(sa.sin_port));
        master = slave = -1;
    }
    else
    {
        master = posix_openpt(O_RDWR | O_NOCTTY);
        if (master < 0 || grantpt(master) || unlockpt(master)) { perror("posix_openpt"); return 1; }
        snprintf(path, sizeof path, "%s", ptsname(master));
        slave = open(path, O_RDWR | O_NOCTTY);      /* held open so the line survives closes */
        struct termios t;
        tcgetattr(slave, &t);
        cfmakeraw(&t);
        cfsetspeed(&t, B1200);
        tcsetattr(slave, TCSANOW, &t);
    }
    if (port_file)
    {
        char tmp[4096];
        snprintf(tmp, sizeof tmp, "%s.tmp", port_file);
        FILE *pf = fopen(tmp, "w");
        if (pf) { fprintf(pf, "%s\n", path); fclose(pf); rename(tmp, port_file); }
    }
    printf("%s\n", path);
    fflush(stdout);

    long last_rx = now_ms(), next_frames = now_ms() + period;
    for (;;)
    {
        struct pollfd pfd = { master >= 0 ? master : listener, POLLIN, 0 };
        int r = poll(&pfd, 1, 50);
        if (r > 0 && master < 0) { master = accept(listener, 0, 0); have = 0; continue; }
        if (r > 0 && (pfd.revents & POLLIN))
        {
            int n = read(master, buf + have, sizeof buf - have);
            if (n > 0) { have += n; last_rx = now_ms(); }
            else if (listener >= 0) { close(master); master = -1; have = 0; continue; }   /* link closed */
        }
        else if (have > 0 && now_ms() - last_rx > 500)
        {
            logline("dropped partial frame", buf, have < 16 ? have : 16);
            have = 0;                               /* resync after a stalled frame */
        }
        for (;;)
        {
            int size = frame_size();
            if (size < 0) { memmove(buf, buf + 1, --have); continue; }
            if (size == 0 || size > have) break;
            unsigned char f[8192];
            memcpy(f, buf, size);
            memmove(buf, buf + size, have - size);
            have -= size;
            handle(f, size);
        }
        if (st_name && master >= 0 && now_ms() >= next_frames)
        {
            battery_frames(st_name, st_type, st_initial, st_remaining, st_serial);
            next_frames = now_ms() + period;
        }
    }
}
