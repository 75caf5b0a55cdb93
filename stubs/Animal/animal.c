/*
 * Stand-in for the native half of the ANIMAL service exe (the MFC app object ANIMALAPP, its base
 * ANIMAL_BASE, the audio service with its internet stream transmitter InetTransmitter, and the
 * Win32 WaitForSingleObject), which is not part of this project. Only the natives that the start
 * reaches are here; Animal.exe.config maps their decorated names onto these functions.
 *
 * The audio service is laid out as the managed helpers read it (a 32-bit build): +168 the stop
 * event, +180 the poll interval in ms, +200 the transmitter. Its settings come from the profile
 * beside the exe (Animal.ini, section [ANIMAL]); everything it does is written to the log named
 * there, or to stdout.
 */
#include <pthread.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#define WAIT_OBJECT_0 0u
#define WAIT_TIMEOUT 0x102u
#define INFINITE 0xFFFFFFFFu

struct event { pthread_mutex_t lock; pthread_cond_t cond; int set; };

struct app { char *name; char *profile; };

struct transmitter {
    char url[256];
    char stream[256];
    /* ConnectInfo: CStringA at +140 and +144, their text after them. */
    char info[148 + 512];
};

static FILE *log_file;

static void log_line(const char *fmt, ...)
{
    va_list ap;
    FILE *f = log_file ? log_file : stdout;
    va_start(ap, fmt);
    fprintf(f, "animal[%d]: ", (int)getpid());
    vfprintf(f, fmt, ap);
    fputc('\n', f);
    fflush(f);
    va_end(ap);
}

/* GetPrivateProfileString: value of key in [section] of an INI file, or def. */
static void profile_string(const char *path, const char *section, const char *key,
                           const char *def, char *out, size_t size)
{
    char line[512];
    int in_section = 0;
    FILE *f = fopen(path, "r");
    snprintf(out, size, "%s", def);
    if (!f)
        return;
    while (fgets(line, sizeof line, f)) {
        char *eq, *end;
        line[strcspn(line, "\r\n")] = 0;
        if (line[0] == '[') {
            end = strchr(line, ']');
            in_section = end && (size_t)(end - line - 1) == strlen(section)
                         && strncasecmp(line + 1, section, strlen(section)) == 0;
        } else if (in_section && (eq = strchr(line, '=')) != NULL) {
            *eq = 0;
            if (strcasecmp(line, key) == 0) {
                snprintf(out, size, "%s", eq + 1);
                break;
            }
        }
    }
    fclose(f);
}

/* A CStringA of the 32-bit layout is 4 bytes, too small for a pointer here: the stand-in keeps
 * the distance from the slot to the text in it. */
static char *cstring_set(char *slot, char *text_at, const char *text)
{
    strcpy(text_at, text);
    *(int32_t *)slot = (int32_t)(text_at - slot);
    return text_at + strlen(text) + 1;
}

static const char *cstring_get(const char *slot)
{
    return slot + *(const int32_t *)slot;
}

/* ??2@YAPAXI@Z  operator new(unsigned int) */
void *animal_new(unsigned int size)
{
    return calloc(1, size);
}

/* ??0ANIMALAPP@@QAE@PBD0@Z  ANIMALAPP(name, exe path); the profile is the exe's .ini, as MFC's */
void *ANIMALAPP_ctor(struct app *self, const char *name, const char *exe)
{
    const char *dot = strrchr(exe, '.');
    size_t base = dot ? (size_t)(dot - exe) : strlen(exe);
    self->name = strdup(name);
    self->profile = malloc(base + 5);
    memcpy(self->profile, exe, base);
    strcpy(self->profile + base, ".ini");
    return self;
}

/* ??1ANIMALAPP@@QAE@XZ */
void ANIMALAPP_dtor(struct app *self)
{
    log_line("%s ends", self->name);
    free(self->name);
    free(self->profile);
    if (log_file)
        fclose(log_file);
    log_file = NULL;
}

/* ?Initialize@ANIMAL_BASE@@QAE_NPBDPAUANIMALAPP@@_N@Z  as declared: (base, app, name, flag);
 * creates the audio service from the settings and returns the base, or NULL. */
void *ANIMAL_BASE_Initialize(void **self, struct app *app, const char *name, unsigned char flag)
{
    char value[256];
    char *service;
    struct event *stop;
    struct transmitter *t;

    profile_string(app->profile, name, "LogFile", "", value, sizeof value);
    if (value[0] && !(log_file = fopen(value, "a")))
        return NULL;
    service = calloc(1, 200 + sizeof(struct transmitter));
    stop = calloc(1, sizeof *stop);
    pthread_mutex_init(&stop->lock, NULL);
    pthread_cond_init(&stop->cond, NULL);
    *(struct event **)(service + 168) = stop;
    profile_string(app->profile, name, "PollMs", "1000", value, sizeof value);
    *(int *)(service + 180) = atoi(value);
    t = (struct transmitter *)(service + 200);
    profile_string(app->profile, name, "Server", "", t->url, sizeof t->url);
    profile_string(app->profile, name, "Stream", "", t->stream, sizeof t->stream);
    *self = service;
    log_line("%s initialized from %s", name, app->profile);
    return self;
}

/* ?CleanUp@ANIMAL_BASE@@QAEXXZ  sets the audio service's stop event */
void ANIMAL_BASE_CleanUp(void **self)
{
    struct event *stop = *(struct event **)((char *)*self + 168);
    log_line("CleanUp");
    pthread_mutex_lock(&stop->lock);
    stop->set = 1;
    pthread_cond_broadcast(&stop->cond);
    pthread_mutex_unlock(&stop->lock);
}

/* WaitForSingleObject on a manual-reset event */
unsigned int animal_WaitForSingleObject(struct event *h, unsigned int ms)
{
    struct timespec until;
    int set;
    clock_gettime(CLOCK_REALTIME, &until);
    until.tv_sec += ms / 1000;
    until.tv_nsec += (long)(ms % 1000) * 1000000;
    if (until.tv_nsec >= 1000000000) {
        until.tv_sec++;
        until.tv_nsec -= 1000000000;
    }
    pthread_mutex_lock(&h->lock);
    while (!h->set) {
        if (ms == INFINITE)
            pthread_cond_wait(&h->cond, &h->lock);
        else if (pthread_cond_timedwait(&h->cond, &h->lock, &until) != 0)
            break;
    }
    set = h->set;
    pthread_mutex_unlock(&h->lock);
    return set ? WAIT_OBJECT_0 : WAIT_TIMEOUT;
}

/* ?Start@InetTransmitter@@QAE_NXZ  fails without a server */
unsigned char InetTransmitter_Start(struct transmitter *self)
{
    if (!self->url[0]) {
        log_line("Start: no server set");
        return 0;
    }
    log_line("Start: %s", self->url);
    return 1;
}

/* ?ParseBuffer@InetTransmitter@@QAE_NXZ */
unsigned char InetTransmitter_ParseBuffer(struct transmitter *self)
{
    log_line("ParseBuffer: %s", self->stream);
    return 1;
}

/* ?Stop@InetTransmitter@@QAEXXZ */
void InetTransmitter_Stop(struct transmitter *self)
{
    log_line("Stop: %s", self->url);
}

/* ??0InetTransmitter@@QAE@XZ  as declared: the transmitter's connection info */
void *InetTransmitter_ConnectInfo(struct transmitter *self)
{
    char *info = self->info;
    char *text = cstring_set(info + 140, info + 148, self->url);
    cstring_set(info + 144, text, self->stream);
    return info;
}

/* avb: the audio service takes one string of the connection info */
void IAUDIO_SERVICE_avb(void *self, const char *slot)
{
    log_line("connect info: %s", cstring_get(slot));
}
