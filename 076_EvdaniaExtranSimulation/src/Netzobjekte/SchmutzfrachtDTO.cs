/*
 * Reads mass-balance totals for one pollutant from the native ExtranSim model and reads or writes
 * a water level, all keyed by a private id. Unlike the node and link wrappers, it keeps its own id
 * field and derives from ExtSimDll directly. Set lets a single instance be pointed at another
 * pollutant id after construction. Every property forwards to a Cdecl export of ExtranSim.dll on
 * each access, so results reflect the native state at the moment of the read.
 */
using Evdania.Extran.Simulation.Netzobjekte;

namespace Evdania.Extran.Simulation.Netzobjekte
{
    internal class SchmutzfrachtDTO : Evdania.Extran.Simulation.ExtSimDll, Evdania.Extran.Simulation.ISchmutzfrachtDTO, Evdania.Extran.Simulation.INetzobjektDTO
    {
        /// <summary>
        /// Private, so only the constructor and Set change it, and every native call in this class
        /// passes its current value.
        /// </summary>
        private int id;
        /// <summary>
        /// Entry points are resolved by their EntryPoint string, and some managed names differ from
        /// the export. For example, GetTotalQualHeldbackStorage binds PollutantGetHeldbackStorage,
        /// so search by the export name when matching this to native code.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(@"ExtranSim.dll", EntryPoint = "PollutantGetTotalQualError", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetTotalQualError(int id_);
        [System.Runtime.InteropServices.DllImport(@"ExtranSim.dll", EntryPoint = "PollutantGetTotalQualOutflow", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetTotalQualOutflow(int id_);
        [System.Runtime.InteropServices.DllImport(@"ExtranSim.dll", EntryPoint = "PollutantGetTotalQualExtInflow", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetTotalQualExtInflow(int id_);

            [System.Runtime.InteropServices.DllImport(@"ExtranSim.dll", EntryPoint = "PollutantGetTotalQualInitStorage", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetTotalQualInitStorage(int id_);
        [System.Runtime.InteropServices.DllImport(@"ExtranSim.dll", EntryPoint = "PollutantGetTotalQualFinalStorage", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetTotalQualFinalStorage(int id_);
        [System.Runtime.InteropServices.DllImport(@"ExtranSim.dll", EntryPoint = "PollutantGetHeldbackStorage", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetTotalQualHeldbackStorage(int id_);
        [System.Runtime.InteropServices.DllImport(@"ExtranSim.dll", EntryPoint = "PollutantGetTotalQualDryWeatherInflow", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetTotalQualDryWeatherInflow(int id_);

        [System.Runtime.InteropServices.DllImport(@"ExtranSim.dll", EntryPoint = "PollutantGetTotalQualSurfaceRunoffInflow", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetTotalQualSurfaceRunoffInflow(int id_);

        [System.Runtime.InteropServices.DllImport(@"ExtranSim.dll", EntryPoint = "PollutantGetTotalQualFlooding", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetTotalQualFlooding(int id_);
        [System.Runtime.InteropServices.DllImport(@"ExtranSim.dll", EntryPoint = "PollutantGetTotalQualReacted", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetTotalQualReacted(int id_);

        [System.Runtime.InteropServices.DllImport(@"ExtranSim.dll", EntryPoint = "PollutantGetWaterLevel", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetWaterLevel(int id_);

        [System.Runtime.InteropServices.DllImport(@"ExtranSim.dll", EntryPoint = "PollutantSetWaterLevel", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void SetWaterLevel(int id_, double value_);

        [System.Runtime.InteropServices.DllImport(@"ExtranSim.dll", EntryPoint = "StorageGetMaxVolume", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void Validate(int id_);

        /// <summary>
        /// No native call is made here, so an invalid id surfaces only on the first property
        /// access.
        /// </summary>
        public SchmutzfrachtDTO(int id_) {
            this.id = id_;
        }
        public double Gesamtabflussmasse {
            get { return GetTotalQualOutflow(this.id); }
        }
        public double ExterneZuflussmasse {
            get { return GetTotalQualExtInflow(this.id); }
        }
        public double Oberflaechenabflussmasse {
            get { return GetTotalQualSurfaceRunoffInflow(this.id); }
        }
        public double Restmasse {
            get { return GetTotalQualFinalStorage(this.id); }
        }
        public double Anfangsmasse {
            get { return GetTotalQualInitStorage(this.id); }
        }
        public double Trockenwetterzuflussmasse {
            get { return GetTotalQualDryWeatherInflow(this.id); }
        }
        /// <summary>
        /// Returned exactly as the native side delivers it; nothing here recomputes it from the
        /// other totals.
        /// </summary>
        public double Massenfehler {
            get { return GetTotalQualError(this.id); }
        }
        public double Ueberstaumasse {
            get { return GetTotalQualFlooding(this.id); }
        }
        public double FrachtZurueckgehalten {
            get { return GetTotalQualHeldbackStorage(this.id); }
        }
        public double Reagiert {
            get { return GetTotalQualReacted(this.id); }
        }
        /// <summary>
        /// The setter forwards the value unchecked. Reads always go back to the native side, never
        /// to a stored copy.
        /// </summary>
        public double Wasserstand {
            get { return GetWaterLevel(this.id); }
            set { SetWaterLevel(this.id, value); }
        }
        /// <summary>
        /// Overload resolution picks the static extern Validate(int) because it is given the id
        /// argument.
        /// </summary>
        public void Validate() {
            Validate(this.id);
        }
        /// <summary>
        /// Later property reads and writes address the new id; nothing checks that id_ exists in
        /// the native model.
        /// </summary>
        public void Set(int id_) {
            this.id = id_;
        }
    }
}
