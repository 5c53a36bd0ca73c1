/* Stand-in for kernel32.dll: the last error of the calls of the Windows API stand-in. */

static __thread unsigned int lastError;

/* Gets the error code of the last failed call on this thread. */
unsigned int GetLastError(void)
{
	return lastError;
}

/* Sets the error code of the last failed call on this thread. */
void SetLastError(unsigned int error)
{
	lastError = error;
}
