namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Typnamen der Aufzählungen, die DBModel- und ResultOutput-Attribute als Hinweis angeben.
    /// </summary>
    public static class DBModelType
    {
        public const string EBerechnungSpeicherkonstante = "EBerechnungSpeicherkonstante";
        public const string ENeigungsklasse = "ENeigungsklasse";
        public const string EFlaechentyp = "EFlaechentyp";
    }
}
