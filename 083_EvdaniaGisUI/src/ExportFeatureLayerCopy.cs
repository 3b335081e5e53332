/*
 * Builds separate map layers that hold only the currently selected features of the source layers.
 * CreateCopies keeps layers with a non-empty selection, orders them polygons, then lines, then
 * points, and calls Create for each. Create turns the selection into a new feature set, copies
 * symbology and, where shown, labels, and wraps the new layer. Each wrapper owns its layer and
 * disposes it, and the caller owns the returned list and must dispose every entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DotSpatial.Controls;
using DotSpatial.Data;
using DotSpatial.Projections;
using DotSpatial.Symbology;

namespace Evdania.Gis.UI;

internal sealed class ExportFeatureLayerCopy : IDisposable
{
    private ExportFeatureLayerCopy(IMapFeatureLayer layer)
    {
        Layer = layer;
    }

    public IMapFeatureLayer Layer { get; }

    public static List<ExportFeatureLayerCopy> CreateCopies(IEnumerable<EvdaniaFeatureLayer> sourceLayers,
                                                             ProjectionInfo projection,
                                                             Extent targetExtent)
    {
        // Holds the copies made so far; on any failure they are disposed before the exception is
        // rethrown, so a partial list never escapes.
        List<ExportFeatureLayerCopy> copies = new();
        try
        {
            foreach (var layer in sourceLayers
                .Where(layer => layer.Layer.Selection.Count > 0)
                .OrderBy(layer => GetDrawingOrder(layer.FeatureSet.FeatureType)))
            {
                copies.Add(Create(layer, projection, targetExtent));
            }

            return copies;
        }
        catch
        {
            foreach (var copy in copies)
            {
                copy.Dispose();
            }

            throw;
        }
    }

    private static ExportFeatureLayerCopy Create(EvdaniaFeatureLayer sourceLayer,
                                                 ProjectionInfo projection,
                                                 Extent targetExtent)
    {
        // The selection becomes a new feature set, tagged with the given projection, and its
        // extent and vertex arrays are rebuilt before a layer is made from it.
        var selectedFeatures = sourceLayer.Layer.Selection.ToFeatureSet();
        selectedFeatures.Projection = projection;
        selectedFeatures.UpdateExtent();
        selectedFeatures.InitializeVertices();

        var exportLayer = CreateLayer(selectedFeatures);
        try
        {
            // A feature scheme takes precedence. Only without one is the single symbolizer cloned,
            // and the selection symbolizer falls back to the normal one when the source has none.
            if (sourceLayer.Layer.Symbology != null)
            {
                exportLayer.Symbology = (IFeatureScheme)sourceLayer.Layer.Symbology.Clone();
            }
            else if (sourceLayer.Layer.Symbolizer != null)
            {
                exportLayer.Symbolizer = (IFeatureSymbolizer)sourceLayer.Layer.Symbolizer.Clone();
                var selectionSymbolizer = sourceLayer.Layer.SelectionSymbolizer ?? sourceLayer.Layer.Symbolizer;
                exportLayer.SelectionSymbolizer = (IFeatureSymbolizer)selectionSymbolizer.Clone();
            }

            if (!exportLayer.EditMode)
            {
                exportLayer.AssignFastDrawnStates();
            }

            // Every feature of the copy is put into the selected state.
            exportLayer.SelectAll();
            CreateLabels(sourceLayer, exportLayer, targetExtent);

            return new ExportFeatureLayerCopy(exportLayer);
        }
        catch
        {
            // The layer is disposed here because no wrapper owns it yet.
            exportLayer.Dispose();
            throw;
        }
    }

    private static IMapFeatureLayer CreateLayer(IFeatureSet featureSet)
    {
        // Types other than point, line and polygon throw, which makes CreateCopies dispose the
        // earlier copies and rethrow.
        return featureSet.FeatureType switch
        {
            FeatureType.Point => new MapPointLayer(featureSet),
            FeatureType.Line => new MapLineLayer(featureSet),
            FeatureType.Polygon => new MapPolygonLayer(featureSet),
            _ => throw new NotSupportedException($"Der Geometrietyp {featureSet.FeatureType} kann nicht exportiert werden.")
        };
    }

    private static int GetDrawingOrder(FeatureType featureType)
    {
        return featureType switch
        {
            FeatureType.Polygon => 0,
            FeatureType.Line => 1,
            FeatureType.Point => 2,
            _ => 3
        };
    }

    private static void CreateLabels(EvdaniaFeatureLayer sourceLayer,
                                     IMapFeatureLayer exportLayer,
                                     Extent targetExtent)
    {
        // Labels are rebuilt only when the source shows them through a map label layer that is
        // visible and visible at the target extent; otherwise the copy has no labels.
        if (!sourceLayer.Layer.ShowLabels ||
            sourceLayer.Layer.LabelLayer is not IMapLabelLayer labelLayer ||
            !labelLayer.IsVisible ||
            !labelLayer.VisibleAtExtent(targetExtent))
        {
            return;
        }

        // The new label layer is bound to the copy, so labels come from the copied features, with
        // the source label scheme cloned when present.
        var labelRenderLayer = new MapLabelLayer(exportLayer);
        if (labelLayer.Symbology != null)
        {
            labelRenderLayer.Symbology = (ILabelScheme)labelLayer.Symbology.Clone();
        }

        labelRenderLayer.CreateLabels();
        exportLayer.LabelLayer = labelRenderLayer;
        exportLayer.ShowLabels = true;
    }

    public void Dispose()
    {
        Layer.Dispose();
    }
}
