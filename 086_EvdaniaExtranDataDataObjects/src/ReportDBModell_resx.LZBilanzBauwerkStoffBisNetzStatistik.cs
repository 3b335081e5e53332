/*
 * Serves culture-specific strings as internal static read-only properties, grouped by key prefix
 * into LZBilanzBauwerkStoff, LZEreignisbilanz, LZEreignisbilanzStoff, LZMaxWertRWB and
 * NetzStatistik entries. Each getter passes its own property name as the lookup key to
 * ResourceManager.GetString, together with the shared resourceCulture member, and returns the
 * result unchanged. Nothing is cached or stored here, so every read repeats the lookup and
 * reflects whatever resourceCulture holds at that moment. Keys come in families: a bare stem,
 * often with _Description and _Unit companions, plus group-level _ClassName and _Description
 * entries. That lets a field's label, its longer text and its unit be reached by appending a
 * suffix to the same stem.
 */
namespace Evdania.Extran.Data.DataObjects {
    internal partial class ReportDBModell_resx {
        
        /// <summary>
        /// The key literal matches the property name character for character. Renaming the property
        /// without renaming the resource entry, or the other way round, still compiles but makes
        /// the lookup miss at run time.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_Frachtsumme_Description {
            get {
                // The culture argument is read on every call. Assigning a new value to
                // resourceCulture therefore changes what later reads of this property, and of
                // every sibling property, return; a value already read is unaffected.
                return ResourceManager.GetString("LZBilanzBauwerkStoff_Frachtsumme_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _Unit suffix marks the unit text for the field whose stem comes before it. Code that
        /// builds a label with a unit pairs this key with the stem's _Description or bare entry by
        /// string prefix, so the stem spelling must stay identical across all three.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_Frachtsumme_Unit {
            get {
                // No fallback is substituted. If GetString yields nothing for this key in the
                // active culture, the caller receives that result as is and must cope with it when
                // formatting output.
                return ResourceManager.GetString("LZBilanzBauwerkStoff_Frachtsumme_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// This starts a stem that has all three shapes: a bare label, a _Description and a _Unit.
        /// The Klaerueberlauf variant below and the Konzentration family repeat the same
        /// three-entry layout.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_FrachtsummeBeckenueberlauf {
            get {
                // The bare stem carries the short label. The _Description and _Unit entries that
                // follow extend the same stem, which is why the three sit next to each other in
                // this list.
                return ResourceManager.GetString("LZBilanzBauwerkStoff_FrachtsummeBeckenueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        /// Entries follow case-insensitive alphabetical key order.
        /// "FrachtsummeBeckenueberlauf_Description" lands here because '_' sorts before any letter,
        /// so "Frachtsumme_" comes ahead of "FrachtsummeB" and this stem's companions stay grouped
        /// together.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_FrachtsummeBeckenueberlauf_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_FrachtsummeBeckenueberlauf_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// A caller asking for this unit gets text from the same culture as the label and
        /// description only if resourceCulture does not change between the reads. No lock or
        /// snapshot ties the three lookups together.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_FrachtsummeBeckenueberlauf_Unit {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_FrachtsummeBeckenueberlauf_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the second overflow-variant stem in the Frachtsumme family. It has the same
        /// bare, _Description and _Unit trio as the Beckenueberlauf stem, so any consumer that
        /// handles one variant can treat this one the same way.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_FrachtsummeKlaerueberlauf {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_FrachtsummeKlaerueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        /// Adding a further variant to this family means adding three resource entries and three
        /// matching properties. Leaving out one of them leaves a hole that appending a suffix to
        /// the stem would not detect until run time.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_FrachtsummeKlaerueberlauf_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_FrachtsummeKlaerueberlauf_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This closes the Frachtsumme group. The Konzentration stems that follow restart the same
        /// bare, _Description and _Unit pattern, ordered by key name.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_FrachtsummeKlaerueberlauf_Unit {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_FrachtsummeKlaerueberlauf_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// This begins the Konzentration family, which mirrors Frachtsumme stem for stem. There is
        /// a plain entry, then a Beckenueberlauf entry, then a Klaerueberlauf entry, each with a
        /// description and a unit.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_Konzentration {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_Konzentration", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter here, this one performs a full GetString lookup on each access. Code
        /// that reads it inside a tight loop repeats the lookup each time, because this class keeps
        /// no copy.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_Konzentration_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_Konzentration_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This unit text belongs to the plain Konzentration stem. The Beckenueberlauf and
        /// Klaerueberlauf variants below each have their own separate unit key, so changing one
        /// unit does not change the others.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_Konzentration_Unit {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_Konzentration_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// The variant suffix comes before the _Description or _Unit suffix in the key. A caller
        /// that splits keys on '_' therefore sees "KonzentrationBeckenueberlauf" as one stem, not
        /// as a stem with a qualifier.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_KonzentrationBeckenueberlauf {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_KonzentrationBeckenueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        /// The result depends on the resource set for resourceCulture. A key missing there is
        /// handled by whatever ResourceManager does for that culture; this getter adds no handling
        /// of its own.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_KonzentrationBeckenueberlauf_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_KonzentrationBeckenueberlauf_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This unit key has the same shape as the one for the plain Konzentration stem, so both
        /// can be fetched by the same suffix-appending code.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_KonzentrationBeckenueberlauf_Unit {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_KonzentrationBeckenueberlauf_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// The last Konzentration variant follows the same three-entry shape as the Beckenueberlauf
        /// one above it.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_KonzentrationKlaerueberlauf {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_KonzentrationKlaerueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        /// The description text is fetched independently of the bare label. Changing one resource
        /// value does not affect the other, even though both share this stem.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_KonzentrationKlaerueberlauf_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_KonzentrationKlaerueberlauf_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This ends the Konzentration family. Every stem in this family, plain or variant, has a
        /// matching _Unit property.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_KonzentrationKlaerueberlauf_Unit {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_KonzentrationKlaerueberlauf_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// KumEntlastungsfracht is the last stem in this group with the full bare, _Description and
        /// _Unit trio. The stems after it offer fewer shapes.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_KumEntlastungsfracht {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_KumEntlastungsfracht", resourceCulture);
            }
        }
        
        /// <summary>
        /// Because "KumEntlastungsfracht" sorts before "KumFrachtsummeProHa" ('e' before 'f'), the
        /// two Kum stems stay adjacent. Each one still has its own set of keys.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_KumEntlastungsfracht_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_KumEntlastungsfracht_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The unit is kept as a separate key rather than being embedded in the label. That lets
        /// the same label appear with or without its unit.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_KumEntlastungsfracht_Unit {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_KumEntlastungsfracht_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// This stem has a bare label and a _Description but no _Unit property. Code that appends
        /// _Unit to every stem in this group would find no accessor for it here.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_KumFrachtsummeProHa {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_KumFrachtsummeProHa", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only the description companion exists for this stem. The next entry moves straight on to
        /// the Mischverhaeltnis stem.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_KumFrachtsummeProHa_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_KumFrachtsummeProHa_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Mischverhaeltnis also comes only as a label and a description, with no unit accessor.
        /// The Stoff and ZusFrachtsummeAbs stems below follow the same reduced pattern.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_Mischverhaeltnis {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_Mischverhaeltnis", resourceCulture);
            }
        }
        
        /// <summary>
        /// The description is looked up under its full composite key. Nothing here derives it from
        /// the bare entry, so the two resource values can differ freely.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_Mischverhaeltnis_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_Mischverhaeltnis_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Stoff stem appears again under LZEreignisbilanzStoff below as a separate key. The
        /// two properties look up different entries even though they share the field name.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_Stoff {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_Stoff", resourceCulture);
            }
        }
        
        /// <summary>
        /// This pairs with the Stoff label above. Like its neighbours, it returns whatever the
        /// lookup yields, without trimming or formatting.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_Stoff_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_Stoff_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last stem of the LZBilanzBauwerkStoff group. It has a label and a
        /// description but no _Unit.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_ZusFrachtsummeAbs {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_ZusFrachtsummeAbs", resourceCulture);
            }
        }
        
        /// <summary>
        /// The LZEreignisbilanz keys that follow start a new group. Sorting puts
        /// "LZBilanzBauwerkStoff" ahead of "LZEreignisbilanz" because 'B' comes before 'E'.
        /// </summary>
        internal static string LZBilanzBauwerkStoff_ZusFrachtsummeAbs_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_ZusFrachtsummeAbs_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Group-level keys put _ClassName or _Description straight after the prefix, while
        /// field-level keys insert a field name first. This entry and LZEreignisbilanz_Description
        /// further down therefore describe the group itself rather than a field.
        /// </summary>
        internal static string LZEreignisbilanz_ClassName {
            get {
                return ResourceManager.GetString("LZEreignisbilanz_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Dauer has the full trio of bare, _Description and _Unit. In this group only Dauer and
        /// Volumen carry a unit key.
        /// </summary>
        internal static string LZEreignisbilanz_Dauer {
            get {
                return ResourceManager.GetString("LZEreignisbilanz_Dauer", resourceCulture);
            }
        }
        
        /// <summary>
        /// The composite key is checked only at run time. A typo in this literal still compiles and
        /// surfaces only when the lookup misses.
        /// </summary>
        internal static string LZEreignisbilanz_Dauer_Description {
            get {
                return ResourceManager.GetString("LZEreignisbilanz_Dauer_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the unit companion for Dauer. Volumen_Unit further down is the only other unit
        /// key in the LZEreignisbilanz group.
        /// </summary>
        internal static string LZEreignisbilanz_Dauer_Unit {
            get {
                return ResourceManager.GetString("LZEreignisbilanz_Dauer_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// This group-level description sits between Dauer_Unit and Ereignisse instead of next to
        /// ClassName because of the alphabetical order: "Dauer_Unit" sorts before "Description",
        /// which sorts before "Ereignisse".
        /// </summary>
        internal static string LZEreignisbilanz_Description {
            get {
                return ResourceManager.GetString("LZEreignisbilanz_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Ereignisse comes only as a label and a description, with no unit key.
        /// </summary>
        internal static string LZEreignisbilanz_Ereignisse {
            get {
                return ResourceManager.GetString("LZEreignisbilanz_Ereignisse", resourceCulture);
            }
        }
        
        /// <summary>
        /// This description is fetched on demand in the same way as every other entry in the class;
        /// nothing preloads it.
        /// </summary>
        internal static string LZEreignisbilanz_Ereignisse_Description {
            get {
                return ResourceManager.GetString("LZEreignisbilanz_Ereignisse_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Kalendertage, like Ereignisse, has a label and a description only.
        /// </summary>
        internal static string LZEreignisbilanz_Kalendertage {
            get {
                return ResourceManager.GetString("LZEreignisbilanz_Kalendertage", resourceCulture);
            }
        }
        
        /// <summary>
        /// Repeated reads can return different text if resourceCulture is reassigned between them.
        /// Callers that need stable output should read once and keep the value.
        /// </summary>
        internal static string LZEreignisbilanz_Kalendertage_Description {
            get {
                return ResourceManager.GetString("LZEreignisbilanz_Kalendertage_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// A stem named Kante exists both here and in the LZEreignisbilanzStoff group. Each has its
        /// own key and may hold different text.
        /// </summary>
        internal static string LZEreignisbilanz_Kante {
            get {
                return ResourceManager.GetString("LZEreignisbilanz_Kante", resourceCulture);
            }
        }
        
        /// <summary>
        /// This describes the LZEreignisbilanz Kante field only. The
        /// LZEreignisbilanzStoff_Kante_Description key below is looked up separately.
        /// </summary>
        internal static string LZEreignisbilanz_Kante_Description {
            get {
                return ResourceManager.GetString("LZEreignisbilanz_Kante_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Volumen is the second and last stem in this group with a unit key. After it comes the
        /// LZEreignisbilanzStoff group.
        /// </summary>
        internal static string LZEreignisbilanz_Volumen {
            get {
                return ResourceManager.GetString("LZEreignisbilanz_Volumen", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Volumen description is independent of LZMaxWertRWB_VolumenBeiWiederkehrzeit below.
        /// The two stems differ, so their entries never collide.
        /// </summary>
        internal static string LZEreignisbilanz_Volumen_Description {
            get {
                return ResourceManager.GetString("LZEreignisbilanz_Volumen_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last LZEreignisbilanz entry. "LZEreignisbilanz_" sorts before
        /// "LZEreignisbilanzStoff" because '_' precedes the letter 's'.
        /// </summary>
        internal static string LZEreignisbilanz_Volumen_Unit {
            get {
                return ResourceManager.GetString("LZEreignisbilanz_Volumen_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// LZEreignisbilanzStoff repeats the group-level _ClassName and _Description keys of its
        /// sibling groups. The getters here fetch the entries for that prefix only.
        /// </summary>
        internal static string LZEreignisbilanzStoff_ClassName {
            get {
                return ResourceManager.GetString("LZEreignisbilanzStoff_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        /// This group-level description comes right after ClassName because "ClassName" sorts
        /// before "Description", and both sort before the field stem Kante.
        /// </summary>
        internal static string LZEreignisbilanzStoff_Description {
            get {
                return ResourceManager.GetString("LZEreignisbilanzStoff_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This Kante key has the same field name as LZEreignisbilanz_Kante but a different prefix,
        /// so it is a separate lookup.
        /// </summary>
        internal static string LZEreignisbilanzStoff_Kante {
            get {
                return ResourceManager.GetString("LZEreignisbilanzStoff_Kante", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every description here, this key is the stem plus "_Description", spelled exactly
        /// as in the property name.
        /// </summary>
        internal static string LZEreignisbilanzStoff_Kante_Description {
            get {
                return ResourceManager.GetString("LZEreignisbilanzStoff_Kante_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Konzentration in this group has the full bare, _Description and _Unit set, like its
        /// counterpart under LZBilanzBauwerkStoff, but under its own keys.
        /// </summary>
        internal static string LZEreignisbilanzStoff_Konzentration {
            get {
                return ResourceManager.GetString("LZEreignisbilanzStoff_Konzentration", resourceCulture);
            }
        }
        
        /// <summary>
        /// Changing this resource text leaves LZBilanzBauwerkStoff_Konzentration_Description
        /// untouched, because the two keys differ in prefix.
        /// </summary>
        internal static string LZEreignisbilanzStoff_Konzentration_Description {
            get {
                return ResourceManager.GetString("LZEreignisbilanzStoff_Konzentration_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This unit key is read separately from the LZBilanzBauwerkStoff unit keys, even though
        /// both groups have a Konzentration field.
        /// </summary>
        internal static string LZEreignisbilanzStoff_Konzentration_Unit {
            get {
                return ResourceManager.GetString("LZEreignisbilanzStoff_Konzentration_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Masse is the second stem in this group that carries a unit key.
        /// </summary>
        internal static string LZEreignisbilanzStoff_Masse {
            get {
                return ResourceManager.GetString("LZEreignisbilanzStoff_Masse", resourceCulture);
            }
        }
        
        /// <summary>
        /// This gives the descriptive text for Masse. A missing entry passes through as whatever
        /// GetString returns.
        /// </summary>
        internal static string LZEreignisbilanzStoff_Masse_Description {
            get {
                return ResourceManager.GetString("LZEreignisbilanzStoff_Masse_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the unit for Masse. The Stoff stem that follows has no unit key.
        /// </summary>
        internal static string LZEreignisbilanzStoff_Masse_Unit {
            get {
                return ResourceManager.GetString("LZEreignisbilanzStoff_Masse_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Stoff closes this group with just a label and a description, the same pattern as
        /// LZBilanzBauwerkStoff_Stoff.
        /// </summary>
        internal static string LZEreignisbilanzStoff_Stoff {
            get {
                return ResourceManager.GetString("LZEreignisbilanzStoff_Stoff", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last LZEreignisbilanzStoff entry. Group order continues with LZMaxWertRWB
        /// because 'E' sorts before 'M'.
        /// </summary>
        internal static string LZEreignisbilanzStoff_Stoff_Description {
            get {
                return ResourceManager.GetString("LZEreignisbilanzStoff_Stoff_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// LZMaxWertRWB starts with its group-level ClassName and Description, followed by the
        /// Name, Typ and VolumenBeiWiederkehrzeit stems.
        /// </summary>
        internal static string LZMaxWertRWB_ClassName {
            get {
                return ResourceManager.GetString("LZMaxWertRWB_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the group-level description for LZMaxWertRWB. It is a different key from
        /// LZMaxWertRWB_Name_Description, which belongs to one field.
        /// </summary>
        internal static string LZMaxWertRWB_Description {
            get {
                return ResourceManager.GetString("LZMaxWertRWB_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// A field called Name gives the composite key LZMaxWertRWB_Name. Note that the bare stem
        /// reads like a plain label key, not like a suffix.
        /// </summary>
        internal static string LZMaxWertRWB_Name {
            get {
                return ResourceManager.GetString("LZMaxWertRWB_Name", resourceCulture);
            }
        }
        
        internal static string LZMaxWertRWB_Name_Description {
            get {
                return ResourceManager.GetString("LZMaxWertRWB_Name_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Typ has a label and a description but no unit key.
        /// </summary>
        internal static string LZMaxWertRWB_Typ {
            get {
                return ResourceManager.GetString("LZMaxWertRWB_Typ", resourceCulture);
            }
        }
        
        internal static string LZMaxWertRWB_Typ_Description {
            get {
                return ResourceManager.GetString("LZMaxWertRWB_Typ_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Of the LZMaxWertRWB fields, only VolumenBeiWiederkehrzeit has a unit key.
        /// </summary>
        internal static string LZMaxWertRWB_VolumenBeiWiederkehrzeit {
            get {
                return ResourceManager.GetString("LZMaxWertRWB_VolumenBeiWiederkehrzeit", resourceCulture);
            }
        }
        
        internal static string LZMaxWertRWB_VolumenBeiWiederkehrzeit_Description {
            get {
                return ResourceManager.GetString("LZMaxWertRWB_VolumenBeiWiederkehrzeit_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last LZMaxWertRWB entry. The NetzStatistik keys follow in alphabetical
        /// order.
        /// </summary>
        internal static string LZMaxWertRWB_VolumenBeiWiederkehrzeit_Unit {
            get {
                return ResourceManager.GetString("LZMaxWertRWB_VolumenBeiWiederkehrzeit_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// NetzStatistik opens with a long run of Anzahl stems. Every one of them has exactly a
        /// bare key and a _Description key, and none has a unit.
        /// </summary>
        internal static string NetzStatistik_AnzahlAbflussparameter {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlAbflussparameter", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlAbflussparameter_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlAbflussparameter_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// "AnzahlAussengebiete" sits right after "AnzahlAbflussparameter" because 'b' sorts before
        /// 'u' in the third letter. Keeping that order makes it easy to find where a new count key
        /// belongs.
        /// </summary>
        internal static string NetzStatistik_AnzahlAussengebiete {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlAussengebiete", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlAussengebiete_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlAussengebiete_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlBauwerke {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlBauwerke", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlBauwerke_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlBauwerke_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Every Anzahl getter reads resourceCulture at the moment it is called. A culture switch
        /// during a report changes only the labels read after the switch.
        /// </summary>
        internal static string NetzStatistik_AnzahlBodenklassen {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlBodenklassen", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlBodenklassen_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlBodenklassen_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlDrosseln {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlDrosseln", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlDrosseln_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlDrosseln_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// "AnzahlEinzeleinleiter" sorts before "AnzahlEinzugsflaechen" because 'e' precedes 'u'
        /// after the shared "Einz".
        /// </summary>
        internal static string NetzStatistik_AnzahlEinzeleinleiter {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlEinzeleinleiter", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlEinzeleinleiter_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlEinzeleinleiter_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlEinzugsflaechen {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlEinzugsflaechen", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlEinzugsflaechen_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlEinzugsflaechen_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlElemente {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlElemente", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlElemente_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlElemente_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlFlaechen {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlFlaechen", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlFlaechen_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlFlaechen_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlFlurstuecke {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlFlurstuecke", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlFlurstuecke_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlFlurstuecke_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// FreieAuslaesse and TorAuslaesse are separate stems with their own keys, even though they
        /// share the "Auslaesse" ending.
        /// </summary>
        internal static string NetzStatistik_AnzahlFreieAuslaesse {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlFreieAuslaesse", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlFreieAuslaesse_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlFreieAuslaesse_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlGerinne {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlGerinne", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlGerinne_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlGerinne_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlGruppen {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlGruppen", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlGruppen_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlGruppen_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// AnzahlGS follows AnzahlGruppen, which shows that the ordering ignores case: an ordinal
        /// sort would put the uppercase 'S' before the lowercase 'r'.
        /// </summary>
        internal static string NetzStatistik_AnzahlGS {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlGS", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlGS_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlGS_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlHaltungen {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlHaltungen", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlHaltungen_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlHaltungen_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlHaltungenFlaeche {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlHaltungenFlaeche", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlHaltungenFlaeche_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlHaltungenFlaeche_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// AnzahlHRegler sorts after AnzahlHaltungenFlaeche in the same case-insensitive way ('a'
        /// before 'r'). Names like GS, HRegler and QRegler are used exactly as written in their
        /// keys.
        /// </summary>
        internal static string NetzStatistik_AnzahlHRegler {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlHRegler", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlHRegler_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlHRegler_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The uppercase part of the stem is kept exactly as written. Resource lookups are matched
        /// against the literal key, so this spelling cannot be changed in one place only.
        /// </summary>
        internal static string NetzStatistik_AnzahlKostraDWD {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlKostraDWD", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlKostraDWD_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlKostraDWD_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlMessdaten {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlMessdaten", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlMessdaten_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlMessdaten_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlParalleleRohre {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlParalleleRohre", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlParalleleRohre_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlParalleleRohre_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlProfillisten {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlProfillisten", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlProfillisten_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlProfillisten_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlPumpen {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlPumpen", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlPumpen_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlPumpen_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlQRegler {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlQRegler", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlQRegler_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlQRegler_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// AnzahlRegeln comes before the Regen stems because "regel" sorts before "regen" ('l'
        /// before 'n').
        /// </summary>
        internal static string NetzStatistik_AnzahlRegeln {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlRegeln", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlRegeln_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlRegeln_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlRegenraster {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlRegenraster", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlRegenraster_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlRegenraster_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlRegenreihen {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlRegenreihen", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlRegenreihen_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlRegenreihen_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlRegenschreiber {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlRegenschreiber", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlRegenschreiber_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlRegenschreiber_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlRegenwasserbehandlung {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlRegenwasserbehandlung", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlRegenwasserbehandlung_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlRegenwasserbehandlung_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlRohre {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlRohre", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlRohre_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlRohre_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlSammelgruppen {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlSammelgruppen", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlSammelgruppen_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlSammelgruppen_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// "Schaechte" sorts before "Schieber" because 'a' precedes 'i' after the shared "Sch".
        /// </summary>
        internal static string NetzStatistik_AnzahlSchaechte {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlSchaechte", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlSchaechte_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlSchaechte_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlSchieber {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlSchieber", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlSchieber_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlSchieber_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlSonderprofile {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlSonderprofile", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlSonderprofile_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlSonderprofile_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlSpeicherschaechte {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlSpeicherschaechte", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlSpeicherschaechte_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlSpeicherschaechte_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// AnzahlStoffe is a count stem of the NetzStatistik group. It has no link to the Stoff
        /// fields of the LZ groups above, which use other keys.
        /// </summary>
        internal static string NetzStatistik_AnzahlStoffe {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlStoffe", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlStoffe_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlStoffe_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlStrassen {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlStrassen", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlStrassen_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlStrassen_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlTeileinzugsgebiete {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlTeileinzugsgebiete", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlTeileinzugsgebiete_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlTeileinzugsgebiete_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlTiden {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlTiden", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlTiden_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlTiden_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlTorAuslaesse {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlTorAuslaesse", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlTorAuslaesse_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlTorAuslaesse_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// AnzahlVerdunstung sorts before AnzahlVersickerungselemente because 'd' precedes 's'
        /// after "Ver".
        /// </summary>
        internal static string NetzStatistik_AnzahlVerdunstung {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlVerdunstung", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlVerdunstung_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlVerdunstung_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlVersickerungselemente {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlVersickerungselemente", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlVersickerungselemente_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlVersickerungselemente_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlWehre {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlWehre", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlWehre_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlWehre_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last Anzahl stem. NetzStatistik_ClassName comes after it because
        /// "AnzahlZeitmuster" sorts before "ClassName".
        /// </summary>
        internal static string NetzStatistik_AnzahlZeitmuster {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlZeitmuster", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_AnzahlZeitmuster_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_AnzahlZeitmuster_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The group-level ClassName for NetzStatistik sits in the middle of the group, not at its
        /// start, because the Anzahl field stems sort ahead of it.
        /// </summary>
        internal static string NetzStatistik_ClassName {
            get {
                return ResourceManager.GetString("NetzStatistik_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        /// DeckelhoeheMax and DeckelhoeheMin are the only NetzStatistik stems with unit keys. Each
        /// has its own unit entry, so the two units can be changed independently.
        /// </summary>
        internal static string NetzStatistik_DeckelhoeheMax {
            get {
                return ResourceManager.GetString("NetzStatistik_DeckelhoeheMax", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_DeckelhoeheMax_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_DeckelhoeheMax_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_DeckelhoeheMax_Unit {
            get {
                return ResourceManager.GetString("NetzStatistik_DeckelhoeheMax_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Min stem follows Max because 'a' sorts before 'i'. Its three keys mirror those of
        /// the Max stem.
        /// </summary>
        internal static string NetzStatistik_DeckelhoeheMin {
            get {
                return ResourceManager.GetString("NetzStatistik_DeckelhoeheMin", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_DeckelhoeheMin_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_DeckelhoeheMin_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_DeckelhoeheMin_Unit {
            get {
                return ResourceManager.GetString("NetzStatistik_DeckelhoeheMin_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// This group-level description comes after DeckelhoeheMin_Unit because
        /// "DeckelhoeheMin_Unit" sorts before "Description" ('c' before 's').
        /// </summary>
        internal static string NetzStatistik_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// EinwohnerGesamt has a label and a description only, with no unit key.
        /// </summary>
        internal static string NetzStatistik_EinwohnerGesamt {
            get {
                return ResourceManager.GetString("NetzStatistik_EinwohnerGesamt", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_EinwohnerGesamt_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_EinwohnerGesamt_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// FlaecheAussengebiete is the last stem in the class. Like EinwohnerGesamt, it comes
        /// without a _Unit property, so a caller wanting unit text for it gets no accessor here.
        /// </summary>
        internal static string NetzStatistik_FlaecheAussengebiete {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheAussengebiete", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the final getter. It follows the same lookup and passes back whatever GetString
        /// returns for the active culture, with nothing substituted or cached.
        /// </summary>
        internal static string NetzStatistik_FlaecheAussengebiete_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheAussengebiete_Description", resourceCulture);
            }
        }
    }
}
