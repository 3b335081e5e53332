using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Interfaces;
using IGeometrieObjekt = Evdania.Gis.Interfaces.IGeometrieObjekt;
using NetTopologySuite.Geometries;

namespace Evdania.Gis.Editor.Zuordnungslinien
{
    /// <summary>
    /// Zuordnungslinie von einem Quellobjekt (Fläche, Regenwasserbehandlung, Außengebiet, Bauwerk)
    /// zu seinem Ziel (Haltung, Regenwasserbehandlung, Schacht, Bauwerk); ihre Id ist die des
    /// Quellobjekts. Die Linie verbindet den Punkt der Quelle mit dem nächstgelegenen Punkt des Ziels.
    /// </summary>
    public class Zuordnungslinie : IZuordnungslinie
    {
        private EvdaniaObjektDO m_ziel;
        private MultiLineString m_geometry;

        public Zuordnungslinie(EvdaniaObjektDO quelle, EvdaniaObjektDO ziel)
        {
            Quelle = quelle;
            m_ziel = ziel;
            m_geometry = BerechneGeometrie();
            UpdateVisibity();
        }

        public EvdaniaObjektDO Quelle { get; }

        /// <summary>
        /// Ein neues Ziel baut die Linie neu und meldet Geometrie und Endpunkt.
        /// </summary>
        public EvdaniaObjektDO Ziel
        {
            get => m_ziel;
            set
            {
                m_ziel = value;
                UpdateGeometry();
                NotifyPropertyChanged(nameof(NameEndpunkt));
            }
        }

        public bool MarkedForDeletion { get; set; }

        public virtual int Id => Quelle.Id;

        public int IdEndpunkt => m_ziel?.Id ?? -1;

        public string Name => Quelle.Name;

        public double? Laenge => m_geometry?.Length;

        public string TypStartpunkt => Quelle.Objektart;

        public string TypEndpunkt => m_ziel?.Objektart;

        public string NameStartpunkt => Quelle.Name;

        public string NameEndpunkt => m_ziel?.Name;

        public string Abflussparameter => (Quelle as FlaecheDO)?.Parametersatz;

        public int? FlaechenTyp => Quelle is FlaecheDO flaeche ? (int?)flaeche.Flaechentyp : null;

        public MultiLineString Geometry => m_geometry;

        public bool IsValid => m_geometry != null;

        public bool Visible { get; set; }

        public EvdaniaColor EvdaniaColor { get; set; }

        public string ColorLayerName => null;

        public string Objektart => nameof(Zuordnungslinie);

        public event PropertyChangedEventHandler PropertyChanged;

        public Geometry GetGeometry()
        {
            return m_geometry;
        }

        /// <summary>
        /// Sichtbar, solange Quelle und Ziel im Netzfilter sichtbar sind.
        /// </summary>
        public void UpdateVisibity()
        {
            Visible = IstSichtbar(Quelle) && IstSichtbar(m_ziel);
        }

        public void UpdateGeometry()
        {
            m_geometry = BerechneGeometrie();
            NotifyPropertyChanged(nameof(Geometry));
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Punkte eines Objekts, an denen die Linie beginnen oder enden kann: bei Punkten der Punkt,
        /// bei Linien ihre Mitte, bei Flächen ihr Schwerpunkt (liegt er außerhalb, ein innerer Punkt).
        /// </summary>
        protected virtual List<Coordinate> GetCoordinatesForAssignmentLine(EvdaniaObjektDO evdaniaObjekt)
        {
            Geometry geometry = (evdaniaObjekt as IGeometrieObjekt)?.GetGeometry();
            if (geometry == null || geometry.IsEmpty)
            {
                return null;
            }
            switch (geometry)
            {
                case Point point:
                    return new List<Coordinate> { point.Coordinate };
                case LineString or MultiLineString:
                    var linie = new NetTopologySuite.LinearReferencing.LengthIndexedLine(geometry);
                    return new List<Coordinate> { linie.ExtractPoint(geometry.Length / 2.0) };
                default:
                    Point schwerpunkt = geometry.Centroid;
                    return new List<Coordinate> { geometry.Contains(schwerpunkt) ? schwerpunkt.Coordinate : geometry.InteriorPoint.Coordinate };
            }
        }

        private MultiLineString BerechneGeometrie()
        {
            List<Coordinate> start = GetCoordinatesForAssignmentLine(Quelle);
            List<Coordinate> ende = m_ziel == null ? null : GetCoordinatesForAssignmentLine(m_ziel);
            if (start == null || ende == null || start.Count == 0 || ende.Count == 0)
            {
                return null;
            }

            // Das nächstgelegene Punktpaar von Quelle und Ziel.
            var paar = start.SelectMany(s => ende.Select(e => (s, e))).OrderBy(p => p.s.Distance(p.e)).First();
            GeometryFactory factory = NetTopologySuite.Geometries.Geometry.DefaultFactory;
            return factory.CreateMultiLineString(new[] { factory.CreateLineString(new[] { paar.s.Copy(), paar.e.Copy() }) });
        }

        private static bool IstSichtbar(EvdaniaObjektDO objekt)
        {
            return objekt is not ModellObjektDO modellObjekt || modellObjekt.Visible;
        }
    }
}
