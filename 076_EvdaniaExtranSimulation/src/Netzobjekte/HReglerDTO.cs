/*
 * Link wrapper whose id is handed to the RohrDTO constructor. Its Status override sends reads and
 * writes to the HReglerGetStatus and HReglerSetStatus entry points instead of the inherited ones.
 */
using System.Runtime.InteropServices;

namespace Evdania.Extran.Simulation.Netzobjekte
{
    internal class HReglerDTO : RohrDTO, IHReglerDTO
    {
        [DllImport("ExtranSim.dll", EntryPoint = "HReglerGetStatus")]
        private static extern double GetStatus(int id_);
        [DllImport("ExtranSim.dll", EntryPoint = "HReglerSetStatus")]
        private static extern void SetStatus(int id_, double value_);

        public HReglerDTO(int id_) : base(id_)
        {
        }

        public override double Status
        {
            get
            {
                return GetStatus(id);
            }
            set
            {
                SetStatus(id, value);
            }
        }
    }
}
