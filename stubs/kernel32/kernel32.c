/*
 * Stand-in for kernel32's GetPrivateProfileString, which Linux lacks. Helpers.IniFile calls it
 * through DllImport("kernel32"); Helpers.dll.config maps that name to this library under Mono.
 * It finds the key in the section of the named INI file (names compared without regard to case,
 * spaces around '=' and the value trimmed) and copies the value, or the default when the file,
 * section or key is missing, into the caller's buffer cut to its size and NUL-terminated.
 * Returns the number of characters copied.
 */
#include <ctype.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s))
        s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return s;
}

static int copy_out(const char *value, char *buffer, int size)
{
    int length;
    if (buffer == NULL || size <= 0)
        return 0;
    length = value == NULL ? 0 : (int)strlen(value);
    if (length > size - 1)
        length = size - 1;
    if (length > 0)
        memcpy(buffer, value, (size_t)length);
    buffer[length] = '\0';
    return length;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *buffer, int size, const char *path)
{
    char line[4096];
    int in_section = 0;
    FILE *file = path == NULL ? NULL : fopen(path, "r");

    if (file == NULL || section == NULL || key == NULL)
    {
        if (file != NULL)
            fclose(file);
        return copy_out(def, buffer, size);
    }
    while (fgets(line, sizeof line, file) != NULL)
    {
        char *text = trim(line);
        char *equals;
        if (*text == '[')
        {
            char *close = strchr(text, ']');
            if (close != NULL)
                *close = '\0';
            in_section = strcasecmp(trim(text + 1), section) == 0;
            continue;
        }
        equals = strchr(text, '=');
        if (!in_section || equals == NULL)
            continue;
        *equals = '\0';
        if (strcasecmp(trim(text), key) == 0)
        {
            int copied = copy_out(trim(equals + 1), buffer, size);
            fclose(file);
            return copied;
        }
    }
    fclose(file);
    return copy_out(def, buffer, size);
}
