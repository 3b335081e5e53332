// Part of the DotSpatial.Symbology stand-in: layers, groups, the frame they sit in, context menu
// items, and the feature layer with its scheme, drawn states and selection.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DotSpatial.Data;
using NetTopologySuite.Geometries;
using Point = System.Drawing.Point;
using SelectionMode = DotSpatial.Data.SelectionMode;

namespace DotSpatial.Symbology
{
    public enum DynamicVisibilityMode
    {
        ZoomedIn,
        ZoomedOut
    }

    /// <summary>The frame (map view) that holds layers.</summary>
    public interface IFrame
    {
        Extent ViewExtents { get; set; }
        bool RemoveLayer(ILayer layer);
        void Invalidate();
    }

    public interface ILayer : IDisposable
    {
        string LegendText { get; set; }
        bool IsVisible { get; set; }
        bool IsSelected { get; set; }
        bool SelectionEnabled { get; set; }
        IFrame MapFrame { get; set; }
        Extent Extent { get; }
        bool UseDynamicVisibility { get; set; }
        double DynamicVisibilityWidth { get; set; }
        DynamicVisibilityMode DynamicVisibilityMode { get; set; }
        List<SymbologyMenuItem> ContextMenuItems { get; set; }
        /// <summary>Whether the layer shows in the legend.</summary>
        bool LegendItemVisible { get; set; }
        bool LegendTextReadOnly { get; set; }
        /// <summary>The legend's check box: the layer's visibility.</summary>
        bool Checked { get; set; }
        event EventHandler VisibleChanged;
        /// <summary>Raised when the layer is removed through its context menu.</summary>
        event EventHandler RemoveItem;
        /// <summary>Raised when the layer's symbology or settings changed.</summary>
        event EventHandler ItemChanged;
        bool VisibleAtExtent(Extent extent);
        /// <summary>The coordinate system the layer's data is in.</summary>
        DotSpatial.Projections.ProjectionInfo Projection { get; set; }
        /// <summary>Asks the frame to draw the layer again (all of it, or the region of the extent).</summary>
        void Invalidate();
        void Invalidate(Extent region);
    }

    public interface IGroup : ILayer, IList<ILayer>
    {
        /// <summary>The group's layers (the group itself).</summary>
        IList<ILayer> Layers { get; }
        event EventHandler<LayerEventArgs> LayerRemoved;
    }

    public class LayerEventArgs : EventArgs
    {
        public LayerEventArgs(ILayer layer) { Layer = layer; }
        public ILayer Layer { get; }
    }

    public class SymbologyMenuItem
    {
        public SymbologyMenuItem(string name, EventHandler clickHandler)
        {
            Name = name;
            ClickHandler = clickHandler;
        }

        public SymbologyMenuItem(string name, params SymbologyMenuItem[] items)
        {
            Name = name;
            MenuItems = items.ToList();
        }

        public string Name { get; set; }
        public Image Image { get; set; }
        public EventHandler ClickHandler { get; set; }
        public List<SymbologyMenuItem> MenuItems { get; set; } = new List<SymbologyMenuItem>();
    }

    public abstract class Layer : ILayer
    {
        private bool isVisible = true;

        public string LegendText { get; set; }

        public bool IsVisible
        {
            get => isVisible;
            set
            {
                if (isVisible == value) return;
                isVisible = value;
                VisibleChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool IsSelected { get; set; }
        public bool SelectionEnabled { get; set; } = true;
        public IFrame MapFrame { get; set; }
        public abstract Extent Extent { get; }
        public bool UseDynamicVisibility { get; set; }
        public double DynamicVisibilityWidth { get; set; }
        public DynamicVisibilityMode DynamicVisibilityMode { get; set; }
        public List<SymbologyMenuItem> ContextMenuItems { get; set; } = new List<SymbologyMenuItem>();
        public bool LegendItemVisible { get; set; } = true;
        public bool LegendTextReadOnly { get; set; }
        public bool Checked { get => IsVisible; set => IsVisible = value; }
        public virtual DotSpatial.Projections.ProjectionInfo Projection { get; set; }
        public void Invalidate() => MapFrame?.Invalidate();
        public void Invalidate(Extent region) => MapFrame?.Invalidate();
        public event EventHandler VisibleChanged;
        public event EventHandler RemoveItem;
        public event EventHandler ItemChanged;

        protected void OnRemoveItem() => RemoveItem?.Invoke(this, EventArgs.Empty);

        protected void OnItemChanged() => ItemChanged?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// Visible, and (with dynamic visibility) the extent narrower than the limit when shown
        /// zoomed in, or wider when shown zoomed out.
        /// </summary>
        public bool VisibleAtExtent(Extent extent)
        {
            if (!IsVisible) return false;
            if (!UseDynamicVisibility || extent == null) return true;
            return DynamicVisibilityMode == DynamicVisibilityMode.ZoomedIn
                ? extent.Width < DynamicVisibilityWidth
                : extent.Width > DynamicVisibilityWidth;
        }

        public virtual void Dispose()
        {
            MapFrame = null;
        }
    }

    /// <summary>How one feature is drawn: its category, and whether it is selected.</summary>
    public class DrawnState
    {
        public IFeatureCategory SchemeCategory { get; set; }
        public bool IsSelected { get; set; }
        public bool IsVisible { get; set; } = true;
    }

    public class DrawingFilter
    {
        public Dictionary<IFeature, DrawnState> DrawnStates { get; } = new Dictionary<IFeature, DrawnState>();
    }

    public interface ISelection : ICollection<IFeature>
    {
        IFeatureSet ToFeatureSet();
        List<IFeature> ToFeatureList();
    }

    /// <summary>The selected features of a layer, in the order of the layer's features.</summary>
    public class Selection : ISelection
    {
        private readonly FeatureLayer layer;

        public Selection(FeatureLayer layer) { this.layer = layer; }

        private IEnumerable<IFeature> Items => layer.DataSet.Features.Where(f => layer.DrawingFilter.DrawnStates.TryGetValue(f, out DrawnState s) && s.IsSelected);

        public int Count => Items.Count();
        public bool IsReadOnly => false;

        public void Add(IFeature item) => layer.State(item).IsSelected = true;
        public bool Remove(IFeature item) => layer.DrawingFilter.DrawnStates.TryGetValue(item, out DrawnState s) && s.IsSelected && !(s.IsSelected = false);
        public void Clear() { foreach (DrawnState s in layer.DrawingFilter.DrawnStates.Values) s.IsSelected = false; }
        public bool Contains(IFeature item) => Items.Contains(item);
        public void CopyTo(IFeature[] array, int arrayIndex) => Items.ToList().CopyTo(array, arrayIndex);
        public IEnumerator<IFeature> GetEnumerator() => Items.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        public List<IFeature> ToFeatureList() => Items.ToList();

        /// <summary>A new feature set of copies of the selected features with their attributes.</summary>
        public IFeatureSet ToFeatureSet()
        {
            IFeatureSet source = layer.DataSet;
            var result = new FeatureSet(source.FeatureType) { Projection = source.Projection, DataTable = source.DataTable.Clone() };
            foreach (IFeature feature in Items.ToList())
            {
                IFeature copy = result.AddFeature(feature.Geometry.Copy());
                copy.DataRow.ItemArray = feature.DataRow.ItemArray;
            }
            return result;
        }
    }

    public interface IFeatureLayer : ILayer
    {
        IFeatureSet DataSet { get; }
        IFeatureScheme Symbology { get; set; }
        IFeatureSymbolizer Symbolizer { get; set; }
        IFeatureSymbolizer SelectionSymbolizer { get; set; }
        ILabelLayer LabelLayer { get; set; }
        bool ShowLabels { get; set; }
        ISelection Selection { get; }
        bool EditMode { get; set; }
        DrawingFilter DrawingFilter { get; }
        void ApplyScheme(IFeatureScheme scheme);
        void AssignFastDrawnStates();
        void RemoveFeaturesAt(IEnumerable<int> indices);
        void SelectAll();
        void UnSelectAll();
        bool Select(Envelope tolerant, Envelope strict, SelectionMode mode, out Envelope affectedArea);
        bool InvertSelection(Envelope tolerant, Envelope strict, SelectionMode mode, out Envelope affectedArea);
        IEnumerable<DataRow> Select(string filterExpression);
    }

    /// <summary>
    /// A layer of a feature set. Each feature is drawn by the last category of the scheme whose
    /// filter expression it meets (DataTable.Select syntax); a feature no category takes is not drawn.
    /// </summary>
    public class FeatureLayer : Layer, IFeatureLayer
    {
        private IFeatureScheme symbology;
        private ILabelLayer labelLayer;

        public FeatureLayer(IFeatureSet featureSet, IFeatureScheme scheme)
        {
            DataSet = featureSet;
            symbology = scheme;
            Selection = new Selection(this);
            LegendText = featureSet.Name;
            ContextMenuItems = CreateContextMenu();
            AssignFastDrawnStates();
        }

        public IFeatureSet DataSet { get; }
        public override Extent Extent => DataSet.Extent;
        public override DotSpatial.Projections.ProjectionInfo Projection { get => DataSet.Projection; set => DataSet.Projection = value; }
        public DrawingFilter DrawingFilter { get; } = new DrawingFilter();
        public ISelection Selection { get; }
        public bool EditMode { get; set; }
        public bool ShowLabels { get; set; }

        public IFeatureScheme Symbology
        {
            get => symbology;
            set
            {
                symbology = value;
                ApplyScheme(value);
            }
        }

        public ILabelLayer LabelLayer
        {
            get => labelLayer;
            set
            {
                labelLayer = value;
                if (value != null) value.FeatureLayer = this;
            }
        }

        /// <summary>The symbolizer of the scheme's first category; setting it restyles that category.</summary>
        public IFeatureSymbolizer Symbolizer
        {
            get => Symbology?.GetCategories().FirstOrDefault()?.GetSymbolizer();
            set => SetFirstCategory(value, selection: false);
        }

        public IFeatureSymbolizer SelectionSymbolizer
        {
            get => Symbology?.GetCategories().FirstOrDefault()?.GetSelectionSymbolizer();
            set => SetFirstCategory(value, selection: true);
        }

        private void SetFirstCategory(IFeatureSymbolizer value, bool selection)
        {
            IFeatureCategory category = Symbology.GetCategories().FirstOrDefault();
            if (category == null) return;
            var property = category.GetType().GetProperty(selection ? "SelectionSymbolizer" : "Symbolizer");
            property.SetValue(category, value);
        }

        public IEnumerable<DataRow> Select(string filterExpression)
        {
            if (string.IsNullOrWhiteSpace(filterExpression)) return DataSet.DataTable.Rows.Cast<DataRow>();
            try
            {
                return DataSet.DataTable.Select(filterExpression);
            }
            catch (Exception ex) when (ex is EvaluateException || ex is SyntaxErrorException || ex is InvalidCastException || ex is ArgumentException)
            {
                return Enumerable.Empty<DataRow>();
            }
        }

        public void ApplyScheme(IFeatureScheme scheme)
        {
            if (scheme != null && !ReferenceEquals(scheme, symbology)) symbology = scheme;
            AssignFastDrawnStates();
        }

        /// <summary>Gives each feature the category that draws it, keeping its selection.</summary>
        public void AssignFastDrawnStates()
        {
            var byRow = new Dictionary<DataRow, IFeatureCategory>();
            foreach (IFeatureCategory category in symbology?.GetCategories() ?? Enumerable.Empty<IFeatureCategory>())
            {
                foreach (DataRow row in Select(category.FilterExpression)) byRow[row] = category;
            }
            var old = DrawingFilter.DrawnStates.ToDictionary(p => p.Key, p => p.Value);
            DrawingFilter.DrawnStates.Clear();
            foreach (IFeature feature in DataSet.Features)
            {
                byRow.TryGetValue(feature.DataRow, out IFeatureCategory category);
                DrawingFilter.DrawnStates[feature] = new DrawnState
                {
                    SchemeCategory = category,
                    IsVisible = category != null,
                    IsSelected = old.TryGetValue(feature, out DrawnState s) && s.IsSelected
                };
            }
        }

        internal DrawnState State(IFeature feature)
        {
            if (!DrawingFilter.DrawnStates.TryGetValue(feature, out DrawnState state))
            {
                DrawingFilter.DrawnStates[feature] = state = new DrawnState();
            }
            return state;
        }

        public void RemoveFeaturesAt(IEnumerable<int> indices)
        {
            foreach (int i in indices) DrawingFilter.DrawnStates.Remove(DataSet.Features[i]);
            DataSet.RemoveShapesAt(indices);
        }

        public void SelectAll()
        {
            foreach (IFeature feature in DataSet.Features) State(feature).IsSelected = true;
        }

        public void UnSelectAll() => Selection.Clear();

        /// <summary>Features met by the box (polygons by the exact box in moderate mode) become selected.</summary>
        public bool Select(Envelope tolerant, Envelope strict, SelectionMode mode, out Envelope affectedArea)
        {
            return Hit(tolerant, strict, mode, out affectedArea, state => state.IsSelected = true);
        }

        public bool InvertSelection(Envelope tolerant, Envelope strict, SelectionMode mode, out Envelope affectedArea)
        {
            return Hit(tolerant, strict, mode, out affectedArea, state => state.IsSelected = !state.IsSelected);
        }

        private bool Hit(Envelope tolerant, Envelope strict, SelectionMode mode, out Envelope affectedArea, Action<DrawnState> change)
        {
            affectedArea = new Envelope();
            if (!SelectionEnabled || !IsVisible) return false;
            Envelope box = mode == SelectionMode.ModerateSelection && DataSet.FeatureType == FeatureType.Polygon ? strict : tolerant;
            Geometry region = new GeometryFactory().ToGeometry(box);
            bool any = false;
            foreach (IFeature feature in DataSet.Features)
            {
                DrawnState state = State(feature);
                if (!state.IsVisible || feature.Geometry == null || (state.SchemeCategory != null && !state.SchemeCategory.SelectionEnabled)) continue;
                bool hit = mode == SelectionMode.IntersectsExtent ? feature.Geometry.EnvelopeInternal.Intersects(box)
                    : mode == SelectionMode.Contains ? region.Contains(feature.Geometry)
                    : region.Intersects(feature.Geometry);
                if (!hit) continue;
                change(state);
                affectedArea.ExpandToInclude(feature.Geometry.EnvelopeInternal);
                any = true;
            }
            return any;
        }

        private List<SymbologyMenuItem> CreateContextMenu()
        {
            return new List<SymbologyMenuItem>
            {
                new SymbologyMenuItem("Layer entfernen", RemoveLayerClick),
                new SymbologyMenuItem("Auf Layer zoomen", ZoomToLayerClick),
                new SymbologyMenuItem("Sichtbarkeit", new SymbologyMenuItem("Nur bis zur aktuellen Breite zeigen", SetDynamicVisibilityClick),
                    new SymbologyMenuItem("Immer zeigen", RemoveDynamicVisibilityClick)),
                new SymbologyMenuItem("Attributtabelle", AttributeTableClick),
                new SymbologyMenuItem("Beschriftung", new SymbologyMenuItem("Beschriftung ein/aus", LabelSetupClick),
                    new SymbologyMenuItem("Beschriftung nur bis zur aktuellen Breite", LabelExtentsClick)),
                new SymbologyMenuItem("Auswahl", new SymbologyMenuItem("Auf Auswahl zoomen", ZoomToSelectedClick),
                    new SymbologyMenuItem("Alles auswählen", SelectAllClick), new SymbologyMenuItem("Auswahl aufheben", ClearSelectionClick)),
                new SymbologyMenuItem("Eigenschaften", PropertiesClick),
                new SymbologyMenuItem("Daten", new SymbologyMenuItem("Als Shapedatei exportieren", ExportDataClick)),
            };
        }

        private void AttributeTableClick(object sender, EventArgs e)
        {
            var form = new Form { Text = LegendText, Width = 600, Height = 400 };
            form.Controls.Add(new DataGridView { Dock = DockStyle.Fill, DataSource = DataSet.DataTable, ReadOnly = true });
            form.Show();
        }

        private void RemoveLayerClick(object sender, EventArgs e)
        {
            MapFrame?.RemoveLayer(this);
            OnRemoveItem();
        }

        private void ZoomToLayerClick(object sender, EventArgs e)
        {
            if (MapFrame != null && !Extent.IsEmpty()) MapFrame.ViewExtents = Extent.Copy();
        }

        private void SetDynamicVisibilityClick(object sender, EventArgs e)
        {
            if (MapFrame == null) return;
            UseDynamicVisibility = true;
            DynamicVisibilityMode = DynamicVisibilityMode.ZoomedIn;
            DynamicVisibilityWidth = MapFrame.ViewExtents.Width;
        }

        private void RemoveDynamicVisibilityClick(object sender, EventArgs e) => UseDynamicVisibility = false;

        private void ZoomToSelectedClick(object sender, EventArgs e)
        {
            var env = new Envelope();
            foreach (IFeature feature in Selection) env.ExpandToInclude(feature.Geometry.EnvelopeInternal);
            if (MapFrame != null && !env.IsNull) MapFrame.ViewExtents = new Extent(env);
        }

        private void SelectAllClick(object sender, EventArgs e) { SelectAll(); MapFrame?.Invalidate(); }

        private void ClearSelectionClick(object sender, EventArgs e) { UnSelectAll(); MapFrame?.Invalidate(); }

        private void ExportDataClick(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = "Shapedatei (*.shp)|*.shp" })
            {
                if (dialog.ShowDialog() == DialogResult.OK) DataSet.SaveAs(dialog.FileName, true);
            }
        }

        private void LabelSetupClick(object sender, EventArgs e)
        {
            ShowLabels = !ShowLabels;
            MapFrame?.Invalidate();
        }

        private void LabelExtentsClick(object sender, EventArgs e)
        {
            if (LabelLayer == null || MapFrame == null) return;
            LabelLayer.UseDynamicVisibility = true;
            LabelLayer.DynamicVisibilityMode = DynamicVisibilityMode.ZoomedIn;
            LabelLayer.DynamicVisibilityWidth = MapFrame.ViewExtents.Width;
        }

        private void PropertiesClick(object sender, EventArgs e)
        {
            using (var form = new Form { Text = LegendText, Width = 400, Height = 500 })
            {
                form.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = this });
                form.ShowDialog();
            }
        }

        public override void Dispose()
        {
            DrawingFilter.DrawnStates.Clear();
            base.Dispose();
        }
    }

    /// <summary>Small geometry helpers of the symbology.</summary>
    public static class Opp
    {
        /// <summary>The rectangle spanned by two corner points in any order.</summary>
        public static Rectangle RectangleFromPoints(Point a, Point b)
        {
            return new Rectangle(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Abs(a.X - b.X), Math.Abs(a.Y - b.Y));
        }
    }
}
