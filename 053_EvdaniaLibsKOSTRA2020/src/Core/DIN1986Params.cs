using Evdania.Libs.KOSTRA2020.Core.Enums;

namespace Evdania.Libs.KOSTRA2020.Core
{
    /// <summary>
    /// Parameter für die Berechnung nach DIN 1986: Faktor und Zuschlag.
    /// </summary>
    public class DIN1986Params
    {
        public DIN1986Params(double faktor, EDIN1986Zuschlag zuschlag)
        {
            Faktor = faktor;
            Zuschlag = zuschlag;
        }

        public double Faktor { get; }

        public EDIN1986Zuschlag Zuschlag { get; }
    }
}
