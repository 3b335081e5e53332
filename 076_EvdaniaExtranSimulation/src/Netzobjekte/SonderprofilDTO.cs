/*
 * Queries the geometry of one special cross-section profile in the native ExtranSim model, keyed
 * by a private id set once in the constructor. The three methods that take y pass that value
 * straight through together with the id. GetwMax, GetyFull and GetaMax send only the id. Nothing
 * is computed or cached in managed code.
 */
using Evdania.Extran.Simulation.Netzobjekte;

namespace Evdania.Extran.Simulation.Netzobjekte
{
    internal class SonderprofilDTO : Evdania.Extran.Simulation.ExtSimDll, Evdania.Extran.Simulation.ISonderprofilDTO
    {
        private int id;
        /// <summary>
        /// These lower-case externs are private and differ from the public wrappers only in case.
        /// Each wrapper calls its extern with this.id placed first.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(@"ExtranSim.dll", EntryPoint = "ProfileGetWidth", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double getWidth(int id, double y);
        [System.Runtime.InteropServices.DllImport(@"ExtranSim.dll", EntryPoint = "ProfileGetArea", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double getArea(int id, double y);
        [System.Runtime.InteropServices.DllImport(@"ExtranSim.dll", EntryPoint = "ProfileGetHydRad", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double getHydRad(int id, double y);
        [System.Runtime.InteropServices.DllImport(@"ExtranSim.dll", EntryPoint = "ProfileGetwMax", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double getwMax(int id);
        [System.Runtime.InteropServices.DllImport(@"ExtranSim.dll", EntryPoint = "ProfileGetyFull", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double getyFull(int id);
        [System.Runtime.InteropServices.DllImport(@"ExtranSim.dll", EntryPoint = "ProfileGetaMax", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double getaMax(int id);

        public SonderprofilDTO(int id_) {  this.id = id_; }
        /// <summary>
        /// y is forwarded unchecked, so values outside the profile's range get whatever ExtranSim
        /// returns.
        /// </summary>
        public double GetWidth(double y) { return getWidth(this.id,y); }
        public double GetArea(double y) { return getArea(this.id,y); }
        public double GetHydRad(double y) { return getHydRad(this.id,y); }
        public double GetwMax() { return getwMax(this.id); }
        public double GetyFull() { return getyFull(this.id); }
        public double GetaMax() { return getaMax(this.id); }
    }
}
