/* Stand-in for COM activation (ole32's CoCreateInstance) and for the backup engine's settings
 * object, so that the interop library runs on Linux under Mono. It is not the engine: it keeps an
 * object's selected names and its file filter in memory, and a script is the stand-in's own plain
 * file: the NS_FILTER block, then each selected name as NUL-terminated UTF-16. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef uint16_t WCHAR;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;

#define S_OK 0
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_FAIL ((HRESULT)0x80004005)
#define E_OUTOFMEMORY ((HRESULT)0x8007000E)
#define FILE_NOT_FOUND ((HRESULT)0x80070002)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)

static const GUID CLSID_BSettings = {0xD010FAC3, 0x8FF9, 0x11D5, {0xA1, 0xEF, 0x00, 0xA0, 0xCC, 0x77, 0x07, 0x25}};
static const GUID IID_IUnknown = {0x00000000, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IDispatch = {0x00020400, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_ISettings = {0x4917A962, 0xE1B1, 0x4450, {0x81, 0xAE, 0xE2, 0xFA, 0x0A, 0xE9, 0xEE, 0x89}};

/* NS_FILTER as the library declares it, in its native layout. */
typedef struct {
    WCHAR name[0x40];
    WCHAR Description[0x100];
    WCHAR path[0x1000];
    int32_t IconId;
    int32_t MinimumSizeEnable;
    int64_t MinimumSize;
    int32_t MaximumSizeEnable;
    int64_t MaximumSize;
    int32_t CreateDateMinimumEnable;
    int64_t CreateDateMinimum;
    int32_t CreateDateMaximumEnable;
    int64_t CreateDateMaximum;
    int32_t AccessDateMinimumEnable;
    int64_t AccessDateMinimum;
    int32_t AccessDateMaximumEnable;
    int64_t AccessDateMaximum;
    int32_t ModifyDateMinimumEnable;
    int64_t ModifyDateMinimum;
    int32_t ModifyDateMaximumEnable;
    int64_t ModifyDateMaximum;
    int32_t IncludeMaskEnable;
    WCHAR IncludeMask[0x200];
    int32_t ExcludeMaskEnable;
    WCHAR ExcludeMask[0x200];
    int32_t RequiredAttributesEnable;
    uint32_t RequiredAttributes;
    int32_t ExcludeAttributesEnable;
    uint32_t ExcludeAttributes;
} NS_FILTER;

_Static_assert(sizeof(NS_FILTER) == 11032, "NS_FILTER must match the library's layout");

typedef struct Settings {
    const void *const *vtbl;
    uint32_t refs;
    NS_FILTER filter;
    WCHAR **names;
    size_t count;
} Settings;

static size_t wlen(const WCHAR *s)
{
    size_t n = 0;
    while (s[n])
        n++;
    return n;
}

static int wequal(const WCHAR *a, const WCHAR *b)
{
    size_t n = wlen(a);
    return n == wlen(b) && memcmp(a, b, n * sizeof(WCHAR)) == 0;
}

static void clear_names(Settings *self)
{
    for (size_t i = 0; i < self->count; i++)
        free(self->names[i]);
    free(self->names);
    self->names = NULL;
    self->count = 0;
}

static HRESULT add_name(Settings *self, const WCHAR *name)
{
    for (size_t i = 0; i < self->count; i++)
        if (wequal(self->names[i], name))
            return S_OK;
    size_t bytes = (wlen(name) + 1) * sizeof(WCHAR);
    WCHAR **names = realloc(self->names, (self->count + 1) * sizeof(WCHAR *));
    if (!names)
        return E_OUTOFMEMORY;
    self->names = names;
    if (!(names[self->count] = malloc(bytes)))
        return E_OUTOFMEMORY;
    memcpy(names[self->count++], name, bytes);
    return S_OK;
}

/* Opens the script whose name, as a UTF-8 file path cut short to fit the buffer, is given. */
static FILE *open_script(const WCHAR *name, const char *mode)
{
    static const uint8_t lead[] = {0, 0xC0, 0xE0, 0xF0};
    char path[4096];
    size_t n = 0;
    for (; *name && n + 4 < sizeof(path); name++) {
        uint32_t c = *name;
        if (c >= 0xD800 && c < 0xDC00 && name[1] >= 0xDC00 && name[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++name - 0xDC00);
        if (c < 0x80) {
            path[n++] = (char)c;
            continue;
        }
        int extra = c < 0x800 ? 1 : c < 0x10000 ? 2 : 3;
        path[n++] = (char)(lead[extra] | c >> (6 * extra));
        while (extra--)
            path[n++] = (char)(0x80 | ((c >> (6 * extra)) & 0x3F));
    }
    path[n] = 0;
    return fopen(path, mode);
}

static HRESULT QueryInterface(Settings *self, const GUID *iid, void **object)
{
    if (memcmp(iid, &IID_IUnknown, sizeof(GUID)) && memcmp(iid, &IID_IDispatch, sizeof(GUID))
        && memcmp(iid, &IID_ISettings, sizeof(GUID))) {
        *object = NULL;
        return E_NOINTERFACE;
    }
    self->refs++;
    *object = self;
    return S_OK;
}

static uint32_t AddRef(Settings *self)
{
    return ++self->refs;
}

static uint32_t Release(Settings *self)
{
    uint32_t refs = --self->refs;
    if (refs == 0) {
        clear_names(self);
        free(self);
    }
    return refs;
}

static HRESULT NotImplemented(void)
{
    return E_NOTIMPL;
}

static HRESULT Settings_SaveScript(Settings *self, const WCHAR *script)
{
    FILE *file = open_script(script, "wb");
    if (!file)
        return E_FAIL;
    int ok = fwrite(&self->filter, sizeof(NS_FILTER), 1, file) == 1;
    for (size_t i = 0; ok && i < self->count; i++) {
        size_t n = wlen(self->names[i]) + 1;
        ok = fwrite(self->names[i], sizeof(WCHAR), n, file) == n;
    }
    return fclose(file) == 0 && ok ? S_OK : E_FAIL;
}

static HRESULT Settings_LoadScript(Settings *self, const WCHAR *script)
{
    FILE *file = open_script(script, "rb");
    if (!file)
        return FILE_NOT_FOUND;
    HRESULT hr = fread(&self->filter, sizeof(NS_FILTER), 1, file) == 1 ? S_OK : E_FAIL;
    clear_names(self);
    WCHAR name[0x1000];
    size_t len = 0;
    while (hr == S_OK && len < 0x1000 && fread(&name[len], sizeof(WCHAR), 1, file) == 1)
        if (name[len++] == 0) {
            hr = add_name(self, name);
            len = 0;
        }
    fclose(file);
    return hr;
}

static HRESULT Settings_Select(Settings *self, const WCHAR *name)
{
    return add_name(self, name);
}

static HRESULT Settings_Deselect(Settings *self, const WCHAR *name)
{
    for (size_t i = 0; i < self->count; i++)
        if (wequal(self->names[i], name)) {
            free(self->names[i]);
            memmove(&self->names[i], &self->names[i + 1], (--self->count - i) * sizeof(WCHAR *));
            break;
        }
    return S_OK;
}

static HRESULT Settings_WriteFilter(Settings *self, const NS_FILTER *filter)
{
    self->filter = *filter;
    return S_OK;
}

static HRESULT Settings_ReadFilter(Settings *self, NS_FILTER *filter)
{
    *filter = self->filter;
    return S_OK;
}

/* IUnknown, IDispatch, then ISettings in its declared order. */
static const void *const settings_vtbl[] = {
    (void *)QueryInterface, (void *)AddRef, (void *)Release,
    (void *)NotImplemented, (void *)NotImplemented, (void *)NotImplemented, (void *)NotImplemented,
    (void *)Settings_SaveScript, (void *)Settings_LoadScript, (void *)Settings_Select,
    (void *)Settings_Deselect, (void *)Settings_WriteFilter, (void *)Settings_ReadFilter,
};

HRESULT CoCreateInstance(const GUID *clsid, void *outer, uint32_t context, const GUID *iid, void **object)
{
    (void)outer;
    (void)context;
    *object = NULL;
    if (memcmp(clsid, &CLSID_BSettings, sizeof(GUID)))
        return REGDB_E_CLASSNOTREG;
    Settings *self = calloc(1, sizeof(Settings));
    if (!self)
        return E_OUTOFMEMORY;
    self->vtbl = settings_vtbl;
    HRESULT hr = QueryInterface(self, iid, object);
    if (hr != S_OK)
        free(self);
    return hr;
}
