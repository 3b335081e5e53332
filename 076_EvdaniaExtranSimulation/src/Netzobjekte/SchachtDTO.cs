/*
 * Exposes two read-only results of one junction in the native ExtranSim model, selected by the id
 * stored in the inherited id field at construction. Each property read calls the matching
 * ExtranSim.dll export, so values are fetched live and never cached.
 */
using Evdania.Extran.Simulation.Netzobjekte;

namespace Evdania.Extran.Simulation.Netzobjekte
{
    internal class SchachtDTO : Evdania.Extran.Simulation.Netzobjekte.NodeDTO, Evdania.Extran.Simulation.ISchachtDTO, Evdania.Extran.Simulation.IKnotenDTO, Evdania.Extran.Simulation.INetzobjektDTO
    {
        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "JunctionGetMaxOverflowRate", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetMaxOverflowRate (int id_);

        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "JunctionGetTotalFloodVolume", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetTotalFloodVolume (int id_);

        public SchachtDTO(int id_)
        {
            this.id = id_;
        }

        public double MaxOverflowRate
        {
            // The unqualified call resolves to the same static extern as the qualified form used
            // below.
            get { return GetMaxOverflowRate(this.id); }
        }

        public double TotalFloodVolume
        {
            get { return SchachtDTO.GetTotalFloodVolume(this.id); }
        }
    }
}
