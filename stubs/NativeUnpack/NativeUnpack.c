/* Stand-in for the product's native NativeUnpack.dll, which 037's RallaVik.ResourceUnpacker
 * (Util.dll) calls (cdecl) to read and write zip archives (.jar plug-ins, .mph models). Plain zip
 * with zlib: the central directory is read, stored and deflated entries are extracted, archives
 * are written deflated. No zip64, no encryption. Built as libNativeUnpack.so, the name Mono's
 * DllImport probing finds for "NativeUnpack.dll". Paths are relative to the working directory,
 * which ResourceUnpacker sets to the target (or the archive's) directory before each call.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <sys/stat.h>
#include <zlib.h>

enum { OK = 0, NO_ARCHIVE = 1, NO_ENTRY = 2, WRITE_FAILED = 3, BAD_ENTRY = 4 };

typedef struct {
    char *name;
    unsigned method, csize, usize, offset;
} Entry;

static unsigned get16(const unsigned char *p) { return p[0] | p[1] << 8; }
static unsigned get32(const unsigned char *p) { return get16(p) | (unsigned)get16(p + 2) << 16; }

/* Reads the central directory; returns the number of entries, or -1 if this is no zip archive. */
static int readEntries(FILE *zip, Entry **entries) {
    unsigned char tail[65557], *eocd = NULL;
    long size, n, i;
    fseek(zip, 0, SEEK_END);
    size = ftell(zip);
    n = size < (long)sizeof tail ? size : (long)sizeof tail;
    fseek(zip, size - n, SEEK_SET);
    if (fread(tail, 1, n, zip) != (size_t)n) return -1;
    for (i = n - 22; i >= 0 && !eocd; i--)
        if (get32(tail + i) == 0x06054b50) eocd = tail + i;
    if (!eocd) return -1;
    unsigned count = get16(eocd + 10), cdSize = get32(eocd + 12);
    unsigned char *cd = malloc(cdSize ? cdSize : 1), *p = cd;
    fseek(zip, get32(eocd + 16), SEEK_SET);
    if (fread(cd, 1, cdSize, zip) != cdSize) { free(cd); return -1; }
    *entries = calloc(count ? count : 1, sizeof(Entry));
    for (i = 0; i < count; i++) {
        if (p + 46 > cd + cdSize || get32(p) != 0x02014b50) break;
        unsigned nameLen = get16(p + 28);
        Entry *e = &(*entries)[i];
        e->method = get16(p + 10);
        e->csize = get32(p + 20);
        e->usize = get32(p + 24);
        e->offset = get32(p + 42);
        e->name = malloc(nameLen + 1);
        memcpy(e->name, p + 46, nameLen);
        e->name[nameLen] = 0;
        p += 46 + nameLen + get16(p + 30) + get16(p + 32);
    }
    free(cd);
    return (int)i;
}

static void freeEntries(Entry *entries, int count) {
    while (count-- > 0) free(entries[count].name);
    free(entries);
}

/* Creates each folder of path up to its last '/'. */
static void makeParents(const char *path) {
    char *copy = strdup(path), *slash;
    for (slash = strchr(copy, '/'); slash; slash = strchr(slash + 1, '/')) {
        *slash = 0;
        if (*copy) mkdir(copy, 0777);
        *slash = '/';
    }
    free(copy);
}

static int extract(FILE *zip, const Entry *e, const char *outName) {
    unsigned char header[30], in[16384], out[16384];
    fseek(zip, e->offset, SEEK_SET);
    if (fread(header, 1, 30, zip) != 30 || get32(header) != 0x04034b50) return BAD_ENTRY;
    fseek(zip, get16(header + 26) + get16(header + 28), SEEK_CUR);
    if (e->method != 0 && e->method != 8) return BAD_ENTRY;
    makeParents(outName);
    FILE *f = fopen(outName, "wb");
    if (!f) return WRITE_FAILED;
    z_stream z;
    memset(&z, 0, sizeof z);
    int res = OK, zres = Z_OK;
    if (e->method == 8) inflateInit2(&z, -MAX_WBITS);
    unsigned left = e->csize;
    while (left > 0 && zres != Z_STREAM_END && res == OK) {
        size_t n = fread(in, 1, left < sizeof in ? left : sizeof in, zip);
        if (n == 0) { res = BAD_ENTRY; break; }
        left -= n;
        if (e->method == 0) {
            if (fwrite(in, 1, n, f) != n) res = WRITE_FAILED;
            continue;
        }
        z.next_in = in;
        z.avail_in = n;
        do {
            z.next_out = out;
            z.avail_out = sizeof out;
            zres = inflate(&z, Z_NO_FLUSH);
            if (zres == Z_BUF_ERROR) break; /* all input taken, no output pending */
            if (zres != Z_OK && zres != Z_STREAM_END) { res = BAD_ENTRY; break; }
            size_t have = sizeof out - z.avail_out;
            if (fwrite(out, 1, have, f) != have) { res = WRITE_FAILED; break; }
        } while (z.avail_out == 0 && zres != Z_STREAM_END);
    }
    if (e->method == 8) inflateEnd(&z);
    if (fclose(f) != 0 && res == OK) res = WRITE_FAILED;
    return res;
}

/* Extracts the entries whose names start with prefix into the working directory. An entry under
 * the prefix as a folder ("icons" -> "icons/a.png") keeps its path below that folder ("a.png");
 * any other (the prefix names a file, "doc/docformat.xml", or the start of names, "keys" ->
 * "keys_main.xml") keeps its path below the prefix's folder ("docformat.xml", "keys_main.xml").
 * Files of fewer than minLength bytes are left out. 0 when done, NO_ENTRY when no entry matches. */
int CopyFromArchive(const char *zipFilename, const char *prefix, int minLength) {
    FILE *zip = fopen(zipFilename, "rb");
    if (!zip) return NO_ARCHIVE;
    Entry *entries = NULL;
    int count = readEntries(zip, &entries), res = NO_ENTRY, i;
    size_t prefixLen = strlen(prefix);
    const char *slash = strrchr(prefix, '/');
    size_t folderLen = slash ? (size_t)(slash - prefix) + 1 : 0;
    for (i = 0; i < count && (res == OK || res == NO_ENTRY); i++) {
        const Entry *e = &entries[i];
        if (strncmp(e->name, prefix, prefixLen) != 0) continue;
        const char *outName = e->name[prefixLen] == '/' ? e->name + prefixLen + 1 : e->name + folderLen;
        res = OK;
        size_t len = strlen(outName);
        if (len == 0) continue;
        if (outName[len - 1] == '/') makeParents(outName);
        else if (e->usize >= (unsigned)minLength) res = extract(zip, e, outName);
    }
    if (count < 0) res = NO_ARCHIVE;
    else freeEntries(entries, count);
    fclose(zip);
    return res;
}

/* 1 when the archive holds an entry of that exact name, else 0. */
int IsInArchive2(const char *zipFilename, const char *filename) {
    FILE *zip = fopen(zipFilename, "rb");
    if (!zip) return 0;
    Entry *entries = NULL;
    int count = readEntries(zip, &entries), found = 0, i;
    for (i = 0; i < count && !found; i++) found = strcmp(entries[i].name, filename) == 0;
    if (count >= 0) freeEntries(entries, count);
    fclose(zip);
    return found;
}

static void put16(unsigned char *p, unsigned v) { p[0] = v; p[1] = v >> 8; }
static void put32(unsigned char *p, unsigned v) { put16(p, v); put16(p + 2, v >> 16); }

/* Writes a new archive of nFiles files (files[i], read from disk), each stored deflated under the
 * entry name paths[i]. 0 when done, NO_ARCHIVE when the archive cannot be written, NO_ENTRY when a
 * file cannot be read (no archive is left then). */
int CreateArchive(const char *zipFilename, int nFiles, const char **files, const char **paths) {
    FILE *zip = fopen(zipFilename, "wb");
    if (!zip) return NO_ARCHIVE;
    unsigned char *cd = NULL, h[46];
    size_t cdSize = 0;
    int res = OK, i;
    for (i = 0; i < nFiles && res == OK; i++) {
        FILE *f = fopen(files[i], "rb");
        struct stat st;
        if (!f || fstat(fileno(f), &st) != 0) { if (f) fclose(f); res = NO_ENTRY; break; }
        uLong usize = st.st_size, csize = compressBound(usize);
        unsigned char *data = malloc(usize ? usize : 1), *packed = malloc(csize);
        if (fread(data, 1, usize, f) != usize) res = NO_ENTRY;
        fclose(f);
        z_stream z;
        memset(&z, 0, sizeof z);
        deflateInit2(&z, Z_DEFAULT_COMPRESSION, Z_DEFLATED, -MAX_WBITS, 8, Z_DEFAULT_STRATEGY);
        z.next_in = data;
        z.avail_in = usize;
        z.next_out = packed;
        z.avail_out = csize;
        deflate(&z, Z_FINISH);
        csize = z.total_out;
        deflateEnd(&z);
        struct tm *t = localtime(&st.st_mtime);
        unsigned crc = crc32(0, data, usize), nameLen = strlen(paths[i]), offset = ftell(zip);
        unsigned dosTime = t->tm_hour << 11 | t->tm_min << 5 | t->tm_sec / 2;
        unsigned dosDate = (t->tm_year - 80) << 9 | (t->tm_mon + 1) << 5 | t->tm_mday;
        /* The central header; the local one is its bytes 6..31 after a signature of its own. */
        memset(h, 0, sizeof h);
        put32(h, 0x02014b50);
        put16(h + 4, 20);
        put16(h + 6, 20);
        put16(h + 10, 8);
        put16(h + 12, dosTime);
        put16(h + 14, dosDate);
        put32(h + 16, crc);
        put32(h + 20, csize);
        put32(h + 24, usize);
        put16(h + 28, nameLen);
        put32(h + 42, offset);
        unsigned char local[30];
        put32(local, 0x04034b50);
        memcpy(local + 4, h + 6, 26);
        if (fwrite(local, 1, 30, zip) != 30 || fwrite(paths[i], 1, nameLen, zip) != nameLen
            || fwrite(packed, 1, csize, zip) != csize) res = NO_ARCHIVE;
        cd = realloc(cd, cdSize + 46 + nameLen);
        memcpy(cd + cdSize, h, 46);
        memcpy(cd + cdSize + 46, paths[i], nameLen);
        cdSize += 46 + nameLen;
        free(data);
        free(packed);
    }
    unsigned char eocd[22];
    memset(eocd, 0, sizeof eocd);
    put32(eocd, 0x06054b50);
    put16(eocd + 8, i);
    put16(eocd + 10, i);
    put32(eocd + 12, cdSize);
    put32(eocd + 16, ftell(zip));
    if (res == OK && (fwrite(cd, 1, cdSize, zip) != cdSize || fwrite(eocd, 1, 22, zip) != 22)) res = NO_ARCHIVE;
    if (fclose(zip) != 0 && res == OK) res = NO_ARCHIVE;
    if (res != OK) remove(zipFilename);
    free(cd);
    return res;
}
