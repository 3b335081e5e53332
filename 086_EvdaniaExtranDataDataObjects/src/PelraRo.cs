namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Hilfethemen des Regenauswerteprogramms, die Datenobjekte als Hilfe-Id liefern (GetHelpId).
    /// Die Hilfedatei liegt nicht bei; die Id 0 ist die, die Objekte ohne eigenes Thema liefern.
    /// </summary>
    public enum PelraRo
    {
        Grundlagen = 0
    }
}
