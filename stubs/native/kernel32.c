/* Stand-in for the parts of Windows' kernel32.dll and user32.dll that the program calls and Mono
 * lacks. Mono reaches it through the dllmaps in braderex.exe.config.
 * LoadLibrary/GetProcAddress/FreeLibrary go over dlopen/dlsym/dlclose. A name without a folder is
 * looked up beside this library (the program's folder). As on Windows, the handle is the module's
 * address (the dlopen pointer). */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <string.h>

static void own_dir(char *out, size_t size)
{
    Dl_info info;
    out[0] = 0;
    if (dladdr((void *)own_dir, &info) && info.dli_fname) {
        snprintf(out, size, "%s", info.dli_fname);
        char *slash = strrchr(out, '/');
        if (slash) slash[1] = 0; else out[0] = 0;
    }
}

void *LoadLibrary(const char *path)
{
    char full[4096];
    if (!path) return NULL;
    if (!strchr(path, '/')) {
        own_dir(full, sizeof full);
        strncat(full, path, sizeof full - strlen(full) - 1);
    } else
        snprintf(full, sizeof full, "%s", path);
    return dlopen(full, RTLD_NOW);
}

void *GetProcAddress(void *handle, const char *name)
{
    return handle && name ? dlsym(handle, name) : NULL;
}

int FreeLibrary(void *handle)
{
    return handle && dlclose(handle) == 0;
}

/* zh-CN */
int GetSystemDefaultLCID(void) { return 2052; }

/* The locale's formats are not kept anywhere here; report success. */
int SetLocaleInfoA(int locale, int type, const char *data) { return 1; }

/* No window manager calls: dragging a borderless window does nothing here. */
int ReleaseCapture(void) { return 1; }
int SendMessage(void *hwnd, int msg, int wparam, int lparam) { return 0; }
