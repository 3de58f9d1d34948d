/* Stand-in for kernel32.dll under Mono: the calls the program imports, one file per group. */
/* This file: LoadLibrary, GetProcAddress and FreeLibrary over dlopen. A library asked for by its
   Windows name (NAME or NAME.dll) is looked for first as libNAME.so beside this stand-in, where the
   build puts the native stand-ins, and then under the name as given. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

__attribute__((visibility("default"))) void *LoadLibrary(const char *name)
{
    Dl_info self;
    char path[4096];
    size_t len = strlen(name);
    void *handle = NULL;

    if (len > 4 && strcasecmp(name + len - 4, ".dll") == 0)
        len -= 4;
    if (strchr(name, '/') == NULL && dladdr((void *)LoadLibrary, &self) && self.dli_fname) {
        const char *slash = strrchr(self.dli_fname, '/');
        int dir = slash ? (int)(slash - self.dli_fname) : 1;
        snprintf(path, sizeof path, "%.*s/lib%.*s.so", dir, slash ? self.dli_fname : ".", (int)len, name);
        handle = dlopen(path, RTLD_NOW | RTLD_LOCAL);
    }
    return handle ? handle : dlopen(name, RTLD_NOW | RTLD_LOCAL);
}

__attribute__((visibility("default"))) void *GetProcAddress(void *module, const char *procName)
{
    return dlsym(module, procName);
}

__attribute__((visibility("default"))) int FreeLibrary(void *module)
{
    return dlclose(module) == 0;
}
