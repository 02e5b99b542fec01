/* Stands in for Windows' winmm.dll sound output (waveOut*): one silent device that hands buffers back at playback pace. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define WHDR_DONE 1
#define WHDR_PREPARED 2
#define WHDR_INQUEUE 0x10
#define WOM_DONE 0x3BD
#define CALLBACK_TYPEMASK 0x70000
#define CALLBACK_FUNCTION 0x30000
#define WAVERR_STILLPLAYING 33
#define WAVERR_UNPREPARED 34

typedef struct WAVEHDR {
    char *lpData;
    uint32_t dwBufferLength, dwBytesRecorded;
    uintptr_t dwUser;
    uint32_t dwFlags, dwLoops;
    struct WAVEHDR *lpNext;
    uintptr_t reserved;
} WAVEHDR;

typedef struct { uint16_t wFormatTag, nChannels; uint32_t nSamplesPerSec, nAvgBytesPerSec; } WAVEFORMATEX;

typedef struct {
    uint16_t wMid, wPid;
    uint32_t vDriverVersion;
    char szPname[32];
    uint32_t dwFormats;
    uint16_t wChannels, wReserved1;
    uint32_t dwSupport;
} WAVEOUTCAPS;

typedef struct { uint32_t wType, cb, pad; } MMTIME;

typedef void (*WaveCallback)(void *h, uint32_t msg, uintptr_t inst, WAVEHDR *hdr, uintptr_t reserved);

typedef struct {
    pthread_mutex_t mu;
    pthread_cond_t cv;
    WAVEHDR *head;
    int paused, closing;
    WaveCallback cb;
    uintptr_t inst;
    uint32_t bps, played;
} WO;

static uint32_t volume = 0xFFFFFFFF;

/* At exit Mono runs every finalizer left, in no set order: a player's may reset the device after its buffers'
   own have freed what the callback reads. So once Mono is shutting down, buffers go back without a callback. */
static int (*shutting_down)(void);

static void done(WO *w, WAVEHDR *h)
{
    h->dwFlags = (h->dwFlags & ~WHDR_INQUEUE) | WHDR_DONE;
    if (w->cb && !(shutting_down && shutting_down()))
        w->cb(w, WOM_DONE, w->inst, h, 0);
}

typedef struct { WO *w; WAVEHDR *h; } Done;

static void *done_thread(void *arg)
{
    Done *d = arg;
    done(d->w, d->h);
    return NULL;
}

/* Mono waits at exit for every thread that has called into it until that thread ends, while Windows'
   callback threads never keep a process open: so each callback from the worker runs on a thread that
   ends with it, and the worker itself never enters Mono. */
static void done_apart(WO *w, WAVEHDR *h)
{
    pthread_t th;
    Done d = { w, h };
    if (pthread_create(&th, NULL, done_thread, &d) == 0)
        pthread_join(th, NULL);
}

/* Plays the queue head for its duration, then hands it back. Frees w once closed. */
static void *worker(void *arg)
{
    WO *w = arg;
    pthread_mutex_lock(&w->mu);
    while (!w->closing) {
        WAVEHDR *h = w->head;
        if (!h || w->paused) {
            pthread_cond_wait(&w->cv, &w->mu);
            continue;
        }
        uint64_t ms = w->bps ? (uint64_t)h->dwBufferLength * 1000 / w->bps : 0;
        struct timespec t;
        clock_gettime(CLOCK_REALTIME, &t);
        t.tv_sec += ms / 1000;
        t.tv_nsec += (ms % 1000) * 1000000;
        if (t.tv_nsec >= 1000000000) { t.tv_sec++; t.tv_nsec -= 1000000000; }
        while (!w->closing && w->head == h && pthread_cond_timedwait(&w->cv, &w->mu, &t) == 0)
            ;
        if (w->closing || w->head != h)
            continue;
        w->head = h->lpNext;
        w->played += h->dwBufferLength;
        pthread_mutex_unlock(&w->mu);
        done_apart(w, h);
        pthread_mutex_lock(&w->mu);
    }
    pthread_mutex_unlock(&w->mu);
    pthread_mutex_destroy(&w->mu);
    pthread_cond_destroy(&w->cv);
    free(w);
    return NULL;
}

int waveOutGetNumDevs(void) { return 1; }

int waveOutGetDevCaps(uintptr_t id, WAVEOUTCAPS *caps, int size)
{
    (void)id; (void)size;
    memset(caps, 0, sizeof *caps);
    strcpy(caps->szPname, "Saida de audio");
    caps->dwFormats = 0xFFFFF;
    caps->wChannels = 2;
    caps->dwSupport = 0xC; /* volume, L/R volume */
    return 0;
}

int waveOutOpen(WO **out, uintptr_t id, const WAVEFORMATEX *fmt, void *cb, uintptr_t inst, uint32_t flags)
{
    (void)id;
    WO *w = calloc(1, sizeof *w);
    pthread_t th;
    shutting_down = (int (*)(void))dlsym(RTLD_DEFAULT, "mono_runtime_is_shutting_down");
    pthread_mutex_init(&w->mu, NULL);
    pthread_cond_init(&w->cv, NULL);
    w->cb = (flags & CALLBACK_TYPEMASK) == CALLBACK_FUNCTION ? (WaveCallback)cb : NULL;
    w->inst = inst;
    w->bps = fmt->nAvgBytesPerSec;
    pthread_create(&th, NULL, worker, w);
    pthread_detach(th);
    *out = w;
    return 0;
}

int waveOutPrepareHeader(WO *w, WAVEHDR *h, int size)
{
    (void)w; (void)size;
    h->dwFlags |= WHDR_PREPARED;
    return 0;
}

int waveOutUnprepareHeader(WO *w, WAVEHDR *h, int size)
{
    (void)w; (void)size;
    if (h->dwFlags & WHDR_INQUEUE)
        return WAVERR_STILLPLAYING;
    h->dwFlags &= ~WHDR_PREPARED;
    return 0;
}

int waveOutWrite(WO *w, WAVEHDR *h, int size)
{
    (void)size;
    if (!(h->dwFlags & WHDR_PREPARED))
        return WAVERR_UNPREPARED;
    pthread_mutex_lock(&w->mu);
    h->dwFlags = (h->dwFlags & ~WHDR_DONE) | WHDR_INQUEUE;
    h->lpNext = NULL;
    WAVEHDR **p = &w->head;
    while (*p)
        p = &(*p)->lpNext;
    *p = h;
    pthread_cond_broadcast(&w->cv);
    pthread_mutex_unlock(&w->mu);
    return 0;
}

/* Hands every queued buffer back at once, on the caller's thread, as Windows does. */
int waveOutReset(WO *w)
{
    pthread_mutex_lock(&w->mu);
    WAVEHDR *h = w->head;
    w->head = NULL;
    w->paused = 0;
    w->played = 0;
    pthread_cond_broadcast(&w->cv);
    pthread_mutex_unlock(&w->mu);
    while (h) {
        WAVEHDR *next = h->lpNext;
        done(w, h);
        h = next;
    }
    return 0;
}

static int set_paused(WO *w, int paused)
{
    pthread_mutex_lock(&w->mu);
    w->paused = paused;
    pthread_cond_broadcast(&w->cv);
    pthread_mutex_unlock(&w->mu);
    return 0;
}

int waveOutPause(WO *w) { return set_paused(w, 1); }

int waveOutRestart(WO *w) { return set_paused(w, 0); }

int waveOutClose(WO *w)
{
    if (!w)
        return 0;
    pthread_mutex_lock(&w->mu);
    if (w->head) {
        pthread_mutex_unlock(&w->mu);
        return WAVERR_STILLPLAYING;
    }
    w->closing = 1;
    pthread_cond_broadcast(&w->cv);
    pthread_mutex_unlock(&w->mu);
    return 0;
}

int waveOutGetPosition(WO *w, MMTIME *t, int size)
{
    (void)size;
    pthread_mutex_lock(&w->mu);
    t->wType = 4; /* TIME_BYTES */
    t->cb = w->played;
    pthread_mutex_unlock(&w->mu);
    return 0;
}

int waveOutSetVolume(WO *w, uint32_t v) { (void)w; volume = v; return 0; }

int waveOutGetVolume(WO *w, uint32_t *v) { (void)w; *v = volume; return 0; }
