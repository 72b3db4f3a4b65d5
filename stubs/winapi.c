/*
 * Stand-in for the Windows DLL functions that the program calls and that Linux does not have:
 * user32's FlashWindow and kernel32's LCMapStringA and GetSystemDefaultLCID. App.exe.config maps
 * both DLL names here. Text comes in and goes out as UTF-8, as Mono hands it over.
 */
#include <errno.h>
#include <stdlib.h>
#include <string.h>
#include <opencc/opencc.h>

#define LCMAP_HIRAGANA 0x00100000u
#define LCMAP_KATAKANA 0x00200000u
#define LCMAP_HALFWIDTH 0x00400000u
#define LCMAP_FULLWIDTH 0x00800000u
#define LCMAP_SIMPLIFIED_CHINESE 0x02000000u
#define LCMAP_TRADITIONAL_CHINESE 0x04000000u
#define ERROR_INSUFFICIENT_BUFFER 122

/* There is no taskbar to flash here: nothing changes, and the window is reported as not active. */
int FlashWindow(void *window, int invert)
{
	return 0;
}

static unsigned map_char(unsigned c, unsigned flags)
{
	if ((flags & LCMAP_HALFWIDTH) && c >= 0xFF01 && c <= 0xFF5E)
		return c - 0xFEE0;
	if ((flags & LCMAP_HALFWIDTH) && c == 0x3000)
		return 0x20;
	if ((flags & LCMAP_FULLWIDTH) && c >= 0x21 && c <= 0x7E)
		return c + 0xFEE0;
	if ((flags & LCMAP_FULLWIDTH) && c == 0x20)
		return 0x3000;
	if ((flags & LCMAP_HIRAGANA) && c >= 0x30A1 && c <= 0x30F6)
		return c - 0x60;
	if ((flags & LCMAP_KATAKANA) && c >= 0x3041 && c <= 0x3096)
		return c + 0x60;
	return c;
}

/* Maps the widths and kana of UTF-8 text into a new string, character by character. */
static char *map_text(const char *text, size_t length, unsigned flags)
{
	char *mapped = malloc(length * 3 + 1);
	size_t in = 0, out = 0;
	while (in < length)
	{
		unsigned char lead = (unsigned char)text[in];
		int extra = lead >= 0xF0 ? 3 : lead >= 0xE0 ? 2 : lead >= 0xC0 ? 1 : 0;
		unsigned c = extra == 0 ? lead : lead & (0x3F >> extra);
		for (int i = 1; i <= extra && in + i < length; i++)
			c = c << 6 | ((unsigned char)text[in + i] & 0x3F);
		in += extra + 1;
		c = map_char(c, flags);
		if (c < 0x80)
			mapped[out++] = (char)c;
		else if (c < 0x800)
		{
			mapped[out++] = (char)(0xC0 | c >> 6);
			mapped[out++] = (char)(0x80 | (c & 0x3F));
		}
		else if (c < 0x10000)
		{
			mapped[out++] = (char)(0xE0 | c >> 12);
			mapped[out++] = (char)(0x80 | (c >> 6 & 0x3F));
			mapped[out++] = (char)(0x80 | (c & 0x3F));
		}
		else
		{
			mapped[out++] = (char)(0xF0 | c >> 18);
			mapped[out++] = (char)(0x80 | (c >> 12 & 0x3F));
			mapped[out++] = (char)(0x80 | (c >> 6 & 0x3F));
			mapped[out++] = (char)(0x80 | (c & 0x3F));
		}
	}
	mapped[out] = 0;
	return mapped;
}

/*
 * A source length of -1 takes the text up to its terminator and counts the terminator in the
 * result. A target size of 0 asks for the size needed; a target too small for the result gets
 * nothing, and the call returns 0 with ERROR_INSUFFICIENT_BUFFER.
 */
int LCMapStringA(unsigned locale, unsigned flags, const char *source, int sourceLength, char *target, int targetSize)
{
	int terminated = sourceLength < 0;
	size_t length = terminated ? strlen(source) : (size_t)sourceLength;
	char *mapped;
	if (flags & (LCMAP_SIMPLIFIED_CHINESE | LCMAP_TRADITIONAL_CHINESE))
	{
		opencc_t converter = opencc_open(flags & LCMAP_SIMPLIFIED_CHINESE ? "t2s.json" : "s2t.json");
		if (converter == (opencc_t)-1)
		{
			errno = EINVAL;
			return 0;
		}
		char *converted = opencc_convert_utf8(converter, source, length);
		mapped = converted == NULL ? NULL : strdup(converted);
		opencc_convert_utf8_free(converted);
		opencc_close(converter);
		if (mapped == NULL)
		{
			errno = EINVAL;
			return 0;
		}
	}
	else
		mapped = map_text(source, length, flags);
	size_t mappedLength = strlen(mapped);
	int needed = (int)(mappedLength + terminated);
	if (targetSize != 0 && needed > targetSize)
	{
		free(mapped);
		errno = ERROR_INSUFFICIENT_BUFFER;
		return 0;
	}
	if (targetSize != 0)
		memcpy(target, mapped, mappedLength + terminated);
	free(mapped);
	return needed;
}

/* The LCID of the locale that LC_ALL or LANG names; the invariant locale for any other. */
int GetSystemDefaultLCID(void)
{
	static const struct { const char *name; int lcid; } known[] = {
		{ "en_US", 0x0409 }, { "en_GB", 0x0809 }, { "ja_JP", 0x0411 }, { "ko_KR", 0x0412 },
		{ "zh_CN", 0x0804 }, { "zh_TW", 0x0404 }, { "zh_HK", 0x0C04 }, { "de_DE", 0x0407 },
		{ "fr_FR", 0x040C },
	};
	const char *name = getenv("LC_ALL");
	if (name == NULL || *name == 0)
		name = getenv("LANG");
	for (size_t i = 0; name != NULL && i < sizeof known / sizeof known[0]; i++)
	{
		if (strncmp(name, known[i].name, 5) == 0)
			return known[i].lcid;
	}
	return 0x007F;
}
