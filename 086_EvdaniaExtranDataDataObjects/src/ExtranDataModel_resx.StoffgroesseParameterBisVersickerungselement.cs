/*
 * Exposes localized strings for data-object classes and their members as read-only static
 * properties. Each getter passes one fixed key and resourceCulture to the class-level
 * ResourceManager and returns whatever string that lookup yields. Nothing is stored or cached in
 * these getters, so every read is a new lookup, and a change to resourceCulture takes effect on
 * the next read. Keys follow the pattern object name, member name, then an optional suffix such as
 * _ClassName, _Description, _Unit or a numbered _ConditionValidator, and each property carries
 * exactly the name of the key it passes. No call order is needed; the properties share only the
 * resource manager and the culture.
 */
namespace Evdania.Extran.Data.DataObjects {
    internal partial class ExtranDataModel_resx {

        /// <summary>
        /// Returns the class label for StoffgroesseParameterDO. The lookup tries resourceCulture
        /// first, then its parent cultures, then the neutral resources, and yields null if no level
        /// holds the key.
        /// </summary>
        internal static string StoffgroesseParameterDO_ClassName {
            get {
                // The key literal, not the property name, decides which entry is read. Renaming
                // the property leaves the lookup intact, but changing the literal without a
                // matching resource entry makes this getter return null.
                return ResourceManager.GetString("StoffgroesseParameterDO_ClassName", resourceCulture);
            }
        }

        /// <summary>
        /// Pairs with the _ClassName entry above. The two are separate lookups, so one can resolve
        /// from a culture-specific set while the other falls back to neutral resources.
        /// </summary>
        internal static string StoffgroesseParameterDO_Description {
            get {
                // When resourceCulture is null, GetString uses the current thread's UI culture, so
                // the text can differ per thread even though the property is static.
                return ResourceManager.GetString("StoffgroesseParameterDO_Description", resourceCulture);
            }
        }

        /// <summary>
        /// This member has a label and a description accessor here but no _Unit accessor, so
        /// callers cannot get unit text for it through this class.
        /// </summary>
        internal static string StoffgroesseParameterDO_Modus {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_Modus", resourceCulture);
            }
        }

        internal static string StoffgroesseParameterDO_Modus_Description {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_Modus_Description", resourceCulture);
            }
        }

        /// <summary>
        /// Starts the first full triple of label, _Description and _Unit for one member; each of
        /// the three is read independently, with its own culture fallback.
        /// </summary>
        internal static string StoffgroesseParameterDO_Regenwasserkonzentration {
            get {
                // Example: with resourceCulture set to de-CH and the key present only in the de
                // resources, the lookup tries de-CH, finds nothing, then returns the de entry.
                return ResourceManager.GetString("StoffgroesseParameterDO_Regenwasserkonzentration", resourceCulture);
            }
        }

        internal static string StoffgroesseParameterDO_Regenwasserkonzentration_Description {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_Regenwasserkonzentration_Description", resourceCulture);
            }
        }

        /// <summary>
        /// The unit comes back as plain text; no conversion or formatting of values happens in this
        /// getter.
        /// </summary>
        internal static string StoffgroesseParameterDO_Regenwasserkonzentration_Unit {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_Regenwasserkonzentration_Unit", resourceCulture);
            }
        }

        /// <summary>
        /// The numeric ending is part of the member name in the key, so Kat1, Kat2 and Kat3 are
        /// three unrelated entries as far as the lookup is concerned.
        /// </summary>
        internal static string StoffgroesseParameterDO_RegenwasserkonzentrationKat1 {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_RegenwasserkonzentrationKat1", resourceCulture);
            }
        }

        /// <summary>
        /// Keeps the same _Description suffix rule as the unsuffixed Regenwasserkonzentration
        /// entry; only the member segment of the key changes.
        /// </summary>
        internal static string StoffgroesseParameterDO_RegenwasserkonzentrationKat1_Description {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_RegenwasserkonzentrationKat1_Description", resourceCulture);
            }
        }

        internal static string StoffgroesseParameterDO_RegenwasserkonzentrationKat1_Unit {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_RegenwasserkonzentrationKat1_Unit", resourceCulture);
            }
        }

        /// <summary>
        /// Each numbered variant has its own full triple. Adding a fourth variant would take three
        /// new properties and three resource entries whose keys match these literals character for
        /// character.
        /// </summary>
        internal static string StoffgroesseParameterDO_RegenwasserkonzentrationKat2 {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_RegenwasserkonzentrationKat2", resourceCulture);
            }
        }

        internal static string StoffgroesseParameterDO_RegenwasserkonzentrationKat2_Description {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_RegenwasserkonzentrationKat2_Description", resourceCulture);
            }
        }

        internal static string StoffgroesseParameterDO_RegenwasserkonzentrationKat2_Unit {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_RegenwasserkonzentrationKat2_Unit", resourceCulture);
            }
        }

        /// <summary>
        /// Last of the three numbered variants; its _Description and _Unit accessors follow
        /// directly, in the same order as for Kat1 and Kat2.
        /// </summary>
        internal static string StoffgroesseParameterDO_RegenwasserkonzentrationKat3 {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_RegenwasserkonzentrationKat3", resourceCulture);
            }
        }

        internal static string StoffgroesseParameterDO_RegenwasserkonzentrationKat3_Description {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_RegenwasserkonzentrationKat3_Description", resourceCulture);
            }
        }

        internal static string StoffgroesseParameterDO_RegenwasserkonzentrationKat3_Unit {
            get {
                // GetString throws InvalidOperationException if the entry under this key exists
                // but is not a string, so unit entries must be stored as text.
                return ResourceManager.GetString("StoffgroesseParameterDO_RegenwasserkonzentrationKat3_Unit", resourceCulture);
            }
        }

        /// <summary>
        /// Another label, _Description and _Unit triple, laid out like the concentration entries
        /// above.
        /// </summary>
        internal static string StoffgroesseParameterDO_Schmutzabtrag {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_Schmutzabtrag", resourceCulture);
            }
        }

        internal static string StoffgroesseParameterDO_Schmutzabtrag_Description {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_Schmutzabtrag_Description", resourceCulture);
            }
        }

        internal static string StoffgroesseParameterDO_Schmutzabtrag_Unit {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_Schmutzabtrag_Unit", resourceCulture);
            }
        }

        /// <summary>
        /// Max and Start here each have only a label and a _Description accessor, unlike the
        /// concentration members, which also carry a _Unit.
        /// </summary>
        internal static string StoffgroesseParameterDO_SchmutzfrachtpotenzialMax {
            get {
                // A null result here means the key was not found at any culture level; callers
                // that display it directly should allow for that.
                return ResourceManager.GetString("StoffgroesseParameterDO_SchmutzfrachtpotenzialMax", resourceCulture);
            }
        }

        internal static string StoffgroesseParameterDO_SchmutzfrachtpotenzialMax_Description {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_SchmutzfrachtpotenzialMax_Description", resourceCulture);
            }
        }

        /// <summary>
        /// Sorted after SchmutzfrachtpotenzialMax because "m" precedes "s" in the member segment of
        /// the key.
        /// </summary>
        internal static string StoffgroesseParameterDO_SchmutzfrachtpotenzialStart {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_SchmutzfrachtpotenzialStart", resourceCulture);
            }
        }

        internal static string StoffgroesseParameterDO_SchmutzfrachtpotenzialStart_Description {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_SchmutzfrachtpotenzialStart_Description", resourceCulture);
            }
        }

        /// <summary>
        /// Label for the member whose name matches the object's own prefix; the key still uses the
        /// usual object_member form.
        /// </summary>
        internal static string StoffgroesseParameterDO_Stoffgroesse {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_Stoffgroesse", resourceCulture);
            }
        }

        internal static string StoffgroesseParameterDO_Stoffgroesse_Description {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_Stoffgroesse_Description", resourceCulture);
            }
        }

        /// <summary>
        /// Last member of StoffgroesseParameterDO; its triple closes this object's group of keys.
        /// </summary>
        internal static string StoffgroesseParameterDO_Trockenwetterkonzentration {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_Trockenwetterkonzentration", resourceCulture);
            }
        }

        internal static string StoffgroesseParameterDO_Trockenwetterkonzentration_Description {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_Trockenwetterkonzentration_Description", resourceCulture);
            }
        }

        internal static string StoffgroesseParameterDO_Trockenwetterkonzentration_Unit {
            get {
                // If the lookup finds no usable resource set at all for any culture, GetString
                // raises MissingManifestResourceException instead of returning null.
                return ResourceManager.GetString("StoffgroesseParameterDO_Trockenwetterkonzentration_Unit", resourceCulture);
            }
        }

        /// <summary>
        /// Entries are ordered by key ignoring case: StoffSiedlungstypDO comes after
        /// StoffgroesseParameterDO because "g" precedes "s", even though uppercase "S" would sort
        /// first by ordinal code.
        /// </summary>
        internal static string StoffSiedlungstypDO_ClassName {
            get {
                return ResourceManager.GetString("StoffSiedlungstypDO_ClassName", resourceCulture);
            }
        }

        /// <summary>
        /// Object-level description; it sorts after _ClassName because "c" precedes "d" in the
        /// suffix.
        /// </summary>
        internal static string StoffSiedlungstypDO_Description {
            get {
                return ResourceManager.GetString("StoffSiedlungstypDO_Description", resourceCulture);
            }
        }

        /// <summary>
        /// Only member of StoffSiedlungstypDO with a _Unit accessor; the other members of this
        /// object have a label and a description only.
        /// </summary>
        internal static string StoffSiedlungstypDO_Konzentration {
            get {
                return ResourceManager.GetString("StoffSiedlungstypDO_Konzentration", resourceCulture);
            }
        }

        internal static string StoffSiedlungstypDO_Konzentration_Description {
            get {
                return ResourceManager.GetString("StoffSiedlungstypDO_Konzentration_Description", resourceCulture);
            }
        }

        /// <summary>
        /// Returned unchanged from the resource entry; any unit symbols are whatever text the entry
        /// for the active culture holds.
        /// </summary>
        internal static string StoffSiedlungstypDO_Konzentration_Unit {
            get {
                return ResourceManager.GetString("StoffSiedlungstypDO_Konzentration_Unit", resourceCulture);
            }
        }

        /// <summary>
        /// Label for the Siedlungstyp member; the key pairs the object prefix with this member name
        /// and no suffix.
        /// </summary>
        internal static string StoffSiedlungstypDO_Siedlungstyp {
            get {
                return ResourceManager.GetString("StoffSiedlungstypDO_Siedlungstyp", resourceCulture);
            }
        }

        internal static string StoffSiedlungstypDO_Siedlungstyp_Description {
            get {
                return ResourceManager.GetString("StoffSiedlungstypDO_Siedlungstyp_Description", resourceCulture);
            }
        }

        /// <summary>
        /// Member named Stoff on the StoffSiedlungstypDO object; the member segment is looked up as
        /// written in the literal, with no prefix matching.
        /// </summary>
        internal static string StoffSiedlungstypDO_Stoff {
            get {
                return ResourceManager.GetString("StoffSiedlungstypDO_Stoff", resourceCulture);
            }
        }

        internal static string StoffSiedlungstypDO_Stoff_Description {
            get {
                return ResourceManager.GetString("StoffSiedlungstypDO_Stoff_Description", resourceCulture);
            }
        }

        /// <summary>
        /// Zeitmuster appears as a member on several objects here; each object's key carries its
        /// own prefix, so these entries can hold different text.
        /// </summary>
        internal static string StoffSiedlungstypDO_Zeitmuster {
            get {
                return ResourceManager.GetString("StoffSiedlungstypDO_Zeitmuster", resourceCulture);
            }
        }

        internal static string StoffSiedlungstypDO_Zeitmuster_Description {
            get {
                return ResourceManager.GetString("StoffSiedlungstypDO_Zeitmuster_Description", resourceCulture);
            }
        }

        /// <summary>
        /// StrasseDO sorts before StrassenablaufDO because, ignoring case, "d" in "StrasseDO"
        /// precedes "n" in "Strassenablauf".
        /// </summary>
        internal static string StrasseDO_ClassName {
            get {
                return ResourceManager.GetString("StrasseDO_ClassName", resourceCulture);
            }
        }

        internal static string StrasseDO_Description {
            get {
                return ResourceManager.GetString("StrasseDO_Description", resourceCulture);
            }
        }

        /// <summary>
        /// Kuerzel is the only member accessor for StrasseDO here, with a label and a _Description.
        /// </summary>
        internal static string StrasseDO_Kuerzel {
            get {
                return ResourceManager.GetString("StrasseDO_Kuerzel", resourceCulture);
            }
        }

        internal static string StrasseDO_Kuerzel_Description {
            get {
                return ResourceManager.GetString("StrasseDO_Kuerzel_Description", resourceCulture);
            }
        }

        /// <summary>
        /// Anschlussschacht precedes _ClassName in the listing because "a" precedes "c" in the
        /// segment after the object prefix.
        /// </summary>
        internal static string StrassenablaufDO_Anschlussschacht {
            get {
                return ResourceManager.GetString("StrassenablaufDO_Anschlussschacht", resourceCulture);
            }
        }

        internal static string StrassenablaufDO_Anschlussschacht_Description {
            get {
                return ResourceManager.GetString("StrassenablaufDO_Anschlussschacht_Description", resourceCulture);
            }
        }

        internal static string StrassenablaufDO_ClassName {
            get {
                return ResourceManager.GetString("StrassenablaufDO_ClassName", resourceCulture);
            }
        }

        /// <summary>
        /// Six numbered class-level condition keys follow. They sort after _ClassName because "cv"
        /// follows "cl", and each number is a fixed part of the literal.
        /// </summary>
        internal static string StrassenablaufDO_CV_ConditionClassValidator1 {
            get {
                // GetString cannot list keys by pattern, so every numbered validator entry needs
                // its own accessor; a seventh would need a new property and resource entry.
                return ResourceManager.GetString("StrassenablaufDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }

        internal static string StrassenablaufDO_CV_ConditionClassValidator2 {
            get {
                return ResourceManager.GetString("StrassenablaufDO_CV_ConditionClassValidator2", resourceCulture);
            }
        }

        internal static string StrassenablaufDO_CV_ConditionClassValidator3 {
            get {
                return ResourceManager.GetString("StrassenablaufDO_CV_ConditionClassValidator3", resourceCulture);
            }
        }

        /// <summary>
        /// Fourth of the six numbered entries; the numbers here are single digits, so the ordering
        /// stays 1 to 6. A tenth entry would sort after the first under the same rule, because "1"
        /// precedes "2".
        /// </summary>
        internal static string StrassenablaufDO_CV_ConditionClassValidator4 {
            get {
                return ResourceManager.GetString("StrassenablaufDO_CV_ConditionClassValidator4", resourceCulture);
            }
        }

        internal static string StrassenablaufDO_CV_ConditionClassValidator5 {
            get {
                return ResourceManager.GetString("StrassenablaufDO_CV_ConditionClassValidator5", resourceCulture);
            }
        }

        /// <summary>
        /// Last numbered class-level entry for StrassenablaufDO; the object-level _Description
        /// follows because "cv" sorts before "de".
        /// </summary>
        internal static string StrassenablaufDO_CV_ConditionClassValidator6 {
            get {
                return ResourceManager.GetString("StrassenablaufDO_CV_ConditionClassValidator6", resourceCulture);
            }
        }

        internal static string StrassenablaufDO_Description {
            get {
                return ResourceManager.GetString("StrassenablaufDO_Description", resourceCulture);
            }
        }

        /// <summary>
        /// Geometry has only a label and a _Description accessor; the getter returns text only, not
        /// geometric data.
        /// </summary>
        internal static string StrassenablaufDO_Geometry {
            get {
                return ResourceManager.GetString("StrassenablaufDO_Geometry", resourceCulture);
            }
        }

        internal static string StrassenablaufDO_Geometry_Description {
            get {
                return ResourceManager.GetString("StrassenablaufDO_Geometry_Description", resourceCulture);
            }
        }

        /// <summary>
        /// Label, _Description and _Unit triple for Oberflaeche; all three read resourceCulture at
        /// call time, not when the class is first used.
        /// </summary>
        internal static string StrassenablaufDO_Oberflaeche {
            get {
                return ResourceManager.GetString("StrassenablaufDO_Oberflaeche", resourceCulture);
            }
        }

        internal static string StrassenablaufDO_Oberflaeche_Description {
            get {
                return ResourceManager.GetString("StrassenablaufDO_Oberflaeche_Description", resourceCulture);
            }
        }

        internal static string StrassenablaufDO_Oberflaeche_Unit {
            get {
                return ResourceManager.GetString("StrassenablaufDO_Oberflaeche_Unit", resourceCulture);
            }
        }

        /// <summary>
        /// Schluckvermoegen follows Oberflaeche in key order and has its own full triple.
        /// </summary>
        internal static string StrassenablaufDO_Schluckvermoegen {
            get {
                return ResourceManager.GetString("StrassenablaufDO_Schluckvermoegen", resourceCulture);
            }
        }

        internal static string StrassenablaufDO_Schluckvermoegen_Description {
            get {
                return ResourceManager.GetString("StrassenablaufDO_Schluckvermoegen_Description", resourceCulture);
            }
        }

        internal static string StrassenablaufDO_Schluckvermoegen_Unit {
            get {
                return ResourceManager.GetString("StrassenablaufDO_Schluckvermoegen_Unit", resourceCulture);
            }
        }

        /// <summary>
        /// Strasse on StrassenablaufDO is a distinct key from the StrasseDO entries above, because
        /// the object prefix differs.
        /// </summary>
        internal static string StrassenablaufDO_Strasse {
            get {
                return ResourceManager.GetString("StrassenablaufDO_Strasse", resourceCulture);
            }
        }

        internal static string StrassenablaufDO_Strasse_Description {
            get {
                return ResourceManager.GetString("StrassenablaufDO_Strasse_Description", resourceCulture);
            }
        }

        /// <summary>
        /// AnzahlHaltungen has a label and a description but no unit accessor; it sorts first among
        /// TeileinzugsgebietDO keys because "an" precedes "cl".
        /// </summary>
        internal static string TeileinzugsgebietDO_AnzahlHaltungen {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_AnzahlHaltungen", resourceCulture);
            }
        }

        internal static string TeileinzugsgebietDO_AnzahlHaltungen_Description {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_AnzahlHaltungen_Description", resourceCulture);
            }
        }

        /// <summary>
        /// Class label for TeileinzugsgebietDO; it sits after AnzahlHaltungen and before the object
        /// _Description under case-insensitive ordering.
        /// </summary>
        internal static string TeileinzugsgebietDO_ClassName {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_ClassName", resourceCulture);
            }
        }

        internal static string TeileinzugsgebietDO_Description {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_Description", resourceCulture);
            }
        }

        /// <summary>
        /// Start of the unit-bearing members of this object; Einwohnerdichte has a full label,
        /// _Description and _Unit triple.
        /// </summary>
        internal static string TeileinzugsgebietDO_Einwohnerdichte {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_Einwohnerdichte", resourceCulture);
            }
        }

        internal static string TeileinzugsgebietDO_Einwohnerdichte_Description {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_Einwohnerdichte_Description", resourceCulture);
            }
        }

        internal static string TeileinzugsgebietDO_Einwohnerdichte_Unit {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_Einwohnerdichte_Unit", resourceCulture);
            }
        }

        /// <summary>
        /// Flaeche follows Einwohnerdichte because "f" follows "e"; same triple layout.
        /// </summary>
        internal static string TeileinzugsgebietDO_Flaeche {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_Flaeche", resourceCulture);
            }
        }

        internal static string TeileinzugsgebietDO_Flaeche_Description {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_Flaeche_Description", resourceCulture);
            }
        }

        internal static string TeileinzugsgebietDO_Flaeche_Unit {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_Flaeche_Unit", resourceCulture);
            }
        }

        /// <summary>
        /// Fremdwasserabfluss and Fremdwasseranteil share a prefix; they are ordered by the segment
        /// after it, "abfluss" before "anteil".
        /// </summary>
        internal static string TeileinzugsgebietDO_Fremdwasserabfluss {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_Fremdwasserabfluss", resourceCulture);
            }
        }

        internal static string TeileinzugsgebietDO_Fremdwasserabfluss_Description {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_Fremdwasserabfluss_Description", resourceCulture);
            }
        }

        internal static string TeileinzugsgebietDO_Fremdwasserabfluss_Unit {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_Fremdwasserabfluss_Unit", resourceCulture);
            }
        }

        /// <summary>
        /// Example of the ordering rule: comparing "Fremdwasserabfluss" with "Fremdwasseranteil",
        /// the first difference is "b" against "n", so abfluss comes first.
        /// </summary>
        internal static string TeileinzugsgebietDO_Fremdwasseranteil {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_Fremdwasseranteil", resourceCulture);
            }
        }

        internal static string TeileinzugsgebietDO_Fremdwasseranteil_Description {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_Fremdwasseranteil_Description", resourceCulture);
            }
        }

        internal static string TeileinzugsgebietDO_Fremdwasseranteil_Unit {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_Fremdwasseranteil_Unit", resourceCulture);
            }
        }

        /// <summary>
        /// Fremdwasserparameter has a label and a description only, with no _Unit accessor, unlike
        /// its two neighbours.
        /// </summary>
        internal static string TeileinzugsgebietDO_Fremdwasserparameter {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_Fremdwasserparameter", resourceCulture);
            }
        }

        internal static string TeileinzugsgebietDO_Fremdwasserparameter_Description {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_Fremdwasserparameter_Description", resourceCulture);
            }
        }

        /// <summary>
        /// Full triple for Schmutzwasserabfluss; each of its three getters yields null on its own
        /// if its key is absent.
        /// </summary>
        internal static string TeileinzugsgebietDO_Schmutzwasserabfluss {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_Schmutzwasserabfluss", resourceCulture);
            }
        }

        internal static string TeileinzugsgebietDO_Schmutzwasserabfluss_Description {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_Schmutzwasserabfluss_Description", resourceCulture);
            }
        }

        internal static string TeileinzugsgebietDO_Schmutzwasserabfluss_Unit {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_Schmutzwasserabfluss_Unit", resourceCulture);
            }
        }

        /// <summary>
        /// Stundenmittel follows Schmutzwasserabfluss in key order and uses the same triple layout.
        /// </summary>
        internal static string TeileinzugsgebietDO_Stundenmittel {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_Stundenmittel", resourceCulture);
            }
        }

        internal static string TeileinzugsgebietDO_Stundenmittel_Description {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_Stundenmittel_Description", resourceCulture);
            }
        }

        internal static string TeileinzugsgebietDO_Stundenmittel_Unit {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_Stundenmittel_Unit", resourceCulture);
            }
        }

        /// <summary>
        /// Wasserverbrauch is the last unit-bearing member of this object.
        /// </summary>
        internal static string TeileinzugsgebietDO_Wasserverbrauch {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_Wasserverbrauch", resourceCulture);
            }
        }

        internal static string TeileinzugsgebietDO_Wasserverbrauch_Description {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_Wasserverbrauch_Description", resourceCulture);
            }
        }

        internal static string TeileinzugsgebietDO_Wasserverbrauch_Unit {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_Wasserverbrauch_Unit", resourceCulture);
            }
        }

        /// <summary>
        /// Zeitmuster on TeileinzugsgebietDO has a label and a description only; its key differs
        /// from the other Zeitmuster keys by prefix alone.
        /// </summary>
        internal static string TeileinzugsgebietDO_Zeitmuster {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_Zeitmuster", resourceCulture);
            }
        }

        internal static string TeileinzugsgebietDO_Zeitmuster_Description {
            get {
                return ResourceManager.GetString("TeileinzugsgebietDO_Zeitmuster_Description", resourceCulture);
            }
        }

        /// <summary>
        /// TestObjektDO keys begin; like the other objects, its group opens with _ClassName and the
        /// object _Description.
        /// </summary>
        internal static string TestObjektDO_ClassName {
            get {
                return ResourceManager.GetString("TestObjektDO_ClassName", resourceCulture);
            }
        }

        /// <summary>
        /// DatumZeit sorts before the object _Description because "da" precedes "de" in the segment
        /// after the prefix.
        /// </summary>
        internal static string TestObjektDO_DatumZeit {
            get {
                return ResourceManager.GetString("TestObjektDO_DatumZeit", resourceCulture);
            }
        }

        internal static string TestObjektDO_DatumZeit_Description {
            get {
                return ResourceManager.GetString("TestObjektDO_DatumZeit_Description", resourceCulture);
            }
        }

        internal static string TestObjektDO_Description {
            get {
                return ResourceManager.GetString("TestObjektDO_Description", resourceCulture);
            }
        }

        /// <summary>
        /// Kanalart has only a label and description here; the getter returns the text only, with
        /// no list of choices.
        /// </summary>
        internal static string TestObjektDO_Kanalart {
            get {
                return ResourceManager.GetString("TestObjektDO_Kanalart", resourceCulture);
            }
        }

        internal static string TestObjektDO_Kanalart_Description {
            get {
                return ResourceManager.GetString("TestObjektDO_Kanalart_Description", resourceCulture);
            }
        }

        /// <summary>
        /// OptionalerSchalter and Schalter are separate keys; the first sorts earlier because "o"
        /// precedes "p" and "s".
        /// </summary>
        internal static string TestObjektDO_OptionalerSchalter {
            get {
                return ResourceManager.GetString("TestObjektDO_OptionalerSchalter", resourceCulture);
            }
        }

        internal static string TestObjektDO_OptionalerSchalter_Description {
            get {
                return ResourceManager.GetString("TestObjektDO_OptionalerSchalter_Description", resourceCulture);
            }
        }

        /// <summary>
        /// PropertyDouble1 and PropertyDouble2 each have a label and a _Description accessor, with
        /// no _Unit.
        /// </summary>
        internal static string TestObjektDO_PropertyDouble1 {
            get {
                return ResourceManager.GetString("TestObjektDO_PropertyDouble1", resourceCulture);
            }
        }

        internal static string TestObjektDO_PropertyDouble1_Description {
            get {
                return ResourceManager.GetString("TestObjektDO_PropertyDouble1_Description", resourceCulture);
            }
        }

        internal static string TestObjektDO_PropertyDouble2 {
            get {
                return ResourceManager.GetString("TestObjektDO_PropertyDouble2", resourceCulture);
            }
        }

        internal static string TestObjektDO_PropertyDouble2_Description {
            get {
                return ResourceManager.GetString("TestObjektDO_PropertyDouble2_Description", resourceCulture);
            }
        }

        /// <summary>
        /// PropertyInteger is the only Property member of TestObjektDO with a _Unit accessor.
        /// </summary>
        internal static string TestObjektDO_PropertyInteger {
            get {
                return ResourceManager.GetString("TestObjektDO_PropertyInteger", resourceCulture);
            }
        }

        internal static string TestObjektDO_PropertyInteger_Description {
            get {
                return ResourceManager.GetString("TestObjektDO_PropertyInteger_Description", resourceCulture);
            }
        }

        internal static string TestObjektDO_PropertyInteger_Unit {
            get {
                return ResourceManager.GetString("TestObjektDO_PropertyInteger_Unit", resourceCulture);
            }
        }

        /// <summary>
        /// PropertyString1 and PropertyString2 follow the integer entries because "s" follows "i"
        /// after the shared "Property" segment.
        /// </summary>
        internal static string TestObjektDO_PropertyString1 {
            get {
                return ResourceManager.GetString("TestObjektDO_PropertyString1", resourceCulture);
            }
        }

        internal static string TestObjektDO_PropertyString1_Description {
            get {
                return ResourceManager.GetString("TestObjektDO_PropertyString1_Description", resourceCulture);
            }
        }

        internal static string TestObjektDO_PropertyString2 {
            get {
                return ResourceManager.GetString("TestObjektDO_PropertyString2", resourceCulture);
            }
        }

        internal static string TestObjektDO_PropertyString2_Description {
            get {
                return ResourceManager.GetString("TestObjektDO_PropertyString2_Description", resourceCulture);
            }
        }

        /// <summary>
        /// Schalter sorts after the Property keys because "s" follows "p".
        /// </summary>
        internal static string TestObjektDO_Schalter {
            get {
                return ResourceManager.GetString("TestObjektDO_Schalter", resourceCulture);
            }
        }

        internal static string TestObjektDO_Schalter_Description {
            get {
                return ResourceManager.GetString("TestObjektDO_Schalter_Description", resourceCulture);
            }
        }

        /// <summary>
        /// The member name itself holds an underscore, so a key such as
        /// "TestObjektDO_X_Koordinate_Unit" splits into four parts at underscores; code should
        /// match these keys whole rather than split them.
        /// </summary>
        internal static string TestObjektDO_X_Koordinate {
            get {
                return ResourceManager.GetString("TestObjektDO_X_Koordinate", resourceCulture);
            }
        }

        internal static string TestObjektDO_X_Koordinate_Description {
            get {
                return ResourceManager.GetString("TestObjektDO_X_Koordinate_Description", resourceCulture);
            }
        }

        internal static string TestObjektDO_X_Koordinate_Unit {
            get {
                return ResourceManager.GetString("TestObjektDO_X_Koordinate_Unit", resourceCulture);
            }
        }

        /// <summary>
        /// Y_Koordinate mirrors X_Koordinate with its own triple; the two differ only in the letter
        /// before the inner underscore.
        /// </summary>
        internal static string TestObjektDO_Y_Koordinate {
            get {
                return ResourceManager.GetString("TestObjektDO_Y_Koordinate", resourceCulture);
            }
        }

        internal static string TestObjektDO_Y_Koordinate_Description {
            get {
                return ResourceManager.GetString("TestObjektDO_Y_Koordinate_Description", resourceCulture);
            }
        }

        internal static string TestObjektDO_Y_Koordinate_Unit {
            get {
                return ResourceManager.GetString("TestObjektDO_Y_Koordinate_Unit", resourceCulture);
            }
        }

        /// <summary>
        /// VerdunstungDO keys begin; most of its members have only a label and a _Description.
        /// </summary>
        internal static string VerdunstungDO_ClassName {
            get {
                return ResourceManager.GetString("VerdunstungDO_ClassName", resourceCulture);
            }
        }

        internal static string VerdunstungDO_Description {
            get {
                return ResourceManager.GetString("VerdunstungDO_Description", resourceCulture);
            }
        }

        /// <summary>
        /// Jahresgang and Tagesgang are independent entries with no shared lookup; each returns its
        /// own text.
        /// </summary>
        internal static string VerdunstungDO_Jahresgang {
            get {
                return ResourceManager.GetString("VerdunstungDO_Jahresgang", resourceCulture);
            }
        }

        internal static string VerdunstungDO_Jahresgang_Description {
            get {
                return ResourceManager.GetString("VerdunstungDO_Jahresgang_Description", resourceCulture);
            }
        }

        internal static string VerdunstungDO_Tagesgang {
            get {
                return ResourceManager.GetString("VerdunstungDO_Tagesgang", resourceCulture);
            }
        }

        internal static string VerdunstungDO_Tagesgang_Description {
            get {
                return ResourceManager.GetString("VerdunstungDO_Tagesgang_Description", resourceCulture);
            }
        }

        /// <summary>
        /// Typ here is the VerdunstungDO entry and is unrelated to the VersickerungselementDO_Typ
        /// key further down.
        /// </summary>
        internal static string VerdunstungDO_Typ {
            get {
                return ResourceManager.GetString("VerdunstungDO_Typ", resourceCulture);
            }
        }

        internal static string VerdunstungDO_Typ_Description {
            get {
                return ResourceManager.GetString("VerdunstungDO_Typ_Description", resourceCulture);
            }
        }

        /// <summary>
        /// VerdunstungBeiRegen sorts after Typ because "v" follows "t".
        /// </summary>
        internal static string VerdunstungDO_VerdunstungBeiRegen {
            get {
                return ResourceManager.GetString("VerdunstungDO_VerdunstungBeiRegen", resourceCulture);
            }
        }

        internal static string VerdunstungDO_VerdunstungBeiRegen_Description {
            get {
                return ResourceManager.GetString("VerdunstungDO_VerdunstungBeiRegen_Description", resourceCulture);
            }
        }

        /// <summary>
        /// Verdunstungshoehe is the only member of VerdunstungDO with a _Unit accessor.
        /// </summary>
        internal static string VerdunstungDO_Verdunstungshoehe {
            get {
                return ResourceManager.GetString("VerdunstungDO_Verdunstungshoehe", resourceCulture);
            }
        }

        internal static string VerdunstungDO_Verdunstungshoehe_Description {
            get {
                return ResourceManager.GetString("VerdunstungDO_Verdunstungshoehe_Description", resourceCulture);
            }
        }

        internal static string VerdunstungDO_Verdunstungshoehe_Unit {
            get {
                return ResourceManager.GetString("VerdunstungDO_Verdunstungshoehe_Unit", resourceCulture);
            }
        }

        internal static string VerdunstungDO_Zeitmuster {
            get {
                return ResourceManager.GetString("VerdunstungDO_Zeitmuster", resourceCulture);
            }
        }

        /// <summary>
        /// A member-level condition key sits between Zeitmuster and its _Description because "_c"
        /// precedes "_d" after the shared member segment.
        /// </summary>
        internal static string VerdunstungDO_Zeitmuster_ConditionValidator1 {
            get {
                // Like the other getters, this returns the stored text as is; any placeholders in
                // it are left for the caller to fill.
                return ResourceManager.GetString("VerdunstungDO_Zeitmuster_ConditionValidator1", resourceCulture);
            }
        }

        internal static string VerdunstungDO_Zeitmuster_Description {
            get {
                return ResourceManager.GetString("VerdunstungDO_Zeitmuster_Description", resourceCulture);
            }
        }

        /// <summary>
        /// VersickerungselementDO members mostly come as label, one or more numbered
        /// _ConditionValidator entries, _Description and _Unit, in that order.
        /// </summary>
        internal static string VersickerungselementDO_Breite {
            get {
                return ResourceManager.GetString("VersickerungselementDO_Breite", resourceCulture);
            }
        }

        /// <summary>
        /// Single condition key for Breite; the numbering starts at 1 even when only one entry
        /// exists.
        /// </summary>
        internal static string VersickerungselementDO_Breite_ConditionValidator1 {
            get {
                return ResourceManager.GetString("VersickerungselementDO_Breite_ConditionValidator1", resourceCulture);
            }
        }

        internal static string VersickerungselementDO_Breite_Description {
            get {
                return ResourceManager.GetString("VersickerungselementDO_Breite_Description", resourceCulture);
            }
        }

        internal static string VersickerungselementDO_Breite_Unit {
            get {
                return ResourceManager.GetString("VersickerungselementDO_Breite_Unit", resourceCulture);
            }
        }

        /// <summary>
        /// The object-level class label and _Description sit between Breite and Durchmesser because
        /// "cl" and "de" fall between "br" and "du".
        /// </summary>
        internal static string VersickerungselementDO_ClassName {
            get {
                return ResourceManager.GetString("VersickerungselementDO_ClassName", resourceCulture);
            }
        }

        internal static string VersickerungselementDO_Description {
            get {
                return ResourceManager.GetString("VersickerungselementDO_Description", resourceCulture);
            }
        }

        internal static string VersickerungselementDO_Durchmesser {
            get {
                return ResourceManager.GetString("VersickerungselementDO_Durchmesser", resourceCulture);
            }
        }

        /// <summary>
        /// Durchmesser carries two numbered condition keys; they stay separate lookups and may
        /// resolve from different culture levels.
        /// </summary>
        internal static string VersickerungselementDO_Durchmesser_ConditionValidator1 {
            get {
                return ResourceManager.GetString("VersickerungselementDO_Durchmesser_ConditionValidator1", resourceCulture);
            }
        }

        internal static string VersickerungselementDO_Durchmesser_ConditionValidator2 {
            get {
                return ResourceManager.GetString("VersickerungselementDO_Durchmesser_ConditionValidator2", resourceCulture);
            }
        }

        internal static string VersickerungselementDO_Durchmesser_Description {
            get {
                return ResourceManager.GetString("VersickerungselementDO_Durchmesser_Description", resourceCulture);
            }
        }

        internal static string VersickerungselementDO_Durchmesser_Unit {
            get {
                return ResourceManager.GetString("VersickerungselementDO_Durchmesser_Unit", resourceCulture);
            }
        }

        internal static string VersickerungselementDO_Hoehe {
            get {
                return ResourceManager.GetString("VersickerungselementDO_Hoehe", resourceCulture);
            }
        }

        /// <summary>
        /// Hoehe, like Durchmesser, has two condition keys, then its _Description and _Unit.
        /// </summary>
        internal static string VersickerungselementDO_Hoehe_ConditionValidator1 {
            get {
                return ResourceManager.GetString("VersickerungselementDO_Hoehe_ConditionValidator1", resourceCulture);
            }
        }

        internal static string VersickerungselementDO_Hoehe_ConditionValidator2 {
            get {
                return ResourceManager.GetString("VersickerungselementDO_Hoehe_ConditionValidator2", resourceCulture);
            }
        }

        internal static string VersickerungselementDO_Hoehe_Description {
            get {
                return ResourceManager.GetString("VersickerungselementDO_Hoehe_Description", resourceCulture);
            }
        }

        internal static string VersickerungselementDO_Hoehe_Unit {
            get {
                return ResourceManager.GetString("VersickerungselementDO_Hoehe_Unit", resourceCulture);
            }
        }

        /// <summary>
        /// HydrLeitfaehigkeit follows Hoehe because "hy" follows "ho"; it has one condition key and
        /// a full triple.
        /// </summary>
        internal static string VersickerungselementDO_HydrLeitfaehigkeit {
            get {
                return ResourceManager.GetString("VersickerungselementDO_HydrLeitfaehigkeit", resourceCulture);
            }
        }

        internal static string VersickerungselementDO_HydrLeitfaehigkeit_ConditionValidator1 {
            get {
                return ResourceManager.GetString("VersickerungselementDO_HydrLeitfaehigkeit_ConditionValidator1", resourceCulture);
            }
        }

        internal static string VersickerungselementDO_HydrLeitfaehigkeit_Description {
            get {
                return ResourceManager.GetString("VersickerungselementDO_HydrLeitfaehigkeit_Description", resourceCulture);
            }
        }

        internal static string VersickerungselementDO_HydrLeitfaehigkeit_Unit {
            get {
                return ResourceManager.GetString("VersickerungselementDO_HydrLeitfaehigkeit_Unit", resourceCulture);
            }
        }

        /// <summary>
        /// Laenge has one condition key, a _Description and a _Unit.
        /// </summary>
        internal static string VersickerungselementDO_Laenge {
            get {
                return ResourceManager.GetString("VersickerungselementDO_Laenge", resourceCulture);
            }
        }

        internal static string VersickerungselementDO_Laenge_ConditionValidator1 {
            get {
                return ResourceManager.GetString("VersickerungselementDO_Laenge_ConditionValidator1", resourceCulture);
            }
        }

        internal static string VersickerungselementDO_Laenge_Description {
            get {
                return ResourceManager.GetString("VersickerungselementDO_Laenge_Description", resourceCulture);
            }
        }

        internal static string VersickerungselementDO_Laenge_Unit {
            get {
                return ResourceManager.GetString("VersickerungselementDO_Laenge_Unit", resourceCulture);
            }
        }

        /// <summary>
        /// Speicherkoeffizient has one condition key and a _Description but no _Unit accessor.
        /// </summary>
        internal static string VersickerungselementDO_Speicherkoeffizient {
            get {
                return ResourceManager.GetString("VersickerungselementDO_Speicherkoeffizient", resourceCulture);
            }
        }

        internal static string VersickerungselementDO_Speicherkoeffizient_ConditionValidator1 {
            get {
                return ResourceManager.GetString("VersickerungselementDO_Speicherkoeffizient_ConditionValidator1", resourceCulture);
            }
        }

        internal static string VersickerungselementDO_Speicherkoeffizient_Description {
            get {
                return ResourceManager.GetString("VersickerungselementDO_Speicherkoeffizient_Description", resourceCulture);
            }
        }

        /// <summary>
        /// Typ on VersickerungselementDO has only a label accessor here, and it is the last key in
        /// case-insensitive order.
        /// </summary>
        internal static string VersickerungselementDO_Typ {
            get {
                // Reads resourceCulture at call time like every getter above, so it follows any
                // culture change made before this access.
                return ResourceManager.GetString("VersickerungselementDO_Typ", resourceCulture);
            }
        }
    }
}
