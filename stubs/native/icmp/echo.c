/* Stand-in for icmp.dll under Mono: IcmpCreateFile, IcmpSendEcho and IcmpCloseHandle, as
   IpConfigDialog calls them to learn whether a new address is already in use. No echo request
   leaves this machine: an address answers when it belongs to this machine (loopback, or an
   address of one of its interfaces); any other address gets no reply, as if no host held it. */
#include <arpa/inet.h>
#include <ifaddrs.h>
#include <netinet/in.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define IP_SUCCESS 0
#define IP_REQ_TIMED_OUT 11010

struct ip_options
{
    uint8_t ttl, tos, flags, options_size;
    void *options_data;
};

struct icmp_echo_reply
{
    int32_t address;
    int32_t status;
    int32_t round_trip_time;
    int16_t data_size;
    int16_t reserved;
    void *data_pointer;
    struct ip_options options;
    char data[250];
};

void *IcmpCreateFile(void)
{
    return malloc(1);
}

int IcmpCloseHandle(void *handle)
{
    free(handle);
    return 1;
}

static int is_own_address(uint32_t address)
{
    struct ifaddrs *list, *entry;
    int found = (ntohl(address) >> 24) == 127;

    if (found || getifaddrs(&list) != 0)
        return found;
    for (entry = list; entry != NULL && !found; entry = entry->ifa_next)
        found = entry->ifa_addr != NULL && entry->ifa_addr->sa_family == AF_INET
            && ((struct sockaddr_in *)entry->ifa_addr)->sin_addr.s_addr == address;
    freeifaddrs(list);
    return found;
}

int IcmpSendEcho(void *handle, int32_t destination, const char *data, int16_t size,
                 struct ip_options *options, struct icmp_echo_reply *reply, int32_t reply_size,
                 int32_t timeout)
{
    (void)handle;
    (void)reply_size;
    (void)timeout;
    memset(reply, 0, sizeof *reply);
    reply->address = destination;
    if (!is_own_address((uint32_t)destination))
    {
        reply->status = IP_REQ_TIMED_OUT;
        return 0;
    }
    reply->status = IP_SUCCESS;
    reply->options.ttl = options->ttl;
    reply->data_size = size < (int16_t)sizeof reply->data ? size : (int16_t)(sizeof reply->data - 1);
    memcpy(reply->data, data, (size_t)reply->data_size);
    return 1;
}
