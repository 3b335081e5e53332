namespace Evdania.Business.Framework
{
    /// <summary>
    /// Kennzeichnet die Datenklassen von GIPS; EvdaniaSystem.GipsKlassenGeladen zählt sie.
    /// </summary>
    public interface IGipsDataModelObject
    {
    }
}
