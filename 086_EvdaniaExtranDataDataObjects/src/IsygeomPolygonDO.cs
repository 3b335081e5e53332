/*
 * Models a polygon or polyline made of edge objects and derives an ordered, numbered point list
 * from them. CheckPunkte walks the edges to fill Punkte and gives shared corners the same Num.
 * createKanten goes the other way, rebuilding the edges from Punkte, and Drehen chains both around
 * a reversal. The lengths sum the edge lengths, and both exports rebuild the points from the edges
 * first. Polygonart decides whether the shape counts as closed, which changes both the numbering
 * and the edge rebuild.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.IO.Logger;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Linq;

namespace Evdania.Extran.Data.DataObjects
{
    [Serializable]
    [Description("")]
    [DBModel("IsyGeomPolygon", true)]
    public class IsyGeomPolygonDO : IsyGeomObjectDO
    {
        #region Attributes

        /// <summary>
        /// Each persisted value has an ...Old twin that Copy2Old fills and CopyFromOld reads back.
        /// </summary>
        protected Int16? m_Polygonart;
        protected Int16? m_PolygonartOld;
        protected Int16? m_Num;
        protected Int16? m_NumOld;

        /// <summary>
        /// Edges and points share the same point objects: CheckPunkte fills m_colPunkte from the
        /// edges and createKanten assigns list entries back to edges, so a Num set through one is
        /// seen through the other.
        /// </summary>
        private List<IsyGeomKanteDO> m_colKante = new List<IsyGeomKanteDO>();
        

        private List<IsyGeomPunktDO> m_colPunkte = new List<IsyGeomPunktDO>();

        #endregion

        #region Properties

        [Description("")]
        [DBModel("short")]
        [EvdaniaMetaData("IsyGeomPolygonDO_Polygonart", -1, true, true, false, false, false, -1, true)]
        public Int16? Polygonart
        {
            get { return m_Polygonart; }
            set
            {
                Boolean notify = false;
                if (!Nullable.Equals(value, m_Polygonart))
                {
                    SetModified();
                    m_Polygonart = value;
                    notify = true;
                }
                if (notify)
                    NotifyPropertyChangedStarted("Polygonart");
                if (notify)
                {
                    NotifyPropertyChanged("Polygonart");
                    NotifyPropertyChangedFinished("Polygonart");
                }
            }
        }

        [Description("")]
        [DBModel("short")]
        [EvdaniaMetaData("IsyGeomPolygonDO_Num", -1, true, true, false, false, false, -1, true)]
        public Int16? Num
        {
            get { return m_Num; }
            set
            {
                Boolean notify = false;
                if (!Nullable.Equals(value, m_Num))
                {
                    SetModified();
                    m_Num = value;
                    notify = true;
                }
                if (notify)
                    NotifyPropertyChangedStarted("Num");
                if (notify)
                {
                    NotifyPropertyChanged("Num");
                    NotifyPropertyChangedFinished("Num");
                }
            }
        }

        protected override Boolean ResultOutput
        {
            get { return false; }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
        }

        protected override Boolean ModelOutput
        {
            get { return true; }
        }

        protected override String ResultTable
        {
            get { return "IsyGeomPolygon"; }
        }

        private void ExecuteDbCommandStamm(DbCommand command)
        {
            // Null properties are written as DBNull.Value; every named parameter must exist on the
            // command, which runs as soon as the parameters are filled.
            command.Parameters["@Polygonart"].Value = (object)this.Polygonart ?? DBNull.Value;
            command.Parameters["@Num"].Value = (object)this.Num ?? DBNull.Value;
            command.Parameters["@GeometrieId"].Value = (object)this.GeometrieId ?? DBNull.Value;
            command.Parameters["@Id"].Value = this.Id;
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = this.Id;
            (command).ExecuteNonQuery();
        }

        /// <summary>
        /// Snapshots only the persisted values; the edge and point lists are not part of it.
        /// </summary>
        protected override void Copy2Old()
        {
            m_PolygonartOld = m_Polygonart;
            m_NumOld = m_Num;
            m_GeometrieIdOld = m_GeometrieId;
        }

        protected override void CopyFromOld()
        {
            this.Polygonart = m_PolygonartOld;
            this.Num = m_NumOld;
            this.GeometrieId = m_GeometrieIdOld;
        }

        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
                ExecuteDbCommandResult(command);
            else
                ExecuteDbCommandStamm(command);
        }

        /// <summary>
        /// These setters replace the list reference and accept null; with a null edge list, the
        /// length properties return null and CheckPunkte returns false, because the exception is
        /// caught.
        /// </summary>
        public List<IsyGeomKanteDO> Kante
        {
            get { return m_colKante; }
            set { m_colKante = value; }
        }

        public List<IsyGeomPunktDO> Punkte
        {
            get { return m_colPunkte; }
            set { m_colPunkte = value; }
        }

        public override int GetHelpId()
        {
            return 0;
        }

        /// <summary>
        /// A null Polygonart counts as open, and any value other than ePolygonarten.Offen counts as
        /// closed.
        /// </summary>
        public bool Geschlossen
        {
            get
            {
                if (Polygonart == null)
                    return false;
                else
                    return Polygonart != (Int16)IsyGeomArtPolygon.ePolygonarten.Offen;
            }
        }

        public Double? Laenge2d
        {
            // Sums the edge lengths, and an empty list gives 0. Any edge whose length is null
            // makes .Value throw; that exception is caught, so the whole result is null. For
            // example, edges of 3 and 4 give 7, but 3 plus an edge missing a point gives null.
            get
            {
                Double? laenge = null;
                try
                {
                    Double erg = 0;
                    foreach (IsyGeomKanteDO kante in m_colKante)
                        erg += (Double)kante.Laenge2d.Value;
                    laenge = erg;
                }
                catch (Exception )
                {
                }
                return laenge;
            }
        }

        public Double? Laenge3d
        {
            get
            {
                Double? laenge = null;
                try
                {
                    Double erg = 0;
                    foreach (IsyGeomKanteDO kante in m_colKante)
                        erg += (Double)kante.Laenge3d.Value;
                    laenge = erg;
                }
                catch (Exception )
                {
                }
                return laenge;
            }
        }

        /// <returns>true, wenn geometrisch gleich</returns>
        public bool GleicheGeometrie(IsyGeomPolygonDO polygon)
        {
            // Points are rebuilt from the edges only when the list is empty; a non-empty list is
            // compared as it stands.
            if (this.Punkte == null || this.Punkte.Count == 0)
            {
                CheckPunkte();
                if (this.Punkte == null)
                    return false;
            }
            if (polygon.Punkte == null || polygon.Punkte.Count == 0)
            {
                polygon.CheckPunkte();
                if (polygon.Punkte == null)
                    return false;
            }
            // Comparison is by position: the counts must be equal and point i must match point i,
            // so the same ring starting at another corner, or running the other way, is not equal.
            if (this.Punkte.Count != polygon.Punkte.Count)
                return false;
            for (int i = 0; i < m_colPunkte.Count; i++)
            {
                bool gleich = m_colPunkte[i].GleicheGeometrie(polygon.Punkte[i]);
                if (!gleich)
                    return false;
            }
            return true;
        }

        #endregion

        #region Methods

        #region Actions

        /// <summary>
        /// The point list is rebuilt from the edges and reversed in place, and the edges are then
        /// regenerated from it, so edge order, Num, Start and Ende all follow the reversed
        /// direction.
        /// </summary>
        public void Drehen()
        {
            CheckPunkte();
            Punkte.Reverse();
            createKanten();
        }

        /// <returns>true im Erfolgsfall</returns>
        public bool CheckPunkte()
        {
            // Numbering runs in edge order: the first edge's start and end take 0 and 1. Each
            // later edge's points reuse the number of a matching point on the previous edge;
            // otherwise they get the next number and are added to the list.
            bool retValue = true;
            Int16 punktNum = 0;
            try
            {
                if (m_colPunkte == null)
                    m_colPunkte = new List<IsyGeomPunktDO>();
                else
                    m_colPunkte.Clear();
                // An empty edge list fails here with an index exception. That failure, like a
                // missing Start or Ende, is caught below, logged and reported as false, leaving
                // only the points added before the failure.
                m_colKante[0].Start.Num = punktNum++;
                m_colPunkte.Add(m_colKante[0].Start);
                m_colKante[0].Ende.Num = punktNum++;
                m_colPunkte.Add(m_colKante[0].Ende);
                // Example, closed triangle A-B, B-C, C-A: A=0 and B=1. The second edge reuses 1
                // and adds C=2. The third reuses 2, but its end A is checked only against B and C,
                // so it is added as 3; the closing step then renumbers it to 0, leaving A, B, C,
                // A.
                for (int i = 0; i < m_colKante.Count - 1; i++)
                {
                    IsyGeomKanteDO kanteref = m_colKante[i];
                    IsyGeomKanteDO kante = m_colKante[i + 1];
                    // A match only copies Num; the later edge's point object is not added, so one
                    // corner can be two objects sharing one number.
                    if (kanteref.Ende.GleicheGeometrie(kante.Start))
                        kante.Start.Num = kanteref.Ende.Num;
                    else if (kanteref.Start.GleicheGeometrie(kante.Start))
                        kante.Start.Num = kanteref.Start.Num;
                    else
                    {
                        kante.Start.Num = punktNum++;
                        m_colPunkte.Add(kante.Start);
                    }
                    if (kanteref.Ende.GleicheGeometrie(kante.Ende))
                        kante.Ende.Num = kanteref.Ende.Num;
                    else if (kanteref.Start.GleicheGeometrie(kante.Ende))
                        kante.Ende.Num = kanteref.Start.Num;
                    else
                    {
                        kante.Ende.Num = punktNum++;
                        m_colPunkte.Add(kante.Ende);
                    }
                }
                // For a closed shape the last edge is matched against the first, so the closing
                // corner takes the first edge's number; points are only renumbered here, never
                // added or removed.
                if (this.Geschlossen)
                {
                    IsyGeomKanteDO erstekante = m_colKante[0];
                    IsyGeomKanteDO letztekante = m_colKante[m_colKante.Count - 1];
                    if (erstekante.Ende.GleicheGeometrie(letztekante.Start))
                        letztekante.Start.Num = erstekante.Ende.Num;
                    else if (erstekante.Start.GleicheGeometrie(letztekante.Start))
                        letztekante.Start.Num = erstekante.Start.Num;
                    if (erstekante.Ende.GleicheGeometrie(letztekante.Ende))
                        letztekante.Ende.Num = erstekante.Ende.Num;
                    else if (erstekante.Start.GleicheGeometrie(letztekante.Ende))
                        letztekante.Ende.Num = erstekante.Start.Num;
                }
            }
            catch (Exception )
            {
                // The log entry names Id and GeometrieId so the failing edge list can be located.
                string strMessage = string.Format("IsyGeom.CheckPunkte: Fehler beim umsetzen der Kantenliste in die Punktliste bei Polygon id={0} GeoId={1}",
                    this.Id.ToString(), GeometrieId.ToString());
                Log.Message(strMessage);                            
                retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// erstellt die m_colkante mit Hilfe der punkte
        /// </summary>
        public void createKanten()
        {
            if (m_colKante == null)
                m_colKante = new List<IsyGeomKanteDO>();
            // Old edges are reused by index, keeping fields such as Id and Mitte; new edges are
            // created only when there are more segments than before, and surplus old edges are
            // dropped.
            List<IsyGeomKanteDO> alteKanten = new List<IsyGeomKanteDO>(m_colKante);
            m_colKante.Clear();
            // A closed shape gets its first point appended when the last point differs
            // geometrically, which changes the point list itself. An empty list throws here when
            // the shape is closed, while an open empty list simply yields no edges.
            if (Geschlossen && !m_colPunkte[0].GleicheGeometrie(m_colPunkte.Last<IsyGeomPunktDO>()))
                m_colPunkte.Add(m_colPunkte[0]);
            // n points give n-1 edges, and edge i runs from point i to point i+1 with Num i;
            // closed points A, B, C become A, B, C, A and edges A-B, B-C, C-A numbered 0 to 2.
            for (Int16 i = 0; i < m_colPunkte.Count - 1; i++)
            {
                IsyGeomKanteDO kante = alteKanten.Count > i ? alteKanten[i] : new IsyGeomKanteDO();
                kante.PolygonId = this.Id;
                kante.Start = m_colPunkte[i];
                kante.Ende = m_colPunkte[i + 1];
                kante.Num = i;
                m_colKante.Add(kante);
            }
        }

        /// <param name="aSystem">System</param>
        /// <returns>false im Fehlerfall</returns>
        public override Boolean InsertDb(ExtranSystem aSystem, Int32 iId)
        {

            return true;
        }

        /// <param name="aSystem">System des Servers</param>
        /// <returns>false im Fehlerfall</returns>
        public override Boolean DeleteDb(ExtranSystem aSystem)
        {
            return true;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="IsyGeomPolygonDO"/> class.
        /// </summary>
        /// <param name="polygon">The polygon.</param>
        public IsyGeomPolygonDO(IsyGeomPolygonDO  polygon)
        {
            // Copies only Polygonart and the edge references, not Id, Num or GeometrieId; the new
            // list holds the same edge objects, so CheckPunkte renumbers points the source polygon
            // also uses.
            this.Polygonart = polygon.Polygonart;
            this.Kante = new List<IsyGeomKanteDO>();
            this.Punkte = new List<IsyGeomPunktDO>();
            foreach (IsyGeomKanteDO kante in polygon.Kante)
            {
                this.Kante.Add(kante);
            }
            CheckPunkte();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IsyGeomPolygonDO"/> class.
        /// </summary>
        public IsyGeomPolygonDO()
            : base()
        {
        }

        #endregion

        #region Queries

        /// <summary>
        /// Points lacking Rechtswert or Hochwert are skipped, and no closing point is added. A
        /// failed CheckPunkte, no usable point or any exception all yield null.
        /// </summary>
        public LineString ToLinestring()
        {
            LineString geometry = null;
            try
            {
                if (CheckPunkte())
                {
                    CoordinateList coords = new CoordinateList();
                    foreach (IsyGeomPunktDO punkt in m_colPunkte)
                    {
                        if (punkt.Rechtswert != null)
                            if (punkt.Hochwert != null)
                            {
                                Coordinate c = Evdania.Gis.Base.GeometryUtils.CreateCoordinate((double)punkt.Rechtswert, (double)punkt.Hochwert, punkt.Punkthoehe);
                                coords.Add(c);
                            }
                    }
                    if (coords.Count > 0)
                        geometry = Evdania.Gis.Base.GeometryUtils.CreateLineString(coords.ToArray());
                }
            }
            catch (Exception )
            {
            }
            return geometry;
        }

        public MultiPolygon ToMultiPolygon()
        {
            MultiPolygon geometry = null;
            try
            {
                if (CheckPunkte())
                {
                    CoordinateList coords = new CoordinateList();
                    foreach (IsyGeomPunktDO punkt in m_colPunkte)
                    {
                        if (punkt.Rechtswert != null)
                            if (punkt.Hochwert != null)
                            {
                                Coordinate c = Evdania.Gis.Base.GeometryUtils.CreateCoordinate((double)punkt.Rechtswert, (double)punkt.Hochwert, punkt.Punkthoehe);
                                coords.Add(c);
                            }
                    }
                    // With more than two coordinates, a closed shape gets its first coordinate
                    // appended unless it already ends there, and Coordinate.Equals compares X and
                    // Y only. A, B, C, A from CheckPunkte stays as it is, while A, B, C becomes A,
                    // B, C, A.
                    if (this.Geschlossen && coords.Count  > 2)
                        if (!coords[0].Equals(coords[coords.Count - 1])) {
                            coords.Add(coords[0]);
                        }
                    if (coords.Count > 0)
                        geometry = Evdania.Gis.Base.GeometryUtils.CreateMultiPolygon(coords.ToArray());
                }
            }
            catch (Exception )
            {
            }
            return geometry;
        }

        #endregion
        #endregion
    }
}
