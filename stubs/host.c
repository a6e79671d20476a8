/* Plain stand-in for the native host program, which is not part of this project:
   its strings are the environment. */
#include <stdlib.h>
#include <string.h>

char *at(const char *name)
{
	const char *value = getenv(name);
	return value ? strdup(value) : NULL;
}
