/*
 * Holds the data-transfer objects for a drainage network model: catchment inflow points, point
 * structures, single dischargers, nodes, edges, outlets, pumps, throttles, weirs, storage shafts
 * and ground/side outlets. Almost every member is a public property over a protected field, with
 * defaults set in the field initialisers. Shared fields come from abstract bases: KanteHec holds
 * the upper and lower shaft names, KnotenHec holds elevations and a risk class, and KanteProfilHec
 * holds a cross-section described by Geometrie1 to Geometrie4. Several "0"-suffixed nullable
 * properties map null to a double.MaxValue sentinel stored in the plain property.
 */
using Evdania.Extran.Simulation;
using Evdania.Extran.Data.DataObjects;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// HEC-Core Objekt für einen <see cref="IPunctualGeometryHec">punktförmigen</see> <see cref="AussengebietHec">Aussengebietsknoten</see>.
    /// <para>Hinweis: Für wirksame Aussengebietzufluesse muss auch ein <see cref="TeilgebietHec">Aussengebiet</see> angelegt werden </para>
    /// </summary>
    [HEConnectUsableAttribute]
    public class AussengebietHec : ModellObjektHec, IPunctualGeometryHec
    {
        /// <summary>
        /// Rain gauge and shaft are kept as name strings. m_HoeheOben and m_HoeheUnten have no
        /// initialiser and start at 0 rather than at the MaxValue sentinel, so a new object reports
        /// HoeheOben0 and HoeheUnten0 as 0, not null.
        /// </summary>
        protected string m_Regenschreiber = null;
        protected double m_HoeheOben;
        protected double m_HoeheUnten;
        /// <summary>
        /// The base inflow starts at 0.0 until it is set.
        /// </summary>
        protected double m_BasisZufluss = 0.0;
        /// <summary>
        /// The flow length is an int, so a fractional distance cannot be held here.
        /// </summary>
        protected int m_FliessLaenge;
        /// <summary>
        /// The table starts as null, not as an empty list. The setter stores the caller's list
        /// reference, so later changes to that list show through this object.
        /// </summary>
        protected List<KeyValuePairHec<double, double>> m_Tabelle = null;
        protected string m_Schacht = null;

        /// <summary>
        /// Obergrenze
        /// </summary>
        public double? HoeheOben0
        {
            // double.MaxValue in the field means "no value". Example: after HoeheOben = 12.5 this
            // returns 12.5; after HoeheOben = double.MaxValue it returns null.
            get
            {
                if (m_HoeheOben != double.MaxValue)
                    return m_HoeheOben;
                else
                    return null;
            }
            set
            {
                // Writes through HoeheOben, so both properties share one field. Example: setting
                // HoeheOben0 = null leaves HoeheOben reading double.MaxValue.
                if (value == null)
                    HoeheOben = double.MaxValue;
                else
                    HoeheOben = (double)value;
            }
        }

        /// <summary>
        /// Untergrenze
        /// </summary>
        public double? HoeheUnten0
        {
            get
            {
                // Same sentinel rule as HoeheOben0: a stored double.MaxValue reads as null, and
                // any other value is returned unchanged.
                if (m_HoeheUnten != double.MaxValue)
                    return m_HoeheUnten;
                else
                    return null;
            }
            set
            {
                // A null value stores double.MaxValue through HoeheUnten, which keeps HoeheUnten
                // and HoeheUnten0 consistent.
                if (value == null)
                    HoeheUnten = double.MaxValue;
                else
                    HoeheUnten = (double)value;
            }
        }

        /// <summary>
        /// X-Koordinate.
        /// </summary>
        public double? XKoordinate { get; set; }

        /// <summary>
        /// Y-Koordinate.
        /// </summary>
        public double? YKoordinate { get; set; }

        /// <summary>
        /// Stores the rain gauge reference as a plain name. The setter does no lookup against other
        /// objects.
        /// </summary>
        [DescriptionAttribute("Bezeichnung des Regenschreibers")]
        public string Regenschreiber
        {
            get { return m_Regenschreiber; }
            set { m_Regenschreiber = value; }
        }

        /// <summary>
        /// The raw value is returned without the sentinel check, so a reader must compare it
        /// against double.MaxValue or use HoeheOben0 instead.
        /// </summary>
        [DescriptionAttribute("Höhe oben")]
        public double HoeheOben
        {
            get { return m_HoeheOben; }
            set { m_HoeheOben = value; }
        }

        [DescriptionAttribute("Höhe unten")]
        public double HoeheUnten
        {
            get { return m_HoeheUnten; }
            set { m_HoeheUnten = value; }
        }

        [DescriptionAttribute("Zufluss (konstant oder verknüpft mit einem Zeitmuster)")]
        public double BasisZufluss
        {
            get { return m_BasisZufluss; }
            set { m_BasisZufluss = value; }
        }

        /// <summary>
        /// Whole units only, because the type is int.
        /// </summary>
        [DescriptionAttribute("Entfernung Einleitstelle zur Wasserscheide.")]
        public int FliessLaenge
        {
            get { return m_FliessLaenge; }
            set { m_FliessLaenge = value; }
        }

        /// <summary>
        /// Key/value pairs of doubles. The setter does not check their order or count.
        /// </summary>
        [DescriptionAttribute("")]
        public List<KeyValuePairHec<double, double>> Tabelle
        {
            get { return m_Tabelle; }
            set { m_Tabelle = value; }
        }

        /// <summary>
        /// Names the shaft by string; nothing here resolves the name to an object.
        /// </summary>
        [DescriptionAttribute("")]
        public string Schacht
        {
            get { return m_Schacht; }
            set { m_Schacht = value; }
        }
    }
    /// <summary>
    /// Adds only nullable map coordinates to ElementHec, so an unplaced structure has null X and Y
    /// rather than 0.
    /// </summary>
    [HEConnectUsableAttribute]
    public class BauwerkHec : ElementHec, IPunctualGeometryHec
    {
        /// <summary>
        /// X-Koordinate.
        /// </summary>
        public double? XKoordinate { get; set; }

        /// <summary>
        /// Y-Koordinate.
        /// </summary>
        public double? YKoordinate { get; set; }
    }
    /// <summary>
    /// HEC-Core Objekt für einen <see cref="IPunctualGeometryHec">punktförmigen</see> Einzeleinleiter.
    /// </summary>
    [HEConnectUsableAttribute]
    public class EinzeleinleiterHec : ElementHec, IPunctualGeometryHec
    {
        /// <summary>
        /// A new discharger starts with these defaults unless they are overwritten: a 365-day
        /// billing period, a deduction of 0.0, a water use of 130.0, origin Stadt, an hourly mean
        /// of 10, an infiltration surcharge of 0.0, a factor of 1 and a direct inflow of 0.0.
        /// Fresh-water use and inhabitants start as null.
        /// </summary>
        protected string m_Strasse = null;
        protected string m_Rohr = null;
        /// <summary>
        /// There is no initialiser, so Abwasserart holds the enum's zero value until it is set.
        /// </summary>
        protected EAbwasserArt m_Abwasserart;
        protected double? m_Frischwasserverbrauch = null;
        protected int? m_Abrechnungszeitraum = 365;
        protected double? m_Abzug = 0.0;
        protected double? m_Einwohner = null;
        protected double? m_Wasserverbrauch = 130.0;
        protected EHerkunft m_Herkunft = EHerkunft.Stadt;
        protected double? m_Stundenmittel = 10;
        protected double? m_Fremdwasserzuschlag = 0.0;
        protected double? m_Faktor = 1;
        protected string m_Teileinzugsgebiet = null;
        protected string m_Hausnummer = null;
        protected double? m_ZuflussDirekt = 0.0;
        protected string m_Messdaten = null;
        /// <summary>
        /// Inflow at the upper shaft is off by default.
        /// </summary>
        protected bool m_ZuflussObererSchacht = false;

        /// <summary>
        /// X-Koordinate.
        /// </summary>
        public double? XKoordinate { get; set; }

        /// <summary>
        /// Y-Koordinate.
        /// </summary>
        public double? YKoordinate { get; set; }

        [DescriptionAttribute("")]
        public string Strasse
        {
            get { return m_Strasse; }
            set { m_Strasse = value; }
        }

        [DescriptionAttribute("")]
        public string Rohr
        {
            get { return m_Rohr; }
            set { m_Rohr = value; }
        }

        [DescriptionAttribute("")]
        public EAbwasserArt Abwasserart
        {
            get { return m_Abwasserart; }
            set { m_Abwasserart = value; }
        }

        /// <summary>
        /// All of the double? members can be set to null, which is distinct from 0 and replaces any
        /// non-null default from the field initialisers.
        /// </summary>
        [DescriptionAttribute("")]
        public double? Frischwasserverbrauch
        {
            get { return m_Frischwasserverbrauch; }
            set { m_Frischwasserverbrauch = value; }
        }

        /// <summary>
        /// Defaults to 365. Because the type is int?, a caller can also clear it to null.
        /// </summary>
        [DescriptionAttribute("")]
        public int? Abrechnungszeitraum
        {
            get { return m_Abrechnungszeitraum; }
            set { m_Abrechnungszeitraum = value; }
        }

        [DescriptionAttribute("")]
        public double? Abzug
        {
            get { return m_Abzug; }
            set { m_Abzug = value; }
        }

        [DescriptionAttribute("")]
        public double? Einwohner
        {
            get { return m_Einwohner; }
            set { m_Einwohner = value; }
        }

        /// <summary>
        /// Defaults to 130.0, a non-null value, unlike Frischwasserverbrauch and Einwohner, which
        /// start as null.
        /// </summary>
        [DescriptionAttribute("")]
        public double? Wasserverbrauch
        {
            get { return m_Wasserverbrauch; }
            set { m_Wasserverbrauch = value; }
        }

        [DescriptionAttribute("")]
        public EHerkunft Herkunft
        {
            get { return m_Herkunft; }
            set { m_Herkunft = value; }
        }

        [DescriptionAttribute("")]
        public double? Stundenmittel
        {
            get { return m_Stundenmittel; }
            set { m_Stundenmittel = value; }
        }

        [DescriptionAttribute("")]
        public double? Fremdwasserzuschlag
        {
            get { return m_Fremdwasserzuschlag; }
            set { m_Fremdwasserzuschlag = value; }
        }

        /// <summary>
        /// Defaults to 1, so an unchanged object carries a neutral multiplier rather than null.
        /// </summary>
        [DescriptionAttribute("")]
        public double? Faktor
        {
            get { return m_Faktor; }
            set { m_Faktor = value; }
        }

        /// <summary>
        /// Still stored and returned like every other string member here.
        /// </summary>
        [DescriptionAttribute("[Nicht mehr benutzen]")]
        public string Teileinzugsgebiet
        {
            get { return m_Teileinzugsgebiet; }
            set { m_Teileinzugsgebiet = value; }
        }

        [DescriptionAttribute("")]
        public string Hausnummer
        {
            get { return m_Hausnummer; }
            set { m_Hausnummer = value; }
        }

        [DescriptionAttribute("")]
        public double? ZuflussDirekt
        {
            get { return m_ZuflussDirekt; }
            set { m_ZuflussDirekt = value; }
        }

        [DescriptionAttribute("")]
        public string Messdaten
        {
            get { return m_Messdaten; }
            set { m_Messdaten = value; }
        }

        [DescriptionAttribute("")]
        public bool ZuflussObererSchacht
        {
            get { return m_ZuflussObererSchacht; }
            set { m_ZuflussObererSchacht = value; }
        }
    }
    /// <summary>
    /// An abstract base holding a name, an integer id, a free comment and a modification time. None
    /// of the classes shown here derive from it.
    /// </summary>
    public abstract class EvdaniaObjektDOHec
    {
        protected string m_Name;
        /// <summary>
        /// Id starts at 0 until it is assigned.
        /// </summary>
        protected int m_Id = 0;
        protected string m_Kommentar;
        /// <summary>
        /// With no initialiser, LastModified holds default(DateTime), which is DateTime.MinValue,
        /// until it is set.
        /// </summary>
        protected DateTime m_LastModified;

        [DescriptionAttribute("Name")]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [DescriptionAttribute("Id ( wird vom System gesetzt)")]
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// The setter stores the string as given and does not check its length.
        /// </summary>
        [DescriptionAttribute("Beliebiger Kommentar  (max. 200 Zeichen)")]
        public string Kommentar
        {
            get { return m_Kommentar; }
            set { m_Kommentar = value; }
        }

        [DescriptionAttribute("Zeitpunkt der letzten Änderung")]
        public DateTime LastModified
        {
            get { return m_LastModified; }
            set { m_LastModified = value; }
        }
    }
    /// <summary>
    /// The abstract base for edges. Each edge links two shafts by their name strings, not by object
    /// references. PumpeHec and DrosselHec derive from it directly.
    /// </summary>
    public abstract class KanteHec : ElementHec
    {
        /// <summary>
        /// Both shaft names are null until set, so an unconnected edge has no upper or lower end.
        /// </summary>
        protected string m_SchachtOben = null;
        protected string m_SchachtUnten = null;
        /// <summary>
        /// Material defaults to the string "W"; the other text fields default to null.
        /// </summary>
        protected string m_Material = "W";
        protected string m_Zusatztext1 = null;
        protected string m_Zusatztext2 = null;

        [DescriptionAttribute("Name des oberen Schachts")]
        public string SchachtOben
        {
            get { return m_SchachtOben; }
            set { m_SchachtOben = value; }
        }

        [DescriptionAttribute("Name des unteren Schachts")]
        public string SchachtUnten
        {
            get { return m_SchachtUnten; }
            set { m_SchachtUnten = value; }
        }

        [DescriptionAttribute("")]
        public string Material
        {
            get { return m_Material; }
            set { m_Material = value; }
        }

        [DescriptionAttribute("")]
        public string Zusatztext1
        {
            get { return m_Zusatztext1; }
            set { m_Zusatztext1 = value; }
        }

        [DescriptionAttribute("")]
        public string Zusatztext2
        {
            get { return m_Zusatztext2; }
            set { m_Zusatztext2 = value; }
        }
    }
    /// <summary>
    /// The abstract base for nodes with a point location. It uses the MaxValue sentinel for its
    /// elevations and groups the risk-class name and allowed frequencies set by SetRisikoklasse.
    /// </summary>
    public abstract class KnotenHec : ElementHec, IPunctualGeometryHec
    {
        /// <summary>
        /// Both elevations start at double.MaxValue, so Sohlhoehe0 and Gelaendehoehe0 are null on a
        /// new node, unlike AussengebietHec's heights, which start at 0.
        /// </summary>
        protected double m_Sohlhoehe = double.MaxValue;
        protected double m_Gelaendehoehe = double.MaxValue;
        /// <summary>
        /// The initial water level uses a real nullable instead of the sentinel, so null here means
        /// "not given" directly.
        /// </summary>
        protected Nullable<double> m_Anfangswasserstand = null;
        protected string m_Zusatztext1 = null;
        protected string m_Zusatztext2 = null;
        protected bool m_Sonderschacht = false;
        protected bool m_Behandlung = false;
        protected bool m_Remobilisierung = false;
        /// <summary>
        /// The threshold defaults to 25 while Remobilisierung defaults to false. The two are stored
        /// independently and neither setter changes the other.
        /// </summary>
        protected double m_RemobilisierungSchwelle = 25;

        /// <summary>
        /// Returns the raw field, including the double.MaxValue sentinel when no invert level is
        /// set.
        /// </summary>
        [DescriptionAttribute("Sohlhöhe")]
        public double Sohlhoehe
        {
            get { return m_Sohlhoehe; }
            set { m_Sohlhoehe = value; }
        }

        [DescriptionAttribute("Anfangswasserstand")]
        public double? Anfangswasserstand
        {
            get { return m_Anfangswasserstand; }
            set { m_Anfangswasserstand = value; }
        }

        [DescriptionAttribute("Geländehöhe")]
        public double Gelaendehoehe
        {
            get { return m_Gelaendehoehe; }
            set { m_Gelaendehoehe = value; }
        }

        [DescriptionAttribute("")]
        public string Zusatztext1
        {
            get { return m_Zusatztext1; }
            set { m_Zusatztext1 = value; }
        }

        [DescriptionAttribute("")]
        public string Zusatztext2
        {
            get { return m_Zusatztext2; }
            set { m_Zusatztext2 = value; }
        }

        [DescriptionAttribute("")]
        public bool Sonderschacht
        {
            get { return m_Sonderschacht; }
            set { m_Sonderschacht = value; }
        }

        [DescriptionAttribute("")]
        public bool Behandlung
        {
            get { return m_Behandlung; }
            set { m_Behandlung = value; }
        }

        [DescriptionAttribute("")]
        public bool Remobilisierung
        {
            get { return m_Remobilisierung; }
            set { m_Remobilisierung = value; }
        }

        [DescriptionAttribute("")]
        public double RemobilisierungSchwelle
        {
            get { return m_RemobilisierungSchwelle; }
            set { m_RemobilisierungSchwelle = value; }
        }

        /// <summary>
        /// A nullable view of m_Sohlhoehe. Example: a stored 98.3 reads as 98.3, and the untouched
        /// default double.MaxValue reads as null.
        /// </summary>
        public double? Sohlhoehe0
        {
            get
            {
                if (m_Sohlhoehe != double.MaxValue)
                    return m_Sohlhoehe;
                else
                    return null;

            }
            set
            {
                // Null becomes double.MaxValue through the Sohlhoehe setter, so both properties
                // always agree.
                if (value == null)
                    Sohlhoehe = double.MaxValue;
                else
                    Sohlhoehe = (double)value;
            }
        }
        /// <summary>
        /// Same sentinel mapping as Sohlhoehe0, applied to the ground level.
        /// </summary>
        public double? Gelaendehoehe0
        {
            get
            {
                if (m_Gelaendehoehe != double.MaxValue)
                    return m_Gelaendehoehe;
                else
                    return null;
            }
            set
            {
                // Null stores double.MaxValue through Gelaendehoehe, so Gelaendehoehe then reads
                // the sentinel.
                if (value == null)
                    Gelaendehoehe = double.MaxValue;
                else
                    Gelaendehoehe = (double)value;
            }
        }

        /// <summary>
        /// X-Koordinate.
        /// </summary>
        public double? XKoordinate { get; set; }

        /// <summary>
        /// Y-Koordinate.
        /// </summary>
        public double? YKoordinate { get; set; }

        /// <summary>
        /// Holds the risk-class name only. The two allowed frequencies below are filled alongside
        /// it by SetRisikoklasse but can also be set separately.
        /// </summary>
        public string Risikoklasse { get; set; }

        public double? ZulUeberstauhaeufigkeit { get; set; }

        public double? ZulUeberflutungshaeufigkeit { get; set; }

        /// <summary>
        /// Copies the name and both frequencies from the given class: UeberflutHaeufigkeit goes to
        /// ZulUeberflutungshaeufigkeit and UeberstauHaeufigkeit goes to ZulUeberstauhaeufigkeit. A
        /// null argument makes every ?. expression null, which clears all three properties
        /// together.
        /// </summary>
        public void SetRisikoklasse(RisikoklasseHec value)
        {
            Risikoklasse = value?.Name;
            ZulUeberflutungshaeufigkeit = value?.UeberflutHaeufigkeit;
            ZulUeberstauhaeufigkeit = value?.UeberstauHaeufigkeit;
        }
    }
    /// <summary>
    /// Adds a cross-section to an edge: a profile type, an optional special-profile name and up to
    /// four geometry values, whose meaning follows the profile type.
    /// </summary>
    public abstract class KanteProfilHec : KanteSohleHec
    {
        protected EProfiltyp m_Profiltyp;
        protected string m_Sonderprofilbezeichnung = null;
        /// <summary>
        /// Geometrie1 is non-nullable and starts at 0, while Geometrie2 to Geometrie4 start as
        /// null, so only the first dimension is always present.
        /// </summary>
        protected double m_Geometrie1;
        protected double? m_Geometrie2 = null;
        protected double? m_Geometrie3 = null;
        protected double? m_Geometrie4 = null;

        [DescriptionAttribute("Profiltyp für das Rohr")]
        public EProfiltyp Profiltyp
        {
            get { return m_Profiltyp; }
            set { m_Profiltyp = value; }
        }

        [DescriptionAttribute("Name des Sonderprofils")]
        public string Sonderprofilbezeichnung
        {
            get { return m_Sonderprofilbezeichnung; }
            set { m_Sonderprofilbezeichnung = value; }
        }

        [DescriptionAttribute("Bedeutung hängt vom Profiltyp ab")]
        public double Geometrie1
        {
            get { return m_Geometrie1; }
            set { m_Geometrie1 = value; }
        }

        [DescriptionAttribute("Bedeutung hängt vom Profiltyp ab")]
        public double? Geometrie2
        {
            get { return m_Geometrie2; }
            set { m_Geometrie2 = value; }
        }

        [DescriptionAttribute("Bedeutung hängt vom Profiltyp ab")]
        public double? Geometrie3
        {
            get { return m_Geometrie3; }
            set { m_Geometrie3 = value; }
        }

        [DescriptionAttribute("Bedeutung hängt vom Profiltyp ab")]
        public double? Geometrie4
        {
            get { return m_Geometrie4; }
            set { m_Geometrie4 = value; }
        }
    }
    /// <summary>
    /// A ground or side outlet whose profile height and width are also exposed in millimetres
    /// through ProfilhoeheMM and ProfilbreiteMM, which scale the inherited Geometrie1 and
    /// Geometrie2.
    /// </summary>
    [HEConnectUsableAttribute]
    public class GrundSeitenauslassHec : KanteProfilHec
    {
        /// <summary>
        /// The type defaults to Seitenauslass. ProfiltypGS is stored next to the inherited
        /// Profiltyp, and neither setter changes the other.
        /// </summary>
        protected EGrundSeitenauslass m_Typ = EGrundSeitenauslass.Seitenauslass;
        protected double m_Auslassbeiwert;
        protected double m_HoeheUnterkante;
        protected bool m_Rueckschlagklappe;
        /// <summary>
        /// The opening time starts as null, while the coefficient and the lower-edge height start
        /// at 0.
        /// </summary>
        protected double? m_Oeffnungszeit = null;
        protected EProfiltypGS m_ProfiltypGS;

        [DescriptionAttribute("Auslasstyp")]
        public EGrundSeitenauslass Typ
        {
            get { return m_Typ; }
            set { m_Typ = value; }
        }

        [DescriptionAttribute("")]
        public double Auslassbeiwert
        {
            get { return m_Auslassbeiwert; }
            set { m_Auslassbeiwert = value; }
        }

        [DescriptionAttribute("Höhe der Auslassunterkante")]
        public double HoeheUnterkante
        {
            get { return m_HoeheUnterkante; }
            set { m_HoeheUnterkante = value; }
        }

        [DescriptionAttribute("Gibt an, ob eine Rückschlagklappe vorhanden ist")]
        public bool Rueckschlagklappe
        {
            get { return m_Rueckschlagklappe; }
            set { m_Rueckschlagklappe = value; }
        }

        [DescriptionAttribute("Zeit von vollständig zu bis vollständig geöffnet")]
        public double? Oeffnungszeit
        {
            get { return m_Oeffnungszeit; }
            set { m_Oeffnungszeit = value; }
        }

        [DescriptionAttribute("Profiltyp für den Grund-/Seitenauslass")]
        public EProfiltypGS ProfiltypGS
        {
            get { return m_ProfiltypGS; }
            set { m_ProfiltypGS = value; }
        }

        /// <summary>
        /// Has no field of its own: it reads and writes Geometrie1 scaled by 1000. Example:
        /// Geometrie1 = 0.8 reads as 800, and setting 1200 stores 1.2 in Geometrie1.
        /// </summary>
        public double ProfilhoeheMM
        {
            get
            {
                return this.Geometrie1 * 1000;
            }
            set
            {
                this.Geometrie1 = value / 1000;
            }
        }

        /// <summary>
        /// Uses lifted nullable arithmetic: a null Geometrie2 reads as null, and setting null
        /// stores null. Example: Geometrie2 = 0.6 reads as 600.
        /// </summary>
        public double? ProfilbreiteMM
        {
            get
            {
                return this.Geometrie2 * 1000;
            }
            set
            {
                this.Geometrie2 = value / 1000;
            }
        }
    }
    /// <summary>
    /// The storage-shaft type defaults to Funktional. The three area-function parameters start as
    /// null until they are given.
    /// </summary>
    [HEConnectUsableAttribute]
    public class SpeicherschachtHec : SpeicherbauwerkHec
    {
        protected ESpeicherschacht m_Typ = ESpeicherschacht.Funktional;
        protected double? m_Exponent = null;
        protected double? m_Koeffizient = null;
        protected double? m_Konstante = null;

        [DescriptionAttribute("Speicherschachttyp")]
        public ESpeicherschacht Typ
        {
            get { return m_Typ; }
            set { m_Typ = value; }
        }

        [DescriptionAttribute("Exponent, Größe b der Flächenfunktion")]
        public double? Exponent
        {
            get { return m_Exponent; }
            set { m_Exponent = value; }
        }

        [DescriptionAttribute("Koeffizient, Größe a  der Flächenfunktion")]
        public double? Koeffizient
        {
            get { return m_Koeffizient; }
            set { m_Koeffizient = value; }
        }

        [DescriptionAttribute("Konstante, Größe c der Flächenfunktion")]
        public double? Konstante
        {
            get { return m_Konstante; }
            set { m_Konstante = value; }
        }
    }
    /// <summary>
    /// HEC-Core Objekt für einen <see cref="KnotenHec">Auslass</see>.
    /// </summary>
    [HEConnectUsableAttribute]
    public class AuslassHec : KnotenStrasseHec
    {
        /// <summary>
        /// There is no initialiser, so Typ holds the enum's zero value until it is set.
        /// </summary>
        protected EAuslasstyp m_Typ;
        protected bool m_Rueckschlagklappe = false;
        /// <summary>
        /// The constant level, the table and the time series are each stored independently. No
        /// setter here clears the others or checks them against Typ.
        /// </summary>
        protected double? m_KonstanterWasserspiegel = null;
        protected List<KeyValuePairHec<double, double>> m_Tabelle = null;
        /// <summary>
        /// The time series uses long keys, while Tabelle uses double keys in decimal hours, so the
        /// two lists cannot be swapped.
        /// </summary>
        protected List<KeyValuePairHec<long, double>> m_Zeitreihe = null;
        protected string m_Messdaten = null;

        [DescriptionAttribute("Auslasstyp")]
        public EAuslasstyp Typ
        {
            get { return m_Typ; }
            set { m_Typ = value; }
        }

        [DescriptionAttribute("Rückschlagklappe")]
        public bool Rueckschlagklappe
        {
            get { return m_Rueckschlagklappe; }
            set { m_Rueckschlagklappe = value; }
        }

        [DescriptionAttribute("konstanter Außenwasserstand")]
        public double? KonstanterWasserspiegel
        {
            get { return m_KonstanterWasserspiegel; }
            set { m_KonstanterWasserspiegel = value; }
        }

        [DescriptionAttribute("Key: Zeit(dez.)[h], Value: Wasserstand [mNN]")]
        public List<KeyValuePairHec<double, double>> Tabelle
        {
            get { return m_Tabelle; }
            set { m_Tabelle = value; }
        }

        [DescriptionAttribute("Key: Zeitdauer/TimeSpan, Value: Wasserstand [mNN]")]
        public List<KeyValuePairHec<long, double>> Zeitreihe
        {
            get { return m_Zeitreihe; }
            set { m_Zeitreihe = value; }
        }

        [DescriptionAttribute("")]
        public string Messdaten
        {
            get { return m_Messdaten; }
            set { m_Messdaten = value; }
        }
    }
    /// <summary>
    /// HEC-Core Objekt für eine <see cref="KanteHec">Pumpe</see>.
    /// </summary>
    [HEConnectUsableAttribute]
    public class PumpeHec : KanteHec
    {
        /// <summary>
        /// The pump type defaults to OnLineWasserstand. The control shaft is a name string and
        /// starts as null.
        /// </summary>
        protected EPumpentyp m_Typ = EPumpentyp.OnLineWasserstand;
        protected string m_Steuerschacht = null;
        /// <summary>
        /// Both switching heights start as null, and the pump starts switched off because
        /// Anfangsstatus is false.
        /// </summary>
        protected double? m_Einschalthoehe = null;
        protected double? m_Ausschalthoehe = null;
        protected bool m_Anfangsstatus = false;
        /// <summary>
        /// Separate lists serve switching up (Tabelle) and switching down (TabelleRunter). Both
        /// start as null and are stored by reference.
        /// </summary>
        protected List<KeyValuePairHec<double, double>> m_Tabelle = null;
        protected List<KeyValuePairHec<double, double>> m_TabelleRunter = null;

        [DescriptionAttribute("Pumpentyp")]
        public EPumpentyp Typ
        {
            get { return m_Typ; }
            set { m_Typ = value; }
        }

        [DescriptionAttribute("Steuerschacht")]
        public string Steuerschacht
        {
            get { return m_Steuerschacht; }
            set { m_Steuerschacht = value; }
        }

        [DescriptionAttribute("Einschalthöhe")]
        public double? Einschalthoehe
        {
            get { return m_Einschalthoehe; }
            set { m_Einschalthoehe = value; }
        }

        [DescriptionAttribute("Ausschalthöhe")]
        public double? Ausschalthoehe
        {
            get { return m_Ausschalthoehe; }
            set { m_Ausschalthoehe = value; }
        }

        [DescriptionAttribute("Soll die Pumpe am Anfang eingeschaltet sein?")]
        public bool Anfangsstatus
        {
            get { return m_Anfangsstatus; }
            set { m_Anfangsstatus = value; }
        }

        [DescriptionAttribute("Key: Wasserstand[mNN bzw. absolut], Value: Leistung [cbm/s] , bei OnLineWasserstand bzw OnLineWasserstandsdifferenz")]
        public List<KeyValuePairHec<double, double>> Tabelle
        {
            get { return m_Tabelle; }
            set { m_Tabelle = value; }
        }

        [DescriptionAttribute("Tabelle für die Schaltstufen zum Runterschalten, Key: Wasserstand [mNN], Value: Leistung [cbm/s]")]
        public List<KeyValuePairHec<double, double>> TabelleRunter
        {
            get { return m_TabelleRunter; }
            set { m_TabelleRunter = value; }
        }
    }
    /// <summary>
    /// HEC-Core Objekt für eine <see cref="KanteHec">Drossel</see>.
    /// </summary>
    [HEConnectUsableAttribute]
    public class DrosselHec : KanteHec
    {
        /// <summary>
        /// There is no initialiser, so Typ holds the enum's zero value. The height above the shaft
        /// floor starts at 0.0 and the check valve is off.
        /// </summary>
        protected EDrossel m_Typ;
        protected bool m_Rueckschlagklappe = false;
        protected double m_Sohlabstand = 0.0;
        /// <summary>
        /// The coefficient and exponent start as null, as does the table, so nothing here supplies
        /// a default flow relation.
        /// </summary>
        protected double? m_Exponent = null;
        protected double? m_Koeffizient = null;
        protected List<KeyValuePairHec<double, double>> m_Tabelle = null;
        /// <summary>
        /// Defaults to true. Tabelle is read by whatever uses this object according to this flag.
        /// </summary>
        protected bool m_TypWasserstand = true;

        [DescriptionAttribute("Drosseltyp")]
        public EDrossel Typ
        {
            get { return m_Typ; }
            set { m_Typ = value; }
        }

        [DescriptionAttribute("Rückschlagklappe")]
        public bool Rueckschlagklappe
        {
            get { return m_Rueckschlagklappe; }
            set { m_Rueckschlagklappe = value; }
        }

        [DescriptionAttribute("Abstand Drossel über Schachtsohle")]
        public double Sohlabstand
        {
            get { return m_Sohlabstand; }
            set { m_Sohlabstand = value; }
        }

        [DescriptionAttribute("Durchfluss = Koeffizient * (x hoch Exponent)")]
        public double? Exponent
        {
            get { return m_Exponent; }
            set { m_Exponent = value; }
        }

        [DescriptionAttribute("Durchfluss = Koeffizient * (x hoch Exponent)")]
        public double? Koeffizient
        {
            get { return m_Koeffizient; }
            set { m_Koeffizient = value; }
        }

        [DescriptionAttribute("Tabelle; Key Wasserstandsdifferenz oder Einstauhöhe; Value Durchfluss; abhängig von TypWasserstand")]
        public List<KeyValuePairHec<double, double>> Tabelle
        {
            get { return m_Tabelle; }
            set { m_Tabelle = value; }
        }

        [DescriptionAttribute("Einstauhöhe im oberen Schacht oder Wasserstandsdifferenz Schacht Oben/Unten")]
        public bool TypWasserstand
        {
            get { return m_TypWasserstand; }
            set { m_TypWasserstand = value; }
        }
    }
    /// <summary>
    /// HEC-Core Objekt für <see cref="KanteProfilHec">Wehr</see>.
    /// </summary>
    [HEConnectUsableAttribute]
    public class WehrHec : KanteProfilHec
    {
        /// <summary>
        /// The sill height, overflow coefficient and sill length are non-nullable and start at 0.
        /// The side-weir coefficient, initial position and travel speed start as null.
        /// </summary>
        protected EWehr m_Typ;
        protected double m_Schwellenhoehe;
        protected double m_Ueberfallbeiwert;
        protected bool m_Rueckschlagklappe = false;
        protected double? m_SeitenUeberfallbeiwert = null;
        protected double? m_Anfangsstellung = null;
        protected double? m_Verfahrgeschwindigkeit = null;
        /// <summary>
        /// With no initialiser Verfahrbar is false. Anfangsstellung and Verfahrgeschwindigkeit are
        /// still stored whatever this flag holds.
        /// </summary>
        protected bool m_Verfahrbar;
        protected double m_Schwellenlaenge;

        [DescriptionAttribute("Wehrtyp")]
        public EWehr Typ
        {
            get { return m_Typ; }
            set { m_Typ = value; }
        }

        [DescriptionAttribute("aktuelle Schwellenhöhe des Wehres")]
        public double Schwellenhoehe
        {
            get { return m_Schwellenhoehe; }
            set { m_Schwellenhoehe = value; }
        }

        [DescriptionAttribute("Überfallbeiwert")]
        public double Ueberfallbeiwert
        {
            get { return m_Ueberfallbeiwert; }
            set { m_Ueberfallbeiwert = value; }
        }

        [DescriptionAttribute("Rückschlagklappe")]
        public bool Rueckschlagklappe
        {
            get { return m_Rueckschlagklappe; }
            set { m_Rueckschlagklappe = value; }
        }

        [DescriptionAttribute("Überfallbeiwert für ein Seitenwehr")]
        public double? SeitenUeberfallbeiwert
        {
            get { return m_SeitenUeberfallbeiwert; }
            set { m_SeitenUeberfallbeiwert = value; }
        }

        [DescriptionAttribute("Anfangsstellung der Wehrschwelle")]
        public double? Anfangsstellung
        {
            get { return m_Anfangsstellung; }
            set { m_Anfangsstellung = value; }
        }

        [DescriptionAttribute("Verfahrgeschwindigkeit")]
        public double? Verfahrgeschwindigkeit
        {
            get { return m_Verfahrgeschwindigkeit; }
            set { m_Verfahrgeschwindigkeit = value; }
        }

        [DescriptionAttribute("Gibt an, ob das Wehr verfahrbar ist")]
        public bool Verfahrbar
        {
            get { return m_Verfahrbar; }
            set { m_Verfahrbar = value; }
        }

        [DescriptionAttribute("Schwellenlänge (Breite der Rechtecköffnung)")]
        public double Schwellenlaenge
        {
            get { return m_Schwellenlaenge; }
            set { m_Schwellenlaenge = value; }
        }

        /// <summary>
        /// Has no field of its own: it is an unscaled alias of Geometrie1, unlike ProfilhoeheMM's
        /// ×1000, so writing either Oeffnungsweite or Geometrie1 changes both.
        /// </summary>
        public double Oeffnungsweite
        {
            get { return Geometrie1; }
            set { Geometrie1 = value; }
        }
    }
}
