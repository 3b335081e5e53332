/*
 * Wraps one storage node of the native ExtranSim model, keyed by the inherited id set in the
 * constructor. All members forward to Cdecl exports of ExtranSim.dll on each call, with no managed
 * caching or checking. These cover read-only totals, lookups from a level to a volume or surface
 * area, a lookup from a volume to a depth, and the writable HRT value.
 */
using Evdania.Extran.Simulation.Netzobjekte;

namespace Evdania.Extran.Simulation.Netzobjekte
{
    internal class SpeicherschachtDTO : Evdania.Extran.Simulation.Netzobjekte.NodeDTO, Evdania.Extran.Simulation.ISpeicherschachtDTO, ISpeicherbauwerkDTO, Evdania.Extran.Simulation.IKnotenDTO, Evdania.Extran.Simulation.INetzobjektDTO
    {
        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "StorageGetMaxVolume", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetMaxVolume (int id_);

        /// <summary>
        /// The public instance methods share their names with these static externs, and overload
        /// resolution tells them apart by parameter count. So SpeicherschachtDTO.GetVolume(this.id,
        /// y) calls the extern, not the instance method.
        /// </summary>
        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "StorageGetVolume", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetVolume (int id_, double y_);

        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "StorageGetDepth", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetDepth (int id_, double v_);

        [System.Runtime.InteropServices.DllImport(@"ExtranSim.dll", EntryPoint = "StorageGetSurfArea", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetSurfArea(int id_, double y_);

        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "StorageGetEvaporationLosses", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetEvaporationLosses (int id_);

        [System.Runtime.InteropServices.DllImport(@"ExtranSim.dll", EntryPoint = "StorageGetHRT", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetHRT(int id_);

        [System.Runtime.InteropServices.DllImport(@"ExtranSim.dll", EntryPoint = "StorageSetHRT", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void SetHRT(int id_, double hrt_);

        /// <summary>
        /// base() runs NodeDTO's parameterless constructor before the id is stored. No native call
        /// is made, so an unknown id shows up only on first use.
        /// </summary>
        public SpeicherschachtDTO(int id_)
            : base()
        {
            this.id = id_;
        }

        public double MaximalesVolumen
        {
            get { return SpeicherschachtDTO.GetMaxVolume(this.id); }
        }

        public double GetVolume(double y)
        {
            return SpeicherschachtDTO.GetVolume(this.id, y);
        }

        /// <summary>
        /// GetVolume takes a level, while this takes a volume v; both pass their input through
        /// unchecked.
        /// </summary>
        public double GetDepth(double v)
        {
            return SpeicherschachtDTO.GetDepth(this.id, v);
        }

        public double GetSurfArea(double y)
        {
            return SpeicherschachtDTO.GetSurfArea(this.id, y);
        }

        public double HRT
        {
            get { return SpeicherschachtDTO.GetHRT(this.id); }
            // The setter writes straight into the native model, and the value is not range-checked
            // here.
            set { SpeicherschachtDTO.SetHRT(this.id, value); }
        }

        public double VerdunstungsVerlust
        {
            get { return SpeicherschachtDTO.GetEvaporationLosses(this.id); }
        }
    }
}
