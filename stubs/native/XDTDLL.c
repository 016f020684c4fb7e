/* Stand-in for XDTDLL.dll, the Flash100 Holter recorder's reader (a device driver).
 * ReceiveXDT(path) plays the device: when the simulated machine's device file (the WMI stand-in's
 * wmi.devices beside this library, or $WMI_DEVICES) has a Flash100 (VID_0400&PID_C35D) plugged in,
 * it writes the simulated recording (flash100.xd beside this library, or $XDT_RECORDING) to path
 * and returns 1. With no Flash100, or on any failure, it returns 0. The program hands it a Windows
 * path; its backslashes are read as folder separators, as Windows does. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static void beside(const char *env, const char *name, char *out, size_t size)
{
    Dl_info info;
    const char *set = getenv(env);
    if (set && *set) { snprintf(out, size, "%s", set); return; }
    out[0] = 0;
    if (dladdr((void *)beside, &info) && info.dli_fname) {
        snprintf(out, size, "%s", info.dli_fname);
        char *slash = strrchr(out, '/');
        if (slash) slash[1] = 0; else out[0] = 0;
    }
    strncat(out, name, size - strlen(out) - 1);
}

static int plugged_in(void)
{
    char path[4096], line[1024];
    int found = 0;
    beside("WMI_DEVICES", "wmi.devices", path, sizeof path);
    FILE *f = fopen(path, "r");
    if (!f) return 0;
    while (!found && fgets(line, sizeof line, f)) {
        char *p = line;
        while (*p == ' ' || *p == '\t') p++;
        if (*p != '#' && strstr(p, "VID_0400&PID_C35D")) found = 1;
    }
    fclose(f);
    return found;
}

int ReceiveXDT(const char *target)
{
    char path[4096], file[4096], buf[65536];
    size_t n;
    int ok = 1;
    if (!target || !plugged_in()) return 0;
    snprintf(file, sizeof file, "%s", target);
    for (char *c = file; *c; c++)
        if (*c == '\\') *c = '/';
    beside("XDT_RECORDING", "flash100.xd", path, sizeof path);
    FILE *in = fopen(path, "rb");
    if (!in) return 0;
    FILE *out = fopen(file, "wb");
    if (!out) { fclose(in); return 0; }
    while ((n = fread(buf, 1, sizeof buf, in)) > 0)
        if (fwrite(buf, 1, n, out) != n) { ok = 0; break; }
    fclose(in);
    if (fclose(out) != 0) ok = 0;
    return ok;
}
