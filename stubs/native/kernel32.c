/* Stand-in for the parts of Windows' kernel32.dll and user32.dll that the program calls and Mono
 * lacks. Mono reaches it through the dllmaps in braderex.exe.config.
 * LoadLibrary/GetProcAddress/FreeLibrary go over dlopen/dlsym/dlclose. A name without a folder is
 * looked up beside this library (the program's folder). The handle is a small number from a table,
 * not the dlopen pointer, because ReadHolter calls IntPtr.ToInt32() on it; numbers start at 100 so
 * that none is one of the error codes ReadHolter shows. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <string.h>

#define FIRST 100
#define SLOTS 64
static void *libs[SLOTS];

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

long LoadLibrary(const char *path)
{
    char full[4096];
    if (!path) return 0;
    if (!strchr(path, '/')) {
        own_dir(full, sizeof full);
        strncat(full, path, sizeof full - strlen(full) - 1);
    } else
        snprintf(full, sizeof full, "%s", path);
    void *h = dlopen(full, RTLD_NOW);
    if (!h) return 0;
    for (int i = 0; i < SLOTS; i++)
        if (!libs[i]) { libs[i] = h; return FIRST + i; }
    dlclose(h);
    return 0;
}

static void *lib(long handle)
{
    return handle >= FIRST && handle < FIRST + SLOTS ? libs[handle - FIRST] : NULL;
}

void *GetProcAddress(long handle, const char *name)
{
    void *h = lib(handle);
    return h && name ? dlsym(h, name) : NULL;
}

int FreeLibrary(long handle)
{
    void *h = lib(handle);
    if (!h) return 0;
    libs[handle - FIRST] = NULL;
    return dlclose(h) == 0;
}

/* zh-CN */
int GetSystemDefaultLCID(void) { return 2052; }

/* The locale's formats are not kept anywhere here; report success. */
int SetLocaleInfoA(int locale, int type, const char *data) { return 1; }

/* No window manager calls: dragging a borderless window does nothing here. */
int ReleaseCapture(void) { return 1; }
int SendMessage(void *hwnd, int msg, int wparam, int lparam) { return 0; }
