/*
 * Exposes localized strings as read-only static properties, each looked up on every access through
 * the class's ResourceManager for resourceCulture under the key written in its literal. Keys
 * follow Group_Member, with an optional _Description or _Unit suffix, for water-balance per-pipe
 * and per-parameter entries and for wave header, file and time-step entries. The lookup uses the
 * literal, not the property name. A key that is in no culture of the fallback chain yields null.
 */
namespace Evdania.Extran.Data.DataObjects {
    internal partial class ReportDBModell_resx {
        
        /// <summary>
        /// Display name of the per-pipe water-balance group; with a null resourceCulture the lookup
        /// falls back to the thread's current UI culture.
        /// </summary>
        internal static string WasserbilanzHaltung_ClassName {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Group-level description; together with _ClassName it forms the group header, separate
        /// from the per-member triples that follow.
        /// </summary>
        internal static string WasserbilanzHaltung_Description {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of a name, _Description and _Unit triple sharing the stem FlacheGesamt; changing
        /// the stem in the resource file means editing all three literals.
        /// </summary>
        internal static string WasserbilanzHaltung_FlacheGesamt {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_FlacheGesamt", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_FlacheGesamt_Description {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_FlacheGesamt_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Unit text for the total area; it is looked up separately, so a missing unit entry gives
        /// null here even when the name resolves.
        /// </summary>
        internal static string WasserbilanzHaltung_FlacheGesamt_Unit {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_FlacheGesamt_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// The stem FlaechBef must match the resource entry exactly as spelled; its _Description
        /// and _Unit keys below use the same stem.
        /// </summary>
        internal static string WasserbilanzHaltung_FlaechBef {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_FlaechBef", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_FlaechBef_Description {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_FlaechBef_Description", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_FlaechBef_Unit {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_FlaechBef_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Stem FlaecheUnbef, spelled as it stands, shared with its _Description and _Unit
        /// siblings.
        /// </summary>
        internal static string WasserbilanzHaltung_FlaecheUnbef {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_FlaecheUnbef", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_FlaecheUnbef_Description {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_FlaecheUnbef_Description", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_FlaecheUnbef_Unit {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_FlaecheUnbef_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Name member has only a description beside it and no _Unit key.
        /// </summary>
        internal static string WasserbilanzHaltung_Name {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_Name", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_Name_Description {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_Name_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Triple for NettoRegen; each of the three strings is fetched independently on every read.
        /// </summary>
        internal static string WasserbilanzHaltung_NettoRegen {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_NettoRegen", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_NettoRegen_Description {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_NettoRegen_Description", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_NettoRegen_Unit {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_NettoRegen_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// RestVolumen triple; the parameter group spells its counterpart as Restvolumen, and
        /// lookup distinguishes letter case only as far as the ResourceManager does.
        /// </summary>
        internal static string WasserbilanzHaltung_RestVolumen {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_RestVolumen", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_RestVolumen_Description {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_RestVolumen_Description", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_RestVolumen_Unit {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_RestVolumen_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// StartVolumen here has name, description and unit, whereas the parameter group's
        /// StartVolumen below has no unit key.
        /// </summary>
        internal static string WasserbilanzHaltung_StartVolumen {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_StartVolumen", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_StartVolumen_Description {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_StartVolumen_Description", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_StartVolumen_Unit {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_StartVolumen_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Vol-prefixed stems that follow (BruttoRegen, NettoRegen, SonstVerluste, Verdunstung,
        /// Versickerung) each carry a full name, _Description and _Unit triple.
        /// </summary>
        internal static string WasserbilanzHaltung_VolBruttoRegen {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_VolBruttoRegen", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_VolBruttoRegen_Description {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_VolBruttoRegen_Description", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_VolBruttoRegen_Unit {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_VolBruttoRegen_Unit", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_VolNettoRegen {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_VolNettoRegen", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_VolNettoRegen_Description {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_VolNettoRegen_Description", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_VolNettoRegen_Unit {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_VolNettoRegen_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Stem VolSonstVerluste, spelled as it stands, while the parameter group uses
        /// SonstigeVerluste for its related entry.
        /// </summary>
        internal static string WasserbilanzHaltung_VolSonstVerluste {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_VolSonstVerluste", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_VolSonstVerluste_Description {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_VolSonstVerluste_Description", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_VolSonstVerluste_Unit {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_VolSonstVerluste_Unit", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_VolVerdunstung {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_VolVerdunstung", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_VolVerdunstung_Description {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_VolVerdunstung_Description", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_VolVerdunstung_Unit {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_VolVerdunstung_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last per-pipe triple; the parameter group starts after its _Unit accessor.
        /// </summary>
        internal static string WasserbilanzHaltung_VolVersickerung {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_VolVersickerung", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_VolVersickerung_Description {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_VolVersickerung_Description", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_VolVersickerung_Unit {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_VolVersickerung_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Parameter-group accessors follow the same Group_Member pattern, with the prefix
        /// WasserbilanzParameter instead of WasserbilanzHaltung.
        /// </summary>
        internal static string WasserbilanzParameter_Abfluss {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_Abfluss", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_Abfluss_Description {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_Abfluss_Description", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_Abfluss_Unit {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_Abfluss_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Abflussbeiwert has a name and description but no _Unit key.
        /// </summary>
        internal static string WasserbilanzParameter_Abflussbeiwert {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_Abflussbeiwert", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_Abflussbeiwert_Description {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_Abflussbeiwert_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Stem AbflussVolumenHa, with its description and unit keys below.
        /// </summary>
        internal static string WasserbilanzParameter_AbflussVolumenHa {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_AbflussVolumenHa", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_AbflussVolumenHa_Description {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_AbflussVolumenHa_Description", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_AbflussVolumenHa_Unit {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_AbflussVolumenHa_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Group display name for the parameter entries, paired with the group description that
        /// follows.
        /// </summary>
        internal static string WasserbilanzParameter_ClassName {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_ClassName", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_Description {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Flaeche triple: name, then description, then unit.
        /// </summary>
        internal static string WasserbilanzParameter_Flaeche {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_Flaeche", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_Flaeche_Description {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_Flaeche_Description", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_Flaeche_Unit {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_Flaeche_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Flaechenart has a name and description only, with no unit string.
        /// </summary>
        internal static string WasserbilanzParameter_Flaechenart {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_Flaechenart", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_Flaechenart_Description {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_Flaechenart_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Name member of the parameter group, described but with no unit.
        /// </summary>
        internal static string WasserbilanzParameter_Name {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_Name", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_Name_Description {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_Name_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// RegenBrutto triple; note the word order is reversed relative to the per-pipe
        /// VolBruttoRegen.
        /// </summary>
        internal static string WasserbilanzParameter_RegenBrutto {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_RegenBrutto", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_RegenBrutto_Description {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_RegenBrutto_Description", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_RegenBrutto_Unit {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_RegenBrutto_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Restvolumen, in lower-case v, is the parameter group's key; it is distinct from
        /// WasserbilanzHaltung_RestVolumen.
        /// </summary>
        internal static string WasserbilanzParameter_Restvolumen {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_Restvolumen", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_Restvolumen_Description {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_Restvolumen_Description", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_Restvolumen_Unit {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_Restvolumen_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// SchneeEntfernt and SchneeRest below exist only in the parameter group, each with a full
        /// triple.
        /// </summary>
        internal static string WasserbilanzParameter_SchneeEntfernt {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_SchneeEntfernt", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_SchneeEntfernt_Description {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_SchneeEntfernt_Description", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_SchneeEntfernt_Unit {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_SchneeEntfernt_Unit", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_SchneeRest {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_SchneeRest", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_SchneeRest_Description {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_SchneeRest_Description", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_SchneeRest_Unit {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_SchneeRest_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// SonstigeVerluste triple for the parameter group.
        /// </summary>
        internal static string WasserbilanzParameter_SonstigeVerluste {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_SonstigeVerluste", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_SonstigeVerluste_Description {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_SonstigeVerluste_Description", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_SonstigeVerluste_Unit {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_SonstigeVerluste_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only a name and a description are exposed for this StartVolumen; there is no
        /// WasserbilanzParameter_StartVolumen_Unit accessor.
        /// </summary>
        internal static string WasserbilanzParameter_StartVolumen {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_StartVolumen", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_StartVolumen_Description {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_StartVolumen_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Verdunstung and Versickerung close the parameter group, each with name, description and
        /// unit.
        /// </summary>
        internal static string WasserbilanzParameter_Verdunstung {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_Verdunstung", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_Verdunstung_Description {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_Verdunstung_Description", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_Verdunstung_Unit {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_Verdunstung_Unit", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_Versickerung {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_Versickerung", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_Versickerung_Description {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_Versickerung_Description", resourceCulture);
            }
        }
        
        internal static string WasserbilanzParameter_Versickerung_Unit {
            get {
                return ResourceManager.GetString("WasserbilanzParameter_Versickerung_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Wave-header entries from here on expose a name and a description per member and no _Unit
        /// keys.
        /// </summary>
        internal static string WelleKopf_AnzahlKnoten {
            get {
                return ResourceManager.GetString("WelleKopf_AnzahlKnoten", resourceCulture);
            }
        }
        
        internal static string WelleKopf_AnzahlKnoten_Description {
            get {
                return ResourceManager.GetString("WelleKopf_AnzahlKnoten_Description", resourceCulture);
            }
        }
        
        internal static string WelleKopf_AnzahlStoffe {
            get {
                return ResourceManager.GetString("WelleKopf_AnzahlStoffe", resourceCulture);
            }
        }
        
        internal static string WelleKopf_AnzahlStoffe_Description {
            get {
                return ResourceManager.GetString("WelleKopf_AnzahlStoffe_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Group display name for the wave header, paired with WelleKopf_Description.
        /// </summary>
        internal static string WelleKopf_ClassName {
            get {
                return ResourceManager.GetString("WelleKopf_ClassName", resourceCulture);
            }
        }
        
        internal static string WelleKopf_Description {
            get {
                return ResourceManager.GetString("WelleKopf_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// KnotenIDs name and description; the pair follows the same suffix rule as the other
        /// members.
        /// </summary>
        internal static string WelleKopf_KnotenIDs {
            get {
                return ResourceManager.GetString("WelleKopf_KnotenIDs", resourceCulture);
            }
        }
        
        internal static string WelleKopf_KnotenIDs_Description {
            get {
                return ResourceManager.GetString("WelleKopf_KnotenIDs_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// ZeitpunktAnfang and ZeitpunktEnde each have a name and description only.
        /// </summary>
        internal static string WelleKopf_ZeitpunktAnfang {
            get {
                return ResourceManager.GetString("WelleKopf_ZeitpunktAnfang", resourceCulture);
            }
        }
        
        internal static string WelleKopf_ZeitpunktAnfang_Description {
            get {
                return ResourceManager.GetString("WelleKopf_ZeitpunktAnfang_Description", resourceCulture);
            }
        }
        
        internal static string WelleKopf_ZeitpunktEnde {
            get {
                return ResourceManager.GetString("WelleKopf_ZeitpunktEnde", resourceCulture);
            }
        }
        
        internal static string WelleKopf_ZeitpunktEnde_Description {
            get {
                return ResourceManager.GetString("WelleKopf_ZeitpunktEnde_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Wave-file group: class name, one member Dateiname with its description, and a group
        /// description.
        /// </summary>
        internal static string Wellendatei_ClassName {
            get {
                return ResourceManager.GetString("Wellendatei_ClassName", resourceCulture);
            }
        }
        
        internal static string Wellendatei_Dateiname {
            get {
                return ResourceManager.GetString("Wellendatei_Dateiname", resourceCulture);
            }
        }
        
        internal static string Wellendatei_Dateiname_Description {
            get {
                return ResourceManager.GetString("Wellendatei_Dateiname_Description", resourceCulture);
            }
        }
        
        internal static string Wellendatei_Description {
            get {
                return ResourceManager.GetString("Wellendatei_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Per-substance time-step group; only Frachtrate among its members has a _Unit key.
        /// </summary>
        internal static string WelleStoffZeitschritt_ClassName {
            get {
                return ResourceManager.GetString("WelleStoffZeitschritt_ClassName", resourceCulture);
            }
        }
        
        internal static string WelleStoffZeitschritt_Description {
            get {
                return ResourceManager.GetString("WelleStoffZeitschritt_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Frachtrate triple, the sole unit-bearing member of WelleStoffZeitschritt.
        /// </summary>
        internal static string WelleStoffZeitschritt_Frachtrate {
            get {
                return ResourceManager.GetString("WelleStoffZeitschritt_Frachtrate", resourceCulture);
            }
        }
        
        internal static string WelleStoffZeitschritt_Frachtrate_Description {
            get {
                return ResourceManager.GetString("WelleStoffZeitschritt_Frachtrate_Description", resourceCulture);
            }
        }
        
        internal static string WelleStoffZeitschritt_Frachtrate_Unit {
            get {
                return ResourceManager.GetString("WelleStoffZeitschritt_Frachtrate_Unit", resourceCulture);
            }
        }
        
        internal static string WelleStoffZeitschritt_Stoff {
            get {
                return ResourceManager.GetString("WelleStoffZeitschritt_Stoff", resourceCulture);
            }
        }
        
        internal static string WelleStoffZeitschritt_Stoff_Description {
            get {
                return ResourceManager.GetString("WelleStoffZeitschritt_Stoff_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Zeitpunkt here is keyed under WelleStoffZeitschritt and is separate from
        /// WelleZeitschritt_Zeitpunkt further down.
        /// </summary>
        internal static string WelleStoffZeitschritt_Zeitpunkt {
            get {
                return ResourceManager.GetString("WelleStoffZeitschritt_Zeitpunkt", resourceCulture);
            }
        }
        
        internal static string WelleStoffZeitschritt_Zeitpunkt_Description {
            get {
                return ResourceManager.GetString("WelleStoffZeitschritt_Zeitpunkt_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Array triple of the plain time-step group; it is the only member there with a unit.
        /// </summary>
        internal static string WelleZeitschritt_Array {
            get {
                return ResourceManager.GetString("WelleZeitschritt_Array", resourceCulture);
            }
        }
        
        internal static string WelleZeitschritt_Array_Description {
            get {
                return ResourceManager.GetString("WelleZeitschritt_Array_Description", resourceCulture);
            }
        }
        
        internal static string WelleZeitschritt_Array_Unit {
            get {
                return ResourceManager.GetString("WelleZeitschritt_Array_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Display name and description of the plain time-step group.
        /// </summary>
        internal static string WelleZeitschritt_ClassName {
            get {
                return ResourceManager.GetString("WelleZeitschritt_ClassName", resourceCulture);
            }
        }
        
        internal static string WelleZeitschritt_Description {
            get {
                return ResourceManager.GetString("WelleZeitschritt_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last accessor; a key absent from every culture in the fallback chain makes this return
        /// null rather than throw.
        /// </summary>
        internal static string WelleZeitschritt_Zeitpunkt {
            get {
                return ResourceManager.GetString("WelleZeitschritt_Zeitpunkt", resourceCulture);
            }
        }
        
        internal static string WelleZeitschritt_Zeitpunkt_Description {
            get {
                return ResourceManager.GetString("WelleZeitschritt_Zeitpunkt_Description", resourceCulture);
            }
        }
    }
}
