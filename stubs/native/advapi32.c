/* Stand-in for the Windows service manager calls of the Computers page (advapi32.dll on
   Windows, loaded by Mono as libadvapi32.so). The agent service "EsecSvc" is installed and runs
   as the account named by the COMPUTERS_SERVICE_ACCOUNT environment variable; unset, it is not
   installed. Strings are UTF-16, as the page's CharSet.Unicode declarations pass them. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t wchar16;

typedef struct
{
    uint32_t dwServiceType;
    uint32_t dwStartType;
    uint32_t dwErrorControl;
    wchar16 *lpBinaryPathName;
    wchar16 *lpLoadOrderGroup;
    uint32_t dwTagId;
    wchar16 *lpDependencies;
    wchar16 *lpServiceStartName;
    wchar16 *lpDisplayName;
} QUERY_SERVICE_CONFIG;

static int manager;
static int service;

static int equals(const wchar16 *text, const char *ascii)
{
    while (*ascii && *text == (wchar16)*ascii)
    {
        text++;
        ascii++;
    }
    return *ascii == 0 && *text == 0;
}

void *OpenSCManager(const wchar16 *machine, const wchar16 *database, uint32_t access)
{
    return &manager;
}

void *OpenService(void *scManager, const wchar16 *name, uint32_t access)
{
    const char *account = getenv("COMPUTERS_SERVICE_ACCOUNT");
    if (scManager != &manager || name == NULL || !equals(name, "EsecSvc") || account == NULL || !*account)
        return NULL;
    return &service;
}

/* Copies an ASCII text as UTF-16 to *at and moves *at past it. */
static wchar16 *put(char **at, const char *text)
{
    wchar16 *start = (wchar16 *)*at;
    size_t i, length = strlen(text);
    for (i = 0; i <= length; i++)
        start[i] = (unsigned char)text[i];
    *at += (length + 1) * sizeof(wchar16);
    return start;
}

int QueryServiceConfig(void *handle, QUERY_SERVICE_CONFIG *config, uint32_t size, uint32_t *needed)
{
    const char *account = getenv("COMPUTERS_SERVICE_ACCOUNT");
    const char *path = "EsecSvc.exe", *display = "Agent deployment service";
    char *at;
    if (handle != &service || account == NULL)
        return 0;
    *needed = sizeof(QUERY_SERVICE_CONFIG) + (strlen(path) + strlen(account) + strlen(display) + 5) * sizeof(wchar16);
    if (config == NULL || size < *needed)
        return 0;
    memset(config, 0, sizeof(QUERY_SERVICE_CONFIG));
    config->dwServiceType = 0x10;   /* own process */
    config->dwStartType = 2;        /* automatic */
    config->dwErrorControl = 1;
    at = (char *)(config + 1);
    config->lpBinaryPathName = put(&at, path);
    config->lpLoadOrderGroup = put(&at, "");
    config->lpDependencies = put(&at, "");
    config->lpServiceStartName = put(&at, account);
    config->lpDisplayName = put(&at, display);
    return 1;
}

/* Only the handles this library hands out can be closed; they are static, so nothing is freed. */
int CloseServiceHandle(void *handle)
{
    return handle == &manager || handle == &service;
}
