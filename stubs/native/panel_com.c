/* Stand-in for SmartLiving's serial library panel_com.dll (Windows only): read_d/write_d relay to the panel stand-in at PANEL_COM<seriale> or PANEL_COM ("host:port", environment) instead of the serial port. */
#include "relay.h"

static int apri(unsigned char seriale)
{
    char n[32];
    snprintf(n, sizeof n, "PANEL_COM%d", seriale);
    return relay_open_str(getenv(n) ? getenv(n) : getenv("PANEL_COM"));
}

/* 0 = done, 1 = read/write error, 2 = port missing (Comm_SmartLiving's COMM_* codes). */
static unsigned char esegui(int scrivi, unsigned char *Punt, int len, int AddrStart, unsigned char Device, unsigned char seriale)
{
    int fd = apri(seriale), r;
    if (fd < 0) return 2;
    r = relay_rw(fd, scrivi, Punt, AddrStart, len, Device);
    close(fd);
    return r == len ? 0 : 1;
}

unsigned char read_d(unsigned char *Punt, int len, int AddrStart, int Num, unsigned char Device, unsigned char num_dev,
                     unsigned char seriale, unsigned char modem, unsigned char PackLen, unsigned char NTent, unsigned int LimiteByte)
{
    return esegui(0, Punt, len, AddrStart, Device, seriale);
}

unsigned char write_d(unsigned char *Punt, int len, int AddrStart, int Num, unsigned char Device, unsigned char num_dev,
                      unsigned char seriale, unsigned char modem, unsigned char PackLen, unsigned char NTent, unsigned int LimiteByte)
{
    return esegui(1, Punt, len, AddrStart, Device, seriale);
}
