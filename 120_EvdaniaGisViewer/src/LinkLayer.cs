/*
 * Builds a line-geometry map layer for link elements and keeps each feature's attribute row in
 * step with its element. The constructor lays out the attribute table: three columns common to
 * every link, extra columns chosen by the layer's element type, and then the line symbol.
 * FillProperties later copies the element's values into those columns by name. The columns added
 * in the constructor must therefore cover every column written there for that element type, or the
 * DataRow indexer throws ArgumentException.
 */
using Evdania.Gis.Interfaces;
using DotSpatial.Data;
using Evdania.Gis.UI;
using HE_Viewer.MapElements;
using MapHaltung = HE_Viewer.MapElements.MapHaltung;
using MapQRegler = HE_Viewer.MapElements.MapQRegler;
using MapHRegler = HE_Viewer.MapElements.MapHRegler;
using MapPumpe = HE_Viewer.MapElements.MapPumpe;
using MapWehr = HE_Viewer.MapElements.MapWehr;
using MapGSAuslass = HE_Viewer.MapElements.MapGSAuslass;
using MapDrossel = HE_Viewer.MapElements.MapDrossel;
using MapSchieber = HE_Viewer.MapElements.MapSchieber;

namespace Evdania.Gis.Viewer {
    public class LinkLayer : BasisLayer {
        /// <summary>
        /// These column names are shared by the constructor and FillProperties, so both sides must
        /// use the same string for the row lookup to succeed.
        /// </summary>
        private const string PLSTATUS = "PlStatus";
        private const string ZUSATZ1 = "Zusatz1";
        private const string ZUSATZ2 = "Zusatz2";

        public LinkLayer(string bezeichnung, string internerKlassenName, System.Drawing.Color farbe,
            System.Drawing.Bitmap image, System.Type elementType, EvdaniaLayerManager layerManager)
            : base(FeatureType.Line, bezeichnung, internerKlassenName, farbe, elementType, layerManager) {
            AddColumn(ZUSATZ1, typeof(string));
            AddColumn(ZUSATZ2, typeof(string));
            AddColumn(PLSTATUS, typeof(int));

            // Type-specific columns are chosen by exact type comparison against the layer's
            // element type. For example, a layer built with typeof(MapPumpe) gets Typ but not
            // Kanalart or Profiltyp.
            if (elementType == typeof(MapHaltung) || elementType == typeof(MapQRegler) || elementType == typeof(MapHRegler)) {
                AddColumn("Kanalart", typeof(int));
                AddColumn("Nennweite", typeof(string));
                AddColumn("Profil", typeof(string));
                AddColumn("Profilgeometrie", typeof(string));
            }
            if (elementType == typeof(MapPumpe) || elementType == typeof(MapWehr) || elementType == typeof(MapGSAuslass) || elementType == typeof(MapDrossel)) {
                AddColumn("Typ", typeof(int));
            }
            if (elementType == typeof(MapSchieber)) {
                AddColumn("Profiltyp", typeof(int));
            }
            // The line symbol uses the layer colour, the edge width from Einstellungen.KanteWidth
            // and the given bitmap.
            SymbolHelper.Link(layer, farbe, Einstellungen.KanteWidth, image);
        }

        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature) {
            base.FillProperties(geoObjekt, feature);

            // Features whose element is not a MapLink keep only what the base class wrote. The
            // is-tests below are independent of each other, so an element matching several of them
            // fills each matching column.
            if (feature != null && geoObjekt is MapLink) {
                var linkElement = (MapLink)geoObjekt;
                feature.DataRow[ZUSATZ1] = linkElement.Zusatztext1;
                feature.DataRow[ZUSATZ2] = linkElement.Zusatztext2;
                feature.DataRow[PLSTATUS] = linkElement.Planungsstatus;
                if (linkElement is MapHaltung haltung) {
                    feature.DataRow["Kanalart"] = haltung.Kanalart;
                    feature.DataRow["Nennweite"] = haltung.Nennweite;
                    feature.DataRow["Profil"] = haltung.Profil;
                    feature.DataRow["Profilgeometrie"] = haltung.Profilgeometrie;
                }
                if (linkElement is MapPumpe pumpe) {
                    feature.DataRow["Typ"] = pumpe.Typ;
                }
                if (linkElement is MapWehr wehr) {
                    feature.DataRow["Typ"] = wehr.Typ;
                }
                if (linkElement is MapGSAuslass gSAuslass) {
                    feature.DataRow["Typ"] = gSAuslass.Typ;
                }
                if (linkElement is MapDrossel drossel) {
                    feature.DataRow["Typ"] = drossel.Typ;
                }
                if (linkElement is MapSchieber schieber) {
                    feature.DataRow["Profiltyp"] = schieber.Profiltyp;
                }
            }
        }
    }
}
