using System.ComponentModel;
using System.Threading;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Interfaces;
using IGeometrieObjekt = Evdania.Gis.Interfaces.IGeometrieObjekt;
using NetTopologySuite.Geometries;

namespace Evdania.Gis.Editor.Flaechenplan
{
    /// <summary>
    /// Eine Form des Flächenplans (Rechteck oder Kuchenstück) für einen Flächenanteil einer Haltung.
    /// Jede Form hat ihre eigene Id; über HaltungId gehört sie zu ihrer Haltung, deren Name und
    /// Sichtbarkeit sie zeigt.
    /// </summary>
    internal class FlaechenplanFlaeche : IGeometrieObjekt
    {
        private static int s_letzteId;
        private readonly RohrDO m_haltung;

        public FlaechenplanFlaeche(RohrDO haltung, FlaechenplanFlaecheTyp typ, double flaeche)
        {
            m_haltung = haltung;
            Id = Interlocked.Increment(ref s_letzteId);
            Typ = typ;
            Flaeche = flaeche;
            UpdateVisibility();
        }

        public int Id { get; }

        public string Name => m_haltung.Name;

        public int HaltungId => m_haltung.Id;

        public FlaechenplanFlaecheTyp Typ { get; }

        /// <summary>
        /// Flächenanteil in m².
        /// </summary>
        public double Flaeche { get; }

        public Geometry Geometry { get; set; }

        public bool Visible { get; set; }

        public EvdaniaColor EvdaniaColor { get; set; }

        public string ColorLayerName => null;

        public string Objektart => m_haltung.Objektart;

        public event PropertyChangedEventHandler PropertyChanged;

        public Geometry GetGeometry()
        {
            return Geometry;
        }

        /// <summary>
        /// Die Form ist sichtbar, solange ihre Haltung im Netzfilter sichtbar ist.
        /// </summary>
        public void UpdateVisibility()
        {
            Visible = m_haltung.Visible;
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
