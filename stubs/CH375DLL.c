/*
 * 替身：沁恒 CH375 驱动 CH375DLL.dll 和接在它上面的计数器，不是原驱动。
 * 构建时编译成 libCH375DLL.so，放在程序目录，Mono 用它满足 DllImport("CH375DLL.dll")。
 * 只有一个计数器，设备序号 0，环境变量 CH375_DEVICE 所指的文件存在时即为接上。
 * 该文件就是计数器的存储（格式见 stubs/counter.txt），每次 CH375WriteRead 时重新读入，
 * 改动它的帧处理完后写回。帧为 64 字节，字节 0..61 的 CRC16 低字节在前放在 62..63。
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define RING 751                       /* 缓存环的格数 */
#define USB_ID 0x55761A86u             /* 产品ID 0x5576，厂商ID 0x1A86 */
#define INVALID_HANDLE_VALUE ((void *)(intptr_t)-1)

static struct {
    unsigned sn, version[3], speed, interval, worktime[4], dynamic, clock[6];
    unsigned readpos, exportpos, exportcount;
    int nrec;
    unsigned rec[RING][8];             /* yy m d h mi s in out，最早的在前 */
} dev;

/* 文件里除 sn（十六进制）和 record 外的各行 */
static const struct { const char *name; int n; unsigned *v; } fields[] = {
    { "version", 3, dev.version }, { "speed", 1, &dev.speed }, { "interval", 1, &dev.interval },
    { "worktime", 4, dev.worktime }, { "dynamic", 1, &dev.dynamic }, { "clock", 6, dev.clock },
    { "readpos", 1, &dev.readpos }, { "exportpos", 1, &dev.exportpos },
    { "exportcount", 1, &dev.exportcount },
};
#define NFIELDS (sizeof fields / sizeof fields[0])

static int load(void)
{
    const char *path = getenv("CH375_DEVICE");
    FILE *f = path ? fopen(path, "r") : NULL;
    char name[32];
    size_t i;
    int k;

    if (!f)
        return 0;
    memset(&dev, 0, sizeof dev);
    while (fscanf(f, "%31s", name) == 1) {
        if (!strcmp(name, "sn"))
            fscanf(f, "%x", &dev.sn);
        else if (!strcmp(name, "record") && dev.nrec < RING) {
            for (k = 0; k < 8; k++)
                fscanf(f, "%u", &dev.rec[dev.nrec][k]);
            dev.nrec++;
        }
        for (i = 0; i < NFIELDS; i++)
            if (!strcmp(name, fields[i].name))
                for (k = 0; k < fields[i].n; k++)
                    fscanf(f, "%u", &fields[i].v[k]);
        fscanf(f, "%*[^\n]");
    }
    fclose(f);
    return 1;
}

static void save(void)
{
    FILE *f = fopen(getenv("CH375_DEVICE"), "w");
    size_t i;
    int j, k;

    if (!f)
        return;
    fprintf(f, "sn %X\n", dev.sn);
    for (i = 0; i < NFIELDS; i++) {
        fputs(fields[i].name, f);
        for (k = 0; k < fields[i].n; k++)
            fprintf(f, " %u", fields[i].v[k]);
        fputc('\n', f);
    }
    for (j = 0; j < dev.nrec; j++) {
        fputs("record", f);
        for (k = 0; k < 8; k++)
            fprintf(f, " %u", dev.rec[j][k]);
        fputc('\n', f);
    }
    fclose(f);
}

static unsigned short crc16(const uint8_t *p, int n)
{
    unsigned short crc = 0;
    int i;

    while (n-- > 0) {
        crc ^= (unsigned short)(*p++ << 8);
        for (i = 0; i < 8; i++)
            crc = crc & 0x8000 ? (unsigned short)(crc << 1 ^ 0x1021) : (unsigned short)(crc << 1);
    }
    return crc;
}

static void put16(uint8_t *b, unsigned v)
{
    b[0] = v & 0xff;
    b[1] = (v >> 8) & 0xff;
}

static unsigned get16(const uint8_t *b)
{
    return b[0] | b[1] << 8;
}

static unsigned writepos(void)
{
    return (dev.readpos + dev.nrec) % RING;
}

/* 星期，星期日为 0 */
static int weekday(void)
{
    struct tm t;

    memset(&t, 0, sizeof t);
    t.tm_year = 100 + dev.clock[0];
    t.tm_mon = dev.clock[1] - 1;
    t.tm_mday = dev.clock[2];
    t.tm_hour = 12;
    mktime(&t);
    return t.tm_wday;
}

/* 0x10：版本、SN、设置、时钟、缓存数、读写位置、导出位置和导出数 */
static void get_info(uint8_t *a)
{
    int k;

    for (k = 0; k < 3; k++)
        a[1 + k] = dev.version[k];
    put16(a + 4, dev.sn);
    put16(a + 6, dev.sn >> 16);
    a[8] = dev.speed;
    put16(a + 9, dev.interval);
    for (k = 0; k < 4; k++)
        a[11 + k] = dev.worktime[k];
    a[15] = dev.dynamic;
    for (k = 0; k < 6; k++)
        a[16 + k] = dev.clock[k];
    a[22] = weekday();
    put16(a + 23, dev.nrec);
    put16(a + 25, dev.readpos);
    put16(a + 27, writepos());
    put16(a + 29, dev.exportpos);
    put16(a + 31, dev.exportcount);
}

/* 0x11：保存速度、保存间隔、工作时间、动态保存和时钟 */
static void set_config(const uint8_t *q)
{
    int k;

    dev.speed = q[1];
    dev.interval = get16(q + 2);
    for (k = 0; k < 4; k++)
        dev.worktime[k] = q[4 + k];
    dev.dynamic = q[8];
    for (k = 0; k < 6; k++)
        dev.clock[k] = q[10 + k];
}

/* 0x20：从环上位置 pos 起最多 count 条记录，不超过写位置，一帧最多 5 条；
 * 每条 9 字节：年，月|秒低4位<<4，日|秒第4..5位<<6，分，时，进、出（低字节在前） */
static void read_rows(const uint8_t *q, uint8_t *a)
{
    unsigned pos = get16(q + 1), first = (pos + RING - dev.readpos) % RING, n = 0;
    uint8_t *row = a + 9;

    put16(a + 1, dev.sn);
    put16(a + 3, dev.sn >> 16);
    while (n < q[3] && n < 5 && first + n < (unsigned)dev.nrec) {
        const unsigned *r = dev.rec[first + n];
        row[0] = r[0];
        row[1] = r[1] | (r[5] & 0x0F) << 4;
        row[2] = r[2] | (r[5] & 0x30) << 2;
        row[3] = r[4];
        row[4] = r[3];
        put16(row + 5, r[6]);
        put16(row + 7, r[7]);
        row += 9;
        n++;
    }
    put16(a + 5, (pos + n) % RING);
    a[7] = first + n >= (unsigned)dev.nrec;
    a[8] = n;
}

void *CH375OpenDevice(uint32_t iIndex)
{
    const char *path = getenv("CH375_DEVICE");
    FILE *f;

    if (iIndex != 0 || !path || !(f = fopen(path, "r")))
        return INVALID_HANDLE_VALUE;
    fclose(f);
    return (void *)(intptr_t)1;
}

void CH375CloseDevice(uint32_t iIndex)
{
}

int CH375SetTimeout(uint32_t iIndex, uint32_t iWriteTimeout, uint32_t iReadTimeout)
{
    return CH375OpenDevice(iIndex) != INVALID_HANDLE_VALUE;
}

uint32_t CH375GetUsbID(uint32_t iIndex)
{
    return CH375OpenDevice(iIndex) != INVALID_HANDLE_VALUE ? USB_ID : 0;
}

int CH375WriteRead(uint32_t iIndex, void *iWriteBuffer, void *oReadBuffer, uint32_t *ioLength)
{
    const uint8_t *q = iWriteBuffer;
    uint8_t *a = oReadBuffer;

    if (iIndex != 0 || *ioLength < 64 || crc16(q, 62) != get16(q + 62) || !load())
        return 0;
    memset(a, 0, 64);
    a[0] = q[0];
    switch (q[0]) {
    case 0x10:
        get_info(a);
        break;
    case 0x11:
        set_config(q);
        save();
        break;
    case 0x20:
        read_rows(q, a);
        break;
    case 0x21:
        /* SN 相符时丢掉全部记录 */
        if ((get16(q + 1) | get16(q + 3) << 16) == dev.sn) {
            dev.readpos = dev.exportpos = writepos();
            dev.exportcount = 0;
            dev.nrec = 0;
            a[1] = 0xAC;
            save();
        }
        break;
    case 0x30:
        dev.exportpos = get16(q + 1);
        dev.exportcount = get16(q + 3);
        save();
        break;
    }
    put16(a + 62, crc16(a, 62));
    *ioLength = 64;
    return 1;
}
