/*
 * Draws connection lines as a dotted line layer and keeps each line's feature in step with the
 * object that supplies it. Add takes the object's geometry and writes its ID, length, end-point
 * names and visibility into table columns. It stores the feature by ID and subscribes to the
 * object's PropertyChanged event. Later, geometry and end-point name changes are copied onto the
 * stored feature, and the scheme is applied again unless IgnoreApplyScheme is set. The symbology
 * has a single category, and its filter hides lines whose Visible column is false.
 */
using DotSpatial.Controls;
using DotSpatial.Data;
using DotSpatial.Symbology;
using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;
using Evdania.Gis.UI.Properties;
using NetTopologySuite.Geometries;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Evdania.Gis.Editor.Zuordnungslinien
{
    public sealed class VerbindungslinieBauwerkLayer : EvdaniaBaseDynamicFeatureLayer, IZuordnungslinieLayer
    {
        
        private readonly EvdaniaLayerManager m_layerManager;
        private const string m_bezeichnungLaenge = "Laenge";
        private const string m_bezeichnungNameStartpunkt = "Name_Startpunkt";
        private const string m_bezeichnungNameEndpunkt = "Name_Endpunkt";
        private const string m_bezeichnungVisible = "Visible";
        private const string m_bezeichnungId = "ID";
       
        public VerbindungslinieBauwerkLayer(EvdaniaLayerManager layerManager)
        {
            m_layerManager = layerManager;
            featureSet = new FeatureSet(FeatureType);
            layer = new MapLineLayer(featureSet);

            layer.LegendText = Name;
            layer.SelectionEnabled = false;

            AddColumn(m_bezeichnungId, typeof(int));
            AddColumn(m_bezeichnungVisible, typeof(bool));
            AddColumn(m_bezeichnungLaenge, typeof(double));
            AddColumn(m_bezeichnungNameStartpunkt, typeof(string));
            AddColumn(m_bezeichnungNameEndpunkt, typeof(string));

            // Items are removed in descending index order so that each removal leaves the lower
            // indices still pointing at the original items; the renames below use the indices that
            // remain afterwards.
            layer.ContextMenuItems.RemoveAt(7);
            layer.ContextMenuItems.RemoveAt(5);
            layer.ContextMenuItems.RemoveAt(3);
            layer.ContextMenuItems.RemoveAt(0);
            layer.ContextMenuItems[0].Name = Resources.ZoomToLayer;
            layer.ContextMenuItems[1].Name = Resources.DynamicVisibility;
            layer.ContextMenuItems[2].Name = Resources.MenuBeschriftung;
            layer.ContextMenuItems[2].MenuItems[0].Name = Resources.MenuEigenschaften;
            layer.ContextMenuItems[2].MenuItems[1].Name = Resources.DynamicVisibility;
            layer.ContextMenuItems[3].Name = Resources.MenuEigenschaften;
            layer.ContextMenuItems.Insert(4, new SymbologyMenuItem(Resources.FeatureTable, MenuHandler_FeatureTable));
            
            // This must run after the columns exist, because the category filter it sets refers to
            // the Visible column.
            SetDefaultSymbology();
        }
        protected string Name => Properties.Resources.VerbindungslinieBauwerk;

        protected override FeatureType FeatureType =>
            FeatureType.Line;

        public override IFeatureLayer Layer => layer;

        /// <summary>
        /// While this is true, property changes still update the feature row and geometry but do
        /// not call ApplyScheme, so a caller can make many changes and apply the scheme once.
        /// </summary>
        public bool IgnoreApplyScheme { get; set; }

        

        public void Refresh()
        {
            base.Refresh(true);
        }

        /// <summary>
        /// The legend and visibility properties forward straight to the wrapped map layer.
        /// </summary>
        public bool LegendItemVisible { get => Layer.LegendItemVisible; 
            set => Layer.LegendItemVisible = value; }

        public bool IsVisible { get => Layer.IsVisible; 
            set => Layer.IsVisible = value; }


        public void Add(IZuordnungslinie zl)
        {
            if (zl != null)
            {
                var geo = zl.GetGeometry();
                var feature = featureSet.AddFeature(geo);
                // The feature is stored by the line's ID so that OnPropertyChanged can find it
                // again from the sender alone.
                dictFeatureById.Add(zl.Id, feature);
                // Unsubscribing first means adding the same object twice still leaves only one
                // handler attached.
                zl.PropertyChanged -= OnPropertyChanged;
                zl.PropertyChanged += OnPropertyChanged;

                feature.DataRow[m_bezeichnungId] = zl.Id;
                feature.DataRow[m_bezeichnungLaenge] = zl.Laenge;
                feature.DataRow[m_bezeichnungNameStartpunkt] = zl.NameStartpunkt;
                feature.DataRow[m_bezeichnungNameEndpunkt] = zl.NameEndpunkt;
                feature.DataRow[m_bezeichnungVisible] = zl.Visible;
            }
        }


        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!(sender is IZuordnungslinie linie)) return;

            // Events from objects that were never added, or whose ID has no stored feature, are
            // ignored.
            dictFeatureById.TryGetValue(linie.Id, out var feature);

            if (feature == null) return;

            // Only Geometry and NameEndpunkt are copied to the feature here; any other property
            // change on an added line only leads to ApplyScheme.
            if (e.PropertyName == nameof(linie.Geometry))
            {
                ChangeGeometrie((IZuordnungslinie)sender, feature);
                // The length is re-read after the geometry is replaced, so the Laenge column
                // matches the new shape.
                feature.DataRow[m_bezeichnungLaenge] = linie.Laenge;


            }

            if (e.PropertyName == nameof(linie.NameEndpunkt))
            {
                feature.DataRow[m_bezeichnungNameEndpunkt] = linie.NameEndpunkt;
            }

            if (!IgnoreApplyScheme)
            {
                ApplyScheme();
            }
        }

        private void ChangeGeometrie(IZuordnungslinie linie, IFeature feature)
        {

            if (feature != null)
            {
                // The feature's geometry is replaced, not edited in place, and the layer is
                // refreshed so the map redraws the moved line.
                feature.Geometry = (Geometry)linie.Geometry;
                Refresh();
            }
        }

        /// <summary>
        /// Event handler for the the query menu item in the context menu shown when selecting the layer in the Map Layers panel.
        /// </summary>
        /// <param name="sender">The control from which the event was raised.</param>
        /// <param name="arsg">Data for the event.</param>
        private void MenuHandler_FeatureTable(object sender, System.EventArgs arsg)
        {
            var frm = new FrmFeatureTable() { FeatureSet = featureSet, LayerName = Name };
            frm.Icon = m_layerManager.Icon;
            frm.Show();
        }
           
        
        private void SetDefaultSymbology()
        {
            // Existing categories are cleared first so that the single category added below
            // becomes Categories[0], which SelectionAndFilter relies on.
            layer.Symbology.ClearCategories();
            // The cast holds because the layer was created as a MapLineLayer.
            var ls = (LineScheme)layer.Symbology;

            AddSymbolizerAndCategory(ls, Color.Black, 2.0, Properties.Resources.VerbindungslinieBauwerk);
            
            layer.ApplyScheme(ls);
        }

        private void AddSymbolizerAndCategory(LineScheme lineScheme, Color color, double width, string legendText)
        {

            var symbolizer = CreateSymbolizer(color, width, DashStyle.Dot);
            // The same symbolizer is used as both the layer symbolizer and the category
            // symbolizer, so both draw the same dotted style.
            layer.Symbolizer = symbolizer;
            var lineCategorie = new LineCategory(symbolizer) {LegendText = legendText};
            lineScheme.AddCategory(lineCategorie);
            
            // The category must already be in the scheme at this point, because SelectionAndFilter
            // sets the filter on Categories[0].
            SelectionAndFilter(Layer, Color.Black, width);
        }

        public void SelectionAndFilter(IFeatureLayer layer, Color farbe, double width)
        {
            // SelectionSymbolizer
            var selectionSymbolizer = new LineSymbolizer(farbe, Color.Turquoise, width + 4, DashStyle.Dot, LineCap.Flat);
            // The selection line is 4 units wider than the normal one, for example 6 for the
            // default width 2.0, so it shows around the dotted line.
            layer.SelectionSymbolizer = selectionSymbolizer;

            // FilterExpression
            if (layer.Symbology is LineScheme scheme)
            {
                if (scheme.Categories[0] is LineCategory lineCategoryVz)
                {
                    // Only the first category gets the Visible filter; a line whose Visible column
                    // is false is not drawn by it.
                    lineCategoryVz.FilterExpression = "[" + m_bezeichnungVisible + "] = true";
                }
            }
        }

        private LineSymbolizer CreateSymbolizer(Color farbe, double width, DashStyle dashStyle)
        {
            var cs = new CartographicStroke(farbe) { Width = width, StartCap = LineCap.Flat, EndCap = LineCap.Flat, DashStyle = dashStyle };
            var ld = new LineDecoration();
            // One vertical-line symbol of size 17 is added as a tick on the line.
            ld.Symbol.Symbols.Add(new SimpleSymbol { Color = farbe, Opacity = 1.0f, PointShape = PointShape.Vertical_Line, UseOutline = false, Size = new Size2D(17, 17) });
            // The tick is placed at 50%, the line's midpoint. It turns with the line's direction
            // and is flipped as the flags below set.
            ld.PercentualPosition = 50;
            ld.NumSymbols = 1;
            ld.RotateWithLine = true;
            ld.FlipFirst = true;
            ld.FlipAll = true;
            cs.Decorations.Add(ld);
            cs.Width = width;
            cs.DashStyle = dashStyle;


            return new LineSymbolizer(new ICartographicStroke[] { cs });
        }
    }
}
