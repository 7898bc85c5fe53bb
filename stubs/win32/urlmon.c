/*
 * Stand-in for urlmon's UrlMkSetSessionOption, which formMain.ChangeUserAgent calls.
 * Built as liburlmon.dll.so beside RallaLia.exe, where Mono looks first; Windows never
 * loads it. It keeps the session's user agent as urlmon would.
 */
#include <string.h>

#define URLMON_OPTION_USERAGENT 0x10000001
#define S_OK 0
#define E_INVALIDARG ((int)0x80070057)

static char user_agent[1024];

int UrlMkSetSessionOption(int option, const char *buffer, int length, int reserved)
{
    (void)reserved;
    if (option != URLMON_OPTION_USERAGENT || buffer == 0 || length < 0 || length >= (int)sizeof user_agent)
        return E_INVALIDARG;
    memcpy(user_agent, buffer, length);
    user_agent[length] = 0;
    return S_OK;
}
