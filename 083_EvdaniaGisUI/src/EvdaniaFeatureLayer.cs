using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DotSpatial.Controls;
using DotSpatial.Data;
using DotSpatial.Symbology;
using Evdania.Basestructures;
using IGeometrieObjekt = Evdania.Gis.Interfaces.IGeometrieObjekt;

namespace Evdania.Gis.UI
{
    /// <summary>
    /// Kartenlayer einer Objektart des Modells: ein Feature je Objekt, über die Objekt-Id gefunden,
    /// mit den Spalten ID, NAME, Visible, Color und ColorLayerName.
    /// </summary>
    public class EvdaniaFeatureLayer : EvdaniaBaseDynamicFeatureLayer
    {
        /// <summary>
        /// Knotengröße und Kantenbreite beim Einfärben.
        /// </summary>
        public static EvdaniaEinfaerbenEinstellungen EinfaerbenEinstellungen { get; set; }

        /// <summary>
        /// Benannte Einfärbungsebenen, nach ihrem Rohnamen.
        /// </summary>
        public static Dictionary<string, NamedColoredLayer> NamedColordLayers { get; } = new Dictionary<string, NamedColoredLayer>();

        protected readonly Color farbe;

        public EvdaniaFeatureLayer(FeatureType type, string bezeichnung, string internerKlassenName, Color farbe, Type elementType, EvdaniaLayerManager layerManager)
        {
            this.farbe = farbe;
            Bezeichnung = bezeichnung;
            InternerKlassenName = internerKlassenName;
            ElementType = elementType;
            LayerManager = layerManager;

            featureSet = new FeatureSet(type) { Name = bezeichnung };
            layer = type switch
            {
                FeatureType.Point => new MapPointLayer(featureSet),
                FeatureType.Line => new MapLineLayer(featureSet),
                FeatureType.Polygon => new MapPolygonLayer(featureSet),
                _ => throw new NotSupportedException(type.ToString())
            };
            layer.LegendText = bezeichnung;

            AddColumn("ID", typeof(int));
            AddColumn("NAME", typeof(string));
            AddColumn("Visible", typeof(bool));
            AddColumn("Color", typeof(Color));
            AddColumn("ColorLayerName", typeof(string));
        }

        public string Bezeichnung { get; }

        public string InternerKlassenName { get; }

        public Type ElementType { get; }

        public EvdaniaLayerManager LayerManager { get; set; }

        public IFeatureSet FeatureSet => featureSet;

        public override IFeatureLayer Layer => layer;

        protected override FeatureType FeatureType => featureSet.FeatureType;

        /// <summary>
        /// Nimmt ein Objekt mit seiner Geometrie als Feature auf; die Karte zeigt den Layer dann.
        /// </summary>
        public virtual IFeature Add(IGeometrieObjekt geoObjekt)
        {
            IFeature feature = featureSet.AddFeature(geoObjekt.GetGeometry());
            dictFeatureById[geoObjekt.Id] = feature;
            FillProperties(geoObjekt, feature);
            layer.IsVisible = true;
            return feature;
        }

        protected virtual void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature)
        {
            feature.DataRow["ID"] = geoObjekt.Id;
            feature.DataRow["NAME"] = geoObjekt.Name;
            feature.DataRow["Visible"] = geoObjekt.Visible;
            feature.DataRow["Color"] = geoObjekt.EvdaniaColor?.GetFeatureColor() ?? DBNull.Value;
            feature.DataRow["ColorLayerName"] = geoObjekt.ColorLayerName;
        }

        /// <summary>
        /// Übernimmt die geänderte Geometrie eines Objekts in sein Feature.
        /// </summary>
        public void ChangeGeometrie(IGeometrieObjekt geoObjekt, IFeature feature, bool refresh)
        {
            if (feature == null) return;
            feature.Geometry = geoObjekt.GetGeometry();
            if (refresh)
            {
                Refresh();
            }
        }

        /// <summary>
        /// Ob die Beschriftung des Layers gezeigt wird.
        /// </summary>
        public bool ShowLabels
        {
            get => layer.ShowLabels;
            set => layer.ShowLabels = value;
        }

        /// <summary>
        /// Liest die Eigenschaften des Objekts neu in sein Feature.
        /// </summary>
        public void ReloadProperties(IGeometrieObjekt geoObjekt, IFeature feature)
        {
            if (feature != null)
            {
                FillProperties(geoObjekt, feature);
            }
        }

        public IFeature GetFeature(int id)
        {
            dictFeatureById.TryGetValue(id, out IFeature feature);
            return feature;
        }

        /// <summary>
        /// Wählt die Features dieser Objekt-Ids zusätzlich aus.
        /// </summary>
        public void Select(IEnumerable<int> ids)
        {
            foreach (int id in ids)
            {
                if (dictFeatureById.TryGetValue(id, out IFeature feature))
                {
                    layer.Selection.Add(feature);
                }
            }
            InitializeMapFrame();
        }

        /// <summary>
        /// Nimmt das Feature mit dieser Fid aus der Auswahl.
        /// </summary>
        public void DeSelectByFid(int fid)
        {
            IFeature feature = featureSet.Features.FirstOrDefault(f => f.Fid == fid);
            if (feature != null)
            {
                layer.Selection.Remove(feature);
                InitializeMapFrame();
            }
        }

        /// <summary>
        /// Zeichnet eingefärbte Features in ihrer Farbe: je Farbe eine Kategorie (nach dem Symbol der
        /// ersten Kategorie, in der Farbe und in Größe bzw. Breite nach EinfaerbenEinstellungen), die die Features dieser Farbe über ihre Ids trifft; die
        /// Einfärbungskategorien vorher angewandter Farben fallen weg.
        /// </summary>
        public void ApplyColorLayerScheme()
        {
            IFeatureScheme scheme = layer.Symbology;
            List<IFeatureCategory> kategorien = scheme.GetCategories().ToList();
            IFeatureCategory basis = kategorien.FirstOrDefault(c => !Equals(c.Tag, Einfaerbung));
            scheme.ClearCategories();
            foreach (IFeatureCategory kategorie in kategorien.Where(c => !Equals(c.Tag, Einfaerbung)))
            {
                scheme.AddCategory(kategorie);
            }
            if (basis is ICloneable vorlage)
            {
                var nachFarbe = featureSet.DataTable.Rows.Cast<System.Data.DataRow>()
                                          .Where(r => r["Color"] is Color)
                                          .GroupBy(r => ((Color)r["Color"]).ToArgb());
                foreach (var gruppe in nachFarbe)
                {
                    var kategorie = (IFeatureCategory)vorlage.Clone();
                    IFeatureSymbolizer symbolizer = kategorie.GetSymbolizer();
                    symbolizer.SetFillColor(Color.FromArgb(gruppe.Key));
                    // Eingefärbte Knoten und Kanten in der Größe und Breite der Einfärbungseinstellungen.
                    if (EinfaerbenEinstellungen != null && symbolizer is PointSymbolizer punkt)
                    {
                        punkt.SetSize(new Size2D(EinfaerbenEinstellungen.KnotenSize, EinfaerbenEinstellungen.KnotenSize));
                    }
                    else if (EinfaerbenEinstellungen != null && symbolizer is LineSymbolizer linie)
                    {
                        linie.SetWidth(EinfaerbenEinstellungen.KanteWidth);
                    }
                    kategorie.FilterExpression = "[Visible] = true and [ID] in (" + string.Join(",", gruppe.Select(r => r["ID"])) + ")";
                    kategorie.Tag = Einfaerbung;
                    kategorie.LegendItemVisible = false;
                    scheme.AddCategory(kategorie);
                }
            }
            layer.ApplyScheme(scheme);
        }

        private const string Einfaerbung = "Einfaerbung";

        /// <summary>
        /// Übernimmt Farbe und Einfärbungsebene der Objekte in ihre Features und zeichnet sie in ihrer Farbe.
        /// </summary>
        public void RefreshColors()
        {
            if (LayerManager == null)
            {
                return;
            }
            foreach (KeyValuePair<int, IFeature> pair in dictFeatureById)
            {
                IGeometrieObjekt geoObjekt = LayerManager.GetElement(pair.Key);
                if (geoObjekt != null)
                {
                    pair.Value.DataRow["Color"] = geoObjekt.EvdaniaColor?.GetFeatureColor() ?? (object)DBNull.Value;
                    pair.Value.DataRow["ColorLayerName"] = geoObjekt.ColorLayerName;
                }
            }
            ApplyColorLayerScheme();
        }
    }
}
