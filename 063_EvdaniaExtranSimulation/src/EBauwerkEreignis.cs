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
    }
}
