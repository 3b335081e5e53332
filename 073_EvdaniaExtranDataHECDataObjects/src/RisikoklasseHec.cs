/*
 * Holds a risk class record: an effect text, a location, two optional permissible frequencies and
 * a class type, with no geometry and no planning status, since it does not derive from ElementHec.
 */
using System.ComponentModel;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// Risikoklasse zur Visualisierung von Ueberstauung/Ueberflutung nach DWA-M 119
    /// </summary>
    [HEConnectUsable]
    public class RisikoklasseHec : EvdaniaObjektDOHec
    {
        #region Felder
        /// <summary>
        /// Derives from EvdaniaObjektDOHec directly. It is value 0 in EFillingOrder, so these
        /// objects head the sorted file.
        /// </summary>
        protected string m_Auswirkung;
        protected string m_Ort;
        /// <summary>
        /// Nullable, so unset frequencies are null, not 0; the two frequencies are independent and
        /// no relation between them is checked.
        /// </summary>
        protected double? m_UeberstauHaeufigkeit;
        protected double? m_UeberflutHaeufigkeit;
        /// <summary>
        /// Non-nullable enum that holds value 0 until set.
        /// </summary>
        protected ERisikoklasse m_RisikoklasseTyp;
        #endregion

        #region Eigenschaften

        /// <summary>
        /// Auswirkung and Ort are free text stored as given.
        /// </summary>
        [Description("")]
        public string Auswirkung
        {
            get { return m_Auswirkung; }
            set { m_Auswirkung = value; }
        }

        [Description("")]
        public string Ort
        {
            get { return m_Ort; }
            set { m_Ort = value; }
        }

        [Description("Zul. Überstauhäufigkeit ")]
        public double? UeberstauHaeufigkeit
        {
            get { return m_UeberstauHaeufigkeit; }
            set { m_UeberstauHaeufigkeit = value; }
        }

        [Description("Zul. Überflutungshäufigkeit")]
        public double? UeberflutHaeufigkeit
        {
            get { return m_UeberflutHaeufigkeit; }
            set { m_UeberflutHaeufigkeit = value; }
        }

        [Description("")]
        public ERisikoklasse RisikoklasseTyp
        {
            get { return m_RisikoklasseTyp; }
            set { m_RisikoklasseTyp = value; }
        }
        #endregion
    }
}
