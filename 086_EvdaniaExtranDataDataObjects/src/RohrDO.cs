/*
 * Holds the data for one pipe (Rohr) of a sewer network: its own values, previous-value fields,
 * static validation rules, and two extension records, one for losses (HaltungVerlustExt) and one
 * for long-term values (HaltungLangzeitExt). FillExtensionsFromDB first lets the base class load
 * its data and then builds both extensions from rows keyed by this object's Id.
 * SetHaltungVerlustExt lets a caller swap in a whole loss extension. The loss values are exposed
 * as flat properties. Their getters fall back to one shared default object, and their setters swap
 * that default for an instance of this pipe's own before writing, then mark the object modified
 * and notify listeners only in GIPS mode.
 */
#region using

using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
#endregion

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Das wichtigste Bauwerk eines Kanalisationssystems ist die <em>Haltung</em>, 
    /// die im EXTRAN-System als Rohr modelliert wird. Jedes Rohr ist 
    /// durch zwei Schächte stromauf und stromab begrenzt (d.h. jedes 
    /// Rohr liegt zwischen zwei Knoten). Für jedes Rohr muss seine 
    /// Länge in Metern (LAENGE) angegeben werden. Die Richtung der 
    /// Strömung im Rohr wird durch die angegebene Reihenfolge der 
    /// Knoten bestimmt. Das Gefälle des Rohrscheitels S wird aus der 
    /// relativen Höhe der beiden Knoten und der LÄNGE berechnet. 
    /// Die Rohrneigung DELS wird aus der Differenzhöhe berechnet.
    ///
    /// Alle Rohre (und Regler) führen den Abfluss vom einen Schacht (Fußschacht) 
    /// zum anderen Schacht (Kopfschacht).Die Bezeichnungen "stromauf" 
    /// und "stromab" bezeichnen nicht immer die tatsächliche Flussrichtung. Es ist vor 
    /// allem zu beachten, dass der Durchfluss in einem Querschnitt Q als 
    /// negativ angesehen wird, wenn der Abfluss gegen die durch die Anordnung 
    /// der Schächte gegebene Vorzugsrichtung stattfindet.
    ///
    /// Computational Hydraulics International (CHI): Elemente: Hauptbauwerke, Rohr. Link auf http://www.chi-systems.com/de/software/mike/hydroworks_mike_urban/mike_urban_manual.php (14.12.2004). Juni 2003.
    /// </summary>
    [Serializable]
    [ResultOutput("Rohr", true)]
    [DBModel("Rohr", true)]
    [HEConnect(true)]
    [Description("")]
    public partial class RohrDO : KanteProfilDO, IRohr, IHaltungVerlustExt, IExtendedObject, IHaltungLangzeitExt, IGetListRefsFlaechen
    {

        #region member

        /// <summary>
        /// Loss extension behind every HaltungVerlustExt_ property. It is null until loaded, set or
        /// read. After a getter runs it may point at the shared HaltungVerlustExt.StandardObjekt
        /// instead of an instance owned by this pipe, and the setters detect that case by reference
        /// comparison.
        /// </summary>
        protected HaltungVerlustExt m_HaltungVerlustExt;
        /// <summary>
        /// Long-term extension. FillExtensionsFromDB replaces it whenever the HaltungLangzeitExt
        /// table holds a row for this Id.
        /// </summary>
        protected HaltungLangzeitExt m_HaltungLangzeitExt;
        /// <summary>
        /// von der Flächengeometrie berechnete Größe
        /// </summary>
        protected double m_Gesamtflaeche;
        /// <summary>
        /// Pairs with m_Gesamtflaeche the same way the other ...Old fields pair with their
        /// current-value fields.
        /// </summary>
        protected double m_GesamtflaecheOld;
        /// <summary>
        /// Private double, so it starts at 0 until some code assigns it.
        /// </summary>
        private double m_GrundwasserZufluss;
        protected double m_Laenge;
        protected double m_LaengeOld;
        /// <summary>
        /// Static, so one rule reference of each kind is shared by all RohrDO instances. Like every
        /// static reference field, it is null unless some code assigns it.
        /// </summary>
        public static ValidationRule<RohrDO> ruleRohrLaenge;
        protected double m_RauigkeitsbeiwertOld;
        /// <summary>
        /// Maximaler Durchfluss in Qmax.
        /// </summary>
        protected double? m_MaximalerDurchfluss;
        /// <summary>
        /// Eintrittsverlust.
        /// </summary>
        protected double? m_Eintrittsverlust;
        protected double? m_EintrittsverlustOld;
        /// <summary>
        /// Austrittsverlust.
        /// </summary>
        protected double? m_Austrittsverlust;
        protected double? m_AustrittsverlustOld;
        /// <summary>
        /// Wandreibungsverlust. Nur bei Entwurfsrechnungen und offenen Rohren.
        /// </summary>
        protected double? m_Wandreibungsverlust;
        protected double? m_WandreibungsverlustOld;
        /// <summary>
        /// Shared by all instances like the other static ValidationRule fields.
        /// </summary>
        public static ValidationRule<RohrDO> ruleRohrWandreibungsverlust;
        protected bool m_Rueckschlagklappe;
        protected bool m_RueckschlagklappeOld;
        /// <summary>
        /// Konstanter Zufluss: Anstatt einer hydraulisch bedingten Aufstauung,
        /// wird konstanter Zufluss zu einer Rohrhaltung für den Fall 
        /// zugelassen, dass die Haltung überlastet ist.
        /// </summary>
        protected double m_KonstanterZufluss;
        protected double m_KonstanterZuflussOld;
        /// <summary>
        /// Static rule object, one per class rather than one per pipe.
        /// </summary>
        public static ValidationRule<RohrDO> ruleRohrKonstanterZufluss;
        /// <summary>
        /// Konstanter Zufluss: Anstatt einer hydraulisch bedingten Aufstauung,
        /// wird konstanter Zufluss zu einer Rohrhaltung für den Fall 
        /// zugelassen, dass die Haltung überlastet ist.
        /// </summary>
        protected double m_KonstanterZuflussTezg;
        protected double m_KonstanterZuflussTezgOld;
        /// <summary>
        /// Static rule object; it counts as a separate rule from ruleRohrKonstanterZufluss even
        /// though both fields carry the same description.
        /// </summary>
        public static ValidationRule<RohrDO> ruleRohrKonstanterZuflussTezg;
        /// <summary>
        /// Nullable, so a previous count can be absent, which is not the same as a count of 0.
        /// </summary>
        protected int? m_AnzahlOld;
        public static ValidationRule<RohrDO> ruleRohrAnzahl;
        /// <summary>
        /// Pauschaler gebietsfremder Abfluss in Rohr-Haltung
        /// </summary>
        protected double m_Oberflaechenzufluss;
        /// <summary>
        /// Plain double, not nullable, so it reads 0 until set.
        /// </summary>
        protected double m_OberflaechenzuflussMax;
        public static ValidationRule<RohrDO> ruleRohrOberflaechenzuflussMax;
        protected bool m_RauigkeitsansatzOld;
        /// <summary>
        /// Reference field; it stays null until a list is assigned.
        /// </summary>
        protected List<FrachtAbflussOberflaecheDO> m_FrachtListe;
        protected double? m_GeschwindigkeitVollfuellung;
        protected double? m_GeschwindigkeitVollfuellungOld;
        protected double? m_DurchflussVollfuellung;
        protected double? m_DurchflussVollfuellungOld;
        protected double? m_Querschnitt;
        protected double? m_QuerschnittOld;
        /// <summary>
        /// Static rule shared across all pipes.
        /// </summary>
        public static ValidationRule<RohrDO> ruleRohrQuerschnitt;
        protected string m_Teileinzugsgebiet;
        protected string m_TeileinzugsgebietOld;
        /// <summary>
        /// Private reference next to the key string m_Teileinzugsgebiet; it is null until assigned.
        /// </summary>
        private TeileinzugsgebietDO m_TeileinzugsgebietRef;
        public static ValidationRule<RohrDO> ruleRohrTeileinzugsgebietRef;
        public static ValidationRule<RohrDO> ruleRohrGefaelle;
        protected double m_GeschwindigkeitTrocken;
        protected string m_Strasse;
        protected string m_StrasseOld;
        public static ValidationRule<RohrDO> ruleRohrStrasse;
        /// <summary>
        /// Private reference next to the key string m_Strasse; it is null until assigned.
        /// </summary>
        private StrasseDO m_StrasseRef;
        public static ValidationRule<RohrDO> ruleRohrStrasseRef;
        /// <summary>
        /// Private list; it is null until some code creates it.
        /// </summary>
        private List<EinzeleinleiterDO> listEEL;
        /// <summary>
        /// Private list of doubles; it is null until created.
        /// </summary>
        private List<double> twFrachten;
        /// <summary>
        /// Gesamte Oberflächenzufluss zu dieser Haltung (Dieser Wert beinhaltet auch
        /// den Oberflächenzufluss von nach oben liegenden Haltung, die zu dieser Haltung einen
        /// direkten Zufluss haben.).
        /// </summary>
        protected double m_OberflaechenzuflussGesamt;
        /// <summary>
        /// Es ist die Art des Kanals festgelegt (Sonderbauwerk, Grabenprofil, ...).
        /// </summary>
        protected EKanalart m_Kanalart;
        protected EKanalart m_KanalartOld;
        protected string m_ZeitmusterZufluss;
        protected string m_ZeitmusterZuflussOld;
        /// <summary>
        /// Private reference next to the pattern name m_ZeitmusterZufluss; it is null until
        /// assigned.
        /// </summary>
        private ZeitmusterDO m_ZeitmusterZuflussRef;
        public static ValidationRule<RohrDO> ruleRohrZeitmusterZuflussRef;
        /// <summary>
        /// Berechnungsart des Abflusses
        /// </summary>
        protected EAbflussart m_Abflussart;
        protected EAbflussart m_AbflussartOld;
        protected bool m_Individualkonzept;
        protected bool m_IndividualkonzeptOld;
        protected double m_HydraulischerRadius;
        protected double m_HydraulischerRadiusOld;
        protected double m_RauhigkeitAnzeigeOld;
        public static ValidationRule<RohrDO> ruleRohrRauhigkeitAnzeige;
        protected EMaterialart m_MaterialartOld;
        protected double m_Einzugsgebiet;
        protected double m_EinzugsgebietOld;
        public static ValidationRule<RohrDO> ruleRohrEinzugsgebiet;
        protected double m_BefestigteFlaeche;
        protected double m_BefestigteFlaecheOld;
        protected double m_UnbefestigteFlaeche;
        protected double m_UnbefestigteFlaecheOld;
        protected bool m_Transporthaltung;
        protected bool m_TransporthaltungOld;
        protected bool m_Inliner;
        protected bool m_InlinerOld;
        protected double? m_Wanddicke;
        protected double? m_WanddickeOld;
        public static ValidationRule<RohrDO> ruleRohrWanddicke;
        /// <summary>
        /// Static rule reference without a property suffix, shared like the others.
        /// </summary>
        public static ValidationRule<RohrDO> ruleRohr;
        /// <summary>
        /// Static, so the value is the same for every RohrDO instance.
        /// </summary>
        public static short GIPSNO;
        /// <summary>
        /// Static string, shared across all instances; it is null until assigned.
        /// </summary>
        public static string NewNamePrefix;
        /// <summary>
        /// Marker für GIPS: merken, ob User die Änderung bestätigt hat
        /// wird auf true gesetzt, wenn User bestätigt hatte => dann nicht nochmal fragen
        /// wird beim Öffnen einer neuen Datenbank auf false gesetzt
        /// </summary>
        public static bool UserAnswer_DoAktualisiereLaenge = false;
        /// <summary>
        /// Private constant factor of 10000. For example, an input of 2.5 multiplied by it gives
        /// 25000.
        /// </summary>
        private const double ha_2_qm = 10000d;
        /// <summary>
        /// Public const of type long, so other types can read it without an instance. The value is
        /// fixed at compile time into any code that uses it.
        /// </summary>
        public const long GRABENPROFIL_BASIS = 500000L;
        /// <summary>
        /// Static counter field shared by all instances; it starts at 0.
        /// </summary>
        public static int iCountFrachten;
        /// <summary>
        /// Instance flag that starts as false.
        /// </summary>
        private bool bOnSyncingRauheit;
        /// <summary>
        /// Static two-dimensional table shared by every pipe. It is null until some code fills it.
        /// </summary>
        private static double[,] matrixVbw;
        /// <summary>
        /// Static table shared by all instances; it is null until assigned.
        /// </summary>
        private static double[,] matrixVerlustbeiwert;
        /// <summary>
        /// Static table shared by all instances; it is null until assigned.
        /// </summary>
        private static double[,] matrixVerlustbeiwertLaenge;

        #endregion member

        #region public methods

        /// <summary>
        /// Takes the extension tables as a dictionary from table name to a dictionary from object
        /// Id to DataRow, and builds the two extensions for this pipe from them.
        /// </summary>
        public override void FillExtensionsFromDB(Dictionary<string, Dictionary<int, DataRow>> myExtTables)
        {
            // The base class loads its own extensions first, so the pipe-specific extensions below
            // are added on top of whatever the base has already set up.
            base.FillExtensionsFromDB(myExtTables);

            // Both lookups are needed. The first avoids a KeyNotFoundException when the table was
            // not loaded at all, and the second skips pipes that have no row. In either case the
            // current m_HaltungVerlustExt is left as it is.
            if (myExtTables.ContainsKey("HaltungVerlustExt") &&
                 myExtTables["HaltungVerlustExt"].ContainsKey(this.Id))
            {
                // The key can exist with a null row. That case is handled below: a new extension
                // is still created, but nothing is read into it.
                DataRow drHaltungVerlustExt = myExtTables["HaltungVerlustExt"][this.Id];
                // Removes the previous loss extension from Extensions before a new one is built,
                // so a reload does not keep the old instance listed.
                if (m_HaltungVerlustExt != null) this.Extensions.Remove(m_HaltungVerlustExt);
                // A fresh instance is created even when the row is null. The pipe then holds an
                // extension of its own with constructor values, no longer the shared default.
                m_HaltungVerlustExt = new HaltungVerlustExt(this);
                // Copies the row's values into the new extension, using DBModelAttribute as type
                // argument, the same attribute that marks this class.
                if (drHaltungVerlustExt != null) m_HaltungVerlustExt.ReadFromDataRow<DBModelAttribute>(drHaltungVerlustExt);
            }
            // Same two-level check as above for the long-term table. A missing table or a missing
            // Id leaves m_HaltungLangzeitExt unchanged.
            if (myExtTables.ContainsKey("HaltungLangzeitExt") &&
                 myExtTables["HaltungLangzeitExt"].ContainsKey(this.Id))
            {
                // As with the loss table, a null row still leads to a new, unfilled extension.
                DataRow drHaltungLangzeitExt = myExtTables["HaltungLangzeitExt"][this.Id];
                // Drops the old long-term extension from Extensions before it is replaced.
                if (m_HaltungLangzeitExt != null) this.Extensions.Remove(m_HaltungLangzeitExt);
                m_HaltungLangzeitExt = new HaltungLangzeitExt(this);
                // Reads only when a row is present, with the same DBModelAttribute type argument
                // as the loss extension.
                if (drHaltungLangzeitExt != null) m_HaltungLangzeitExt.ReadFromDataRow<DBModelAttribute>(drHaltungLangzeitExt);
            }
        }

        /// <summary>
        /// Replaces the loss extension with ext. Unlike the property setters, it neither calls
        /// SetModified nor raises a change notification.
        /// </summary>
        public void SetHaltungVerlustExt(HaltungVerlustExt ext)
        {
            // Removes the current extension only if one is set and still listed. If the field
            // holds the shared StandardObjekt, that object is removed only when it is actually in
            // Extensions.
            if (m_HaltungVerlustExt != null && this.Extensions.Contains(m_HaltungVerlustExt))
            {
                this.Extensions.Remove(m_HaltungVerlustExt);
            }
            // The Contains check keeps Extensions free of duplicates. Passing the same ext twice
            // goes like this: the first call removes the old extension and adds ext; the second
            // call removes ext, finds it missing, and adds it again, leaving exactly one entry.
            if (!this.Extensions.Contains(ext))
            {
                this.Extensions.Add(ext);
            }
            // Assigned in every case, so afterwards the getters and setters work on ext.
            m_HaltungVerlustExt = ext;
        }  

        #region IHaltungVerlustExt Members
        /// <summary>
        /// Every HaltungVerlustExt_ property below repeats one pattern: the getter reads from the
        /// loss extension or falls back to the shared default, and the setter writes only to an
        /// instance owned by this pipe. This one handles FaktorVoll.
        /// </summary>
        [EvdaniaMetaData(nameof(HaltungVerlustExt_FaktorVoll), -1, false, true, false, false, false, -1, true), Description("Faktor mit dem Vvoll zu multiplizieren ist")]
        public double HaltungVerlustExt_FaktorVoll
        {
            get
            {
                // A read with no extension stores the shared StandardObjekt in the field, so a
                // getter changes state. Later reads skip the null check, and setters recognise the
                // default by reference.
                if (m_HaltungVerlustExt == null) m_HaltungVerlustExt = HaltungVerlustExt.StandardObjekt;
                return m_HaltungVerlustExt.FaktorVoll;
            }
            set
            {
                // The setter never writes into StandardObjekt. It is reached through the type, so
                // it is shared, and writing into it would change the value every pipe still
                // reading the default sees. Once this replacement happens, the other loss values
                // of this pipe are read from the new instance, as its constructor left them, and
                // no longer from the default.
                if (m_HaltungVerlustExt == null || m_HaltungVerlustExt == HaltungVerlustExt.StandardObjekt) m_HaltungVerlustExt = new HaltungVerlustExt(this);
                // Setting an equal value does nothing: no modified mark and no notification. For
                // doubles the test is exact. NaN never equals itself, so assigning NaN always
                // counts as a change.
                if (m_HaltungVerlustExt.FaktorVoll != value)
                {
                    // Marks the object modified before the new value is stored.
                    this.SetModified();
                    m_HaltungVerlustExt.FaktorVoll = value;
                    // Notification fires only when EvdaniaSystem is an ExtranSystem with IsGips
                    // true. If it is null or another type, the value still changes silently.
                    if (EvdaniaSystem is ExtranSystem sys && sys.IsGips)
                        NotifyPropertyChanged(nameof(HaltungVerlustExt_FaktorVoll));
                }
            }
        }
        /// <summary>
        /// Same pattern for the single-pipe length, a double declared in metres through the Unit
        /// attribute.
        /// </summary>
        [EvdaniaMetaData(nameof(HaltungVerlustExt_EinzelrohrLaenge), -1, false, true, false, false, false, -1, true), Description("Länge der Einzelrohre"), Unit("m", "m", "Meter ")]
        public double HaltungVerlustExt_EinzelrohrLaenge
        {
            get
            {
                if (m_HaltungVerlustExt == null) m_HaltungVerlustExt = HaltungVerlustExt.StandardObjekt;
                return m_HaltungVerlustExt.EinzelrohrLaenge;
            }
            set
            {
                // Replaces a missing or shared extension with a new one of this pipe's own, for
                // the same reason as in HaltungVerlustExt_FaktorVoll.
                if (m_HaltungVerlustExt == null || m_HaltungVerlustExt == HaltungVerlustExt.StandardObjekt) m_HaltungVerlustExt = new HaltungVerlustExt(this);
                if (m_HaltungVerlustExt.EinzelrohrLaenge != value)
                {
                    this.SetModified();
                    m_HaltungVerlustExt.EinzelrohrLaenge = value;
                    if (EvdaniaSystem is ExtranSystem sys && sys.IsGips)
                        NotifyPropertyChanged(nameof(HaltungVerlustExt_EinzelrohrLaenge));
                }
            }
        }
        /// <summary>
        /// Same pattern for the number of single pipes. As an int, the change check compares whole
        /// numbers exactly, so setting 4 over 4 is ignored.
        /// </summary>
        [EvdaniaMetaData(nameof(HaltungVerlustExt_EinzelrohrAnzahl), -1, false, true, false, false, false, -1, true), Description("Anzahl der Einzelrohre")]
        public int HaltungVerlustExt_EinzelrohrAnzahl
        {
            get
            {
                if (m_HaltungVerlustExt == null) m_HaltungVerlustExt = HaltungVerlustExt.StandardObjekt;
                return m_HaltungVerlustExt.EinzelrohrAnzahl;
            }
            set
            {
                // Replaces a missing or shared extension before writing the count, so the default
                // object stays unchanged.
                if (m_HaltungVerlustExt == null || m_HaltungVerlustExt == HaltungVerlustExt.StandardObjekt) m_HaltungVerlustExt = new HaltungVerlustExt(this);
                if (m_HaltungVerlustExt.EinzelrohrAnzahl != value)
                {
                    this.SetModified();
                    m_HaltungVerlustExt.EinzelrohrAnzahl = value;
                    if (EvdaniaSystem is ExtranSystem sys && sys.IsGips)
                        NotifyPropertyChanged(nameof(HaltungVerlustExt_EinzelrohrAnzahl));
                }
            }
        }
        /// <summary>
        /// Same pattern for the single-pipe loss coefficient. The setter stores whatever value it
        /// is given; nothing shown here recalculates it from the length or count.
        /// </summary>
        [EvdaniaMetaData(nameof(HaltungVerlustExt_VerlBeiwEinzelrohr), 3, false, true, false, false, false, -1, true), Description("Berechneter Verlustbeiwert Einzelrohr")]
        public double HaltungVerlustExt_VerlBeiwEinzelrohr
        {
            get
            {
                if (m_HaltungVerlustExt == null) m_HaltungVerlustExt = HaltungVerlustExt.StandardObjekt;
                return m_HaltungVerlustExt.VerlBeiwEinzelrohr;
            }
            set
            {
                // Replaces a missing or shared extension before the write.
                if (m_HaltungVerlustExt == null || m_HaltungVerlustExt == HaltungVerlustExt.StandardObjekt) m_HaltungVerlustExt = new HaltungVerlustExt(this);
                if (m_HaltungVerlustExt.VerlBeiwEinzelrohr != value)
                {
                    this.SetModified();
                    m_HaltungVerlustExt.VerlBeiwEinzelrohr = value;
                    if (EvdaniaSystem is ExtranSystem sys && sys.IsGips)
                        NotifyPropertyChanged(nameof(HaltungVerlustExt_VerlBeiwEinzelrohr));
                }
            }
        }
        /// <summary>
        /// Same pattern for the number of pipe joints, an int compared exactly.
        /// </summary>
        [EvdaniaMetaData(nameof(HaltungVerlustExt_RohrverbAnzahl), -1, false, true, false, false, false, -1, true), Description("Anzahl der Rohrverbindungen")]
        public int HaltungVerlustExt_RohrverbAnzahl
        {
            get
            {
                if (m_HaltungVerlustExt == null) m_HaltungVerlustExt = HaltungVerlustExt.StandardObjekt;
                return m_HaltungVerlustExt.RohrverbAnzahl;
            }
            set
            {
                // Replaces a missing or shared extension before the write.
                if (m_HaltungVerlustExt == null || m_HaltungVerlustExt == HaltungVerlustExt.StandardObjekt) m_HaltungVerlustExt = new HaltungVerlustExt(this);
                if (m_HaltungVerlustExt.RohrverbAnzahl != value)
                {
                    this.SetModified();
                    m_HaltungVerlustExt.RohrverbAnzahl = value;
                    if (EvdaniaSystem is ExtranSystem sys && sys.IsGips)
                        NotifyPropertyChanged(nameof(HaltungVerlustExt_RohrverbAnzahl));
                }
            }
        }
        /// <summary>
        /// Same pattern for the loss coefficient of the pipe joints. It is stored as given, with no
        /// link to HaltungVerlustExt_RohrverbAnzahl in the code shown.
        /// </summary>
        [EvdaniaMetaData(nameof(HaltungVerlustExt_VerlBeiwertRohrverb), 3, false, true, false, false, false, -1, true), Description("Verlustbeiwert aus Anzahl Rohrverbindungen")]
        public double HaltungVerlustExt_VerlBeiwertRohrverb
        {
            get
            {
                if (m_HaltungVerlustExt == null) m_HaltungVerlustExt = HaltungVerlustExt.StandardObjekt;
                return m_HaltungVerlustExt.VerlBeiwertRohrverb;
            }
            set
            {
                // Replaces a missing or shared extension before the write.
                if (m_HaltungVerlustExt == null || m_HaltungVerlustExt == HaltungVerlustExt.StandardObjekt) m_HaltungVerlustExt = new HaltungVerlustExt(this);
                if (m_HaltungVerlustExt.VerlBeiwertRohrverb != value)
                {
                    this.SetModified();
                    m_HaltungVerlustExt.VerlBeiwertRohrverb = value;
                    if (EvdaniaSystem is ExtranSystem sys && sys.IsGips)
                        NotifyPropertyChanged(nameof(HaltungVerlustExt_VerlBeiwertRohrverb));
                }
            }
        }
        /// <summary>
        /// Same pattern for the house-connection diameter, an int declared in millimetres, so
        /// fractions of a millimetre cannot be stored.
        /// </summary>
        [EvdaniaMetaData(nameof(HaltungVerlustExt_HausAnschlDurchmesser), -1, false, true, false, false, false, -1, true), Description("Durchmesser der Hausanschlüsse [mm]"), Unit("mm", "mm", "Millimeter ")]
        public int HaltungVerlustExt_HausAnschlDurchmesser
        {
            get
            {
                if (m_HaltungVerlustExt == null) m_HaltungVerlustExt = HaltungVerlustExt.StandardObjekt;
                return m_HaltungVerlustExt.HausAnschlDurchmesser;
            }
            set
            {
                // Replaces a missing or shared extension before the write.
                if (m_HaltungVerlustExt == null || m_HaltungVerlustExt == HaltungVerlustExt.StandardObjekt) m_HaltungVerlustExt = new HaltungVerlustExt(this);
                if (m_HaltungVerlustExt.HausAnschlDurchmesser != value)
                {
                    this.SetModified();
                    m_HaltungVerlustExt.HausAnschlDurchmesser = value;
                    if (EvdaniaSystem is ExtranSystem sys && sys.IsGips)
                        NotifyPropertyChanged(nameof(HaltungVerlustExt_HausAnschlDurchmesser));
                }
            }
        }
        /// <summary>
        /// Same pattern for the house-connection loss coefficient, stored as given.
        /// </summary>
        [EvdaniaMetaData(nameof(HaltungVerlustExt_VerlBeiwertHausAnschl), 3, false, true, false, false, false, -1, true), Description("Berechneter Verlustbeiwert Hausanschluss")]
        public double HaltungVerlustExt_VerlBeiwertHausAnschl
        {
            get
            {
                if (m_HaltungVerlustExt == null) m_HaltungVerlustExt = HaltungVerlustExt.StandardObjekt;
                return m_HaltungVerlustExt.VerlBeiwertHausAnschl;
            }
            set
            {
                // Replaces a missing or shared extension before the write.
                if (m_HaltungVerlustExt == null || m_HaltungVerlustExt == HaltungVerlustExt.StandardObjekt) m_HaltungVerlustExt = new HaltungVerlustExt(this);
                if (m_HaltungVerlustExt.VerlBeiwertHausAnschl != value)
                {
                    this.SetModified();
                    m_HaltungVerlustExt.VerlBeiwertHausAnschl = value;
                    if (EvdaniaSystem is ExtranSystem sys && sys.IsGips)
                        NotifyPropertyChanged(nameof(HaltungVerlustExt_VerlBeiwertHausAnschl));
                }
            }
        }
        /// <summary>
        /// Same pattern for the street-inlet diameter, an int in millimetres like the
        /// house-connection diameter.
        /// </summary>
        [EvdaniaMetaData(nameof(HaltungVerlustExt_StrassenEinlDurchmesser), -1, false, true, false, false, false, -1, true), Description("Durchmesser der Straßeneinläufe"), Unit("mm", "mm", "Millimeter ")]
        public int HaltungVerlustExt_StrassenEinlDurchmesser
        {
            get
            {
                if (m_HaltungVerlustExt == null) m_HaltungVerlustExt = HaltungVerlustExt.StandardObjekt;
                return m_HaltungVerlustExt.StrassenEinlDurchmesser;
            }
            set
            {
                // Replaces a missing or shared extension before the write.
                if (m_HaltungVerlustExt == null || m_HaltungVerlustExt == HaltungVerlustExt.StandardObjekt) m_HaltungVerlustExt = new HaltungVerlustExt(this);
                if (m_HaltungVerlustExt.StrassenEinlDurchmesser != value)
                {
                    this.SetModified();
                    m_HaltungVerlustExt.StrassenEinlDurchmesser = value;
                    if (EvdaniaSystem is ExtranSystem sys && sys.IsGips)
                        NotifyPropertyChanged(nameof(HaltungVerlustExt_StrassenEinlDurchmesser));
                }
            }
        }
        /// <summary>
        /// Same pattern for the number of street inlets, an int compared exactly.
        /// </summary>
        [EvdaniaMetaData(nameof(HaltungVerlustExt_StrassenEinlAnzahl), -1, false, true, false, false, false, -1, true), Description("Anzahl der Straßeneinläufe")]
        public int HaltungVerlustExt_StrassenEinlAnzahl
        {
            get
            {
                if (m_HaltungVerlustExt == null) m_HaltungVerlustExt = HaltungVerlustExt.StandardObjekt;
                return m_HaltungVerlustExt.StrassenEinlAnzahl;
            }
            set
            {
                // Replaces a missing or shared extension before the write.
                if (m_HaltungVerlustExt == null || m_HaltungVerlustExt == HaltungVerlustExt.StandardObjekt) m_HaltungVerlustExt = new HaltungVerlustExt(this);
                if (m_HaltungVerlustExt.StrassenEinlAnzahl != value)
                {
                    this.SetModified();
                    m_HaltungVerlustExt.StrassenEinlAnzahl = value;
                    if (EvdaniaSystem is ExtranSystem sys && sys.IsGips)
                        NotifyPropertyChanged(nameof(HaltungVerlustExt_StrassenEinlAnzahl));
                }
            }
        }
        /// <summary>
        /// Same pattern for the street-inlet loss coefficient, stored as given.
        /// </summary>
        [EvdaniaMetaData(nameof(HaltungVerlustExt_VerlBeiWertStrEinlauf), 3, false, true, false, false, false, -1, true), Description("Berechneter Verlustbeiwert Straßeneinlauf")]
        public double HaltungVerlustExt_VerlBeiWertStrEinlauf
        {
            get
            {
                if (m_HaltungVerlustExt == null) m_HaltungVerlustExt = HaltungVerlustExt.StandardObjekt;
                return m_HaltungVerlustExt.VerlBeiWertStrEinlauf;
            }
            set
            {
                // Replaces a missing or shared extension before the write.
                if (m_HaltungVerlustExt == null || m_HaltungVerlustExt == HaltungVerlustExt.StandardObjekt) m_HaltungVerlustExt = new HaltungVerlustExt(this);
                if (m_HaltungVerlustExt.VerlBeiWertStrEinlauf != value)
                {
                    this.SetModified();
                    m_HaltungVerlustExt.VerlBeiWertStrEinlauf = value;
                    if (EvdaniaSystem is ExtranSystem sys && sys.IsGips)
                        NotifyPropertyChanged(nameof(HaltungVerlustExt_VerlBeiWertStrEinlauf));
                }
            }
        }
        /// <summary>
        /// Same pattern for the pipe loss coefficient, a double compared exactly.
        /// </summary>
        [EvdaniaMetaData(nameof(HaltungVerlustExt_VerlBeiwertRohr), 3, false, true, false, false, false, -1, true), Description("Verlustbeiwert aus Iteration über K mit Lambda von x - y")]
        public double HaltungVerlustExt_VerlBeiwertRohr
        {
            get
            {
                if (m_HaltungVerlustExt == null) m_HaltungVerlustExt = HaltungVerlustExt.StandardObjekt;
                return m_HaltungVerlustExt.VerlBeiwertRohr;
            }
            set
            {
                // Replaces a missing or shared extension before the write.
                if (m_HaltungVerlustExt == null || m_HaltungVerlustExt == HaltungVerlustExt.StandardObjekt) m_HaltungVerlustExt = new HaltungVerlustExt(this);
                if (m_HaltungVerlustExt.VerlBeiwertRohr != value)
                {
                    this.SetModified();
                    m_HaltungVerlustExt.VerlBeiwertRohr = value;
                    if (EvdaniaSystem is ExtranSystem sys && sys.IsGips)
                        NotifyPropertyChanged(nameof(HaltungVerlustExt_VerlBeiwertRohr));
                }
            }
        }
        /// <summary>
        /// Same pattern for a bool. Only a real toggle between true and false marks the object
        /// modified.
        /// </summary>
        [EvdaniaMetaData(nameof(HaltungVerlustExt_Regelschacht), -1, false, true, false, false, false, -1, true), Description("Sonder- oder Regelschacht")]
        public bool HaltungVerlustExt_Regelschacht
        {
            get
            {
                if (m_HaltungVerlustExt == null) m_HaltungVerlustExt = HaltungVerlustExt.StandardObjekt;
                return m_HaltungVerlustExt.Regelschacht;
            }
            set
            {
                // Replaces a missing or shared extension before the write.
                if (m_HaltungVerlustExt == null || m_HaltungVerlustExt == HaltungVerlustExt.StandardObjekt) m_HaltungVerlustExt = new HaltungVerlustExt(this);
                if (m_HaltungVerlustExt.Regelschacht != value)
                {
                    this.SetModified();
                    m_HaltungVerlustExt.Regelschacht = value;
                    if (EvdaniaSystem is ExtranSystem sys && sys.IsGips)
                        NotifyPropertyChanged(nameof(HaltungVerlustExt_Regelschacht));
                }
            }
        }
        /// <summary>
        /// Same pattern for the angle of the outgoing pipe, a double. The value is stored without
        /// any range check here.
        /// </summary>
        [EvdaniaMetaData(nameof(HaltungVerlustExt_WinkelSchacht), 1, false, true, false, false, false, -1, true), Description("Winkel der abführenden Haltung")]
        public double HaltungVerlustExt_WinkelSchacht
        {
            get
            {
                if (m_HaltungVerlustExt == null) m_HaltungVerlustExt = HaltungVerlustExt.StandardObjekt;
                return m_HaltungVerlustExt.WinkelSchacht;
            }
            set
            {
                // Replaces a missing or shared extension before the write.
                if (m_HaltungVerlustExt == null || m_HaltungVerlustExt == HaltungVerlustExt.StandardObjekt) m_HaltungVerlustExt = new HaltungVerlustExt(this);
                if (m_HaltungVerlustExt.WinkelSchacht != value)
                {
                    this.SetModified();
                    m_HaltungVerlustExt.WinkelSchacht = value;
                    if (EvdaniaSystem is ExtranSystem sys && sys.IsGips)
                        NotifyPropertyChanged(nameof(HaltungVerlustExt_WinkelSchacht));
                }
            }
        }
        /// <summary>
        /// Same pattern for the manhole loss coefficient.
        /// </summary>
        [EvdaniaMetaData(nameof(HaltungVerlustExt_VerlBeiwertSchacht), 3, false, true, false, false, false, -1, true), Description("Verlustbeiwert des Schachtes")]
        public double HaltungVerlustExt_VerlBeiwertSchacht
        {
            get
            {
                if (m_HaltungVerlustExt == null) m_HaltungVerlustExt = HaltungVerlustExt.StandardObjekt;
                return m_HaltungVerlustExt.VerlBeiwertSchacht;
            }
            set
            {
                // Replaces a missing or shared extension before the write.
                if (m_HaltungVerlustExt == null || m_HaltungVerlustExt == HaltungVerlustExt.StandardObjekt) m_HaltungVerlustExt = new HaltungVerlustExt(this);
                if (m_HaltungVerlustExt.VerlBeiwertSchacht != value)
                {
                    this.SetModified();
                    m_HaltungVerlustExt.VerlBeiwertSchacht = value;
                    if (EvdaniaSystem is ExtranSystem sys && sys.IsGips)
                        NotifyPropertyChanged(nameof(HaltungVerlustExt_VerlBeiwertSchacht));
                }
            }
        }
        /// <summary>
        /// Same pattern for the sum of the roughness coefficients. Nothing shown here adds the
        /// single coefficients together; the setter stores the given total as it is.
        /// </summary>
        [EvdaniaMetaData(nameof(HaltungVerlustExt_SummeRaubeiwert), 5, false, true, false, false, false, -1, true), Description("Summe aller Rauheitsbeiwerte (Gesamtrauheit)")]
        public double HaltungVerlustExt_SummeRaubeiwert
        {
            get
            {
                if (m_HaltungVerlustExt == null) m_HaltungVerlustExt = HaltungVerlustExt.StandardObjekt;
                return m_HaltungVerlustExt.SummeRaubeiwert;
            }
            set
            {
                // Replaces a missing or shared extension before the write.
                if (m_HaltungVerlustExt == null || m_HaltungVerlustExt == HaltungVerlustExt.StandardObjekt) m_HaltungVerlustExt = new HaltungVerlustExt(this);
                if (m_HaltungVerlustExt.SummeRaubeiwert != value)
                {
                    this.SetModified();
                    m_HaltungVerlustExt.SummeRaubeiwert = value;
                    if (EvdaniaSystem is ExtranSystem sys && sys.IsGips)
                        NotifyPropertyChanged(nameof(HaltungVerlustExt_SummeRaubeiwert));
                }
            }
        }
        /// <summary>
        /// Same pattern for the stored earlier roughness value. Writing it goes through the same
        /// modified and notification steps as the other properties.
        /// </summary>
        [EvdaniaMetaData(nameof(HaltungVerlustExt_Rauheit_Alt), -1, false, false, false, false, false, -1, true), Description("Ursprünglicher Rauheitsbeiwert")]
        public double HaltungVerlustExt_Rauheit_Alt
        {
            get
            {
                if (m_HaltungVerlustExt == null) m_HaltungVerlustExt = HaltungVerlustExt.StandardObjekt;
                return m_HaltungVerlustExt.Rauheit_Alt;
            }
            set
            {
                // Replaces a missing or shared extension before the write.
                if (m_HaltungVerlustExt == null || m_HaltungVerlustExt == HaltungVerlustExt.StandardObjekt) m_HaltungVerlustExt = new HaltungVerlustExt(this);
                if (m_HaltungVerlustExt.Rauheit_Alt != value)
                {
                    this.SetModified();
                    m_HaltungVerlustExt.Rauheit_Alt = value;
                    if (EvdaniaSystem is ExtranSystem sys && sys.IsGips)
                        NotifyPropertyChanged(nameof(HaltungVerlustExt_Rauheit_Alt));
                }
            }
        }
        /// <summary>
        /// Same pattern for the wall roughness k, a double declared in millimetres.
        /// </summary>
        [EvdaniaMetaData(nameof(HaltungVerlustExt_RauheitRohr), -1, false, true, false, false, false, -1, true), Description("Rauheit der Rohrinnenwandung k [mm]"), Unit("mm", "mm", "Millimeter ")]
        public double HaltungVerlustExt_RauheitRohr
        {
            get
            {
                if (m_HaltungVerlustExt == null) m_HaltungVerlustExt = HaltungVerlustExt.StandardObjekt;
                return m_HaltungVerlustExt.RauheitRohr;
            }
            set
            {
                // Replaces a missing or shared extension before the write, so a roughness set on
                // one pipe never appears on pipes still using the default.
                if (m_HaltungVerlustExt == null || m_HaltungVerlustExt == HaltungVerlustExt.StandardObjekt) m_HaltungVerlustExt = new HaltungVerlustExt(this);
                if (m_HaltungVerlustExt.RauheitRohr != value)
                {
                    this.SetModified();
                    m_HaltungVerlustExt.RauheitRohr = value;
                    // As in every setter here, listeners hear of the change only in GIPS mode.
                    // Outside it, only SetModified records the change.
                    if (EvdaniaSystem is ExtranSystem sys && sys.IsGips)
                        NotifyPropertyChanged(nameof(HaltungVerlustExt_RauheitRohr));
                }
            }
        }
        #endregion IHaltungVerlustExt Members
        #endregion
    }

}
