/*
 * Keeps a changing set of features on a DotSpatial layer, keyed by caller ids, and lets callers
 * delete, clear, filter and redraw them. Subclasses must set featureSet and layer, and fill
 * dictFeatureById, before any method here runs. Delete and ApplyFilter both end in Refresh, which
 * rebuilds geometry data, reassigns drawn states and reinitialises the map frame so the map
 * repaints.
 */
using DotSpatial.Controls;
using DotSpatial.Data;
using DotSpatial.Projections;
using DotSpatial.Symbology;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Evdania.Gis.UI
{
    public abstract class EvdaniaBaseDynamicFeatureLayer : EvdaniaBaseFeatureLayer
    {
        /// <summary>
        /// Maps caller ids to features; DeleteInternal uses it to turn those ids into feature Fid
        /// values before removing them from the layer.
        /// </summary>
        protected Dictionary<int, IFeature> dictFeatureById = new Dictionary<int, IFeature>();
        protected IFeatureSet featureSet;
        protected IFeatureLayer layer; 

        public void AddColumn(String bezeichnung, Type type)
        {
            featureSet.DataTable.Columns.Add(new DataColumn(bezeichnung, type));
        }

        public virtual void Clear()
        {
            dictFeatureById.Clear();
            featureSet.InvalidateVertices();
            featureSet.ShapeIndices.Clear();
            featureSet.FeatureLookup.Clear();

            // Feature list events stay suspended while the features and drawn states are cleared,
            // and resume afterwards, so the changes are batched.
            featureSet.Features.SuspendEvents();

            featureSet.Features.Clear();
            FeatureLayer featureLayer = layer as FeatureLayer;
            if(featureLayer != null)
            {
                featureLayer.DrawingFilter.DrawnStates.Clear();
            }

            featureSet.Features.ResumeEvents();
            featureSet.DataTable.Clear();
            // The emptied layer is hidden, and this method does not make it visible again.
            layer.IsVisible = false;
        }

        public virtual void Delete(List<int> liste)
        {
            DeleteInternal(liste);
            Refresh();
        }

        public void Refresh(bool withMapframe = true)
        {
            // Extent and vertices are rebuilt before drawn states are assigned, so drawing uses
            // the current geometry.
            featureSet.UpdateExtent();
            featureSet.InitializeVertices();
            layer.AssignFastDrawnStates();
            if (withMapframe)
            {
                InitializeMapFrame();
            }
        }

        /// <summary>
        /// Dynamische Sichtbarkeit für Layer und Beschriftung setzen; bei einem Wert <= 0 wird sie abgeschaltet.
        /// </summary>
        public void SetDynamicVisibility(double limit)
        {
            // Zero or a negative limit turns dynamic visibility off; the label layer then gets the
            // same limit.
            if (limit > 0)
            {
                layer.DynamicVisibilityWidth = limit;
                layer.DynamicVisibilityMode = DynamicVisibilityMode.ZoomedIn;
                layer.UseDynamicVisibility = true;
            }
            else
            {
                layer.UseDynamicVisibility = false;
            }
            SetLabelDynamicVisibility(limit);
        }

        public void SetLabelDynamicVisibility(double limit)
        {
            // Layers without labels skip the label settings.
            if (layer.LabelLayer == null) return;
            if (limit > 0)
            {
                layer.LabelLayer.DynamicVisibilityWidth = limit;
                layer.LabelLayer.DynamicVisibilityMode = DynamicVisibilityMode.ZoomedIn;
                layer.LabelLayer.UseDynamicVisibility = true;
            }
            else
            {
                layer.LabelLayer.UseDynamicVisibility = false;
            }
        }

        protected void InitializeMapFrame()
        {
            // Only an IMapFrame is reinitialised; the parent control is invalidated only when it
            // is an EvdaniaMap.
            if (layer.MapFrame is IMapFrame)
            {
                ((IMapFrame)layer.MapFrame).Initialize();
                EvdaniaMap map = ((IMapFrame)layer.MapFrame).Parent as EvdaniaMap;
                if (map != null)
                {
                    map.Invalidate();
                }
            }
        }

        protected void DeleteInternal(List<int> liste)
        {
            // Ids not in the dictionary are skipped, and each match is removed, so a repeated id
            // adds its Fid once: [5, 5, 9] with 9 unknown gives one Fid.
            var featureIds = new List<int>();
            foreach (var id in liste)
            {
                IFeature feature;
                if (dictFeatureById.TryGetValue(id, out feature))
                {
                    featureIds.Add(feature.Fid);
                    dictFeatureById.Remove(id);
                }
            }
            layer.RemoveFeaturesAt(featureIds);
        }

        public virtual void ApplyFilter(GetVisibleFunc func)
        {
            // BeginLoadData turns off notifications, index upkeep and constraints while every row
            // is rewritten.
            featureSet.DataTable.BeginLoadData();
            foreach (DataRow dr in featureSet.DataTable.Rows)
            {
                // Every row needs an int "ID" column and a "Visible" column; the cast throws if ID
                // holds another type.
                var id = (int)dr["ID"];
                dr["Visible"] = func(id);
            }
            featureSet.DataTable.EndLoadData();
            // The scheme is applied again so the new Visible values take effect, and labels are
            // rebuilt before the refresh.
            layer.ApplyScheme(layer.Symbology);
            if (layer.LabelLayer != null)
            {
                layer.LabelLayer.CreateLabels();
            }
            Refresh();
        }
    }
}
