using Evdania.Extran.Data.DataObjects;

namespace PelraRo
{
    /// <summary>
    /// Formular, das eine Regenreihe zeigt (nach einem Import stellt die Regenreihenansicht sie wieder ein).
    /// </summary>
    public interface IFrmRegenreihe
    {
        void SetRegenReihe(RegenreiheDO regenreihe);
    }
}
