/*
 * Binds a soakaway node to its counterpart in the native simulation kernel.
 * VersickerungselementDTO keeps only the kernel id, which its constructor stores in the inherited
 * id field. Each of its properties and methods passes that id to a cdecl export of ExtranSim.dll,
 * so every value comes from kernel state at the moment of the call. SpeicherbauwerkDTO has no
 * members beyond its empty constructor.
 */
namespace Evdania.Extran.Simulation.DTO
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Repräsentierung eines Speicherbauwerks.
    /// </summary>
    internal class SpeicherbauwerkDTO
    {
        /// <summary>
        /// Initialisiert eine neue instance of the <see cref="SpeicherbauwerkDTO"/> class.
        /// </summary>
        public SpeicherbauwerkDTO()
        {
        }
    }

    /// <summary>
    /// Repräsentierung eines Versickerung.
    /// </summary>
    internal class VersickerungselementDTO : Netzobjekte.NodeDTO, IVersickerungselementDTO
    {
        /// <summary>
        /// Each import binds a C function by name with the cdecl convention. If ExtranSim.dll or
        /// the named entry point cannot be resolved, the first call throws DllNotFoundException or
        /// EntryPointNotFoundException; the constructor does not.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "SoakawayGetMaxVolume", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetMaxVolume(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "SoakawayGetVolume", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetVolume(int id_, double y_);

        [DllImport("ExtranSim.dll", EntryPoint = "SoakawayGetEvaporationLosses", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetEvaporationLosses(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "SoakawayGetExfiltrationLosses", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetExfiltrationLosses(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "SoakawayGetHRT", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetHRT(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "SoakawaySetHRT", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetHRT(int id_, double hrt_);

        [DllImport("ExtranSim.dll", EntryPoint = "SoakawayGetDepth", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetDepth(int id_, double v_);

        [DllImport("ExtranSim.dll", EntryPoint = "SoakawayGetSurfArea", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetSurfArea(int id_, double y_);

        public VersickerungselementDTO(int id_)
        {
            id = id_;
        }

        public double MaximalesVolumen => GetMaxVolume(id);

        /// <returns>Gibt derzeit Wasservolumen im Versickerung an.</returns>
        public double GetVolume(double y)
        {
            // This resolves to the two-argument extern, not back to this method, because overload
            // resolution picks by argument count. Dropping id here would make the method call
            // itself endlessly.
            return GetVolume(id, y);
        }

        public double HRT
        {
            get => GetHRT(id);

            // The setter writes straight into the kernel with no managed range check, so any
            // double, NaN included, is passed through.
            set => SetHRT(id, value);
        }

        /// <returns>Gibt Wasserstand im Versickerung an.</returns>
        public double GetDepth(double v)
        {
            return GetDepth(id, v);
        }

        /// <returns>Gibt Oberfläche des Wasserspiegals im Versickerung an.</returns>
        public double GetSurfArea(double y)
        {
            return GetSurfArea(id, y);
        }

        public double VersickerungsVerlust => GetExfiltrationLosses(id);

        public double VerdunstungsVerlust => GetEvaporationLosses(id);
    }
}
