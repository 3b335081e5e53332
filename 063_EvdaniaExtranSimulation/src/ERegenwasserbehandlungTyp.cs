namespace Evdania.Extran.Simulation
{
    /// <summary>Art einer Regenwasserbehandlung.</summary>
    public enum ERegenwasserbehandlungTyp
    {
        Mulde = 0,
        Rigole = 1,
        MuldenRigolenSystem = 2,
        Versickerungsbecken = 3,
        Regenwassernutzung = 4,
        Einleitbegrenzung = 5,
        Retentionsdach = 6,
        Einlaufbauwerk = 7,
        Versickerung = 8,
        Versickerung_via_Bodenpassage = 9,
        Autom_Drosselabfluss = 10,
        MuldeRigole = 11,
        Becken = 12,
        Bodenfilter = 13,
        Droesselstrang = 14,
        Filtergraben = 15,
        Filtermulde = 16
    }
}
