/*
 * Exposes the status of one slide in the native ExtranSim model as a read-write property, keyed by
 * the id passed to the constructor. Status overrides the base member, so code holding a LinkDTO
 * also reaches these native calls.
 */
using Evdania.Extran.Simulation.Netzobjekte;

namespace Evdania.Extran.Simulation.Netzobjekte
{
    internal class SchieberDTO : Evdania.Extran.Simulation.Netzobjekte.LinkDTO, Evdania.Extran.Simulation.ISchieberDTO, Evdania.Extran.Simulation.IKanteDTO, Evdania.Extran.Simulation.INetzobjektDTO
    {
        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "SlideGetStatus", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetStatus (int id_);

        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "SlideSetStatus", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void SetStatus (int id_, double value_);

        public SchieberDTO(int id_)
        {
            this.id = id_;
        }

        public override double Status
        {
            get
            {
                return SchieberDTO.GetStatus(this.id);
            }
            set
            {
                // The value is passed on unchecked, and any range limits are left to ExtranSim.
                SchieberDTO.SetStatus(this.id, value);
            }
        }
    }
}
