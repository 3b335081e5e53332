namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// wird von allen Elementen für die Kommunikation mit Extran genutzt
    /// </summary>
    public interface INetzobjektDTO
    {
        /// <summary>
        /// Writable on every DTO, so nodes and links share one water level member.
        /// </summary>
        double Wasserstand { get; set; }
        /// <summary>
        /// prüft, ob die Werte für dieses Element zur Simulation passen; 
        /// wird in der Schnittstelle automatisch aufgerufen und eine Exception geworfen,
        /// wenn Parameter falsch sind
        /// </summary>
        void Validate();
    }
}
