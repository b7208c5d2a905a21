/* Stand-in for kernel32.dll's GetSystemInfo: this machine's processor architecture and number of
   processors, in Windows' SYSTEM_INFO layout (pointer-sized address and mask fields). */
#include <stdint.h>
#include <string.h>
#include <unistd.h>

typedef struct
{
    uint16_t wProcessorArchitecture;
    uint16_t wReserved;
    uint32_t dwPageSize;
    void *lpMinimumApplicationAddress;
    void *lpMaximumApplicationAddress;
    uintptr_t dwActiveProcessorMask;
    uint32_t dwNumberOfProcessors;
    uint32_t dwProcessorType;
    uint32_t dwAllocationGranularity;
    uint16_t wProcessorLevel;
    uint16_t wProcessorRevision;
} SYSTEM_INFO;

void GetSystemInfo(SYSTEM_INFO *info)
{
    memset(info, 0, sizeof(SYSTEM_INFO));
#if defined(__x86_64__)
    info->wProcessorArchitecture = 9;   /* PROCESSOR_ARCHITECTURE_AMD64 */
#elif defined(__aarch64__)
    info->wProcessorArchitecture = 12;  /* PROCESSOR_ARCHITECTURE_ARM64 */
#else
    info->wProcessorArchitecture = 0;   /* PROCESSOR_ARCHITECTURE_INTEL */
#endif
    info->dwPageSize = (uint32_t)sysconf(_SC_PAGESIZE);
    info->dwNumberOfProcessors = (uint32_t)sysconf(_SC_NPROCESSORS_ONLN);
    info->dwAllocationGranularity = 65536;
}
