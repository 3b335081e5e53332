/*
 * Holds a fictitious shaft's id and area object and accumulates outflow volumes in m³: each value
 * assigned to Abfluss is kept as the latest and also added to the running AbflussGesamt.
 */
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Hilfsobjekt für die Speicherung der fikivien Einleitbegrenzungsschächte
    /// </summary>
    class FiktiverEinleitBegrSchacht
    {
        #region Fields
        private int m_id = 0;
        private FlaecheDO m_flaeche;
        private double m_AbflussGesamt; // m³
        private double m_Abfluss; // m³
        #endregion

        #region Propeties
        public int Id
        {
            get { return m_id; }
            private set { m_id = value; }
        }

        public double RegenHoeheBruttoKontrolle { get; set; }

        public double Abfluss
        {
            get
            {
                return m_Abfluss;
            }
            set
            {
                m_Abfluss = value;

                // Every assignment adds to the total, so setting 2.0 then 3.0 leaves Abfluss at
                // 3.0 and AbflussGesamt at 5.0, and assigning the same value twice counts it
                // twice.
                AbflussGesamt += value;
            }
        }

        public FlaecheDO Flaeche
        {
            get { return m_flaeche; }
            private set { m_flaeche = value; }
        }

        public double AbflussGesamt
        {
            get{return m_AbflussGesamt;}
            // Only the Abfluss setter changes the total; it starts at 0 and is never reset here.
            private set{m_AbflussGesamt=value;}
        }
        #endregion

        #region Constructors
        public FiktiverEinleitBegrSchacht(int id, FlaecheDO flaeche)
        {
            Id = id;
            m_flaeche = flaeche;
        }
        #endregion
    }
}
