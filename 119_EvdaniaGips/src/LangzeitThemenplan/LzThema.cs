using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Acad.Std;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;

namespace Evdania.Gips.LangzeitThemenplan
{
    /// <summary>
    /// <para>Klasse, die den gesamten Bereich eines Thematischen Angezeigt wird, speichert.</para>
    /// </summary>
    public class LzThema
    {
        #region Properties and Fields

        public bool IsUeberstauThema = true;
        public bool VolTabWasFirstRb = true;
        public ThemaTyp Typ;
        public LzThemaBeschriftung Beschriftung;

        /// <summary>
        /// Zeigt an, ob die Themenseite in gib wird.
        /// </summary>
        public bool ZeichneThema;

        /// <summary>
        /// Beschreibt die Symbolform des <see cref="LzThema"/>.
        /// <para>False = Quadrat</para>
        /// <para>True = Kreis</para>
        /// </summary>
        public bool AsKreisRing;

        /// <summary>
        /// Legt fest, ob die <see cref="LzThema"/> Symbol je nach Größe skaliert werden.
        /// </summary>
        public bool Skaliere;

        public bool NeedsSecondMaxwert;

        /// <summary>
        /// Gibt an welche Zeile in der Tabelle der Einstellungen ausgewählt ist.
        /// <para>Voreingestellt ist 0.</para>
        /// </summary>
        public int EinschraenkungAuswahl;

        /// <summary>
        /// Angabe wann gesucht wird. true wird nach zulässigen Werte gesucht, false wird in <see cref="EinschraenkungGrenzwert"/> gesucht.
        /// </summary>
        public bool UseZulValue;

        /// <summary>
        /// Beschreibt die Farbe in welcher das Symbolthema gezeichnet wird. Die Farbe des Quadrats <see cref="AsKreisRing"/> = False. 
        /// </summary>
        public EvdaniaColor Farbe;

        /// <summary>
        /// Der Innendurchmesser eines repräsentativen Symbols.
        /// </summary>
        public int InnenDurchmesser;

        /// <summary>
        /// Der Außendurchmesser eines repräsentativen Symbols.
        /// </summary>
        public int AussenDurchmesser;

        #region Farbliche Einteilung

        /// <summary>
        /// Die Farbeliste für die Symbolthematische Formatierung.
        /// </summary>
        public List<EvdaniaColor> FarbeAbWert = new List<EvdaniaColor>();

        #endregion Farbliche Einteilung

        #region Skalieren von Symbolen

        /// <summary>
        /// Liste for Multiplikatoren für die dreistufige Skalierung.
        /// Es wird immer der größt mögliche Faktor genommen und sonst 1.
        /// </summary>
        public double[] SkalierFaktorAbWert;

        /// <summary>
        /// Die Grenzwerte der dreistufen Skalierung.
        /// </summary>
        public double[] AbWert;

        #endregion Skalieren von Symbolen

        #region Einschränkungen

        /// <summary>
        /// Die Grenzwerte der 2 Einschränkungen ([1] Zulaessig und [0] ZulaessigOderGroesser).
        /// </summary>
        public double[] EinschraenkungGrenzwert;

        /// <summary>
        /// Die Maximal adressierbare Grenzwerte der 2 Einschränkungen ([1] Zulaessig und [0] >= Zulaessig).
        /// </summary>
        public double[] EinschraenkungMaxWert;
        #endregion Einschränkungen

        #region Standardlayer, sowie Blocks

        /// <summary>
        /// Der Standard <see cref="GipsLzThemaDO.STANDARDLAYER"/> des Themas.
        /// </summary>
        public string StandardLayerName;

        /// <summary>
        /// Das aktuell ausgewählte <see cref="GipsLzThemaDO.STANDARDLAYER"/>.
        /// </summary>
        public string LayerName;

        /// <summary>
        /// Gibt an ob der <see cref="LayerName"/> auf den <see cref="StandardLayerName"/> zeigt oder auf einen benutzerefinierten Layer zeigt.
        /// </summary>
        public bool NonStandardSymbolLayer;
        #endregion Standardlayer, sowie Blocks

        #endregion Properties and Fields

        /// <summary>
        /// Parameterless constructor needed by XmlSerializer; it runs none of the initialisation,
        /// so deserialized themes have only what was stored.
        /// </summary>
        public LzThema()
        {

        }

        /// <summary>
        /// Standardkonstruktor, initialisiert das Objekt.
        /// </summary>
        /// <param name="typ">Der Typ des <see cref="LzThema"/>, wird an <see cref="Typ"/> übergeben.</param>
        /// <param name="isUeberstauThema">Gibt an ob das Thema aus der Tabelle GipsLzKnotenUeberstau ist, oder aus LzKnotenEinstau</param>
        public LzThema(ThemaTyp typ, bool isUeberstauThema)
        {
            // Order matters: Init must create EinschraenkungMaxWert before the data binding writes
            // the maxima into it, and Typ must be set before the layer names are chosen.
            Typ = typ;
            IsUeberstauThema = isUeberstauThema;
            Init();
            InitStandardLayer(isUeberstauThema);
            InitialisiereDatenbindung();
            Beschriftung = new LzThemaBeschriftung();
            Beschriftung.InitStandardLayer(Typ, isUeberstauThema);
        }

        /// <summary>
        /// Konvertiert eine Enum in einen String.
        /// </summary>
        /// <param name="value">Das Objekt.</param>
        /// <returns>Der String aus <see cref="Resources"/></returns>
        public static String GetStringValue(System.Enum value)
        {
            // Any value other than the listed ThemaTyp members yields an empty string.
            if (value is ThemaTyp)
            {
                switch ((ThemaTyp)(object)value)
                {
                    case ThemaTyp.Anzahl:
                        return Resources.ThemaTyp_Anzahl_StringValue;

                    case ThemaTyp.Haeufigkeit:
                        return Resources.ThemaTyp_Haeufigkeit_StringValue;

                    case ThemaTyp.Volumen:
                        return Resources.ThemaTyp_Volumen_StringValue;

                    case ThemaTyp.Dauer:
                        return Resources.ThemaTyp_Dauer_StringValue;
                    case ThemaTyp.HundV:
                        return Resources.ThemaTyp_HundV_StringValue;
                }
            }

            return "";
        }

        /// <summary>
        /// Initialisiert die Datenbindung für diese Themenseite.
        /// </summary>
        public void InitialisiereDatenbindung()
        {
            // Fetches the shared binding, which also reloads the node list, then recomputes the
            // maxima for this theme.
            lzd = LzDatenbindung.GetInstance();
            LzThema me = this;
            lzd.InitMaxOccuringValues(ref me);
        }

        /// <summary>
        /// Standart Init, setzt die Basic werte für <see cref="LzThema"/>.
        /// </summary>
        public void Init()
        {
            EinschraenkungGrenzwert = new double[2];
            EinschraenkungMaxWert = new double[2];
            SkalierFaktorAbWert = new double[3];
            AbWert = new double[3];
            EinschraenkungAuswahl = 0;
            EinschraenkungGrenzwert[0] = 0;
            EinschraenkungGrenzwert[1] = 0;
            EinschraenkungMaxWert[0] = 0;
            EinschraenkungMaxWert[1] = 0;
            ZeichneThema = false;
            Farbe = new EvdaniaColor(colorIndex: 1);
            AsKreisRing = false;
            InnenDurchmesser = 5;
            AussenDurchmesser = 10;
            Skaliere = false;
            SkalierFaktorAbWert[0] = 1.5;
            SkalierFaktorAbWert[1] = 2;
            SkalierFaktorAbWert[2] = 3;
            AbWert[0] = 0;
            AbWert[1] = 0;
            AbWert[2] = 0;
            // Entries are only created once; later calls reset the colours of the existing three
            // entries to index 256.
            if (FarbeAbWert.Count == 0)
            {
                FarbeAbWert.Add(new EvdaniaColor());
                FarbeAbWert.Add(new EvdaniaColor());
                FarbeAbWert.Add(new EvdaniaColor());
            }
            FarbeAbWert[0].ColorIndex = 256;
            FarbeAbWert[1].ColorIndex = 256;
            FarbeAbWert[2].ColorIndex = 256;
        }

        /// <summary>
        /// Das Setzen eines Standart Layers für <see cref="LayerName"/> für einen gegebenen <see cref="ThemaTyp"/> und auf den 
        /// darüber liegenden Layer.
        /// </summary>
        /// <param name="isUeberstau">Flag welches angibt ob <see cref="IsUeberstauThema"/> true ist.</param>
        public void InitStandardLayer(bool isUeberstau)
        {
            switch (Typ)
            {
                case ThemaTyp.Anzahl:
                    LayerName = "GIPS_LZ_UE-ANZAHL";
                    break;

                case ThemaTyp.Haeufigkeit:
                    LayerName = "GIPS_LZ_UE-HAEUFIGKEIT";
                    break;

                case ThemaTyp.Volumen:
                    LayerName = "GIPS_LZ_UE-VOLUMEN";
                    break;

                case ThemaTyp.Dauer:
                    LayerName = "GIPS_LZ_UE-DAUER";
                    break;
                case ThemaTyp.HundV:
                    LayerName = "GIPS_LZ_UE-HAEUFIGK-VOL";
                    break;
            }

            //NotUeberstauThemen
            if (isUeberstau == false)
                LayerName = LayerName.Replace("_UE-", "_EIN-");
            // The chosen layer is remembered as the standard so a user-defined LayerName can be
            // told apart later.
            StandardLayerName = LayerName;
        }

        /// <summary>
        /// Methode generiert die Datengrundlage für das jeweilige Thema.
        /// </summary>
        /// <returns>Die angezeigten Datensätze in der <see cref="LzThema"/>.</returns>
        public List<Tuple<LzKnotenStauEreignis, string>> CalcResultData()
        {
            // The label fields must be synced before the query. First() throws when
            // _filterOnFields is empty, so a field has to be added before calling this.
            InitBeschriftungsKonfiguration();
            thema_data = lzd.GetAlleKnotenMitFeldGrenzwert(_filterOnFields.First(), EinschraenkungGrenzwert, UseZulValue);

            return thema_data.Select(e => new Tuple<LzKnotenStauEreignis, string>(e, ConstructBeschriftungString(e))).ToList();
        }

        /// <summary>
        /// Konstruktor für den Beschriftungstext für diesen Themenbereich.
        /// </summary>
        /// <param name="e">Die Zeile der Datenbank für diesen <see cref="LzThema"/>.</param>
        /// <returns>Der Beschriftungstext.</returns>
        private string ConstructBeschriftungString(LzKnotenStauEreignis e)
        {
            StringBuilder stringBuilder = new StringBuilder();

            // Entry 0 is the node name, written once on its own line; the loop below skips it.
            if (Beschriftung.BeschriftungsObjekte[0])
                stringBuilder.Append(e.GetName() + "\n");

            for (int i = 0; i < Beschriftung.BeschriftungsObjekte.Length; i++)
            {
                if (i == 0 || !Beschriftung.BeschriftungsObjekte[i])
                    continue;
                LzKnotenStauEreignis.StauFeld feld = (LzKnotenStauEreignis.StauFeld) i;
                // Each line has the form short name "=" value unit, e.g. "N=4 x" for a field with
                // short name N and unit x.
                stringBuilder.Append(StringEnum.GetStringValueShort(feld) + "=" +
                                     e.GetValueForField(feld).ToString(EvdaniaObjektDO.nfiNetzplan) + " " +
                                     StringEnum.GetStringValueUnit(feld) + "\n");
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Keeps _drawFields equal to the set of enabled label flags, removing fields that were
        /// switched off.
        /// </summary>
        private void InitBeschriftungsKonfiguration()
        {
            for (int i = 0; i < Beschriftung.BeschriftungsObjekte.Length; i++)
            {
                if (Beschriftung.BeschriftungsObjekte[i])
                    _drawFields.Add((LzKnotenStauEreignis.StauFeld) i);
                else if(_drawFields.Contains((LzKnotenStauEreignis.StauFeld)i))
                    _drawFields.Remove((LzKnotenStauEreignis.StauFeld)i);
            }
        }

        public readonly HashSet<LzKnotenStauEreignis.StauFeld> _filterOnFields =
            new HashSet<LzKnotenStauEreignis.StauFeld>();

        private readonly HashSet<LzKnotenStauEreignis.StauFeld> _drawFields =
            new HashSet<LzKnotenStauEreignis.StauFeld>();
        private readonly bool[] _drawFields2 = new bool[System.Enum.GetValues(typeof(LzKnotenStauEreignis.StauFeld)).Length];

        private List<LzKnotenStauEreignis> thema_data;

        /// <summary>
        /// Die Datenbanndung für diesen <see cref="LzThema"/>.
        /// </summary>
        private LzDatenbindung lzd;
    }
}
