/*
 * Exposes the setting of one weir in the native ExtranSim model as a read-write property, keyed by
 * the inherited id set in the constructor. Every read and write goes to ExtranSim.dll, and nothing
 * is held on the managed side.
 */
using Evdania.Extran.Simulation.Netzobjekte;
namespace Evdania.Extran.Simulation.Netzobjekte
{
    internal class WehrDTO : Evdania.Extran.Simulation.Netzobjekte.LinkDTO, Evdania.Extran.Simulation.IWehrDTO, Evdania.Extran.Simulation.IKanteDTO, Evdania.Extran.Simulation.INetzobjektDTO
    {
        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "WeirGetSetting", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetSetting (int id_);

        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "WeirSetSetting", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void SetSetting (int id_, double value_);

        public WehrDTO(int id_)
        {
            this.id = id_;
        }

        public double Stellung
        {
            get
            {
                return WehrDTO.GetSetting(this.id);
            }
            set
            {
                // The value is forwarded without a range check, and any limits are applied
                // natively.
                WehrDTO.SetSetting(this.id, value);
            }
        }
    }
}
