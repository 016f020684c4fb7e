/* Stand-in for hidlib.dll, the HID blood-pressure recorder's driver. It plays the device from a
 * plain "key=value" file, hid.device beside this library (or $HID_DEVICE): "name" is the device
 * that is plugged in (no name: none), "uid" its unique ID, "record" its current record ID and
 * "readings" how many readings it holds. Commands are text lines; each reply is the command line,
 * the data lines and a ">" prompt, read back in reports of up to the caller's size:
 *   ruid -> uid    rset -> record    clr -> OK (and readings=0)    else -> ERR
 * Install, Uninstall and CloseDevice do nothing. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define KEYS 8
static char keys[KEYS][64], values[KEYS][256];
static int count;
static char reply[4096];
static size_t reply_len, reply_pos;

static void device_file(char *out, size_t size)
{
    Dl_info info;
    const char *set = getenv("HID_DEVICE");
    if (set && *set) { snprintf(out, size, "%s", set); return; }
    out[0] = 0;
    if (dladdr((void *)device_file, &info) && info.dli_fname) {
        snprintf(out, size, "%s", info.dli_fname);
        char *slash = strrchr(out, '/');
        if (slash) slash[1] = 0; else out[0] = 0;
    }
    strncat(out, "hid.device", size - strlen(out) - 1);
}

static void load(void)
{
    char path[4096], line[512];
    count = 0;
    device_file(path, sizeof path);
    FILE *f = fopen(path, "r");
    if (!f) return;
    while (count < KEYS && fgets(line, sizeof line, f)) {
        char *eq = strchr(line, '=');
        if (line[0] == '#' || !eq) continue;
        *eq = 0;
        line[strcspn(line, "\r\n")] = 0;
        eq[1 + strcspn(eq + 1, "\r\n")] = 0;
        snprintf(keys[count], sizeof keys[0], "%s", line);
        snprintf(values[count], sizeof values[0], "%s", eq + 1);
        count++;
    }
    fclose(f);
}

static const char *get(const char *key)
{
    for (int i = 0; i < count; i++)
        if (!strcmp(keys[i], key)) return values[i];
    return NULL;
}

static void set(const char *key, const char *value)
{
    char path[4096];
    for (int i = 0; i < count; i++)
        if (!strcmp(keys[i], key)) snprintf(values[i], sizeof values[0], "%s", value);
    device_file(path, sizeof path);
    FILE *f = fopen(path, "w");
    if (!f) return;
    fputs("# HID blood-pressure recorder stand-in (see stubs/native/hidlib.c)\n", f);
    for (int i = 0; i < count; i++)
        fprintf(f, "%s=%s\n", keys[i], values[i]);
    fclose(f);
}

void Install(void) {}
void Uninstall(void) {}

void FindDevice(char *out)
{
    load();
    const char *name = get("name");
    sprintf(out, "%s\r\n", name && *name ? name : "");
}

void *OpenDevice(const char *name)
{
    load();
    const char *connected = get("name");
    return connected && *connected && name && !strcmp(name, connected) ? (void *)1 : NULL;
}

void CloseDevice(void *device) {}

void WriteData(void *device, const char *text)
{
    char cmd[256];
    const char *data = "ERR";
    snprintf(cmd, sizeof cmd, "%s", text ? text : "");
    cmd[strcspn(cmd, "\r\n")] = 0;
    load();
    if (!strcmp(cmd, "ruid") && get("uid")) data = get("uid");
    else if (!strcmp(cmd, "rset") && get("record")) data = get("record");
    else if (!strcmp(cmd, "clr")) { set("readings", "0"); data = "OK"; }
    reply_len = snprintf(reply, sizeof reply, "%s\r\n%s\r\n>\r\n", cmd, data);
    reply_pos = 0;
}

int ReadData(void *device, unsigned char *buf, int size)
{
    size_t n = reply_len - reply_pos;
    if (!device || size <= 0 || n == 0) return 0;
    if (n > (size_t)size) n = size;
    memcpy(buf, reply + reply_pos, n);
    reply_pos += n;
    return (int)n;
}
