namespace Evdania.Extran.Simulation
{
    /// <summary>Art einer Regenwasserbehandlung.</summary>
    public enum ERegenwasserbehandlungTyp
    {
        Mulde = 0,
        Rigole = 1,
        MuldenRigolenSystem = 2,
        MRS = MuldenRigolenSystem,
        Versickerungsbecken = 3,
        VB = Versickerungsbecken,
        Regenwassernutzung = 4,
        RWN = Regenwassernutzung,
        Einleitbegrenzung = 5,
        Drosselabfluss = Einleitbegrenzung,
        Drossel = Einleitbegrenzung,
        Retentionsdach = 6,
        RET = Retentionsdach,
        Einlaufbauwerk = 7,
        EINLB = Einlaufbauwerk,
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
