/*
 * Finds the integer IDs of map features under a pixel position. GetElementList converts two pixel
 * squares around the point into map extents and passes them, with the chosen layers, to Identify.
 * Identify walks groups recursively and adds each matching ID to one set kept in a field. Every
 * call clears and returns that same set instance, so a caller that keeps it sees it change on the
 * next call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using DotSpatial.Symbology;
using DotSpatial.Controls;
using DotSpatial.Data;

using NetTopologySuite.Geometries;
using Point = System.Drawing.Point;

namespace Evdania.Gis.UI
{
    public class ElementIdentifier
    {
        private readonly DotSpatial.Controls.IMap m_map;
        private readonly EvdaniaLayerManager m_layerManager;

        private HashSet<int> listeElemente = new HashSet<int>();

        /// <summary>
        /// LargeScale and SmallScale are the side lengths, in pixels, of the tolerant and strict
        /// hit squares.
        /// </summary>
        public ElementIdentifier( DotSpatial.Controls.IMap map, EvdaniaLayerManager layerManager, int largeScale = 16, int smallScale = 2)
        {
            m_map = map;
            m_layerManager = layerManager;
            
            LargeScale = largeScale;
            SmallScale = smallScale;
        }

        public Coordinate PixelToProj(int x, int y)
        {
            return m_map.PixelToProj(new Point(x, y));
        }

        public HashSet<int> GetElementList(int x, int y, bool restrictToSelectedLayer = false)
        {
            listeElemente.Clear();

            // Squares are centred by integer halving: x=100 with LargeScale 16 spans pixels 92 to
            // 108, and SmallScale 2 spans 99 to 101. An odd size such as 5 spans x-2 to x+3, one
            // pixel more to the right.
            Rectangle rectLarge = new Rectangle(x - LargeScale / 2, y - LargeScale / 2, LargeScale, LargeScale);
            Rectangle rectSmall = new Rectangle(x - SmallScale / 2, y - SmallScale / 2, SmallScale, SmallScale);
            Extent extLarge = m_map.PixelToProj(rectLarge);
            Extent extSmall = m_map.PixelToProj(rectSmall);

            var ordinaryFeatureLayers = m_layerManager.GetOrdinaryFeatureLayers();
            if(!restrictToSelectedLayer)
            {
                Identify(ordinaryFeatureLayers, extSmall, extLarge);
            }
            else
            {
                // Takes selected visible groups plus selected visible ordinary layers, and the
                // HashSet drops a layer listed twice. When nothing is selected, every ordinary
                // layer is searched, because Identify checks feature layer visibility itself.
                var selection = new HashSet<ILayer>(m_map.MapFrame.GetAllGroups().Where(e => e.IsSelected && e.IsVisible));
                selection.UnionWith(ordinaryFeatureLayers.Where(e => e.IsSelected && e.IsVisible));

                if(!selection.Any())
                    selection.UnionWith(ordinaryFeatureLayers);

                Identify(selection, extSmall, extLarge);
            }
            return listeElemente;
        }

        public int LargeScale { get; set; }
        public int SmallScale { get; set; }

        private void Identify(IEnumerable<ILayer> layers, Extent strict, Extent tolerant)
        {
            // Only a group passed in by the recursion matches here, and its members are then
            // searched in reverse order.
            if(layers is IGroup)
                layers = layers.Reverse();

            foreach(ILayer layer in layers)
            {
                if(layer is IGroup grp)
                {
                    Identify(grp, strict, tolerant);
                }
                else
                {
                    // Layers that are hidden, have no data table or lack an ID column contribute
                    // nothing.
                    if(layer is IMapFeatureLayer mfl && mfl.IsVisible && mfl.DataSet?.DataTable != null && mfl.DataSet.DataTable.Columns.Contains("ID"))
                    {
                        // Polygons use the small strict extent, so a click must fall almost on the
                        // area; points and lines use the larger tolerant extent.
                        Extent ext = mfl.DataSet.FeatureType == FeatureType.Polygon ? strict : tolerant;
                        var selection = ((FeatureSet)mfl.DataSet).Select(ext);
                        if(selection.Count > 0)
                        {
                            bool hasVisible = mfl.DataSet.DataTable.Columns.Contains("Visible");
                            foreach(var feature in selection)
                            {
                                DataRow row = feature.DataRow;
                                // Only ID values boxed as Int32 count; DBNull or other numeric
                                // types are skipped.
                                if(row["ID"] is Int32 id)
                                {
                                    if(hasVisible)
                                    {
                                        var visible = row["Visible"];
                                        // A Visible value of false hides the feature, while DBNull
                                        // or a non-bool value keeps it.
                                        if(visible is bool b && !b)
                                            continue;
                                    }
                                    listeElemente.Add(id);
                        }   }   }   }
        }   }   }

    }
}
