/* Stand-in for the newer Gmsh C API that GmshApi binds, over Debian's libgmsh 4.8.4. Every call
 * that 4.8.4 has with the same arguments goes to it unchanged (this library is linked against it,
 * so those names resolve there). Only what 4.8.4 lacks or declares differently is written here,
 * each doing the work with what 4.8.4 offers: attributes, field settings and mesh sizes are kept
 * here so that their getters return them, an element's entity is found from the entities' element
 * lists, hidden elements are removed by rebuilding the mesh of their entities. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <math.h>
#include <stdlib.h>
#include <string.h>


static void *gmsh48(const char *name)
{
    static void *lib;
    if (!lib)
        lib = dlopen("libgmsh.so.4.8", RTLD_NOW | RTLD_LOCAL);
    return dlsym(lib, name);
}

#define REAL(ret, name, ...) ((ret(*)(__VA_ARGS__))gmsh48(#name))

static void *copy_out(const void *src, size_t size)
{
    void *dst = malloc(size ? size : 1);
    if (size)
        memcpy(dst, src, size);
    return dst;
}

static char *copy_string(const char *s)
{
    return copy_out(s, strlen(s) + 1);
}

/* ---- start and end ---- */

static int initialized;

void gmshInitialize(int argc, char **argv, const int readConfigFiles, const int run, int *ierr)
{
    (void)run; /* 4.8.4 has no event loop to start here */
    REAL(void, gmshInitialize, int, char **, int, int *)(argc, argv, readConfigFiles, ierr);
    initialized = 1;
}

int gmshIsInitialized(int *ierr)
{
    if (ierr)
        *ierr = 0;
    return initialized;
}

void gmshFinalize(int *ierr)
{
    REAL(void, gmshFinalize, int *)(ierr);
    initialized = 0;
}

/* ---- model attributes, kept here ---- */

struct attribute {
    char *name;
    char **values;
    size_t values_n;
    struct attribute *next;
};

static struct attribute *attributes;

static struct attribute **find_attribute(const char *name)
{
    struct attribute **a = &attributes;
    while (*a && strcmp((*a)->name, name) != 0)
        a = &(*a)->next;
    return a;
}

static void free_attribute(struct attribute *a)
{
    for (size_t i = 0; i < a->values_n; i++)
        free(a->values[i]);
    free(a->values);
    free(a->name);
    free(a);
}

void gmshModelRemoveAttribute(const char *name, int *ierr)
{
    struct attribute **a = find_attribute(name);
    if (*a) {
        struct attribute *gone = *a;
        *a = gone->next;
        free_attribute(gone);
    }
    if (ierr)
        *ierr = 0;
}

void gmshModelSetAttribute(const char *name, char **values, size_t values_n, int *ierr)
{
    gmshModelRemoveAttribute(name, ierr);
    struct attribute *a = calloc(1, sizeof *a);
    a->name = copy_string(name);
    a->values = calloc(values_n ? values_n : 1, sizeof(char *));
    for (size_t i = 0; i < values_n; i++)
        a->values[i] = copy_string(values[i]);
    a->values_n = values_n;
    a->next = attributes;
    attributes = a;
}

void gmshModelGetAttribute(const char *name, char ***values, size_t *values_n, int *ierr)
{
    struct attribute *a = *find_attribute(name);
    size_t n = a ? a->values_n : 0;
    *values = malloc((n ? n : 1) * sizeof(char *));
    for (size_t i = 0; i < n; i++)
        (*values)[i] = copy_string(a->values[i]);
    *values_n = n;
    if (ierr)
        *ierr = 0;
}

void gmshModelGetAttributeNames(char ***names, size_t *names_n, int *ierr)
{
    size_t n = 0;
    for (struct attribute *a = attributes; a; a = a->next)
        n++;
    *names = malloc((n ? n : 1) * sizeof(char *));
    n = 0;
    for (struct attribute *a = attributes; a; a = a->next)
        (*names)[n++] = copy_string(a->name);
    *names_n = n;
    if (ierr)
        *ierr = 0;
}

/* ---- mesh size fields: settings kept here, handed on to 4.8.4 ---- */

struct option {
    char *name;
    char *string;
    double *numbers;
    size_t numbers_n;
    struct option *next;
};

struct field {
    int tag;
    char *type;
    struct option *options;
    struct field *next;
};

static struct field *fields;

static void free_field(struct field *f)
{
    for (struct option *o = f->options, *next; o; o = next) {
        next = o->next;
        free(o->name);
        free(o->string);
        free(o->numbers);
        free(o);
    }
    free(f->type);
    free(f);
}

static struct field **find_field(int tag)
{
    struct field **f = &fields;
    while (*f && (*f)->tag != tag)
        f = &(*f)->next;
    return f;
}

static struct option *field_option(int tag, const char *name, int create)
{
    struct field *f = *find_field(tag);
    if (!f)
        return NULL;
    struct option **o = &f->options;
    while (*o && strcmp((*o)->name, name) != 0)
        o = &(*o)->next;
    if (!*o && create) {
        *o = calloc(1, sizeof **o);
        (*o)->name = copy_string(name);
    }
    return *o;
}

static void set_option(struct option *o, const char *string, const double *numbers, size_t numbers_n)
{
    if (!o)
        return;
    free(o->string);
    free(o->numbers);
    o->string = string ? copy_string(string) : NULL;
    o->numbers = copy_out(numbers, numbers_n * sizeof(double));
    o->numbers_n = numbers_n;
}

int gmshModelMeshFieldAdd(const char *fieldType, const int tag, int *ierr)
{
    int added = REAL(int, gmshModelMeshFieldAdd, const char *, int, int *)(fieldType, tag, ierr);
    struct field *f = *find_field(added);
    if (!f) {
        f = calloc(1, sizeof *f);
        f->tag = added;
        f->next = fields;
        fields = f;
    }
    free(f->type);
    f->type = copy_string(fieldType);
    return added;
}

void gmshModelMeshFieldRemove(const int tag, int *ierr)
{
    REAL(void, gmshModelMeshFieldRemove, int, int *)(tag, ierr);
    struct field **f = find_field(tag);
    if (*f) {
        struct field *gone = *f;
        *f = gone->next;
        free_field(gone);
    }
}

void gmshModelMeshFieldSetNumber(const int tag, const char *option, const double value, int *ierr)
{
    REAL(void, gmshModelMeshFieldSetNumber, int, const char *, double, int *)(tag, option, value, ierr);
    set_option(field_option(tag, option, 1), NULL, &value, 1);
}

void gmshModelMeshFieldSetString(const int tag, const char *option, const char *value, int *ierr)
{
    REAL(void, gmshModelMeshFieldSetString, int, const char *, const char *, int *)(tag, option, value, ierr);
    set_option(field_option(tag, option, 1), value, NULL, 0);
}

void gmshModelMeshFieldSetNumbers(const int tag, const char *option, double *values, size_t values_n, int *ierr)
{
    REAL(void, gmshModelMeshFieldSetNumbers, int, const char *, double *, size_t, int *)(tag, option, values, values_n, ierr);
    set_option(field_option(tag, option, 1), NULL, values, values_n);
}

void gmshModelMeshFieldList(int **tags, size_t *tags_n, int *ierr)
{
    size_t n = 0;
    for (struct field *f = fields; f; f = f->next)
        n++;
    *tags = malloc((n ? n : 1) * sizeof(int));
    n = 0;
    for (struct field *f = fields; f; f = f->next)
        (*tags)[n++] = f->tag;
    *tags_n = n;
    if (ierr)
        *ierr = 0;
}

void gmshModelMeshFieldGetType(const int tag, char **fieldType, int *ierr)
{
    struct field *f = *find_field(tag);
    *fieldType = copy_string(f && f->type ? f->type : "");
    if (ierr)
        *ierr = f ? 0 : 1;
}

void gmshModelMeshFieldGetNumber(const int tag, const char *option, double *value, int *ierr)
{
    struct option *o = field_option(tag, option, 0);
    *value = o && o->numbers_n ? o->numbers[0] : 0;
    if (ierr)
        *ierr = o ? 0 : 1;
}

void gmshModelMeshFieldGetString(const int tag, const char *option, char **value, int *ierr)
{
    struct option *o = field_option(tag, option, 0);
    *value = copy_string(o && o->string ? o->string : "");
    if (ierr)
        *ierr = o ? 0 : 1;
}

void gmshModelMeshFieldGetNumbers(const int tag, const char *option, double **values, size_t *values_n, int *ierr)
{
    struct option *o = field_option(tag, option, 0);
    *values_n = o ? o->numbers_n : 0;
    *values = copy_out(o ? o->numbers : NULL, *values_n * sizeof(double));
    if (ierr)
        *ierr = o ? 0 : 1;
}

/* ---- mesh sizes of entities, kept here ---- */

struct size_entry {
    int dim, tag;
    double size;
    struct size_entry *next;
};

static struct size_entry *sizes;

void gmshModelMeshSetSize(int *dimTags, size_t dimTags_n, const double size, int *ierr)
{
    REAL(void, gmshModelMeshSetSize, int *, size_t, double, int *)(dimTags, dimTags_n, size, ierr);
    for (size_t i = 0; i + 1 < dimTags_n; i += 2) {
        struct size_entry *s = sizes;
        while (s && !(s->dim == dimTags[i] && s->tag == dimTags[i + 1]))
            s = s->next;
        if (!s) {
            s = calloc(1, sizeof *s);
            s->dim = dimTags[i];
            s->tag = dimTags[i + 1];
            s->next = sizes;
            sizes = s;
        }
        s->size = size;
    }
}

void gmshModelMeshGetSizes(int *dimTags, size_t dimTags_n, double **values, size_t *values_n, int *ierr)
{
    size_t n = dimTags_n / 2;
    *values = malloc((n ? n : 1) * sizeof(double));
    for (size_t i = 0; i < n; i++) {
        struct size_entry *s = sizes;
        while (s && !(s->dim == dimTags[2 * i] && s->tag == dimTags[2 * i + 1]))
            s = s->next;
        (*values)[i] = s ? s->size : 0;
    }
    *values_n = n;
    if (ierr)
        *ierr = 0;
}

/* ---- mesh ---- */

typedef void (*get_elements_fn)(int **, size_t *, size_t ***, size_t **, size_t *, size_t ***, size_t **, size_t *, int, int, int *);
typedef void (*get_entities_fn)(int **, size_t *, int, int *);
typedef void (*get_nodes_fn)(size_t **, size_t *, double **, size_t *, double **, size_t *, int, int, int, int, int *);

static void free_elements(int *types, size_t **tags, size_t *tags_n, size_t **nodes, size_t *nodes_n, size_t n)
{
    for (size_t i = 0; i < n; i++) {
        free(tags[i]);
        free(nodes[i]);
    }
    free(types);
    free(tags);
    free(tags_n);
    free(nodes);
    free(nodes_n);
}

struct tag_index {
    size_t tag, index;
};

static int by_tag(const void *a, const void *b)
{
    size_t x = ((const struct tag_index *)a)->tag, y = ((const struct tag_index *)b)->tag;
    return x < y ? -1 : x > y;
}

/* The triangles of a surface also use the nodes of the curves and points embedded in it: those
 * not yet in the surface's list are added to it. */
static void add_embedded_nodes(int surface, size_t **nodeTags, size_t *nodeTags_n, double **coords, int *ierr)
{
    int *embedded = NULL;
    size_t embedded_n = 0;
    REAL(void, gmshModelMeshGetEmbedded, int, int, int **, size_t *, int *)(2, surface, &embedded, &embedded_n, ierr);
    for (size_t e = 0; e + 1 < embedded_n; e += 2) {
        size_t *tags = NULL, tags_n = 0, coord_n, param_n;
        double *coord = NULL, *param = NULL;
        ((get_nodes_fn)gmsh48("gmshModelMeshGetNodes"))(&tags, &tags_n, &coord, &coord_n, &param, &param_n, embedded[e], embedded[e + 1], 1, 0, ierr);
        *nodeTags = realloc(*nodeTags, (*nodeTags_n + tags_n + 1) * sizeof **nodeTags);
        *coords = realloc(*coords, 3 * (*nodeTags_n + tags_n + 1) * sizeof **coords);
        for (size_t i = 0; i < tags_n; i++) {
            size_t k = 0;
            while (k < *nodeTags_n && (*nodeTags)[k] != tags[i])
                k++;
            if (k < *nodeTags_n)
                continue;
            (*nodeTags)[*nodeTags_n] = tags[i];
            memcpy(*coords + 3 * *nodeTags_n, coord + 3 * i, 3 * sizeof **coords);
            (*nodeTags_n)++;
        }
        free(tags);
        free(coord);
        free(param);
    }
    free(embedded);
}

/* The newer call imports the CAD's triangulation (its STL representation) as the current mesh:
 * each surface holds its own triangles and its own nodes, boundary nodes included. 4.8.4 has no
 * such call: the surfaces are meshed in 2D, then each surface's triangles get nodes of their own
 * on that surface. */
void gmshModelMeshImportStl(int *ierr)
{
    REAL(void, gmshModelMeshGenerate, int, int *)(2, ierr);
    int *surfaces;
    size_t surfaces_n;
    ((get_entities_fn)gmsh48("gmshModelGetEntities"))(&surfaces, &surfaces_n, 2, ierr);
    size_t count = surfaces_n / 2;
    size_t **nodeTags = calloc(count + 1, sizeof *nodeTags), *nodeTags_n = calloc(count + 1, sizeof *nodeTags_n);
    double **coords = calloc(count + 1, sizeof *coords);
    int **types = calloc(count + 1, sizeof *types);
    size_t ***elems = calloc(count + 1, sizeof *elems), **elems_n = calloc(count + 1, sizeof *elems_n), *elems_nn = calloc(count + 1, sizeof *elems_nn);
    size_t ***elemNodes = calloc(count + 1, sizeof *elemNodes), **elemNodes_n = calloc(count + 1, sizeof *elemNodes_n);
    for (size_t s = 0; s < count; s++) {
        size_t coord_n, param_n, types_n, elemNodes_nn;
        double *param = NULL;
        ((get_nodes_fn)gmsh48("gmshModelMeshGetNodes"))(&nodeTags[s], &nodeTags_n[s], &coords[s], &coord_n, &param, &param_n, 2, surfaces[2 * s + 1], 1, 0, ierr);
        free(param);
        add_embedded_nodes(surfaces[2 * s + 1], &nodeTags[s], &nodeTags_n[s], &coords[s], ierr);
        ((get_elements_fn)gmsh48("gmshModelMeshGetElements"))(&types[s], &types_n, &elems[s], &elems_n[s], &elems_nn[s], &elemNodes[s], &elemNodes_n[s], &elemNodes_nn,
                                                            2, surfaces[2 * s + 1], ierr);
    }
    REAL(void, gmshModelMeshClear, int *, size_t, int *)(NULL, 0, ierr);
    size_t nextNode = 1, nextElement = 1;
    for (size_t s = 0; s < count; s++) {
        size_t n = nodeTags_n[s];
        struct tag_index *order = malloc((n ? n : 1) * sizeof *order);
        size_t *newTags = malloc((n ? n : 1) * sizeof *newTags);
        for (size_t i = 0; i < n; i++) {
            order[i].tag = nodeTags[s][i];
            order[i].index = i;
            newTags[i] = nextNode + i;
        }
        qsort(order, n, sizeof *order, by_tag);
        REAL(void, gmshModelMeshAddNodes, int, int, size_t *, size_t, double *, size_t, double *, size_t, int *)(
            2, surfaces[2 * s + 1], newTags, n, coords[s], 3 * n, NULL, 0, ierr);
        for (size_t t = 0; t < elems_nn[s]; t++) {
            for (size_t k = 0; k < elemNodes_n[s][t]; k++) {
                struct tag_index key = {elemNodes[s][t][k], 0};
                struct tag_index *found = bsearch(&key, order, n, sizeof *order, by_tag);
                elemNodes[s][t][k] = found ? newTags[found->index] : 0;
            }
            for (size_t k = 0; k < elems_n[s][t]; k++)
                elems[s][t][k] = nextElement++;
            REAL(void, gmshModelMeshAddElementsByType, int, int, size_t *, size_t, size_t *, size_t, int *)(
                surfaces[2 * s + 1], types[s][t], elems[s][t], elems_n[s][t], elemNodes[s][t], elemNodes_n[s][t], ierr);
        }
        nextNode += n;
        free(order);
        free(newTags);
        free(nodeTags[s]);
        free(coords[s]);
        free_elements(types[s], elems[s], elems_n[s], elemNodes[s], elemNodes_n[s], elems_nn[s]);
    }
    free(nodeTags);
    free(nodeTags_n);
    free(coords);
    free(types);
    free(elems);
    free(elems_n);
    free(elems_nn);
    free(elemNodes);
    free(elemNodes_n);
    free(surfaces);
}

/* The newer call also gives the dimension and tag of the entity that holds the element. */
void gmshModelMeshGetElement(const size_t elementTag, int *elementType, size_t **nodeTags, size_t *nodeTags_n,
                             int *dim, int *tag, int *ierr)
{
    REAL(void, gmshModelMeshGetElement, size_t, int *, size_t **, size_t *, int *)(elementTag, elementType, nodeTags, nodeTags_n, ierr);
    *dim = -1;
    *tag = -1;
    int *entities;
    size_t entities_n;
    ((get_entities_fn)gmsh48("gmshModelGetEntities"))(&entities, &entities_n, -1, ierr);
    for (size_t e = 0; e + 1 < entities_n && *tag < 0; e += 2) {
        int *types;
        size_t types_n, **tags, *tags_n, tags_nn, **nodes, *nodes_n, nodes_nn;
        ((get_elements_fn)gmsh48("gmshModelMeshGetElements"))(&types, &types_n, &tags, &tags_n, &tags_nn, &nodes, &nodes_n, &nodes_nn,
                                                            entities[e], entities[e + 1], ierr);
        for (size_t t = 0; t < tags_nn && *tag < 0; t++)
            for (size_t k = 0; k < tags_n[t]; k++)
                if (tags[t][k] == elementTag) {
                    *dim = entities[e];
                    *tag = entities[e + 1];
                    break;
                }
        free_elements(types, tags, tags_n, nodes, nodes_n, tags_nn);
    }
    free(entities);
}

static size_t *hidden;
static size_t hidden_n;

static int is_hidden(size_t tag)
{
    for (size_t i = 0; i < hidden_n; i++)
        if (hidden[i] == tag)
            return 1;
    return 0;
}

/* Element visibility is kept here: a hidden element is one the Invisible plugin then removes. */
void gmshModelMeshSetVisibility(size_t *elementTags, size_t elementTags_n, const int value, int *ierr)
{
    for (size_t i = 0; i < elementTags_n; i++) {
        if (value == 0 && !is_hidden(elementTags[i])) {
            hidden = realloc(hidden, (hidden_n + 1) * sizeof *hidden);
            hidden[hidden_n++] = elementTags[i];
        } else if (value != 0) {
            for (size_t j = 0; j < hidden_n; j++)
                if (hidden[j] == elementTags[i])
                    hidden[j] = hidden[--hidden_n];
        }
    }
    if (ierr)
        *ierr = 0;
}

/* Removes the hidden elements: each entity holding one gets its mesh rebuilt without them. */
static void remove_hidden_elements(int *ierr)
{
    int *entities;
    size_t entities_n;
    ((get_entities_fn)gmsh48("gmshModelGetEntities"))(&entities, &entities_n, -1, ierr);
    for (size_t e = 0; e + 1 < entities_n; e += 2) {
        int dim = entities[e], tag = entities[e + 1];
        int *types;
        size_t types_n, **tags, *tags_n, tags_nn, **nodes, *nodes_n, nodes_nn;
        ((get_elements_fn)gmsh48("gmshModelMeshGetElements"))(&types, &types_n, &tags, &tags_n, &tags_nn, &nodes, &nodes_n, &nodes_nn, dim, tag, ierr);
        int any = 0;
        for (size_t t = 0; t < tags_nn; t++)
            for (size_t k = 0; k < tags_n[t]; k++)
                any |= is_hidden(tags[t][k]);
        if (any) {
            size_t *nodeTags, nodeTags_n, coord_n, param_n;
            double *coord, *param;
            REAL(void, gmshModelMeshGetNodes, size_t **, size_t *, double **, size_t *, double **, size_t *, int, int, int, int, int *)(
                &nodeTags, &nodeTags_n, &coord, &coord_n, &param, &param_n, dim, tag, 0, 0, ierr);
            int dimTag[2] = {dim, tag};
            REAL(void, gmshModelMeshClear, int *, size_t, int *)(dimTag, 2, ierr);
            REAL(void, gmshModelMeshAddNodes, int, int, size_t *, size_t, double *, size_t, double *, size_t, int *)(
                dim, tag, nodeTags, nodeTags_n, coord, coord_n, NULL, 0, ierr);
            for (size_t t = 0; t < tags_nn; t++) {
                size_t per = tags_n[t] ? nodes_n[t] / tags_n[t] : 0, kept = 0;
                for (size_t k = 0; k < tags_n[t]; k++)
                    if (!is_hidden(tags[t][k])) {
                        tags[t][kept] = tags[t][k];
                        memmove(nodes[t] + kept * per, nodes[t] + k * per, per * sizeof(size_t));
                        kept++;
                    }
                REAL(void, gmshModelMeshAddElementsByType, int, int, size_t *, size_t, size_t *, size_t, int *)(
                    tag, types[t], tags[t], kept, nodes[t], kept * per, ierr);
            }
            free(nodeTags);
            free(coord);
            free(param);
        }
        free_elements(types, tags, tags_n, nodes, nodes_n, tags_nn);
    }
    free(entities);
    free(hidden);
    hidden = NULL;
    hidden_n = 0;
}

/* The newer call returns the tag of the view the plugin made, or -1 when it made none. */
int gmshPluginRun(const char *name, int *ierr)
{
    if (strcmp(name, "Invisible") == 0 && hidden_n > 0) {
        remove_hidden_elements(ierr);
        return -1;
    }
    int *before, *after;
    size_t before_n, after_n;
    REAL(void, gmshViewGetTags, int **, size_t *, int *)(&before, &before_n, ierr);
    REAL(void, gmshPluginRun, const char *, int *)(name, ierr);
    REAL(void, gmshViewGetTags, int **, size_t *, int *)(&after, &after_n, ierr);
    int view = after_n > before_n ? after[after_n - 1] : -1;
    free(before);
    free(after);
    return view;
}

/* ---- geometry ---- */

/* The newer call takes real coordinates unless parametric is set; 4.8.4 takes parametric ones
 * (a volume's parametric coordinates are its real ones). */
int gmshModelIsInside(const int dim, const int tag, double *coord, size_t coord_n, const int parametric, int *ierr)
{
    int (*isInside)(int, int, double *, size_t, int *) = (int (*)(int, int, double *, size_t, int *))gmsh48("gmshModelIsInside");
    if (parametric || dim == 3)
        return isInside(dim, tag, coord, coord_n, ierr);
    double *param = NULL;
    size_t param_n = 0;
    REAL(void, gmshModelGetParametrization, int, int, double *, size_t, double **, size_t *, int *)(dim, tag, coord, coord_n, &param, &param_n, ierr);
    /* A point that cannot be put on the entity is not inside it. */
    if (ierr && *ierr)
        return 0;
    int inside = isInside(dim, tag, param, param_n, ierr);
    free(param);
    return inside;
}

/* ---- clearing ---- */

/* Clearing the model also drops what is kept here for it. */
void gmshClear(int *ierr)
{
    REAL(void, gmshClear, int *)(ierr);
    while (attributes)
        gmshModelRemoveAttribute(attributes->name, ierr);
    while (fields) {
        struct field *gone = fields;
        fields = gone->next;
        free_field(gone);
    }
    while (sizes) {
        struct size_entry *gone = sizes;
        sizes = gone->next;
        free(gone);
    }
    free(hidden);
    hidden = NULL;
    hidden_n = 0;
}

/* ---- OpenCASCADE kernel ---- */

/* Turns the entity so that its local z axis (0, 0, 1) points along zAxis, about (x, y, z). */
static void align_z(int dim, int tag, double x, double y, double z, const double *zAxis, size_t zAxis_n, int *ierr)
{
    if (zAxis_n != 3)
        return;
    double len = sqrt(zAxis[0] * zAxis[0] + zAxis[1] * zAxis[1] + zAxis[2] * zAxis[2]);
    if (len == 0)
        return;
    double angle = acos(zAxis[2] / len);
    double ax = -zAxis[1], ay = zAxis[0];
    if (fabs(ax) + fabs(ay) < 1e-12) {
        ax = 1;
        ay = 0;
    }
    if (angle == 0)
        return;
    int dimTag[2] = {dim, tag};
    REAL(void, gmshModelOccRotate, int *, size_t, double, double, double, double, double, double, double, int *)(
        dimTag, 2, x, y, z, ax, ay, 0, angle, ierr);
}

int gmshModelOccAddCircle(const double x, const double y, const double z, const double r, const int tag,
                          const double angle1, const double angle2, double *zAxis, size_t zAxis_n,
                          double *xAxis, size_t xAxis_n, int *ierr)
{
    (void)xAxis; /* 4.8.4 starts the arc on the local x axis */
    (void)xAxis_n;
    int added = REAL(int, gmshModelOccAddCircle, double, double, double, double, int, double, double, int *)(x, y, z, r, tag, angle1, angle2, ierr);
    align_z(1, added, x, y, z, zAxis, zAxis_n, ierr);
    return added;
}

int gmshModelOccAddSpline(int *pointTags, size_t pointTags_n, const int tag, double *tangents, size_t tangents_n, int *ierr)
{
    (void)tangents; /* 4.8.4 takes no tangents: the spline goes through the points */
    (void)tangents_n;
    return REAL(int, gmshModelOccAddSpline, int *, size_t, int, int *)(pointTags, pointTags_n, tag, ierr);
}

int gmshModelOccAddWedge(const double x, const double y, const double z, const double dx, const double dy, const double dz,
                         const int tag, const double ltx, double *zAxis, size_t zAxis_n, int *ierr)
{
    int added = REAL(int, gmshModelOccAddWedge, double, double, double, double, double, double, int, double, int *)(x, y, z, dx, dy, dz, tag, ltx, ierr);
    align_z(3, added, x, y, z, zAxis, zAxis_n, ierr);
    return added;
}

void gmshModelOccAddThruSections(int *wireTags, size_t wireTags_n, int **outDimTags, size_t *outDimTags_n, const int tag,
                                 const int makeSolid, const int makeRuled, const int maxDegree, const char *continuity,
                                 const char *parametrization, const int smoothing, int *ierr)
{
    (void)continuity; /* 4.8.4 uses its own continuity, parametrization and smoothing */
    (void)parametrization;
    (void)smoothing;
    REAL(void, gmshModelOccAddThruSections, int *, size_t, int **, size_t *, int, int, int, int, int *)(
        wireTags, wireTags_n, outDimTags, outDimTags_n, tag, makeSolid, makeRuled, maxDegree, ierr);
}

int gmshModelOccAddSurfaceFilling(const int wireTag, const int tag, int *pointTags, size_t pointTags_n, const int degree,
                                  const int numPointsOnCurves, const int numIter, const int anisotropic, const double tol2d,
                                  const double tol3d, const double tolAng, const double tolCurv, const int maxDegree,
                                  const int maxSegments, int *ierr)
{
    /* 4.8.4 fills with its default degree, tolerances and segments */
    (void)degree; (void)numPointsOnCurves; (void)numIter; (void)anisotropic; (void)tol2d;
    (void)tol3d; (void)tolAng; (void)tolCurv; (void)maxDegree; (void)maxSegments;
    return REAL(int, gmshModelOccAddSurfaceFilling, int, int, int *, size_t, int *)(wireTag, tag, pointTags, pointTags_n, ierr);
}

typedef void (*adjacencies_fn)(int, int, int **, size_t *, int **, size_t *, int *);

/* Splits the entity's boundary into loops: boundary entities that share a lower entity (a point
 * of two curves, a curve of two surfaces) are in the same loop. Loops are numbered from 1. */
static void boundary_loops(int dim, int tag, int **loopTags, size_t *loopTags_n, int ***tags, size_t **tags_n, size_t *tags_nn, int *ierr)
{
    adjacencies_fn adjacencies = (adjacencies_fn)gmsh48("gmshModelGetAdjacencies");
    int *up, *down;
    size_t up_n, down_n;
    adjacencies(dim, tag, &up, &up_n, &down, &down_n, ierr);
    free(up);
    size_t n = down_n;
    int *loop = malloc((n ? n : 1) * sizeof(int));
    for (size_t i = 0; i < n; i++)
        loop[i] = (int)i;
    for (size_t i = 0; i < n; i++) {
        int *ui, *di;
        size_t ui_n, di_n;
        adjacencies(dim - 1, down[i], &ui, &ui_n, &di, &di_n, ierr);
        for (size_t j = i + 1; j < n; j++) {
            int *uj, *dj;
            size_t uj_n, dj_n;
            adjacencies(dim - 1, down[j], &uj, &uj_n, &dj, &dj_n, ierr);
            int shared = 0;
            for (size_t a = 0; a < di_n; a++)
                for (size_t b = 0; b < dj_n; b++)
                    shared |= di[a] == dj[b];
            if (shared) {
                int from = loop[j], to = loop[i];
                for (size_t k = 0; k < n; k++)
                    if (loop[k] == from)
                        loop[k] = to;
            }
            free(uj);
            free(dj);
        }
        free(ui);
        free(di);
    }
    size_t count = 0;
    int *ids = malloc((n ? n : 1) * sizeof(int));
    for (size_t i = 0; i < n; i++) {
        size_t k = 0;
        while (k < count && ids[k] != loop[i])
            k++;
        if (k == count)
            ids[count++] = loop[i];
    }
    *loopTags = malloc((count ? count : 1) * sizeof(int));
    *tags = malloc((count ? count : 1) * sizeof(int *));
    *tags_n = malloc((count ? count : 1) * sizeof(size_t));
    for (size_t k = 0; k < count; k++) {
        (*loopTags)[k] = (int)k + 1;
        (*tags)[k] = malloc((n ? n : 1) * sizeof(int));
        (*tags_n)[k] = 0;
        for (size_t i = 0; i < n; i++)
            if (loop[i] == ids[k])
                (*tags)[k][(*tags_n)[k]++] = down[i];
    }
    *loopTags_n = count;
    *tags_nn = count;
    free(ids);
    free(loop);
    free(down);
}

void gmshModelOccGetCurveLoops(const int surfaceTag, int **curveLoopTags, size_t *curveLoopTags_n, int ***curveTags,
                               size_t **curveTags_n, size_t *curveTags_nn, int *ierr)
{
    boundary_loops(2, surfaceTag, curveLoopTags, curveLoopTags_n, curveTags, curveTags_n, curveTags_nn, ierr);
}

void gmshModelOccGetSurfaceLoops(const int volumeTag, int **surfaceLoopTags, size_t *surfaceLoopTags_n, int ***surfaceTags,
                                 size_t **surfaceTags_n, size_t *surfaceTags_nn, int *ierr)
{
    boundary_loops(3, volumeTag, surfaceLoopTags, surfaceLoopTags_n, surfaceTags, surfaceTags_n, surfaceTags_nn, ierr);
}
