namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Art der Herleitung einer Modellregengruppe.</summary>
    public enum EModellregengruppenMethode
    {
        OTTER_KOENIGER = 0,
        STATISTIK_AUS_REGENREIHE = 1
    }
}
