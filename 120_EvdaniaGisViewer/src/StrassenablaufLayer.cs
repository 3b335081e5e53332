/*
 * Defines a point layer for MapStrassenablauf elements, internally named StrassenablaufDO. It has
 * three extra columns that FillProperties fills from Oberflaeche, Schluckvermoegen and
 * Anschlussschacht.
 */
using Evdania.Gis.Interfaces;
using DotSpatial.Data;
using Evdania.Gis.UI;
using System.Drawing;
using HE_Viewer.MapElements;
using MapElement = HE_Viewer.MapElements.MapElement;
using MapStrassenablauf = HE_Viewer.MapElements.MapStrassenablauf;

namespace Evdania.Gis.Viewer {
    public class StrassenablaufLayer : BasisLayer {
        /// <summary>
        /// Each column name maps to one MapStrassenablauf property in FillProperties: OBERFL to
        /// Oberflaeche, SCHLUCKV to Schluckvermoegen, SCHACHT to Anschlussschacht.
        /// </summary>
        private const string OBERFL = "Oberfl";
        private const string SCHLUCKV = "Schluckvrm";
        private const string SCHACHT = "Schacht";
        public StrassenablaufLayer(string bezeichnung, Color farbe, EvdaniaLayerManager layerManager)
            : base(FeatureType.Point, bezeichnung, "StrassenablaufDO", farbe, typeof(MapStrassenablauf), layerManager) {
            SetDynamicVisibility(6000);
            SetLabelDynamicVisibility(3000);
            AddColumn(OBERFL, typeof(double));
            AddColumn(SCHLUCKV, typeof(double));
            AddColumn(SCHACHT, typeof(string));
            // This layer uses a fixed size of 5 and a rectangle shape, where the other point
            // layers use Einstellungen.KnotenSize and an ellipse.
            SymbolHelper.Node(layer, farbe, 5, DotSpatial.Symbology.PointShape.Rectangle);
            SetDynamicVisibility(6000);
            SetLabelDynamicVisibility(3000);
        }

        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature) {
            base.FillProperties(geoObjekt, feature);
            if (feature != null && geoObjekt is MapElement){
                var strassenablauf = geoObjekt as MapStrassenablauf;
                feature.DataRow[OBERFL] = strassenablauf.Oberflaeche;
                feature.DataRow[SCHLUCKV] = strassenablauf.Schluckvermoegen;
                feature.DataRow[SCHACHT] = strassenablauf.Anschlussschacht;
            }
        }
    }
}
