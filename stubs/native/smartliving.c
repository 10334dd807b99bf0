/* Stand-in for SmartLiving's LAN library smartliving.dll (Windows only): the socket goes to the panel stand-in (stubs/Panel) at ip:port, and each read/write is relayed on it. */
#include <ctype.h>
#include "relay.h"

/* Socket (> 0), or -1. The caller's address bytes carry no terminator: only host-name characters are taken. */
int net_sl_open(const char *IPAdress, int port)
{
    char h[256];
    int i = 0;
    while (i < 255 && (isalnum((unsigned char)IPAdress[i]) || IPAdress[i] == '.' || IPAdress[i] == '-')) { h[i] = IPAdress[i]; i++; }
    h[i] = 0;
    return relay_open(h, port);
}

int net_sl_close(int fd) { return fd > 0 ? close(fd) : -1; }

/* Num bytes of device Device at AddrStart; Num, or -1 (the caller then reopens). */
int net_sl_read(unsigned char *Punt, int AddrStart, int Num, unsigned char Device, unsigned char NumDevice,
                const char *IPAdress, int port, int sockfd, const unsigned char *user, const unsigned char *Pass)
{
    return relay_rw(sockfd, 0, Punt, AddrStart, Num, Device);
}

int net_sl_write(unsigned char *Punt, int AddrStart, int Num, unsigned char Device, unsigned char NumDevice,
                 const char *IPAdress, int port, int sockfd, const unsigned char *user, const unsigned char *Pass)
{
    return relay_rw(sockfd, 1, Punt, AddrStart, Num, Device);
}

int sl_net_no_block(int Socket) { return 0; }
