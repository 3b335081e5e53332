/*
 * Exposes localized strings for data-object members as read-only static properties. Each property
 * passes one fixed key and the shared resourceCulture field to ResourceManager.GetString. No
 * property keeps state of its own, so every read is a fresh lookup whose result follows whatever
 * resourceCulture holds at that moment. When resourceCulture is null, the manager uses the calling
 * thread's current UI culture. Keys combine a prefix ending in DO, an optional member name and
 * optional suffixes such as _ClassName, _Description, _Unit or _ConditionValidatorN. The members
 * run in case-insensitive alphabetical order of those keys.
 */
namespace Evdania.Extran.Data.DataObjects {
    internal partial class ExtranDataModel_resx {
        
        /// <summary>
        /// The lookup walks the culture fallback chain. With resourceCulture set to de-AT, the
        /// manager tries the de-AT resource set, then de, then the neutral resources, and returns
        /// the first string stored under the key. If no set in the chain holds the key, the getter
        /// returns null. If the neutral resources cannot be found at all, GetString throws
        /// MissingManifestResourceException instead.
        /// </summary>
        internal static string ElementDO_Planungsstatus_Description {
            get {
                // Only the literal key links this property to its resource entry; the property
                // name plays no part in the lookup. Renaming the property leaves its result
                // unchanged. Editing this string without renaming the matching entry makes the
                // getter return null.
                return ResourceManager.GetString("ElementDO_Planungsstatus_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This starts the EreignisbilanzierungEinstellungDO keys. The _ClassName suffix marks a
        /// type-level entry, unlike the member-level keys below, which pair a bare member name with
        /// _Description and, for some members, _Unit.
        /// </summary>
        internal static string EreignisbilanzierungEinstellungDO_ClassName {
            get {
                return ResourceManager.GetString("EreignisbilanzierungEinstellungDO_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        /// GetString expects the value stored under this key to be a string. If the entry holds
        /// some other resource type, it throws InvalidOperationException rather than converting the
        /// value.
        /// </summary>
        internal static string EreignisbilanzierungEinstellungDO_Description {
            get {
                return ResourceManager.GetString("EreignisbilanzierungEinstellungDO_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// GrenzwertAnfang has three keys: bare, _Description and _Unit. Each is looked up on its
        /// own, so one culture may supply the bare text and lack the unit. The missing entry then
        /// falls back to a parent culture, or yields null, without affecting the other two.
        /// </summary>
        internal static string EreignisbilanzierungEinstellungDO_GrenzwertAnfang {
            get {
                return ResourceManager.GetString("EreignisbilanzierungEinstellungDO_GrenzwertAnfang", resourceCulture);
            }
        }
        
        /// <summary>
        /// resourceCulture is read on every call rather than captured once. If it is null, two
        /// threads with different UI cultures can read this same property at the same time and get
        /// different text.
        /// </summary>
        internal static string EreignisbilanzierungEinstellungDO_GrenzwertAnfang_Description {
            get {
                return ResourceManager.GetString("EreignisbilanzierungEinstellungDO_GrenzwertAnfang_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// A caller that shows this unit next to a number must allow for null. Null is what
        /// GetString returns when no resource set in the fallback chain contains the key.
        /// </summary>
        internal static string EreignisbilanzierungEinstellungDO_GrenzwertAnfang_Unit {
            get {
                return ResourceManager.GetString("EreignisbilanzierungEinstellungDO_GrenzwertAnfang_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// GrenzwertEnde repeats the three-suffix shape of GrenzwertAnfang. GetString returns the
        /// stored text as it is, so any placeholders in the text reach the caller unfilled until it
        /// formats them itself.
        /// </summary>
        internal static string EreignisbilanzierungEinstellungDO_GrenzwertEnde {
            get {
                return ResourceManager.GetString("EreignisbilanzierungEinstellungDO_GrenzwertEnde", resourceCulture);
            }
        }
        
        internal static string EreignisbilanzierungEinstellungDO_GrenzwertEnde_Description {
            get {
                return ResourceManager.GetString("EreignisbilanzierungEinstellungDO_GrenzwertEnde_Description", resourceCulture);
            }
        }
        
        internal static string EreignisbilanzierungEinstellungDO_GrenzwertEnde_Unit {
            get {
                return ResourceManager.GetString("EreignisbilanzierungEinstellungDO_GrenzwertEnde_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// StoffgroesseBericht has only the bare key and _Description. There is no _Unit getter for
        /// it, unlike GrenzwertAnfang, GrenzwertEnde and Trenndauer in the same group.
        /// </summary>
        internal static string EreignisbilanzierungEinstellungDO_StoffgroesseBericht {
            get {
                return ResourceManager.GetString("EreignisbilanzierungEinstellungDO_StoffgroesseBericht", resourceCulture);
            }
        }
        
        internal static string EreignisbilanzierungEinstellungDO_StoffgroesseBericht_Description {
            get {
                return ResourceManager.GetString("EreignisbilanzierungEinstellungDO_StoffgroesseBericht_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Trenndauer closes the EreignisbilanzierungEinstellungDO members with the full bare,
        /// _Description and _Unit set. Its position after StoffgroesseBericht follows from 's'
        /// preceding 't'.
        /// </summary>
        internal static string EreignisbilanzierungEinstellungDO_Trenndauer {
            get {
                return ResourceManager.GetString("EreignisbilanzierungEinstellungDO_Trenndauer", resourceCulture);
            }
        }
        
        internal static string EreignisbilanzierungEinstellungDO_Trenndauer_Description {
            get {
                return ResourceManager.GetString("EreignisbilanzierungEinstellungDO_Trenndauer_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last EreignisbilanzierungEinstellungDO key. The alphabetical order runs
        /// straight on into the FlaecheDO prefix with no separator, because "ereignis" sorts before
        /// "flaeche".
        /// </summary>
        internal static string EreignisbilanzierungEinstellungDO_Trenndauer_Unit {
            get {
                return ResourceManager.GetString("EreignisbilanzierungEinstellungDO_Trenndauer_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// This begins the FlaecheDO keys, the largest group here. Worked ordering:
        /// FlaecheDO_Abfluss_2D_an_Gebaeude sorts before FlaecheDO_Abfluss_Description because '2'
        /// precedes 'D'. That is why the bare key, the 2D pair and the plain _Description
        /// interleave instead of grouping by suffix.
        /// </summary>
        internal static string FlaecheDO_Abfluss {
            get {
                return ResourceManager.GetString("FlaecheDO_Abfluss", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Abfluss_2D_an_Gebaeude {
            get {
                return ResourceManager.GetString("FlaecheDO_Abfluss_2D_an_Gebaeude", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Abfluss_2D_an_Gebaeude_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_Abfluss_2D_an_Gebaeude_Description", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Abfluss_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_Abfluss_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// FlaecheDO_Abfluss_Unit follows FlaecheDO_Abfluss_Description because 'd' precedes 'u'.
        /// It is the unit text for the bare Abfluss entry, not for the _2D_an_Gebaeude entries,
        /// which have no _Unit key.
        /// </summary>
        internal static string FlaecheDO_Abfluss_Unit {
            get {
                return ResourceManager.GetString("FlaecheDO_Abfluss_Unit", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_AnzahlSpeicher {
            get {
                return ResourceManager.GetString("FlaecheDO_AnzahlSpeicher", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _ConditionValidatorN suffix gives each numbered condition text for a member a key of
        /// its own. The digit is part of the literal key, so entries numbered 1 and 2 are unrelated
        /// lookups that share no text.
        /// </summary>
        internal static string FlaecheDO_AnzahlSpeicher_ConditionValidator1 {
            get {
                return ResourceManager.GetString("FlaecheDO_AnzahlSpeicher_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_AnzahlSpeicher_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_AnzahlSpeicher_Description", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_AnzahlTeilflaechen {
            get {
                return ResourceManager.GetString("FlaecheDO_AnzahlTeilflaechen", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_AnzahlTeilflaechen_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_AnzahlTeilflaechen_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four bounding-coordinate members, BBMaxX, BBMaxY, BBMinX and BBMinY, each have only
        /// a bare key and a _Description. None has a _Unit key, whereas GeomSchwerpunktXKoordinate
        /// and GeomSchwerpunktYKoordinate further down do.
        /// </summary>
        internal static string FlaecheDO_BBMaxXKoordinate {
            get {
                return ResourceManager.GetString("FlaecheDO_BBMaxXKoordinate", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_BBMaxXKoordinate_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_BBMaxXKoordinate_Description", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_BBMaxYKoordinate {
            get {
                return ResourceManager.GetString("FlaecheDO_BBMaxYKoordinate", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_BBMaxYKoordinate_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_BBMaxYKoordinate_Description", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_BBMinXKoordinate {
            get {
                return ResourceManager.GetString("FlaecheDO_BBMinXKoordinate", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_BBMinXKoordinate_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_BBMinXKoordinate_Description", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_BBMinYKoordinate {
            get {
                return ResourceManager.GetString("FlaecheDO_BBMinYKoordinate", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_BBMinYKoordinate_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_BBMinYKoordinate_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// BBMinYKoordinate sorts before Belastungskategorie under both case-insensitive and
        /// ordinal comparison, because 'b' and uppercase 'B' both precede 'e'. The ClassName and CV
        /// keys below are where the two orderings part ways.
        /// </summary>
        internal static string FlaecheDO_Belastungskategorie {
            get {
                return ResourceManager.GetString("FlaecheDO_Belastungskategorie", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Belastungskategorie_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_Belastungskategorie_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// BerechnungSpeicherkonstante has a bare key and _Description only. Its text comes from a
        /// key distinct from FlaecheDO_Speicherkonstante, so changing one entry never alters the
        /// other.
        /// </summary>
        internal static string FlaecheDO_BerechnungSpeicherkonstante {
            get {
                return ResourceManager.GetString("FlaecheDO_BerechnungSpeicherkonstante", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_BerechnungSpeicherkonstante_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_BerechnungSpeicherkonstante_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Bodenklasse2D carries one numbered condition key alongside its bare and _Description
        /// keys. The "2D" is part of the member name and is matched literally, digits included.
        /// </summary>
        internal static string FlaecheDO_Bodenklasse2D {
            get {
                return ResourceManager.GetString("FlaecheDO_Bodenklasse2D", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Bodenklasse2D_ConditionValidator1 {
            get {
                return ResourceManager.GetString("FlaecheDO_Bodenklasse2D_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Bodenklasse2D_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_Bodenklasse2D_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// FlaecheDO_ClassName precedes the CV keys under case-insensitive order, since "cl" sorts
        /// before "cv". An ordinal sort would put FlaecheDO_CV_ConditionClassValidator1 first,
        /// because uppercase V (0x56) ranks below lowercase l (0x6C).
        /// </summary>
        internal static string FlaecheDO_ClassName {
            get {
                return ResourceManager.GetString("FlaecheDO_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Nine keys, numbered 1 through 9, share the CV_ConditionClassValidator stem. Both the CV_
        /// prefix and the ConditionClassValidator stem differ from the member-level
        /// _ConditionValidatorN keys, so a resource file must use exactly this spelling for these
        /// getters to resolve.
        /// </summary>
        internal static string FlaecheDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("FlaecheDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_CV_ConditionClassValidator2 {
            get {
                return ResourceManager.GetString("FlaecheDO_CV_ConditionClassValidator2", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_CV_ConditionClassValidator3 {
            get {
                return ResourceManager.GetString("FlaecheDO_CV_ConditionClassValidator3", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_CV_ConditionClassValidator4 {
            get {
                return ResourceManager.GetString("FlaecheDO_CV_ConditionClassValidator4", resourceCulture);
            }
        }
        
        /// <summary>
        /// Because the keys compare character by character, single digits 1 to 9 keep numeric
        /// order. A tenth entry keyed ConditionClassValidator10 would sort between 1 and 2, since
        /// '0' precedes '2' after the shared '1'.
        /// </summary>
        internal static string FlaecheDO_CV_ConditionClassValidator5 {
            get {
                return ResourceManager.GetString("FlaecheDO_CV_ConditionClassValidator5", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_CV_ConditionClassValidator6 {
            get {
                return ResourceManager.GetString("FlaecheDO_CV_ConditionClassValidator6", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_CV_ConditionClassValidator7 {
            get {
                return ResourceManager.GetString("FlaecheDO_CV_ConditionClassValidator7", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_CV_ConditionClassValidator8 {
            get {
                return ResourceManager.GetString("FlaecheDO_CV_ConditionClassValidator8", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_CV_ConditionClassValidator9 {
            get {
                return ResourceManager.GetString("FlaecheDO_CV_ConditionClassValidator9", resourceCulture);
            }
        }
        
        /// <summary>
        /// FlaecheDO_Description is the type-level description for this prefix. It sits after the
        /// CV keys and before Einzelflaeche because "de" falls between "cv" and "ei", which
        /// separates it from FlaecheDO_ClassName.
        /// </summary>
        internal static string FlaecheDO_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Einzelflaeche has the bare, single condition and _Description keys. The condition key
        /// sorts between the other two because "_c" precedes "_d".
        /// </summary>
        internal static string FlaecheDO_Einzelflaeche {
            get {
                return ResourceManager.GetString("FlaecheDO_Einzelflaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Einzelflaeche_ConditionValidator1 {
            get {
                return ResourceManager.GetString("FlaecheDO_Einzelflaeche_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Einzelflaeche_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_Einzelflaeche_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Flaeche2D sorts before Flaechengruppe and Flaechentyp because '2' precedes the letters
        /// 'n' and 't' in both case-insensitive and ordinal comparison.
        /// </summary>
        internal static string FlaecheDO_Flaeche2D {
            get {
                return ResourceManager.GetString("FlaecheDO_Flaeche2D", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Flaeche2D_ConditionValidator1 {
            get {
                return ResourceManager.GetString("FlaecheDO_Flaeche2D_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Flaeche2D_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_Flaeche2D_Description", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Flaechengruppe {
            get {
                return ResourceManager.GetString("FlaecheDO_Flaechengruppe", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Flaechengruppe_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_Flaechengruppe_Description", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Flaechentyp {
            get {
                return ResourceManager.GetString("FlaecheDO_Flaechentyp", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Flaechentyp_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_Flaechentyp_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// FliesszeitOberflaeche has four keys: bare, ConditionValidator1, _Description and _Unit.
        /// Each one is a separate lookup, resolved on its own through the culture chain.
        /// </summary>
        internal static string FlaecheDO_FliesszeitOberflaeche {
            get {
                return ResourceManager.GetString("FlaecheDO_FliesszeitOberflaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_FliesszeitOberflaeche_ConditionValidator1 {
            get {
                return ResourceManager.GetString("FlaecheDO_FliesszeitOberflaeche_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_FliesszeitOberflaeche_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_FliesszeitOberflaeche_Description", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_FliesszeitOberflaeche_Unit {
            get {
                return ResourceManager.GetString("FlaecheDO_FliesszeitOberflaeche_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// FlaecheDO_Flurstueck is keyed under the FlaecheDO prefix. It never resolves to a
        /// FlurstueckDO entry, even though the member name matches that prefix's stem.
        /// </summary>
        internal static string FlaecheDO_Flurstueck {
            get {
                return ResourceManager.GetString("FlaecheDO_Flurstueck", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Flurstueck_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_Flurstueck_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// GeomChanged has a bare key and _Description. The next three members, Geometry,
        /// GeomSchwerpunktXKoordinate and GeomSchwerpunktYKoordinate, share the "Geom" start, which
        /// is why they are grouped together.
        /// </summary>
        internal static string FlaecheDO_GeomChanged {
            get {
                return ResourceManager.GetString("FlaecheDO_GeomChanged", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_GeomChanged_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_GeomChanged_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Geometry sorts between GeomChanged and GeomSchwerpunktXKoordinate because "geomc",
        /// "geome" and "geoms" compare in that order when case is ignored. An ordinal sort would
        /// move Geometry after both, since uppercase C and S rank below lowercase e.
        /// </summary>
        internal static string FlaecheDO_Geometry {
            get {
                return ResourceManager.GetString("FlaecheDO_Geometry", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Geometry_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_Geometry_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The GeomSchwerpunkt coordinates carry a _Unit key. SchwerpunktXKoordinate and
        /// SchwerpunktYKoordinate, further down, have only bare and _Description keys, so each pair
        /// resolves independently.
        /// </summary>
        internal static string FlaecheDO_GeomSchwerpunktXKoordinate {
            get {
                return ResourceManager.GetString("FlaecheDO_GeomSchwerpunktXKoordinate", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_GeomSchwerpunktXKoordinate_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_GeomSchwerpunktXKoordinate_Description", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_GeomSchwerpunktXKoordinate_Unit {
            get {
                return ResourceManager.GetString("FlaecheDO_GeomSchwerpunktXKoordinate_Unit", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_GeomSchwerpunktYKoordinate {
            get {
                return ResourceManager.GetString("FlaecheDO_GeomSchwerpunktYKoordinate", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_GeomSchwerpunktYKoordinate_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_GeomSchwerpunktYKoordinate_Description", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_GeomSchwerpunktYKoordinate_Unit {
            get {
                return ResourceManager.GetString("FlaecheDO_GeomSchwerpunktYKoordinate_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Groesse has five keys: bare, two numbered conditions, _Description and _Unit.
        /// Schwerpunktlaufzeit is the only other member here with that many.
        /// </summary>
        internal static string FlaecheDO_Groesse {
            get {
                return ResourceManager.GetString("FlaecheDO_Groesse", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Groesse_ConditionValidator1 {
            get {
                return ResourceManager.GetString("FlaecheDO_Groesse_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Groesse_ConditionValidator2 {
            get {
                return ResourceManager.GetString("FlaecheDO_Groesse_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Groesse_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_Groesse_Description", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Groesse_Unit {
            get {
                return ResourceManager.GetString("FlaecheDO_Groesse_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Haltung has a bare key and _Description besides its numbered condition key.
        /// </summary>
        internal static string FlaecheDO_Haltung {
            get {
                return ResourceManager.GetString("FlaecheDO_Haltung", resourceCulture);
            }
        }
        
        /// <summary>
        /// The only numbered condition key for Haltung carries the digit 2. Each key is looked up
        /// on its own, so this getter resolves whether or not any entry numbered 1 exists.
        /// </summary>
        internal static string FlaecheDO_Haltung_ConditionValidator2 {
            get {
                return ResourceManager.GetString("FlaecheDO_Haltung_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Haltung_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_Haltung_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// IstInModusAbflussbildung2D, IstPolygonalflaeche and IstTeilVonFlurstueck sort by their
        /// fourth letter onward ("i", "p", "t"). Each has only a bare key and _Description.
        /// </summary>
        internal static string FlaecheDO_IstInModusAbflussbildung2D {
            get {
                return ResourceManager.GetString("FlaecheDO_IstInModusAbflussbildung2D", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_IstInModusAbflussbildung2D_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_IstInModusAbflussbildung2D_Description", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_IstPolygonalflaeche {
            get {
                return ResourceManager.GetString("FlaecheDO_IstPolygonalflaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_IstPolygonalflaeche_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_IstPolygonalflaeche_Description", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_IstTeilVonFlurstueck {
            get {
                return ResourceManager.GetString("FlaecheDO_IstTeilVonFlurstueck", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_IstTeilVonFlurstueck_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_IstTeilVonFlurstueck_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// LaengsteFliesszeitKanal follows the same four-key shape as FliesszeitOberflaeche: bare,
        /// one numbered condition, _Description and _Unit.
        /// </summary>
        internal static string FlaecheDO_LaengsteFliesszeitKanal {
            get {
                return ResourceManager.GetString("FlaecheDO_LaengsteFliesszeitKanal", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_LaengsteFliesszeitKanal_ConditionValidator1 {
            get {
                return ResourceManager.GetString("FlaecheDO_LaengsteFliesszeitKanal_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_LaengsteFliesszeitKanal_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_LaengsteFliesszeitKanal_Description", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_LaengsteFliesszeitKanal_Unit {
            get {
                return ResourceManager.GetString("FlaecheDO_LaengsteFliesszeitKanal_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Neigungsklasse and Parametersatz each pair a bare key and _Description with one numbered
        /// condition key.
        /// </summary>
        internal static string FlaecheDO_Neigungsklasse {
            get {
                return ResourceManager.GetString("FlaecheDO_Neigungsklasse", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Neigungsklasse_ConditionValidator1 {
            get {
                return ResourceManager.GetString("FlaecheDO_Neigungsklasse_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Neigungsklasse_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_Neigungsklasse_Description", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Parametersatz {
            get {
                return ResourceManager.GetString("FlaecheDO_Parametersatz", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Parametersatz_ConditionValidator1 {
            get {
                return ResourceManager.GetString("FlaecheDO_Parametersatz_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Parametersatz_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_Parametersatz_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Polygonflaeche sorts after Parametersatz and before the Regen keys. It is a separate
        /// entry from IstPolygonalflaeche, and the two lookups share no text.
        /// </summary>
        internal static string FlaecheDO_Polygonflaeche {
            get {
                return ResourceManager.GetString("FlaecheDO_Polygonflaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Polygonflaeche_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_Polygonflaeche_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// RegenhoeheBrutto and RegenhoeheNetto each have bare, _Description and _Unit keys. Brutto
        /// precedes Netto because 'b' precedes 'n'.
        /// </summary>
        internal static string FlaecheDO_RegenhoeheBrutto {
            get {
                return ResourceManager.GetString("FlaecheDO_RegenhoeheBrutto", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_RegenhoeheBrutto_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_RegenhoeheBrutto_Description", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_RegenhoeheBrutto_Unit {
            get {
                return ResourceManager.GetString("FlaecheDO_RegenhoeheBrutto_Unit", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_RegenhoeheNetto {
            get {
                return ResourceManager.GetString("FlaecheDO_RegenhoeheNetto", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_RegenhoeheNetto_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_RegenhoeheNetto_Description", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_RegenhoeheNetto_Unit {
            get {
                return ResourceManager.GetString("FlaecheDO_RegenhoeheNetto_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Regenschreiber has a numbered condition key, while Regenwasserbehandlung, which follows
        /// it, has only bare and _Description keys.
        /// </summary>
        internal static string FlaecheDO_Regenschreiber {
            get {
                return ResourceManager.GetString("FlaecheDO_Regenschreiber", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Regenschreiber_ConditionValidator1 {
            get {
                return ResourceManager.GetString("FlaecheDO_Regenschreiber_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Regenschreiber_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_Regenschreiber_Description", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Regenwasserbehandlung {
            get {
                return ResourceManager.GetString("FlaecheDO_Regenwasserbehandlung", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Regenwasserbehandlung_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_Regenwasserbehandlung_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Schwerpunktlaufzeit precedes SchwerpunktXKoordinate because, with case ignored, 'l'
        /// precedes 'x'. Its five keys match the shape of Groesse.
        /// </summary>
        internal static string FlaecheDO_Schwerpunktlaufzeit {
            get {
                return ResourceManager.GetString("FlaecheDO_Schwerpunktlaufzeit", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Schwerpunktlaufzeit_ConditionValidator1 {
            get {
                return ResourceManager.GetString("FlaecheDO_Schwerpunktlaufzeit_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Schwerpunktlaufzeit_ConditionValidator2 {
            get {
                return ResourceManager.GetString("FlaecheDO_Schwerpunktlaufzeit_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Schwerpunktlaufzeit_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_Schwerpunktlaufzeit_Description", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Schwerpunktlaufzeit_Unit {
            get {
                return ResourceManager.GetString("FlaecheDO_Schwerpunktlaufzeit_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// SchwerpunktXKoordinate and SchwerpunktYKoordinate have no _Unit getter. A caller wanting
        /// a unit string for them has no property to read among these members.
        /// </summary>
        internal static string FlaecheDO_SchwerpunktXKoordinate {
            get {
                return ResourceManager.GetString("FlaecheDO_SchwerpunktXKoordinate", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_SchwerpunktXKoordinate_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_SchwerpunktXKoordinate_Description", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_SchwerpunktYKoordinate {
            get {
                return ResourceManager.GetString("FlaecheDO_SchwerpunktYKoordinate", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_SchwerpunktYKoordinate_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_SchwerpunktYKoordinate_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Speicherkonstante has four keys: bare, one numbered condition, _Description and _Unit.
        /// It is distinct from BerechnungSpeicherkonstante and from AnzahlSpeicher, so each
        /// resolves on its own.
        /// </summary>
        internal static string FlaecheDO_Speicherkonstante {
            get {
                return ResourceManager.GetString("FlaecheDO_Speicherkonstante", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Speicherkonstante_ConditionValidator1 {
            get {
                return ResourceManager.GetString("FlaecheDO_Speicherkonstante_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Speicherkonstante_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_Speicherkonstante_Description", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Speicherkonstante_Unit {
            get {
                return ResourceManager.GetString("FlaecheDO_Speicherkonstante_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// FlaecheDO_Typ is a separate key from FlaecheDO_Flaechentyp. The two getters can return
        /// different text even though one member name ends in the other.
        /// </summary>
        internal static string FlaecheDO_Typ {
            get {
                return ResourceManager.GetString("FlaecheDO_Typ", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Typ_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_Typ_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// ZuordnUnabhEZG precedes ZuordnungGesperrt because, with case ignored, both read
        /// "zuordnun" and then 'a' precedes 'g'.
        /// </summary>
        internal static string FlaecheDO_ZuordnUnabhEZG {
            get {
                return ResourceManager.GetString("FlaecheDO_ZuordnUnabhEZG", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_ZuordnUnabhEZG_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_ZuordnUnabhEZG_Description", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_ZuordnungGesperrt {
            get {
                return ResourceManager.GetString("FlaecheDO_ZuordnungGesperrt", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_ZuordnungGesperrt_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_ZuordnungGesperrt_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Zusatztext1 and Zusatztext2 close the FlaecheDO keys. Each has a bare key and
        /// _Description, ordered by their trailing digit.
        /// </summary>
        internal static string FlaecheDO_Zusatztext1 {
            get {
                return ResourceManager.GetString("FlaecheDO_Zusatztext1", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Zusatztext1_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_Zusatztext1_Description", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Zusatztext2 {
            get {
                return ResourceManager.GetString("FlaecheDO_Zusatztext2", resourceCulture);
            }
        }
        
        internal static string FlaecheDO_Zusatztext2_Description {
            get {
                return ResourceManager.GetString("FlaecheDO_Zusatztext2_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This begins the FlurstueckDO keys. Within this declaration they are member-level only:
        /// no FlurstueckDO_ClassName or type-level FlurstueckDO_Description getter appears here.
        /// </summary>
        internal static string FlurstueckDO_AbflussparameterBef {
            get {
                return ResourceManager.GetString("FlurstueckDO_AbflussparameterBef", resourceCulture);
            }
        }
        
        internal static string FlurstueckDO_AbflussparameterBef_ConditionValidator1 {
            get {
                return ResourceManager.GetString("FlurstueckDO_AbflussparameterBef_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string FlurstueckDO_AbflussparameterBef_Description {
            get {
                return ResourceManager.GetString("FlurstueckDO_AbflussparameterBef_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// AbflussparameterUnbef mirrors AbflussparameterBef, with a bare key, one numbered
        /// condition and _Description. "Bef" precedes "Unbef" because 'b' precedes 'u'.
        /// </summary>
        internal static string FlurstueckDO_AbflussparameterUnbef {
            get {
                return ResourceManager.GetString("FlurstueckDO_AbflussparameterUnbef", resourceCulture);
            }
        }
        
        internal static string FlurstueckDO_AbflussparameterUnbef_ConditionValidator1 {
            get {
                return ResourceManager.GetString("FlurstueckDO_AbflussparameterUnbef_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string FlurstueckDO_AbflussparameterUnbef_Description {
            get {
                return ResourceManager.GetString("FlurstueckDO_AbflussparameterUnbef_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// AlkisId follows the Abflussparameter keys because "ab" precedes "al". It has only a bare
        /// key and _Description.
        /// </summary>
        internal static string FlurstueckDO_AlkisId {
            get {
                return ResourceManager.GetString("FlurstueckDO_AlkisId", resourceCulture);
            }
        }
        
        internal static string FlurstueckDO_AlkisId_Description {
            get {
                return ResourceManager.GetString("FlurstueckDO_AlkisId_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// BefestigteFlaeche, BefestigteFlaecheProzent and BefestigteFlaecheRaw are three
        /// independent members, each with its own _Unit key. Their unit texts can therefore differ
        /// from one another.
        /// </summary>
        internal static string FlurstueckDO_BefestigteFlaeche {
            get {
                return ResourceManager.GetString("FlurstueckDO_BefestigteFlaeche", resourceCulture);
            }
        }
        
        internal static string FlurstueckDO_BefestigteFlaeche_Description {
            get {
                return ResourceManager.GetString("FlurstueckDO_BefestigteFlaeche_Description", resourceCulture);
            }
        }
        
        internal static string FlurstueckDO_BefestigteFlaeche_Unit {
            get {
                return ResourceManager.GetString("FlurstueckDO_BefestigteFlaeche_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// BefestigteFlaecheProzent is the only one of the three with a numbered condition key. It
        /// sorts before Raw because 'p' precedes 'r'.
        /// </summary>
        internal static string FlurstueckDO_BefestigteFlaecheProzent {
            get {
                return ResourceManager.GetString("FlurstueckDO_BefestigteFlaecheProzent", resourceCulture);
            }
        }
        
        internal static string FlurstueckDO_BefestigteFlaecheProzent_ConditionValidator1 {
            get {
                return ResourceManager.GetString("FlurstueckDO_BefestigteFlaecheProzent_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string FlurstueckDO_BefestigteFlaecheProzent_Description {
            get {
                return ResourceManager.GetString("FlurstueckDO_BefestigteFlaecheProzent_Description", resourceCulture);
            }
        }
        
        internal static string FlurstueckDO_BefestigteFlaecheProzent_Unit {
            get {
                return ResourceManager.GetString("FlurstueckDO_BefestigteFlaecheProzent_Unit", resourceCulture);
            }
        }
        
        internal static string FlurstueckDO_BefestigteFlaecheRaw {
            get {
                return ResourceManager.GetString("FlurstueckDO_BefestigteFlaecheRaw", resourceCulture);
            }
        }
        
        internal static string FlurstueckDO_BefestigteFlaecheRaw_Description {
            get {
                return ResourceManager.GetString("FlurstueckDO_BefestigteFlaecheRaw_Description", resourceCulture);
            }
        }
        
        internal static string FlurstueckDO_BefestigteFlaecheRaw_Unit {
            get {
                return ResourceManager.GetString("FlurstueckDO_BefestigteFlaecheRaw_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// BefestigterAufschlag sorts after BefestigteFlaecheRaw because the names part at the
        /// tenth letter, where 'f' precedes 'r'. It has bare, numbered condition, _Description and
        /// _Unit keys.
        /// </summary>
        internal static string FlurstueckDO_BefestigterAufschlag {
            get {
                return ResourceManager.GetString("FlurstueckDO_BefestigterAufschlag", resourceCulture);
            }
        }
        
        internal static string FlurstueckDO_BefestigterAufschlag_ConditionValidator1 {
            get {
                return ResourceManager.GetString("FlurstueckDO_BefestigterAufschlag_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string FlurstueckDO_BefestigterAufschlag_Description {
            get {
                return ResourceManager.GetString("FlurstueckDO_BefestigterAufschlag_Description", resourceCulture);
            }
        }
        
        internal static string FlurstueckDO_BefestigterAufschlag_Unit {
            get {
                return ResourceManager.GetString("FlurstueckDO_BefestigterAufschlag_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Befestigungsgrad is the last member, following BefestigterAufschlag because "befestigt"
        /// and "befestigu" part on 't' before 'u'.
        /// </summary>
        internal static string FlurstueckDO_Befestigungsgrad {
            get {
                return ResourceManager.GetString("FlurstueckDO_Befestigungsgrad", resourceCulture);
            }
        }
        
        internal static string FlurstueckDO_Befestigungsgrad_Description {
            get {
                return ResourceManager.GetString("FlurstueckDO_Befestigungsgrad_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the final accessor. A key added after it must still sort case-insensitively
        /// after "FlurstueckDO_Befestigungsgrad_Unit" to keep the ordering that runs through every
        /// member above.
        /// </summary>
        internal static string FlurstueckDO_Befestigungsgrad_Unit {
            get {
                return ResourceManager.GetString("FlurstueckDO_Befestigungsgrad_Unit", resourceCulture);
            }
        }
    }
}
