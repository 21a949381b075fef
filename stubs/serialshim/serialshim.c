/*
 * Stands in for what Windows and its serial driver give ThermalGUI's SerialCom and Mono on a Linux pty
 * does not (see MONO.md, "The serial port under Mono", items 1, 2 and 4). Loaded with LD_PRELOAD into
 * the process that runs ThermalGUI:
 * - TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC succeed on a pty (Mono sets DTR and RTS when it opens a port);
 * - each pty slave that the process opens gets a receive buffer of 350000 bytes (SerialCom's
 *   ReadBufferSize), filled by a thread that reads the pty; read(), poll() (POLLIN), ioctl(FIONREAD) and
 *   tcflush() on that descriptor are served from it;
 * - each timed wait of pthread_cond_timedwait is rounded up to whole 15.625 ms timer ticks;
 * - a path written with Windows' backslashes (ThermalGUI loads "Resources\\<art>" with Image.FromFile) that
 *   stat, lstat or fopen do not find is tried again with slashes: MONO_IOMAP maps Mono's own file opens,
 *   but not File.Exists nor libgdiplus, which Image.FromFile goes through.
 * Build: gcc -shared -fPIC -O2 -o stubs/serialshim/libserialshim.so stubs/serialshim/serialshim.c -ldl -lpthread
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <pthread.h>
#include <signal.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/eventfd.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <termios.h>
#include <time.h>
#include <unistd.h>

#define RX_SIZE 350000
#define MAX_FD 4096
#define TICK_NS 15625000LL

struct port
{
    int fd;
    int stopfd;
    int readyfd;
    int ready;
    pthread_t thread;
    size_t head;
    size_t len;
    int modem;
    unsigned char buf[RX_SIZE];
};

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static struct port *ports[MAX_FD];
static int pty_modem = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

static int (*real_open)(const char *, int, ...);
static int (*real_open64)(const char *, int, ...);
static int (*real_openat)(int, const char *, int, ...);
static int (*real_openat64)(int, const char *, int, ...);
static int (*real_close)(int);
static ssize_t (*real_read)(int, void *, size_t);
static int (*real_poll)(struct pollfd *, nfds_t, int);
static int (*real_ioctl)(int, unsigned long, ...);
static int (*real_tcflush)(int, int);
static int (*real_cond_timedwait)(pthread_cond_t *, pthread_mutex_t *, const struct timespec *);

static void *next_symbol(const char *name)
{
    void *p = NULL;
    if (strcmp(name, "pthread_cond_timedwait") == 0)
    {
        p = dlvsym(RTLD_NEXT, name, "GLIBC_2.3.2");
    }
    return p ? p : dlsym(RTLD_NEXT, name);
}

#define RESOLVE(var, name) do { if (!var) var = next_symbol(name); } while (0)

__attribute__((constructor)) static void init(void)
{
    RESOLVE(real_open, "open");
    RESOLVE(real_open64, "open64");
    RESOLVE(real_openat, "openat");
    RESOLVE(real_openat64, "openat64");
    RESOLVE(real_close, "close");
    RESOLVE(real_read, "read");
    RESOLVE(real_poll, "poll");
    RESOLVE(real_ioctl, "ioctl");
    RESOLVE(real_tcflush, "tcflush");
    RESOLVE(real_cond_timedwait, "pthread_cond_timedwait");
}

static int is_pty_slave(int fd)
{
    struct stat st;
    return fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

static int is_pty(int fd)
{
    struct stat st;
    if (fstat(fd, &st) != 0 || !S_ISCHR(st.st_mode))
    {
        return 0;
    }
    return (major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143) || (major(st.st_rdev) == 5 && minor(st.st_rdev) == 2);
}

static struct port *lookup(int fd)
{
    if (fd < 0 || fd >= MAX_FD)
    {
        return NULL;
    }
    return __atomic_load_n(&ports[fd], __ATOMIC_ACQUIRE);
}

/* Called with lock held: keeps readyfd readable exactly while the buffer holds bytes. */
static void update_ready(struct port *p)
{
    uint64_t v = 1;
    if (p->len > 0 && !p->ready)
    {
        if (write(p->readyfd, &v, sizeof v) == sizeof v)
        {
            p->ready = 1;
        }
    }
    else if (p->len == 0 && p->ready)
    {
        if (real_read(p->readyfd, &v, sizeof v) == sizeof v)
        {
            p->ready = 0;
        }
    }
}

static void pause_or_stop(struct port *p, int *stop)
{
    struct pollfd s = { p->stopfd, POLLIN, 0 };
    if (real_poll(&s, 1, 10) > 0)
    {
        *stop = 1;
    }
}

static void *reader(void *arg)
{
    struct port *p = arg;
    unsigned char tmp[4096];
    int stop = 0;
    while (!stop)
    {
        size_t space;
        pthread_mutex_lock(&lock);
        space = RX_SIZE - p->len;
        pthread_mutex_unlock(&lock);
        if (space == 0)
        {
            pause_or_stop(p, &stop);
            continue;
        }
        struct pollfd f[2] = { { p->stopfd, POLLIN, 0 }, { p->fd, POLLIN, 0 } };
        if (real_poll(f, 2, -1) < 0)
        {
            if (errno != EINTR)
            {
                pause_or_stop(p, &stop);
            }
            continue;
        }
        if (f[0].revents)
        {
            break;
        }
        if (!f[1].revents)
        {
            continue;
        }
        ssize_t n = real_read(p->fd, tmp, space < sizeof tmp ? space : sizeof tmp);
        if (n > 0)
        {
            pthread_mutex_lock(&lock);
            size_t tail = (p->head + p->len) % RX_SIZE;
            size_t first = RX_SIZE - tail < (size_t)n ? RX_SIZE - tail : (size_t)n;
            memcpy(p->buf + tail, tmp, first);
            memcpy(p->buf, tmp + first, n - first);
            p->len += n;
            update_ready(p);
            pthread_mutex_unlock(&lock);
        }
        else if (n == 0 || (errno != EAGAIN && errno != EINTR))
        {
            pause_or_stop(p, &stop);
        }
    }
    return NULL;
}

static void untrack(int fd);

static void track(int fd)
{
    if (fd < 0 || fd >= MAX_FD || !is_pty_slave(fd))
    {
        return;
    }
    untrack(fd);
    struct port *p = calloc(1, sizeof *p);
    if (!p)
    {
        return;
    }
    p->fd = fd;
    p->modem = pty_modem;
    p->stopfd = eventfd(0, EFD_CLOEXEC | EFD_NONBLOCK);
    p->readyfd = eventfd(0, EFD_CLOEXEC | EFD_NONBLOCK);
    sigset_t all, old;
    sigfillset(&all);
    pthread_sigmask(SIG_SETMASK, &all, &old);
    int err = p->stopfd < 0 || p->readyfd < 0 || pthread_create(&p->thread, NULL, reader, p) != 0;
    pthread_sigmask(SIG_SETMASK, &old, NULL);
    if (err)
    {
        if (p->stopfd >= 0) real_close(p->stopfd);
        if (p->readyfd >= 0) real_close(p->readyfd);
        free(p);
        return;
    }
    __atomic_store_n(&ports[fd], p, __ATOMIC_RELEASE);
}

static void untrack(int fd)
{
    struct port *p;
    if (!lookup(fd))
    {
        return;
    }
    pthread_mutex_lock(&lock);
    p = ports[fd];
    __atomic_store_n(&ports[fd], NULL, __ATOMIC_RELEASE);
    pthread_mutex_unlock(&lock);
    if (!p)
    {
        return;
    }
    uint64_t v = 1;
    if (write(p->stopfd, &v, sizeof v) != sizeof v)
    {
        pthread_cancel(p->thread);
    }
    pthread_join(p->thread, NULL);
    real_close(p->stopfd);
    real_close(p->readyfd);
    free(p);
}

static mode_t mode_arg(int flags, va_list ap)
{
    return (flags & O_CREAT) || (flags & O_TMPFILE) == O_TMPFILE ? va_arg(ap, mode_t) : 0;
}

static int opened(int fd, int flags)
{
    if ((flags & O_ACCMODE) != O_WRONLY)
    {
        track(fd);
    }
    return fd;
}

int open(const char *path, int flags, ...)
{
    va_list ap;
    va_start(ap, flags);
    mode_t mode = mode_arg(flags, ap);
    va_end(ap);
    RESOLVE(real_open, "open");
    return opened(real_open(path, flags, mode), flags);
}

int open64(const char *path, int flags, ...)
{
    va_list ap;
    va_start(ap, flags);
    mode_t mode = mode_arg(flags, ap);
    va_end(ap);
    RESOLVE(real_open64, "open64");
    return opened(real_open64(path, flags, mode), flags);
}

int openat(int dirfd, const char *path, int flags, ...)
{
    va_list ap;
    va_start(ap, flags);
    mode_t mode = mode_arg(flags, ap);
    va_end(ap);
    RESOLVE(real_openat, "openat");
    return opened(real_openat(dirfd, path, flags, mode), flags);
}

int openat64(int dirfd, const char *path, int flags, ...)
{
    va_list ap;
    va_start(ap, flags);
    mode_t mode = mode_arg(flags, ap);
    va_end(ap);
    RESOLVE(real_openat64, "openat64");
    return opened(real_openat64(dirfd, path, flags, mode), flags);
}

int close(int fd)
{
    RESOLVE(real_close, "close");
    untrack(fd);
    return real_close(fd);
}

/* Called with lock held. */
static size_t take(struct port *p, unsigned char *dst, size_t count)
{
    size_t n = count < p->len ? count : p->len;
    size_t first = RX_SIZE - p->head < n ? RX_SIZE - p->head : n;
    memcpy(dst, p->buf + p->head, first);
    memcpy(dst + first, p->buf, n - first);
    p->head = (p->head + n) % RX_SIZE;
    p->len -= n;
    update_ready(p);
    return n;
}

ssize_t read(int fd, void *dst, size_t count)
{
    RESOLVE(real_read, "read");
    RESOLVE(real_poll, "poll");
    if (!lookup(fd))
    {
        return real_read(fd, dst, count);
    }
    if (count == 0)
    {
        return 0;
    }
    for (;;)
    {
        int readyfd;
        pthread_mutex_lock(&lock);
        struct port *p = ports[fd];
        if (!p)
        {
            pthread_mutex_unlock(&lock);
            return real_read(fd, dst, count);
        }
        if (p->len > 0)
        {
            size_t n = take(p, dst, count);
            pthread_mutex_unlock(&lock);
            return n;
        }
        readyfd = p->readyfd;
        pthread_mutex_unlock(&lock);
        if (fcntl(fd, F_GETFL) & O_NONBLOCK)
        {
            errno = EAGAIN;
            return -1;
        }
        struct pollfd r = { readyfd, POLLIN, 0 };
        if (real_poll(&r, 1, -1) < 0)
        {
            return -1;
        }
    }
}

int poll(struct pollfd *fds, nfds_t nfds, int timeout)
{
    RESOLVE(real_poll, "poll");
    nfds_t tracked = 0;
    for (nfds_t i = 0; i < nfds; i++)
    {
        if ((fds[i].events & POLLIN) && lookup(fds[i].fd))
        {
            tracked++;
        }
    }
    if (tracked == 0)
    {
        return real_poll(fds, nfds, timeout);
    }
    struct pollfd *all = malloc((nfds + tracked) * sizeof *all);
    nfds_t *owner = malloc(tracked * sizeof *owner);
    if (!all || !owner)
    {
        free(all);
        free(owner);
        errno = ENOMEM;
        return -1;
    }
    nfds_t extra = nfds;
    pthread_mutex_lock(&lock);
    for (nfds_t i = 0; i < nfds; i++)
    {
        all[i] = fds[i];
        all[i].revents = 0;
        struct port *p = (fds[i].events & POLLIN) ? lookup(fds[i].fd) : NULL;
        if (p)
        {
            all[i].events &= ~(POLLIN | POLLRDNORM);
            owner[extra - nfds] = i;
            all[extra].fd = p->readyfd;
            all[extra].events = POLLIN;
            all[extra].revents = 0;
            extra++;
        }
    }
    pthread_mutex_unlock(&lock);
    int rc = real_poll(all, extra, timeout);
    if (rc >= 0)
    {
        for (nfds_t k = nfds; k < extra; k++)
        {
            if (all[k].revents & POLLIN)
            {
                all[owner[k - nfds]].revents |= fds[owner[k - nfds]].events & (POLLIN | POLLRDNORM);
            }
        }
        rc = 0;
        for (nfds_t i = 0; i < nfds; i++)
        {
            fds[i].revents = all[i].revents;
            if (fds[i].revents)
            {
                rc++;
            }
        }
    }
    free(all);
    free(owner);
    return rc;
}

static int modem_ioctl(int fd, unsigned long request, int *arg)
{
    struct port *p;
    pthread_mutex_lock(&lock);
    p = lookup(fd);
    int *bits = p ? &p->modem : &pty_modem;
    switch (request)
    {
    case TIOCMGET:
        *arg = *bits;
        break;
    case TIOCMSET:
        *bits = (*bits & ~(TIOCM_DTR | TIOCM_RTS)) | (*arg & (TIOCM_DTR | TIOCM_RTS));
        break;
    case TIOCMBIS:
        *bits |= *arg & (TIOCM_DTR | TIOCM_RTS);
        break;
    case TIOCMBIC:
        *bits &= ~(*arg & (TIOCM_DTR | TIOCM_RTS));
        break;
    }
    pthread_mutex_unlock(&lock);
    return 0;
}

int ioctl(int fd, unsigned long request, ...)
{
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    RESOLVE(real_ioctl, "ioctl");
    if (request == FIONREAD && lookup(fd))
    {
        pthread_mutex_lock(&lock);
        struct port *p = ports[fd];
        if (p)
        {
            *(int *)arg = (int)p->len;
            pthread_mutex_unlock(&lock);
            return 0;
        }
        pthread_mutex_unlock(&lock);
    }
    int rc = real_ioctl(fd, request, arg);
    if (rc < 0 && (errno == ENOTTY || errno == EINVAL)
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)
        && arg && is_pty(fd))
    {
        return modem_ioctl(fd, request, arg);
    }
    return rc;
}

int tcflush(int fd, int queue)
{
    RESOLVE(real_tcflush, "tcflush");
    if ((queue == TCIFLUSH || queue == TCIOFLUSH) && lookup(fd))
    {
        pthread_mutex_lock(&lock);
        struct port *p = ports[fd];
        if (p)
        {
            p->head = 0;
            p->len = 0;
            update_ready(p);
        }
        pthread_mutex_unlock(&lock);
    }
    return real_tcflush(fd, queue);
}

static long long ns_of(const struct timespec *t)
{
    return t->tv_sec * 1000000000LL + t->tv_nsec;
}

int pthread_cond_timedwait(pthread_cond_t *cond, pthread_mutex_t *mutex, const struct timespec *deadline)
{
    RESOLVE(real_cond_timedwait, "pthread_cond_timedwait");
    struct timespec mono, real;
    clock_gettime(CLOCK_MONOTONIC, &mono);
    clock_gettime(CLOCK_REALTIME, &real);
    long long target = ns_of(deadline);
    long long now = llabs(target - ns_of(&mono)) < llabs(target - ns_of(&real)) ? ns_of(&mono) : ns_of(&real);
    long long wait = target - now;
    if (wait <= 0)
    {
        return real_cond_timedwait(cond, mutex, deadline);
    }
    target = now + (wait + TICK_NS - 1) / TICK_NS * TICK_NS;
    struct timespec rounded = { target / 1000000000LL, target % 1000000000LL };
    return real_cond_timedwait(cond, mutex, &rounded);
}

static int with_slashes(const char *path, char *out, size_t size)
{
    if (path == NULL || strchr(path, '\\') == NULL || strlen(path) >= size)
    {
        return 0;
    }
    for (size_t i = 0; (out[i] = path[i] == '\\' ? '/' : path[i]) != 0; i++)
    {
    }
    return 1;
}

static int (*real_stat)(const char *, struct stat *);
static int (*real_lstat)(const char *, struct stat *);
static FILE *(*real_fopen)(const char *, const char *);

int stat(const char *path, struct stat *buf)
{
    RESOLVE(real_stat, "stat");
    char mapped[4096];
    int r = real_stat(path, buf);
    return r != 0 && errno == ENOENT && with_slashes(path, mapped, sizeof mapped) ? real_stat(mapped, buf) : r;
}

int lstat(const char *path, struct stat *buf)
{
    RESOLVE(real_lstat, "lstat");
    char mapped[4096];
    int r = real_lstat(path, buf);
    return r != 0 && errno == ENOENT && with_slashes(path, mapped, sizeof mapped) ? real_lstat(mapped, buf) : r;
}

FILE *fopen(const char *path, const char *mode)
{
    RESOLVE(real_fopen, "fopen");
    char mapped[4096];
    FILE *f = real_fopen(path, mode);
    return f == NULL && errno == ENOENT && with_slashes(path, mapped, sizeof mapped) ? real_fopen(mapped, mode) : f;
}
