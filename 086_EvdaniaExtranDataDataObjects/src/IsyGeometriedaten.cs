namespace Evdania.Extran.Data.DataObjects
{
    using System.Collections.Generic;

    /// <summary>
    /// Holds the point, edge and polygon geometry of one object as three separate lists, plus one
    /// kept copy of each kind.
    /// </summary>
    public class IsyGeometriedaten
    {
        /// <summary>
        /// Punkt0Alt: hält während RTK als Objecktkopie
        /// </summary>
        protected IsyGeomPunktDO m_Punkt0Alt = null;
        /// <summary>
        /// Polygon0Alt: hält während RTK als Objecktkopie
        /// </summary>
        protected IsyGeomPolygonDO m_Polygon0Alt = null;
        /// <summary>
        /// Kante0Alt: hält während RTK als Objecktkopie
        /// </summary>
        protected IsyGeomKanteDO m_Kante0Alt = null;
        /// <summary>
        /// Listen von Geometrieobjekten
        /// </summary>
        private List<IsyGeomPunktDO> m_colPunkt = new List<IsyGeomPunktDO>();
        private List<IsyGeomKanteDO> m_colKante = new List<IsyGeomKanteDO>();
        private List<IsyGeomPolygonDO> m_colPolygon = new List<IsyGeomPolygonDO>();
        
        #region Eigenschaften
        /// <summary>
        /// The setter swaps in the caller's list itself, so later changes to that list show up
        /// here; null is accepted and is then what the getter returns.
        /// </summary>
        public List<IsyGeomPunktDO> Punkte
        {
            get
            {
                return m_colPunkt;
            }
            set
            {
                m_colPunkt = value;
            }
        }

        public List<IsyGeomKanteDO> Kanten
        {
            get
            {
                return m_colKante;
            }
            set
            {
                m_colKante = value;
            }
        }
        public List<IsyGeomPolygonDO> Polygone
        {
            get
            {
                return m_colPolygon;
            }
            set
            {
                m_colPolygon = value;
            }
        }

        /// <summary>
        /// Punkt0Alt: hält während RTK als Objecktkopie
        /// </summary>
        public IsyGeomPunktDO Punkt0Alt
        {

            get
            {
                return m_Punkt0Alt;
            }
            set
            {
                m_Punkt0Alt = value;
            }
        }
        /// <summary>
        /// Polygon0Alt: hält während RTK als Objecktkopie
        /// </summary>
        public IsyGeomPolygonDO Polygon0Alt 
        {
            get
            {
                return m_Polygon0Alt;
            }
            set
            {
                m_Polygon0Alt = value;
            }
        }
        /// <summary>
        /// Kante0Alt: hält während RTK als Objecktkopie
        /// </summary>
        public IsyGeomKanteDO Kante0Alt
        {
            get
            {
                return m_Kante0Alt;
            }
            set
            {
                m_Kante0Alt = value;
            }
        }
        #endregion
        
        /// <summary>
        /// Always returns false and leaves all lists unchanged, whatever object is passed.
        /// </summary>
        public bool SetFromObjekt(IsyAbwassertechnischeAnlageDO objekt)
        {
            return false;
        }

        /// <summary>
        /// Like SetFromObjekt, this always returns false and changes nothing.
        /// </summary>
        public bool SetGeometry(IsyAbwassertechnischeAnlageDO objekt)
        {
            return false;
        }
    }
}
