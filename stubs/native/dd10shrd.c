/*
 * Stand-in for the product's native dd10shrd.dll, which can't be had here. It is not the real
 * library: it offers the calls that the parts make, in its own plain way.
 * - createOutputEncryptedFile / writeEncryptedFile / closeEncryptedFile: an output file that starts
 *   with the line "DDENC1" and holds the bytes written, each XORed with a repeating key, so the
 *   file differs from the text and the same XOR, from the byte after that line, gives it back.
 * - getRunningLanguageEnum: the language of the running dictation host, the Windows language
 *   identifier in the setting DNS_LANGUAGE (e.g. 1031), by default 1033 (English).
 * Paths come as Mono passes LPTStr here, in UTF-8.
 */
#include <stdio.h>
#include <stdlib.h>

static const char key[] = "dd10shrd stand-in key";
static const char header[] = "DDENC1\n";

void *createOutputEncryptedFile(const char *path)
{
    FILE *file = fopen(path, "wb");
    if (file != NULL)
        fputs(header, file);
    return file;
}

int writeEncryptedFile(void *file, const unsigned char *buffer, unsigned int count)
{
    long position = ftell((FILE *)file) - (long)(sizeof header - 1);
    unsigned int i;
    for (i = 0; i < count; i++)
    {
        if (fputc(buffer[i] ^ key[(position + i) % (sizeof key - 1)], (FILE *)file) == EOF)
            break;
    }
    return (int)i;
}

void closeEncryptedFile(void *file)
{
    fclose((FILE *)file);
}

unsigned int getRunningLanguageEnum(void)
{
    const char *language = getenv("DNS_LANGUAGE");
    return language != NULL ? (unsigned int)strtoul(language, NULL, 0) : 1033;
}
