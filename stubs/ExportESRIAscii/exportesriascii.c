/* Stand-in for the lost native half of 092 (ExportESRIAscii.dll): the string calls of TrimTrailingZeros. A native
   string (ATL's CStringA) is, as in ATL, one pointer to its NUL-terminated characters, which are changed in place. */
#include <ctype.h>
#include <string.h>

typedef struct { char *data; } CStringA;

/* Drops leading and trailing white space. */
CStringA *TrimString(CStringA *text)
{
    char *s = text->data, *end;
    size_t lead = strspn(s, " \t\r\n");
    memmove(s, s + lead, strlen(s + lead) + 1);
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = 0;
    return text;
}

int GetStringLength(CStringA *text) { return (int)strlen(text->data); }

/* Index of the first ch at or after start; -1 when there is none. */
int FindChar(CStringA *text, signed char ch, int start)
{
    int length = (int)strlen(text->data);
    char *found;
    if (start < 0 || start >= length)
        return -1;
    found = strchr(text->data + start, ch);
    return found ? (int)(found - text->data) : -1;
}

/* Keeps the first length characters. */
void TruncateString(CStringA *text, int length)
{
    if (length >= 0 && length < (int)strlen(text->data))
        text->data[length] = 0;
}
