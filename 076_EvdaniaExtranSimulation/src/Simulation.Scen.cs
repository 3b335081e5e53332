/*
 * Builds the native simulation model. The constructor creates the native simulation and registers
 * the managed callbacks, and each Add overload then turns one network object into a single call of
 * the matching Create* export in ExtranSim.dll. Nullable properties pass through GetValue, which
 * substitutes fixed numbers for missing values, and tables go through ConvertList so they reach
 * native code as key and value arrays with an explicit count. Most overloads wrap the int that the
 * native call returns in a DTO whose ID is that number; time patterns, rules and curves return
 * nothing. Links refer to their end nodes by name strings.
 */
using Evdania.Basestructures;
using Evdania.Extran.Simulation.DTO;
using Evdania.Extran.Simulation.Netzobjekte;
using System;
using System.Runtime.InteropServices;

namespace Evdania.Extran.Simulation
{
    /// <summary>
    ///     ext_sim_dll Schnittstelle
    /// </summary>
    internal partial class Simulation
    {
        #region External methods

        /// <summary>
        /// Creates the native simulation instance; the Simulation constructor calls it before
        /// registering any callback.
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern void SimulationCreate();

        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern void SimulationClear();

        /// <summary>
        /// Takes two independent tables, each as a key array, a value array and a count. Native
        /// code receives only array pointers, so the counts tell it how many entries to read.
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern void CreateCurve([MarshalAs(UnmanagedType.LPWStr)] string name_, double[] CurveKeys_, double[] CurveValues_, int CurveCount_, double[] TimeKeys_, double[] TimeValues_, int TimeCount_);

        /// <summary>
        /// Passes the rule text as a wide string together with its priority; Add(IRegel) replaces
        /// line breaks before calling.
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern void CreateRule([MarshalAs(UnmanagedType.LPWStr)] string name_, [MarshalAs(UnmanagedType.LPWStr)] string Inhalt_, double Prioritaet_);

        /// <summary>
        /// Typ_ is the pattern kind cast to int, and factors_count_ must match the length of
        /// factors_.
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern void CreateTimePattern([MarshalAs(UnmanagedType.LPWStr)] string name_, int Typ_, double[] factors_, int factors_count_);

        /// <summary>
        /// Names the target node and the pollutant as strings and passes the treatment expression
        /// as text; the returned int becomes the AbwasserbehandlungDTO ID.
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern int CreateTreatment([MarshalAs(UnmanagedType.LPWStr)] string Knoten_, int Typ_, [MarshalAs(UnmanagedType.LPWStr)] string Stoff_, [MarshalAs(UnmanagedType.LPWStr)] string Ausdruck_);

        /// <summary>
        /// Registers a pollutant by name with its decay value; the returned int becomes the
        /// SchmutzfrachtDTO ID.
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern int CreatePollutant([MarshalAs(UnmanagedType.LPWStr)] string name_, double decay_);

        /// <summary>
        /// Takes conduit geometry, inverts, roughness, loss terms and flows as one flat positional
        /// list. The argument order in Add(IRohr) must match this signature exactly, because a
        /// double in the wrong position still compiles.
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern int CreateConduit(
            [MarshalAs(UnmanagedType.LPWStr)] string name_, [MarshalAs(UnmanagedType.LPWStr)] string SchachtOben_,
            [MarshalAs(UnmanagedType.LPWStr)] string SchachtUnten_, int Profiltyp_,
            [MarshalAs(UnmanagedType.LPWStr)] string Sonderprofilbezeichnung_, double Geometrie1_,
            double Geometrie2_, double Geometrie3_,
            double Geometrie4_, double Laenge_, double SohlhoeheOben_, double SohlhoeheUnten_, bool Rauigkeitsansatz_,
            double Rauigkeitsbeiwert_, double FaktorTauMin_, double AustrittsverlustBer_,
            double EintrittsverlustBer_, double WandreibungsverlustBer_, bool Rueckschlagklappe_, int Anzahl_,
            double Anfangsdurchfluss_,
            double MaximalerDurchfluss_);

        /// <summary>
        /// Carries no geometry or node names, only the event balancing settings and the treatment
        /// plant data.
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern int CreateBauwerk(
            [MarshalAs(UnmanagedType.LPWStr)] string name_, bool ereignisbilanzierung_, double grenzwertEnde_, double grenzwertAnfang_, double trenndauer_, bool isKlaewerk_, double erforderlichesGesamtvolumen_, double mischwasserZuflussKlaeranlage_);

        /// <summary>
        /// Repeats the full conduit parameter list and appends a set point, a rate of change and
        /// the event balancing settings.
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern int CreateHRegler(
            [MarshalAs(UnmanagedType.LPWStr)] string name_, [MarshalAs(UnmanagedType.LPWStr)] string SchachtOben_,
            [MarshalAs(UnmanagedType.LPWStr)] string SchachtUnten_, int Profiltyp_,
            [MarshalAs(UnmanagedType.LPWStr)] string Sonderprofilbezeichnung_, double Geometrie1_,
            double Geometrie2_, double Geometrie3_,
            double Geometrie4_, double Laenge_, double SohlhoeheOben_, double SohlhoeheUnten_, bool Rauigkeitsansatz_,
            double Rauigkeitsbeiwert_, double FaktorTauMin_, double AustrittsverlustBer_,
            double EintrittsverlustBer_, double WandreibungsverlustBer_, bool Rueckschlagklappe_, int Anzahl_,
            double Anfangsdurchfluss_,
            double MaximalerDurchfluss_, double Sollwert_, double Aenderungsmass_, bool ereignisbilanzierung_, double grenzwertEnde_, double grenzwertAnfang_, double trenndauer_);

        /// <summary>
        /// Same as CreateHRegler, with MaxRueckfluss_ and MaxRueckflussWieDurchfluss_ inserted
        /// before Sollwert_, so the two controller calls cannot share one argument list.
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern int CreateQRegler(
            [MarshalAs(UnmanagedType.LPWStr)] string name_, [MarshalAs(UnmanagedType.LPWStr)] string SchachtOben_,
            [MarshalAs(UnmanagedType.LPWStr)] string SchachtUnten_, int Profiltyp_,
            [MarshalAs(UnmanagedType.LPWStr)] string Sonderprofilbezeichnung_, double Geometrie1_,
            double Geometrie2_, double Geometrie3_,
            double Geometrie4_, double Laenge_, double SohlhoeheOben_, double SohlhoeheUnten_, bool Rauigkeitsansatz_,
            double Rauigkeitsbeiwert_, double FaktorTauMin_, double AustrittsverlustBer_,
            double EintrittsverlustBer_, double WandreibungsverlustBer_, bool Rueckschlagklappe_, int Anzahl_,
            double Anfangsdurchfluss_,
            double MaximalerDurchfluss_, double MaxRueckfluss_, bool MaxRueckflussWieDurchfluss_, double Sollwert_, double Aenderungsmass_, bool ereignisbilanzierung_, double grenzwertEnde_, double grenzwertAnfang_, double trenndauer_);

        /// <summary>
        /// Uses only two geometry values, unlike the four that conduits take.
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern int CreateOrifice(
            [MarshalAs(UnmanagedType.LPWStr)] string name_, int Typ_, [MarshalAs(UnmanagedType.LPWStr)] string SchachtOben_,
            [MarshalAs(UnmanagedType.LPWStr)] string SchachtUnten_, double Auslassbeiwert_, double HoeheUnterkante_,
            bool Rueckschlagklappe_, double Oeffnungszeit_,
            int Profiltyp_, double Geometrie1_, double Geometrie2_, bool ereignisbilanzierung_, double grenzwertEnde_, double grenzwertAnfang_, double trenndauer_);

        /// <summary>
        /// Carries a single table; Add(IDrossel) fills Offset_ from Sohlabstand and TypWasserstand_
        /// straight from the object.
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern int CreateOutlet([MarshalAs(UnmanagedType.LPWStr)] string name_, int Typ_,
            [MarshalAs(UnmanagedType.LPWStr)] string SchachtOben_, [MarshalAs(UnmanagedType.LPWStr)] string SchachtUnten_,
            double Offset_, bool Rueckschlagklappe_, double Exponent_, double Koeffizient_, double[] CurveKeys_,
            double[] CurveValues_, int CurveCount_, bool TypWasserstand_,
            bool ereignisbilanzierung_, double grenzwertEnde_, double grenzwertAnfang_, double trenndauer_);

        /// <summary>
        /// Takes two curves, the second marked Down, each with its own count, so the two tables may
        /// differ in length.
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern int CreatePump(
            [MarshalAs(UnmanagedType.LPWStr)] string name_, int Typ_, [MarshalAs(UnmanagedType.LPWStr)] string SchachtOben_,
            [MarshalAs(UnmanagedType.LPWStr)] string SchachtUnten_, [MarshalAs(UnmanagedType.LPWStr)] string Steuerschacht_,
            double Einschalthoehe_, double Ausschalthoehe_, double[] CurveKeys_, double[] CurveValues_, int CurveCount_,
            double[] CurveDownKeys_, double[] CurveDownValues_, int CurveDownCount_,
            bool Anfangsstatus_, bool ereignisbilanzierung_, double grenzwertEnde_, double grenzwertAnfang_, double trenndauer_);

        /// <summary>
        /// Uses two geometry values plus lift height, travel speed, start position and a flag for
        /// losses.
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern int CreateSlide(
            [MarshalAs(UnmanagedType.LPWStr)] string name_, [MarshalAs(UnmanagedType.LPWStr)] string SchachtOben_,
            [MarshalAs(UnmanagedType.LPWStr)] string SchachtUnten_, int Profiltyp_, double MaximaleHubhoehe_,
            double Verfahrgeschwindigkeit_, double Anfangsstellung_, double Auslassbeiwert_, double Geometrie1_,
            double Geometrie2_, bool Verluste_, bool ereignisbilanzierung_, double grenzwertEnde_, double grenzwertAnfang_, double trenndauer_);

        /// <summary>
        /// Has four geometry values and, for a movable weir, a start position and a travel speed.
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern int CreateWeir(
            [MarshalAs(UnmanagedType.LPWStr)] string name_, int Typ_, [MarshalAs(UnmanagedType.LPWStr)] string SchachtOben_,
            [MarshalAs(UnmanagedType.LPWStr)] string SchachtUnten_, double Schwellenhoehe_,
            double Ueberfallbeiwert_, bool Rueckschlagklappe_, double EndCon_, double SeitenUeberfallbeiwert_,
            double Geometrie1_, double Geometrie2_, double Geometrie3_, double Geometrie4_,
            bool Verfahrbar_, double Anfangsstellung_, double Verfahrgeschwindigkeit_, bool ereignisbilanzierung_, double grenzwertEnde_, double grenzwertAnfang_, double trenndauer_);

        /// <summary>
        /// Creates a node with its own flow table; the weir height and coefficient come from
        /// nullable properties in Add(IAbzweig).
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern int CreateDivider(
            [MarshalAs(UnmanagedType.LPWStr)] string name_, int Typ, double Sohlhoehe_, double Gelaendehoehe_,
            double Deckelhoehe_, double Ueberstauflaeche_,
            double Anfangswasserstand_, double Startdurchfluss_, double Wehrhoehe_, double Ueberfallbeiwert_,
            double[] FlowKeys_, double[] FlowValues_, int FlowCount_);

        /// <summary>
        /// A node has no upper or lower node names; links point to it through the name_ given here.
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern int CreateJunction(
            [MarshalAs(UnmanagedType.LPWStr)] string name_, double Sohlhoehe_, double Gelaendehoehe_, double Deckelhoehe_,
            int Planungsstatus_, bool DruckdichterDeckel_,
            double Ueberstauflaeche_, double Oberflaeche_, double Anfangswasserstand_);

        /// <summary>
        /// Takes a curve table and a time series table, each with its own count.
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern int CreateOutfall(
            [MarshalAs(UnmanagedType.LPWStr)] string name_, int Typ_, double Sohlhoehe_, bool Rueckschlagklappe_,
            double KonstanterWasserspiegel_, double[] CurveKeys_, double[] CurveValues_, int CurveCount_, double[] TimeKeys_, double[] TimeValues_, int TimeCount_);

        /// <summary>
        /// Always takes the exponent, coefficient, constant and table together, whatever Typ_ is.
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern int CreateStorage(
            [MarshalAs(UnmanagedType.LPWStr)] string name_, int Typ_, double Sohlhoehe_, double HoeheVollfuellung_,
            double Anfangswasserstand_, double Ueberstauflaeche_, double Exponent_, double Koeffizient_, double Konstante_,
            double[] CurveKeys_, double[] CurveValues_, int Count_, double Verdunstungsfaktor_, bool Remobilisierung_, double RemobilisierungSchwelle_);

        /// <summary>
        /// Takes the dimensions, conductivity and storage coefficient of a soakaway as separate
        /// doubles, plus a table and remobilisation settings.
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern int CreateSoakaway(
            [MarshalAs(UnmanagedType.LPWStr)] string name_, int Typ_, double Sohlhoehe_, double HoeheVollfuellung_,
            double Anfangswasserstand_, double HydrLeitfaehigkeit_, double Laenge_,
            double Breite_, double Hoehe_, double Durchmesser_, double Speicherkoeffizient_, double[] CurveKeys_, double[] CurveValues_, int Count_, double Verdunstungsfaktor_, bool Remobilisierung_, double RemobilisierungSchwelle_);

        /// <summary>
        /// Shares its signature with CreateRegularProfile; only the irregular variant receives real
        /// transition and roughness values.
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern int CreateIrregularProfile(
            [MarshalAs(UnmanagedType.LPWStr)] string name_, bool Geschlossen_, bool Normiert_, double Profilbreite_,
            double Profilhoehe_, double[] TableKeys_, double[] TableValues_, int Count_,
            double UebergangLinks_, double UebergangRechts_,
            bool Rauigkeitsansatz_, double NLinks_, double NRechts_, double NKanal_);

        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern int CreateRegularProfile(
            [MarshalAs(UnmanagedType.LPWStr)] string name_, bool Geschlossen_, bool Normiert_, double Profilbreite_,
            double Profilhoehe_, double[] TableKeys_, double[] TableValues_, int Count_,
            double UebergangLinks_, double UebergangRechts_,
            bool Rauigkeitsansatz_, double NLinks_, double NRechts_, double NKanal_);

        /// <summary>
        /// The Einheitensystem setter calls this for US and SetUnitSI for every other value.
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern void SetUnitUS();

        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern void SetUnitSI();
        #endregion

        #region public Methoden

        /// <summary>
        /// Creates the native simulation first and then registers six managed callbacks. Each
        /// delegate is stored in a field before registration so it stays reachable as long as this
        /// object lives; a delegate created inline could be garbage-collected while native code
        /// still calls it.
        /// </summary>
        public Simulation()
        {
            SimulationCreate();

            TimeStepEventCallback = FireTimeStepEvent;
            FinishDryWeatherEventCallback = FireFinishDryWeatherEvent;
            FinishEventCallback = FireFinishEvent;
            GetInflowEventCallback = FireGetInflowEvent;
            HotStartEventCallback = FireHotStartEvent;
            ErrorEventCallback = FireErrorEvent;

            RegisterTimeStepCallback(TimeStepEventCallback);
            RegisterFinishDryWeatherCallback(FinishDryWeatherEventCallback);
            RegisterFinishCallback(FinishEventCallback);
            RegisterGetInflowCallback(GetInflowEventCallback);
            RegisterHotStartCallback(HotStartEventCallback);
            RegisterErrorCallback(ErrorEventCallback);
        }

        /// <summary>
        /// Planungsstatus is passed as its int enum value. The three nullable properties go through
        /// GetValue, so an unset value reaches native code as the replacement number rather than
        /// zero.
        /// </summary>
        public ISchachtDTO Add(ISchacht schacht)
        {
            return new SchachtDTO(CreateJunction(schacht.Name, schacht.Sohlhoehe, schacht.Gelaendehoehe,
                schacht.Deckelhoehe, (int)schacht.Planungsstatus, schacht.DruckdichterDeckel, GetValue(schacht.Ueberstauflaeche), GetValue(schacht.Oberflaeche), GetValue(schacht.Anfangswasserstand)));
        }

        /// <summary>
        /// Geometrie1, Laenge, the inverts and roughness are passed directly. Geometrie2 to 4, the
        /// losses, Anzahl and the flows are nullable and go through GetValue; Anzahl uses the int
        /// overload.
        /// </summary>
        public IRohrDTO Add(IRohr rohr)
        {
            return new RohrDTO(CreateConduit(rohr.Name, rohr.SchachtOben, rohr.SchachtUnten,
                (int)rohr.Profiltyp, rohr.Sonderprofilbezeichnung, rohr.Geometrie1, GetValue(rohr.Geometrie2), GetValue(rohr.Geometrie3), GetValue(rohr.Geometrie4), rohr.Laenge,
                rohr.SohlhoeheOben, rohr.SohlhoeheUnten, rohr.Rauigkeitsansatz, rohr.Rauigkeitsbeiwert, rohr.FaktorTauMin,
                GetValue(rohr.AustrittsverlustBer), GetValue(rohr.EintrittsverlustBer), GetValue(rohr.WandreibungsverlustBer),
                rohr.Rueckschlagklappe, GetValue(rohr.Anzahl), GetValue(rohr.Anfangsdurchfluss), GetValue(rohr.MaximalerDurchfluss)));
        }

        /// <summary>
        /// Replaces a null Tabelle with an empty collection on the caller's own object. ConvertList
        /// therefore gets a table here, and the caller sees the new collection afterwards.
        /// </summary>
        public IAuslassDTO Add(IAuslass auslass)
        {
            if (auslass.Tabelle == null)
            {
                auslass.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
            }

            var tc = new ConvertList(auslass.Tabelle);

            // Zeitreihe is handed to ConvertList as it is. The first converted table fills the
            // CurveKeys_ slots and the second fills the TimeKeys_ slots.
            var tz = new ConvertList(auslass.Zeitreihe);

            return new AuslassDTO(CreateOutfall(auslass.Name, (int)auslass.Typ, auslass.Sohlhoehe, auslass.Rueckschlagklappe,
                GetValue(auslass.KonstanterWasserspiegel), tc.Keys, tc.Values, tc.Count, tz.Keys, tz.Values, tz.Count));
        }

        /// <summary>
        /// Tabelle feeds the first curve and TabelleRunter the Down curve. Both switching heights
        /// are nullable and go through GetValue, while the start status and event settings are
        /// passed directly.
        /// </summary>
        public IPumpeDTO Add(IPumpe pumpe)
        {
            var tAuf = new ConvertList(pumpe.Tabelle);
            var tAb = new ConvertList(pumpe.TabelleRunter);

            return new PumpeDTO(CreatePump(pumpe.Name, (int)pumpe.Typ, pumpe.SchachtOben, pumpe.SchachtUnten, pumpe.Steuerschacht, GetValue(pumpe.Einschalthoehe), GetValue(pumpe.Ausschalthoehe), tAuf.Keys, tAuf.Values, tAuf.Count,
                tAb.Keys, tAb.Values, tAb.Count, pumpe.Anfangsstatus, pumpe.Ereignisbilanzierung, pumpe.EreignisGrenzwertEnde, pumpe.EreignisGrenzwertAnfang, pumpe.EreignisTrenndauer));
        }

        /// <summary>
        /// All shape parameters and the table are passed together regardless of Typ; unset nullable
        /// ones arrive as the GetValue replacement number.
        /// </summary>
        public ISpeicherschachtDTO Add(ISpeicherschacht speicherschacht)
        {
            var st = new ConvertList(speicherschacht.Tabelle);

            return new SpeicherschachtDTO(CreateStorage(speicherschacht.Name, (int)speicherschacht.Typ, speicherschacht.Sohlhoehe, speicherschacht.HoeheVollfuellung, GetValue(speicherschacht.Anfangswasserstand),
                GetValue(speicherschacht.Ueberstauflaeche), GetValue(speicherschacht.Exponent), GetValue(speicherschacht.Koeffizient), GetValue(speicherschacht.Konstante), st.Keys, st.Values, st.Count, GetValue(speicherschacht.Verdunstungsfaktor), speicherschacht.Remobilisierung, speicherschacht.RemobilisierungSchwelle));
        }

        /// <summary>
        /// HydrLeitfaehigkeit is passed directly. Laenge, Breite, Hoehe, Durchmesser and the
        /// storage coefficient go through GetValue, so unset dimensions do not arrive as 0.
        /// </summary>
        public IVersickerungselementDTO Add(IVersickerungselement versickerungselement)
        {
            var st = new ConvertList(versickerungselement.Tabelle);

            return new VersickerungselementDTO(CreateSoakaway(versickerungselement.Name, (int)versickerungselement.Typ,
                versickerungselement.Sohlhoehe, versickerungselement.HoeheVollfuellung, GetValue(versickerungselement.Anfangswasserstand),
                versickerungselement.HydrLeitfaehigkeit, GetValue(versickerungselement.Laenge), GetValue(versickerungselement.Breite),
                GetValue(versickerungselement.Hoehe), GetValue(versickerungselement.Durchmesser), GetValue(versickerungselement.Speicherkoeffizient), st.Keys, st.Values, st.Count, GetValue(versickerungselement.Verdunstungsfaktor), versickerungselement.Remobilisierung, versickerungselement.RemobilisierungSchwelle));
        }

        /// <summary>
        /// Schwellenhoehe, Ueberfallbeiwert and Geometrie1 are required values. EndCon, the side
        /// coefficient, the other geometry values, the start position and the travel speed go
        /// through GetValue.
        /// </summary>
        public IWehrDTO Add(IWehr wehr)
        {
            return new WehrDTO(CreateWeir(wehr.Name, (int)wehr.Typ, wehr.SchachtOben, wehr.SchachtUnten, wehr.Schwellenhoehe, wehr.Ueberfallbeiwert,
                wehr.Rueckschlagklappe, GetValue(wehr.EndCon), GetValue(wehr.SeitenUeberfallbeiwert), wehr.Geometrie1, GetValue(wehr.Geometrie2), GetValue(wehr.Geometrie3),
                GetValue(wehr.Geometrie4), wehr.Verfahrbar, GetValue(wehr.Anfangsstellung), GetValue(wehr.Verfahrgeschwindigkeit), wehr.Ereignisbilanzierung, wehr.EreignisGrenzwertEnde, wehr.EreignisGrenzwertAnfang, wehr.EreignisTrenndauer));
        }

        /// <summary>
        /// Only Geometrie2 is nullable here; every other slide value, including the event balancing
        /// settings, is passed directly.
        /// </summary>
        public ISchieberDTO Add(ISchieber schieber)
        {
            return new SchieberDTO(CreateSlide(schieber.Name, schieber.SchachtOben, schieber.SchachtUnten,
                (int)schieber.Profiltyp, schieber.MaximaleHubhoehe, schieber.Verfahrgeschwindigkeit, schieber.Anfangsstellung,
                schieber.Auslassbeiwert, schieber.Geometrie1, GetValue(schieber.Geometrie2), schieber.Verluste, schieber.Ereignisbilanzierung, schieber.EreignisGrenzwertEnde, schieber.EreignisGrenzwertAnfang, schieber.EreignisTrenndauer));
        }

        /// <summary>
        /// The object's Sohlabstand fills the Offset_ parameter of CreateOutlet, and its single
        /// Tabelle becomes the curve arrays.
        /// </summary>
        public IDrosselDTO Add(IDrossel drossel)
        {
            var tz = new ConvertList(drossel.Tabelle);

            return new DrosselDTO(CreateOutlet(drossel.Name, (int)drossel.Typ, drossel.SchachtOben, drossel.SchachtUnten, drossel.Sohlabstand,
                drossel.Rueckschlagklappe, GetValue(drossel.Exponent), GetValue(drossel.Koeffizient), tz.Keys, tz.Values,
                tz.Count, drossel.TypWasserstand, drossel.Ereignisbilanzierung, drossel.EreignisGrenzwertEnde, drossel.EreignisGrenzwertAnfang, drossel.EreignisTrenndauer));
        }

        /// <summary>
        /// Typ and Profiltyp are both cast to int; Oeffnungszeit and Geometrie2 go through
        /// GetValue.
        /// </summary>
        public IGrundSeitenauslassDTO Add(IGrundSeitenauslass auslass)
        {
            return new GrundSeitenauslassDTO(CreateOrifice(auslass.Name, (int)auslass.Typ, auslass.SchachtOben, auslass.SchachtUnten, auslass.Auslassbeiwert, auslass.HoeheUnterkante,
                auslass.Rueckschlagklappe, GetValue(auslass.Oeffnungszeit), (int)auslass.Profiltyp, auslass.Geometrie1, GetValue(auslass.Geometrie2),
                auslass.Ereignisbilanzierung, auslass.EreignisGrenzwertEnde, auslass.EreignisGrenzwertAnfang, auslass.EreignisTrenndauer));
        }

        /// <summary>
        /// Sohlhoehe, Gelaendehoehe and Deckelhoehe are required. The remaining hydraulic values go
        /// through GetValue before the flow table is appended.
        /// </summary>
        public IAbzweigDTO Add(IAbzweig abzweig)
        {
            var tz = new ConvertList(abzweig.Tabelle);

            return new AbzweigDTO(CreateDivider(abzweig.Name, (int)abzweig.Typ, abzweig.Sohlhoehe, abzweig.Gelaendehoehe,
                abzweig.Deckelhoehe, GetValue(abzweig.Ueberstauflaeche), GetValue(abzweig.Anfangswasserstand), GetValue(abzweig.Startdurchfluss),
                GetValue(abzweig.Wehrhoehe), GetValue(abzweig.Ueberfallbeiwert), tz.Keys, tz.Values, tz.Count));
        }

        /// <summary>
        /// Passes only the name and Abklingfaktor; the native int becomes the pollutant DTO ID.
        /// </summary>
        public ISchmutzfrachtDTO Add(ISchmutzfracht fracht)
        {
            return new SchmutzfrachtDTO(CreatePollutant(fracht.Name, fracht.Abklingfaktor));
        }

        /// <summary>
        /// Builds on the conduit argument order of Add(IRohr) and adds MaxRueckfluss through
        /// GetValue, the flag directly, Sollwert through GetValue and Aenderungsmass directly.
        /// </summary>
        public IQReglerDTO Add(IQRegler rohr)
        {
            return new QReglerDTO(CreateQRegler(rohr.Name, rohr.SchachtOben, rohr.SchachtUnten,
                (int)rohr.Profiltyp, rohr.Sonderprofilbezeichnung, rohr.Geometrie1, GetValue(rohr.Geometrie2), GetValue(rohr.Geometrie3), GetValue(rohr.Geometrie4), rohr.Laenge,
                rohr.SohlhoeheOben, rohr.SohlhoeheUnten, rohr.Rauigkeitsansatz, rohr.Rauigkeitsbeiwert, rohr.FaktorTauMin,
                GetValue(rohr.AustrittsverlustBer), GetValue(rohr.EintrittsverlustBer), GetValue(rohr.WandreibungsverlustBer), rohr.Rueckschlagklappe, GetValue(rohr.Anzahl), GetValue(rohr.Anfangsdurchfluss), GetValue(rohr.MaximalerDurchfluss),
                GetValue(rohr.MaxRueckfluss), rohr.MaxRueckflussWieDurchfluss,
                GetValue(rohr.Sollwert), rohr.Aenderungsmass, rohr.Ereignisbilanzierung, rohr.EreignisGrenzwertEnde, rohr.EreignisGrenzwertAnfang, rohr.EreignisTrenndauer));
        }

        /// <summary>
        /// Matches the Q controller call without the two backflow arguments.
        /// </summary>
        public IHReglerDTO Add(IHRegler rohr)
        {
            return new HReglerDTO(CreateHRegler(rohr.Name, rohr.SchachtOben, rohr.SchachtUnten,
                (int)rohr.Profiltyp, rohr.Sonderprofilbezeichnung, rohr.Geometrie1, GetValue(rohr.Geometrie2), GetValue(rohr.Geometrie3), GetValue(rohr.Geometrie4), rohr.Laenge,
                rohr.SohlhoeheOben, rohr.SohlhoeheUnten, rohr.Rauigkeitsansatz, rohr.Rauigkeitsbeiwert, rohr.FaktorTauMin,
                GetValue(rohr.AustrittsverlustBer), GetValue(rohr.EintrittsverlustBer), GetValue(rohr.WandreibungsverlustBer), rohr.Rueckschlagklappe, GetValue(rohr.Anzahl), GetValue(rohr.Anfangsdurchfluss), GetValue(rohr.MaximalerDurchfluss),
                GetValue(rohr.Sollwert), rohr.Aenderungsmass, rohr.Ereignisbilanzierung, rohr.EreignisGrenzwertEnde, rohr.EreignisGrenzwertAnfang, rohr.EreignisTrenndauer));
        }

        /// <summary>
        /// Passes the event balancing settings and the treatment plant values unchanged, with no
        /// GetValue substitution.
        /// </summary>
        public IBauwerkDTO Add(IBauwerk bauwerk)
        {
            return new BauwerkDTO(CreateBauwerk(bauwerk.Name, bauwerk.Ereignisbilanzierung, bauwerk.EreignisGrenzwertEnde, bauwerk.EreignisGrenzwertAnfang, bauwerk.EreignisTrenndauer, bauwerk.IsKlaerwerk, bauwerk.ErforderlichesGesamtvolumen, bauwerk.MischwasserabflussZuKlaeranl));
        }

        /// <summary>
        /// Chooses the native export by runtime type. A profile that also implements
        /// IOffenesSonderprofilZusatz goes to CreateIrregularProfile with its transition and
        /// roughness values; any other profile goes to CreateRegularProfile with zeros and false in
        /// those slots, for example UebergangLinks 0, Rauigkeitsansatz false and NKanal 0.
        /// </summary>
        public ISonderprofilDTO Add(ISonderprofil profil)
        {
            var tz = new ConvertList(profil.Tabelle);

            if (profil is IOffenesSonderprofilZusatz sp)
            {
                return new SonderprofilDTO(CreateIrregularProfile(profil.Name, profil.Geschlossen, profil.Normiert, profil.Profilbreite,
                    profil.Profilhoehe, tz.Keys, tz.Values, tz.Count, GetValue(sp.UebergangLinks), GetValue(sp.UebergangRechts),
                    sp.Rauigkeitsansatz, GetValue(sp.NLinks), GetValue(sp.NRechts), GetValue(sp.NKanal)));
            }
            return new SonderprofilDTO(CreateRegularProfile(profil.Name, profil.Geschlossen, profil.Normiert, profil.Profilbreite,
                profil.Profilhoehe, tz.Keys, tz.Values, tz.Count, 0, 0, false, 0, 0, 0));
        }

        /// <summary>
        /// Copies Faktor element by element into a new double array because the native call needs a
        /// plain array plus its count. An empty Faktor sends a zero-length array and count 0.
        /// </summary>
        public void Add(IZeitmuster pattern)
        {
            var values = new double[pattern.Faktor.Count];

            for (int i = 0; i < pattern.Faktor.Count; ++i)
            {
                values[i] = pattern.Faktor[i];
            }
            CreateTimePattern(pattern.Name, (int)pattern.Typ, values, pattern.Faktor.Count);
        }

        /// <summary>
        /// A null or empty Inhalt creates nothing. Each Environment.NewLine becomes a space, so "IF
        /// a" + NewLine + "THEN b" reaches native code as "IF a THEN b". Any exception from
        /// CreateRule is caught and dropped, so later objects can still be added.
        /// </summary>
        public void Add(IRegel regel)
        {
            if (!string.IsNullOrEmpty(regel.Inhalt))
            {
                try
                {
                    CreateRule(regel.Name, regel.Inhalt.Replace(Environment.NewLine, " "), regel.Prioritaet);
                }
                catch (Exception)
                {
                    // Regelerstellung fehlgeschlagen
                }
            }
        }

        /// <summary>
        /// Tabelle fills the curve arrays and Zeitreihe the time arrays of CreateCurve; nothing is
        /// returned.
        /// </summary>
        public void Add(IKurve kurve)
        {
            var tz = new ConvertList(kurve.Tabelle);

            var tc = new ConvertList(kurve.Zeitreihe);

            CreateCurve(kurve.Name, tz.Keys, tz.Values, tz.Count, tc.Keys, tc.Values, tc.Count);
        }

        /// <summary>
        /// Knoten and Stoff are passed as names, Typ as its int value, and the expression as text.
        /// </summary>
        public IAbwasserbehandlungDTO Add(IAbwasserbehandlung behandlung)
        {
            return new AbwasserbehandlungDTO(CreateTreatment(behandlung.Knoten, (int)behandlung.Typ, behandlung.Stoff, behandlung.Ausdruck));
        }
        #endregion
    }
}
