/*
 * Defines an internal black point layer for MapRegenwasserbehandlung elements, titled from a
 * resource string, with one int column Typ that FillProperties fills from the element.
 */
using Evdania.Gis.Interfaces;
using DotSpatial.Data;
using Evdania.Gis.UI;
using System.Drawing;
using HE_Viewer.MapElements;
using MapRegenwasserbehandlung = HE_Viewer.MapElements.MapRegenwasserbehandlung;

namespace Evdania.Gis.Viewer {
    internal class RegenwasserbehandlungLayer : BasisLayer {
        public RegenwasserbehandlungLayer(EvdaniaLayerManager layerManager)
            : base(FeatureType.Point, Evdania.Gis.UI.Properties.Resources.Regenwasserbehandlung, "RegenwasserbehandlungDO", Color.Black, typeof(MapRegenwasserbehandlung), layerManager) {
            AddColumn("Typ", typeof(int));
            SymbolHelper.Regenwasserbehandlung(layer);
            SetDynamicVisibility(6000);
            // Labels are switched off from the start, and no separate label visibility is set
            // here.
            ShowLabels = false;
        }

        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature) {
            base.FillProperties(geoObjekt, feature);

            if (feature != null) {
                // Typ is read from the as-cast element, so the feature's element is expected to be
                // a MapRegenwasserbehandlung.
                var element = geoObjekt as MapRegenwasserbehandlung;
                feature.DataRow["Typ"] = element.Typ;
            }
        }
    }
}
