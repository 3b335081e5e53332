/*
 * Turns each raster cell into a point at the cell centre that carries its column, row and value,
 * and labels these points with the value in millimetres. The constructor adds the points first,
 * then styles the point category, rebuilds the extent and vertices, attaches the labels and sets
 * visibility by cell size. The points are transparent and cannot be selected, so only the labels
 * show. The layer's context menu is reduced to a few entries.
 */
using DotSpatial.Controls;
using DotSpatial.Symbology;
using Evdania.Gis.Base;
using Evdania.Gis.UI.Properties;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Evdania.Gis.UI
{
    /// <summary>
    /// 網格分析值標籤
    /// </summary>
    internal class EvdaniaRasterLabelLayer : EvdaniaBaseDynamicFeatureLayer
    {
        /// <summary>
        /// Point size of the label font, used in CreateLabels.
        /// </summary>
        private readonly float _fontSize;

        public override DotSpatial.Symbology.IFeatureLayer Layer => layer;
        protected override DotSpatial.Data.FeatureType FeatureType
        {
            get
            {
                return DotSpatial.Data.FeatureType.Point;
            }
        }

        public EvdaniaRasterLabelLayer(EvdaniaRaster raster, float fontSize)
        {
            this._fontSize = fontSize;

            featureSet = new DotSpatial.Data.FeatureSet(DotSpatial.Data.FeatureType.Point);
            layer = new MapPointLayer(featureSet);
            layer.SelectionEnabled = false;

            AddColumn("Col", typeof(int));
            AddColumn("Row", typeof(int));
            AddColumn("Value", typeof(double));

            AddFeaturesFromRaster(raster);
            IPointCategory pointCategory = (layer.Symbology as PointScheme).Categories[0];
            // A transparent colour hides the point markers, so only their labels are visible.
            pointCategory.SetColor(System.Drawing.Color.Transparent);
            pointCategory.LegendText = Resources.Beschriftung;
            pointCategory.SelectionEnabled = false;
            pointCategory.ContextMenuItems.Clear();
            // The extent and vertices are rebuilt only after every cell has been added, so they
            // cover all points.
            layer.DataSet.UpdateExtent();
            layer.DataSet.InitializeVertices();
            layer.AssignFastDrawnStates();

            layer.DynamicVisibilityWidth = 0;
            layer.DynamicVisibilityMode = DynamicVisibilityMode.ZoomedIn;
            layer.UseDynamicVisibility = true;

            CreateLabels();
            // The threshold grows with the cell size: a cell size of 10 gives 250.
            SetLabelDynamicVisibility(25 * raster.CellSize);

            layer.ContextMenuItems = FilterMenuItems(layer.ContextMenuItems, "RemoveLayerClick", "LabelSetupClick", "LabelExtentsClick", "ExportDataClick");

        }

        /// <summary>
        /// Delete useless MenuItem in LayerLabel
        /// </summary>
        /// <param name="originalItems"></param>
        /// <param name="methodNames"></param>
        /// <returns></returns>
        private List<SymbologyMenuItem> FilterMenuItems(List<SymbologyMenuItem> originalItems, params string[] methodNames)
        {
            return FilterMenuItems(originalItems, new HashSet<string>(methodNames));
        }

        /// <summary>
        /// Keeps an item when the method name of its click handler is in the set. A submenu with no
        /// handler is filtered recursively and kept only if at least one child remains. Items with
        /// neither a handler nor children are dropped. Submenus are replaced in place, so the
        /// original items change too. For example, a submenu holding LabelSetupClick and one other
        /// item comes back holding only LabelSetupClick.
        /// </summary>
        private List<SymbologyMenuItem> FilterMenuItems(List<SymbologyMenuItem> originalItems, HashSet<string> methodNames)
        {
            List<SymbologyMenuItem> toReturn = new List<SymbologyMenuItem>();
            foreach (SymbologyMenuItem original in originalItems)
            {
                if (original.ClickHandler != null)
                {
                    if (methodNames.Contains(original.ClickHandler.Method.Name))
                    {
                        toReturn.Add(original);
                    }
                }
                else if (original.MenuItems != null && original.MenuItems.Any())
                {
                    original.MenuItems = FilterMenuItems(original.MenuItems, methodNames);
                    if (original.MenuItems.Any())
                    {
                        toReturn.Add(original);
                    }
                }
            }

            return toReturn;
        }

        private void CreateLabels()
        {
            IMapLabelLayer labelLayer = new MapLabelLayer();
            var category = labelLayer.Symbology.Categories[0] as ILabelCategory;
            // The label is the cell value followed by " mm", so a value of 12.5 shows as "12.5
            // mm".
            category.Expression = "[Value]+\" mm\"";

            // These statements set up how the labels will look like
            category.Symbolizer.Orientation = System.Drawing.ContentAlignment.TopCenter;
            category.Symbolizer.FontFamily = "Arial";
            category.Symbolizer.FontStyle = System.Drawing.FontStyle.Italic;
            category.Symbolizer.FontSize = _fontSize;

            // Turn on the labels
            layer.ShowLabels = true;


            // Set the labeling scheme
            layer.LabelLayer = labelLayer;
        }

        /// <summary>
        /// Add Features from Raster
        /// </summary>
        /// <param name="raster"></param>
        private void AddFeaturesFromRaster(EvdaniaRaster raster)
        {
            var numRow = raster.DotSpatialRaster.NumRows;
            var numCol = raster.DotSpatialRaster.NumColumns;
            var cellHeight = raster.DotSpatialRaster.CellHeight;
            var cellWidth = raster.DotSpatialRaster.CellWidth;

            // Bounds.X is used as the left edge and Bounds.Y as the top edge, and half a cell
            // inward gives the first centre: with bounds at (100, 500) and 10-unit cells, the
            // first point is (105, 495).
            var x0 = raster.DotSpatialRaster.Bounds.X + 0.5 * cellWidth;
            var y0 = raster.DotSpatialRaster.Bounds.Y - 0.5 * cellHeight;

            for (var row = 0; row < numRow; row++)
            {
                for (var col = 0; col < numCol; col++)
                {
                    var x = x0 + col * cellWidth;
                    // Rows step downward from the top, so row 1, column 2 lands at (125, 485) in
                    // the example above.
                    var y = y0 - row * cellHeight;

                    var point = Evdania.Gis.Base.GeometryUtils.CreatePoint(x, y);

                    var feature = featureSet.AddFeature(point);
                    
                    feature.DataRow["Col"] = col + raster.MinCol;
                    // Row numbers are flipped so they count from the bottom: with 4 rows, the top
                    // row gets 3 plus MinRow. Columns are only shifted by MinCol.
                    feature.DataRow["Row"] = numRow - row - 1 + raster.MinRow;

                    // The value is read with the unflipped index, so it belongs to the point's
                    // position, not to the stored Row number.
                    feature.DataRow["Value"] = raster.DotSpatialRaster.Value[row, col];
                }
            }
        }
    }
}
