/*
 * camera: a stand-in for the thermal camera module, the device that ThermalGUI sets up over a serial port.
 * It makes a pseudo-terminal pair, puts the slave end in raw mode at 57600 baud, links LINK to it (ThermalGUI
 * opens LINK as its serial port), and answers ThermalGUI's serial commands on the master end from its own
 * state: module type, shutter, zoom, palette, reticle, NUC mode and interval, image position and flips,
 * module name, clock, factory set, snapshots, bad pixels and cursor, firmware text, device ID, voltage.
 *
 * Usage: camera [-m MODULE] [-l LINK] [--no-shutter] [--crc-fault] [--short-snapshot] [--flash-fault] [--mute CMD]
 * (MODULE 41, LINK /dev/ttyUSB0 by default)
 * --no-shutter: a module without a shutter; --crc-fault: the module's check of uploaded firmware packets fails,
 * so programStatus answers 1 (CRC fail); --short-snapshot: a snapshot download stops after half of its bytes;
 * --flash-fault: the first flashing packet (A8 13 02) is answered with a wrong XOR; --mute CMD: requests whose
 * command byte (index 2) is CMD, in hex, get no reply. SIGTERM or SIGINT removes LINK and ends it.
 *
 * Requests are [lead, total length, command, ...] with lead E6, A8 or A9; any other byte is skipped.
 * Replies: E6 -> [E6, len, cmd, data..., xor]; A8 -> [A8, len, cmd, sub, data..., xor];
 * A9 -> [A9, len, cmd, value, CheckSum]; xor is the XOR of the bytes before it, CheckSum (0x100 - sum) & 0x7F.
 *   E6 02 statusRequest      value 0x80 | 02 white hot | 04 reticle on | 08 auto NUC | 10 zoom x4 | 20 zoom x2
 *   E6 1E checkDeviceType    [E6 06 1E 00 module xor]      E6 1F getShutterType   shutter (1 or 0)
 *   E6 1D getReticleType     type (0-3, 255)               E6 2A getPolarity      palette (modules 39-41)
 *   E6 31 00 GetNUCType      2 auto, 1 manual              E6 30 00, E6 B2        NUC interval
 *   E6 12 getFirmwareVersion plain text "FW 2.4.1 M<module>", no frame
 *   E6 1B getDeviceId        [E6 08 1B id (4 bytes, big-endian) xor]; E6 13 getVoltage [E6 06 13 mV-hi mV-lo xor]
 *   E6 25 accGet             [E6 07 25 x y on xor]         E6 2B / 2C             image x / y (signed)
 *   E6 2D (longer than 5)    [E6 05 2D type xor]
 *   A8 17 03                 [A8 06 17 03 interval xor]    A8 10 04               [A8 07 10 04 count-hi count-lo xor]
 *   A8 1A 05 / 1A 04 n       [A8 06 1A 05 count xor] / [A8 06 1A 04 n xor]
 *   A8 1A 06, A9 55 n        313345 bytes: 1228 chunks [A8 FF 1A 06, 250 pixels, xor] and one
 *                            [A8 CD 1A 06, 200 pixels, xor] of a 640 x 480 grey picture,
 *                            pixel(x, y) = x / 4 + y / 4 + 40 * (the snapshot's number at start)
 *   A8 13 01, A8 13 02       one byte: the XOR of the request from index 4 on
 *   A8 0B 08                 [A8 06 0B 08 00 xor]
 *   A9 07, A9 8E, A9 86 n    NUC interval, snapshot count, n
 *   A9 53                    [A9 06 53 status 00 CheckSum]
 *   A9 A8, A9 A0, A9 9F      0, 0, program status (1 when an upload packet's CheckSum was wrong)
 * Every other request changes the state or is only logged, and gets no reply.
 * Output: "ready LINK -> /dev/pts/N", then "> XX XX ..." for each frame received, "? XX" for a skipped
 * byte, and "# ..." for each change of state.
 */
#define _XOPEN_SOURCE 700
#define _DEFAULT_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <signal.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <termios.h>
#include <unistd.h>

#define MAX_BAD 8192
#define MAX_SNAPS 16

struct settings
{
    int zoom, palette, ret_on, ret_type, ret_x, ret_y, nuc_auto, nuc_interval, img_x, img_y, flip_h, flip_v;
    char name[32];
};

static const struct settings defaults = { 1, 0, 1, 0, 0, 0, 1, 10, 0, 0, 0, 0, "" };

static struct settings cur, factory;
static int module = 41, shutter = 1, crc_fault = 0, short_snapshot = 0, flash_fault = 0, mute = -1;
static int snaps[MAX_SNAPS], nsnaps, snap_cur = 1;
static uint32_t bad[MAX_BAD];
static int nbad;
static int cursor_x, cursor_y;
static int prog_status, flash_packets;
static int clock_set[6];
static int master = -1;
static const char *link_path = "/dev/ttyUSB0";

static void on_signal(int sig)
{
    (void)sig;
    unlink(link_path);
    _exit(0);
}

static int clamp8(int v)
{
    return v < -128 ? -128 : v > 127 ? 127 : v;
}

static void write_all(const uint8_t *p, size_t n)
{
    int stalled = 0;
    while (n > 0)
    {
        ssize_t w = write(master, p, n);
        if (w > 0)
        {
            p += w;
            n -= (size_t)w;
            stalled = 0;
        }
        else if (w < 0 && errno != EAGAIN && errno != EINTR)
        {
            perror("write");
            return;
        }
        else
        {
            struct pollfd pf = { master, POLLOUT, 0 };
            if (poll(&pf, 1, 1000) == 0 && ++stalled >= 10)
            {
                printf("# write timeout\n");
                return;
            }
        }
    }
}

static uint8_t xor_of(const uint8_t *p, int n)
{
    uint8_t x = 0;
    for (int i = 0; i < n; i++)
        x ^= p[i];
    return x;
}

static uint8_t checksum_of(const uint8_t *p, int n)
{
    int t = 0x100;
    for (int i = 0; i < n; i++)
        t -= p[i];
    return (uint8_t)(t & 0x7F);
}

/* [lead, len, data..., xor or CheckSum] */
static void reply(uint8_t lead, const uint8_t *data, int n)
{
    uint8_t f[64];
    f[0] = lead;
    f[1] = (uint8_t)(n + 3);
    memcpy(f + 2, data, (size_t)n);
    f[n + 2] = lead == 0xA9 ? checksum_of(f, n + 2) : xor_of(f, n + 2);
    write_all(f, (size_t)n + 3);
}

static int status_value(void)
{
    return 0x80 | (cur.palette == 0 ? 0x02 : 0) | (cur.ret_on ? 0x04 : 0) | (cur.nuc_auto ? 0x08 : 0)
        | (cur.zoom == 4 ? 0x10 : 0) | (cur.zoom == 2 ? 0x20 : 0);
}

static void send_snapshot(int n)
{
    static uint8_t frame[313345];
    if (n < 1 || n > nsnaps)
    {
        printf("# snapshot missing %d\n", n);
        return;
    }
    int orig = snaps[n - 1], pix = 0;
    size_t pos = 0;
    while (pix < 640 * 480)
    {
        int count = 640 * 480 - pix < 250 ? 640 * 480 - pix : 250;
        uint8_t *c = frame + pos;
        c[0] = 0xA8;
        c[1] = (uint8_t)(count + 5);
        c[2] = 0x1A;
        c[3] = 0x06;
        for (int i = 0; i < count; i++, pix++)
            c[4 + i] = (uint8_t)((pix % 640) / 4 + (pix / 640) / 4 + 40 * orig);
        c[4 + count] = xor_of(c, count + 4);
        pos += (size_t)count + 5;
    }
    printf("# snapshot download %d\n", n);
    write_all(frame, short_snapshot ? pos / 2 : pos);
}

static void delete_snapshot(int n)
{
    if (n == 0xFF)
        nsnaps = 0;
    else if (n >= 1 && n <= nsnaps)
    {
        memmove(snaps + n - 1, snaps + n, (size_t)(nsnaps - n) * sizeof snaps[0]);
        nsnaps--;
    }
    printf("# snapshots %d\n", nsnaps);
}

static void bad_pixel(int add, uint32_t key)
{
    int i;
    for (i = 0; i < nbad && bad[i] != key; i++)
        ;
    if (add && i == nbad && nbad < MAX_BAD)
        bad[nbad++] = key;
    else if (!add && i < nbad)
        bad[i] = bad[--nbad];
    if (key & 0x80000000u)
        printf("# bad pixel %s offset %u\n", add ? "add" : "del", key & 0xFFFFFFu);
    else
        printf("# bad pixel %s %u %u\n", add ? "add" : "del", key & 0xFFFFu, key >> 16);
}

static void print_image_pos(void)
{
    printf("# image pos %d %d\n", cur.img_x, cur.img_y);
}

static void print_reticle_pos(void)
{
    printf("# reticle pos %d %d\n", cur.ret_x, cur.ret_y);
}

static void handle_e6(const uint8_t *b, int len)
{
    uint8_t r[8];
    int a = b[3];
    switch (b[2])
    {
    case 0x00: printf("# bridge\n"); break;
    case 0x02: r[0] = 0x02; r[1] = (uint8_t)status_value(); reply(0xE6, r, 2); break;
    case 0x03: cur.ret_on = 1; printf("# reticle on 1\n"); break;
    case 0x04: cur.ret_on = 0; printf("# reticle on 0\n"); break;
    case 0x05: cur.ret_x = cur.ret_y = 0; print_reticle_pos(); break;
    case 0x06: cur.nuc_auto = 1; printf("# nuc auto 1\n"); break;
    case 0x07: cur.nuc_auto = 0; printf("# nuc auto 0\n"); break;
    case 0x08: cur.zoom = 1; printf("# zoom 1\n"); break;
    case 0x09: cur.zoom = 2; printf("# zoom 2\n"); break;
    case 0x0A: cur.zoom = 4; printf("# zoom 4\n"); break;
    case 0x0C: printf("# polarity white\n"); break;
    case 0x0D: printf("# polarity black\n"); break;
    case 0x0E: printf("# polarity red\n"); break;
    case 0x12:
    {
        char text[32];
        int n = snprintf(text, sizeof text, "FW 2.4.1 M%d", module);
        write_all((const uint8_t *)text, (size_t)n);
        break;
    }
    case 0x13: r[0] = 0x13; r[1] = 12000 >> 8; r[2] = 12000 & 0xFF; reply(0xE6, r, 3); break;
    case 0x18: cur.ret_type = a; printf("# reticle type %d\n", a); break;
    case 0x1A:
    {
        int n = 0;
        for (int i = 4; i < len - 1 && n < (int)sizeof cur.name - 1; i++)
            cur.name[n++] = (char)b[i];
        cur.name[n] = 0;
        printf("# module name %s\n", cur.name);
        break;
    }
    case 0x1B:
    {
        uint32_t id = 0x12345678u + (uint32_t)module;
        r[0] = 0x1B; r[1] = (uint8_t)(id >> 24); r[2] = (uint8_t)(id >> 16); r[3] = (uint8_t)(id >> 8); r[4] = (uint8_t)id;
        reply(0xE6, r, 5);
        break;
    }
    case 0x1C: printf("# close\n"); break;
    case 0x1D: r[0] = 0x1D; r[1] = (uint8_t)cur.ret_type; reply(0xE6, r, 2); break;
    case 0x1E: r[0] = 0x1E; r[1] = 0; r[2] = (uint8_t)module; reply(0xE6, r, 3); break;
    case 0x1F: r[0] = 0x1F; r[1] = (uint8_t)shutter; reply(0xE6, r, 2); break;
    case 0x21: cur.ret_y = clamp8(cur.ret_y - 1); print_reticle_pos(); break;
    case 0x22: cur.ret_y = clamp8(cur.ret_y + 1); print_reticle_pos(); break;
    case 0x23: cur.ret_x = clamp8(cur.ret_x - 1); print_reticle_pos(); break;
    case 0x24: cur.ret_x = clamp8(cur.ret_x + 1); print_reticle_pos(); break;
    case 0x25:
        r[0] = 0x25; r[1] = (uint8_t)cur.ret_x; r[2] = (uint8_t)cur.ret_y; r[3] = (uint8_t)cur.ret_on;
        reply(0xE6, r, 4);
        break;
    case 0x27: cur.img_x = clamp8(cur.img_x - 1); print_image_pos(); break;
    case 0x28: cur.img_x = clamp8(cur.img_x + 1); print_image_pos(); break;
    case 0x29: cur.img_y = clamp8(cur.img_y - 1); print_image_pos(); break;
    case 0x2A:
        if (len == 10)
        {
            for (int i = 0; i < 6; i++)
                clock_set[i] = b[3 + i];
            printf("# clock %02d-%02d-%02d %02d:%02d:%02d\n", clock_set[0], clock_set[1], clock_set[2],
                clock_set[3], clock_set[4], clock_set[5]);
        }
        else if (module >= 39 && module <= 41)
        {
            r[0] = 0x2A; r[1] = (uint8_t)cur.palette; reply(0xE6, r, 2);
        }
        else
        {
            cur.img_y = clamp8(cur.img_y + 1);
            print_image_pos();
        }
        break;
    case 0x2B: r[0] = 0x2B; r[1] = (uint8_t)cur.img_x; reply(0xE6, r, 2); break;
    case 0x2C: r[0] = 0x2C; r[1] = (uint8_t)cur.img_y; reply(0xE6, r, 2); break;
    case 0x2D:
        if (len == 5)
        {
            cur.img_x = cur.img_y = 0;
            print_image_pos();
        }
        else
        {
            printf("# reticle upload type %d name %.*s\n", a, len - 5, (const char *)b + 4);
            r[0] = 0x2D; r[1] = (uint8_t)a; reply(0xE6, r, 2);
        }
        break;
    case 0x2E: printf("# reticle upload start\n"); break;
    case 0x30:
    case 0xB1:
    case 0xB2:
        if (b[2] == 0xB2 || (b[2] == 0x30 && a == 0))
        {
            r[0] = b[2]; r[1] = (uint8_t)cur.nuc_interval; reply(0xE6, r, 2);
        }
        else
        {
            cur.nuc_interval = a;
            printf("# nuc interval %d\n", a);
        }
        break;
    case 0x31:
        switch (a)
        {
        case 0x00: r[0] = 0x31; r[1] = cur.nuc_auto ? 2 : 1; reply(0xE6, r, 2); break;
        case 0x01: cur.nuc_auto = 0; printf("# nuc auto 0\n"); break;
        case 0x02: cur.nuc_auto = 1; printf("# nuc auto 1\n"); break;
        case 0x0D: cur = factory; printf("# factory reset\n# zoom %d\n# module name %s\n", cur.zoom, cur.name); break;
        case 0x0E: factory = cur; printf("# factory save\n"); break;
        case 0x0F: factory = defaults; printf("# factory erase\n"); break;
        }
        break;
    case 0x32: cur.palette = a; printf("# palette %d\n", a); break;
    case 0x54: printf("# snapshot bridge\n"); break;
    case 0xB0: printf("# nuc\n"); break;
    }
}

static void handle_a8(const uint8_t *b, int len)
{
    uint8_t r[8];
    int sub = b[3];
    int x = len > 7 ? b[4] | b[5] << 8 : 0, y = len > 7 ? b[6] | b[7] << 8 : 0;
    switch (b[2] << 8 | sub)
    {
    case 0x0B04: printf("# bad pixels saved %d\n", nbad); break;
    case 0x0B07: printf("# upload start\n"); break;
    case 0x0B08:
        printf("# upload packet %d ok\n", b[4] | b[5] << 8);
        r[0] = 0x0B; r[1] = 0x08; r[2] = 0; reply(0xA8, r, 3);
        break;
    case 0x0B12: case 0x140E: printf("# reticles deleted\n"); break;
    case 0x1002: bad_pixel(1, (uint32_t)y << 16 | (uint32_t)x); break;
    case 0x1006: bad_pixel(0, (uint32_t)y << 16 | (uint32_t)x); break;
    case 0x1003:
        if (len > 5 && b[4] == 0 && b[5] == 0)
        {
            nbad = 0;
            printf("# bad pixels cleared\n");
        }
        break;
    case 0x1004: r[0] = 0x10; r[1] = 0x04; r[2] = (uint8_t)(nbad >> 8); r[3] = (uint8_t)nbad; reply(0xA8, r, 4); break;
    case 0x1301:
    case 0x1302:
    {
        uint8_t c = xor_of(b + 4, len - 4);
        if (sub == 1)
        {
            flash_packets = 0;
            printf("# flash erase size %u addr %u\n", (unsigned)(b[4] << 24 | b[5] << 16 | b[6] << 8 | b[7]),
                (unsigned)(b[8] << 24 | b[9] << 16 | b[10] << 8 | b[11]));
        }
        else if (flash_fault)
        {
            flash_fault = 0;
            c = (uint8_t)~c;
            printf("# flash packet wrong checksum\n");
        }
        else
            printf("# flash packet %d ok\n", ++flash_packets);
        write_all(&c, 1);
        break;
    }
    case 0x1601: cursor_x = x; cursor_y = y; printf("# cursor %d %d\n", x, y); break;
    case 0x1602: printf("# cursor on %d\n", b[4]); break;
    case 0x1603: printf("# cursor color %d\n", b[4]); break;
    case 0x1701: printf("# nuc\n"); break;
    case 0x1703: r[0] = 0x17; r[1] = 0x03; r[2] = (uint8_t)cur.nuc_interval; reply(0xA8, r, 3); break;
    case 0x1714: printf("# nuc internal %d\n", b[4]); break;
    case 0x1A02: delete_snapshot(0xFF); break;
    case 0x1A03: printf("# live video\n"); break;
    case 0x1A04:
        snap_cur = b[4];
        printf("# snapshot show %d\n", snap_cur);
        r[0] = 0x1A; r[1] = 0x04; r[2] = b[4]; reply(0xA8, r, 3);
        break;
    case 0x1A05: r[0] = 0x1A; r[1] = 0x05; r[2] = (uint8_t)nsnaps; reply(0xA8, r, 3); break;
    case 0x1A06: send_snapshot(snap_cur); break;
    }
}

static void handle_a9(const uint8_t *b, int len)
{
    uint8_t r[4];
    int a = b[3];
    switch (b[2])
    {
    case 0x07: r[0] = 0x07; r[1] = (uint8_t)cur.nuc_interval; reply(0xA9, r, 2); break;
    case 0x13: printf("# cursor on %d\n", a); break;
    case 0x14: printf("# reticle position saved\n"); break;
    case 0x15: cur.nuc_interval = a; printf("# nuc interval %d\n", a); break;
    case 0x18: printf("# save parameters\n"); break;
    case 0x19: printf("# cursor color %d\n", a); break;
    case 0x1E: printf(b[4] == 0x09 ? "# saving off\n" : "# reticle position sent\n"); break;
    case 0x21:
    case 0x39:
        if (len == 8)
            bad_pixel(b[2] == 0x21, (uint32_t)(b[5] | b[6] << 8) << 16 | (uint32_t)(b[3] | b[4] << 8));
        else
            bad_pixel(b[2] == 0x21, 0x80000000u | (uint32_t)(b[3] | b[4] << 8 | b[5] << 16));
        break;
    case 0x37: printf("# nuc internal %d\n", a); break;
    case 0x4A: printf("# maintenance\n"); break;
    case 0x4F: printf("# operational\n"); break;
    case 0x53:
    {
        uint8_t f[6] = { 0xA9, 0x06, 0x53, (uint8_t)status_value(), 0, 0 };
        f[5] = checksum_of(f, 5);
        write_all(f, 6);
        break;
    }
    case 0x54: printf("# snapshot read %d\n", a); break;
    case 0x55: send_snapshot(a); break;
    case 0x5E: printf("# bad pixels saved %d\n", nbad); break;
    case 0x5F: printf("# reticles deleted\n"); break;
    case 0x6A: printf("# nuc\n"); break;
    case 0x6D: delete_snapshot(a); break;
    case 0x75:
        if (a & 2)
        {
            cur.flip_h = a & 1;
            printf("# flip h %d\n", cur.flip_h);
        }
        else
        {
            cur.flip_v = a & 1;
            printf("# flip v %d\n", cur.flip_v);
        }
        break;
    case 0x86:
        snap_cur = a;
        printf("# snapshot show %d\n", a);
        r[0] = 0x86; r[1] = (uint8_t)a; reply(0xA9, r, 2);
        break;
    case 0x8E: r[0] = 0x8E; r[1] = (uint8_t)nsnaps; reply(0xA9, r, 2); break;
    case 0x90: printf("# cursor offset %d\n", b[4] | b[5] << 8 | b[6] << 16); break;
    case 0x9F:
        printf("# program status %d\n", prog_status);
        r[0] = 0x9F; r[1] = (uint8_t)prog_status; reply(0xA9, r, 2);
        break;
    case 0xA0: printf("# burn\n"); r[0] = 0xA0; r[1] = 0; reply(0xA9, r, 2); break;
    case 0xA1:
        prog_status = 0;
        printf("# program start size %d\n", b[3] | b[4] << 8);
        break;
    case 0xA5: printf("# reticle number %d\n", a); break;
    case 0xA8:
    {
        int ok = checksum_of(b, len - 1) == b[len - 1] && !crc_fault;
        if (!ok)
            prog_status = 1;
        printf("# upload packet %d %s\n", b[len - 3] | b[len - 2] << 8, ok ? "ok" : "crc fail");
        r[0] = 0xA8; r[1] = 0; reply(0xA9, r, 2);
        break;
    }
    }
}

int main(int argc, char **argv)
{
    for (int i = 1; i < argc; i++)
    {
        if (!strcmp(argv[i], "-m") && i + 1 < argc)
            module = atoi(argv[++i]);
        else if (!strcmp(argv[i], "-l") && i + 1 < argc)
            link_path = argv[++i];
        else if (!strcmp(argv[i], "--no-shutter"))
            shutter = 0;
        else if (!strcmp(argv[i], "--crc-fault"))
            crc_fault = 1;
        else if (!strcmp(argv[i], "--short-snapshot"))
            short_snapshot = 1;
        else if (!strcmp(argv[i], "--flash-fault"))
            flash_fault = 1;
        else if (!strcmp(argv[i], "--mute") && i + 1 < argc)
            mute = (int)strtol(argv[++i], NULL, 16);
        else
        {
            fprintf(stderr, "usage: camera [-m MODULE] [-l LINK] [--no-shutter] [--crc-fault] [--short-snapshot]"
                " [--flash-fault] [--mute CMD]\n");
            return 2;
        }
    }
    setvbuf(stdout, NULL, _IOLBF, 0);
    cur = factory = defaults;
    nsnaps = 3;
    for (int i = 0; i < nsnaps; i++)
        snaps[i] = i + 1;

    master = posix_openpt(O_RDWR | O_NOCTTY);
    if (master < 0 || grantpt(master) || unlockpt(master))
    {
        perror("posix_openpt");
        return 1;
    }
    char slave_name[64];
    snprintf(slave_name, sizeof slave_name, "%s", ptsname(master));
    int slave = open(slave_name, O_RDWR | O_NOCTTY);
    struct termios t;
    if (slave < 0 || tcgetattr(slave, &t))
    {
        perror(slave_name);
        return 1;
    }
    cfmakeraw(&t);
    cfsetispeed(&t, B57600);
    cfsetospeed(&t, B57600);
    tcsetattr(slave, TCSANOW, &t);
    fcntl(master, F_SETFL, fcntl(master, F_GETFL) | O_NONBLOCK);

    unlink(link_path);
    if (symlink(slave_name, link_path))
    {
        perror(link_path);
        return 1;
    }
    signal(SIGTERM, on_signal);
    signal(SIGINT, on_signal);
    signal(SIGPIPE, SIG_IGN);
    printf("ready %s -> %s\n", link_path, slave_name);

    static uint8_t buf[8192];
    int have = 0;
    for (;;)
    {
        struct pollfd pf = { master, POLLIN, 0 };
        int p = poll(&pf, 1, 1000);
        if (p == 0 && have > 0)
        {
            printf("?");
            for (int i = 0; i < have; i++)
                printf(" %02X", buf[i]);
            printf("\n");
            have = 0;
        }
        if (p <= 0)
            continue;
        ssize_t n = read(master, buf + have, sizeof buf - (size_t)have);
        if (n <= 0)
        {
            if (n < 0 && errno != EAGAIN && errno != EINTR && errno != EIO)
            {
                perror("read");
                return 1;
            }
            if (n < 0 && errno == EIO)
                usleep(100000);
            continue;
        }
        have += (int)n;
        while (have > 0)
        {
            int len = 1;
            if (buf[0] != 0xE6 && buf[0] != 0xA8 && buf[0] != 0xA9)
                printf("? %02X\n", buf[0]);
            else if (have < 2)
                break;
            else if (buf[1] < 4)
                printf("? %02X\n", buf[0]);
            else if (have < buf[1])
                break;
            else
            {
                len = buf[1];
                printf(">");
                for (int i = 0; i < len; i++)
                    printf(" %02X", buf[i]);
                printf("\n");
                if (buf[2] == mute)
                    printf("# muted\n");
                else if (buf[0] == 0xE6)
                    handle_e6(buf, len);
                else if (buf[0] == 0xA8)
                    handle_a8(buf, len);
                else
                    handle_a9(buf, len);
            }
            memmove(buf, buf + len, (size_t)(have - len));
            have -= len;
        }
    }
}
