using Evdania.Libs.KOSTRA2020.Core.Enums;

namespace Evdania.Libs.KOSTRA2020.Core
{
    /// <summary>
    /// Parameter für die Berechnung nach DIN 1986: Faktor und Zuschlag. Die Bibliothek hat keinen eigenen
    /// DIN-Rechenkern (<see cref="RechenkernFactory"/>); die Aufrufer übergeben Faktor 1 ohne Zuschlag.
    /// </summary>
    public class DIN1986Params
    {
        public DIN1986Params(double faktor, EDIN1986Zuschlag zuschlag)
        {
        }
    }
}
