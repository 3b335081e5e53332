namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Kind of a result element (StammdatenElement.Typ, StammdatenKnoten) in the ISYBAU result export; the numbers are
    /// those of HydrObjectTyp.
    /// </summary>
    public enum GeoObjektTyp
    {
        EVDANIA_PUMPENTYP = HydrObjectTyp.pumpe,
        EVDANIA_WEHRTYP = HydrObjectTyp.wehr,
        EVDANIA_KNOTENTYP = HydrObjectTyp.schacht,
        EVDANIA_GRUNDSEITENAUSLASSTYP = HydrObjectTyp.gsauslass,
        EVDANIA_FREIERAUSLASSTYP = HydrObjectTyp.frauslass
    }
}
