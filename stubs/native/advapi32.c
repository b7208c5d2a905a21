/* Stand-in for advapi32.dll's LogonUser: true when the user name is an account of this machine
   (the password is not checked here), the token non-zero; false otherwise. */
#include <pwd.h>
#include <stdint.h>
#include <stddef.h>

int LogonUser(const char *user, const char *domain, const char *password,
              int logonType, int logonProvider, intptr_t *token)
{
    struct passwd *account;
    (void)domain; (void)password; (void)logonType; (void)logonProvider;
    *token = 0;
    if (user == NULL || (account = getpwnam(user)) == NULL)
        return 0;
    *token = (intptr_t)account->pw_uid + 1;
    return 1;
}
