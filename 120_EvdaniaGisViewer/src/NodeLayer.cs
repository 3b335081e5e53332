/*
 * Builds a point-geometry map layer for node elements and copies each node's values into its
 * feature's attribute row. The constructor adds three columns shared by all nodes and extra
 * columns that depend on the layer's element type. It then picks a manhole symbol for MapSchacht
 * and an ellipse node symbol for every other type, and sets visibility values for features and
 * labels. FillProperties fills the same columns by name, so they must exist for the element types
 * the layer holds.
 */
using Evdania.Gis.Interfaces;
using DotSpatial.Data;
using Evdania.Gis.UI;
using System.Drawing;
using HE_Viewer.MapElements;
using MapSchacht = HE_Viewer.MapElements.MapSchacht;
using MapSpeicherschacht = HE_Viewer.MapElements.MapSpeicherschacht;
using MapAuslass = HE_Viewer.MapElements.MapAuslass;
using MapVersickerungselement = HE_Viewer.MapElements.MapVersickerungselement;

namespace Evdania.Gis.Viewer {
    public class NodeLayer : BasisLayer {
        private const string PLSTATUS = "PlStatus";
        private const string ZUSATZ1 = "Zusatz1";
        private const string ZUSATZ2 = "Zusatz2";

        public NodeLayer(string bezeichnung, string internerKlassenName, System.Drawing.Color farbe, System.Type elementType, EvdaniaLayerManager layerManager)
            : base(FeatureType.Point, bezeichnung, internerKlassenName, farbe, elementType, layerManager) {
            AddColumn(ZUSATZ1, typeof(string));
            AddColumn(ZUSATZ2, typeof(string));
            AddColumn(PLSTATUS, typeof(int));

            if (elementType == typeof(MapSchacht)) {
                AddColumn("Kanalart", typeof(int));
                // This bool column receives MapSchacht.DruckdichterDeckel in FillProperties.
                AddColumn("Druckdicht", typeof(bool));
            }
            if (elementType == typeof(MapSpeicherschacht) || elementType == typeof(MapAuslass) || elementType == typeof(MapVersickerungselement)) {
                AddColumn("Typ", typeof(int));
            }
            // Both symbol calls take their size from Einstellungen.KnotenSize; only the helper and
            // shape differ.
            if(elementType == typeof(MapSchacht)) {
                SymbolHelper.Schacht(layer, farbe, Einstellungen.KnotenSize);
            } else {
                SymbolHelper.Node(layer, farbe, Einstellungen.KnotenSize, DotSpatial.Symbology.PointShape.Ellipse);
            }
            // Labels get their own visibility value, 3000, separate from the 6000 given for the
            // features.
            SetDynamicVisibility(6000);
            SetLabelDynamicVisibility(3000);
        }

        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature) {
            base.FillProperties(geoObjekt, feature);
            // Speicherschacht, Auslass and Versickerungselement all write to the single Typ column
            // added in the constructor.
            if (feature != null && geoObjekt is MapNode){
                var nodeElement = (MapNode)geoObjekt;
                feature.DataRow[ZUSATZ1] = nodeElement.Zusatztext1;
                feature.DataRow[ZUSATZ2] = nodeElement.Zusatztext2;
                feature.DataRow[PLSTATUS] = nodeElement.Planungsstatus;
                if (nodeElement is MapSchacht) {
                    feature.DataRow["Kanalart"] = (nodeElement as MapSchacht).Kanalart;
                    feature.DataRow["Druckdicht"] = (nodeElement as MapSchacht).DruckdichterDeckel;
                }
                if (nodeElement is MapSpeicherschacht) {
                    feature.DataRow["Typ"] = (nodeElement as MapSpeicherschacht).Typ;
                }
                if (nodeElement is MapAuslass) {
                    feature.DataRow["Typ"] = (nodeElement as MapAuslass).Typ;
                }
                if (nodeElement is MapVersickerungselement) {
                    feature.DataRow["Typ"] = (nodeElement as MapVersickerungselement).Typ;
                }
            }
        }
    }
}
