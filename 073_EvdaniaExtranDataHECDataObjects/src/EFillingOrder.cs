/*
 * Sets the write order of Hec objects: SerializeXml.Compare sorts by these values and breaks ties
 * by Name, and GetTypelist turns each member name into a type for the XmlSerializer.
 */
namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// Reihenfolge, in der die Hec-Objekte in die XML-Datei geschrieben werden.
    /// </summary>
    public enum EFillingOrder
    {
        /// <summary>
        /// Names must match class names exactly; if either object's type name is not a member,
        /// Compare returns 0.
        /// </summary>
        RisikoklasseHec = 0,
        ZeitmusterHec = 1,
        SiedlungstypHec = 2,
        StoffgroesseHec = 3,
        AbwasserbehandlungHec = 4,
        StrasseHec = 5,
        RegenschreiberHec = 6,
        SonderprofilHec = 7,
        AuslassHec = 8,
        SpeicherschachtHec = 9,
        SchachtHec = 10,
        AussengebietHec = 11,
        WehrHec = 12,
        GrundSeitenauslassHec = 13,
        SchieberHec = 14,
        PumpeHec = 15,
        DrosselHec = 16,
        RohrHec = 17,
        HReglerHec = 18,
        QReglerHec = 19,
        RegenwasserbehandlungHec = 20,
        FlaecheHec = 21,
        EinzeleinleiterHec = 22,
        BauwerkHec = 23,
        VersickerungselementHec = 24,
        SpeicherbauwerkHec = 25,
        NotizHec = 26,
        AbflussParameterHec = 27,
        BodenklasseHec = 28
    }
}
