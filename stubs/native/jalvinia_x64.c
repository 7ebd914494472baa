/*
 * Stand-in for the product's native logging library (jalvinia_x64.dll, the build that a 64-bit
 * process loads), which can't be had here. It is not the real library: each log call appends one
 * line, "<time> <severity> <subsystem number> [<trace key>] <message>", to the log file named by
 * the setting JALVINIA_LOG, by default jalvinia.log in the temp folder (TMPDIR or /tmp), and
 * GetLogPathCS gives that path as a BSTR (as Mono's marshaler frees it: a 4-byte length in bytes
 * before the UTF-16 characters). Strings come as Mono passes LPTStr here, in UTF-8.
 */
#include <stdio.h>
#include <stdlib.h>
#include <stdint.h>
#include <string.h>
#include <time.h>

static const char *severities[] = { "INFO", "WARNING", "ERR", "MISSING", "EVENT_LOG", "NOTSET" };

static const char *log_path(void)
{
    static char path[4096];
    const char *setting = getenv("JALVINIA_LOG");
    const char *temp = getenv("TMPDIR");
    if (setting != NULL)
        return setting;
    snprintf(path, sizeof path, "%s/jalvinia.log", temp != NULL ? temp : "/tmp");
    return path;
}

static void write_line(uint32_t severity, uint32_t subsystem, const char *key, const char *message)
{
    FILE *file = fopen(log_path(), "a");
    char stamp[32];
    time_t now = time(NULL);
    if (file == NULL)
        return;
    strftime(stamp, sizeof stamp, "%Y-%m-%d %H:%M:%S", localtime(&now));
    fprintf(file, "%s %s %u %s%s%s\n", stamp, severity < 6 ? severities[severity] : "?", subsystem,
        key != NULL ? key : "", key != NULL ? " " : "", message);
    fclose(file);
}

void JalviNia(uint32_t severity, uint32_t subsystem, const char *message)
{
    write_line(severity, subsystem, NULL, message);
}

void JalviNiaIf(uint32_t severity, uint32_t subsystem, const char *key, const char *message)
{
    write_line(severity, subsystem, key, message);
}

uint16_t *GetLogPathCS(int64_t *err)
{
    const unsigned char *path = (const unsigned char *)log_path();
    size_t length = 0, i = 0;
    uint32_t *block = malloc(4 + 2 * (strlen((const char *)path) + 1));
    uint16_t *text = (uint16_t *)(block + 1);
    if (block == NULL)
    {
        *err = 1;
        return NULL;
    }
    while (path[i] != 0)
    {
        uint32_t c = path[i++];
        if (c >= 0xE0 && path[i] != 0 && path[i + 1] != 0)
            c = ((c & 0x0F) << 12) | ((path[i] & 0x3F) << 6) | (path[i + 1] & 0x3F), i += 2;
        else if (c >= 0xC0 && path[i] != 0)
            c = ((c & 0x1F) << 6) | (path[i++] & 0x3F);
        text[length++] = (uint16_t)c;
    }
    text[length] = 0;
    *block = (uint32_t)(2 * length);
    return text;
}
