namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Die Höheneinheit eines Höhenbezugssystems, wie die Anzeigen sie hinter Höhen setzen ("m NHN").
    /// </summary>
    public static class EHbsExtensions
    {
        public static string GetUserFriendlyName(this EHbs hbs)
        {
            switch (hbs)
            {
                case EHbs.hbsZuOrdinatetNN:
                case EHbs.BenutzerrefHNzuNN:
                case EHbs.GAUSS_KRUEGER_ZONE2:
                case EHbs.GAUSS_KRUEGER_ZONE3:
                    return Properties.Resources.Hoehenbezugssystem_m_NN;
                case EHbs.DHHN2016:
                case EHbs.Ext_Hbs_msl:
                case EHbs.ETRS89_UTM_ZONE32N:
                case EHbs.ETRS89_UTM_ZONE33N:
                    return Properties.Resources.Hoehenbezugssystem_m_NHN;
                default:
                    return Properties.Resources.Hoehenbezugssystem_m_HN;
            }
        }
    }
}
