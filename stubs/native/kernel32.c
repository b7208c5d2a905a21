/* Stand-in for kernel32.dll's GetSystemInfo: this machine's processor architecture and number of
   processors, in the 32-bit field layout that getagentsysteminfo.CPU_INFO declares. */
#include <stdint.h>
#include <string.h>
#include <unistd.h>

void GetSystemInfo(uint32_t *info)
{
    memset(info, 0, 10 * sizeof(uint32_t));
#if defined(__x86_64__)
    info[0] = 9;   /* PROCESSOR_ARCHITECTURE_AMD64 */
#elif defined(__aarch64__)
    info[0] = 12;  /* PROCESSOR_ARCHITECTURE_ARM64 */
#else
    info[0] = 0;   /* PROCESSOR_ARCHITECTURE_INTEL */
#endif
    info[1] = (uint32_t)sysconf(_SC_PAGESIZE);
    info[5] = (uint32_t)sysconf(_SC_NPROCESSORS_ONLN);
    info[7] = 65536;
}
