/*
 * Abstract storage structure node that adds a height-to-surface table, a settling flag, an
 * overflow area and an evaporation factor; VersickerungselementHec derives from it.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Evdania.Extran.Data.HECDataObjects
{
    public abstract class SpeicherbauwerkHec : KnotenMitAussengebietHec
    {
        #region Felder
        /// <summary>
        /// Never initialised here, so Tabelle is null until a list is assigned; callers must check
        /// before adding pairs.
        /// </summary>
        protected List<KeyValuePairHec<double, double>> m_Tabelle;
        protected bool m_Absetzwirkung;

        /// <summary>
        /// Ueberstauflaeche, d.h. Flaeche, die für überstauendes Wasser zur Verfügung steht
        /// </summary>
        protected double? m_Ueberstauflaeche;
        /// <summary>
        /// Nullable like Ueberstauflaeche; null means unset, not zero.
        /// </summary>
        protected double? m_Verdunstungsfaktor;
        #endregion

        #region Eigenschaften
        /// <summary>
        /// For example the pair (0.5, 120) means a surface of 120 m² at 0.5 m above the invert; the
        /// list is neither sorted nor checked for repeated heights here.
        /// </summary>
        [Description("Key: Höhe(ab Sohle) [m], Value: Oberfläche [m²]")]
        public List<KeyValuePairHec<double, double>> Tabelle
        {
            get { return m_Tabelle; }
            set { m_Tabelle = value; }
        }

        /// <summary>
        /// Absetzwirkung
        /// </summary>
        [Description("Absetzwirkung")]
        public bool Absetzwirkung
        {
            get { return m_Absetzwirkung; }
            set { m_Absetzwirkung = value; }
        }

        /// <summary>
        /// Ueberstauflaeche, d.h. Flaeche, die für überstauendes Wasser zur Verfügung steht
        /// </summary>
        [Description("Überstaufläche, d.h. Fläche, die für überstauendes Wasser zur Verfügung steht")]
        public double? Ueberstauflaeche
        {
            get { return m_Ueberstauflaeche; }
            set { m_Ueberstauflaeche = value; }
        }

        [Description("Verdunstungsfaktor")]
        public double? Verdunstungsfaktor
        {
            get { return m_Verdunstungsfaktor; }
            set { m_Verdunstungsfaktor = value; }
        }
        #endregion
    }
}
