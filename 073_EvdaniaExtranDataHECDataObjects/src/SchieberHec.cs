using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// HEC-Core Objekt für einen Schieber.
    /// </summary>
    [HEConnectUsable]
    public class SchieberHec : KanteProfilHec
    {
        public double Anfangsstellung { get; set; }
        public double Auslassbeiwert { get; set; }
        public double MaximaleHubhoehe { get; set; }
        public EProfiltypGS ProfiltypSchieber { get; set; }
        public double Verfahrgeschwindigkeit { get; set; }
        public bool Verluste { get; set; }
    }
}
