namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Herkunft eines Parameterwerts: von Hand eingegeben oder aus den Bauwerksdaten ermittelt.</summary>
    public enum EParameterOrigin
    {
        MANUAL = 0,
        BAUWERK = 1
    }
}
