/* Stand-in for SmartLiving's remote library transfer.dll (Windows only): one connection to the panel stand-in (stubs/Panel) at host:port; reads and writes relayed in the clear. */
#include "relay.h"

static int conn = -1;

/* 0 = open, -1 = not reachable. */
int open_w(const char *IPAdress, const unsigned char *pass, int port)
{
    if (conn >= 0) close(conn);
    conn = relay_open(IPAdress, port);
    return conn >= 0 ? 0 : -1;
}

int close_w(void)
{
    if (conn >= 0) close(conn);
    conn = -1;
    return 0;
}

int read_w(unsigned char *Punt, int AddrStart, int Num, unsigned char Device, unsigned char NumDevice,
           unsigned char encrypt_in, unsigned char encrypt_out, unsigned char Times)
{
    return relay_rw(conn, 0, Punt, AddrStart, Num, Device);
}

int write_w(unsigned char *Punt, int AddrStart, int Num, unsigned char Device, unsigned char NumDevice,
            unsigned char encrypt_in, unsigned char encrypt_out, unsigned char Times)
{
    return relay_rw(conn, 1, Punt, AddrStart, Num, Device);
}
