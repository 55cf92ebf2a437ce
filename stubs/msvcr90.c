/* Stand-in for MSVCR90.dll, the Visual C++ 2008 C runtime that Module1.cs imports.
   It is not on this system, so App.config maps the imported entry points here
   (free and strlen go to libc). Built by MapLog.csproj into libmsvcr90.so. */
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* operator new(unsigned int): a block of at least one byte, released by free or operator delete. */
void *msvcr90_new(unsigned int size)
{
	return malloc(size == 0 ? 1 : size);
}

/* operator delete(void *) */
void msvcr90_delete(void *p)
{
	free(p);
}

/* The runtime's handler for an invalid parameter: reports it and ends the process. */
void msvcr90_invalid_parameter_noinfo(void)
{
	fputs("Invalid parameter passed to a C runtime function.\n", stderr);
	abort();
}

/* strcpy_s: copies src with its terminator into dest of size bytes; on failure dest is emptied. */
int msvcr90_strcpy_s(char *dest, unsigned int size, const char *src)
{
	if (dest == NULL || size == 0)
		return EINVAL;
	if (src == NULL)
	{
		dest[0] = '\0';
		return EINVAL;
	}
	if (strlen(src) >= size)
	{
		dest[0] = '\0';
		return ERANGE;
	}
	memcpy(dest, src, strlen(src) + 1);
	return 0;
}
