/*
 * Describes a rainwater treatment element with a point position in the plan, a type, a street, a
 * planning status, paired volume, area and conductivity values, throttle and overflow settings,
 * emptying settings and a time pattern. Street, pipe assignment and time pattern are stored as
 * names, not object references. Every property passes its value straight to its field without
 * checks, so negative, zero or contradictory values are kept as given.
 */
using System.ComponentModel;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.HECDataObjects
{
    [HEConnectUsable]
    public class RegenwasserbehandlungHec : ElementHec, IPunctualGeometryHec
    {
        #region Felder
        /// <summary>
        /// Non-nullable enum; a new object holds the enum's zero value until Typ is set.
        /// </summary>
        protected ERegenwasserbehandlungTyp m_Typ;
        /// <summary>
        /// Own street field, because this class derives from ElementHec and not from
        /// KnotenStrasseHec; StrasseHec has a lower EFillingOrder value, so streets are written
        /// before this element.
        /// </summary>
        protected string m_Strasse;
        /// <summary>
        /// Separate from ElementHec._planungsstatus; code that holds this object through an
        /// ElementHec reference reads and writes that other field, not this one.
        /// </summary>
        protected EPlanungsstatus m_Planungsstatus;
        /// <summary>
        /// Volumes, areas and conductivities come in pairs 1 and 2; nothing in this class ties the
        /// second of each pair to Typ or requires it to be set.
        /// </summary>
        protected double m_Volumen1;
        protected double m_Volumen2;

        /// <summary>
        /// Haltungszuordnung
        /// </summary>
        protected string m_Haltung;

        /// <summary>
        /// hydraulische Leitfaehigkeit kf des umgebenden Bodens
        /// </summary>
        protected double m_HydrLeitfaehigkeit1;

        /// <summary>
        /// hydraulische Leitfaehigkeit kf des umgebenden Bodens
        /// </summary>
        protected double m_HydrLeitfaehigkeit2;

        /// <summary>
        /// Defaults to 0; no unit is fixed here.
        /// </summary>
        protected double m_Drosselleistung;
        /// <summary>
        /// The two overflow flags are independent, so both may be true at once.
        /// </summary>
        protected bool m_UeberlaufInKanalnetz;
        protected bool m_UeberlaufMuldeRigole;
        /// <summary>
        /// A short rather than a bool, so more than two values can be stored.
        /// </summary>
        protected short m_Drainage;
        protected double m_Flaeche1qm;
        protected double m_Flaeche2qm;

        /// <summary>
        ///  max. Abflussspende
        /// </summary>
        protected double? m_MaxAbflussspende = 0;
        /// <summary>
        /// Starts at 1.0 rather than 0, so an object whose factor is never set carries a neutral
        /// factor instead of zero.
        /// </summary>
        protected double m_FaktorVerdunstung = 1.0;
        protected bool m_EntleerungBeiRegen;
        /// <summary>
        /// The three emptying values below are stored whatever EntleerungTyp and EntleerungBeiRegen
        /// say; nothing here clears those a type does not use.
        /// </summary>
        protected EEntleerungRWN m_EntleerungTyp;
        protected double m_EntleerungDirekt;
        /// <summary>
        /// Whole number of inhabitants; negative values are not rejected.
        /// </summary>
        protected int m_EntleerungAnzEinwohner;
        protected double m_EntleerungWasserverbrauch;
        /// <summary>
        /// Name of a time pattern; ZeitmusterHec has value 1 in EFillingOrder, so patterns are
        /// written well before this element, which has value 20.
        /// </summary>
        protected string m_Zeitmuster;
        /// <summary>
        /// Like the other heights, a non-nullable double that reads 0 when never set.
        /// </summary>
        protected double m_DraenrohrsohleUeberRigolensohle;

        #endregion

        #region Eigenschaften
        /// <summary>
        /// Typ
        /// </summary>
        [Description("Typ der Regenwasserbehandlung")]
        public ERegenwasserbehandlungTyp Typ
        {
            get { return m_Typ; }
            set { m_Typ = value; }
        }

        [Description("")]
        public string Strasse
        {
            get { return m_Strasse; }
            set { m_Strasse = value; }
        }

        [Description("")]
        public EPlanungsstatus Planungsstatus
        {
            get { return m_Planungsstatus; }
            set { m_Planungsstatus = value; }
        }

        /// <summary>
        /// Volumen
        /// </summary>
        [Description("Volumen")]
        public double Volumen1
        {
            get { return m_Volumen1; }
            set { m_Volumen1 = value; }
        }

        /// <summary>
        /// Volumen
        /// </summary>
        [Description("")]
        public double Volumen2
        {
            get { return m_Volumen2; }
            set { m_Volumen2 = value; }
        }

        /// <summary>
        /// Name der Haltung, der die Regenwasserbehandlung zugeordnet ist
        /// </summary>
        [Description("Name der Haltung, der die Regenwasserbehandlung zugeordnet ist")]
        public string Haltung
        {
            // Only the name is kept; renaming the referenced element does not update this string.
            get { return m_Haltung; }
            set { m_Haltung = value; }
        }

        /// <summary>
        /// hydraulische Leitfähigkeit kf des umgebenden Bodens
        /// </summary>
        [Description("Hydraulische Leitfähigkeit kf des umgebenden Bodens")]
        public double HydrLeitfaehigkeit1
        {
            get { return m_HydrLeitfaehigkeit1; }
            set { m_HydrLeitfaehigkeit1 = value; }
        }

        /// <summary>
        /// hydraulische Leitfähigkeit kf des umgebenden Bodens
        /// </summary>
        [Description("Hydraulische Leitfähigkeit kf des umgebenden Bodens")]
        public double HydrLeitfaehigkeit2
        {
            get { return m_HydrLeitfaehigkeit2; }
            set { m_HydrLeitfaehigkeit2 = value; }
        }

        [Description("")]
        public double Drosselleistung
        {
            get { return m_Drosselleistung; }
            set { m_Drosselleistung = value; }
        }

        [Description("")]
        public bool UeberlaufInKanalnetz
        {
            get { return m_UeberlaufInKanalnetz; }
            set { m_UeberlaufInKanalnetz = value; }
        }

        [Description("")]
        public bool UeberlaufMuldeRigole
        {
            get { return m_UeberlaufMuldeRigole; }
            set { m_UeberlaufMuldeRigole = value; }
        }

        [Description("")]
        public short Drainage
        {
            get { return m_Drainage; }
            set { m_Drainage = value; }
        }

        /// <summary>
        /// Fläche (qm)
        /// </summary>
        [Description("Fläche")]
        public double Flaeche1qm
        {
            get { return m_Flaeche1qm; }
            set { m_Flaeche1qm = value; }
        }

        /// <summary>
        /// Fläche (qm)
        /// </summary>
        [Description("Fläche")]
        public double Flaeche2qm
        {
            get { return m_Flaeche2qm; }
            set { m_Flaeche2qm = value; }
        }

        /// <summary>
        /// max. Abflussspende des Regenwasserbehandlung
        /// </summary>
        [Description("Maximale Abflussspende")]
        public double? MaxAbflussspende
        {
            // Nullable, but the field starts at 0, so it is null only if a caller sets null.
            get { return m_MaxAbflussspende; }
            set { m_MaxAbflussspende = value; }
        }

        /// <summary>
        /// Faktor für die Erhöhung der Standardverdunstung
        /// </summary>
        [Description("Faktor für die Erhöhung der Standardverdunstung")]
        public double FaktorVerdunstung
        {
            get { return m_FaktorVerdunstung; }
            set { m_FaktorVerdunstung = value; }
        }

        [Description("Findet bei Regen Entleerung statt")]
        public bool EntleerungBeiRegen
        {
            get { return m_EntleerungBeiRegen; }
            set { m_EntleerungBeiRegen = value; }
        }

        [Description("Typ der Entleerung")]
        public EEntleerungRWN EntleerungTyp
        {
            get { return m_EntleerungTyp; }
            set { m_EntleerungTyp = value; }
        }

        [Description("Entleerung Direkt")]
        public double EntleerungDirekt
        {
            get { return m_EntleerungDirekt; }
            set { m_EntleerungDirekt = value; }
        }

        [Description("Einwohner")]
        public int EntleerungAnzEinwohner
        {
            get { return m_EntleerungAnzEinwohner; }
            set { m_EntleerungAnzEinwohner = value; }
        }

        [Description("Wasserverbrauch der Einwohner")]
        public double EntleerungWasserverbrauch
        {
            get { return m_EntleerungWasserverbrauch; }
            set { m_EntleerungWasserverbrauch = value; }
        }

        [Description("")]
        public string Zeitmuster
        {
            get { return m_Zeitmuster; }
            set { m_Zeitmuster = value; }
        }

        [Description("")]
        public double DraenrohrsohleUeberRigolensohle
        {
            get { return m_DraenrohrsohleUeberRigolensohle; }
            set { m_DraenrohrsohleUeberRigolensohle = value; }
        }
        #endregion

        #region IPunctualGeometry Members

        /// <summary>
        /// Auto-properties with their own storage; null on either coordinate leaves that coordinate
        /// unset.
        /// </summary>
        public double? XKoordinate
        {
            get;
            set;
        }

        public double? YKoordinate
        {
            get;
            set;
        }
        #endregion
    }
}
