using Evdania.Extran.Simulation;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// DTO für Berechnung der Flächenverluste
    /// Idee: isolierung der Logik, die Datenbankservices liefern jeweils unterschiedliche Werte
    /// </summary>
    public class ExtranTransportelementDTO
    {
        /// <summary>
        /// One row per transport element from any of the element tables, keyed by name.
        /// </summary>
        public string Name { get; set; }
        public double DurchflussTrocken { get; set; }
    }

    /// <summary>
    /// DTO für Berechnung der Flächenverluste
    /// Idee: isolierung der Logik, die Datenbankservices liefern jeweils unterschiedliche Werte
    /// </summary>
    public class ExtranTransportelementMaximalwerteDTO
    {
        /// <summary>
        /// Name holds the Kante value from LAU_MAX_EL.
        /// </summary>
        public string Name { get; set; }
        public double GanglinieVolumen { get; set; }
    }

    /// <summary>
    /// Min and max flow per Kante, aggregated over all time steps in LAU_GL_EL.
    /// </summary>
    public class ExtranTransportelementDurchlussMinMaxDTO
    {
        public string Name { get; set; }
        public double DurchflussMin { get; set; }
        public double DurchflussMax { get; set; }
    }
}
