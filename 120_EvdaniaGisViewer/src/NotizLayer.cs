/*
 * Defines a black point layer for MapNotiz elements, titled from a resource string and internally
 * named NotizDO. It has six note columns that are filled per feature from the note's properties.
 */
using Evdania.Gis.Interfaces;
using DotSpatial.Data;
using Evdania.Gis.UI;
using System.Drawing;
using HE_Viewer.MapElements;
using MapElement = HE_Viewer.MapElements.MapElement;

namespace Evdania.Gis.Viewer {
    /// <summary>
    /// Point layer for notes. It derives from EvdaniaFeatureLayer and not from BasisLayer like the
    /// other layers.
    /// </summary>
    public class NotizLayer : EvdaniaFeatureLayer {
        private const string KOMMENTAR_1 = "Kommentar_1";
        private const string KOMMENTAR_2 = "Kommentar_2";

        public NotizLayer(EvdaniaLayerManager layerManager)
            : base(FeatureType.Point, Evdania.Gis.UI.Properties.Resources.Notiz, "NotizDO", Color.Black, typeof(MapNotiz), layerManager) {
            // Names here must match the keys used in FillProperties; Typ holds an int and Erledigt
            // a bool.
            AddColumn("Elementtyp", typeof(string));
            AddColumn("Element", typeof(string));
            AddColumn("Typ", typeof(int));
            AddColumn("Erledigt", typeof(bool));
            AddColumn(KOMMENTAR_1, typeof(string));
            AddColumn(KOMMENTAR_2, typeof(string));
            SymbolHelper.Notiz(layer);
            // Feature visibility is set with 0 while labels use 3000, and labels start switched
            // off.
            SetDynamicVisibility(0);
            SetLabelDynamicVisibility(3000);
            ShowLabels = false;
        }

        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature) {
            base.FillProperties(geoObjekt, feature);
            // After the base class has handled the feature, the note's fields are written one per
            // column.
            if (feature != null && geoObjekt is MapElement){
                var notiz = geoObjekt as MapNotiz;
                feature.DataRow["Elementtyp"] = notiz.Elementtyp;
                feature.DataRow["Element"] = notiz.Element;
                feature.DataRow["Typ"] = notiz.Typ;
                feature.DataRow["Erledigt"] = notiz.Erledigt;
                feature.DataRow[KOMMENTAR_1] = notiz.Kommentar_1;
                feature.DataRow[KOMMENTAR_2] = notiz.Kommentar_2;
            }
        }
    }
}
