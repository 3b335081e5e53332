/*
 * Holds the switches and one numeric threshold that ExtranSystem checks read. Nearly every option
 * is a nullable backing field passed by ref to VariablenClass's GetVariable and SetVariable,
 * together with a string key and a default. The last four properties also return a value already
 * in their field without calling GetVariable again, and write the new value into the field after
 * SetVariable. FehlerRegenrasterPfad is an ordinary field that defaults to true and never goes
 * through these helpers.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Getter and setter of each property pass the same key string. Renaming a property leaves its
    /// key unchanged, while changing a key string changes the entry the option reads and writes.
    /// </summary>
    public class FehlerBedingungen : VariablenClass
    {
        #region Members

        /// <summary>
        /// Backs GefaelleWarnung, the only numeric option; its default is 10.
        /// </summary>
        private double? gefaelle;
        /// <summary>
        /// Not nullable and not keyed, so its value lives only in this instance.
        /// </summary>
        private bool fehlerRegenrasterPfad = true;
        private bool? gefaelleenabled;
        private bool? kanalartEelTyp;
        private bool? kanalartSiedlungstypWarnung;
        private bool? kanalartRohrTyp;
        /// <summary>
        /// The underscore-prefixed fields play the same role as the others.
        /// </summary>
        private bool? _KArtHaltungSchachtUngleich;
        private bool? _FlaechenAnSwHaltung;
        private bool? anfangsgefaelle;
        private bool? endpunkt;
        private bool? laenge;
        private bool? twEinzugsgebietInfo;
        private bool? tiefliegendeSchachtsohle;
        private bool? parallelVerlaufendesTransportelement;
        private bool? planungsstatusAktivOhneTransportelemente;
        private bool? flaechenOhneAbflussParameter;
        private bool? flaechenOhneRegenschreiber;
        private bool? fehlanschlussTransportkanal;
        private bool? abweichungFlaechengroesse;
        private bool? flaechenOhneZuordnung;
        private bool? unterschiedlicheRegenschreiber;
        private bool? flaechendifferenzBeiFlurstueck;
        private bool? warnungenNichtAngeschlossenerFlaechen;
        private bool? nichtAngeschlOhneAbflussbildung;
        private bool? mehrereHaltungsflaechen;
        private bool? fehlenderEinzugsflaechenTyp;
        private bool? einzugsflaecheFehlendeHaltung;
        private bool? multipartDonutFlaechenVorhanden;
        // the model check options of 056's FrmOptionen (high points, low points, drops)
        private bool? hochpunkt;
        private bool? tiefpunkt;
        private bool? absturz;

        #endregion Members

        #region Methods

        /// <summary>
        /// Key "GefaelleWarnung"; the literal 10 is converted to a double default of 10.0.
        /// </summary>
        public double GefaelleWarnung
        {
            get
            {
                return GetVariable(ref gefaelle, "GefaelleWarnung", 10);
            }
            set
            {
                SetVariable(ref gefaelle, "GefaelleWarnung", value);
            }
        }

        /// <summary>
        /// Key "GefaelleEnabled", default true.
        /// </summary>
        public bool GefaelleEnabled
        {
            get
            {
                return GetVariable(ref gefaelleenabled, "GefaelleEnabled", true);
            }
            set
            {
                SetVariable(ref gefaelleenabled, "GefaelleEnabled", value);
            }
        }

        /// <summary>
        /// The field name kanalartEelTyp and the key "KanalartEelTypWarnung" differ, so searching
        /// by one will not find the other.
        /// </summary>
        public bool KanalartEelTypWarnung
        {
            get
            {
                return GetVariable(ref kanalartEelTyp, "KanalartEelTypWarnung", true);
            }
            set
            {
                SetVariable(ref kanalartEelTyp, "KanalartEelTypWarnung", value);
            }
        }

        public bool KanalartSiedlungstypWarnung
        {
            get
            {
                return GetVariable(ref kanalartSiedlungstypWarnung, "KanalartSiedlungstypWarnung", true);
            }
            set
            {
                SetVariable(ref kanalartSiedlungstypWarnung, "KanalartSiedlungstypWarnung", value);
            }
        }

        /// <summary>
        /// One of three switches with a default of false; the others are KArtHaltungSchachtUngleich
        /// and UnterschiedlicheRegenschreiber.
        /// </summary>
        public bool KanalartRohrTypWarnung
        {
            get
            {
                return GetVariable(ref kanalartRohrTyp, "KanalartRohrTypWarnung", false);
            }
            set
            {
                SetVariable(ref kanalartRohrTyp, "KanalartRohrTypWarnung", value);
            }
        }

        /// <summary>
        /// Key "KArtHaltungSchachtUngleich", default false.
        /// </summary>
        public bool KArtHaltungSchachtUngleich
        {
            get
            {
                return GetVariable(ref _KArtHaltungSchachtUngleich, "KArtHaltungSchachtUngleich", false);
            }
            set
            {
                SetVariable(ref _KArtHaltungSchachtUngleich, "KArtHaltungSchachtUngleich", value);
            }
        }

        /// <summary>
        /// Key "FlaechenAnSwHaltung", default true.
        /// </summary>
        public bool FlaechenAnSwHaltung
        {
            get
            {
                return GetVariable(ref _FlaechenAnSwHaltung, "FlaechenAnSwHaltung", true);
            }
            set
            {
                SetVariable(ref _FlaechenAnSwHaltung, "FlaechenAnSwHaltung", value);
            }
        }

        /// <summary>
        /// The key is the shortened "AnfangsgefWarnung", not the property name.
        /// </summary>
        public bool AnfangsgefaelleWarnung
        {
            get
            {
                return GetVariable(ref anfangsgefaelle, "AnfangsgefWarnung", true);
            }
            set
            {
                SetVariable(ref anfangsgefaelle, "AnfangsgefWarnung", value);
            }
        }

        /// <summary>
        /// Key "HochpunktWarnung", default true.
        /// </summary>
        public bool HochpunktWarnung
        {
            get
            {
                return GetVariable(ref hochpunkt, "HochpunktWarnung", true);
            }
            set
            {
                SetVariable(ref hochpunkt, "HochpunktWarnung", value);
            }
        }

        /// <summary>
        /// Key "TiefpunktWarnung", default true.
        /// </summary>
        public bool TiefpunktWarnung
        {
            get
            {
                return GetVariable(ref tiefpunkt, "TiefpunktWarnung", true);
            }
            set
            {
                SetVariable(ref tiefpunkt, "TiefpunktWarnung", value);
            }
        }

        /// <summary>
        /// Key "AbsturzWarnung", default true.
        /// </summary>
        public bool AbsturzWarnung
        {
            get
            {
                return GetVariable(ref absturz, "AbsturzWarnung", true);
            }
            set
            {
                SetVariable(ref absturz, "AbsturzWarnung", value);
            }
        }

        /// <summary>
        /// Key "EndpunktWarnung", default true.
        /// </summary>
        public bool EndpunktWarnung
        {
            get
            {
                return GetVariable(ref endpunkt, "EndpunktWarnung", true);
            }
            set
            {
                SetVariable(ref endpunkt, "EndpunktWarnung", value);
            }
        }

        /// <summary>
        /// Backed by the field laenge under key "LaengeInfo", default true.
        /// </summary>
        public bool LaengeInfo
        {
            get
            {
                return GetVariable(ref laenge, "LaengeInfo", true);
            }
            set
            {
                SetVariable(ref laenge, "LaengeInfo", value);
            }
        }

        /// <summary>
        /// Key "TWEinzugsgebietInfo", default true.
        /// </summary>
        public bool TWEinzugsgebietInfo
        {
            get
            {
                return GetVariable(ref twEinzugsgebietInfo, "TWEinzugsgebietInfo", true);
            }
            set
            {
                SetVariable(ref twEinzugsgebietInfo, "TWEinzugsgebietInfo", value);
            }
        }

        /// <summary>
        /// The key is the shortened "TieflSchachtsohleWarnung".
        /// </summary>
        public bool TiefliegendeSchachtsohleWarnung
        {
            get
            {
                return GetVariable(ref tiefliegendeSchachtsohle, "TieflSchachtsohleWarnung", true);
            }
            set
            {
                SetVariable(ref tiefliegendeSchachtsohle, "TieflSchachtsohleWarnung", value);
            }
        }

        /// <summary>
        /// The key is the shortened "ParalVerlTransportelement".
        /// </summary>
        public bool ParallelVerlaufendesTransportelement
        {
            get
            {
                return GetVariable(ref parallelVerlaufendesTransportelement, "ParalVerlTransportelement", true);
            }
            set
            {
                SetVariable(ref parallelVerlaufendesTransportelement, "ParalVerlTransportelement", value);
            }
        }

        /// <summary>
        /// The key "AktiverPlanungsstatusOK" shares no wording with the property name.
        /// </summary>
        public bool PlanungsstatusAktivOhneTransportelemente
        {
            get
            {
                return GetVariable(ref planungsstatusAktivOhneTransportelemente, "AktiverPlanungsstatusOK", true);
            }
            set
            {
                SetVariable(ref planungsstatusAktivOhneTransportelemente, "AktiverPlanungsstatusOK", value);
            }
        }

        /// <summary>
        /// The key "FlaechenOhneAbfluss" drops the trailing "Parameter" of the property name.
        /// </summary>
        public bool FlaechenOhneAbflussParameter
        {
            get
            {
                return GetVariable(ref flaechenOhneAbflussParameter, "FlaechenOhneAbfluss", true);
            }
            set
            {
                SetVariable(ref flaechenOhneAbflussParameter, "FlaechenOhneAbfluss", value);
            }
        }

        /// <summary>
        /// Key "FlaechenOhneRegenschreiber", default true.
        /// </summary>
        public bool FlaechenOhneRegenschreiber
        {
            get
            {
                return GetVariable(ref flaechenOhneRegenschreiber, "FlaechenOhneRegenschreiber", true);
            }
            set
            {
                SetVariable(ref flaechenOhneRegenschreiber, "FlaechenOhneRegenschreiber", value);
            }
        }

        /// <summary>
        /// Key "FehlanschlussTransportkanal", default true.
        /// </summary>
        public bool FehlanschlussTransportkanal
        {
            get
            {
                return GetVariable(ref fehlanschlussTransportkanal, "FehlanschlussTransportkanal", true);
            }
            set
            {
                SetVariable(ref fehlanschlussTransportkanal, "FehlanschlussTransportkanal", value);
            }
        }

        /// <summary>
        /// Key "AbweichungFlaechengroesse", default true.
        /// </summary>
        public bool AbweichungFlaechengroesse
        {
            get
            {
                return GetVariable(ref abweichungFlaechengroesse, "AbweichungFlaechengroesse", true);
            }
            set
            {
                SetVariable(ref abweichungFlaechengroesse, "AbweichungFlaechengroesse", value);
            }
        }

        /// <summary>
        /// Key "FlaechenOhneZuordnung", default true.
        /// </summary>
        public bool FlaechenOhneZuordnung
        {
            get
            {
                return GetVariable(ref flaechenOhneZuordnung, "FlaechenOhneZuordnung", true);
            }
            set
            {
                SetVariable(ref flaechenOhneZuordnung, "FlaechenOhneZuordnung", value);
            }
        }

        /// <summary>
        /// Key "UnterschiedlicheRegenschreiber"; its default of false differs from most switches
        /// here.
        /// </summary>
        public bool UnterschiedlicheRegenschreiber
        {
            get
            {
                return GetVariable(ref unterschiedlicheRegenschreiber, "UnterschiedlicheRegenschreiber", false);
            }
            set
            {
                SetVariable(ref unterschiedlicheRegenschreiber, "UnterschiedlicheRegenschreiber", value);
            }
        }

        /// <summary>
        /// Key "FlaechendifferenzBeiFlurstueck", default true.
        /// </summary>
        public bool FlaechendifferenzBeiFlurstueck
        {
            get
            {
                return GetVariable(ref flaechendifferenzBeiFlurstueck, "FlaechendifferenzBeiFlurstueck", true);
            }
            set
            {
                SetVariable(ref flaechendifferenzBeiFlurstueck, "FlaechendifferenzBeiFlurstueck", value);
            }
        }

        /// <summary>
        /// Key "WarnungenNichtAngeschlossenerFlaechen", default true.
        /// </summary>
        public bool WarnungenNichtAngeschlossenerFlaechen
        {
            get
            {
                return GetVariable(ref warnungenNichtAngeschlossenerFlaechen, "WarnungenNichtAngeschlossenerFlaechen", true);
            }
            set
            {
                SetVariable(ref warnungenNichtAngeschlossenerFlaechen, "WarnungenNichtAngeschlossenerFlaechen", value);
            }
        }

        /// <summary>
        /// Key "NichtAngeschlOhneAbflussbildung", default true.
        /// </summary>
        public bool NichtAngeschlOhneAbflussbildung
        {
            get
            {
                return GetVariable(ref nichtAngeschlOhneAbflussbildung, "NichtAngeschlOhneAbflussbildung", true);
            }
            set
            {
                SetVariable(ref nichtAngeschlOhneAbflussbildung, "NichtAngeschlOhneAbflussbildung", value);
            }
        }

        /// <summary>
        /// Unlike the properties above, this one calls GetVariable only while its field is empty.
        /// It stores the result in the field, so later reads return the field directly.
        /// </summary>
        public bool MehrereHaltungsflaechen
        {
            get
            {
                if (!mehrereHaltungsflaechen.HasValue)
                {
                    mehrereHaltungsflaechen = GetVariable(ref mehrereHaltungsflaechen, "MehrereHaltungsflaechen", true);
                }

                // Safe to dereference, because the branch above has just assigned a bool value if
                // none was present.
                return mehrereHaltungsflaechen.Value;
            }
            set
            {
                SetVariable(ref mehrereHaltungsflaechen, "MehrereHaltungsflaechen", value);
                // Assigned after SetVariable, so the field holds value whatever SetVariable left
                // in it; the next get returns it without a lookup.
                mehrereHaltungsflaechen = value;
            }
        }

        /// <summary>
        /// Same cached pattern as MehrereHaltungsflaechen, with key "FehlenderEinzugsflaechenTyp"
        /// and default true.
        /// </summary>
        public bool FehlenderEinzugsflaechenTyp
        {
            get
            {
                if (!fehlenderEinzugsflaechenTyp.HasValue)
                {
                    fehlenderEinzugsflaechenTyp = GetVariable(ref fehlenderEinzugsflaechenTyp, "FehlenderEinzugsflaechenTyp", true);
                }

                return fehlenderEinzugsflaechenTyp.Value;
            }
            set
            {
                SetVariable(ref fehlenderEinzugsflaechenTyp, "FehlenderEinzugsflaechenTyp", value);
                fehlenderEinzugsflaechenTyp = value;
            }
        }

        /// <summary>
        /// Same cached pattern, key "EinzugsflaecheFehlendeHaltung", default true.
        /// </summary>
        public bool EinzugsflaecheFehlendeHaltung
        {
            get
            {
                if (!einzugsflaecheFehlendeHaltung.HasValue)
                {
                    einzugsflaecheFehlendeHaltung = GetVariable(ref einzugsflaecheFehlendeHaltung, "EinzugsflaecheFehlendeHaltung", true);
                }

                return einzugsflaecheFehlendeHaltung.Value;
            }
            set
            {
                SetVariable(ref einzugsflaecheFehlendeHaltung, "EinzugsflaecheFehlendeHaltung", value);
                einzugsflaecheFehlendeHaltung = value;
            }
        }

        /// <summary>
        /// Same cached pattern, key "MultipartDonutFlaechenVorhanden", default true.
        /// </summary>
        public bool MultipartDonutFlaechenVorhanden
        {
            get
            {
                if (!multipartDonutFlaechenVorhanden.HasValue)
                {
                    multipartDonutFlaechenVorhanden = GetVariable(ref multipartDonutFlaechenVorhanden, "MultipartDonutFlaechenVorhanden", true);
                }

                return multipartDonutFlaechenVorhanden.Value;
            }
            set
            {
                SetVariable(ref multipartDonutFlaechenVorhanden, "MultipartDonutFlaechenVorhanden", value);
                multipartDonutFlaechenVorhanden = value;
            }
        }

        /// <summary>
        /// Bstimmt, ob die Dateipfad, die im Regenraster-Datenelement hinterlegt ist, existiert, wenn das Raster für die Berechnung verwendet wurde
        /// </summary>
        public bool FehlerRegenrasterPfad
        {
            // Reads and writes only the field; nothing is handed to SetVariable, so the value is
            // not kept under any key.
            get { return fehlerRegenrasterPfad; }
            set { fehlerRegenrasterPfad = value; }
        }

        #endregion Methods

        #region Constructor

        /// <summary>
        /// All values are resolved lazily in the properties, so the constructor only hands the
        /// system to VariablenClass.
        /// </summary>
        public FehlerBedingungen(ExtranSystem theSystem)
            : base(theSystem)
        {
        }

        #endregion Constructor
    }
}
