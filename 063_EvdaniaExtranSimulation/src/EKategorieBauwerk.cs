namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Rolle eines Elements in einem Bauwerk; IBauwerkDTO bilanziert Volumen, Dauer und Zeitpunkte je Kategorie.
    /// </summary>
    public enum EKategorieBauwerk
    {
        Unbestimmt = 0,
        Zulauf = 1,
        Drosselabfluss = 2,
        Beckenueberlauf = 3,
        Klaeranlagenueberlauf = 4,
        Einzugsgebietsausgang = 5,
        // Names 064 uses
        Schuss = 6, Sonstige = 7, Ueberschuessiger_Zulauf = 8,
        // the special structure's own edge, whose lower manhole 056's sub-graph wizard starts from
        EKategorieBauwerkSBW = 9
    }
}
