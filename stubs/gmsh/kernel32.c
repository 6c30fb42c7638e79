/* Stand-in for Windows' kernel32 loader calls (LoadLibrary, GetProcAddress) over dlopen and
 * dlsym, built as kernel32.dll.so so that the runtime finds it for [DllImport("kernel32.dll")]. */
#include <dlfcn.h>

void *LoadLibrary(const char *path)
{
    return dlopen(path, RTLD_NOW | RTLD_LOCAL);
}

void *GetProcAddress(void *module, const char *name)
{
    return dlsym(module, name);
}
