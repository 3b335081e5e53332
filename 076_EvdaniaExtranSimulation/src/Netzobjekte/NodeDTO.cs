using System;
using System.Runtime.InteropServices;

namespace Evdania.Extran.Simulation.Netzobjekte
{
    /// <summary>
    /// Managed view of one node in the native simulation engine, addressed by the engine's node id.
    /// Some getters read the cached NodeData snapshot, some ask the engine directly, and some
    /// return only a managed copy. Setters go straight to the engine, so a snapshot getter shows
    /// the new value only after GetCurrentData has run again.
    /// </summary>
    internal class NodeDTO : ExtSimDll, IKnotenDTO
    {
        // NodeData: die vbs-Schnittstelle übergibt die Daten bereits aufbereitet, deshalb mit Extran.Types Datentypen.
        // Korrespondierende Struktur im VisualBasic-Code: NodeData. Bei Änderungen auch die Sim_def_vb.txt aktualisieren.
        [StructLayout(LayoutKind.Sequential)]
        private struct NodeData
        {
            /// <summary>
            /// Sequential layout with eleven doubles, in exactly this order, because NodeGetData
            /// fills the struct by position. Adding, removing or reordering a field shifts every
            /// following value, and the engine does not detect it.
            /// </summary>
            public double waterlevel;           // Wasserstand
            /// <summary>
            /// These comments say the VBS interface leaves this field unset, so it may hold
            /// whatever the engine writes or stay zero.
            /// </summary>
            public double inflowExternal;       // (im VBS nicht belegt) Extern zufließende Wassermenge
            public double inflowDryWeather;     // (im VBS nicht belegt) Schmutzwasserzufluss
            public double latFlow;              // lateraler Zufluss
            public double inflowRain;           // Regenzufluss
            /// <summary>
            /// Read back through UeberstauVolumen. Written through SetAditionalImpoundment, so the
            /// new value appears here only after the next snapshot.
            /// </summary>
            public double additionalImpoundment;// zusätzliche externe Einstauvolumen (RISO)
            /// <summary>
            /// Total of all inflows as the engine reports it. It is not summed on the managed side.
            /// </summary>
            public double inflow;               // Summe aller Zuflüsse
            public double volume;               // Volumen
            public double surfArea;             // Oberfläche
            public double outflow;              // Abfluss über Kanten
            /// <summary>
            /// Volume added by the online level adjustment. Read through OnlineAnpassungVolumen.
            /// </summary>
            public double adjustmentVolume;     // Volume auf Grund Onlineanpassung
        }

        /// <summary>
        /// Snapshot refreshed only by GetCurrentData. Until the first call it holds all zeros.
        /// </summary>
        private NodeData data;
        /// <summary>
        /// Managed copy of the last value passed to SetInflowGroundwater. The engine's own value is
        /// never read back.
        /// </summary>
        private double grundwasserzufluss;
        /// <summary>
        /// Managed copies of values sent to the engine. The getters return these, not what the
        /// engine currently holds.
        /// </summary>
        private bool exchangeNodeRiso;
        private double risoInflow;
        private double risoOutflowHorizontal;
        /// <summary>
        /// Engine node id. It stays 0 until Set assigns it, so every native call before that
        /// addresses id 0.
        /// </summary>
        protected int id;

        // ReSharper disable InconsistentNaming

        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void NodeGetData(int id_, ref NodeData data);

        /// <summary>
        /// The ponded area is read and written live through the engine, not through the snapshot.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetPondedArea", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetPondedArea(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeSetPondedArea", CallingConvention = CallingConvention.Cdecl)]
        static extern void SetPondedArea(int id_, double value_);

        /// <summary>
        /// Read live on every access. Each property that wraps a direct engine getter makes one
        /// native call per read.
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern double NodeGetSinglePipeVelocity(int id_);
        
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern double NodeGetNodeArea1d(int id_);

        /// <summary>
        /// Writes to the engine only. Wasserstand keeps returning the snapshot value until the next
        /// GetCurrentData.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "NodeSetWaterLevel", CallingConvention = CallingConvention.Cdecl)]
        static extern void SetWaterLevel(int id_, double value_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeSetLatFlow", CallingConvention = CallingConvention.Cdecl)]
        static extern void SetLatFlow(int id_, double value_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetMaxLatFlow", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetMaxLatFlow(int id_);

        /// <summary>
        /// The *Date entry points return OLE Automation dates as doubles. The wrapping properties
        /// convert them with DateTime.FromOADate.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetMaxLatFlowDate", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetMaxLatFlowDate(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetMaxInflow", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetMaxInflow(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetMaxInflowDate", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetMaxInflowDate(int id_);

        /// <summary>
        /// index_ selects the pollutant. It is passed through unchecked, so its valid range is
        /// whatever the engine accepts.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetQual", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetQual(int id_, int index_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeSetQual", CallingConvention = CallingConvention.Cdecl)]
        static extern void SetQual(int id_, int index_, double value_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeSetInflowExternal", CallingConvention = CallingConvention.Cdecl)]
        static extern void SetInflowExternal(int id_, double value_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeSetInflowRain", CallingConvention = CallingConvention.Cdecl)]
        static extern void SetInflowRain(int id_, double value_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeSetInflowGroundwater", CallingConvention = CallingConvention.Cdecl)]
        static extern void SetInflowGroundwater(int id_, double value_);

        /// <summary>
        /// Sets the groundwater level for the groundwater coupling. The resulting exchange flow is
        /// read through NodeGetGrundwasserkopplungZufluss.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "NodeSetGrundwasserkopplung", CallingConvention = CallingConvention.Cdecl)]
        static extern void SetGrundwasserkopplung(int id_, double waterLevel_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetGrundwasserkopplungZufluss", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetGrundwasserkopplungZufluss(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeSetQualExternal", CallingConvention = CallingConvention.Cdecl)]
        static extern void SetQualExternal(int id_, int index_, double value_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeSetQualRain", CallingConvention = CallingConvention.Cdecl)]
        static extern void SetQualRain(int id_, int index_, double value_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeSetQualDry", CallingConvention = CallingConvention.Cdecl)]
        static extern void SetQualDry(int id_, int index_, double value_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeSetInflowDryWeather", CallingConvention = CallingConvention.Cdecl)]
        static extern void SetInflowDryWeather(int id_, double value_);

        /// <summary>
        /// The native entry point is spelled "Aditional". EntryPoint must match that spelling
        /// exactly, or the lookup fails with EntryPointNotFoundException on first call.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "NodeSetAditionalImpoundment", CallingConvention = CallingConvention.Cdecl)]
        static extern void SetAditionalImpoundment(int id_, double value_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetMaxPondedVol", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetMaxPondedVol(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetMaxPondedVolDate", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetMaxPondedVolDate(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetMaxWaterLevel", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetMaxWaterLevel(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetMaxWaterLevelDate", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetMaxWaterLevelDate(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetTimeSurcharged", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetTimeSurcharged(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetTimeFlooded", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetTimeFlooded(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetTotLatFlow", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetTotLatFlow(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetFullVolume", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetFullVolume(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetSumInflow", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetSumInflow(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetSumOutflow", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetSumOutflow(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetVolumeError", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetVolumeError(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetMinQual", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetMinQual(int id_, int index_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetMaxQual", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetMaxQual(int id_, int index_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetMeanQual", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetMeanQual(int id_, int index_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetMeanQualNet", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetMeanQualNet(int id_, int index_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetMeanQual85", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetMeanQual85(int id_, int index_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetMeanQual85Net", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetMeanQual85Net(int id_, int index_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetDischargeLoad", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetDischargeLoad(int id_, int index_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetDischargeLoadOverflow", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetDischargeLoadOverflow(int id_, int index_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetDischargeLoadBalance", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetDischargeLoadBalance(int id_, int index_, int category_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetTimeCourantCritical", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetTimeCourantCritical(int id_);

        /// <summary>
        /// No MarshalAs is given, so the bool is marshalled as a 4-byte Win32 BOOL, which is the
        /// P/Invoke default.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "NodeSetExchangeNodeRiso", CallingConvention = CallingConvention.Cdecl)]
        static extern void SetExchangeNodeRiso(int id_, bool value_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeSetExchangeNodeRisoInflow", CallingConvention = CallingConvention.Cdecl)]
        static extern void SetExchangeNodeRisoInflow(int id_, double value_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeSetExchangeNodeRisoOutflowHorizontal", CallingConvention = CallingConvention.Cdecl)]
        static extern void SetExchangeNodeRisoOutflowHorizontal(int id_, double value_);
        
        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetExchangeNodeRisoInflow", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetExchangeNodeRisoInflow(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeSetExchangeNodeRisoWaterLevel", CallingConvention = CallingConvention.Cdecl)]
        static extern void SetExchangeNodeRisoWaterLevel(int id_, double value_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetExchangeNodeRisoWaterLevel", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetExchangeNodeRisoWaterLevel(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetExchangeNodeRisoOverflow", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetExchangeNodeRisoOverflow(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetExchangeNodeRisoBilanzIn", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetExchangeNodeRisoBilanzIn(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetExchangeNodeRisoBilanzOut", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetExchangeNodeRisoBilanzOut(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetExchangeNodeRisoBilanzOutNetMin", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetExchangeNodeRisoBilanzOutNetMin(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetExchangeNodeRisoBilanzOutNetMax", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetExchangeNodeRisoBilanzOutNetMax(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetExchangeNodeRisoOutflow", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetExchangeNodeRisoOutflow(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetExchangeNodeRisoBilanzInExternal", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetExchangeNodeRisoBilanzInExternal(int id_);

        /// <summary>
        /// The external balance values are read and written live. No managed copy is kept for them.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "NodeSetExchangeNodeRisoBilanzInExternal", CallingConvention = CallingConvention.Cdecl)]
        static extern void SetExchangeNodeRisoBilanzInExternal(int id_, double value_);
        
        [DllImport("ExtranSim.dll", EntryPoint = "NodeGetExchangeNodeRisoBilanzOutExternal", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetExchangeNodeRisoBilanzOutExternal(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "NodeSetExchangeNodeRisoBilanzOutExternal", CallingConvention = CallingConvention.Cdecl)]
        static extern void SetExchangeNodeRisoBilanzOutExternal(int id_, double value_);

        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void NodeAdjustWaterLevel(int id_, double value_);

        /// <summary>
        /// The options are passed as separate doubles in this order. Swapping arguments here
        /// compiles but silently changes their meaning in the engine.
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void NodeAdjustWaterLevelWithOptions(int id_, double value_,
            double maxMeasurementAgeSeconds_, double minimumMeasurementWeight_, double fadeOutDurationSeconds_,
            double waterlevelAdjustmentGain_);

        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void NodeStartFadeWaterLevel(int id_, double value_); 

        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void NodeStopAdjustWaterLevel(int id_);

        /// <summary>
        /// Named validate so that the public Validate method can wrap it.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "NodeValidate", CallingConvention = CallingConvention.Cdecl)]
        static extern void validate(int id_);

        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void NodeSetInvertElevation(int id_, double value_);

        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern double NodeGetInvertElevation(int id_);

        /// <summary>
        /// Takes no node id. The value is engine-wide and identical for every node.
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetMinSurfArea();

        // ReSharper restore InconsistentNaming

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public NodeDTO()
        {
            // Explicit zeroed snapshot. Snapshot getters return 0 until GetCurrentData is called.
            data = new NodeData();
        }

        /// <summary>
        /// Gibt den Wasserstand zurück bzw. setzt diesen.
        /// </summary>
        public double Wasserstand
        {
            get
            {
                // Snapshot value. After a set it stays stale until GetCurrentData.
                return data.waterlevel;
            }
            set
            {
                // Sent to the engine immediately. The snapshot is not updated.
                SetWaterLevel(id, value);
            }
        }

        /// <summary>
        /// Gibt den aktuellen Durchfluss zurück bzw. setzt diesen.
        /// </summary>
        public double AktuellerDurchfluss
        {
            get
            {
                // Returns the lateral flow from the snapshot, while the setter writes the lateral
                // flow to the engine.
                return data.latFlow;
            }
            set
            {
                SetLatFlow(id, value);
            }
        }

        /// <summary>
        /// Gibt den maximalen Durchfluss zurück.
        /// </summary>
        public virtual double MaximalerDurchfluss
        {
            get
            {
                // Maximum inflow over the run, read live from the engine. Derived types may
                // override it.
                return GetMaxInflow(id);
            }
        }

        /// <summary>
        /// Gibt den Zeitpunkt des maximalen Durchflusses zurück.
        /// </summary>
        public virtual DateTime ZeitpunktMaximalerDurchfluss
        {
            // FromOADate counts days from 30 Dec 1899. For example, 1.5 becomes 31 Dec 1899 12:00.
            // Values outside the OLE date range throw ArgumentException.
            get
            {
                // Zeitkonvertierung
                return DateTime.FromOADate(GetMaxInflowDate(id));
            }
        }

        /// <summary>
        /// Gibt den externen Zufluss an bzw. setzt diesen.
        /// </summary>
        public double ExternerZufluss
        {
            get
            {
                // Snapshot value. The setter is not reflected here before the next GetCurrentData.
                return data.inflowExternal;
            }
            set
            {
                SetInflowExternal(id, value);
            }
        }

        /// <summary>
        /// Gibt den Trockenwetterzufluss an bzw. setzt diesen.
        /// </summary>
        public double TrockenwetterZufluss
        {
            get
            {
                return data.inflowDryWeather;
            }
            set
            {
                SetInflowDryWeather(id, value);
            }
        }

        /// <summary>
        /// Gibt den Oberflächenzufluss an bzw. setzt diesen.
        /// </summary>
        public double Oberflaechenzufluss
        {
            get
            {
                return data.inflowRain;
            }
            set
            {
                SetInflowRain(id, value);
            }
        }

        /// <summary>
        /// Gibt den Grundwasserzufluss an bzw. setzt diesen.
        /// </summary>
        public double Grundwasserzufluss
        {
            get
            {
                // Returns the last value set through this property, not the engine's current
                // state. It is 0 until first set.
                return grundwasserzufluss;
            } 
            set
            {
                // The cache is written before the native call. If that call throws, the getter
                // still reports the new value.
                grundwasserzufluss = value;
                SetInflowGroundwater(id, value);
            }
        }

        /// <summary>
        /// Setzt den Grundwasserwasserstand bei der Grundwasserankopplung an bzw. setzt diesen.
        /// </summary>
        public double GrundwasserkopplungWasserstand
        {
            // Write-only. There is no getter for the coupling water level.
            set
            {
                SetGrundwasserkopplung(id, value);
            }
        }

        /// <summary>
        /// Gibt den Zufluss von der Grundwasserankopplung zurück.
        /// </summary>
        public double GrundwasserkopplungZufluss
        {
            get
            {
                // Read live from the engine, as the result of the level set through
                // GrundwasserkopplungWasserstand.
                return GetGrundwasserkopplungZufluss(id);
            }
        }

        /// <summary>
        /// Gibt das Überstauvolumen an bzw. setzt es.
        /// </summary>
        public virtual double UeberstauVolumen
        {
            get
            {
                // The getter reads additionalImpoundment from the snapshot, so a value set here
                // shows up only after GetCurrentData.
                return data.additionalImpoundment;
            }
            set
            {
                SetAditionalImpoundment(id, value);
            }
        }

        /// <summary>
        /// Gibt den maximalen Wasserstand zurück.
        /// </summary>
        public double MaximalerWasserstand
        {
            get
            {
                return GetMaxWaterLevel(id);
            }
        }

        /// <summary>
        /// Gibt den Zeitpunkt des maximalen Überstauvolumens zurück.
        /// </summary>
        public DateTime ZeitpunkMaximalesUeberstauVolumen
        {
            // Same OLE date conversion as ZeitpunktMaximalerDurchfluss, here for the time of the
            // maximum ponded volume.
            get
            {
                // Zeitkonvertierung
                return DateTime.FromOADate(GetMaxPondedVolDate(id));
            }
        }

        /// <summary>
        /// Gibt den maximales Überstauvolumen an.
        /// </summary>
        public double MaximalesUeberstauVolumen
        {
            get
            {
                return GetMaxPondedVol(id);
            }
        }

        /// <summary>
        /// Gibt den Zeitpunkt des maximalen Wasserstands zurück.
        /// </summary>
        public DateTime ZeitpunktMaximalerWasserstand
        {
            get
            {
                // Zeitkonvertierung
                return DateTime.FromOADate(GetMaxWaterLevelDate(id));
            }
        }

        /// <summary>
        /// Gibt die Dauer des rohrüberfüllung zurück.
        /// </summary>
        public double Einstaudauer
        {
            // Surcharge duration in the engine's time unit, read live.
            get
            {
                return GetTimeSurcharged(id);
            }
        }

        /// <summary>
        /// Gibt die Dauer des Überstaus zurück.
        /// </summary>
        public double Ueberstaudauer
        {
            get
            {
                return GetTimeFlooded(id);
            }
        }

        /// <summary>
        /// Gibt die lateralen Zuflüsse mit Werten größer 0 zurück.
        /// </summary>
        public double AbflussvolumenSumme
        {
            get
            {
                // Total of lateral inflow, read live from the engine.
                return GetTotLatFlow(id);
            }
        }

        /// <summary>
        /// Gibt das maximale Kapazitätsvolumen zurück.
        /// </summary>
        public double MaximaleKapazitaet
        {
            get
            {
                return GetFullVolume(id);
            }
        }

        /// <summary>
        /// Gibt den Zufluss zurück.
        /// </summary>
        public double Zufluss
        {
            get
            {
                // Snapshot values. They are current only as of the last GetCurrentData.
                return data.inflow;
            }
        }

        /// <summary>
        /// Gibt das Volumen zurück.
        /// </summary>
        public double Volumen
        {
            get
            {
                return data.volume;
            }
        }

        /// <summary>
        /// Gibt die Überstaufläche zurück bzw. setzt diese.
        /// </summary>
        public double Ueberstauflaeche
        {
            get
            {
                // Unlike most settable properties, this one reads back live, so a set is visible
                // immediately.
                return GetPondedArea(id);
            }
            set
            {
                SetPondedArea(id, value);
            }
        }

        /// <summary>
        /// Gibt die Oberfläche zurück.
        /// </summary>
        public double Oberflaeche
        {
            get
            {
                return data.surfArea;
            }
        }

        /// <summary>
        /// Gibt den aktuellen Abfluss zurück.
        /// </summary>
        public double AktuellerAbfluss
        {
            get
            {
                return data.outflow;
            }
        }

        /// <summary>
        /// Gibt die Anzahl der zeitkritischen Kanten zurück.
        /// </summary>
        public double AnzahlZeitkritisch
        {
            get
            {
                // The engine returns a double even though it represents a count.
                return GetTimeCourantCritical(id);
            }
        }

        /// <summary>
        /// Gibt die Summe der Zuflüsse zurück.
        /// </summary>
        public double SummeZufluss
        {
            get
            {
                return GetSumInflow(id);
            }
        }

        /// <summary>
        /// Gibt die Summe der zur Anpassung hinzugefügten Volumen zurück.
        /// </summary>
        public double OnlineAnpassungVolumen
        {
            get
            {
                return data.adjustmentVolume;
            }
        }

        /// <summary>
        /// Gibt die Summe der Abflüsse zurück.
        /// </summary>
        public double SummeAbfluss
        {
            get
            {
                return GetSumOutflow(id);
            }
        }

        /// <summary>
        /// Gibt das Volumenfehler zurück.
        /// </summary>
        public double Volumenfehler
        {
            get
            {
                return GetVolumeError(id);
            }
        }

        /// <summary>
        /// Gibt an, ob ein Austauschknoten eines gekoppelten Systems ist (vom Typ RISO).
        /// </summary>
        public bool ExchangeNodeRiso
        {
            get
            {
                // Managed copy of the flag. The engine's value is never read back.
                return exchangeNodeRiso;
            }
            set
            {
                // The cache is written before the native call. If that call throws, the getter
                // still reports the new flag.
                exchangeNodeRiso = value;
                SetExchangeNodeRiso(id, value);
            }
        }

        /// <summary>
        /// Gibt bzw. setzt den Austauschknotens Zufluss für ein gekoppeltes System.
        /// </summary>
        public double ExchangeNodeRisoInflow
        {
            get
            {
                return risoInflow;
            }
            set
            {
                // The native call comes first, so the cache changes only if the engine accepted
                // the value without throwing.
                SetExchangeNodeRisoInflow(id, value);
                risoInflow = value;
            }
        }

        /// <summary>
        /// Gibt bzw. setzt den Austauschknotens horizontalen Ausfluss für ein gekoppeltes System.
        /// </summary>
        public double ExchangeNodeRisoOutflowHorizontal
        {
            get
            {
                return risoOutflowHorizontal;
            }
            set
            {
                // Same order as ExchangeNodeRisoInflow: engine first, then the managed copy.
                SetExchangeNodeRisoOutflowHorizontal(id, value);
                risoOutflowHorizontal = value;
            }
        }

        /// <summary>
        /// Gibt den Austauschknotens Wasserstand für ein gekoppeltes System.
        /// </summary>
        public double ExchangeNodeRisoWaterLevel
        {
            get
            {
                // Read live, unlike the inflow and outflow properties above, which return managed
                // copies.
                return GetExchangeNodeRisoWaterLevel(id);
            }
            set
            {
                SetExchangeNodeRisoWaterLevel(id, value);
            }
        }

        /// <summary>
        /// Gibt die mittlere Fließgeschwindigkeit der zuführenden Kante bei einer Kante.
        /// </summary>
        public double SinglePipeVelocity
        {
            get
            {
                return NodeGetSinglePipeVelocity(id);
            }
        }

        /// <summary>
        /// Gibt bei RISO Austauschknoten die 1D-Oberfläche zurück.
        /// </summary>
        public double NodeArea1d
        {
            get
            {
                return NodeGetNodeArea1d(id);
            }
        }

        /// <summary>
        /// Gibt den Austauschknotens Überlauf für ein gekoppeltes System zurück.
        /// </summary>
        public double ExchangeNodeRisoOverflow
        {
            get
            {
                return GetExchangeNodeRisoOverflow(id);
            }
        }

        /// <summary>
        /// Gibt den Austauschknotens Ausfluss für ein gekoppeltes System zurück.
        /// </summary>
        public double ExchangeNodeRisoOutflow
        {
            get
            {
                return GetExchangeNodeRisoOutflow(id);
            }
        }

        /// <summary>
        /// Gibt den Austauschknotens Bilanzzufluss (brutto) für ein gekoppeltes System zurück.
        /// </summary>
        public double ExchangeNodeRisoBilanzIn
        {
            get
            {
                return GetExchangeNodeRisoBilanzIn(id);
            }
        }

        /// <summary>
        /// Gibt bzw. setzt den Austauschknoten zusätzlichen Bilanzzufluss (brutto, externe Schicht) zurück.
        /// </summary>
        public double ExchangeNodeRisoBilanzInExternal
        {
            get
            {
                return GetExchangeNodeRisoBilanzInExternal(id);
            }
            set
            {
                SetExchangeNodeRisoBilanzInExternal(id, value);
            }
        }

        /// <summary>
        /// Gibt bzw. setzt die Austauschknoten zusätzlichen Bilanzausfluß (brutto, externe Schicht) zurück.
        /// </summary>
        public double ExchangeNodeRisoBilanzOutExternal
        {
            get
            {
                return GetExchangeNodeRisoBilanzOutExternal(id);
            }
            set
            {
                SetExchangeNodeRisoBilanzOutExternal(id, value);
            }
        }

        /// <summary>
        /// Held only in managed code. No native call reads or writes this value.
        /// </summary>
        private double m_exchangeNodeRisoDirectManholeInflowExternal;
        /// <summary>
        /// Gibt den DirektDMHZufluss (extern) für ein gekoppeltes System zurück.
        /// </summary>
        public double ExchangeNodeRisoDirectManholeInflowExternal
        {
            get
            {
                return m_exchangeNodeRisoDirectManholeInflowExternal;
            }
            set
            {
                m_exchangeNodeRisoDirectManholeInflowExternal = value;
            }
        }

        /// <summary>
        /// Held only in managed code. No native call reads or writes this value.
        /// </summary>
        private double m_exchangeNodeRisoDirectManholeOutflowExternal;
        /// <summary>
        /// Gibt den DirektDMHAbfluss (extern) für ein gekoppeltes System zurück.
        /// </summary>
        public double ExchangeNodeRisoDirectManholeOutflowExternal
        {
            get
            {
                return m_exchangeNodeRisoDirectManholeOutflowExternal;
            }
            set
            {
                m_exchangeNodeRisoDirectManholeOutflowExternal = value;
            }
        }

        /// <summary>
        /// Gibt den Austauschknoten Bilanzausfluß (brutto) für ein gekoppeltes System zurück.
        /// </summary>
        public double ExchangeNodeRisoBilanzOut
        {
            get
            {
                return GetExchangeNodeRisoBilanzOut(id);
            }
        }

        /// <summary>
        /// Gibt den Austauschknoten Bilanzausfluß (netto, minimal) für ein gekoppeltes System zurück.
        /// </summary>
        public double ExchangeNodeRisoBilanzOutNetMin
        {
            get
            {
                return GetExchangeNodeRisoBilanzOutNetMin(id);
            }
        }

        /// <summary>
        /// Gibt den Austauschknoten Bilanzausfluß (netto, maximal) für ein gekoppeltes System zurück.
        /// </summary>
        public double ExchangeNodeRisoBilanzOutNetMax
        {
            get
            {
                return GetExchangeNodeRisoBilanzOutNetMax(id);
            }
        }

        /// <summary>
        /// Setzt den Stoffkonzentration des Knotens mit dem angegebenen Index.
        /// </summary>
        /// <param name="index">Index des Stoffs</param>
        /// <param name="value">Stoffkonzentration</param>
        public void StoffkonzentrationSet(int index, double value)
        {
            // index is not range-checked here. An invalid index goes straight to the engine.
            SetQual(id, index, value);
        }

        /// <summary>
        /// Gibt den Stoffkonzentration des Knotens mit dem angegebenen Index zurück.
        /// </summary>
        /// <param name="index">Index des Stoffs</param>
        /// <returns>Stoffkonzentration</returns>
        public double StoffkonzentrationGet(int index)
        {
            return GetQual(id, index);
        }

        /// <summary>
        /// Gibt der minimale Stoffkonzentration des Knotens mit dem angegebenen Index zurück.
        /// </summary>
        /// <param name="index">Index des Stoffs</param>
        /// <returns>Stoffkonzentration</returns>
        public double StoffkonzentrationMinGet(int index)
        {
            return GetMinQual(id, index);
        }

        /// <summary>
        /// Gibt der maximale Stoffkonzentration des Knotens mit dem angegebenen Index zurück.
        /// </summary>
        /// <param name="index">Index des Stoffs</param>
        /// <returns>Stoffkonzentration</returns>
        public double StoffkonzentrationMaxGet(int index)
        {
            return GetMaxQual(id, index);
        }

        public double Mittelkonzentration(int index) { return GetMeanQual(id, index); }
        public double MittelkonzentrationNetto(int index) { return GetMeanQualNet(id, index); }
        public double Mittelkonzentration85(int index) { return GetMeanQual85(id, index); }
        public double Mittelkonzentration85Netto(int index) { return GetMeanQual85Net(id, index); }
        public double Abgabefracht(int index) { return GetDischargeLoad(id, index); }
        public double AbgabefrachtUeberlauf(int index) { return GetDischargeLoadOverflow(id, index); }
        public double AbgabefrachtProtokoll(int index, int kategorie) { return GetDischargeLoadBalance(id, index, kategorie); }

        /// <summary>
        /// Setzt die Gütekonzentration des zufließenden externen Abwasser für den angegebenen Index.
        /// </summary>
        /// <param name="index">Index des Stoffs</param>
        /// <param name="value">Konzentration[mg/l]</param>
        public void ExternGueteKonzentrationSet(int index, double value)
        {
            // The three Güte setters set the concentration for one inflow type each: external,
            // surface runoff and dry weather.
            SetQualExternal(id, index, value);
        }

        /// <summary>
        /// Setzt die Gütekonzentration des zufließenden Oberflächenabflusses.
        /// für den angegebenen Index.
        /// </summary>
        /// <param name="index">Index des Stoffs</param>
        /// <param name="value">Konzentration[mg/l]</param>
        public void OberflaecheGueteKonzentrationSet(int index, double value)
        {
            SetQualRain(id, index, value);
        }

        /// <summary>
        /// Setzt die Gütekonzentration des Oberflächenabflusses bei Trockenwetter
        /// für den angegebenen Index.
        /// </summary>
        /// <param name="index">Index des Stoffs</param>
        /// <param name="value">Konzentration[mg/l]</param>
        public void TrockenwetterGueteKonzentrationSet(int index, double value)
        {
            SetQualDry(id, index, value);
        }

        /// <summary>
        /// Validiert den Knoten.
        /// </summary>
        /// <remarks>
        /// Wirft eine InvalidModellDataExeption im Fehlerfall.
        /// </remarks>
        public void Validate()
        {
            // Any error is raised by the engine call, not by a managed check.
            validate(id);
        }

        /// <summary>
        /// Setzt interne Variablen.
        /// </summary>
        /// <param name="id_">Id des Knoten.</param>
        private void Set(int id_)
        {
            // Private and the only place that assigns id after construction, so it must run before
            // any other member is used.
            id = id_;
        }

        /// <summary>
        /// Ruft die letztgültigen Daten in der Simulation ab.
        /// </summary>
        public void GetCurrentData()
        {
            // Copies the engine's current node state into the snapshot. The snapshot getters only
            // change through this call.
            NodeGetData(id, ref data);
        }

        /// <summary>
        /// Wendet einen Wasserstand für die Onlineanpassung an.
        /// </summary>
        /// <param name="wasserstand">Vorgabewasserstand</param>
        public void OnlineAnpassung(double wasserstand)
        {
            // Plain adjustment without options. Use the overload with OnlineAdjustmentOptions when
            // age, weight, fade-out or gain must be controlled.
            NodeAdjustWaterLevel(id, wasserstand);
           
        }

        /// <summary>
        /// Wendet einen Wasserstand für die Onlineanpassung an (mit Bewertung und Ausblendung).
        /// </summary>
        /// <param name="wasserstand">Vorgabewasserstand</param>
        /// <param name="options">Optionen für die Anpassung</param>
        public void OnlineAnpassung(double wasserstand, OnlineAdjustmentOptions options)
        {
            // Checked before options.Validate so that null produces ArgumentNullException instead
            // of a NullReferenceException.
            if (options == null)
                throw new ArgumentNullException("options");

            // Runs before the native call, so options that fail their own validation never reach
            // the engine.
            options.Validate();

            NodeAdjustWaterLevelWithOptions(id, wasserstand,
                options.MaxMeasurementAgeSeconds, options.MinimumMeasurementWeight, options.FadeOutDurationSeconds,
                options.WaterlevelAdjustmentGain);
        }


        /// <summary>
        /// Wendet einen Wasserstand für die Onlineanpassung mit Ausblendung an.
        /// </summary>
        /// <param name="wasserstand">Vorgabewasserstand</param>
        public void OnlineAnpassungMitAusblendung(double wasserstand)
        {
            // Starts a fading adjustment toward wasserstand, in contrast to the immediate
            // adjustment in OnlineAnpassung.
            NodeStartFadeWaterLevel(id, wasserstand);
        }

        /// <summary>
        /// Beendet die Wirkung einer laufenden Onlineanpassung.
        /// </summary>
        public void OnlineAnpassungStop()
        {
            // Ends the effect of any running adjustment on this node.
            NodeStopAdjustWaterLevel(id);
        }

        /// <summary>
        /// Kleinste zulässige Oberfläche in m².
        /// </summary>
        public double MinSurfArea => GetMinSurfArea();

        /// <summary>
        /// Die Kapazität des freien Einstaubereiches (Einstauvolumen + im Addition-Spezial-Modus Schmutz- und Regenabfluss aus der 1D-Kanalhydraulik).
        /// </summary>
        public double ExchangeNodeFreeManholeVolume
        {
            get 
            {
                return -9999999.0;
            }
        }

    }
}
