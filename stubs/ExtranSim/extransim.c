/*
 * Stand-in for the native simulation kernel ExtranSim.dll (not in the tree, not rebuilt).
 * It exports the functions that 076 (ExtranSimulation.dll) imports, keeps the elements and values
 * it is given and answers from them: a conduit carries the inflow of its upper node to its lower
 * node, each step accumulates sums and maxima, the callbacks fire as the managed side expects.
 * A 2D exchange node (coupled run) that no link drains hands its inflow over to the surface.
 * There is no hydraulics: water levels, volumes and geometry values are what the caller set; only a
 * conduit's volume below two water levels and its full-flow values (area, hydraulic radius, velocity, flow)
 * are worked out from its profile (circle, else rectangle), slope and roughness.
 * Built as libExtranSim.so by stubs/ExtranSim/ExtranSim.targets (cmake).
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <math.h>
#include <stdio.h>

#define EXPORT __attribute__((visibility("default")))
#define UNSET_D (-1e+111)

typedef int (*EventCallback)(int64_t step, double time);
typedef int (*EventCallbackStep)(int64_t step, double time, double laenge);

enum { K_SYSTEM, K_NODE, K_OUTFALL, K_LINK, K_OTHER };

typedef struct { char key[48]; double v; } Val;
typedef struct {
    char name[64];
    int kind, up, down;
    int nvals, cap;
    Val *vals;
    double *tk, *tv; int tn;  /* table given at creation (keys, values) */
} Elem;

static Elem *elems; static int nelems, capelems;
static double tStart, tEnd, tNow, dt = 1.0, dtReport;
static int64_t stepNo; static int stopped;
static short errLevel; static int64_t errNumber; static char errText[256];
static EventCallbackStep cbStep;
static EventCallback cbBeforeRouting, cbFinishDry, cbFinish, cbInflow, cbHotStart, cbError;

static Val *find(int id, const char *key, int create)
{
    if (id < 0 || id >= nelems) return NULL;
    Elem *e = &elems[id];
    for (int i = 0; i < e->nvals; i++) if (strcmp(e->vals[i].key, key) == 0) return &e->vals[i];
    if (!create) return NULL;
    if (e->nvals == e->cap) { e->cap = e->cap ? e->cap * 2 : 16; e->vals = realloc(e->vals, e->cap * sizeof(Val)); }
    Val *v = &e->vals[e->nvals++];
    strncpy(v->key, key, sizeof v->key - 1); v->key[sizeof v->key - 1] = 0; v->v = 0;
    return v;
}
static double gv(int id, const char *k) { Val *v = find(id, k, 0); return v ? v->v : 0.0; }
static void sv(int id, const char *k, double x) { Val *v = find(id, k, 1); if (v) v->v = x; }
static void addv(int id, const char *k, double x) { Val *v = find(id, k, 1); if (v) v->v += x; }
static const char *ik(const char *k, int i) { static char b[64]; snprintf(b, sizeof b, "%s#%d", k, i); return b; }
static void setopt(int id, const char *k, double x) { if (x != UNSET_D) sv(id, k, x); }

static void setError(short level, int64_t number, const char *text, const char *name)
{
    errLevel = level; errNumber = number;
    snprintf(errText, sizeof errText, "%s%s", text, name ? name : "");
}

/* UTF-16 (LPWStr) to a plain 8-bit name; the kernel only compares names. */
static void narrow(const uint16_t *w, char *out, int n)
{
    int i = 0;
    if (w) for (; w[i] && i < n - 1; i++) out[i] = w[i] < 128 ? (char)w[i] : '?';
    out[i] = 0;
}

static int findName(const char *name, int kind)
{
    for (int i = 1; i < nelems; i++)
        if (strcmp(elems[i].name, name) == 0 && (kind < 0 || elems[i].kind == kind ||
            (kind == K_NODE && elems[i].kind == K_OUTFALL))) return i;
    return -1;
}

static int newElem(const uint16_t *name, int kind)
{
    if (nelems == capelems) { capelems = capelems ? capelems * 2 : 64; elems = realloc(elems, capelems * sizeof(Elem)); }
    Elem *e = &elems[nelems];
    memset(e, 0, sizeof *e);
    narrow(name, e->name, sizeof e->name);
    e->kind = kind; e->up = e->down = -1;
    return nelems++;
}

static void keepTable(int id, const double *k, const double *v, int n)
{
    Elem *e = &elems[id];
    if (!k || !v || n <= 0) return;
    e->tk = malloc(n * sizeof(double)); e->tv = malloc(n * sizeof(double)); e->tn = n;
    memcpy(e->tk, k, n * sizeof(double)); memcpy(e->tv, v, n * sizeof(double));
}

/* Linear interpolation in the table kept for an element (0 without a table). */
static double interp(int id, double x)
{
    if (id < 0 || id >= nelems || elems[id].tn == 0) return 0.0;
    Elem *e = &elems[id];
    if (x <= e->tk[0]) return e->tv[0];
    for (int i = 1; i < e->tn; i++)
        if (x <= e->tk[i]) return e->tv[i - 1] + (e->tv[i] - e->tv[i - 1]) * (x - e->tk[i - 1]) / (e->tk[i] - e->tk[i - 1]);
    return e->tv[e->tn - 1];
}

static int newLink(const uint16_t *name, const uint16_t *up, const uint16_t *down)
{
    char nu[64], nd[64];
    int id = newElem(name, K_LINK);
    narrow(up, nu, sizeof nu); narrow(down, nd, sizeof nd);
    elems[id].up = findName(nu, K_NODE);
    elems[id].down = findName(nd, K_NODE);
    if (elems[id].up < 0) setError(1, 101, "Oberer Schacht nicht gefunden: ", nu);
    if (elems[id].down < 0) setError(1, 102, "Unterer Schacht nicht gefunden: ", nd);
    sv(id, "Setting", 1.0);
    return id;
}

static void maxAt(int id, const char *k, double x)
{
    char kd[64];
    snprintf(kd, sizeof kd, "%sDate", k);
    if (!find(id, k, 0) || x > gv(id, k)) { sv(id, k, x); sv(id, kd, tNow); }
}

/* One routing step: node inflows, conduits carry their upper node's inflow, sums and maxima. */
static void route(void)
{
    double ext = 0, dry = 0, wet = 0, out = 0;
    for (int i = 1; i < nelems; i++) {
        if (elems[i].kind != K_NODE && elems[i].kind != K_OUTFALL) continue;
        /* The water a 2D surface returns is booked as RISO inflow (below), not as surface inflow. */
        double lat = gv(i, "LatFlow") + gv(i, "InflowRain") + gv(i, "InflowGroundwater");
        sv(i, "Inflow", gv(i, "InflowExternal") + gv(i, "InflowDryWeather") + lat + gv(i, "ExchangeNodeRisoInflow"));
        sv(i, "Outflow", 0);
        ext += gv(i, "InflowExternal"); dry += gv(i, "InflowDryWeather"); wet += lat;
        maxAt(i, "MaxLatFlow", lat);
        addv(i, "TotLatFlow", lat * dt);
    }
    for (int i = 1; i < nelems; i++) {
        Elem *e = &elems[i];
        if (e->kind != K_LINK) continue;
        double q = gv(i, "FlowSet") != 0 ? gv(i, "Flow") : (e->up >= 0 ? gv(e->up, "Inflow") * gv(i, "Setting") : 0);
        sv(i, "Flow", q);
        if (e->up >= 0) addv(e->up, "Outflow", q);
        if (e->down >= 0) addv(e->down, "Inflow", q);
        maxAt(i, "MaxFlow", q);
        if (e->up >= 0) maxAt(i, "MaxWaterLevelUp", gv(e->up, "WaterLevel"));
        if (e->down >= 0) maxAt(i, "MaxWaterLevelDown", gv(e->down, "WaterLevel"));
        if (q != 0) addv(i, "TimeFlow", dt / 60.0); /* minutes, as the results name it */
        addv(i, "TimeVolume", q * dt);
    }
    for (int i = 1; i < nelems; i++) {
        if (elems[i].kind != K_NODE && elems[i].kind != K_OUTFALL) continue;
        double q = gv(i, "Inflow");
        maxAt(i, "MaxInflow", q);
        maxAt(i, "MaxWaterLevel", gv(i, "WaterLevel"));
        addv(i, "SumInflow", q * dt);
        addv(i, "SumOutflow", gv(i, "Outflow") * dt);
        /* A 2D exchange node that no link drains hands its inflow over to the surface. */
        if (gv(i, "ExchangeNodeRiso") != 0) {
            double over = elems[i].kind == K_NODE && gv(i, "Outflow") == 0 ? q : 0;
            sv(i, "ExchangeNodeRisoOverflow", over);
            addv(0, "RisoOutflow", over * dt);
            addv(0, "RisoInflow", gv(i, "ExchangeNodeRisoInflow") * dt);
        }
        if (elems[i].kind == K_OUTFALL) {
            addv(i, "TotalVolume", q * dt); maxAt(i, "MaxFlow", q); out += q;
        }
    }
    sv(0, "StepFlowOutflow", out); sv(0, "StepFlowExtInflow", ext);
    sv(0, "StepFlowDryWeatherInflow", dry); sv(0, "StepFlowWetWeatherInflow", wet);
    addv(0, "Outflow", out * dt); addv(0, "OutfallOutflow", out * dt);
    addv(0, "ExtInflow", ext * dt); addv(0, "DryWeatherInflow", dry * dt); addv(0, "SurfaceInflow", wet * dt);
    addv(0, "StepCount", 1);
}

/* Getters and setters that answer from the kept values (key = name without prefix and Get/Set). */
#define G0(f, k) EXPORT double f(void) { return gv(0, k); }
#define S0(f, k) EXPORT void f(double x) { sv(0, k, x); }
#define G1(f, k) EXPORT double f(int id) { return gv(id, k); }
#define S1(f, k) EXPORT void f(int id, double x) { sv(id, k, x); }
#define GI(f, k) EXPORT double f(int id, int i) { return gv(id, ik(k, i)); }
#define SI(f, k) EXPORT void f(int id, int i, double x) { sv(id, ik(k, i), x); }
#define GD(f, k) EXPORT double f(int id, double y) { (void)y; return gv(id, k); }
#define GN(f, k) EXPORT int f(int id) { return (int)gv(id, k); }
#define SN(f, k) EXPORT void f(int id, int x) { sv(id, k, x); }
#define GIN(f, k) EXPORT int f(int id, int i) { return (int)gv(id, ik(k, i)); }
#define SIN(f, k) EXPORT void f(int id, int i, int x) { sv(id, ik(k, i), x); }
#define GL(f, k) EXPORT int64_t f(void) { return (int64_t)gv(0, k); }

G1(SoakawayGetMaxVolume, "MaxVolume")
GD(SoakawayGetVolume, "Volume")
G1(SoakawayGetEvaporationLosses, "EvaporationLosses")
G1(SoakawayGetExfiltrationLosses, "ExfiltrationLosses")
G1(SoakawayGetHRT, "HRT")
S1(SoakawaySetHRT, "HRT")
GD(SoakawayGetDepth, "Depth")
GD(SoakawayGetSurfArea, "SurfArea")
GI(GetBauwerkVolume, "BauwerkVolume")
GI(GetBauwerkDauer, "BauwerkDauer")
GI(GetBauwerkAnfangDurchfluss, "BauwerkAnfangDurchfluss")
GI(GetBauwerkEndeDurchfluss, "BauwerkEndeDurchfluss")
G1(GetBauwerkMaxVolume, "BauwerkMaxVolume")
G1(GetBauwerkMaxDrosselabfluss, "BauwerkMaxDrosselabfluss")
G1(GetBauwerkTimeMaxVolume, "BauwerkTimeMaxVolume")
GIN(GetBauwerkEreignisse, "BauwerkEreignisse")
GIN(GetBauwerkKalendertage, "BauwerkKalendertage")
GIN(GetBauwerkInEvent, "BauwerkInEvent")
GI(GetBauwerkEventVolume, "BauwerkEventVolume")
GI(GetBauwerkEventStart, "BauwerkEventStart")
GI(GetBauwerkEventEnd, "BauwerkEventEnd")
GIN(GetBauwerkEventCount, "BauwerkEventCount")
SIN(SetBauwerkEventCount, "BauwerkEventCount")
GI(GetBauwerkDrosselAbfluss, "BauwerkDrosselAbfluss")
GI(GetBauwerkDrosselAbflussStart, "BauwerkDrosselAbflussStart")
G1(GetBauwerkZentralbeckenEntlastungsvolumen, "BauwerkZentralbeckenEntlastungsvolumen")
GI(GetBauwerkZentralbeckenEntlastungsfracht, "BauwerkZentralbeckenEntlastungsfracht")
G1(HReglerGetStatus, "Status")
S1(HReglerSetStatus, "Status")
S1(LinkSetVolume, "Volume")
S1(LinkSetWaterLevel, "WaterLevel")
G1(LinkGetSetting, "Setting")
S1(LinkSetSetting, "Setting")
GN(LinkGetUseLocalRules, "UseLocalRules")
SN(LinkSetUseLocalRules, "UseLocalRules")
G1(LinkGetMaxWaterLevel, "MaxWaterLevel")
G1(LinkGetMaxVeloc, "MaxVeloc")
G1(LinkGetMaxFroude, "MaxFroude")
G1(LinkGetMaxFlow, "MaxFlow")
GD(LinkGetFlowDepth, "FlowDepth")
GD(LinkGetVelocDepth, "VelocDepth")
G1(LinkGetMaxVelocDate, "MaxVelocDate")
G1(LinkGetMaxFlowDate, "MaxFlowDate")
G1(LinkGetMaxWaterLevelUp, "MaxWaterLevelUp")
G1(LinkGetMaxWaterLevelDown, "MaxWaterLevelDown")
G1(LinkGetMaxWaterLevelUpDate, "MaxWaterLevelUpDate")
G1(LinkGetMaxWaterLevelDownDate, "MaxWaterLevelDownDate")
G1(LinkGetTimeFlow, "TimeFlow")
G1(LinkGetTimeVolume, "TimeVolume")
GI(LinkGetQual, "Qual")
SI(LinkSetQual, "Qual")
G1(LinkGetTimeCourantCritical, "TimeCourantCritical")
G1(LinkGetRueckstauverhaeltnisMin, "RueckstauverhaeltnisMin")
GN(LinkGetFlowTurns, "FlowTurns")
G1(LinkGetLength, "Length")
GN(LinkGetInEvent, "InEvent")
G1(LinkGetEventVolume, "EventVolume")
G1(LinkGetEventFlow, "EventFlow")
G1(LinkGetEventStart, "EventStart")
G1(LinkGetEventEnd, "EventEnd")
GN(LinkGetEventCount, "EventCount")
SN(LinkSetEventCount, "EventCount")
GI(LinkGetEventMassQual, "EventMassQual")
GI(LinkGetMassQual, "MassQual")
GI(LinkGetDischargeLoad, "DischargeLoad")
G0(BalanceGetVolumeError, "VolumeError")
G0(BalanceGetFlooding, "Flooding")
G0(BalanceGetOutflow, "Outflow")
G0(BalanceGetAdjustedVolume, "AdjustedVolume")
G0(BalanceGetOutfallOutflow, "OutfallOutflow")
G0(BalanceGetInfiltrationVolume, "InfiltrationVolume")
G0(BalanceGetFloodingSystemOutflow, "FloodingSystemOutflow")
G0(BalanceGetExtInflow, "ExtInflow")
G0(BalanceGetFinalStorage, "FinalStorage")
G0(BalanceGetInitStorage, "InitStorage")
G0(BalanceGetDryWeatherInflow, "DryWeatherInflow")
G0(BalanceGetSurfaceInflow, "SurfaceInflow")
G0(BalanceGetRisoInflow, "RisoInflow")
G0(BalanceGetRisoOutflow, "RisoOutflow")
G0(BalanceGetMinTimeStep, "MinTimeStep")
G0(BalanceGetAverageStepCount, "AverageStepCount")
G0(BalanceGetMaxStepCount, "MaxStepCount")
G0(BalanceGetAverageIter, "AverageIter")
GL(BalanceGetStepCount, "StepCount")
GL(BalanceGetDryWeatherStepCount, "DryWeatherStepCount")
G0(BalanceStepFlowGetRoutingStep, "StepFlowRoutingStep")
G0(BalanceGetEffectiveRainRisoSurf, "EffectiveRainRisoSurf")
G0(BalanceGetSewerInflowInRisoSurf, "SewerInflowInRisoSurf")
G0(BalanceGetSewerOutflowInRisoSurf, "SewerOutflowInRisoSurf")
G0(BalanceGetfinalStorageRisoSurf, "finalStorageRisoSurf")
G0(BalanceGetRisoVolumeError, "RisoVolumeError")
G0(BalanceGetoutflowModelBoundaryRisoSurf, "outflowModelBoundaryRisoSurf")
G0(BalanceGetinflowModelBoundaryRisoSurf, "inflowModelBoundaryRisoSurf")
S0(BalanceSetEffectiveRainRisoSurf, "EffectiveRainRisoSurf")
S0(BalanceSetSewerInflowInRisoSurf, "SewerInflowInRisoSurf")
S0(BalanceSetSewerOutflowInRisoSurf, "SewerOutflowInRisoSurf")
S0(BalanceSetfinalStorageRisoSurf, "finalStorageRisoSurf")
S0(BalanceSetoutflowModelBoundaryRisoSurf, "outflowModelBoundaryRisoSurf")
S0(BalanceSetinflowModelBoundaryRisoSurf, "inflowModelBoundaryRisoSurf")
G0(BalanceGetGroundwaterInflow, "GroundwaterInflow")
G0(BalanceGetGroundwaterOutflow, "GroundwaterOutflow")
G0(BalanceStepFlowGetOutflow, "StepFlowOutflow")
G0(BalanceStepFlowGetExtInflow, "StepFlowExtInflow")
G0(BalanceStepFlowGetDryWeatherInflow, "StepFlowDryWeatherInflow")
G0(BalanceStepFlowGetWetWeatherInflow, "StepFlowWetWeatherInflow")
G0(BalanceStepFlowGetFlooding, "StepFlowFlooding")
S0(BalanceStepFlowSetRoutingStep, "StepFlowRoutingStep")
G0(BalanceStepFlowGetExchangeStep, "StepFlowExchangeStep")
G0(BalanceGetNewRoutingTime, "NewRoutingTime")
G1(TreatmentGetTotalMassLost, "TotalMassLost")
G1(OutfallGetTotalVolume, "TotalVolume")
G1(OutfallGetMaxFlow, "MaxFlow")
GI(OutfallGetMaxRate, "MaxRate")
GI(OutfallGetTotalLoad, "TotalLoad")
EXPORT void OutfallGetDischargeStats(int id, int i, double *out)
{
    static const char *k[8] = { "MeanQualNet", "MeanQual85Net", "MeanQual", "MeanQual85",
                                "DischargeLoad", "DischargeTime", "DischargeVolume", "DischargeDeficit" };
    for (int n = 0; n < 8; n++) out[n] = gv(id, ik(k[n], i));
}
S1(OutfallSetFixedStage, "FixedStage")
G1(OutfallGetFixedStage, "FixedStage")
G1(NodeGetPondedArea, "PondedArea")
S1(NodeSetPondedArea, "PondedArea")
G1(NodeGetSinglePipeVelocity, "SinglePipeVelocity")
G1(NodeGetNodeArea1d, "NodeArea1d")
S1(NodeSetWaterLevel, "WaterLevel")
S1(NodeSetLatFlow, "LatFlow")
G1(NodeGetMaxLatFlow, "MaxLatFlow")
G1(NodeGetMaxLatFlowDate, "MaxLatFlowDate")
G1(NodeGetMaxInflow, "MaxInflow")
G1(NodeGetMaxInflowDate, "MaxInflowDate")
GI(NodeGetQual, "Qual")
SI(NodeSetQual, "Qual")
S1(NodeSetInflowExternal, "InflowExternal")
S1(NodeSetInflowRain, "InflowRain")
S1(NodeSetInflowGroundwater, "InflowGroundwater")
S1(NodeSetGrundwasserkopplung, "Grundwasserkopplung")
G1(NodeGetGrundwasserkopplungZufluss, "GrundwasserkopplungZufluss")
SI(NodeSetQualExternal, "QualExternal")
SI(NodeSetQualRain, "QualRain")
SI(NodeSetQualDry, "QualDry")
S1(NodeSetInflowDryWeather, "InflowDryWeather")
S1(NodeSetAditionalImpoundment, "AditionalImpoundment")
G1(NodeGetMaxPondedVol, "MaxPondedVol")
G1(NodeGetMaxPondedVolDate, "MaxPondedVolDate")
G1(NodeGetMaxWaterLevel, "MaxWaterLevel")
G1(NodeGetMaxWaterLevelDate, "MaxWaterLevelDate")
G1(NodeGetTimeSurcharged, "TimeSurcharged")
G1(NodeGetTimeFlooded, "TimeFlooded")
G1(NodeGetTotLatFlow, "TotLatFlow")
G1(NodeGetFullVolume, "FullVolume")
G1(NodeGetSumInflow, "SumInflow")
G1(NodeGetSumOutflow, "SumOutflow")
G1(NodeGetVolumeError, "VolumeError")
GI(NodeGetMinQual, "MinQual")
GI(NodeGetMaxQual, "MaxQual")
GI(NodeGetMeanQual, "MeanQual")
GI(NodeGetMeanQualNet, "MeanQualNet")
GI(NodeGetMeanQual85, "MeanQual85")
GI(NodeGetMeanQual85Net, "MeanQual85Net")
GI(NodeGetDischargeLoad, "DischargeLoad")
GI(NodeGetDischargeLoadOverflow, "DischargeLoadOverflow")
EXPORT double NodeGetDischargeLoadBalance(int id, int i, int cat)
{
    char k[32]; snprintf(k, sizeof k, "DischargeLoad%d", cat);
    return gv(id, ik(k, i));
}
G1(NodeGetTimeCourantCritical, "TimeCourantCritical")
SN(NodeSetExchangeNodeRiso, "ExchangeNodeRiso")
S1(NodeSetExchangeNodeRisoInflow, "ExchangeNodeRisoInflow")
S1(NodeSetExchangeNodeRisoOutflowHorizontal, "ExchangeNodeRisoOutflowHorizontal")
G1(NodeGetExchangeNodeRisoInflow, "ExchangeNodeRisoInflow")
S1(NodeSetExchangeNodeRisoWaterLevel, "ExchangeNodeRisoWaterLevel")
G1(NodeGetExchangeNodeRisoWaterLevel, "ExchangeNodeRisoWaterLevel")
G1(NodeGetExchangeNodeRisoOverflow, "ExchangeNodeRisoOverflow")
G1(NodeGetExchangeNodeRisoBilanzIn, "ExchangeNodeRisoBilanzIn")
G1(NodeGetExchangeNodeRisoBilanzOut, "ExchangeNodeRisoBilanzOut")
G1(NodeGetExchangeNodeRisoBilanzOutNetMin, "ExchangeNodeRisoBilanzOutNetMin")
G1(NodeGetExchangeNodeRisoBilanzOutNetMax, "ExchangeNodeRisoBilanzOutNetMax")
G1(NodeGetExchangeNodeRisoOutflow, "ExchangeNodeRisoOutflow")
G1(NodeGetExchangeNodeRisoBilanzInExternal, "ExchangeNodeRisoBilanzInExternal")
S1(NodeSetExchangeNodeRisoBilanzInExternal, "ExchangeNodeRisoBilanzInExternal")
G1(NodeGetExchangeNodeRisoBilanzOutExternal, "ExchangeNodeRisoBilanzOutExternal")
S1(NodeSetExchangeNodeRisoBilanzOutExternal, "ExchangeNodeRisoBilanzOutExternal")
S1(NodeSetInvertElevation, "InvertElevation")
G1(NodeGetInvertElevation, "InvertElevation")
G0(GetMinSurfArea, "MinSurfArea")
G1(PumpGetStatus, "Status")
S1(PumpSetStatus, "Status")
GN(PumpGetStatusAN, "StatusAN")
SN(PumpSetStatusAN, "StatusAN")
GN(PumpGetLevel, "Level")
SN(PumpSetLevel, "Level")
GI(PumpGetLevelTime, "LevelTime")
GI(PumpGetLevelVolume, "LevelVolume")
G1(QReglerGetStatus, "Status")
S1(QReglerSetStatus, "Status")
G1(ConduitGetFlowFull, "FlowFull")
G1(ConduitGetVeloFull, "VeloFull")
G1(ConduitGetAreaFull, "AreaFull")
G1(ConduitGetHeightFull, "HeightFull")
G1(ConduitGetMaxWidth, "MaxWidth")
G1(ConduitGetRadiusFull, "RadiusFull")
G1(ConduitGetSlope, "Slope")
G1(ConduitGetSimLength, "SimLength")
GD(ConduitGetHeighPartFull, "HeighPartFull")
G1(ConduitGetWandschubspannung, "Wandschubspannung")
G1(ConduitGetWandschubspannungMin, "WandschubspannungMin")
G1(ConduitGetZeitMitAblagerung, "ZeitMitAblagerung")
G1(ConduitGetZeitOhneAblagerung, "ZeitOhneAblagerung")
G1(ConduitGetZeitMitAblagerungProzent, "ZeitMitAblagerungProzent")
G1(JunctionGetMaxOverflowRate, "MaxOverflowRate")
G1(JunctionGetTotalFloodVolume, "TotalFloodVolume")
G1(SlideGetStatus, "Status")
S1(SlideSetStatus, "Status")
G1(PollutantGetTotalQualError, "TotalQualError")
G1(PollutantGetTotalQualOutflow, "TotalQualOutflow")
G1(PollutantGetTotalQualExtInflow, "TotalQualExtInflow")
G1(PollutantGetTotalQualInitStorage, "TotalQualInitStorage")
G1(PollutantGetTotalQualFinalStorage, "TotalQualFinalStorage")
G1(PollutantGetHeldbackStorage, "HeldbackStorage")
G1(PollutantGetTotalQualDryWeatherInflow, "TotalQualDryWeatherInflow")
G1(PollutantGetTotalQualSurfaceRunoffInflow, "TotalQualSurfaceRunoffInflow")
G1(PollutantGetTotalQualFlooding, "TotalQualFlooding")
G1(PollutantGetTotalQualReacted, "TotalQualReacted")
G1(PollutantGetWaterLevel, "WaterLevel")
S1(PollutantSetWaterLevel, "WaterLevel")
G1(ProfileGetwMax, "wMax")
G1(ProfileGetyFull, "yFull")
G1(ProfileGetaMax, "aMax")
GD(StorageGetVolume, "Volume")
GD(StorageGetDepth, "Depth")
GD(StorageGetSurfArea, "SurfArea")
G1(StorageGetEvaporationLosses, "EvaporationLosses")
G1(StorageGetHRT, "HRT")
S1(StorageSetHRT, "HRT")
G1(WeirGetSetting, "Setting")
S1(WeirSetSetting, "Setting")

/* Simulation control */
EXPORT void SimulationClear(void)
{
    for (int i = 0; i < nelems; i++) { free(elems[i].vals); free(elems[i].tk); free(elems[i].tv); }
    nelems = 0; stepNo = 0; stopped = 0; tNow = tStart;
    errLevel = 3; errNumber = 0; errText[0] = 0;
    newElem(NULL, K_SYSTEM);
}
EXPORT void SimulationCreate(void) { SimulationClear(); }
EXPORT void SimulationInit(double anfang, double ende, double zeitschritt, double bericht, int routingModell,
    int oberflaeche, int ueberstauflaeche, double globUeberstau, double globOberflaeche, int rueckfuehrung,
    int maxIter, double hoehendiff, int twJa, int nurTw, int nurTwInit, int stabil, int variabel,
    double courant, double minDt, double dtVerl, int grenz, int hotStart, double verdunstung,
    double *verdMonat, double *verdStunde, double twMinQ, double twDt, int twRouting, double twVorlauf,
    int twKonst, int twPumpen, int doppeltrapez, double minLaenge, int slot, int daempfung, int wand, int twAbbruch)
{
    tStart = tNow = anfang; tEnd = ende; dt = zeitschritt > 0 ? zeitschritt : 1.0; dtReport = bericht;
    sv(0, "MinTimeStep", minDt != UNSET_D ? minDt : dt);
}
EXPORT void SimulationSetOnlineAdjustmentOptions(int enabled, double a, double b, double c, double d, double e,
    double f, double g, double h, double i, int m, double j, double k) { sv(0, "OnlineAdjustment", enabled); }
EXPORT void SimulationSetPerformance(int eindeutig, int rohre, int schaechte) {}
EXPORT void SimulationInitZebev(void) { tNow = tStart; }
EXPORT void SimulationInitStd(void) { tNow = tStart; }
EXPORT void SimulationInitStdDW(void) { tNow = tStart; }
EXPORT void SimulationInteracting(int withModel) { sv(0, "Interacting", withModel); }
EXPORT void SetUnitUS(void) { sv(0, "UnitUS", 1); }
EXPORT void SetUnitSI(void) { sv(0, "UnitUS", 0); }
EXPORT int AddExtranOption(const uint16_t *name, double wert)
{
    char n[48]; narrow(name, n, sizeof n); sv(0, n, wert); return 0;
}

EXPORT void praeSimulation(void)
{
    tNow = tStart; stepNo = 0; stopped = 0;
    sv(0, "NewRoutingTime", 0);
    if (cbHotStart) cbHotStart(stepNo, tNow);
}
EXPORT void stepSimulationRoutingStep(void)
{
    double r = gv(0, "StepFlowRoutingStep");
    if (r <= 0) sv(0, "StepFlowRoutingStep", dt);
    if (cbInflow) cbInflow(stepNo, tNow);
    if (cbBeforeRouting) cbBeforeRouting(stepNo, tNow);
}
EXPORT void calcRisoExchangeStep(void) { sv(0, "StepFlowExchangeStep", gv(0, "StepFlowRoutingStep")); }
EXPORT void stepSimulationExecute(void)
{
    double r = gv(0, "StepFlowRoutingStep");
    double save = dt;
    if (r > 0) dt = r;
    tNow += dt / 86400.0; stepNo++;
    route();
    sv(0, "NewRoutingTime", (tNow - tStart) * 86400.0);
    if (cbStep && cbStep(stepNo, tNow, dt)) stopped = 1;
    sv(0, "StepFlowRoutingStep", 0);
    dt = save;
}
EXPORT void stepSimulation(void) { stepSimulationRoutingStep(); stepSimulationExecute(); }
EXPORT void updateRoutingTotals(void) {}
EXPORT void postSimulation(void)
{
    double fin = 0;
    for (int i = 1; i < nelems; i++) if (elems[i].kind == K_NODE) fin += gv(i, "Volume");
    sv(0, "FinalStorage", fin);
}
EXPORT void finishSimulation(void) { if (cbFinish) cbFinish(stepNo, tNow); }
EXPORT void SimulationStart(void)
{
    praeSimulation();
    while (!stopped && tNow < tEnd - 1e-9) stepSimulation();
    postSimulation();
    finishSimulation();
}
EXPORT void SimulationClose(void) {}
EXPORT double SimulationGetCourantTime(void) { return dt; }
EXPORT int RoutingDryWeatherInit(void) { return 0; }
EXPORT double RoutingGetTimestepMin(void) { return dt; }
EXPORT double RoutingGetTimestepMax(void) { return dt; }
EXPORT void RoutingResetTimestepRecord(void) {}

/* Every link must join two known nodes. */
EXPORT int SimulationPruefeNetztopologie(void)
{
    for (int i = 1; i < nelems; i++)
        if (elems[i].kind == K_LINK && (elems[i].up < 0 || elems[i].down < 0)) {
            setError(1, 100, "Haltung ohne Schacht: ", elems[i].name);
            return 0;
        }
    return 1;
}
EXPORT void SimulationValidate(void) { SimulationPruefeNetztopologie(); }

EXPORT void RegisterTimeStepCallback(EventCallbackStep c) { cbStep = c; }
EXPORT void RegisterBeforeRoutingStepCallback(EventCallback c) { cbBeforeRouting = c; }
EXPORT void RegisterFinishDryWeatherCallback(EventCallback c) { cbFinishDry = c; }
EXPORT void RegisterFinishCallback(EventCallback c) { cbFinish = c; }
EXPORT void RegisterGetInflowCallback(EventCallback c) { cbInflow = c; }
EXPORT void RegisterHotStartCallback(EventCallback c) { cbHotStart = c; }
EXPORT void RegisterErrorCallback(EventCallback c) { cbError = c; }

EXPORT void GetError(short *level, int64_t *number, uint16_t *message)
{
    int i = 0;
    *level = errLevel; *number = errNumber;
    for (; errText[i] && i < 1023; i++) message[i] = (unsigned char)errText[i];
    message[i] = 0;
}
EXPORT int GetExtranTestResult(uint16_t *message, double *number) { message[0] = 0; *number = 0; return 0; }

/* Elements */
EXPORT int CreateJunction(const uint16_t *name, double sohle, double gelaende, double deckel, int status,
    int druckdicht, double ueberstauflaeche, double oberflaeche, double anfangswasserstand)
{
    int id = newElem(name, K_NODE);
    sv(id, "InvertElevation", sohle); sv(id, "Gelaendehoehe", gelaende); sv(id, "Deckelhoehe", deckel);
    sv(id, "WaterLevel", sohle); setopt(id, "WaterLevel", anfangswasserstand);
    setopt(id, "PondedArea", ueberstauflaeche); setopt(id, "SurfArea", oberflaeche);
    return id;
}
EXPORT int CreateOutfall(const uint16_t *name, int typ, double sohle, int klappe, double wsp,
    double *ck, double *cv, int cn, double *tk, double *tv, int tn)
{
    int id = newElem(name, K_OUTFALL);
    sv(id, "InvertElevation", sohle); sv(id, "WaterLevel", sohle);
    setopt(id, "FixedStage", wsp);
    keepTable(id, ck, cv, cn);
    return id;
}
EXPORT int CreateStorage(const uint16_t *name, int typ, double sohle, double hVoll, double anfang, double ueberstau,
    double exponent, double koeff, double konst, double *k, double *v, int n, double verd, int remob, double schwelle)
{
    int id = newElem(name, K_NODE);
    sv(id, "InvertElevation", sohle); sv(id, "WaterLevel", sohle); setopt(id, "WaterLevel", anfang);
    setopt(id, "PondedArea", ueberstau);
    keepTable(id, k, v, n);
    return id;
}
EXPORT int CreateSoakaway(const uint16_t *name, int typ, double sohle, double hVoll, double anfang, double kf,
    double laenge, double breite, double hoehe, double durchmesser, double speicherkoeff, double *k, double *v, int n,
    double verd, int remob, double schwelle)
{
    int id = newElem(name, K_NODE);
    sv(id, "InvertElevation", sohle); sv(id, "WaterLevel", sohle); setopt(id, "WaterLevel", anfang);
    keepTable(id, k, v, n);
    return id;
}
EXPORT int CreateDivider(const uint16_t *name, int typ, double sohle, double gelaende, double deckel, double ueberstau,
    double anfang, double startQ, double wehrhoehe, double beiwert, double *k, double *v, int n)
{
    int id = newElem(name, K_NODE);
    sv(id, "InvertElevation", sohle); sv(id, "WaterLevel", sohle); setopt(id, "WaterLevel", anfang);
    keepTable(id, k, v, n);
    return id;
}
/* Full-flow values of a conduit from its profile (circle of diameter HeightFull for profile 1, else a closed
   rectangle), slope and roughness: Prandtl-Colebrook for a roughness kb in mm (rauAnsatz set, water at 10 C),
   else Manning-Strickler for n = 1/kSt. */
static void fullFlow(int id, int rauAnsatz, double rau)
{
    double d = gv(id, "HeightFull"), b = gv(id, "MaxWidth"), i = fabs(gv(id, "Slope")), a, r, v = 0;
    if ((int)gv(id, "Profil") == 1) { a = M_PI * d * d / 4; r = d / 4; }
    else { a = b * d; r = b + d > 0 ? a / (2 * (b + d)) : 0; }
    if (r > 0 && i > 0)
    {
        if (rauAnsatz)
        {
            double dh = 4 * r, w = sqrt(2 * 9.81 * dh * i);
            v = -2 * log10(2.51 * 1.31e-6 / (dh * w) + rau / 1000 / (3.71 * dh)) * w;
        }
        else if (rau > 0)
            v = pow(r, 2.0 / 3) * sqrt(i) / rau;
    }
    sv(id, "AreaFull", a); sv(id, "RadiusFull", r); sv(id, "VeloFull", v); sv(id, "FlowFull", v * a);
}
EXPORT int CreateConduit(const uint16_t *name, const uint16_t *oben, const uint16_t *unten, int profiltyp,
    const uint16_t *sonderprofil, double g1, double g2, double g3, double g4, double laenge, double sohleOben,
    double sohleUnten, int rauAnsatz, double rau, double tau, double aus, double ein, double wand, int klappe,
    int anzahl, double anfangQ, double maxQ)
{
    int id = newLink(name, oben, unten);
    sv(id, "Length", laenge); sv(id, "SimLength", laenge);
    sv(id, "HeightFull", g1); sv(id, "MaxWidth", g2 != UNSET_D ? g2 : g1);
    if (laenge > 0) sv(id, "Slope", (sohleOben - sohleUnten) / laenge);
    sv(id, "Profil", profiltyp); sv(id, "SohleOben", sohleOben); sv(id, "SohleUnten", sohleUnten);
    fullFlow(id, rauAnsatz, rau);
    setopt(id, "Flow", anfangQ); setopt(id, "FlowFull", maxQ);
    return id;
}
EXPORT int CreateHRegler(const uint16_t *name, const uint16_t *oben, const uint16_t *unten, int profiltyp,
    const uint16_t *sonderprofil, double g1, double g2, double g3, double g4, double laenge, double sohleOben,
    double sohleUnten, int rauAnsatz, double rau, double tau, double aus, double ein, double wand, int klappe,
    int anzahl, double anfangQ, double maxQ, double soll, double aenderung, int eb, double ge, double ga, double td)
{
    int id = CreateConduit(name, oben, unten, profiltyp, sonderprofil, g1, g2, g3, g4, laenge, sohleOben, sohleUnten,
        rauAnsatz, rau, tau, aus, ein, wand, klappe, anzahl, anfangQ, maxQ);
    setopt(id, "Sollwert", soll);
    return id;
}
EXPORT int CreateQRegler(const uint16_t *name, const uint16_t *oben, const uint16_t *unten, int profiltyp,
    const uint16_t *sonderprofil, double g1, double g2, double g3, double g4, double laenge, double sohleOben,
    double sohleUnten, int rauAnsatz, double rau, double tau, double aus, double ein, double wand, int klappe,
    int anzahl, double anfangQ, double maxQ, double maxRueck, int wieQ, double soll, double aenderung, int eb,
    double ge, double ga, double td)
{
    int id = CreateConduit(name, oben, unten, profiltyp, sonderprofil, g1, g2, g3, g4, laenge, sohleOben, sohleUnten,
        rauAnsatz, rau, tau, aus, ein, wand, klappe, anzahl, anfangQ, maxQ);
    setopt(id, "Sollwert", soll);
    return id;
}
EXPORT int CreateOrifice(const uint16_t *name, int typ, const uint16_t *oben, const uint16_t *unten, double beiwert,
    double hoehe, int klappe, double zeit, int profiltyp, double g1, double g2, int eb, double ge, double ga, double td)
{ return newLink(name, oben, unten); }
EXPORT int CreateOutlet(const uint16_t *name, int typ, const uint16_t *oben, const uint16_t *unten, double offset,
    int klappe, double exponent, double koeff, double *k, double *v, int n, int typWsp, int eb, double ge, double ga, double td)
{ int id = newLink(name, oben, unten); keepTable(id, k, v, n); return id; }
EXPORT int CreatePump(const uint16_t *name, int typ, const uint16_t *oben, const uint16_t *unten, const uint16_t *steuer,
    double ein, double aus, double *k, double *v, int n, double *kd, double *vd, int nd, int anfang, int eb,
    double ge, double ga, double td)
{ int id = newLink(name, oben, unten); keepTable(id, k, v, n); sv(id, "StatusAN", anfang); return id; }
EXPORT int CreateSlide(const uint16_t *name, const uint16_t *oben, const uint16_t *unten, int profiltyp, double hub,
    double geschw, double anfang, double beiwert, double g1, double g2, int verluste, int eb, double ge, double ga, double td)
{ int id = newLink(name, oben, unten); sv(id, "Status", anfang); return id; }
EXPORT int CreateWeir(const uint16_t *name, int typ, const uint16_t *oben, const uint16_t *unten, double schwelle,
    double beiwert, int klappe, double endCon, double seiten, double g1, double g2, double g3, double g4,
    int verfahrbar, double anfang, double geschw, int eb, double ge, double ga, double td)
{ int id = newLink(name, oben, unten); setopt(id, "Setting", anfang); return id; }
EXPORT int CreateBauwerk(const uint16_t *name, int eb, double ge, double ga, double td, int klaerwerk,
    double volumen, double mischwasser)
{ return newElem(name, K_OTHER); }
EXPORT int CreatePollutant(const uint16_t *name, double decay) { int id = newElem(name, K_OTHER); sv(id, "Decay", decay); return id; }
EXPORT int CreateTreatment(const uint16_t *knoten, int typ, const uint16_t *stoff, const uint16_t *ausdruck)
{ return newElem(knoten, K_OTHER); }
static int profile(const uint16_t *name, int geschlossen, int normiert, double breite, double hoehe,
    double *k, double *v, int n)
{
    int id = newElem(name, K_OTHER);
    keepTable(id, k, v, n);
    sv(id, "wMax", breite); sv(id, "yFull", hoehe);
    return id;
}
EXPORT int CreateRegularProfile(const uint16_t *name, int geschlossen, int normiert, double breite, double hoehe,
    double *k, double *v, int n, double ul, double ur, int rau, double nl, double nr, double nk)
{ return profile(name, geschlossen, normiert, breite, hoehe, k, v, n); }
EXPORT int CreateIrregularProfile(const uint16_t *name, int geschlossen, int normiert, double breite, double hoehe,
    double *k, double *v, int n, double ul, double ur, int rau, double nl, double nr, double nk)
{ return profile(name, geschlossen, normiert, breite, hoehe, k, v, n); }
EXPORT void CreateCurve(const uint16_t *name, double *ck, double *cv, int cn, double *tk, double *tv, int tn)
{ int id = newElem(name, K_OTHER); keepTable(id, ck, cv, cn); }
EXPORT void CreateRule(const uint16_t *name, const uint16_t *inhalt, double prio) { newElem(name, K_OTHER); }
EXPORT void CreateTimePattern(const uint16_t *name, int typ, double *f, int n) { newElem(name, K_OTHER); }

EXPORT void AddBauwerkElement(int id, const uint16_t *name, int isNode, int kategorie)
{
    char n[64]; narrow(name, n, sizeof n);
    if (findName(n, isNode ? K_NODE : K_LINK) < 0) setError(2, 200, "Bauwerkselement nicht gefunden: ", n);
    addv(id, ik("BauwerkElemente", kategorie), 1);
}

/* Snapshots and values the stand-in derives from others */
typedef struct { double waterlevel, inflowExternal, inflowDryWeather, latFlow, inflowRain, additionalImpoundment,
    inflow, volume, surfArea, outflow, adjustmentVolume; } NodeData;
typedef struct { double flow, volume, velocity, waterlevel, waterlevelUp, waterlevelDown, froude, load;
    int flowClass; double rueckstauverhaeltnis; } LinkData;

EXPORT void NodeGetData(int id, NodeData *d)
{
    d->waterlevel = gv(id, "WaterLevel"); d->inflowExternal = gv(id, "InflowExternal");
    d->inflowDryWeather = gv(id, "InflowDryWeather"); d->latFlow = gv(id, "LatFlow");
    d->inflowRain = gv(id, "InflowRain"); d->additionalImpoundment = gv(id, "AditionalImpoundment");
    d->inflow = gv(id, "Inflow"); d->volume = gv(id, "Volume"); d->surfArea = gv(id, "SurfArea");
    d->outflow = gv(id, "Outflow"); d->adjustmentVolume = gv(id, "AdjustmentVolume");
}
EXPORT void LinkGetData(int id, LinkData *d)
{
    int up = id > 0 && id < nelems ? elems[id].up : -1, down = id > 0 && id < nelems ? elems[id].down : -1;
    d->flow = gv(id, "Flow"); d->volume = gv(id, "Volume"); d->velocity = gv(id, "Velocity");
    d->waterlevel = gv(id, "WaterLevel");
    d->waterlevelUp = up >= 0 ? gv(up, "WaterLevel") : 0; d->waterlevelDown = down >= 0 ? gv(down, "WaterLevel") : 0;
    d->froude = gv(id, "Froude"); d->load = gv(id, "Load"); d->flowClass = (int)gv(id, "FlowClass");
    d->rueckstauverhaeltnis = gv(id, "Rueckstauverhaeltnis");
}
EXPORT void LinkSetFlow(int id, double q) { sv(id, "Flow", q); sv(id, "FlowSet", 1); }
EXPORT double LinkCalculateFlow(int id) { return gv(id, "Flow"); }
EXPORT void LinkSetHotstart(int id, double q) { sv(id, "Flow", q); }
EXPORT void LinkValidate(int id)
{
    if (id > 0 && id < nelems && (elems[id].up < 0 || elems[id].down < 0)) setError(1, 100, "Haltung ohne Schacht: ", elems[id].name);
}
EXPORT void NodeValidate(int id) {}
EXPORT void ConduitSetGeometry(int id, int profil, double g1, double g2) { sv(id, "HeightFull", g1); sv(id, "MaxWidth", g2); }
EXPORT double ConduitGetVolume(int id, double h1, double h2)
{
    /* water between the levels h1 (upper end) and h2 (lower end) over the conduit's length (20 slices):
       a circle's segment for circular profiles (1), else a rectangle of the profile's width */
    double l = gv(id, "Length"), d = gv(id, "HeightFull"), b = gv(id, "MaxWidth"), v = 0;
    for (int i = 0; i < 20; i++)
    {
        double t = (i + 0.5) / 20;
        double y = h1 + (h2 - h1) * t - (gv(id, "SohleOben") + (gv(id, "SohleUnten") - gv(id, "SohleOben")) * t);
        if (y <= 0) continue;
        if (y > d) y = d;
        if ((int)gv(id, "Profil") == 1)
        {
            double r = d / 2, w = 2 * acos((r - y) / r);
            v += r * r / 2 * (w - sin(w)) * l / 20;
        }
        else
            v += b * y * l / 20;
    }
    return v;
}
EXPORT void ConduitAdjustFlow(int id, double q) { LinkSetFlow(id, q); }
EXPORT void ConduitAdjustFlowWithOptions(int id, double q, double a, double b, double c, double d, double e,
    double f, double g, double h, int m, double i, double j) { LinkSetFlow(id, q); }
EXPORT void ConduitStopAdjustFlow(int id) { sv(id, "FlowSet", 0); }
EXPORT void NodeAdjustWaterLevel(int id, double wsp) { sv(id, "WaterLevel", wsp); }
EXPORT void NodeAdjustWaterLevelWithOptions(int id, double wsp, double a, double b, double c, double d) { sv(id, "WaterLevel", wsp); }
EXPORT void NodeStartFadeWaterLevel(int id, double wsp) { sv(id, "WaterLevel", wsp); }
EXPORT void NodeStopAdjustWaterLevel(int id) {}
EXPORT void OutfallSetOnlineBoundaryStage(int id, double wsp) { sv(id, "WaterLevel", wsp); }
EXPORT void OutfallStopOnlineBoundaryStage(int id) { sv(id, "WaterLevel", gv(id, "FixedStage")); }
EXPORT double OutfallGetExchangeNodeRisoConduitVolume(int id, double *sohle, double *volume, int n)
{
    *sohle = gv(id, "InvertElevation");
    for (int i = 0; i < n; i++) volume[i] = 0;
    return 0;
}
EXPORT double StorageGetMaxVolume(int id) { return gv(id, "MaxVolume"); }
EXPORT double ProfileGetWidth(int id, double y) { return interp(id, y); }
EXPORT double ProfileGetArea(int id, double y)
{
    /* area under the width table from 0 to y (trapezoids over 20 slices) */
    double a = 0, h = y / 20;
    for (int i = 0; i < 20; i++) a += (interp(id, i * h) + interp(id, (i + 1) * h)) / 2 * h;
    return a;
}
EXPORT double ProfileGetHydRad(int id, double y) { return gv(id, "HydRad"); }
