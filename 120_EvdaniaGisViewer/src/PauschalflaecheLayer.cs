/*
 * Defines a polygon layer for MapPauschalflaeche elements that adds one string column, Regenschr,
 * and stores each element's Regenschreiber value there.
 */
using Evdania.Gis.Interfaces;
using DotSpatial.Data;
using Evdania.Gis.UI;
using System.Data;
using System.Drawing;
using HE_Viewer.MapElements;
using MapPauschalflaeche = HE_Viewer.MapElements.MapPauschalflaeche;

namespace Evdania.Gis.Viewer {
    public class PauschalflaecheLayer : BasisLayer {
        private const string REGENSCHR = "Regenschr";
        public PauschalflaecheLayer(string bezeichnung, Color farbe, EvdaniaLayerManager layerManager)
            : base(FeatureType.Polygon, bezeichnung, "PauschalflaecheDO", farbe, typeof(MapPauschalflaeche), layerManager) {
            SetDynamicVisibility(4000);
            ShowLabels = false;
            // This column goes straight into the feature set's DataTable instead of through
            // AddColumn; FillProperties writes to it under the REGENSCHR name.
            featureSet.DataTable.Columns.Add(new DataColumn(REGENSCHR, typeof(string)));
            SymbolHelper.Pauschalflaeche(layer, farbe);
        }

        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature) {
            base.FillProperties(geoObjekt, feature);
            if (feature != null) {
                // The as-cast yields null for other element types, and those features then keep
                // only the base values.
                var element = geoObjekt as MapPauschalflaeche;
                if (element != null){
                    feature.DataRow[REGENSCHR] = element.Regenschreiber;
                }
            }
        }
    }
}
