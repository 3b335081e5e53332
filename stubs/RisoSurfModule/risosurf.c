/*
 * Stand-in for the native 2D surface module RisoSurfModule.dll (not in the tree, not rebuilt).
 * It exports the functions that 135 (Evdania.HE2D.RisoSurfModuleSharp) imports, keeps what it is
 * given and answers from it; it computes no surface flow:
 * - the exchange nodes are the Manhole, Outlet and StreetInlet elements (attribute name) of
 *   <model>.model/city.xml; the mesh size is the number of <Polygon elements of <model>.model/polyg.xml;
 * - each step, the volume the sewer hands over at a node (VExch) is kept on the surface and handed
 *   back whole at the next step; the balance sums what came in, went out and stays.
 * Built as libRisoSurfModule.so by stubs/RisoSurfModule/RisoSurfModule.targets (cmake).
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))
#define MAXN 256

typedef void (*MessageCallback)(int type, const char *message);
typedef void (*SavingProgressCallback)(int percentage);

#pragma pack(push, 4)
typedef struct { int ExNodeIdx; double VExch, PipeVelocity, Area1d, ExtranNodeVolume; } ExnNodeValues;
typedef struct { int HysNodeIdx; double RainIntensity, EffectiveRainIntensity; } HysNodeValues;
#pragma pack(pop)
typedef struct { double vxnd, h; } VxndAndH;

typedef struct {
    char name[64];
    int type, tableIndex;
    double vexch, area1d, pipeVelocity, extranVolume;
    double store, back, h, totalIn, totalOut;
} Node;
typedef struct { char name[64]; int tableIndex; double area, rain, effRain; } HysNode;

static Node nodes[MAXN]; static int nnodes;
static HysNode hys[MAXN]; static int nhys;
static char model[256], job[256], lastMsg[512];
static double t, tTarget, dtMax, delay, printInterval, rainVolume, inflowOther, outflowOther;
static int transferred, saves;
static MessageCallback msgCb;
static SavingProgressCallback saveCb;

static void narrow(const uint16_t *w, char *out, int n)
{
    int i = 0;
    if (w) for (; w[i] && i < n - 1; i++) out[i] = w[i] < 128 ? (char)w[i] : '?';
    out[i] = 0;
}

static void message(int type, const char *text)
{
    snprintf(lastMsg, sizeof lastMsg, "%s", text);
    if (msgCb) msgCb(type, lastMsg);
}

static char *readModelFile(const char *file)
{
    char path[600];
    snprintf(path, sizeof path, "%s.model/%s", model, file);
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END); long n = ftell(f); fseek(f, 0, SEEK_SET);
    char *b = malloc(n + 1);
    b[fread(b, 1, n, f)] = 0;
    fclose(f);
    return b;
}

static void addNodes(const char *xml, const char *tag, int type)
{
    char open[64]; snprintf(open, sizeof open, "<%s ", tag);
    for (const char *p = strstr(xml, open); p && nnodes < MAXN; p = strstr(p + 1, open)) {
        const char *end = strchr(p, '>'), *a = strstr(p, "name=\"");
        if (!a || (end && a > end)) continue;
        a += 6;
        const char *q = strchr(a, '"');
        Node *nd = &nodes[nnodes++];
        memset(nd, 0, sizeof *nd);
        int len = (int)(q - a) < 63 ? (int)(q - a) : 63;
        memcpy(nd->name, a, len); nd->name[len] = 0;
        nd->type = type; nd->tableIndex = -1;
    }
}

EXPORT void RegisterMessageCallback(MessageCallback cb) { msgCb = cb; }
EXPORT void RegisterSavingProgressCallback(SavingProgressCallback cb) { saveCb = cb; }
EXPORT void RisoSimulationCreate(void)
{
    nnodes = nhys = 0; t = tTarget = dtMax = delay = 0; printInterval = 0;
    rainVolume = inflowOther = outflowOther = 0; transferred = 0; lastMsg[0] = 0;
}
EXPORT void RisoSimulationClear(void) { nnodes = nhys = 0; }
EXPORT void SetModelName(const uint16_t *n) { narrow(n, model, sizeof model); }
EXPORT void SetJobName(const uint16_t *n) { narrow(n, job, sizeof job); }
EXPORT void SetIndividualCellRainSeriesName(const uint16_t *n) { (void)n; }
EXPORT void SetSweSwitch(int v) { (void)v; }
EXPORT void SetDebugLevel(int v) { (void)v; }
EXPORT void SetHDry(double v) { (void)v; }
EXPORT void SetHLim(double v) { (void)v; }
EXPORT void SetVMax(double v) { (void)v; }
EXPORT void SetCflMax(double v) { (void)v; }
EXPORT void SetCflGrad(double v) { (void)v; }
EXPORT void SetCflMult(double v) { (void)v; }
EXPORT void SetDtMax(double v) { dtMax = v; }
EXPORT void SetDelay(double v) { delay = v; }
EXPORT void SetOutputVelocity(int v) { (void)v; }
EXPORT void SetOutputVelocityTimesteps(int v) { (void)v; }
EXPORT void SetOutputWaterlevelTimesteps(int v) { (void)v; }
EXPORT void SetRelativeElevationAtOutlets(int v) { (void)v; }
EXPORT void SetReportStart(int y, int mo, int d, int h, int mi, int s, int ms) { (void)y; (void)mo; (void)d; (void)h; (void)mi; (void)s; (void)ms; }
EXPORT void SetReportEnd(int y, int mo, int d, int h, int mi, int s, int ms) { (void)y; (void)mo; (void)d; (void)h; (void)mi; (void)s; (void)ms; }
EXPORT void SetPrintInterval(double v) { printInterval = v; }
EXPORT void SetLanguage(int lang) { (void)lang; }

/* The mesh size: the polygons of polyg.xml. */
EXPORT int GetNumberOfTriangles(void)
{
    char *b = readModelFile("polyg.xml");
    int n = 0;
    if (b) for (const char *p = strstr(b, "<Polygon"); p; p = strstr(p + 1, "<Polygon")) n++;
    free(b);
    return n;
}

EXPORT int ReadExchangeNodes(void)
{
    char *b = readModelFile("city.xml");
    nnodes = 0;
    if (!b) { message(2, "city.xml not found in the model directory"); return 1; }
    addNodes(b, "Manhole", 0);
    addNodes(b, "Outlet", 1);
    addNodes(b, "StreetInlet", 2);
    free(b);
    return 0;
}

EXPORT int GetExchangeNodeCount(void) { return nnodes; }
EXPORT int GetHystemExchangeNodeCount(void) { return nhys; }
EXPORT const char *GetExchangeNodeName(int i) { return i >= 0 && i < nnodes ? nodes[i].name : NULL; }
EXPORT const char *GetHystemExchangeNodeName(int i) { return i >= 0 && i < nhys ? hys[i].name : NULL; }
EXPORT int GetNodeType(int i) { return i >= 0 && i < nnodes ? nodes[i].type : 0; }
EXPORT int IsInletExchangeNode(int i) { return GetNodeType(i) == 2; }
EXPORT void SetExchangeNodeTableIndex(int i, int idx) { if (i >= 0 && i < nnodes) nodes[i].tableIndex = idx; }
EXPORT int GetExchangeNodeTableIndex(int i) { return i >= 0 && i < nnodes ? nodes[i].tableIndex : -1; }
EXPORT void SetHystemExchangeNodeTableIndex(int i, int idx) { if (i >= 0 && i < nhys) hys[i].tableIndex = idx; }
EXPORT int GetHystemExchangeNodeTableIndex(int i) { return i >= 0 && i < nhys ? hys[i].tableIndex : -1; }
EXPORT void SetHystemExchangeNodeArea(int i, double a) { if (i >= 0 && i < nhys) hys[i].area = a; }
EXPORT double GetExchangeNodeTotalInflow(int i) { return i >= 0 && i < nnodes ? nodes[i].totalIn : 0; }
EXPORT double GetExchangeNodeTotalOutflow(int i) { return i >= 0 && i < nnodes ? nodes[i].totalOut : 0; }

/* Names and volume tables of the sewer's exchange nodes (kept: only the names are compared). */
EXPORT void AddNewExchangeNodeName(const uint16_t *n) { (void)n; transferred++; }
EXPORT void AddExchangeNodeValueToCurrent(double v) { (void)v; }
EXPORT void TransferExtranInitialDataToExchangeNodes(void) {}

EXPORT int SurfInitiate(int y, int mo, int d, int h, int mi, int s, int ms, const uint16_t *rain, double duration)
{
    (void)y; (void)mo; (void)d; (void)h; (void)mi; (void)s; (void)ms; (void)rain;
    if (duration <= 0) { message(2, "simulation duration must be positive"); return 1; }
    t = tTarget = 0;
    message(0, "RisoSurf initialised");
    return 0;
}

EXPORT void SetT(double v) { t = v; }
EXPORT void SetDt(double v) { tTarget = v; }

EXPORT double GetNextExchangeTimestep(double maxStep, double now)
{
    (void)now;
    return dtMax > 0 && dtMax < maxStep ? dtMax : maxStep;
}

EXPORT int SetExtranExchangeNodeValues(ExnNodeValues v)
{
    if (v.ExNodeIdx < 0 || v.ExNodeIdx >= nnodes) return 1;
    Node *n = &nodes[v.ExNodeIdx];
    n->vexch = v.VExch; n->pipeVelocity = v.PipeVelocity; n->area1d = v.Area1d; n->extranVolume = v.ExtranNodeVolume;
    return 0;
}

EXPORT int SetHystemExchangeNodeValues(HysNodeValues v)
{
    if (v.HysNodeIdx < 0 || v.HysNodeIdx >= nhys) return 1;
    hys[v.HysNodeIdx].rain = v.RainIntensity; hys[v.HysNodeIdx].effRain = v.EffectiveRainIntensity;
    return 0;
}

/* One step: what the sewer hands over stays on the surface; what stayed is handed back. */
EXPORT void SurfIntegrateE(void)
{
    for (int i = 0; i < nhys; i++) rainVolume += hys[i].effRain * 0.001 * hys[i].area;
    for (int i = 0; i < nnodes; i++) {
        Node *n = &nodes[i];
        n->back = n->store;
        n->totalOut += n->back; outflowOther += n->back;
        n->store = n->vexch > 0 ? n->vexch : 0;
        n->totalIn += n->store; inflowOther += n->store;
        n->h = n->area1d > 0 ? n->store / n->area1d : 0;
    }
}

EXPORT VxndAndH GetVxndH(int i)
{
    VxndAndH r = { 0, 0 };
    if (i >= 0 && i < nnodes) { r.vxnd = nodes[i].back; r.h = nodes[i].h; }
    return r;
}

EXPORT double GetBalanceValue(int detail)
{
    double s = 0, a = 0;
    for (int i = 0; i < nnodes; i++) s += nodes[i].store;
    for (int i = 0; i < nhys; i++) a += hys[i].area;
    switch (detail) {
    case 0: return rainVolume;
    case 1: return inflowOther;
    case 4: return outflowOther;
    case 5: return s;
    case 6: return a;
    default: return 0;
    }
}

EXPORT void SurfTerminate(void) {}

EXPORT int SaveIntermediateResults(void)
{
    if (saveCb) saveCb(100);
    return ++saves;
}

EXPORT const char *GetLastMsgException(void) { return lastMsg; }
