/*
 * Wraps one native link in ExtranSim.dll, addressed by the protected id that Set or a subclass
 * constructor assigns. State arrives in two ways. GetCurrentData copies a block of current values
 * into the private data snapshot through LinkGetData, and the flow, volume, water level, velocity,
 * Froude, load, flow class and backwater-ratio properties read only that snapshot. Maxima, event
 * figures, quality values and the setting call the native library on every access. Every setter
 * writes straight to the native side, so a snapshot-backed property keeps its old value until
 * GetCurrentData runs again.
 */
using System;

namespace Evdania.Extran.Simulation.Netzobjekte
{
    using global::System.Runtime.InteropServices;

    internal class LinkDTO : ExtSimDll
    {
        /// <summary>
        /// Snapshot from the last LinkGetData call. It is all zeros from the constructor until
        /// GetCurrentData first runs.
        /// </summary>
        LinkData data;

        /// <summary>
        /// Native key. It is 0 until Set or a subclass constructor assigns it, so calls made before
        /// then pass id 0.
        /// </summary>
        protected int id;

        /// <summary>
        /// Passing data by ref hands the native function a pointer, so it writes the values into
        /// the managed struct.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetData", CallingConvention = CallingConvention.Cdecl)]
        private static extern void LinkGetData(int id_, ref LinkData data);

        /// <summary>
        /// Field order and types must match the native struct exactly, because C# structs default
        /// to sequential layout and the native side writes by offset. With default packing, the
        /// eight doubles take offsets 0 to 63 and flowClass sits at 64. Four padding bytes follow,
        /// so rueckstauverhaeltnis starts at 72 and the struct is 80 bytes.
        /// </summary>
        private struct LinkData
        {
            public double flow;
            public double volume;
            public double velocity;
            public double waterlevel;
            public double waterlevelUp;
            public double waterlevelDown;
            public double froude;
            public double load;
            public int flowClass;
            public double rueckstauverhaeltnis;
        }

        [DllImport("ExtranSim.dll", EntryPoint = "LinkSetFlow", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetFlow(int id_, double value_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkSetVolume", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetVolume(int id_, double value_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkSetWaterLevel", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetWaterLevel(int id_, double value_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetSetting", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetSetting(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkSetSetting", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetSetting(int id_, double value_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetUseLocalRules", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool GetUseLocalRules(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkSetUseLocalRules", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetUseLocalRules(int id_, bool value_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetMaxWaterLevel", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetMaxWaterLevel(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetMaxVeloc", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetMaxVeloc(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetMaxFroude", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetMaxFroude(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetMaxFlow", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetMaxFlow(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetFlowDepth", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetFlowDepth(int id_, double depth);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetVelocDepth", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetVelocDepth(int id_, double depth);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetMaxVelocDate", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetMaxVelocDate(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetMaxFlowDate", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetMaxFlowDate(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetMaxWaterLevelUp", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetMaxWaterLevelUp(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetMaxWaterLevelDown", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetMaxWaterLevelDown(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetMaxWaterLevelUpDate", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetMaxWaterLevelUpDate(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetMaxWaterLevelDownDate", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetMaxWaterLevelDownDate(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetTimeFlow", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetTimeFlow(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetTimeVolume", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetTimeVolume(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetQual", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetQual(int id_, int index_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkSetQual", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetQual(int id_, int index_, double value_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetTimeCourantCritical", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetTimeCourantCritical(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetRueckstauverhaeltnisMin", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetRueckstauverhaeltnisMin(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetFlowTurns", CallingConvention = CallingConvention.Cdecl)]
        private static extern int GetFlowTurns(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetLength", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetLength(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkValidate", CallingConvention = CallingConvention.Cdecl)]
        private static extern void validate(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetInEvent", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool GetInEvent(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetEventVolume", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetEventVolume(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetEventFlow", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetEventFlow(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetEventStart", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetEventStart(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetEventEnd", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetEventEnd(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetEventCount", CallingConvention = CallingConvention.Cdecl)]
        private static extern int GetEventCount(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkSetEventCount", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetEventCount(int id_, int value_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetEventMassQual", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetEventMassQual(int id_, int index_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetMassQual", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetMassQual(int id_, int index_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkGetDischargeLoad", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetDischargeLoad(int id_, int index_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkCalculateFlow", CallingConvention = CallingConvention.Cdecl)]
        private static extern double CalculateFlow(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "LinkSetHotstart", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetHotstart(int id_, double value_);

        /// <summary>
        /// The getter reads the snapshot from the last GetCurrentData, while the setter goes
        /// straight to native code. Assigning 2.0 and reading back therefore returns the old
        /// snapshot value until the next refresh.
        /// </summary>
        public double Durchfluss { get { return data.flow; } set { SetFlow(id, value); } }
        public double Volumen { get { return data.volume; } set { SetVolume(id, value); } }
        /// <summary>
        /// Same split as Durchfluss: snapshot read, native write.
        /// </summary>
        public double Wasserstand { get { return data.waterlevel; } set { SetWaterLevel(id, value); } }
        /// <summary>
        /// Both directions go to the native setting on every access, unlike the snapshot
        /// properties. It is virtual so a subclass can route it to other entry points.
        /// </summary>
        public virtual double Status { get { return GetSetting(id); } set { SetSetting(id, value); } }
        /// <summary>
        /// Maxima are read live from the native library on each access, not from the snapshot.
        /// </summary>
        public double MaximalerWasserstand { get { return GetMaxWaterLevel(id); } }
        public double MaximaleGeschwindigkeit { get { return GetMaxVeloc(id); } }
        public double MaximaleFroudeZahl { get { return GetMaxFroude(id); } }
        public double MaximalerDurchfluss { get { return GetMaxFlow(id); } }
        /// <summary>
        /// Timestamp doubles are OLE Automation dates, with whole days plus a fractional time of
        /// day, so 0.5 is noon. FromOADate throws ArgumentException if the native value is out of
        /// range.
        /// </summary>
        public DateTime ZeitpunktMaximaleGeschwindigkeit { get { return DateTime.FromOADate(GetMaxVelocDate(id)); } }
        public DateTime ZeitpunktMaximalerDurchfluss { get { return DateTime.FromOADate(GetMaxFlowDate(id)); } }
        /// <summary>
        /// Geschwindigkeit through WasserstandUnten read only the snapshot and have no setter.
        /// </summary>
        public double Geschwindigkeit { get { return data.velocity; } }
        public double Froude { get { return data.froude; } }
        public double Auslastung { get { return data.load; } }
        public double WasserstandOben { get { return data.waterlevelUp; } }
        public double WasserstandUnten { get { return data.waterlevelDown; } }
        public double MaximalerWasserstandOben { get { return GetMaxWaterLevelUp(id); } }
        public double MaximalerWasserstandUnten { get { return GetMaxWaterLevelDown(id); } }
        public DateTime ZeitpunktMaximalerWasserstandOben { get { return DateTime.FromOADate(GetMaxWaterLevelUpDate(id)); } }
        public DateTime ZeitpunktMaximalerWasserstandUnten { get { return DateTime.FromOADate(GetMaxWaterLevelDownDate(id)); } }
        /// <summary>
        /// Read live on each access, like the maxima.
        /// </summary>
        public double GanglinieDauer { get { return GetTimeFlow(id); } }
        public double GanglinieVolumen { get { return GetTimeVolume(id); } }
        public double AnzahlZeitkritisch { get { return GetTimeCourantCritical(id); } }
        public double RueckstauverhaeltnisMin { get { return GetRueckstauverhaeltnisMin(id); } }
        /// <summary>
        /// FlowClass and Rueckstauverhaeltnis also come only from the snapshot.
        /// </summary>
        public int FlowClass { get { return data.flowClass; } }
        public double Rueckstauverhaeltnis { get { return data.rueckstauverhaeltnis; } }
        public int StabilitaetsIndex { get { return GetFlowTurns(id); } }
        /// <summary>
        /// Virtual so derived link types can supply their own length.
        /// </summary>
        public virtual double LaengeSimulation { get { return GetLength(id); } }
        /// <summary>
        /// Event figures are read live. EreignisAnzahl can also be written, and its value is held
        /// only on the native side.
        /// </summary>
        public bool ImEreignis { get { return GetInEvent(id); } }
        public double EreignisVolumen { get { return GetEventVolume(id); } }
        public double EreignisMaxDurchfluss { get { return GetEventFlow(id); } }
        public DateTime EreignisAnfang { get { return DateTime.FromOADate(GetEventStart(id)); } }
        public DateTime EreignisEnde { get { return DateTime.FromOADate(GetEventEnd(id)); } }
        public int EreignisAnzahl { get { return GetEventCount(id); } set { SetEventCount(id, value); } }
        /// <summary>
        /// These accessors pass index_ to the native call unchanged; nothing here checks its range.
        /// </summary>
        public double StoffkonzentrationGet(int index_) { return GetQual(id, index_); }
        public void StoffkonzentrationSet(int index_, double value_) { SetQual(id, index_, value_); }
        public double EreignisMasseGet(int index_) { return GetEventMassQual(id, index_); }
        public double MasseGet(int index_) { return GetMassQual(id, index_); }
        public double Abgabefracht(int index_) { return GetDischargeLoad(id, index_); }

        /// <summary>
        /// Only the snapshot is set up here; the id is left for Set or a subclass to assign.
        /// </summary>
        public LinkDTO()
        {
            data = new LinkData();
        }

        /// <summary>
        /// The base version returns 0.0 for any area; derived link types may override it.
        /// </summary>
        public virtual double GetHoeheTeilfuellung(double flaeche)
        {
            return 0.0;
        }

        public void Validate()
        {
            validate(id);
        }
        /// <summary>
        /// Rebinds this wrapper to another native link. The snapshot still holds the previous
        /// link's values until GetCurrentData is called.
        /// </summary>
        public void Set(int id_)
        {
            id = id_;
        }
        /// <summary>
        /// Refreshes every snapshot-backed property in one native call. Call it before reading them
        /// whenever the native state may have changed.
        /// </summary>
        public void GetCurrentData()
        {
            LinkGetData(id, ref data);
        }
        public void InitHotstart(double wert)
        {
        }
        /// <summary>
        /// Asks the native link for the flow at the given height without reading or changing the
        /// snapshot.
        /// </summary>
        public double GetDurchflussHoehe(double hoehe)
        {
            return GetFlowDepth(id, hoehe);
        }
        public double GetGeschwindigkeitHoehe(double hoehe)
        {
            return GetVelocDepth(id, hoehe);
        }
        /// <summary>
        /// Returns the native result directly; the snapshot's Durchfluss is not updated by this
        /// call.
        /// </summary>
        public double DurchflussBerechnen()
        {
            return CalculateFlow(id);
        }
        /// <summary>
        /// Only switches local rules on, by passing true to the native flag.
        /// </summary>
        public void UseLocalRules()
        {
            SetUseLocalRules(id, true);
        }

        /// <summary>
        /// Forwards the value to LinkSetHotstart for this id.
        /// </summary>
        public void Hotstart(double wert)
        {
            SetHotstart(id, wert);
        }
    }
}
