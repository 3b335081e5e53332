namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Eckdaten der Abgabe eines Stoffs an einem Auslass (Konzentrationen, Fracht, Dauer, Volumen, Fehlmenge).
    /// </summary>
    public class AuslassEckdatenStoff
    {
        public double KonzentrationNetto { get; set; }
        public double Konzentration85Netto { get; set; }
        public double Konzentration { get; set; }
        public double Konzentration85 { get; set; }
        public double Abgabefracht { get; set; }
        public double Abgabedauer { get; set; }
        public double Abgabevolumen { get; set; }
        public double Abgabefehlmenge { get; set; }
    }
}
