/*
 * Carries name, profile type, first geometry value and planning status of one Rohr row from a
 * result database.
 */
using Evdania.Extran.Simulation;

namespace Evdania.HE_Editor.Core
{

// DTO for ZEBEV service data

    public class ZebevRohrDTO
    {
        public EPlanungsstatus Planungsstatus { get; set; }
            public string Name { get; set; }
            public EProfiltyp Profiltyp { get; set; }
            public double Geometrie1 { get; set; }
    }
}
