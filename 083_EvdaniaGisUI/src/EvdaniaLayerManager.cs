using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.SuperTooltip;
using DotSpatial.Controls;
using DotSpatial.Data;
using DotSpatial.Symbology;

namespace Evdania.Gis.UI
{
    /// <summary>
    /// Verwaltet die Layer einer EvdaniaMap: die Layer der Objektarten (in Gruppen), die Layer mit
    /// Fremddaten (Shapedateien, WFS) und die Auswahlfunktion der Karte.
    /// </summary>
    public partial class EvdaniaLayerManager
    {
        protected readonly EvdaniaMap map;
        protected readonly C1SuperTooltip tooltip;
        protected EvdaniaSelectFunction selectFunction;

        /// <summary>
        /// Layer der Objektarten.
        /// </summary>
        protected readonly List<EvdaniaFeatureLayer> liste = new List<EvdaniaFeatureLayer>();

        /// <summary>
        /// Layer mit Fremddaten.
        /// </summary>
        protected readonly List<EvdaniaShapeLayer> shapeLayers = new List<EvdaniaShapeLayer>();

        public EvdaniaLayerManager(EvdaniaMap map, C1SuperTooltip tooltip)
        {
            this.map = map;
            this.tooltip = tooltip;
            map.LayerManager = this;
        }

        /// <summary>
        /// Verwalter der Layer einer Netzansicht.
        /// </summary>
        public EvdaniaLayerManager(EvdaniaMap map, C1SuperTooltip tooltip, EvdaniaView view) : this(map, tooltip)
        {
            this.view = view;
        }

        public EvdaniaMap Map => map;

        public EvdaniaSelectFunction SelectFunction => selectFunction;

        public virtual bool IsEditorLayerManager => false;

        public IReadOnlyList<EvdaniaFeatureLayer> FeatureLayers => liste;

        public IReadOnlyList<EvdaniaShapeLayer> ShapeLayers => shapeLayers;

        /// <summary>
        /// Legt die Layer der Karte an; abgeleitete Verwalter fügen ihre Gruppen und Layer hinzu.
        /// </summary>
        public virtual void CreateLayers()
        {
            if (selectFunction == null)
            {
                selectFunction = new EvdaniaSelectFunction(map, tooltip, this);
            }
        }

        public IMapGroup CreateMapGroup(string name, string key)
        {
            var group = new MapGroup(name);
            map.Layers.Add(group);
            return group;
        }

        /// <summary>
        /// Nimmt den Layer einer Objektart auf, in die Gruppe oder, ohne Gruppe, direkt in die Karte.
        /// </summary>
        public virtual void AddFeatureLayer(IMapGroup gruppe, EvdaniaFeatureLayer layer)
        {
            layer.LayerManager = this;
            liste.Add(layer);
            typeDict[layer.ElementType] = layer;
            if (gruppe != null)
            {
                gruppe.Add(layer.Layer);
            }
            else
            {
                map.Layers.Add((IMapLayer)layer.Layer);
            }
        }

        public EvdaniaFeatureLayer GetLayer<T>()
        {
            return liste.FirstOrDefault(l => l.ElementType == typeof(T));
        }

        /// <summary>
        /// Die Layer der Objektarten, in denen Elemente gesucht und ausgewählt werden.
        /// </summary>
        public List<IMapFeatureLayer> GetOrdinaryFeatureLayers()
        {
            return liste.Select(l => l.Layer).OfType<IMapFeatureLayer>().ToList();
        }

        /// <summary>
        /// Macht die Auswahlfunktion zur aktiven Funktion der Karte.
        /// </summary>
        public void SetSelectFunction()
        {
            if (selectFunction == null)
            {
                return;
            }
            map.ActivateMapFunction(selectFunction);
            map.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Löscht die ausgewählten Elemente der Fremddaten-Layer.
        /// </summary>
        public virtual void DeleteSelectedElements()
        {
            foreach (EvdaniaShapeLayer shapeLayer in shapeLayers)
            {
                List<int> fids = shapeLayer.Layer.Selection.Select(f => f.Fid).ToList();
                if (fids.Count > 0)
                {
                    shapeLayer.Layer.RemoveFeaturesAt(fids);
                }
            }
            map.Invalidate();
        }

        /// <summary>
        /// Nach dem Hinzufügen von Elementen: Ausdehnung, Darstellung und Karte aktualisieren.
        /// </summary>
        public void FinishedAdd()
        {
            foreach (EvdaniaFeatureLayer layer in liste)
            {
                layer.Refresh(false);
            }
            map.MapFrame.Initialize();
            map.Invalidate();
        }

        /// <summary>
        /// Leert die Layer der Objektarten; ohne erhalteLayer werden sie auch aus der Karte genommen.
        /// </summary>
        public virtual void ClearContent(bool omitNonEvdaniaFeatureLayers = false, bool erhalteLayer = false)
        {
            foreach (EvdaniaFeatureLayer layer in liste)
            {
                layer.Clear();
            }
            idDict.Clear();
            if (!erhalteLayer)
            {
                foreach (EvdaniaFeatureLayer layer in liste)
                {
                    map.MapFrame.RemoveLayer(layer.Layer);
                }
                liste.Clear();
                typeDict.Clear();
            }
            if (!omitNonEvdaniaFeatureLayers)
            {
                foreach (EvdaniaShapeLayer shapeLayer in shapeLayers.ToList())
                {
                    RemoveShapeLayer(shapeLayer);
                }
            }
        }

        protected virtual bool GetVisible(int id)
        {
            return true;
        }

        /// <summary>
        /// Setzt die Sichtbarkeit aller Elemente neu (GetVisible).
        /// </summary>
        public void ApplyFilter()
        {
            foreach (EvdaniaFeatureLayer layer in liste)
            {
                layer.ApplyFilter(GetVisible);
            }
        }

        public virtual void FilterByGroup(string gruppe, bool invers)
        {
            ApplyFilter();
        }

        public virtual void SetDatenuebernahmeDelegate(EvdaniaShapeLayer evdaniaShapeLayer)
        {
        }

        public virtual PointF GetProjectUpperLeftCorner()
        {
            return new PointF((float)map.ViewExtents.MinX, (float)map.ViewExtents.MaxY);
        }

        /// <summary>
        /// Nimmt einen Layer mit Fremddaten in die Karte auf. Liegen seine Daten in einem anderen
        /// Koordinatenbezugssystem als die Karte, werden sie in das der Karte umprojiziert. Die
        /// Datenübernahme hängen die Aufrufer danach an (SetDatenuebernahmeDelegate).
        /// </summary>
        public virtual void AddShapeLayer(EvdaniaShapeLayer shapeLayer)
        {
            IFeatureSet data = shapeLayer.Layer.DataSet;
            if (map.Projection != null && data.Projection != null && data.Projection.AuthorityCode != map.Projection.AuthorityCode)
            {
                data.Reproject(map.Projection);
                shapeLayer.Layer.AssignFastDrawnStates();
            }
            shapeLayer.LayerManager = this;
            shapeLayers.Add(shapeLayer);
            map.Layers.Add((IMapLayer)shapeLayer.Layer);
            shapeLayer.Layer.VisibleChanged += OnShapeLayerVisibleChanged;
            map.Invalidate();
        }

        public virtual void RemoveShapeLayer(EvdaniaShapeLayer layer)
        {
            layer.Layer.VisibleChanged -= OnShapeLayerVisibleChanged;
            shapeLayers.Remove(layer);
            map.MapFrame.RemoveLayer(layer.Layer);
        }

        protected virtual void OnShapeLayerVisibleChanged(object sender, EventArgs e)
        {
            map.Invalidate();
        }
    }
}
