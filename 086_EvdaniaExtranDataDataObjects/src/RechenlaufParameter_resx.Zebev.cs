/*
 * Exposes localized text entries as static string properties, each reading the entry whose key
 * equals its own property name from ResourceManager with resourceCulture. Entries come in families
 * per data object name: a base entry, often a _Description entry, and for some a _Unit entry, plus
 * _ClassName and _Description entries for whole classes. Nothing is cached here, so every property
 * read performs a fresh lookup, and GetString returns null when the key is absent from the
 * resource set.
 */
namespace Evdania.Extran.Data.DataObjects
{
    internal partial class RechenlaufParameter_resx
    {
        /// <summary>
        /// Keys are literal strings, so renaming a property leaves the lookup key unchanged. The
        /// key and the resx entry must match exactly, including case, or the property yields null.
        /// </summary>
        internal static string ZebevParametersatzDO_MinRegendauer_Unit
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_MinRegendauer_Unit", resourceCulture); }
        }

        /// <summary>
        /// Resolution follows ResourceManager rules: when resourceCulture is null the current UI
        /// culture is used, and entries missing for a specific culture fall back through parent
        /// cultures to the neutral resources.
        /// </summary>
        internal static string ZebevParametersatzDO_MinSpitzenabflussbeiwert
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_MinSpitzenabflussbeiwert", resourceCulture); }
        }

        /// <summary>
        /// Description entries are keyed as the base key plus _Description, and that naming is the
        /// only thing pairing each description with its label here.
        /// </summary>
        internal static string ZebevParametersatzDO_MinSpitzenabflussbeiwert_Description
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_MinSpitzenabflussbeiwert_Description", resourceCulture); }
        }

        internal static string ZebevParametersatzDO_MittlereNeigungsklasse
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_MittlereNeigungsklasse", resourceCulture); }
        }

        internal static string ZebevParametersatzDO_MittlereNeigungsklasse_Description
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_MittlereNeigungsklasse_Description", resourceCulture); }
        }

        /// <summary>
        /// Like every accessor in this class, this getter has no fallback text, so a caller
        /// displaying the result must tolerate null for an entry missing in all cultures.
        /// </summary>
        internal static string ZebevParametersatzDO_Neubemessung
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_Neubemessung", resourceCulture); }
        }

        internal static string ZebevParametersatzDO_Neubemessung_Description
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_Neubemessung_Description", resourceCulture); }
        }

        internal static string ZebevParametersatzDO_Orientierung
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_Orientierung", resourceCulture); }
        }

        internal static string ZebevParametersatzDO_Orientierung_Description
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_Orientierung_Description", resourceCulture); }
        }

        internal static string ZebevParametersatzDO_ProfilListe
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_ProfilListe", resourceCulture); }
        }

        internal static string ZebevParametersatzDO_ProfilListe_Description
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_ProfilListe_Description", resourceCulture); }
        }

        /// <summary>
        /// The six Regenhoehe entries differ only in their two numeric suffixes. Each suffix pair
        /// is a separate key, so adding a combination needs both a new resx entry and a new
        /// property with the matching key.
        /// </summary>
        internal static string ZebevParametersatzDO_Regenhoehe_15_1
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_Regenhoehe_15_1", resourceCulture); }
        }

        internal static string ZebevParametersatzDO_Regenhoehe_15_1_Description
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_Regenhoehe_15_1_Description", resourceCulture); }
        }

        internal static string ZebevParametersatzDO_Regenhoehe_15_100
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_Regenhoehe_15_100", resourceCulture); }
        }

        internal static string ZebevParametersatzDO_Regenhoehe_15_100_Description
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_Regenhoehe_15_100_Description", resourceCulture); }
        }

        internal static string ZebevParametersatzDO_Regenhoehe_60_1
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_Regenhoehe_60_1", resourceCulture); }
        }

        internal static string ZebevParametersatzDO_Regenhoehe_60_1_Description
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_Regenhoehe_60_1_Description", resourceCulture); }
        }

        internal static string ZebevParametersatzDO_Regenhoehe_60_100
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_Regenhoehe_60_100", resourceCulture); }
        }

        internal static string ZebevParametersatzDO_Regenhoehe_60_100_Description
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_Regenhoehe_60_100_Description", resourceCulture); }
        }

        /// <summary>
        /// Each getter is a single GetString call, which serves string resources only. A non-string
        /// entry stored under one of these keys makes the call throw InvalidOperationException
        /// instead of returning text.
        /// </summary>
        internal static string ZebevParametersatzDO_Regenhoehe_720_1
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_Regenhoehe_720_1", resourceCulture); }
        }

        internal static string ZebevParametersatzDO_Regenhoehe_720_1_Description
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_Regenhoehe_720_1_Description", resourceCulture); }
        }

        internal static string ZebevParametersatzDO_Regenhoehe_720_100
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_Regenhoehe_720_100", resourceCulture); }
        }

        internal static string ZebevParametersatzDO_Regenhoehe_720_100_Description
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_Regenhoehe_720_100_Description", resourceCulture); }
        }

        /// <summary>
        /// Regenspende is one of the entries with all three variants, base, _Description and _Unit,
        /// and each of them is a separate lookup.
        /// </summary>
        internal static string ZebevParametersatzDO_Regenspende
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_Regenspende", resourceCulture); }
        }

        internal static string ZebevParametersatzDO_Regenspende_Description
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_Regenspende_Description", resourceCulture); }
        }

        internal static string ZebevParametersatzDO_Regenspende_Unit
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_Regenspende_Unit", resourceCulture); }
        }

        /// <summary>
        /// The getter returns whatever text the resource holds for this key, with no path handling
        /// or validation applied.
        /// </summary>
        internal static string ZebevParametersatzDO_SeriensimulationAusgabedatei
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_SeriensimulationAusgabedatei", resourceCulture); }
        }

        internal static string ZebevParametersatzDO_SeriensimulationAusgabedatei_Description
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_SeriensimulationAusgabedatei_Description", resourceCulture); }
        }

        internal static string ZebevParametersatzDO_Standardprofile
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_Standardprofile", resourceCulture); }
        }

        internal static string ZebevParametersatzDO_Standardprofile_Description
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_Standardprofile_Description", resourceCulture); }
        }

        internal static string ZebevParametersatzDO_System
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_System", resourceCulture); }
        }

        internal static string ZebevParametersatzDO_System_Description
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_System_Description", resourceCulture); }
        }

        internal static string ZebevParametersatzDO_ZebevCSVAusgabedatei
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_ZebevCSVAusgabedatei", resourceCulture); }
        }

        internal static string ZebevParametersatzDO_ZebevCSVAusgabedatei_Description
        {
            get { return ResourceManager.GetString("ZebevParametersatzDO_ZebevCSVAusgabedatei_Description", resourceCulture); }
        }

        /// <summary>
        /// From here the keys use other data object names as their prefix. A prefix only groups
        /// keys by name and has no effect on how the lookup works.
        /// </summary>
        internal static string ZeitmusterDO_ClassName
        {
            get { return ResourceManager.GetString("ZeitmusterDO_ClassName", resourceCulture); }
        }

        internal static string ZeitmusterDO_Description
        {
            get { return ResourceManager.GetString("ZeitmusterDO_Description", resourceCulture); }
        }

        internal static string ZusEntlastungsfrachtDO_Bauwerk
        {
            get { return ResourceManager.GetString("ZusEntlastungsfrachtDO_Bauwerk", resourceCulture); }
        }

        internal static string ZusEntlastungsfrachtDO_Bauwerk_Description
        {
            get { return ResourceManager.GetString("ZusEntlastungsfrachtDO_Bauwerk_Description", resourceCulture); }
        }

        /// <summary>
        /// Entries keyed with _ClassName or _Description and no member part belong to the class as
        /// a whole rather than to one of its members.
        /// </summary>
        internal static string ZusEntlastungsfrachtDO_ClassName
        {
            get { return ResourceManager.GetString("ZusEntlastungsfrachtDO_ClassName", resourceCulture); }
        }

        internal static string ZusEntlastungsfrachtDO_Description
        {
            get { return ResourceManager.GetString("ZusEntlastungsfrachtDO_Description", resourceCulture); }
        }

        internal static string ZusEntlastungsfrachtDO_Entlastungsfracht
        {
            get { return ResourceManager.GetString("ZusEntlastungsfrachtDO_Entlastungsfracht", resourceCulture); }
        }

        internal static string ZusEntlastungsfrachtDO_Entlastungsfracht_Description
        {
            get { return ResourceManager.GetString("ZusEntlastungsfrachtDO_Entlastungsfracht_Description", resourceCulture); }
        }

        /// <summary>
        /// Unit entries are looked up separately from their base entry. If only one of them is
        /// translated, a label and its unit can come from different cultures.
        /// </summary>
        internal static string ZusEntlastungsfrachtDO_Entlastungsfracht_Unit
        {
            get { return ResourceManager.GetString("ZusEntlastungsfrachtDO_Entlastungsfracht_Unit", resourceCulture); }
        }

        internal static string ZusEntlastungsfrachtDO_LangzeitParametersatz
        {
            get { return ResourceManager.GetString("ZusEntlastungsfrachtDO_LangzeitParametersatz", resourceCulture); }
        }

        internal static string ZusEntlastungsfrachtDO_LangzeitParametersatz_Description
        {
            get { return ResourceManager.GetString("ZusEntlastungsfrachtDO_LangzeitParametersatz_Description", resourceCulture); }
        }

        /// <summary>
        /// The accessors are internal and static, so any code in this assembly can read them
        /// without an instance. Concurrent reads rely on the thread safety of ResourceManager
        /// lookups.
        /// </summary>
        internal static string ZusEntlastungsfrachtDO_Stoffgroesse
        {
            get { return ResourceManager.GetString("ZusEntlastungsfrachtDO_Stoffgroesse", resourceCulture); }
        }

        internal static string ZusEntlastungsfrachtDO_Stoffgroesse_Description
        {
            get { return ResourceManager.GetString("ZusEntlastungsfrachtDO_Stoffgroesse_Description", resourceCulture); }
        }
    }
}
