namespace Evdania.Langzeit
{
    /// <summary>
    /// Regenstatistik nach KOSTRA-DWD, die zu einer Regensumme einer Dauerstufe die Wiederkehrzeit liefert.
    /// </summary>
    internal interface IRegenstatistikDWDKostra
    {
        double CalculateWiederkehrzeit(int dauerstufe, double regensumme);
    }
}
