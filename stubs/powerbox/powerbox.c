/*
 * powerbox: a stand-in for the bench power-supply box (a device, not part of the product), for
 * running TordaVik.PowerSupplyBox.clPowerSupplyBox without hardware. It listens on TCP (by
 * default 127.0.0.1 at the box's port 10001), prints "listening ADDRESS PORT" once ready, and
 * serves one client at a time; its state lasts while it runs.
 *
 * It answers the framed commands of TordaVik.GaugeCommunication (PC: [len][cks][cmd][params],
 * box: [len][cks][data], cks = byte sum of the frame with cks taken as 0; OK = 03 03 00, error =
 * 03 cks code: 0x82 checksum, 0x83 nothing there, 0x84 unknown command, 0x85 bad parameters).
 *
 * The box has 12 channels; a channel may hold a cable (--cable N=TYPE,VOLTS,LINK,MEAS,STBY,STBY2:
 * a type name of up to 13 characters, the supply voltage, the link 0 two-wire or 1 RS232, and the
 * currents in A its gauge draws while measuring, in standby and in standby 2). It keeps the
 * selected channel (0: none), each cable's RAM identifier (its type, voltage and link until one
 * is written) and which gauges were started. Answers to the selected channel's commands:
 *   06           com mode: OK.
 *   1E N         select channel N: 0 parks the box; no cable on N: 0x83; N above 12: 0x85.
 *   0D t0..t3    start the selected gauge (the time is its start time) and release the channel
 *                (the box parks); nothing selected: 0x85.
 *   08           the cable identifier: type (13 bytes), voltage (u16), link, the 3 currents
 *                (floats), 32 bytes.
 *   24           the RAM identifier (32 bytes: type, voltage, link, 16 spare bytes).
 *   25 00 ID     write the RAM identifier (32 bytes); other lengths or blocks: 0x85.
 *   26           physical readings, 63 floats: 8 inputs (none wired: 0), 8 outputs (output 1:
 *                the selected cable's voltage), 47 channel currents (channels 1-12: the measuring
 *                current of the selected gauge, the standby current of a started one, else 0).
 *   10           beeps: for each of the 12 channels the 3 currents of a started gauge (else 0).
 * Commands needing a cable answer 0x83 when no channel is selected.
 *
 * Build: gcc -O2 -o powerbox powerbox.c
 * Run:   powerbox [--address 127.0.0.1] [--port 10001] [--cable N=TYPE,VOLTS,LINK,MEAS,STBY,STBY2]...
 */
#include <arpa/inet.h>
#include <netinet/in.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

#define NB_CHANNELS 12

struct cable
{
    int present, started;
    char type[14];
    unsigned short voltage;
    unsigned char link;
    float current[3];
    unsigned char ram[32];
};

static struct cable channels[NB_CHANNELS + 1];
static int selected = 0, client = -1;

static unsigned char sum(const unsigned char *p, int n)
{
    unsigned char s = 0;
    while (n-- > 0) s += *p++;
    return s;
}

/* Answer frame [len][cks][data]. */
static void answer(const unsigned char *data, int n)
{
    unsigned char f[300];
    f[0] = (unsigned char)(n + 2);
    f[1] = 0;
    memcpy(f + 2, data, n);
    f[1] = sum(f, n + 2);
    if (write(client, f, n + 2) < 0) perror("write");
}

static void ok(void) { unsigned char z = 0; answer(&z, 1); }
static void fail(unsigned char code) { answer(&code, 1); }

static void put_float(unsigned char *p, float v) { memcpy(p, &v, 4); }

/* Type, voltage and link as the box stores them: 16 bytes. */
static void put_identity(unsigned char *p, const struct cable *c)
{
    memset(p, 0, 13);
    memcpy(p, c->type, strlen(c->type));
    p[13] = c->voltage & 0xFF;
    p[14] = c->voltage >> 8;
    p[15] = c->link;
}

static void command(const unsigned char *f, int n)
{
    unsigned char cmd = f[2], out[256];
    const unsigned char *p = f + 3;
    int np = n - 3;
    struct cable *c = selected ? &channels[selected] : NULL;

    memset(out, 0, sizeof out);
    switch (cmd)
    {
    case 0x06:
        ok();
        break;
    case 0x1E:
        if (np != 1 || p[0] > NB_CHANNELS) fail(0x85);
        else if (p[0] != 0 && !channels[p[0]].present) fail(0x83);
        else { selected = p[0]; ok(); }
        break;
    case 0x0D:
        if (np != 4 || !c) fail(0x85);
        else { c->started = 1; selected = 0; ok(); }
        break;
    case 0x08:
        if (!c) { fail(0x83); break; }
        put_identity(out, c);
        for (int i = 0; i < 3; i++) put_float(out + 16 + 4 * i, c->current[i]);
        answer(out, 32);
        break;
    case 0x24:
        if (!c) fail(0x83);
        else answer(c->ram, 32);
        break;
    case 0x25:
        if (!c) fail(0x83);
        else if (np != 33 || p[0] != 0) fail(0x85);
        else { memcpy(c->ram, p + 1, 32); ok(); }
        break;
    case 0x26:
        if (c) put_float(out + 8 * 4, c->voltage);
        for (int i = 1; i <= NB_CHANNELS; i++)
            if (i == selected) put_float(out + (16 + i - 1) * 4, channels[i].current[0]);
            else if (channels[i].started) put_float(out + (16 + i - 1) * 4, channels[i].current[1]);
        answer(out, 63 * 4);
        break;
    case 0x10:
        for (int i = 1; i <= NB_CHANNELS; i++)
            if (channels[i].started)
                for (int k = 0; k < 3; k++) put_float(out + ((i - 1) * 3 + k) * 4, channels[i].current[k]);
        answer(out, NB_CHANNELS * 3 * 4);
        break;
    default:
        fail(0x84);
    }
}

static int read_all(unsigned char *p, int n)
{
    while (n > 0)
    {
        ssize_t r = read(client, p, n);
        if (r <= 0) return 0;
        p += r;
        n -= r;
    }
    return 1;
}

static void serve(void)
{
    unsigned char f[256];
    while (read_all(f, 1))
    {
        if (f[0] < 3 || !read_all(f + 1, f[0] - 1)) return;
        unsigned char cks = f[1];
        f[1] = 0;
        if (sum(f, f[0]) != cks) fail(0x82);
        else command(f, f[0]);
    }
}

static void add_cable(const char *spec)
{
    int n = atoi(spec), link;
    const char *eq = strchr(spec, '=');
    struct cable c;
    memset(&c, 0, sizeof c);
    unsigned volts;
    if (n < 1 || n > NB_CHANNELS || !eq
        || sscanf(eq + 1, "%13[^,],%u,%d,%f,%f,%f", c.type, &volts, &link, &c.current[0], &c.current[1], &c.current[2]) != 6)
    {
        fprintf(stderr, "bad --cable %s\n", spec);
        exit(2);
    }
    c.voltage = (unsigned short)volts;
    c.link = (unsigned char)link;
    c.present = 1;
    put_identity(c.ram, &c);
    channels[n] = c;
}

int main(int argc, char **argv)
{
    const char *address = "127.0.0.1";
    int port = 10001, one = 1;

    for (int i = 1; i + 1 < argc; i += 2)
    {
        if (!strcmp(argv[i], "--address")) address = argv[i + 1];
        else if (!strcmp(argv[i], "--port")) port = atoi(argv[i + 1]);
        else if (!strcmp(argv[i], "--cable")) add_cable(argv[i + 1]);
        else { fprintf(stderr, "unknown option %s\n", argv[i]); return 2; }
    }

    int server = socket(AF_INET, SOCK_STREAM, 0);
    struct sockaddr_in a;
    memset(&a, 0, sizeof a);
    a.sin_family = AF_INET;
    a.sin_port = htons(port);
    setsockopt(server, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
    if (inet_pton(AF_INET, address, &a.sin_addr) != 1 || bind(server, (struct sockaddr *)&a, sizeof a) != 0
        || listen(server, 1) != 0)
    {
        perror("powerbox");
        return 1;
    }
    printf("listening %s %d\n", address, port);
    fflush(stdout);

    for (;;)
    {
        client = accept(server, NULL, NULL);
        if (client < 0) continue;
        serve();
        close(client);
    }
}
