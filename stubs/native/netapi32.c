/* Stand-in for netapi32.dll's NetWkstaUserGetInfo, level 1 (WKSTA_USER_INFO_1): this user, the
   host name in capitals as logon domain and logon server. */
#include <ctype.h>
#include <pwd.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

static uint16_t *utf16(const char *text, int upper)
{
    size_t n = strlen(text);
    uint16_t *s = calloc(n + 1, sizeof(uint16_t));
    for (size_t i = 0; i < n; i++)
        s[i] = (uint16_t)(unsigned char)(upper ? toupper((unsigned char)text[i]) : text[i]);
    return s;
}

int NetWkstaUserGetInfo(const uint16_t *reserved, int level, void **bufptr)
{
    char host[256] = "";
    struct passwd *account = getpwuid(geteuid());
    uint16_t **info;
    (void)reserved;
    if (level != 1)
        return 124; /* ERROR_INVALID_LEVEL */
    gethostname(host, sizeof(host) - 1);
    info = calloc(4, sizeof(uint16_t *));
    info[0] = utf16(account != NULL ? account->pw_name : "", 0);
    info[1] = utf16(host, 1);
    info[2] = utf16("", 0);
    info[3] = utf16(host, 1);
    *bufptr = info;
    return 0;
}
