/*
 * Exposes a set of named text entries from the class's resources as read-only static string
 * properties. Every getter here works the same way: it passes one fixed key and the shared
 * resourceCulture value to ResourceManager.GetString and returns the result unchanged. The
 * property name and the key are the same string, so the compiler cannot detect a mismatch between
 * a key and its resource entry. The only state used is the class-wide ResourceManager and
 * resourceCulture. The getters have no call-order requirements, and none of them stores a result.
 */
namespace Evdania.Extran.Data.DataObjects {
    internal partial class RechenlaufParameter_resx {
        
        /// <summary>
        /// The key literal must match the resource entry exactly, including letter case, because
        /// ResourceManager does not ignore case unless its IgnoreCase flag is set. If no culture in
        /// the fallback chain has this key, the getter returns null and raises no error. Callers
        /// that call methods on the result would then throw a NullReferenceException.
        /// </summary>
        internal static string ExtranParametersatzDO_BerichtZeitschritt_ConditionValidator2 {
            get {
                // Each read does a new lookup through ResourceManager, so a change to
                // resourceCulture between two reads can return different text from the same
                // property. Only ResourceManager caches loaded resource sets; nothing here does.
                return ResourceManager.GetString("ExtranParametersatzDO_BerichtZeitschritt_ConditionValidator2", resourceCulture);
            }
        }

        /// <summary>
        /// The _Description key is a separate resource entry from the key without the suffix. The
        /// two are linked only by the shared spelling of the key. If one entry is absent and the
        /// other is present, this getter returns null while its sibling still returns text.
        /// </summary>
        internal static string ExtranParametersatzDO_BerichtZeitschritt_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_BerichtZeitschritt_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key has only one segment after the ExtranParametersatzDO_ prefix, unlike the keys
        /// that add a member segment and a suffix. The lookup is the same, and the result is null
        /// if the entry is absent.
        /// </summary>
        internal static string ExtranParametersatzDO_ClassName {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        /// ResourceManager does not connect a base key to its suffixed variants. If
        /// ControlParameter is renamed in the resources, the _Description entry below keeps its old
        /// key, and each getter has to be updated on its own.
        /// </summary>
        internal static string ExtranParametersatzDO_ControlParameter {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_ControlParameter", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter is the _Description partner of the ControlParameter key above. It resolves
        /// through the same culture and fallback chain, so if the current culture translates only
        /// one of the pair, the two can come back in different languages.
        /// </summary>
        internal static string ExtranParametersatzDO_ControlParameter_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_ControlParameter_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_CourantFaktor {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_CourantFaktor", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_CourantFaktor_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_CourantFaktor_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The numbers 1 to 4 in this series are part of the key text and are never computed. Each
        /// getter reads a different entry. A new number in the series needs both a resource entry
        /// and a matching property whose key literal uses the same number.
        /// </summary>
        internal static string ExtranParametersatzDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_CV_ConditionClassValidator2 {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_CV_ConditionClassValidator2", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_CV_ConditionClassValidator3 {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_CV_ConditionClassValidator3", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_CV_ConditionClassValidator4 {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_CV_ConditionClassValidator4", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_DaempfungBeschleunigung {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_DaempfungBeschleunigung", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_DaempfungBeschleunigung_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_DaempfungBeschleunigung_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key has only the prefix and Description. It is a different entry from every
        /// member-level _Description key, even though it shares the suffix.
        /// </summary>
        internal static string ExtranParametersatzDO_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_ErgebnisAusgabdateiVorprogramm {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_ErgebnisAusgabdateiVorprogramm", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_ErgebnisAusgabdateiVorprogramm_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_ErgebnisAusgabdateiVorprogramm_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_FinalHotStart {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_FinalHotStart", resourceCulture);
            }
        }
        
        /// <summary>
        /// The 1 in ConditionValidator1 is literal key text. Keys of this type follow the pattern
        /// member name, underscore, ConditionValidator, number. Renumbering an entry in the
        /// resources without updating this literal makes the getter return null.
        /// </summary>
        internal static string ExtranParametersatzDO_FinalHotStart_ConditionValidator1 {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_FinalHotStart_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_FinalHotStart_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_FinalHotStart_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_GlobaleSchachtoberflaeche {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_GlobaleSchachtoberflaeche", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_GlobaleSchachtoberflaeche_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_GlobaleSchachtoberflaeche_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// A _Unit key is looked up like every other key, and its text goes back to the caller
        /// unchanged. Nothing here parses or checks the result, so whatever is stored for the
        /// current culture is what callers get.
        /// </summary>
        internal static string ExtranParametersatzDO_GlobaleSchachtoberflaeche_Unit {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_GlobaleSchachtoberflaeche_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key differs from GlobaleSchachtoberflaeche only by a few letters in the middle.
        /// Because both are plain string literals, a mistyped key still compiles and only shows up
        /// at run time as a null result.
        /// </summary>
        internal static string ExtranParametersatzDO_GlobaleSchachtueberstauflaeche {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_GlobaleSchachtueberstauflaeche", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_GlobaleSchachtueberstauflaeche_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_GlobaleSchachtueberstauflaeche_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_GlobaleSchachtueberstauflaeche_Unit {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_GlobaleSchachtueberstauflaeche_Unit", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_GrenzabflussKriterium {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_GrenzabflussKriterium", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_GrenzabflussKriterium_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_GrenzabflussKriterium_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_GrundwasserParameter {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_GrundwasserParameter", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_GrundwasserParameter_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_GrundwasserParameter_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_GueteSimulation {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_GueteSimulation", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_GueteSimulation_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_GueteSimulation_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This member has three getters (base, _Description, _Unit), each with its own key.
        /// Changing the member segment of the key means editing all three literals and all three
        /// resource entries together.
        /// </summary>
        internal static string ExtranParametersatzDO_HoehendifferenzEinstauiteration {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_HoehendifferenzEinstauiteration", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_HoehendifferenzEinstauiteration_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_HoehendifferenzEinstauiteration_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_HoehendifferenzEinstauiteration_Unit {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_HoehendifferenzEinstauiteration_Unit", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_HotStart {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_HotStart", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_HotStart_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_HotStart_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_HystemParametersatz {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_HystemParametersatz", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter sits between the base key and _Description because ordinal ordering puts C
        /// before D. The order of properties has no runtime effect, since each getter resolves its
        /// key on its own.
        /// </summary>
        internal static string ExtranParametersatzDO_HystemParametersatz_ConditionValidator1 {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_HystemParametersatz_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_HystemParametersatz_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_HystemParametersatz_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_InexParameter {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_InexParameter", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_InexParameter_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_InexParameter_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_IntervallSystemzustand {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_IntervallSystemzustand", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_IntervallSystemzustand_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_IntervallSystemzustand_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_IntervallSystemzustand_Unit {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_IntervallSystemzustand_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// The uppercase DB at the end of the key must match the resource entry exactly. With
        /// case-sensitive lookup, an entry spelled with lowercase letters is not found, and the
        /// getter returns null.
        /// </summary>
        internal static string ExtranParametersatzDO_KeineWelleNachErgebnisDB {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_KeineWelleNachErgebnisDB", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_KeineWelleNachErgebnisDB_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_KeineWelleNachErgebnisDB_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_KombinierterRechenlauf {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_KombinierterRechenlauf", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_KombinierterRechenlauf_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_KombinierterRechenlauf_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_KompletteAusgabe {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_KompletteAusgabe", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_KompletteAusgabe_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_KompletteAusgabe_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_KosimCSVDatei {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_KosimCSVDatei", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_KosimCSVDatei_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_KosimCSVDatei_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_LaufendeAusgabedateiAlt {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_LaufendeAusgabedateiAlt", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_LaufendeAusgabedateiAlt_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_LaufendeAusgabedateiAlt_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_LaufendeAusgabedateiIsybauEY {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_LaufendeAusgabedateiIsybauEY", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_LaufendeAusgabedateiIsybauEY_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_LaufendeAusgabedateiIsybauEY_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// If ResourceManager cannot find a resource set for the requested culture or any fallback,
        /// including the neutral one, GetString throws MissingManifestResourceException rather than
        /// returning null. A missing key inside an existing set gives null instead.
        /// </summary>
        internal static string ExtranParametersatzDO_MaxEinstauiterationen {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_MaxEinstauiterationen", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_MaxEinstauiterationen_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_MaxEinstauiterationen_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_MessdatenSteuernElemente {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_MessdatenSteuernElemente", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_MessdatenSteuernElemente_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_MessdatenSteuernElemente_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Mindesthaltungslaenge {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Mindesthaltungslaenge", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Mindesthaltungslaenge_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Mindesthaltungslaenge_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Mindesthaltungslaenge_Unit {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Mindesthaltungslaenge_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// MinimalerZeitschritt has four getters: base, ConditionValidator1, _Description and
        /// _Unit. Suppose resourceCulture is de-AT. Each of the four lookups tries de-AT, then de,
        /// then the neutral resources, and stops at the first set that contains that exact key. So
        /// the four strings can come from different levels of the chain.
        /// </summary>
        internal static string ExtranParametersatzDO_MinimalerZeitschritt {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_MinimalerZeitschritt", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_MinimalerZeitschritt_ConditionValidator1 {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_MinimalerZeitschritt_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_MinimalerZeitschritt_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_MinimalerZeitschritt_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// If resourceCulture is null, GetString uses the calling thread's CurrentUICulture. Two
        /// threads with different UI cultures can therefore read different text from this getter at
        /// the same moment.
        /// </summary>
        internal static string ExtranParametersatzDO_MinimalerZeitschritt_Unit {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_MinimalerZeitschritt_Unit", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_NurTrockenwetterInit {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_NurTrockenwetterInit", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_NurTrockenwetterInit_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_NurTrockenwetterInit_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_NurTrockenwetterzufluss {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_NurTrockenwetterzufluss", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_NurTrockenwetterzufluss_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_NurTrockenwetterzufluss_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_OhneZeitmuster {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_OhneZeitmuster", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_OhneZeitmuster_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_OhneZeitmuster_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_OnlineAnpassung {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_OnlineAnpassung", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_OnlineAnpassung_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_OnlineAnpassung_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This member also has four getters. The ConditionValidator1 key and the _Unit key are
        /// separate entries, so each can be translated or left out without affecting the others.
        /// </summary>
        internal static string ExtranParametersatzDO_OnlineAnpassungAbsenkungZiel {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_OnlineAnpassungAbsenkungZiel", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_OnlineAnpassungAbsenkungZiel_ConditionValidator1 {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_OnlineAnpassungAbsenkungZiel_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_OnlineAnpassungAbsenkungZiel_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_OnlineAnpassungAbsenkungZiel_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_OnlineAnpassungAbsenkungZiel_Unit {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_OnlineAnpassungAbsenkungZiel_Unit", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_OnlineAnpassungDauer {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_OnlineAnpassungDauer", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_OnlineAnpassungDauer_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_OnlineAnpassungDauer_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_OnlineAnpassungDauer_Unit {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_OnlineAnpassungDauer_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is taken exactly as written, including the segment Age. Changing its spelling in
        /// either place makes the lookup miss, and the getter returns null.
        /// </summary>
        internal static string ExtranParametersatzDO_OnlineAnpassungMaxMessdatenAge {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_OnlineAnpassungMaxMessdatenAge", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_OnlineAnpassungMaxMessdatenAge_ConditionValidator1 {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_OnlineAnpassungMaxMessdatenAge_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_OnlineAnpassungMaxMessdatenAge_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_OnlineAnpassungMaxMessdatenAge_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_OnlineAnpassungMaxMessdatenAge_Unit {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_OnlineAnpassungMaxMessdatenAge_Unit", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_PreissmannSlot {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_PreissmannSlot", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_PreissmannSlot_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_PreissmannSlot_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Prognosedauer {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Prognosedauer", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Prognosedauer_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Prognosedauer_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Prognosedauer_Unit {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Prognosedauer_Unit", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Rauigkeitsansatz {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Rauigkeitsansatz", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Rauigkeitsansatz_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Rauigkeitsansatz_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_RisoParameter {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_RisoParameter", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_RisoParameter_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_RisoParameter_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_RoutingModell {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_RoutingModell", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_RoutingModell_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_RoutingModell_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Schachtoberflaechenberechnung {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Schachtoberflaechenberechnung", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Schachtoberflaechenberechnung_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Schachtoberflaechenberechnung_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Schachtueberstauflaeche {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Schachtueberstauflaeche", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Schachtueberstauflaeche_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Schachtueberstauflaeche_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_SeriensimulationAusgabedatei {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_SeriensimulationAusgabedatei", resourceCulture);
            }
        }
        
        /// <summary>
        /// As with the other ConditionValidator1 keys, this getter only returns text. Nothing here
        /// checks a condition or evaluates anything.
        /// </summary>
        internal static string ExtranParametersatzDO_SeriensimulationAusgabedatei_ConditionValidator1 {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_SeriensimulationAusgabedatei_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_SeriensimulationAusgabedatei_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_SeriensimulationAusgabedatei_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_SimulationZeitschritt {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_SimulationZeitschritt", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_SimulationZeitschritt_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_SimulationZeitschritt_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_SimulationZeitschritt_Unit {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_SimulationZeitschritt_Unit", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Sonderprofildatei {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Sonderprofildatei", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Sonderprofildatei_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Sonderprofildatei_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The sibling key at the next property writes Ausgabedatei with an uppercase A, while this
        /// one writes ausgabe in lowercase. Each literal must keep its own casing. Making the
        /// casing consistent in only one place, either the resource file or the code, breaks that
        /// lookup.
        /// </summary>
        internal static string ExtranParametersatzDO_TeilnetzausgabeAnfang {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TeilnetzausgabeAnfang", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_TeilnetzausgabeAnfang_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TeilnetzausgabeAnfang_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_TeilnetzAusgabedatei {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TeilnetzAusgabedatei", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_TeilnetzAusgabedatei_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TeilnetzAusgabedatei_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter uses a lowercase a in ausgabe, like TeilnetzausgabeAnfang, and unlike
        /// TeilnetzAusgabedatei above. Its _Description and _Unit siblings repeat that casing, and
        /// all three must stay aligned with their resource entries.
        /// </summary>
        internal static string ExtranParametersatzDO_TeilnetzausgabeZeitschritt {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TeilnetzausgabeZeitschritt", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_TeilnetzausgabeZeitschritt_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TeilnetzausgabeZeitschritt_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_TeilnetzausgabeZeitschritt_Unit {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TeilnetzausgabeZeitschritt_Unit", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Teilnetzelemente {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Teilnetzelemente", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Teilnetzelemente_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Teilnetzelemente_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_TrockenwetterAusgabedatei {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TrockenwetterAusgabedatei", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter sits between TrockenwetterAusgabedatei and its _Description key, in the same
        /// way as the other ConditionValidator1 keys. It is an independent entry, and it returns
        /// null on its own if absent.
        /// </summary>
        internal static string ExtranParametersatzDO_TrockenwetterAusgabedatei_ConditionValidator1 {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TrockenwetterAusgabedatei_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_TrockenwetterAusgabedatei_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TrockenwetterAusgabedatei_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_TrockenwetterEingabedatei {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TrockenwetterEingabedatei", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_TrockenwetterEingabedatei_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TrockenwetterEingabedatei_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_TrockenwetterzuflussJa {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TrockenwetterzuflussJa", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_TrockenwetterzuflussJa_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TrockenwetterzuflussJa_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The keys starting with TW after the prefix form a block only through their spelling and
        /// position. No shared code or data ties them together, and each getter works the same way
        /// as every other getter here.
        /// </summary>
        internal static string ExtranParametersatzDO_TWIdealePumpen {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TWIdealePumpen", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_TWIdealePumpen_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TWIdealePumpen_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_TWKonstanteZeitschritte {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TWKonstanteZeitschritte", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_TWKonstanteZeitschritte_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TWKonstanteZeitschritte_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_TWMaxIterationen {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TWMaxIterationen", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_TWMaxIterationen_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TWMaxIterationen_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_TWMinDurchflussaenderung {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TWMinDurchflussaenderung", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_TWMinDurchflussaenderung_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TWMinDurchflussaenderung_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _Unit key of this TW member behaves like every other _Unit key. It is a separate
        /// entry that can come back null on its own, whatever happens with the base or _Description
        /// key.
        /// </summary>
        internal static string ExtranParametersatzDO_TWMinDurchflussaenderung_Unit {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TWMinDurchflussaenderung_Unit", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_TWMitAbbruchkriterien {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TWMitAbbruchkriterien", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_TWMitAbbruchkriterien_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TWMitAbbruchkriterien_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_TWRoutingModell {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TWRoutingModell", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_TWRoutingModell_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TWRoutingModell_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_TWVorlauf {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TWVorlauf", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_TWVorlauf_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TWVorlauf_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_TWZeitschritt {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TWZeitschritt", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_TWZeitschritt_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TWZeitschritt_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This member has three getters (base, _Description, _Unit). They resolve through the same
        /// culture chain, so each of the three strings can still come from a different level of it.
        /// </summary>
        internal static string ExtranParametersatzDO_TWZeitschritt_Unit {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_TWZeitschritt_Unit", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_UeberspringeStabilenZustand {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_UeberspringeStabilenZustand", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_UeberspringeStabilenZustand_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_UeberspringeStabilenZustand_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last getter. New properties follow the same pattern: a static getter whose
        /// key literal equals the property name and that passes resourceCulture, plus a resource
        /// entry with exactly that key.
        /// </summary>
        internal static string ExtranParametersatzDO_VariablerZeitschritt {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_VariablerZeitschritt", resourceCulture);
            }
        }
    }
}
