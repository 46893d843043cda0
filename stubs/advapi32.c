/*
 * Stand-in for Windows' advapi32.dll, for running NewStart under Mono on Linux.
 * Only the token functions the program calls before ExitWindowsEx. There are no privileges
 * to enable here, so each one succeeds without changing anything.
 */
typedef struct { int LowPart; int HighPart; } LUID;

int OpenProcessToken(void *process, unsigned int access, void **token)
{
    *token = process;
    return 1;
}

int LookupPrivilegeValue(const char *system, const char *name, LUID *luid)
{
    luid->LowPart = 0;
    luid->HighPart = 0;
    return 1;
}

int AdjustTokenPrivileges(void *token, int disable_all, void *new_state, unsigned int length, void *previous, unsigned int *return_length)
{
    return 1;
}
