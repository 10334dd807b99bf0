/* Shared by the SmartLiving stand-ins (panel_com.c, smartliving.c, transfer.c): reads and writes relayed as one line each to the panel stand-in (stubs/Panel) over TCP. */
#include <stdio.h>
#include <string.h>
#include <stdlib.h>
#include <unistd.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <netdb.h>

/* TCP to host:port; socket, or -1. */
static int relay_open(const char *host, int port)
{
    struct addrinfo hints, *res, *r;
    char p[16];
    int fd = -1;
    struct timeval tv = { 5, 0 };
    memset(&hints, 0, sizeof hints);
    hints.ai_socktype = SOCK_STREAM;
    snprintf(p, sizeof p, "%d", port);
    if (getaddrinfo(host, p, &hints, &res) != 0) return -1;
    for (r = res; r; r = r->ai_next) {
        fd = socket(r->ai_family, r->ai_socktype, r->ai_protocol);
        if (fd < 0) continue;
        setsockopt(fd, SOL_SOCKET, SO_RCVTIMEO, &tv, sizeof tv);
        if (connect(fd, r->ai_addr, r->ai_addrlen) == 0) break;
        close(fd);
        fd = -1;
    }
    freeaddrinfo(res);
    return fd;
}

/* "host:port" (e.g. an environment setting) */
static int relay_open_str(const char *s)
{
    char h[256];
    const char *c = s ? strrchr(s, ':') : NULL;
    if (!c || c - s >= (int)sizeof h) return -1;
    memcpy(h, s, c - s);
    h[c - s] = 0;
    return relay_open(h, atoi(c + 1));
}

/* Device 0 = RAM (area "mem"), 255 = EEPROM ("eeprom"), others "dev<n>". n bytes at addr; n, or -1. */
static int relay_rw(int fd, int scrivi, unsigned char *buf, int addr, int n, unsigned char dev)
{
    char area[16], *msg, *risp;
    int i, k = 0, len, ok = -1;
    if (fd < 0 || n < 0) return -1;
    if (dev == 0) strcpy(area, "mem"); else if (dev == 255) strcpy(area, "eeprom"); else snprintf(area, sizeof area, "dev%d", dev);
    msg = malloc(64 + 2 * n);
    risp = malloc(16 + 2 * n);
    len = sprintf(msg, "%c 0 %s %d ", scrivi ? 'W' : 'R', area, addr);
    if (scrivi) for (i = 0; i < n; i++) len += sprintf(msg + len, "%02X", buf[i]);
    else len += sprintf(msg + len, "%d", n);
    msg[len++] = '\n';
    if (send(fd, msg, len, MSG_NOSIGNAL) == len) {
        while (k < 15 + 2 * n && recv(fd, risp + k, 1, 0) == 1 && risp[k] != '\n') k++;
        risp[k] = 0;
        if (k > 0 && risp[k - 1] == '\r') risp[--k] = 0;
        if (scrivi && strcmp(risp, "OK") == 0) ok = n;
        else if (!scrivi && k == 3 + 2 * n && strncmp(risp, "OK ", 3) == 0) {
            for (i = 0; i < n; i++) { unsigned int b; sscanf(risp + 3 + 2 * i, "%2x", &b); buf[i] = (unsigned char)b; }
            ok = n;
        }
    }
    free(msg);
    free(risp);
    return ok;
}
