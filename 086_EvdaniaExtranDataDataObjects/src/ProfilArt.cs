namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Profilarten nach ISYBAU (Referenzliste ProfilartType, isy:IsyProfilArt), als Byte-Wert der
    /// Eigenschaft Profilart.
    /// </summary>
    public static class ProfilArt
    {
        public const byte Kreis = 0;
    }
}
