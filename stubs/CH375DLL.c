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
    }
    put16(a + 62, crc16(a, 62));
    *ioLength = 64;
    return 1;
}
