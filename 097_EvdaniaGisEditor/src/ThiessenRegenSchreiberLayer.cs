/*
 * Shows one group of named polygons on the map and gives each name a fill colour taken in turn
 * from a fixed ten-colour palette. Each call to Add takes the next colour, records the name under
 * that colour and then adds the feature with its Name and Visible columns. The symbology holds one
 * category per distinct colour. Each category's filter expression lists every name recorded under
 * its colour, so a polygon is drawn only by the category of its own colour, and only while its
 * Visible flag is true. Clear resets the name map and the colour counter but keeps the categories
 * already built.
 */
using DotSpatial.Controls;
using DotSpatial.Data;
using DotSpatial.Symbology;
using Evdania.Gis.UI;
using Evdania.Gis.UI.Properties;
using NetTopologySuite.Geometries;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Gis.Editor
{
    public sealed class ThiessenRegenSchreiberLayer : EvdaniaBaseDynamicFeatureLayer
    {
        private readonly EvdaniaLayerManager m_layerManager;
        private int m_idxColor;
        private string Name => Properties.Resources.Regenschreiberpolygone;
        /// <summary>
        /// Maps each added name to its colour; SetFilterExpression reads this map to build the name
        /// list of a colour's category, and Dictionary.Add makes a repeated name throw.
        /// </summary>
        private Dictionary<string, Color> m_RegenschreiberFarbe { get; } = new Dictionary<string, Color>();
        /// <summary>
        /// One category per colour, so names that share a colour after the palette wraps also share
        /// a category.
        /// </summary>
        private Dictionary<Color, PolygonCategory> m_PolygonCategories { get; } = new Dictionary<Color, PolygonCategory>();
        
        private Color[] m_Farben = {
            Color.FromArgb(8237995),
            Color.FromArgb(14411473),
            Color.FromArgb(14066580),
            Color.FromArgb(13164771),
            Color.FromArgb(11917042),
            Color.FromArgb(15921602),
            Color.FromArgb(12548210),
            Color.FromArgb(13748125),
            Color.FromArgb(9475015),
            Color.FromArgb(14918621)
        };
        
        public ThiessenRegenSchreiberLayer(EvdaniaLayerManager layerManager)
        {
            m_layerManager = layerManager;
            // The feature set and layer are built first because AddColumn and the context-menu
            // edits below work on them.
            featureSet = new FeatureSet(FeatureType);
            layer = new MapPolygonLayer(featureSet);

            layer.LegendText = Name;
            layer.SelectionEnabled = true;

            AddColumn("Name", typeof(string));
            AddColumn("Visible", typeof(bool));

            layer.ContextMenuItems[0].Name = Resources.RemoveLayer;
            layer.ContextMenuItems[1].Name = Resources.ZoomToLayer;
            layer.ContextMenuItems[2].Name = Resources.DynamicVisibility;
            layer.ContextMenuItems[3].Name = Resources.MenuDaten;
            layer.ContextMenuItems[4].Name = Resources.MenuBeschriftung;
            layer.ContextMenuItems[5].MenuItems[0].Name = Resources.MenuSelectZoom;
            layer.ContextMenuItems[5].MenuItems[1].Name = Resources.MenuSelectCreateLayer;
            layer.ContextMenuItems[5].Name = Resources.MenuAuswahl;
            layer.ContextMenuItems[6].Name = Resources.MenuEigenschaften;
            // Index 7 is removed before 5 so that removing 5 does not shift the item that 7 refers
            // to.
            layer.ContextMenuItems.RemoveAt(7);
            layer.ContextMenuItems.RemoveAt(5);
            layer.ContextMenuItems.Insert(4, new SymbologyMenuItem(Resources.FeatureTable, MenuHandler_FeatureTable));

        }

        /// <summary>
        /// Event handler for the the query menu item in the context menu shown when selecting the layer in the Map Layers panel.
        /// </summary>
        /// <param name="sender">The control from which the event was raised.</param>
        /// <param name="arsg">Data for the event.</param>
        private void MenuHandler_FeatureTable(object sender, System.EventArgs arsg)
        {
            var frm = new FrmFeatureTable() { FeatureSet = featureSet, LayerName = Name};
            frm.Icon = m_layerManager.Icon;
            frm.Show();
        }

        protected override FeatureType FeatureType => FeatureType.Polygon;

        public override IFeatureLayer Layer => layer;

        

        public IFeature Add(string name, MultiPolygon poly)
        {
            // The colour is registered and the category filter rebuilt before the feature is
            // added, so the new name already appears in the filter when the feature gets its row.
            var color = NextColor();
            AddToCategory(name, color);
            var result = featureSet.AddFeature(poly);
            result.DataRow["Name"] = name;
            result.DataRow["Visible"] = true;
            return result;
        }

        private Color NextColor()
        {
            // The modulus matches the ten palette entries, so the colours repeat: the eleventh
            // call has m_idxColor 10, which picks index 0 again.
            var color = m_Farben[m_idxColor % 10];
            m_idxColor++;
            return color;
        }

        private void AddToCategory(string name, Color color)
        {
            PolygonCategory pCat = null;
            m_RegenschreiberFarbe.Add(name, color);
            
            if (!m_PolygonCategories.ContainsKey(color))
            {
                // A category is built only the first time a colour is used; every later name with
                // that colour reuses it and rebuilds its filter.
                AddPolygonCategory(color);
            }

            pCat = m_PolygonCategories[color];
            SetFilterExpression(pCat);
        }

        private void AddPolygonCategory(Color color)
        {
            // Fill and outline get the same colour and the outline width is 0, so the polygon
            // shows no separate border.
            var fillSymbolizer = new PolygonSymbolizer(color, color)  { OutlineSymbolizer = new LineSymbolizer(color, 0) };
            fillSymbolizer.SetFillColor(color);

            var selectionSymbolizer = new PolygonSymbolizer(Color.Transparent)
                { OutlineSymbolizer = new LineSymbolizer(Color.Turquoise, 4) };

            
            var category = new PolygonCategory(fillSymbolizer) { SelectionSymbolizer = selectionSymbolizer };
            // Only the first fill pattern is made 40% opaque, so polygons that overlap stay
            // visible through each other.
            if (fillSymbolizer?.Patterns[0] is SimplePattern pattern)
            {
                pattern.Opacity = 0.4f;
            }

            category.LegendItemVisible = true;
            // The colour is stored in Tag because SetFilterExpression compares it with the colours
            // in the name map to find this category's names.
            category.Tag = color;
            layer.Symbology.AddCategory(category);
            m_PolygonCategories.Add(color, category);
        }

        private void SetFilterExpression(PolygonCategory category)
        {
            var first = false;
            // The filter is rebuilt from scratch on every call. With names A and K both on palette
            // index 0, it becomes "[Visible] = true and ([Name] = 'A' or [Name] = 'K')".
            category.FilterExpression = "[Visible] = true and (";
            foreach (var key in m_RegenschreiberFarbe.Keys)
            {
                if (m_RegenschreiberFarbe[key] == (Color) category.Tag)
                {
                    // Despite its name, the flag is set once a name has been written, so " or "
                    // goes only between names and never before the first.
                    if (first)
                    {
                        category.FilterExpression += " or "; 
                    }
                    category.FilterExpression += "[Name] = '";
                    // Single quotes are doubled so a name like O'Brien becomes 'O''Brien' and
                    // stays inside its string literal.
                    category.FilterExpression += key.Replace("'", "''") + "'";
                    first = true;
                }
            }
            category.FilterExpression += ")";
        }

       
        public override void Clear()
        {
            base.Clear();
            m_RegenschreiberFarbe.Clear();
            // Resetting the counter makes the next Add start again at palette index 0, which
            // matches a category that already exists, so that category's filter is rebuilt for the
            // new names.
            m_idxColor = 0;
        }
    }
}
