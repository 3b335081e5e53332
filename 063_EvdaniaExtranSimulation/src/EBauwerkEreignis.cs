namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Ereignisart der Bauwerkssteuerung (Ereignisbilanzierung eines Bauwerks).
    /// </summary>
    public enum EBauwerkEreignis
    {
        GESAMT = 0,
        ZUFLUSS = 1,
        ENTLASTUNG = 2,
        // Names 064 uses (the numbers of EKategorieBauwerk)
        Beckenueberlauf = 3, Klaeranlagenueberlauf = 4
    }
}
