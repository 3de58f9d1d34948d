/* Stand-in for coredll.dll under Mono: GetLastError gives the calling thread's errno. */
#include <errno.h>

int GetLastError(void)
{
	return errno;
}
