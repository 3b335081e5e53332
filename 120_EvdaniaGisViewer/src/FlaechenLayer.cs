using System.Drawing;
using DotSpatial.Data;
using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;
using HE_Viewer.MapElements;

namespace Evdania.Gis.Viewer
{
    /// <summary>
    /// Flurstücke mit ihrem Typ.
    /// </summary>
    public class FlurstueckLayer : BasisLayer
    {
        public FlurstueckLayer(string bezeichnung, Color farbe, EvdaniaLayerManager layerManager)
            : base(FeatureType.Polygon, bezeichnung, "FlurstueckDO", farbe, typeof(MapFlurstueck), layerManager)
        {
            SetDynamicVisibility(6000);
            ShowLabels = false;
            AddColumn("Typ", typeof(int));
            SymbolHelper.Flurstueck(layer, farbe);
        }

        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature)
        {
            base.FillProperties(geoObjekt, feature);
            if (feature != null && geoObjekt is MapFlurstueck flurstueck)
            {
                feature.DataRow["Typ"] = flurstueck.Typ;
            }
        }
    }

    /// <summary>
    /// Modellierungsflächen (Einzugs-, Haltungs-, Trockenwetter-Einzugsflächen).
    /// </summary>
    public class EinzugsflaecheLayer : BasisLayer
    {
        public EinzugsflaecheLayer(string bezeichnung, Color farbe, EvdaniaLayerManager layerManager)
            : base(FeatureType.Polygon, bezeichnung, "GipsEinzugsflaecheDO", farbe, typeof(MapEinzugsflaeche), layerManager)
        {
            SetDynamicVisibility(6000);
            ShowLabels = false;
            AddColumn("EZF", typeof(bool));
            AddColumn("HF", typeof(bool));
            AddColumn("TW-EZF", typeof(bool));
            SymbolHelper.Einzugsflaeche(layer, farbe);
        }

        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature)
        {
            base.FillProperties(geoObjekt, feature);
            if (feature != null && geoObjekt is MapEinzugsflaeche flaeche)
            {
                feature.DataRow["EZF"] = flaeche.IsEinzugsflaeche;
                feature.DataRow["HF"] = flaeche.IsHaltungsflaeche;
                feature.DataRow["TW-EZF"] = flaeche.IsTWEinzugsflaeche;
            }
        }
    }

    /// <summary>
    /// Einzelflächen mit Flächenart, Regenschreiber und ob sie einer Haltung zugeordnet sind.
    /// </summary>
    public class EinzelflaecheLayer : BasisLayer
    {
        public EinzelflaecheLayer(string bezeichnung, Color farbe, EvdaniaLayerManager layerManager)
            : base(FeatureType.Polygon, bezeichnung, "FlaecheDO", farbe, typeof(MapEinzelflaeche), layerManager)
        {
            ShowLabels = false;
            AddColumn("Flächenart", typeof(int));
            AddColumn("Flächentyp", typeof(int));
            AddColumn("Regenschr", typeof(string));
            AddColumn("Haltung", typeof(bool));
            SymbolHelper.Einzelflaeche(layer);
        }

        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature)
        {
            base.FillProperties(geoObjekt, feature);
            if (feature != null && geoObjekt is MapEinzelflaeche flaeche)
            {
                feature.DataRow["Flächenart"] = flaeche.Typ;
                feature.DataRow["Flächentyp"] = flaeche.Flaechentyp;
                feature.DataRow["Regenschr"] = flaeche.Regenschreiber;
                feature.DataRow["Haltung"] = flaeche.HaltungZugeordnet;
            }
        }
    }

    /// <summary>
    /// Bauwerke mit ihrer Fläche.
    /// </summary>
    public class BauwerkLayer : BasisLayer
    {
        public BauwerkLayer(string bezeichnung, Color farbe, System.Type elementType, EvdaniaLayerManager layerManager)
            : base(FeatureType.Polygon, bezeichnung, "BauwerkDO", farbe, elementType, layerManager)
        {
            SymbolHelper.Bauwerk(layer, farbe);
        }
    }

    /// <summary>
    /// Einzeleinleiter mit Abwasserart, Herkunft und Planungsstatus.
    /// </summary>
    public class EinzeleinleiterLayer : BasisLayer
    {
        public EinzeleinleiterLayer(EvdaniaLayerManager layerManager)
            : base(FeatureType.Point, UI.Properties.Resources.Einzeleinleiter, "EinzeleinleiterDO", Color.Black, typeof(MapEinzeleinleiter), layerManager)
        {
            AddColumn("AbwArt", typeof(int));
            AddColumn("Herkunft", typeof(int));
            AddColumn("PlStatus", typeof(int));
            SymbolHelper.Einzeleinleiter(layer);
            SetDynamicVisibility(6000);
            ShowLabels = false;
        }

        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature)
        {
            base.FillProperties(geoObjekt, feature);
            if (feature != null && geoObjekt is MapEinzeleinleiter einleiter)
            {
                feature.DataRow["AbwArt"] = einleiter.Abwasserart;
                feature.DataRow["Herkunft"] = einleiter.Herkunft;
                feature.DataRow["PlStatus"] = einleiter.Planungsstatus;
            }
        }
    }

    /// <summary>
    /// Außengebiete als Punkte.
    /// </summary>
    public class AussengebietLayer : BasisLayer
    {
        public AussengebietLayer(string bezeichnung, Color farbe, EvdaniaLayerManager layerManager)
            : base(FeatureType.Point, bezeichnung, "AussengebietDO", farbe, typeof(MapAussengebiet), layerManager)
        {
            SymbolHelper.Aussengebiet(layer);
            SetDynamicVisibility(6000);
            SetLabelDynamicVisibility(3000);
        }
    }
}
