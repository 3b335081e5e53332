namespace Evdania.Libs.KOSTRA2020.Core.Enums
{
    /// <summary>
    /// Zuschlag nach DIN 1986.
    /// </summary>
    public enum EDIN1986Zuschlag
    {
        ohneZuschlag = 0
    }
}
