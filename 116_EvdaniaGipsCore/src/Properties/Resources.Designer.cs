// Written for the build: the strongly-typed texts the part reads (no designer file was in the tree).
namespace Evdania.Gips.Core.Properties {
    using System.Globalization;
    using System.Resources;

    internal class Resources {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Evdania.Gips.Core.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string AktionAusgefuehrt => ResourceManager.GetString("AktionAusgefuehrt", resourceCulture);
        internal static string AktionNichtAusgefuehrt => ResourceManager.GetString("AktionNichtAusgefuehrt", resourceCulture);
        internal static string BitteEineHaltungWaehlen => ResourceManager.GetString("BitteEineHaltungWaehlen", resourceCulture);
        internal static string CmdHaltungsstranUmbenennen_NameExistiertBereits => ResourceManager.GetString("CmdHaltungsstranUmbenennen_NameExistiertBereits", resourceCulture);
        internal static string CmdHaltungsstranUmbenennen_NamenslaengeGroesserMaximallaenge => ResourceManager.GetString("CmdHaltungsstranUmbenennen_NamenslaengeGroesserMaximallaenge", resourceCulture);
        internal static string CmdHaltungsstranUmbenennen_NamensvergabeDoppelt => ResourceManager.GetString("CmdHaltungsstranUmbenennen_NamensvergabeDoppelt", resourceCulture);
        internal static string CmdStrangGefaelleFehler => ResourceManager.GetString("CmdStrangGefaelleFehler", resourceCulture);
        internal static string CmdStrangGefaelleStartEndschachtFehlt => ResourceManager.GetString("CmdStrangGefaelleStartEndschachtFehlt", resourceCulture);
        internal static string Einzugsflaechen => ResourceManager.GetString("Einzugsflaechen", resourceCulture);
        internal static string Fehler => ResourceManager.GetString("Fehler", resourceCulture);
        internal static string Flaechen => ResourceManager.GetString("Flaechen", resourceCulture);
        internal static string Flurstuecke => ResourceManager.GetString("Flurstuecke", resourceCulture);
        internal static string FrmHaltungsstrangUmbenennen_FehlerUmbenennungPruefen => ResourceManager.GetString("FrmHaltungsstrangUmbenennen_FehlerUmbenennungPruefen", resourceCulture);
        internal static string FrmHaltungsstrangUmbenennen_ZuLangeNamen => ResourceManager.GetString("FrmHaltungsstrangUmbenennen_ZuLangeNamen", resourceCulture);
        internal static string FrmObjekteUebertragen_Nach => ResourceManager.GetString("FrmObjekteUebertragen_Nach", resourceCulture);
        internal static string FrmObjekteUebertragen_Von => ResourceManager.GetString("FrmObjekteUebertragen_Von", resourceCulture);
        internal static string FrmStrangGefaelleErfolgreich => ResourceManager.GetString("FrmStrangGefaelleErfolgreich", resourceCulture);
        internal static string FrmStrangGefaelleKeiner => ResourceManager.GetString("FrmStrangGefaelleKeiner", resourceCulture);
        internal static string FrmStrangGefaelleOberenSchachtAuswaehlen => ResourceManager.GetString("FrmStrangGefaelleOberenSchachtAuswaehlen", resourceCulture);
        internal static string FrmStrangGefaellePfadEnthaeltSonderbauwerke => ResourceManager.GetString("FrmStrangGefaellePfadEnthaeltSonderbauwerke", resourceCulture);
        internal static string FrmStrangGefaelleUnterenSchachtAuswaehlen => ResourceManager.GetString("FrmStrangGefaelleUnterenSchachtAuswaehlen", resourceCulture);
        internal static string GIPSKonfiguration => ResourceManager.GetString("GIPSKonfiguration", resourceCulture);
        internal static string Gruppen => ResourceManager.GetString("Gruppen", resourceCulture);
        internal static string HaltungenNichtInFliessrichtungAusgewaehlt => ResourceManager.GetString("HaltungenNichtInFliessrichtungAusgewaehlt", resourceCulture);
        internal static string Haltungsflaechen => ResourceManager.GetString("Haltungsflaechen", resourceCulture);
        internal static string Informationen => ResourceManager.GetString("Informationen", resourceCulture);
        internal static string KeineStandardkonfiguration => ResourceManager.GetString("KeineStandardkonfiguration", resourceCulture);
        internal static string Meldung => ResourceManager.GetString("Meldung", resourceCulture);
        internal static string Name => ResourceManager.GetString("Name", resourceCulture);
        internal static string NeuerName => ResourceManager.GetString("NeuerName", resourceCulture);
        internal static string NurRechteckprofil => ResourceManager.GetString("NurRechteckprofil", resourceCulture);
        internal static string NurSchaechteZulaessigText => ResourceManager.GetString("NurSchaechteZulaessigText", resourceCulture);
        internal static string ObjekteUebertragenAusgefuehrt => ResourceManager.GetString("ObjekteUebertragenAusgefuehrt", resourceCulture);
        internal static string ObjekteUebertragenFehler => ResourceManager.GetString("ObjekteUebertragenFehler", resourceCulture);
        internal static string Ok => ResourceManager.GetString("Ok", resourceCulture);
        internal static string Profilbreite => ResourceManager.GetString("Profilbreite", resourceCulture);
        internal static string Profilhoehe => ResourceManager.GetString("Profilhoehe", resourceCulture);
        internal static string RegenwasserbehandlungsanlagenKurz => ResourceManager.GetString("RegenwasserbehandlungsanlagenKurz", resourceCulture);
        internal static string System => ResourceManager.GetString("System", resourceCulture);
        internal static string TWEinzugsflaechen => ResourceManager.GetString("TWEinzugsflaechen", resourceCulture);
        internal static string TWEinzugsgebietHa => ResourceManager.GetString("TWEinzugsgebietHa", resourceCulture);
        internal static string Trockenwetter => ResourceManager.GetString("Trockenwetter", resourceCulture);
        internal static string Typ => ResourceManager.GetString("Typ", resourceCulture);
        internal static string Zuordnungen => ResourceManager.GetString("Zuordnungen", resourceCulture);
    }
}
