/*
 * Names criteria for ending a volume calculation; every value has an explicit number from 0 to 8,
 * so reordering members keeps their numbers.
 */
namespace Evdania.Extran.Data.ExtranIO
{
    public enum EnumVolumeAbbruchKriterium
    {
        MaxSchachtdeckel = 0,
        MinSchachtdeckel = 1,
        MinWehrschwelle = 2,
        MinWehrschwelleSchachtdeckel = 3,
        Manuell = 4,
        // Criteria the sewer volume wizard (056) offers
        UmschaltenBeiNegativemZuwachs = 5,
        InAngrenzenderHaltung = 6,
        VoreingestelltesOberflaechenniveau = 7,
        GelaendehoeheAusStrukturdatensatz = 8
    }
}
