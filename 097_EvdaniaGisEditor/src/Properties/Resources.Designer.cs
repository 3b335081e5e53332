namespace Evdania.Gis.Editor.Properties;

/// <summary>
///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
internal class Resources
{
    private static global::System.Resources.ResourceManager resourceMan;

    internal Resources()
    {
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager => resourceMan ??= new global::System.Resources.ResourceManager("Evdania.Gis.Editor.Properties.Resources", typeof(Resources).Assembly);

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture { get; set; }

    internal static string AktionErfolgreich => ResourceManager.GetString("AktionErfolgreich", Culture);

    internal static string Auswaehlen => ResourceManager.GetString("Auswaehlen", Culture);

    internal static string BefFlaeche => ResourceManager.GetString("BefFlaeche", Culture);

    internal static string DarstellungsprofilMitNameExistiertBereits => ResourceManager.GetString("DarstellungsprofilMitNameExistiertBereits", Culture);

    internal static string ElementLöschen => ResourceManager.GetString("ElementLöschen", Culture);

    internal static string Elementdialog => ResourceManager.GetString("Elementdialog", Culture);

    internal static string ElementeLoeschen => ResourceManager.GetString("ElementeLoeschen", Culture);

    internal static string Fehler => ResourceManager.GetString("Fehler", Culture);

    internal static string Flaechenplan => ResourceManager.GetString("Flaechenplan", Culture);

    internal static string Flaechenplan_FehlerBeiHaltung => ResourceManager.GetString("Flaechenplan_FehlerBeiHaltung", Culture);

    internal static string FrageElementeLoeschen => ResourceManager.GetString("FrageElementeLoeschen", Culture);

    internal static string FrmDarstellungsprofileAssistentKeineEingabe => ResourceManager.GetString("FrmDarstellungsprofileAssistentKeineEingabe", Culture);

    internal static string FrmDarstellungsprofileAssistentNumZeichenfolgeUngueltig => ResourceManager.GetString("FrmDarstellungsprofileAssistentNumZeichenfolgeUngueltig", Culture);

    internal static string GeoImageFileNotFound => ResourceManager.GetString("GeoImageFileNotFound", Culture);

    internal static string GeoImageFilesNotFound => ResourceManager.GetString("GeoImageFilesNotFound", Culture);

    internal static string GeoImageFilesNotFoundMany => ResourceManager.GetString("GeoImageFilesNotFoundMany", Culture);

    internal static string GruppeExistiert => ResourceManager.GetString("GruppeExistiert", Culture);

    internal static string Loeschen => ResourceManager.GetString("Loeschen", Culture);

    internal static string LostGeometryWarning => ResourceManager.GetString("LostGeometryWarning", Culture);

    internal static string MenuDialog => ResourceManager.GetString("MenuDialog", Culture);

    internal static string MenuTabellenansicht => ResourceManager.GetString("MenuTabellenansicht", Culture);

    internal static string Mischwasser => ResourceManager.GetString("Mischwasser", Culture);

    internal static string MussGroesserSeinAls => ResourceManager.GetString("MussGroesserSeinAls", Culture);

    internal static string NameEingeben => ResourceManager.GetString("NameEingeben", Culture);

    internal static string NotizErstellen => ResourceManager.GetString("NotizErstellen", Culture);

    internal static string OhneAbfluss => ResourceManager.GetString("OhneAbfluss", Culture);

    internal static string PlanugnsstatusFiktiv => ResourceManager.GetString("PlanugnsstatusFiktiv", Culture);

    internal static string PlanungsstatusAusserBetrieb => ResourceManager.GetString("PlanungsstatusAusserBetrieb", Culture);

    internal static string PlanungsstatusGeplant => ResourceManager.GetString("PlanungsstatusGeplant", Culture);

    internal static string PlanungsstatusKeineAngabe => ResourceManager.GetString("PlanungsstatusKeineAngabe", Culture);

    internal static string PlanungsstatusVerfuellt => ResourceManager.GetString("PlanungsstatusVerfuellt", Culture);

    internal static string PlanungsstatusVorhanden => ResourceManager.GetString("PlanungsstatusVorhanden", Culture);

    internal static string Regenraster => ResourceManager.GetString("Regenraster", Culture);

    internal static string Regenschreiberpolygone => ResourceManager.GetString("Regenschreiberpolygone", Culture);

    internal static string Regenwasser => ResourceManager.GetString("Regenwasser", Culture);

    internal static string SchachtschnittAnzeigen => ResourceManager.GetString("SchachtschnittAnzeigen", Culture);

    internal static string Schmutzwasser => ResourceManager.GetString("Schmutzwasser", Culture);

    internal static string ShapefileCouldNotBeOpened => ResourceManager.GetString("ShapefileCouldNotBeOpened", Culture);

    internal static string StandardDarstellungsprofil => ResourceManager.GetString("StandardDarstellungsprofil", Culture);

    internal static string StrichtypDurchgezogen => ResourceManager.GetString("StrichtypDurchgezogen", Culture);

    internal static string StrichtypGepunktet => ResourceManager.GetString("StrichtypGepunktet", Culture);

    internal static string StrichtypGestrichelt => ResourceManager.GetString("StrichtypGestrichelt", Culture);

    internal static string UnbefFlaeche => ResourceManager.GetString("UnbefFlaeche", Culture);

    internal static string VerbindungslinieBauwerk => ResourceManager.GetString("VerbindungslinieBauwerk", Culture);

    internal static string View_ElementLoeschenCaption => ResourceManager.GetString("View_ElementLoeschenCaption", Culture);

    internal static string View_ElementLoeschenFrage => ResourceManager.GetString("View_ElementLoeschenFrage", Culture);

    internal static string View_ElementeLoeschenFrage => ResourceManager.GetString("View_ElementeLoeschenFrage", Culture);

    internal static string Warnung => ResourceManager.GetString("Warnung", Culture);

    internal static string WorldFileMitSchiefeNichtUnterstützt => ResourceManager.GetString("WorldFileMitSchiefeNichtUnterstützt", Culture);

    internal static string ZelleUntersuchen => ResourceManager.GetString("ZelleUntersuchen", Culture);

    internal static string ZuordnungslinienKeineEinzelflaechen => ResourceManager.GetString("ZuordnungslinienKeineEinzelflaechen", Culture);

}
