using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using DotSpatial.Controls;
using DotSpatial.Data;
using DotSpatial.Symbology;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;

namespace Evdania.Gis.UI
{
    /// <summary>
    /// Die Elemente der Netzansicht: Index der Objekte nach Id und Art, ihre Gruppen, Bilder,
    /// Basiskarten, Shapedateien und das Regenraster.
    /// </summary>
    public partial class EvdaniaLayerManager
    {
        /// <summary>
        /// Ein Objekt der Karte: sein Layer und sein Feature.
        /// </summary>
        public class Info
        {
            public Info(EvdaniaFeatureLayer layer, IGeometrieObjekt geoObject, IFeature feature)
            {
                Layer = layer;
                GeoObject = geoObject;
                Feature = feature;
            }

            public EvdaniaFeatureLayer Layer { get; }
            public IGeometrieObjekt GeoObject { get; }
            public IFeature Feature { get; }
        }

        /// <summary>
        /// Ein georeferenziertes Bild der Karte.
        /// </summary>
        public class InfoGeoBild
        {
            public InfoGeoBild(IGeoImage geoImage, EvdaniaGeoreferencedImageLayer layer)
            {
                GeoImage = geoImage;
                Layer = layer;
            }

            public IGeoImage GeoImage { get; }
            public EvdaniaGeoreferencedImageLayer Layer { get; }
        }

        protected EvdaniaView view;
        protected readonly Dictionary<int, Info> idDict = new Dictionary<int, Info>();
        protected readonly Dictionary<Type, EvdaniaFeatureLayer> typeDict = new Dictionary<Type, EvdaniaFeatureLayer>();
        protected readonly List<EvdaniaImageLayer> listeBilder = new List<EvdaniaImageLayer>();
        protected readonly List<EvdaniaShapeLayer> listeShapefiles = new List<EvdaniaShapeLayer>();
        protected readonly Dictionary<int, InfoGeoBild> dictGeoImages = new Dictionary<int, InfoGeoBild>();
        protected readonly Dictionary<IMapImageLayer, string> basemapDict = new Dictionary<IMapImageLayer, string>();
        protected IMapLayer m_rainRasterLayer;
        private EvdaniaRasterLabelLayer rainRasterLabels;

        protected IMapGroup groupFlaechen;
        protected IMapGroup groupSonstige;
        protected IMapGroup groupTransportelemente;
        protected IMapGroup groupSchachtelemente;
        protected IMapGroup groupHintergrund;
        protected IMapGroup groupBasemaps;
        protected IMapGroup groupShapefiles;

        public EvdaniaView View => view;

        /// <summary>
        /// Tooltiptext eines Objekts nach seiner Id.
        /// </summary>
        public Func<int, string> TooltipProvider { get; set; }

        /// <summary>
        /// Symbol der Fenster, die der Verwalter öffnet (Featuretabelle).
        /// </summary>
        public Icon Icon => map.FindForm()?.Icon;

        /// <summary>
        /// Solange Elemente in Mengen hinzukommen, wird nicht nach jedem neu gezeichnet.
        /// </summary>
        public bool AddingElements { get; set; }

        public IMapGroup GroupHintergrund => groupHintergrund;

        protected virtual IEvdaniaFeatureLayer ZuordnungslinienLayer => null;

        /// <summary>
        /// Ob die Layer der Objektarten Elemente enthalten.
        /// </summary>
        public bool HasContent => liste.Any(l => l.FeatureSet.Features.Count > 0);

        public bool HasRainRaster => m_rainRasterLayer != null;

        public virtual bool CanShowHelpOnEnumerations => false;

        public virtual void ShowHelpOnEnumerations(Type type)
        {
        }

        public IEnumerable<EvdaniaFeatureLayer> GetLayers() => liste;

        public bool ContainsLayerForClass(string className) => liste.Any(l => l.ElementType.Name == className || l.InternerKlassenName == className);

        #region Aufbau

        /// <summary>
        /// Leert die Karte und legt ihre Layer neu an.
        /// </summary>
        public virtual void PrepareMap()
        {
            ClearContent(omitNonEvdaniaFeatureLayers: true);
            CreateLayers();
        }

        /// <summary>
        /// Vor dem Hinzufügen: die Gruppen für Hintergrund, Basiskarten und Shapedateien anlegen und
        /// die Layer in den Index der Objektarten aufnehmen.
        /// </summary>
        public void PrepareAdd()
        {
            if (groupHintergrund == null || !map.MapFrame.GetAllGroups().Contains(groupHintergrund))
            {
                groupBasemaps = CreateBottomGroup(Properties.Resources.Basemaps);
                groupHintergrund = CreateBottomGroup(Properties.Resources.Hintergrund);
                groupShapefiles = CreateBottomGroup(Properties.Resources.Shapedateien);
                groupHintergrund.LayerRemoved += (sender, args) => LayerRemoved(sender, args);
            }
            foreach (EvdaniaFeatureLayer layer in liste)
            {
                typeDict[layer.ElementType] = layer;
            }
        }

        private IMapGroup CreateBottomGroup(string name)
        {
            var group = new MapGroup(name) { LegendItemVisible = false };
            map.Layers.Insert(0, group);
            return group;
        }

        /// <summary>
        /// Zeigt die Elemente des Modells; die Verwalter der Ansichten füllen ihre Layer.
        /// </summary>
        public virtual void ShowOnMap()
        {
            PrepareAdd();
            FinishedAdd(true);
        }

        /// <summary>
        /// Nach dem Hinzufügen: Layer aktualisieren, mit neuZeichnen auch die Legende.
        /// </summary>
        public void FinishedAdd(bool neuZeichnen)
        {
            FinishedAdd();
            if (neuZeichnen)
            {
                RefreshLegend();
            }
        }

        /// <summary>
        /// Leert die Objekt-Layer und zeigt alle Elemente neu.
        /// </summary>
        public virtual void ResetAllElements()
        {
            foreach (EvdaniaFeatureLayer layer in liste)
            {
                layer.Clear();
            }
            idDict.Clear();
        }

        /// <summary>
        /// Leere Layer und Gruppen verschwinden aus der Legende, gefüllte erscheinen.
        /// </summary>
        public void RefreshLegend()
        {
            foreach (EvdaniaFeatureLayer layer in liste)
            {
                layer.Layer.LegendItemVisible = layer.FeatureSet.Features.Count > 0;
            }
            foreach (IMapGroup group in new[] { groupFlaechen, groupSonstige, groupTransportelemente, groupSchachtelemente }.Where(g => g != null))
            {
                group.LegendItemVisible = group.Any(l => l.LegendItemVisible);
            }
            map.Invalidate();
        }

        /// <summary>
        /// Zoomt auf die Ausdehnung der Gruppen mit Objekten; ohne Objekte auf alle Layer.
        /// </summary>
        public void ZoomFitMapGroups()
        {
            var extent = new Extent();
            foreach (EvdaniaFeatureLayer layer in liste.Where(l => l.FeatureSet.Features.Count > 0))
            {
                layer.FeatureSet.UpdateExtent();
                extent.ExpandToInclude(layer.FeatureSet.Extent);
            }
            if (extent.IsEmpty())
            {
                map.ZoomToMaxExtent();
                return;
            }
            double rand = Math.Max(Math.Max(extent.Width, extent.Height) * 0.05, 5);
            map.ViewExtents = new Extent(extent.MinX - rand, extent.MinY - rand, extent.MaxX + rand, extent.MaxY + rand);
        }

        /// <summary>
        /// Zoomt auf die Ausdehnung der gewählten Gruppen (Schacht-, Transportelemente, Flächen,
        /// sonstige Elemente, Hintergrundkarten) mit einem Rand in Metern; ohne Inhalt auf alle Layer.
        /// </summary>
        public void ZoomFitMapGroups(bool schachtelemente, bool transportelemente, bool flaechen, bool sonstige, bool hintergrund, int groesseRand)
        {
            var extent = new Extent();
            var gruppen = new[] { (schachtelemente, groupSchachtelemente), (transportelemente, groupTransportelemente), (flaechen, groupFlaechen),
                                  (sonstige, groupSonstige), (hintergrund, groupHintergrund), (hintergrund, groupBasemaps) };
            foreach (var (gewaehlt, gruppe) in gruppen)
            {
                if (gewaehlt && gruppe != null)
                {
                    foreach (ILayer layer in gruppe.Where(l => l.IsVisible))
                    {
                        extent.ExpandToInclude(layer.Extent);
                    }
                }
            }
            if (extent.IsEmpty())
            {
                map.ZoomToMaxExtent();
                return;
            }
            map.ViewExtents = new Extent(extent.MinX - groesseRand, extent.MinY - groesseRand, extent.MaxX + groesseRand, extent.MaxY + groesseRand);
        }

        public void RefreshMap()
        {
            map.MapFrame.Initialize();
            map.Invalidate();
        }

        #endregion

        #region Objekte

        /// <summary>
        /// Nimmt ein Objekt in den Layer seiner Art auf (die Art oder eine ihrer Basisklassen).
        /// Objekte ohne Geometrie oder ohne Layer bleiben außerhalb der Karte.
        /// </summary>
        public virtual void AddElement(IGeometrieObjekt element)
        {
            if (element == null || idDict.ContainsKey(element.Id) || element.GetGeometry() == null)
            {
                return;
            }
            EvdaniaFeatureLayer layer = GetLayerForType(element.GetType());
            if (layer == null)
            {
                return;
            }
            IFeature feature = layer.Add(element);
            idDict[element.Id] = new Info(layer, element, feature);
            if (!AddingElements)
            {
                layer.Refresh(true);
                layer.Layer.LegendItemVisible = true;
            }
        }

        protected EvdaniaFeatureLayer GetLayerForType(Type type)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                if (typeDict.TryGetValue(t, out EvdaniaFeatureLayer layer))
                {
                    return layer;
                }
            }
            return null;
        }

        public void DeleteElement(IGeometrieObjekt element)
        {
            if (element != null)
            {
                DeleteElements(new List<int> { element.Id });
            }
        }

        /// <summary>
        /// Nimmt die Objekte mit diesen Ids aus ihren Layern.
        /// </summary>
        public void DeleteElements(List<int> ids)
        {
            foreach (IGrouping<EvdaniaFeatureLayer, int> gruppe in ids.Where(idDict.ContainsKey).GroupBy(id => idDict[id].Layer).ToList())
            {
                List<int> layerIds = gruppe.ToList();
                foreach (int id in layerIds)
                {
                    idDict.Remove(id);
                }
                gruppe.Key.Delete(layerIds);
            }
            map.Invalidate();
        }

        public IFeature GetFeatureById(int id) => idDict.TryGetValue(id, out Info info) ? info.Feature : null;

        public IGeometrieObjekt GetElement(int id) => idDict.TryGetValue(id, out Info info) ? info.GeoObject : null;

        /// <summary>
        /// Wählt das Objekt dieser Id zusätzlich aus.
        /// </summary>
        public void SelectById(int id)
        {
            if (idDict.TryGetValue(id, out Info info))
            {
                info.Layer.Select(new HashSet<int> { id });
            }
        }

        /// <summary>
        /// Ids der ausgewählten Objekte aller Objekt-Layer.
        /// </summary>
        public List<int> ListeSelektiert
        {
            get
            {
                var ids = new List<int>();
                foreach (EvdaniaFeatureLayer layer in liste)
                {
                    ids.AddRange(layer.Layer.Selection.Select(f => f.DataRow["ID"]).OfType<int>());
                }
                return ids;
            }
        }

        /// <summary>
        /// Die ausgewählten Objekte aller Objekt-Layer.
        /// </summary>
        public List<IGeometrieObjekt> GetListSelectedObjects()
        {
            return ListeSelektiert.Where(idDict.ContainsKey).Select(id => idDict[id].GeoObject).ToList();
        }

        /// <summary>
        /// Die ausgewählten Objekte der Art T.
        /// </summary>
        public List<T> GetListeSelektiert<T>() where T : class
        {
            return GetListSelectedObjects().OfType<T>().ToList();
        }

        /// <summary>
        /// Die internen Klassennamen der Layer der Schachtelemente (knoten) oder der Transportelemente.
        /// </summary>
        public List<string> GetInterneKlassenNamen(bool knoten)
        {
            IMapGroup gruppe = knoten ? groupSchachtelemente : groupTransportelemente;
            return liste.Where(l => gruppe != null && gruppe.Contains(l.Layer)).Select(l => l.InternerKlassenName).ToList();
        }

        public virtual HashSet<string> GetNetzansichtNodes()
        {
            return new HashSet<string>();
        }

        /// <summary>
        /// Überträgt die Farben der Objekte in ihre Features und zeichnet neu.
        /// </summary>
        public virtual void Einfaerben()
        {
            foreach (EvdaniaFeatureLayer layer in liste)
            {
                layer.RefreshColors();
            }
            map.Invalidate();
        }

        #endregion

        #region Layerdefinition

        /// <summary>
        /// Die Einstellungen der Layer (sichtbar, dynamische Sichtbarkeit, Beschriftung) nach ihrem
        /// Legendentext.
        /// </summary>
        public XmlDocument GetLayerDefinition()
        {
            return GetLayerDefinition(map.MapFrame.GetAllLayers(), true);
        }

        /// <summary>
        /// Die Layerdefinition der gegebenen Layer (eines Darstellungsprofils); ohne mitSichtbarkeit
        /// bleibt die Sichtbarkeit der Layer beim Anwenden, wie sie ist.
        /// </summary>
        public string GetLayerDefinitionAsString(IEnumerable<EvdaniaFeatureLayer> layers, bool mitSichtbarkeit)
        {
            return GetLayerDefinition(layers.Select(l => (ILayer)l.Layer), mitSichtbarkeit).OuterXml;
        }

        private static XmlDocument GetLayerDefinition(IEnumerable<ILayer> layers, bool mitSichtbarkeit)
        {
            var doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Layerdefinition");
            doc.AppendChild(root);
            foreach (ILayer layer in layers.Where(l => !string.IsNullOrEmpty(l.LegendText)))
            {
                XmlElement element = doc.CreateElement("Layer");
                element.SetAttribute("Name", layer.LegendText);
                if (mitSichtbarkeit)
                {
                    element.SetAttribute("Visible", layer.IsVisible.ToString());
                }
                element.SetAttribute("DynamicVisibility", layer.UseDynamicVisibility.ToString());
                element.SetAttribute("DynamicVisibilityWidth", layer.DynamicVisibilityWidth.ToString(CultureInfo.InvariantCulture));
                if (layer is IFeatureLayer featureLayer)
                {
                    element.SetAttribute("ShowLabels", featureLayer.ShowLabels.ToString());
                }
                root.AppendChild(element);
            }
            return doc;
        }

        public string GetLayerDefinitionAsString() => GetLayerDefinition().OuterXml;

        public void SetLayerDefinition(XmlDocument doc)
        {
            Dictionary<string, ILayer> layers = map.MapFrame.GetAllLayers().Where(l => !string.IsNullOrEmpty(l.LegendText))
                                                   .GroupBy(l => l.LegendText).ToDictionary(g => g.Key, g => g.First());
            foreach (XmlElement element in doc.DocumentElement?.ChildNodes.OfType<XmlElement>() ?? Enumerable.Empty<XmlElement>())
            {
                if (!layers.TryGetValue(element.GetAttribute("Name"), out ILayer layer))
                {
                    continue;
                }
                if (element.HasAttribute("Visible"))
                {
                    layer.IsVisible = bool.Parse(element.GetAttribute("Visible"));
                }
                layer.UseDynamicVisibility = bool.Parse(element.GetAttribute("DynamicVisibility"));
                layer.DynamicVisibilityWidth = double.Parse(element.GetAttribute("DynamicVisibilityWidth"), CultureInfo.InvariantCulture);
                if (layer is IFeatureLayer featureLayer && element.HasAttribute("ShowLabels"))
                {
                    featureLayer.ShowLabels = bool.Parse(element.GetAttribute("ShowLabels"));
                }
            }
            map.Invalidate();
        }

        #endregion

        #region Bilder, Basiskarten, Shapedateien

        /// <summary>
        /// Nimmt ein Hintergrundbild mit einem Layer der Art T in die Hintergrundgruppe auf.
        /// </summary>
        public void AddElement<T>(IBildObjekt bild) where T : EvdaniaImageLayer, new()
        {
            if (bild?.BildObjToShow == null || listeBilder.Any(b => b.Bild.Id == bild.Id))
            {
                return;
            }
            var imageLayer = new T();
            imageLayer.Init(bild, map);
            listeBilder.Add(imageLayer);
            groupHintergrund.Add(imageLayer.Layer);
            groupHintergrund.LegendItemVisible = true;
            imageLayer.Layer.VisibleChanged += ImageLayerOnVisibleChanged;
            map.Invalidate();
        }

        public void DeleteElement(IBildObjekt bild)
        {
            foreach (EvdaniaImageLayer imageLayer in listeBilder.Where(b => b.Bild.Id == bild.Id).ToList())
            {
                imageLayer.Layer.VisibleChanged -= ImageLayerOnVisibleChanged;
                listeBilder.Remove(imageLayer);
                groupHintergrund.Remove(imageLayer.Layer);
            }
            map.Invalidate();
        }

        /// <summary>
        /// Nimmt ein georeferenziertes Bild (mit World-Datei) an die Stelle position der
        /// Hintergrundgruppe, ohne Position nach oben.
        /// </summary>
        public virtual EvdaniaGeoreferencedImageLayer AddElement(IGeoImage geoImage, int? position = null)
        {
            if (dictGeoImages.Values.Any(g => string.Equals(g.GeoImage.Absolutpfad, geoImage.Absolutpfad, StringComparison.OrdinalIgnoreCase)))
            {
                throw new ImageLayerExistsException();
            }
            var layer = new EvdaniaGeoreferencedImageLayer(geoImage);
            if (layer.Layer == null)
            {
                return null;
            }
            dictGeoImages[geoImage.Id] = new InfoGeoBild(geoImage, layer);
            groupHintergrund.Insert(Math.Min(position ?? groupHintergrund.Count, groupHintergrund.Count), layer.Layer);
            groupHintergrund.LegendItemVisible = true;
            map.Invalidate();
            return layer;
        }

        public virtual EvdaniaGeoreferencedImageLayer AddGeoReferencedImageLayer(string filePath, int transparenz, int? position)
        {
            return null;
        }

        public void DeleteElement(IGeoImage geoImage)
        {
            if (dictGeoImages.TryGetValue(geoImage.Id, out InfoGeoBild info))
            {
                dictGeoImages.Remove(geoImage.Id);
                groupHintergrund.Remove(info.Layer.Layer);
                map.Invalidate();
            }
        }

        /// <summary>
        /// Nimmt eine Basiskarte (WMS) in die Gruppe der Basiskarten auf.
        /// </summary>
        public void AddElement(IBasemapProperties basemap)
        {
            var layer = new EvdaniaBasemapLayer(basemap, map);
            basemapDict[layer] = basemap.Tag;
            groupBasemaps.Add(layer);
            groupBasemaps.LegendItemVisible = true;
            layer.VisibleChanged += BaseMapImageLayerOnVisibleChanged;
            map.Invalidate();
        }

        protected virtual void RemoveBasemapLayer(IMapImageLayer layer)
        {
            layer.VisibleChanged -= BaseMapImageLayerOnVisibleChanged;
            basemapDict.Remove(layer);
            groupBasemaps.Remove(layer);
            map.Invalidate();
        }

        /// <summary>
        /// Öffnet eine Shapedatei des Modells als Layer; ist sie nicht zu lesen, wirft dies.
        /// </summary>
        public virtual void AddElement(IEvdaniaShapeFile shp)
        {
            IFeatureSet featureSet = FeatureSet.Open(shp.AbsPath);
            IMapFeatureLayer mapLayer = featureSet.FeatureType switch
            {
                FeatureType.Point => new MapPointLayer(featureSet),
                FeatureType.Line => new MapLineLayer(featureSet),
                _ => new MapPolygonLayer(featureSet)
            };
            mapLayer.LegendText = Path.GetFileNameWithoutExtension(shp.AbsPath);
            mapLayer.IsVisible = shp.Active;
            EvdaniaShapeLayer shapeLayer = featureSet.FeatureType == FeatureType.Polygon
                ? new EvdaniaPolygonLayer(featureSet, shp.Id, shp.AbsPath)
                : new EvdaniaShapeLayer(mapLayer, shp.Id, shp.AbsPath);
            shapeLayer.LayerManager = this;
            listeShapefiles.Add(shapeLayer);
            shapeLayers.Add(shapeLayer);
            groupShapefiles.Add(shapeLayer.Layer);
            groupShapefiles.LegendItemVisible = true;
            shapeLayer.Layer.VisibleChanged += OnShapeLayerVisibleChanged;
            SetDatenuebernahmeDelegate(shapeLayer);
            map.Invalidate();
        }

        protected virtual void BaseMapImageLayerOnVisibleChanged(object sender, EventArgs eventArgs)
        {
            map.Invalidate();
        }

        protected virtual void ImageLayerOnVisibleChanged(object sender, EventArgs eventArgs)
        {
            map.Invalidate();
        }

        protected virtual void LayerRemoved(object sender, LayerEventArgs args)
        {
            if (args.Layer == m_rainRasterLayer)
            {
                m_rainRasterLayer = null;
                rainRasterLabels = null;
            }
        }

        #endregion

        #region Regenraster

        /// <summary>
        /// Zeigt ein Regenraster als Bild (Blautöne nach dem Wert) mit den Werten als Beschriftung.
        /// </summary>
        public void AddRainRasterLayer(EvdaniaRaster raster, string layerName, float opacity)
        {
            SetRainRasterAnimationLayer(raster, layerName, opacity, double.NaN);
        }

        /// <summary>
        /// Ersetzt das angezeigte Regenraster; maxValue legt den Wert des dunkelsten Blaus fest (ohne
        /// Angabe der größte Wert des Rasters).
        /// </summary>
        public void SetRainRasterAnimationLayer(EvdaniaRaster raster, string layerName, float opacity, double maxValue)
        {
            RemoveRainRasterLayer();
            IRaster r = raster.DotSpatialRaster;
            if (double.IsNaN(maxValue))
            {
                raster.GetMinMax(out _, out maxValue);
            }
            var bitmap = new Bitmap(r.NumColumns, r.NumRows);
            for (int row = 0; row < r.NumRows; row++)
            {
                for (int col = 0; col < r.NumColumns; col++)
                {
                    double value = r.Value[row, col];
                    int alpha = value == r.NoDataValue || value <= 0 || maxValue <= 0 ? 0 : (int)(255 * Math.Min(1.0, value / maxValue));
                    bitmap.SetPixel(col, row, Color.FromArgb(alpha, 0, 60, 200));
                }
            }
            var extent = new Extent(r.Bounds.X, r.Bounds.Y - r.Bounds.Height, r.Bounds.X + r.NumColumns * raster.CellSize, r.Bounds.Y);
            var imageLayer = new FixedExtentImageLayer(new InRamImageData(bitmap), extent) { LegendText = layerName };
            imageLayer.Symbolizer.Opacity = opacity;
            rainRasterLabels = new EvdaniaRasterLabelLayer(raster, 8f);
            var group = new MapGroup(layerName);
            groupHintergrund.Insert(0, group);
            group.Add(imageLayer);
            group.Add(rainRasterLabels.Layer);
            m_rainRasterLayer = group;
            map.Invalidate();
        }

        public void RemoveRainRasterLayer()
        {
            if (m_rainRasterLayer == null)
            {
                return;
            }
            map.MapFrame.RemoveLayer(m_rainRasterLayer);
            m_rainRasterLayer = null;
            rainRasterLabels = null;
            map.Invalidate();
        }

        #endregion
    }
}
