/*
 * Holds a note on a model element, which it identifies by class name and element name instead of
 * an object reference. It also keeps a note type, a done flag, one comment's text, date and
 * editor, and an optional position in the plan.
 */
using System;
using System.ComponentModel;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.HECDataObjects
{
    [HEConnectUsable]
    public class NotizHec : ModellObjektHec, IPunctualGeometryHec
    {
        #region Felder
        /// <summary>
        /// Klassenname des Elementtyps
        /// (Z.B. "Schacht", "Colebrook" usw.)
        /// </summary>
        protected string m_Elementtyp;
        /// <summary>
        /// Element name; together with Elementtyp it is the only link to the noted element.
        /// </summary>
        protected string m_Element;
        protected ENotizTyp m_Typ;
        /// <summary>
        /// Nullable yet starts at false, so new notes read as not done; the setter still accepts
        /// null.
        /// </summary>
        protected bool? m_Erledigt = false;
        protected string m_TextKommentar1;
        /// <summary>
        /// A value type, so an unset date is DateTime.MinValue rather than null.
        /// </summary>
        protected DateTime m_DatumKommentar1;
        protected string m_BearbeiterKommentar1;
        #endregion

        #region Eigenschaften
        /// <summary>
        /// Klassenname des Elementtyps
        /// (Z.B. "Schacht", "Colebrook" usw.)
        /// </summary>
        [Description("Klassenname des Elementtyps")]
        public string Elementtyp
        {
            get { return m_Elementtyp; }
            set { m_Elementtyp = value; }
        }
        [Description("Name des Elements")]
        public string Element
        {
            get { return m_Element; }
            set { m_Element = value; }
        }
        [Description("")]
        public ENotizTyp Typ
        {
            get { return m_Typ; }
            set { m_Typ = value; }
        }
        [Description("")]
        public bool? Erledigt
        {
            get { return m_Erledigt; }
            set { m_Erledigt = value; }
        }
        [Description("Text 1")]
        public string TextKommentar1 
        {
            get { return m_TextKommentar1; } 
            set { m_TextKommentar1 = value; }
        }
        [Description("Datum 1")]
        public DateTime DatumKommentar1
        {
            get { return m_DatumKommentar1; } 
            set { m_DatumKommentar1 = value; }
        }
        [Description("Bearbeiter 1")]
        public string BearbeiterKommentar1
        {
            get { return m_BearbeiterKommentar1; } 
            set { m_BearbeiterKommentar1 = value; }
        }

        /// <summary>
        /// Auto-properties separate from the m_ fields; each coordinate may be null on its own.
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
