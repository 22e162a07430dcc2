/* Stand-in for the Windows kernel32 INI functions on Linux: GetPrivateProfileString,
 * WritePrivateProfileString and GetPrivateProfileSectionNames, as TordaVik's clIniFile
 * calls them. Built as libkernel32.so and placed beside the program, Mono loads it for
 * [DllImport("kernel32")]. Strings are UTF-8; '\' in a file path becomes '/'.
 * Sections "[name]", lines "key=value", names matched without regard to case. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

typedef struct { char **l; int n; char *buf; const char *eol; } ini_t;

static char *fix_path(const char *p)
{
    char *s = strdup(p), *c;
    for (c = s; *c; c++) if (*c == '\\') *c = '/';
    return s;
}

/* Reads the file into lines (room is left for two more); a missing file gives no lines. */
static void load(const char *path, ini_t *f)
{
    char *p = fix_path(path), *s, *e;
    FILE *fp = fopen(p, "rb");
    long len = 0, n = 0;
    free(p);
    if (fp && fseek(fp, 0, SEEK_END) == 0 && (len = ftell(fp)) < 0) len = 0;
    f->buf = malloc(len + 1);
    if (fp) { rewind(fp); len = fread(f->buf, 1, len, fp); fclose(fp); }
    f->buf[len] = 0;
    f->eol = (len == 0 || strstr(f->buf, "\r\n")) ? "\r\n" : "\n";
    for (s = f->buf; *s; s++) if (*s == '\n') n++;
    f->l = malloc(sizeof(char *) * (n + 3));
    f->n = 0;
    s = f->buf;
    if (!strncmp(s, "\xEF\xBB\xBF", 3)) s += 3;
    while (*s) {
        f->l[f->n++] = s;
        if (!(e = strchr(s, '\n'))) break;
        if (e > s && e[-1] == '\r') e[-1] = 0;
        *e = 0;
        s = e + 1;
    }
}

static void trim(const char **s, int *len)
{
    while (*len > 0 && isspace((unsigned char)**s)) { (*s)++; (*len)--; }
    while (*len > 0 && isspace((unsigned char)(*s)[*len - 1])) (*len)--;
}

/* Section header: gives its name. */
static int is_sec(const char *ln, const char **nm, int *len)
{
    const char *e;
    while (isspace((unsigned char)*ln)) ln++;
    if (*ln != '[' || !(e = strchr(ln, ']'))) return 0;
    *nm = ln + 1; *len = (int)(e - ln - 1);
    trim(nm, len);
    return 1;
}

/* key=value line (not a comment): gives key and value, trimmed. */
static int is_key(const char *ln, const char **k, int *kl, const char **v, int *vl)
{
    const char *eq;
    while (isspace((unsigned char)*ln)) ln++;
    if (*ln == ';' || *ln == '[' || !(eq = strchr(ln, '='))) return 0;
    *k = ln; *kl = (int)(eq - ln); trim(k, kl);
    *v = eq + 1; *vl = (int)strlen(eq + 1); trim(v, vl);
    return 1;
}

static int same(const char *a, int alen, const char *b)
{
    return alen == (int)strlen(b) && strncasecmp(a, b, alen) == 0;
}

static int find_sec(ini_t *f, const char *sec)
{
    const char *nm; int i, len;
    for (i = 0; i < f->n; i++) if (is_sec(f->l[i], &nm, &len) && same(nm, len, sec)) return i;
    return -1;
}

static int sec_end(ini_t *f, int s)
{
    const char *nm; int len;
    for (s++; s < f->n && !is_sec(f->l[s], &nm, &len); s++) ;
    return s;
}

static int find_key(ini_t *f, int s, int e, const char *key)
{
    const char *k, *v; int kl, vl;
    for (s++; s < e; s++) if (is_key(f->l[s], &k, &kl, &v, &vl) && same(k, kl, key)) return s;
    return -1;
}

/* Appends one name to a NUL-separated list; on overflow the list is cut and ends in
 * two NULs at the buffer's end (pos becomes size - 2, returned from then on). */
static void put_item(char *dst, int size, int *pos, int *full, const char *s, int len)
{
    if (*full || size < 2) { *full = 1; return; }
    if (*pos + len + 1 > size - 1) {
        memcpy(dst + *pos, s, *pos < size - 2 ? size - 2 - *pos : 0);
        dst[size - 2] = dst[size - 1] = 0;
        *pos = size - 2; *full = 1;
        return;
    }
    memcpy(dst + *pos, s, len);
    *pos += len;
    dst[(*pos)++] = 0;
}

static int end_list(char *dst, int size, int pos, int full)
{
    if (size <= 0) return 0;
    if (!full) { dst[pos] = 0; if (pos == 0 && size > 1) dst[1] = 0; }
    return size < 2 ? (dst[0] = 0) : pos;
}

static int section_names(ini_t *f, char *dst, int size)
{
    const char *nm; int i, len, pos = 0, full = 0;
    for (i = 0; i < f->n; i++)
        if (is_sec(f->l[i], &nm, &len)) put_item(dst, size, &pos, &full, nm, len);
    return end_list(dst, size, pos, full);
}

static void unload(ini_t *f) { free(f->l); free(f->buf); }

int GetPrivateProfileSectionNames(char *dst, int size, const char *path)
{
    ini_t f = { 0 };
    int r;
    if (!path) return end_list(dst, size, 0, 0);
    load(path, &f);
    r = section_names(&f, dst, size);
    unload(&f);
    return r;
}

int GetPrivateProfileString(const char *sec, const char *key, const char *def,
                            char *dst, int size, const char *path)
{
    ini_t f = { 0 };
    const char *k, *v; int kl, vl, s, e, i, pos = 0, full = 0;
    if (!dst || size <= 0) return 0;
    if (!def) def = "";
    if (path) load(path, &f);
    if (!sec) { pos = section_names(&f, dst, size); unload(&f); return pos; }
    s = find_sec(&f, sec);
    if (!key) {
        if (s >= 0)
            for (i = s + 1, e = sec_end(&f, s); i < e; i++)
                if (is_key(f.l[i], &k, &kl, &v, &vl)) put_item(dst, size, &pos, &full, k, kl);
        unload(&f);
        return end_list(dst, size, pos, full);
    }
    i = s < 0 ? -1 : find_key(&f, s, sec_end(&f, s), key);
    if (i >= 0) {
        is_key(f.l[i], &k, &kl, &v, &vl);
        if (vl >= 2 && (v[0] == '"' || v[0] == '\'') && v[vl - 1] == v[0]) { v++; vl -= 2; }
    } else {
        v = def; vl = (int)strlen(def);
        while (vl > 0 && v[vl - 1] == ' ') vl--;
    }
    if (vl > size - 1) vl = size - 1;
    memmove(dst, v, vl);
    dst[vl] = 0;
    unload(&f);
    return vl;
}

long WritePrivateProfileString(const char *sec, const char *key, const char *val, const char *path)
{
    ini_t f = { 0 };
    char *add[2] = { 0, 0 }, *p;
    int s, e, i, ok = 1;
    FILE *fp;
    if (!sec || !path) return 0;
    load(path, &f);
    if (key && val) {
        add[1] = malloc(strlen(key) + strlen(val) + 2);
        sprintf(add[1], "%s=%s", key, val);
    }
    if ((s = find_sec(&f, sec)) < 0) {
        if (!add[1]) { unload(&f); return 1; }
        add[0] = malloc(strlen(sec) + 3);
        sprintf(add[0], "[%s]", sec);
        f.l[f.n++] = add[0];
        f.l[f.n++] = add[1];
    } else if (!key) {
        e = sec_end(&f, s);
        memmove(f.l + s, f.l + e, (f.n - e) * sizeof(char *));
        f.n -= e - s;
    } else if ((i = find_key(&f, s, e = sec_end(&f, s), key)) >= 0) {
        if (add[1]) f.l[i] = add[1];
        else { memmove(f.l + i, f.l + i + 1, (f.n - i - 1) * sizeof(char *)); f.n--; }
    } else if (add[1]) {
        for (i = e; i > s + 1 && f.l[i - 1][strspn(f.l[i - 1], " \t\r")] == 0; i--) ;
        memmove(f.l + i + 1, f.l + i, (f.n - i) * sizeof(char *));
        f.l[i] = add[1]; f.n++;
    }
    p = fix_path(path);
    if ((fp = fopen(p, "wb"))) {
        for (i = 0; i < f.n; i++) fprintf(fp, "%s%s", f.l[i], f.eol);
        ok = fclose(fp) == 0;
    } else ok = 0;
    free(p); free(add[0]); free(add[1]); unload(&f);
    return ok;
}
