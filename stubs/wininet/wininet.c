/* Stand-in for Windows' wininet.dll (not on Linux): InternetGetConnectedState, answered for real.
 * Connected, with the LAN flag, when a network interface other than loopback is up. */
#include <ifaddrs.h>
#include <net/if.h>
#include <stddef.h>

#define INTERNET_CONNECTION_LAN 0x02

int InternetGetConnectedState(int *description, int reserved)
{
    struct ifaddrs *list, *ifa;
    int connected = 0;
    (void)reserved;
    *description = 0;
    if (getifaddrs(&list) != 0)
        return 0;
    for (ifa = list; ifa != NULL; ifa = ifa->ifa_next)
        if ((ifa->ifa_flags & IFF_UP) && !(ifa->ifa_flags & IFF_LOOPBACK))
            connected = 1;
    freeifaddrs(list);
    if (connected)
        *description = INTERNET_CONNECTION_LAN;
    return connected;
}
