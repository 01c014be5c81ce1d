/*
 * Stand-in for the fingerprint reader and its native engine fpengine.dll, and for user32's GetDC
 * and ReleaseDC, so that the program runs where neither exists (Mono on Linux). Not the vendor's
 * engine: only the members the program calls, with answers computed from the sensor's image.
 *
 * The sensor is a file: FPENGINE_SENSOR names a grayscale binary PGM (P5). While the file exists a
 * finger lies on the sensor and its pixels are the finger's image; with FPENGINE_SENSOR unset no
 * reader is attached. FPENGINE_PASSWORD is the reader's password (0 when unset).
 *
 * Build: gcc -shared -fPIC -o stubs/libfpengine.so stubs/fpengine.c -lX11 -lm
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <math.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

#define FPM_DEVICE 1
#define FPM_PLACE 2
#define FPM_LIFT 3
#define FPM_GENCHAR 5
#define FPM_ENRFPT 6
#define FPM_NEWIMAGE 7
#define FPM_TIMEOUT 8

#define TPSIZE 256      /* one template: the image scaled to 16x16 gray levels */
#define TIMEOUT_S 5.0   /* how long the engine waits for a finger */
#define DCS 3           /* device contexts out at once: few, so that one never released is soon missed */

enum { IDLE, WAIT_FINGER, LIFT, DONE };

static int opened, linked;
static int work;                 /* 0, FPM_ENRFPT or FPM_GENCHAR: the terminal state of the work */
static int step, presses, retmsg;
static double since;
static unsigned char *image;     /* last image read, 8-bit gray */
static int width, height;
static unsigned char templates[2][TPSIZE];
static Display *display;
static int dcs;                  /* device contexts out and not yet released */

static double now(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec + ts.tv_nsec / 1e9;
}

static int next_number(FILE *f, int *value)
{
    int c;
    while ((c = fgetc(f)) == '#' || (c != EOF && c <= ' '))
        if (c == '#')
            while ((c = fgetc(f)) != EOF && c != '\n')
                ;
    ungetc(c, f);
    return fscanf(f, "%d", value) == 1;
}

/* Reads a P5 PGM into image; 0 when the file is not a readable PGM. */
static int read_pgm(FILE *f)
{
    int w, h, maxval, bytes, i;
    unsigned char *raw;
    if (fgetc(f) != 'P' || fgetc(f) != '5' || !next_number(f, &w) || !next_number(f, &h)
        || !next_number(f, &maxval) || w <= 0 || h <= 0 || maxval <= 0 || maxval > 65535)
        return 0;
    fgetc(f);
    bytes = maxval > 255 ? 2 : 1;
    raw = malloc((size_t)w * h * bytes);
    if (!raw || fread(raw, bytes, (size_t)w * h, f) != (size_t)w * h) {
        free(raw);
        return 0;
    }
    for (i = 0; i < w * h; i++)
        raw[i] = (bytes == 2 ? raw[2 * i] << 8 | raw[2 * i + 1] : raw[i]) * 255 / maxval;
    free(image);
    image = raw;
    width = w;
    height = h;
    return 1;
}

/* The image scaled down to 16x16 by averaging each cell. */
static void make_template(unsigned char *tp)
{
    int i, j, x, y;
    for (i = 0; i < 16; i++)
        for (j = 0; j < 16; j++) {
            int y0 = i * height / 16, y1 = (i + 1) * height / 16;
            int x0 = j * width / 16, x1 = (j + 1) * width / 16;
            long sum = 0;
            if (y1 <= y0) y1 = y0 + 1;
            if (x1 <= x0) x1 = x0 + 1;
            for (y = y0; y < y1; y++)
                for (x = x0; x < x1; x++)
                    sum += image[y * width + x];
            tp[i * 16 + j] = sum / ((y1 - y0) * (x1 - x0));
        }
}

int OpenDevice(int comnum, int nbaud, int style)
{
    linked = 0;
    opened = getenv("FPENGINE_SENSOR") != NULL;
    return opened;
}

int LinkDevice(int pw)
{
    const char *password = getenv("FPENGINE_PASSWORD");
    linked = opened && pw == (password ? atoi(password) : 0);
    return linked;
}

static void start(int terminal)
{
    work = terminal;
    step = WAIT_FINGER;
    presses = 0;
    retmsg = 0;
    since = now();
}

void EnrollTemplate(void) { start(FPM_ENRFPT); }

void CaptureTemplate(void) { start(FPM_GENCHAR); }

int GetWorkMsg(void)
{
    FILE *f;
    if (step == IDLE)
        return 0;
    if (step == DONE || !opened || !linked) {
        int msg = step == DONE ? work : FPM_DEVICE;
        step = IDLE;
        return msg;
    }
    if (step == LIFT) {
        step = WAIT_FINGER;
        since = now();
        return FPM_LIFT;
    }
    f = fopen(getenv("FPENGINE_SENSOR"), "rb");
    if (!f) {
        if (now() - since < TIMEOUT_S)
            return FPM_PLACE;
        step = IDLE;
        return FPM_TIMEOUT;
    }
    retmsg = read_pgm(f);
    fclose(f);
    if (!retmsg) {
        step = IDLE;
        return work;
    }
    make_template(templates[presses++]);
    step = work == FPM_ENRFPT && presses < 2 ? LIFT : DONE;
    return FPM_NEWIMAGE;
}

int GetRetMsg(void) { return retmsg; }

int GetTemplateByCap(unsigned char *tpbuf, int *tpsize)
{
    memcpy(tpbuf, templates[0], TPSIZE);
    *tpsize = TPSIZE;
    return 1;
}

int GetTemplateByEnl(unsigned char *fpbuf, int *fpsize)
{
    memcpy(fpbuf, templates, 2 * TPSIZE);
    *fpsize = 2 * TPSIZE;
    return 1;
}

/* Pearson correlation of two templates, as 0..100; 0 when either is flat. */
static int score(const unsigned char *a, const unsigned char *b)
{
    double sa = 0, sb = 0, saa = 0, sbb = 0, sab = 0, cov, va, vb;
    int i;
    for (i = 0; i < TPSIZE; i++) {
        sa += a[i]; sb += b[i];
        saa += a[i] * a[i]; sbb += b[i] * b[i]; sab += a[i] * b[i];
    }
    cov = sab - sa * sb / TPSIZE;
    va = saa - sa * sa / TPSIZE;
    vb = sbb - sb * sb / TPSIZE;
    if (va <= 0 || vb <= 0 || cov <= 0)
        return 0;
    return (int)(100 * cov / sqrt(va * vb) + 0.5);
}

/* The best score of src against each template in dst. */
int MatchTemplateOne(unsigned char *src, unsigned char *dst, int dstsize)
{
    int best = 0, i, s;
    for (i = 0; i + TPSIZE <= dstsize; i += TPSIZE)
        if ((s = score(src, dst + i)) > best)
            best = s;
    return best;
}

/* Under Mono on X11 a control's Handle is its X window, which stands for the device context; 0 when
 * all DCS of them are out. */
int GetDC(int hwnd)
{
    if (dcs == DCS)
        return 0;
    dcs++;
    return hwnd;
}

int ReleaseDC(int hwnd, int hdc)
{
    if (!hdc || !dcs)
        return 0;
    dcs--;
    return 1;
}

/* Draws the last image read into the window at (left, top); assumes a 24-bit TrueColor screen. */
int DrawImage(int hdc, int left, int top)
{
    XImage *xi;
    GC gc;
    int x, y, screen;
    if (!hdc || !image || (!display && !(display = XOpenDisplay(NULL))))
        return 0;
    screen = DefaultScreen(display);
    xi = XCreateImage(display, DefaultVisual(display, screen), DefaultDepth(display, screen), ZPixmap,
                      0, malloc((size_t)width * height * 4), width, height, 32, 0);
    for (y = 0; y < height; y++)
        for (x = 0; x < width; x++)
            XPutPixel(xi, x, y, image[y * width + x] * 0x010101UL);
    gc = XCreateGC(display, (Window)hdc, 0, NULL);
    XPutImage(display, (Window)hdc, gc, xi, 0, 0, left, top, width, height);
    XFreeGC(display, gc);
    XDestroyImage(xi);
    XSync(display, False);
    return 1;
}
