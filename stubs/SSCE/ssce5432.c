/*
 * Stand-in for the SSCE spelling engine (ssce5432.dll, Windows only) that SSCEWrapper (013) calls:
 * the five functions it imports, with the signatures of its [DllImport] lines, handing the checking
 * and the suggestions on to Hunspell (libhunspell). A Mono <dllmap> in the program's config file
 * points the DLL's name at this library; build.sh builds it with gcc.
 *
 * Words come in as Mono marshals them (UTF-8); the Hunspell dictionaries are UTF-8 ones. The
 * suggestions go out as the wrapper decodes them: NUL-terminated Latin-1 words and one more NUL.
 */
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <hunspell/hunspell.h>

#define MAX_SESSIONS 16
#define MAX_LEXICONS 8
#define RESULT_MISSPELLED 1
#define RESULT_BAD_SESSION -1
#define RESULT_FILE_NOT_FOUND -2
#define RESULT_TOO_MANY -3

typedef struct
{
	int open;
	int lexiconCount;
	Hunhandle *lexicons[MAX_LEXICONS];
} Session;

static Session sessions[MAX_SESSIONS + 1];

static Session *GetSession(short sid)
{
	if (sid < 1 || sid > MAX_SESSIONS || !sessions[sid].open)
		return NULL;
	return &sessions[sid];
}

/* Writes the UTF-8 word as Latin-1 into out (of size n); 0 when a character has no Latin-1 form or
 * the word does not fit. */
static int ToLatin1(const char *word, unsigned char *out, int n)
{
	const unsigned char *p = (const unsigned char *)word;
	int k = 0;
	while (*p)
	{
		unsigned int c;
		if (*p < 0x80)
			c = *p++;
		else if ((*p & 0xE0) == 0xC0 && (p[1] & 0xC0) == 0x80)
		{
			c = ((p[0] & 0x1F) << 6) | (p[1] & 0x3F);
			p += 2;
		}
		else
			return 0;
		if (c > 0xFF || k + 1 >= n)
			return 0;
		out[k++] = (unsigned char)c;
	}
	out[k] = 0;
	return k;
}

/* Any key is taken. */
short SSCE_SetKey(unsigned int key)
{
	(void)key;
	return 0;
}

/* A new session without lexicons; its id is positive, or negative when all are in use. */
short SSCE_OpenSession(void)
{
	short sid;
	for (sid = 1; sid <= MAX_SESSIONS; sid++)
	{
		if (!sessions[sid].open)
		{
			memset(&sessions[sid], 0, sizeof(Session));
			sessions[sid].open = 1;
			return sid;
		}
	}
	return RESULT_TOO_MANY;
}

/* Opens the Hunspell dictionary named by the path (its .dic file, with the .aff beside it) in the
 * session; the lexicon's id, or a negative error. The memory budget is not needed. */
short SSCE_OpenLex(short sid, const char *file, int memBudget)
{
	Session *s = GetSession(sid);
	size_t len;
	char *aff;
	Hunhandle *h;
	(void)memBudget;
	if (s == NULL)
		return RESULT_BAD_SESSION;
	if (s->lexiconCount >= MAX_LEXICONS)
		return RESULT_TOO_MANY;
	len = strlen(file);
	if (len < 4 || strcmp(file + len - 4, ".dic") != 0)
		return RESULT_FILE_NOT_FOUND;
	aff = strdup(file);
	strcpy(aff + len - 4, ".aff");
	/* Hunspell opens missing files without an error, as a lexicon that knows no word. */
	h = access(aff, R_OK) == 0 && access(file, R_OK) == 0 ? Hunspell_create(aff, file) : NULL;
	free(aff);
	if (h == NULL)
		return RESULT_FILE_NOT_FOUND;
	s->lexicons[s->lexiconCount] = h;
	return (short)s->lexiconCount++;
}

/* 0 when a lexicon of the session knows the word, else RESULT_MISSPELLED. The other word (a
 * replacement the lexicon proposes) stays empty. */
short SSCE_CheckWord(short sid, const char *word, unsigned char *otherWord, int osize)
{
	Session *s = GetSession(sid);
	int i;
	if (otherWord != NULL && osize > 0)
		otherWord[0] = 0;
	if (s == NULL)
		return RESULT_BAD_SESSION;
	for (i = 0; i < s->lexiconCount; i++)
	{
		if (Hunspell_spell(s->lexicons[i], word))
			return 0;
	}
	return RESULT_MISSPELLED;
}

/* Writes up to nSugg suggestions of the session's lexicons, best first and each once, into the
 * buffer as NUL-terminated Latin-1 words followed by one more NUL, with a score each (higher is
 * better); the number written. The search depth is Hunspell's own. */
short SSCE_Suggest(short sid, const char *word, short depth, unsigned char *suggestions, int sugsize,
	short *scores, short nSugg)
{
	Session *s = GetSession(sid);
	int i, j, count = 0, used = 0;
	(void)depth;
	if (s == NULL)
		return RESULT_BAD_SESSION;
	memset(suggestions, 0, sugsize);
	for (i = 0; i < s->lexiconCount && count < nSugg; i++)
	{
		char **list;
		int n = Hunspell_suggest(s->lexicons[i], &list, word);
		for (j = 0; j < n && count < nSugg; j++)
		{
			unsigned char latin1[256];
			int k = ToLatin1(list[j], latin1, sizeof(latin1));
			const unsigned char *p;
			int seen = 0;
			if (k == 0 || used + k + 2 > sugsize)
				continue;
			for (p = suggestions; p < suggestions + used; p += strlen((const char *)p) + 1)
				seen = seen || strcmp((const char *)p, (const char *)latin1) == 0;
			if (seen)
				continue;
			memcpy(suggestions + used, latin1, k + 1);
			used += k + 1;
			scores[count] = (short)(100 - count);
			count++;
		}
		Hunspell_free_list(s->lexicons[i], &list, n);
	}
	return (short)count;
}
