using System.ComponentModel;


namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// Beschreibt die eine HEC- Kante, welche durch die Sohlhöhen am Anfang / Ende 
    /// festgelegt wird
    /// </summary>
    public abstract class KanteSohleHec : KanteHec
    {
        #region Felder
        /// <summary>
        /// Both invert levels are 0 until set. Their difference gives the drop along the pipe:
        /// SohlhoeheOben 101.0 and SohlhoeheUnten 100.5 give 0.5.
        /// </summary>
        protected double m_SohlhoeheUnten;
        protected double m_SohlhoeheOben;
        #endregion

        #region Eigenschaften
        /// <summary>
        /// Sohlhöhe am unteren Schacht
        /// </summary>
        [Description("Sohlhöhe des Rohres am unteren Schacht")]
        public double SohlhoeheUnten
        {
            get { return m_SohlhoeheUnten; }
            set { m_SohlhoeheUnten = value; }
        }

        /// <summary>
        /// Sohlhöhe am oberen Schacht
        /// </summary>
        [Description("Sohlhöhe des Rohres am oberen Schacht")]
        public double SohlhoeheOben
        {
            get { return m_SohlhoeheOben; }
            set { m_SohlhoeheOben = value; }
        }
        #endregion

    }
}
