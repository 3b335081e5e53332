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
        KlaerwasserUent = Klaeranlagenueberlauf, KlaerwasserDrosselUent = Drosselabfluss, GesamtEnt = Beckenueberlauf, Kanal = Einzugsgebietsausgang, Drossel = Drosselabfluss,
        // Names 064 uses
        Schuss = 6, Sonstige = 7, Ueberschuessiger_Zulauf = 8,
        // the name 080's storage design assistant uses for an overflow edge of a structure (guessed: the basin overflow)
        Ueberlaufkante = Beckenueberlauf,
        // the special structure's own edge, whose lower manhole 056's sub-graph wizard starts from
        EKategorieBauwerkSBW = 9
    }
}
