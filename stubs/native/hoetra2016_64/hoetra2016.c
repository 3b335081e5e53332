/*
 * Stand-in for the native height transformation library hoetra2016_64.dll, which is not part of
 * this repository. It offers the entry points that evdania.Hoetra imports (Cdecl, every argument
 * by reference) and does their work on a plain text grid file:
 *
 *   SYS_START <name>  SYS_ZIEL <name>          reference systems of the grid
 *   S_LAT <deg> N_LAT <deg> W_LONG <deg> E_LONG <deg> LAT_INC <deg> LONG_INC <deg>
 *   GRID                                       then one value (height difference, metres) per
 *                                              grid point, rows from south to north, each row
 *                                              from west to east
 *
 * Error codes follow the caller's message tables (HoetraDll.GetFehler/GetFehler2).
 * GKOGEG, which the caller declares but never calls, is not offered.
 */
#include <math.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MAX_MODELS 4
#define MAX_SYSTEMS 8

typedef struct {
    int loaded;
    double sLat, nLat, wLon, eLon, dLat, dLon;
    int64_t rows, cols;
    float *values;
    double pseudoY, pseudoX;
} Model;

static Model models[MAX_MODELS + 1];
static int systems[MAX_SYSTEMS + 1][2];

static Model *model(int64_t index)
{
    return (index >= 1 && index <= MAX_MODELS) ? &models[index] : NULL;
}

void DEFSYSTEM(int32_t *bezsysindex, int32_t *ellipsoid, int32_t *abbildung, int32_t *fehler)
{
    if (*bezsysindex < 1 || *bezsysindex > MAX_SYSTEMS) { *fehler = 1; return; }
    if (*ellipsoid < 1 || *ellipsoid > 4) { *fehler = 2; return; }
    if (*abbildung < 1 || *abbildung > 3) { *fehler = 3; return; }
    systems[*bezsysindex][0] = *ellipsoid;
    systems[*bezsysindex][1] = *abbildung;
    *fehler = 0;
}

static void copy_name(char *target, int32_t length, const char *name)
{
    int32_t i = 0;
    for (; i < length && name[i]; i++) target[i] = name[i];
    for (; i < length; i++) target[i] = ' ';
}

void BINTBANA(int64_t *indMOD, char *dateiname, int32_t namenlaenge, int32_t *kanal,
              double *breSued, double *lenWest, double *breNord, double *lenOst,
              double *delBre, double *delLen, int64_t *anzGIP,
              double *ellipAStart, double *ellipBStart, double *ellipAZiel, double *ellipBZiel,
              char *bezsysStart, int32_t startLaenge, char *bezsysZiel, int32_t zielLaenge,
              int32_t *fehler, int32_t *indFehlsatz)
{
    Model *m = model(*indMOD);
    char path[4096], key[64], start[64] = "", ziel[64] = "";
    double head[6] = {0};
    int seen = 0;
    *indFehlsatz = 0;
    if (!m) { *fehler = 1; return; }
    if (namenlaenge < 0 || namenlaenge >= (int32_t)sizeof(path)) { *fehler = 2; return; }
    memcpy(path, dateiname, namenlaenge);
    path[namenlaenge] = 0;
    FILE *f = fopen(path, "r");
    if (!f) { *fehler = 2; return; }

    static const char *names[6] = {"S_LAT", "N_LAT", "W_LONG", "E_LONG", "LAT_INC", "LONG_INC"};
    *fehler = 0;
    while (!*fehler) {
        if (fscanf(f, "%63s", key) != 1) { *fehler = 13; break; }
        if (strcmp(key, "GRID") == 0) break;
        if (strcmp(key, "SYS_START") == 0 || strcmp(key, "SYS_ZIEL") == 0) {
            if (fscanf(f, "%63s", key[4] == 'S' ? start : ziel) != 1) *fehler = 11;
            continue;
        }
        int i = 0;
        while (i < 6 && strcmp(key, names[i]) != 0) i++;
        if (i == 6) { *fehler = 10; break; }
        if (fscanf(f, "%lf", &head[i]) != 1) { *fehler = 11; break; }
        seen |= 1 << i;
    }
    if (!*fehler && seen != 63) *fehler = 12;
    if (!*fehler && (head[4] <= 0 || head[5] <= 0 || head[1] <= head[0] || head[3] <= head[2]))
        *fehler = 11;
    if (*fehler) { fclose(f); return; }

    int64_t rows = (int64_t)llround((head[1] - head[0]) / head[4]) + 1;
    int64_t cols = (int64_t)llround((head[3] - head[2]) / head[5]) + 1;
    float *values = malloc(sizeof(float) * rows * cols);
    if (!values) { fclose(f); *fehler = 4; return; }
    for (int64_t i = 0; i < rows * cols; i++) {
        int r = fscanf(f, "%f", &values[i]);
        if (r != 1) {
            *fehler = r == EOF ? 3 : 7;
            *indFehlsatz = (int32_t)(i + 1);
            free(values);
            fclose(f);
            return;
        }
    }
    fclose(f);

    free(m->values);
    m->loaded = 1;
    m->sLat = head[0]; m->nLat = head[1]; m->wLon = head[2]; m->eLon = head[3];
    m->dLat = head[4]; m->dLon = head[5];
    m->rows = rows; m->cols = cols; m->values = values;

    *kanal = (int32_t)*indMOD;
    *breSued = m->sLat; *breNord = m->nLat; *lenWest = m->wLon; *lenOst = m->eLon;
    *delBre = m->dLat; *delLen = m->dLon;
    *anzGIP = rows * cols;
    *ellipAStart = *ellipBStart = *ellipAZiel = *ellipBZiel = 0;
    copy_name(bezsysStart, startLaenge, start);
    copy_name(bezsysZiel, zielLaenge, ziel);
}

void BINTB1MLES(int32_t *indMod, int32_t *maxanzGIP, float *GIV, int32_t *fehler)
{
    Model *m = model(*indMod);
    if (!m) { *fehler = 1; return; }
    if (!m->loaded) { *fehler = 5; return; }
    if (m->rows * m->cols > *maxanzGIP) { *fehler = 4; return; }
    memcpy(GIV, m->values, sizeof(float) * m->rows * m->cols);
    *fehler = 0;
}

void BINTPSEU(int32_t *indMod, double *rapY, double *rapX, int32_t *fehler)
{
    Model *m = model(*indMod);
    if (!m) { *fehler = 1; return; }
    m->pseudoY = *rapY;
    m->pseudoX = *rapX;
    *fehler = 0;
}

/* Locates (lat, lon) in the grid: row/column of the cell and the fractions inside it. */
static int locate(Model *m, double lat, double lon, int64_t *row, int64_t *col, double *fy, double *fx)
{
    if (!m->loaded) return 5;
    if (lat < m->sLat || lat > m->nLat || lon < m->wLon || lon > m->eLon) return 8;
    double y = (lat - m->sLat) / m->dLat, x = (lon - m->wLon) / m->dLon;
    *row = (int64_t)floor(y); *col = (int64_t)floor(x);
    if (*row >= m->rows - 1) *row = m->rows - 2;
    if (*col >= m->cols - 1) *col = m->cols - 2;
    *fy = y - *row; *fx = x - *col;
    return 0;
}

#define AT(g, m, r, c) ((double)(g)[(r) * (m)->cols + (c)])

/* Bilinear interpolation between the four grid points around the point. */
void BILIPUN1(int32_t *indMod, float *GIP, double *YPUN, double *XPUN, double *UPUN, int32_t *fehler)
{
    Model *m = model(*indMod);
    int64_t r, c;
    double fy, fx;
    if (!m) { *fehler = 1; return; }
    if ((*fehler = locate(m, *YPUN, *XPUN, &r, &c, &fy, &fx)) != 0) return;
    *UPUN = (1 - fy) * ((1 - fx) * AT(GIP, m, r, c) + fx * AT(GIP, m, r, c + 1))
          + fy * ((1 - fx) * AT(GIP, m, r + 1, c) + fx * AT(GIP, m, r + 1, c + 1));
}

static double cubic(double p0, double p1, double p2, double p3, double t)
{
    /* Catmull-Rom spline through p1 (t = 0) and p2 (t = 1). */
    return p1 + 0.5 * t * (p2 - p0 + t * (2 * p0 - 5 * p1 + 4 * p2 - p3 + t * (3 * (p1 - p2) + p3 - p0)));
}

/* Spline interpolation over the 4 x 4 grid points around the point; 9 where they leave the grid. */
void BISPPUN1(int32_t *indMod, float *GIP, double *YPUN, double *XPUN, double *UPUN, int32_t *fehler)
{
    Model *m = model(*indMod);
    int64_t r, c;
    double fy, fx, col[4];
    if (!m) { *fehler = 1; return; }
    if ((*fehler = locate(m, *YPUN, *XPUN, &r, &c, &fy, &fx)) != 0) return;
    if (r < 1 || c < 1 || r + 2 >= m->rows || c + 2 >= m->cols) { *fehler = 9; return; }
    for (int i = 0; i < 4; i++)
        col[i] = cubic(AT(GIP, m, r - 1 + i, c - 1), AT(GIP, m, r - 1 + i, c), AT(GIP, m, r - 1 + i, c + 1),
                       AT(GIP, m, r - 1 + i, c + 2), fx);
    *UPUN = cubic(col[0], col[1], col[2], col[3], fy);
}
