/*
 * Draws a Laengsschnitt on a WPF Canvas by acting as the drawing adapter for an
 * EvdaniaLaengsschnittCreator, which is built from the Laengsschnitt and Katalog dependency
 * properties and attached to this canvas. Rebuilding is driven by layout: MeasureOverride calls
 * BuildVisuals when the _needsRebuild flag is set or the size moved by more than one pixel, and
 * BuildVisuals clears the drawn children and asks the creator to redraw. The Draw methods then add
 * Line, Polyline, Ellipse, TextBlock and TextBox elements as direct children, with Y flipped
 * against the Laengsschnitt extents. Editable text boxes are cached by entity and property name
 * and survive rebuilds, while edge and node PropertyChanged events, the size guard and the flags
 * _building, _inLayoutPass and _invalidatePending decide when the next rebuild happens.
 * Entity-tagged shapes support click, Ctrl+click, Ctrl+A and Escape selection, reported through
 * SelectElementsCommand, and a right-click menu that runs ObjektdialogCommand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Reflection;
using CommunityToolkit.Mvvm.Input;
using Syncfusion.Windows.Shared;

namespace Evdania.Laengsschnitt.Export;

/// <summary>
/// A canvas class that creates Laengsschnitt visuals.
/// </summary>
public class LaengsschnittCanvas : Canvas, IEvdaniaLaengsschnittDrawingAdapter, IDisposable
{
    #region Dependency Properties

    /// <summary>
    /// Laengsschnitt, Katalog and NoSchriftband share PropertyChangedCallback, so changing any of
    /// the three recreates or reattaches the creator and forces a rebuild.
    /// </summary>
    public static readonly DependencyProperty LaengsschnittProperty = DependencyProperty.Register(nameof(Laengsschnitt),
        typeof(GipsLaengsschnittDO), typeof(LaengsschnittCanvas),
        new FrameworkPropertyMetadata(PropertyChangedCallback));

    /// <summary>
    /// The creator is only recreated once both Katalog and Laengsschnitt are non-null, so setting
    /// Katalog alone draws nothing new.
    /// </summary>
    public static readonly DependencyProperty KatalogProperty = DependencyProperty.Register(nameof(Katalog),
        typeof(Katalogdefinition), typeof(LaengsschnittCanvas), new FrameworkPropertyMetadata(PropertyChangedCallback));

    /// <summary>
    /// Inverted before use: BuildVisuals passes !NoSchriftband to CreateLaengsschnitt, so the
    /// default false requests the Schriftband.
    /// </summary>
    public static readonly DependencyProperty NoSchriftbandProperty = DependencyProperty.Register(nameof(NoSchriftband),
        typeof(bool), typeof(LaengsschnittCanvas), new FrameworkPropertyMetadata(PropertyChangedCallback));
    
    /// <summary>
    /// Has no change callback; its current value is read each time a context menu item is created,
    /// and it receives a parameter of the form "TypeName;Name".
    /// </summary>
    public static readonly DependencyProperty ObjektdialogCommandProperty = DependencyProperty.Register(nameof(ObjektdialogCommand),
        typeof(ICommand), typeof(LaengsschnittCanvas));
    
    /// <summary>
    /// Executed with SelectedObjects after every single select or deselect, so clearing a selection
    /// of three shapes executes it three times.
    /// </summary>
    public static readonly DependencyProperty SelectElementsCommandProperty = DependencyProperty.Register(nameof(SelectElementsCommand),
        typeof(ICommand), typeof(LaengsschnittCanvas));
    
    private ICommand _exportCommand;
    private ICommand _printCommand;
    private DispatcherTimer _resizeTimer;

    #endregion
    #region IEvdaniaLaengsschnittDrawingAdapter Properties

    /// <summary>
    /// Each access returns a new CanvasMeasureAdapter instance.
    /// </summary>
    public IEvdaniaLaengsschnittMeasureAdapter MeasureAdapter => new CanvasMeasureAdapter();
    public string DisplayName => "WPF Canvas";
    public bool IsDefault => true;

    public ICommand ExportCommand => _exportCommand ?? new RelayCommand(Export);

    private void Export()
    {
    }

    public ICommand PrintCommand => _printCommand ?? new RelayCommand(Print);

    private void Print()
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// The Laengsschnitt object to draw for this canvas.
    /// </summary>
    public GipsLaengsschnittDO Laengsschnitt
    {
        get => (GipsLaengsschnittDO)GetValue(LaengsschnittProperty);
        set => SetValue(LaengsschnittProperty, value);
    }

    /// <summary>
    /// The catalog to be used when drawing the Laengsschnitt.
    /// </summary>
    public Katalogdefinition Katalog
    {
        get => (Katalogdefinition)GetValue(KatalogProperty);
        set => SetValue(KatalogProperty, value);
    }

    public bool NoSchriftband
    {
        get => (bool)GetValue(NoSchriftbandProperty);
        set => SetValue(NoSchriftbandProperty, value);
    }

    public ICommand ObjektdialogCommand
    {
        get => (ICommand)GetValue(ObjektdialogCommandProperty);
        set => SetValue(ObjektdialogCommandProperty, value);
    }

    public ICommand SelectElementsCommand
    {
        get => (ICommand)GetValue(SelectElementsCommandProperty);
        set => SetValue(SelectElementsCommandProperty, value);
    }

    /// <summary>
    /// Replaced only when both Laengsschnitt and Katalog are set; if either becomes null the
    /// previous creator is kept and attached again.
    /// </summary>
    private EvdaniaLaengsschnittCreator LaengsschnittCreator { get; set; }

    #endregion

    /// <summary>
    /// Static because dependency property metadata needs a static callback; it forwards to the
    /// instance that owns the property.
    /// </summary>
    private static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((LaengsschnittCanvas)d).OnLaengsschnittPropertyChanged(e.NewValue);
    }

    /// <summary>
    /// Clearing the cached bound controls before Invalidate makes the next build create fresh text
    /// boxes for the new model instead of reusing boxes bound to old entities.
    /// </summary>
    private void OnLaengsschnittPropertyChanged(object eNewValue)
    {
        if (Laengsschnitt is not null && Katalog is not null)
        {
            LaengsschnittCreator = new EvdaniaLaengsschnittCreator(Laengsschnitt, Katalog);
        }

        LaengsschnittCreator?.AttachAdapter(this);

        ClearBoundControls();
        Invalidate();
    }

    /// <summary>
    /// Removes each cached input control from Children as well as from the dictionary, because
    /// ClearLaengsschnittPfadOnly deliberately leaves text boxes in place.
    /// </summary>
    private void ClearBoundControls()
    {
        foreach (var uiElement in _boundControls.Values)
        {
            Children.Remove(uiElement);
        }
        _boundControls.Clear();
    }

    /// <summary>
    /// Set in Setup; its Height is the reference for InvertY, e.g. with a height of 500 a document
    /// Y of 120 is placed at canvas Y 380.
    /// </summary>
    private Rect LaengsschnittExtents { get; set; }

    // Highlight brush for active input controls
    private readonly SolidColorBrush ActiveTextHighlightBrush = new(Color.FromRgb(0xFF, 0xFF, 0xC0));

    // Set when the visuals must be rebuilt on the next measure pass
    private bool _needsRebuild = true;

    // Track bound controls by entity and property name
    private readonly Dictionary<(EvdaniaObjektDO entity, string propertyName), FrameworkElement> _boundControls = new();

    // Track subscribed entities to avoid duplicate subscriptions
    private readonly HashSet<EvdaniaObjektDO> _subscribedEntities = [];

    // Selection support: keep selected shapes
    private readonly HashSet<Shape> _selectedShapes = [];

    // Cache for frozen brushes
    private readonly Dictionary<Color, SolidColorBrush> _brushCache = [];

    private readonly Brush GridBrush = Brushes.LightGray;

    /// <summary>
    /// The transparent, non-null background makes empty areas of the canvas hit-testable, and
    /// Focusable lets KeyDown deliver Escape and Ctrl+A after the left-click handler calls Focus().
    /// </summary>
    public LaengsschnittCanvas()
    {
        Background = Brushes.Transparent;
        Focusable = true;

        PreviewMouseRightButtonDown += Canvas_PreviewMouseRightButtonDown;
        PreviewMouseLeftButtonDown += Canvas_PreviewMouseLeftButtonDown;

        KeyDown += Canvas_KeyDown;

        // Unsubscribe when the control is unloaded
        Unloaded += LaengsschnittCanvas_Unloaded;

        SizeChanged += LaengsschnittCanvas_SizeChanged;
    }

    // Treat size changes as a rebuild trigger
    private void LaengsschnittCanvas_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        // Zero-sized notifications are ignored, and a one-pixel tolerance avoids rebuilds from
        // rounding, e.g. 800 to 800.6 wide keeps the visuals while 800 to 802 rebuilds them.
        if (e.NewSize is { Width: > 0, Height: > 0 })
        {
            if (Math.Abs(e.NewSize.Width - _lastBuiltWidth) > 1.0 ||
                Math.Abs(e.NewSize.Height - _lastBuiltHeight) > 1.0)
            {
                _needsRebuild = true;
                InvalidateMeasure();
            }
        }
    }

    /// <summary>
    /// Unloading only unsubscribes the entity handlers; they are added again the next time Setup
    /// runs.
    /// </summary>
    private void LaengsschnittCanvas_Unloaded(object sender, RoutedEventArgs e)
    {
        Dispose();
    }

    /// <summary>
    /// Returning early for text boxes leaves the click to the input control and the selection
    /// unchanged.
    /// </summary>
    private void Canvas_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        // If the original source was inside a TextBox, ignore the click so TextBox can get focus
        if (e.OriginalSource is TextBox || e.OriginalSource is DoubleTextBox)
        {
            return;
        }

        Focus();

        Point p = e.GetPosition(this);
        // The first hit is the topmost shape, because the WPF hit test reports results from the
        // top of the z-order downward.
        var allHits = HitTestShapesWithTolerance(this, p);
        if (allHits.Count > 0)
        {
            Shape s = allHits[0];
            // Ctrl+click adds or removes one shape and keeps the rest of the selection.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                ToggleShapeSelection(s);
            }
            else
            {
                // A plain click replaces the selection; if the hit shape has no ObjectTag,
                // SelectShape ignores it and the result is an empty selection.
                ClearSelection();
                SelectShape(s);
            }
        }
        else
        {
            // Clear if clicked empty space
            ClearSelection();
        }
    }

    private void Canvas_KeyDown(object sender, KeyEventArgs e)
    {
        switch (e.Key)
        {
            case Key.Escape:
                ClearSelection();
                e.Handled = true;
                break;
            // The guard needs exactly Control, so Ctrl+Shift+A does not select all shapes.
            case Key.A when Keyboard.Modifiers == ModifierKeys.Control:
                SelectAllShapes();
                e.Handled = true;
                break;
        }
    }

    /// <summary>
    /// Uses a circular hit area instead of a point so that one-pixel lines can be hit; every Shape
    /// within the radius is collected once, in hit order, while other visuals such as TextBlocks
    /// are skipped.
    /// </summary>
    private static IReadOnlyList<Shape> HitTestShapesWithTolerance(Visual root, Point p, double radiusPx = 6.0)
    {
        var hits = new List<Shape>();

        // The circle is centred on the mouse point, giving a 12-pixel-wide hit area with the
        // default radius of 6.
        var hitGeom = new EllipseGeometry(p, radiusPx, radiusPx);

        // With a null filter, every visual under root is tested.
        VisualTreeHelper.HitTest(
            root,
            null,
            result =>
            {
                if (result.VisualHit is Shape shape && !hits.Contains(shape))
                {
                    hits.Add(shape);
                }

                // Keep going so we collect ALL hit shapes
                return HitTestResultBehavior.Continue;
            },
            new GeometryHitTestParameters(hitGeom)
        );

        return hits;
    }

    private FrameworkElement _selected;
    private Point _start;
    private Point _origPos;

    /// <summary>
    /// Builds a menu from all tagged shapes under the cursor, not only the topmost, and opens it
    /// only if at least one item was added.
    /// </summary>
    private void Canvas_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
    {
        if (e.ChangedButton != MouseButton.Right)
        {
            return;
        }

        _start = e.GetPosition(this);
        var allHits = HitTestShapesWithTolerance(this, _start);
        if (allHits.Count == 0)
        {
            return;
        }

        var ctxMenu = new ContextMenu();

        // Distinct relies on ObjectTag equality, so a line and a polyline tagged with the same
        // entity instance produce one menu item.
        foreach (var tag in allHits
                     .Where(s => s.Tag is ObjectTag)
                     .Select(s => s.Tag as ObjectTag)
                     .Distinct())
        {
            ctxMenu.Items.Add(CreateContextMenuItem(tag));
        }
        ctxMenu.PlacementTarget = this;
        // MousePoint opens the menu at the cursor rather than relative to the canvas.
        ctxMenu.Placement = PlacementMode.MousePoint;
        if (ctxMenu.Items.Count > 0)
        {
            ctxMenu.IsOpen = true;
        }
    }

    /// <summary>
    /// The parameter joins the runtime type name and the entity name, e.g. a KnotenDO named N1
    /// gives "KnotenDO;N1"; the header combines the Objektdialog resource, the display name and the
    /// name.
    /// </summary>
    private MenuItem CreateContextMenuItem(ObjectTag ot)
    {
        if (ot is null || ot.Objekt is null)
        {
            return null;
        }
        return new MenuItem
        {
            Header = $"{Properties.Resources.Objektdialog} {ot.Objekt.GetDisplayName(null)} {ot.Objekt.Name}",
            Command = ObjektdialogCommand,
            CommandParameter = ot.Objekt.GetType().Name + ";" + ot.Objekt.Name
        };
    }

    /// <summary>
    /// Attached to a shape's Tag to link it to its model entity and, for lines from DrawLine, the
    /// PropertyInfo passed with it; only shapes carrying one can be selected or appear in the
    /// context menu.
    /// </summary>
    private class ObjectTag : IEquatable<ObjectTag>
    {
        public EvdaniaObjektDO Objekt { get; set; }
        public PropertyInfo PropInfo { get; set; }

        public bool Equals(ObjectTag obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            // Tags count as equal when their entities have the same Name, and two tags whose
            // Objekt is null are equal.
            return obj.Objekt?.Name == Objekt?.Name;
        }

        public override bool Equals(object obj)
        {
            return obj is ObjectTag other && Equals(other);
        }

        public override int GetHashCode()
        {
            // Hashes the entity instance, so tags sharing one entity instance always land in the
            // same hash bucket.
            return Objekt is null ? 0 : Objekt.GetHashCode();
        }
    }

    private void Canvas_MouseMove(object sender, MouseEventArgs e)
    {
        if (_selected is null || !IsMouseCaptured)
        {
            return;
        }

        Point pos = e.GetPosition(this);

        if (_selected is Line line)
        {
            var ot = line.Tag as ObjectTag;
            var direction = 0;
            if (pos.Y > line.Y1)
            {
                direction = 1;
            }

            if (pos.Y < line.Y2)
            {
                direction = -1;
            }

            var delta = line.Y1 - line.Y2;
            line.Y1 = pos.Y;
            line.Y2 = pos.Y - delta;

            // Let the entity know about the change
            var val = ot.PropInfo.GetValue(ot.Objekt);
            if (direction < 0)
            {
                ot.PropInfo.SetValue(ot.Objekt, (double)val + 0.01);
            }
            else if (direction > 0)
            {
                ot.PropInfo.SetValue(ot.Objekt, (double)val - 0.01);
            }
        }
    }

    private void Canvas_MouseUp(object sender, MouseButtonEventArgs e)
    {
        if (_selected is Line line)
        {
            var ot = line.Tag as ObjectTag;
            if (ot != null)
            {
                ot.Objekt.PropertyChanged += Entity_PropertyChanged;
            }
        }
        _selected = null;
        ReleaseMouseCapture();
    }

    #region Selection Methods

    /// <summary>
    /// Selection draws a stroke 3 thick, and deselection always sets the stroke thickness back to
    /// 1.0.
    /// </summary>
    private const double DefaultStrokeThickness = 1.0;
    private const double SelectionStrokeThickness = 3.0;

    // Select a single shape
    private void SelectShape(Shape shape)
    {
        if (shape is null || _selectedShapes.Contains(shape))
        {
            return;
        }

        if (shape.Tag is not ObjectTag)
        {
            return;
        }

        // Thicker stroke
        shape.StrokeThickness = SelectionStrokeThickness;

        _selectedShapes.Add(shape);

        OnSelectionChanged();
    }

    // Deselect a single shape
    private void DeselectShape(Shape shape)
    {
        // Ignored when the shape is not selected, so SelectElementsCommand runs only for real
        // changes.
        if (shape is null || !_selectedShapes.Contains(shape))
        {
            return;
        }

        // Restore stroke
        shape.StrokeThickness = DefaultStrokeThickness;

        _selectedShapes.Remove(shape);

        OnSelectionChanged();
    }

    // Toggle selection for a shape
    private void ToggleShapeSelection(Shape shape)
    {
        // Adds the shape if it is not selected and removes it if it is, each branch reporting its
        // change through OnSelectionChanged.
        if (_selectedShapes.Contains(shape))
        {
            DeselectShape(shape);
        }
        else
        {
            SelectShape(shape);
        }
    }

    // Clear all selections
    public void ClearSelection()
    {
        // Iterates over a copy because DeselectShape removes from _selectedShapes, and changing a
        // HashSet while enumerating it throws.
        foreach (var toDeselect in _selectedShapes.ToList())
        {
            DeselectShape(toDeselect);
        }
    }

    // Get all selected objects
    public IReadOnlyCollection<EvdaniaObjektDO> SelectedObjects => _selectedShapes
        .Select(shape => ((ObjectTag)shape.Tag).Objekt)
        .ToHashSet();

    private void OnSelectionChanged()
    {
        SelectElementsCommand?.Execute(SelectedObjects);
    }

    /// <summary>
    /// Only shapes that are direct children are considered, and each newly selected tagged shape
    /// executes SelectElementsCommand once.
    /// </summary>
    private void SelectAllShapes()
    {
        foreach (var child in Children)
        {
            if (child is Shape shape)
            {
                SelectShape(shape);
            }
        }
    }
    #endregion

    #region Imperative Construction & Layout

    /// <summary>
    /// True while BuildVisuals runs; MeasureOverride and Invalidate check it to avoid entering a
    /// rebuild recursively.
    /// </summary>
    private bool _building;
    /// <summary>
    /// Set during measure and arrange so that entity notifications raised by the layout itself
    /// cause no new rebuild.
    /// </summary>
    private bool _inLayoutPass;   // Prevent invalidation cascade during layout
    /// <summary>
    /// Records an invalidation that arrived while building or laying out, so that a rebuild is
    /// scheduled afterwards.
    /// </summary>
    private bool _invalidatePending; // Deferred invalidation while building/layout
    /// <summary>
    /// The two last-built sizes are compared with a one-pixel tolerance in SizeChanged and
    /// MeasureOverride.
    /// </summary>
    private double _lastBuiltWidth;  // Canvas layout width used for last build
    private double _lastBuiltHeight; // Canvas layout height used for last build

    // Track which bound controls are currently in use during this build pass
    private HashSet<(EvdaniaObjektDO entity, string propertyName)> _boundControlsInUse;

    /// <summary>
    /// Runs only when a rebuild is flagged and none is in progress; the flag is cleared before
    /// drawing so that any invalidation raised by the creator is caught as pending rather than
    /// lost.
    /// </summary>
    private void BuildVisuals(double width, double height)
    {
        if (_building || !_needsRebuild)
        {
            return;
        }

        try
        {
            _building = true;
            _needsRebuild = false;
            _invalidatePending = false;

            // Initialize tracking for this build pass
            _boundControlsInUse = [];

            // Clear selection (references soon-to-be new nodes)
            _selectedShapes.Clear();

            // Clear all previous visuals
            ClearLaengsschnittPfadOnly();

            // Rebuild (children added directly to this Canvas)
            LaengsschnittCreator?.CreateLaengsschnitt(width, height, true, !NoSchriftband);

            // Remove bound controls that are no longer in use
            RemoveUnusedBoundControls();

            _lastBuiltWidth = width;
            _lastBuiltHeight = height;
        }
        finally
        {
            _building = false;
            _boundControlsInUse = null;

            // A pending invalidation becomes a fresh rebuild, but it is queued on the dispatcher
            // at Render priority instead of invalidating measure from inside the current pass.
            if (_invalidatePending)
            {
                _needsRebuild = true;
                Dispatcher.BeginInvoke(DispatcherPriority.Render, new Action(() =>
                {
                    InvalidateMeasure();
                }));

            }
        }
    }

    /// <summary>
    /// Everything except TextBox-based inputs is removed, including the static TextBlocks, which
    /// are recreated on each build; cached inputs stay so that GetOrCreateBoundText can reuse them.
    /// </summary>
    private void ClearLaengsschnittPfadOnly()
    {
        // Remove only visual elements that are not bound inputs
        foreach (var child in Children.Cast<UIElement>().Where(child => !IsBoundInputControl(child)).ToList())
        {
            Children.Remove(child);
        }
    }

    private bool IsBoundInputControl(UIElement element)
    {
        // DoubleTextBox instances are stored in a TextBox variable in CreateBoundText, so both
        // types count as inputs here.
        return element is DoubleTextBox or TextBox;
    }

    /// <summary>
    /// Keys are collected into a list first because removing dictionary entries during enumeration
    /// throws; e.g. if an entity left the Pfad, its text box is not requested in this pass and is
    /// removed here.
    /// </summary>
    private void RemoveUnusedBoundControls()
    {
        var toRemove = _boundControls.Keys.Where(key => !_boundControlsInUse.Contains(key)).ToList();
        foreach (var key in toRemove)
        {
            if (_boundControls.TryGetValue(key, out var element))
            {
                Children.Remove(element);
                _boundControls.Remove(key);
            }
        }
    }

    /// <summary>
    /// Returning the previous size while building avoids a reentrant build if a child measure
    /// triggers layout.
    /// </summary>
    protected override Size MeasureOverride(Size availableSize)
    {
        // If currently building, skip measure to avoid reentrancy weirdness
        if (_building)
        {
            return _lastDesiredSize;
        }

        _inLayoutPass = true;
        try
        {
            // Size computation: prefer provided finite availableSize; else fall back to last content
            double width = !double.IsInfinity(availableSize.Width) && availableSize.Width > 0
                ? availableSize.Width
                : (ActualWidth > 0 ? ActualWidth : 800);
            double height = !double.IsInfinity(availableSize.Height) && availableSize.Height > 0
                ? availableSize.Height
                : (ActualHeight > 0 ? ActualHeight : 600);

            // Any change of more than one pixel against the last build forces a rebuild even
            // without an entity change.
            if (Math.Abs(width - _lastBuiltWidth) > 1.0 || Math.Abs(height - _lastBuiltHeight) > 1.0)
            {
                _needsRebuild = true;
            }

            // Rebuild synchronously because draw functions are invoked imperatively after creation
            BuildVisuals(width, height);

            // Measure children (using previous content extents if we didn't rebuild)
            double maxRight = 0;
            double maxBottom = 0;
            foreach (UIElement child in Children)
            {
                // Children are measured with unlimited space so that each reports its natural
                // size.
                child.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                var left = Canvas.GetLeft(child);
                // Lines and polylines never get Canvas.Left or Top, which read as NaN, so they are
                // placed at 0,0 and their own coordinates are already canvas positions.
                if (double.IsNaN(left))
                {
                    left = 0;
                }

                var top = Canvas.GetTop(child);
                if (double.IsNaN(top))
                {
                    top = 0;
                }

                maxRight = Math.Max(maxRight, left + child.DesiredSize.Width);
                maxBottom = Math.Max(maxBottom, top + child.DesiredSize.Height);
            }

            // In a direction with finite space the canvas takes all of it; in an unbounded
            // direction it reports the content extent, e.g. a maximum child right edge of 1240
            // gives a desired width of 1240.
            _lastDesiredSize = new Size(double.IsInfinity(availableSize.Width) ? maxRight : availableSize.Width,
                double.IsInfinity(availableSize.Height) ? maxBottom : availableSize.Height);

            return _lastDesiredSize;
        }
        finally
        {
            _inLayoutPass = false;
        }
    }

    // Track last measured size for stable MeasureOverride
    private Size _lastDesiredSize;

    /// <summary>
    /// Places each child at its Canvas.Left and Top, with unset values treated as 0, and uses its
    /// desired size from MeasureOverride.
    /// </summary>
    protected override Size ArrangeOverride(Size finalSize)
    {
        _inLayoutPass = true; // Reuse flag to prevent invalidation during arrangement
        try
        {
            foreach (UIElement child in Children)
            {
                var left = Canvas.GetLeft(child);
                if (double.IsNaN(left))
                {
                    left = 0;
                }

                var top = Canvas.GetTop(child);
                if (double.IsNaN(top))
                {
                    top = 0;
                }

                child.Arrange(new Rect(new Point(left, top), child.DesiredSize));
            }
            return finalSize;
        }
        finally
        {
            _inLayoutPass = false;
        }
    }
    #endregion

    #region DrawingContext-like API for Business.Extran.Laengsschnitt.Drawing

    // Document unit scale: set to 1.0 to map document units directly to screen pixels.
    private double DocScale { get; set; }

    // Call from Setup()
    private void SetDocScale()
    {
        // Every Draw method multiplies coordinates by DocScale, whose default is 0 until this
        // runs, so Setup must be called before drawing.
        DocScale = 1.0;
    }

    public void Finish()
    {
    }

    /// <summary>
    /// Clears the brush cache, stores the extents used by InvertY and sets the scale, then replaces
    /// all entity subscriptions with the edges and nodes named in the Pfad.
    /// </summary>
    public void Setup(ExtranSystem extranSystem, GipsLaengsschnittDO laengsschnitt, Rect laengsschnittExtents)
    {
        _brushCache.Clear();
        LaengsschnittExtents = laengsschnittExtents;

        SetDocScale();

        // Unsubscribe all existing entities
        UnsubscribeAllEntities();

        // Subscribe entities of the longitudinal section
        foreach (var kantenName in laengsschnitt.Pfad.Kantenliste)
        {
            // Names are resolved through the ExtranSystem; a name that yields null is skipped by
            // SubscribeEntity.
            var kante = extranSystem.GetByName<KanteDO>(kantenName);
            SubscribeEntity(kante);
        }

        foreach (var knotenName in laengsschnitt.Pfad.Knotenliste)
        {
            var knoten = extranSystem.GetByName<KnotenDO>(knotenName);
            SubscribeEntity(knoten);
        }
    }

    /// <summary>
    /// The set keeps an edge or node that appears twice in the Pfad from getting two handlers,
    /// which would cause two invalidations per change.
    /// </summary>
    private void SubscribeEntity(EvdaniaObjektDO entity)
    {
        if (entity is null || _subscribedEntities.Contains(entity))
        {
            return;
        }

        entity.PropertyChanged += Entity_PropertyChanged;
        _subscribedEntities.Add(entity);
    }

    private void UnsubscribeAllEntities()
    {
        // Detaches the handler from every entity in the set before the set is cleared, so no
        // handler outlives the tracking.
        foreach (var entity in _subscribedEntities)
        {
            entity.PropertyChanged -= Entity_PropertyChanged;
        }

        _subscribedEntities.Clear();
    }

    /// <summary>
    /// A frozen brush cannot be changed, so one instance can be shared by every shape that uses the
    /// same color; the cache lives until the next Setup.
    /// </summary>
    private SolidColorBrush GetFrozenBrush(Color color)
    {
        if (!_brushCache.TryGetValue(color, out var brush))
        {
            brush = new SolidColorBrush(color);
            brush.Freeze();
            _brushCache[color] = brush;
        }
        return brush;
    }

    /// <summary>
    /// Draws a straight segment with Y flipped, DarkGray as the default color and the integer
    /// thickness as stroke width; an entity adds an ObjectTag that also carries pInfo.
    /// </summary>
    public void DrawLine(Vector3D start, Vector3D end, Color? color, EEvdaniaLaengsschnittLinientyp? lineType, int thickness, EvdaniaObjektDO entity = null, PropertyInfo pInfo = null)
    {
        if (!color.HasValue)
        {
            color = Colors.DarkGray;
        }

        var line = new Line
        {
            X1 = start.X * DocScale,
            Y1 = InvertY(start.Y * DocScale),
            X2 = end.X * DocScale,
            Y2 = InvertY(end.Y * DocScale),
            Stroke = GetFrozenBrush(color.Value),
            StrokeThickness = thickness
        };

        // Keiner and a null line type both draw a solid stroke.
        if (lineType.HasValue && lineType != EEvdaniaLaengsschnittLinientyp.Keiner)
        {
            line.StrokeDashArray = GetStrokeDashArray(lineType.Value);
        }

        if (entity is not null)
        {
            line.Tag = new ObjectTag
            {
                Objekt = entity,
                PropInfo = pInfo
            };
        }
        Children.Add(line);
    }

    /// <summary>
    /// Passes Transparent as the fill, so the polyline's interior is hit-testable and can be
    /// clicked or right-clicked.
    /// </summary>
    public void DrawPolyline(IEnumerable<Vector3D> vertices, Color? strokeColor, EEvdaniaLaengsschnittLinientyp? lineType, EvdaniaObjektDO entity = null)
    {
        DrawPolyline(vertices, strokeColor, Colors.Transparent, lineType, null, entity);
    }

    /// <summary>
    /// Shared by DrawPolyline and DrawHatch; a null fill color leaves the interior without a fill.
    /// </summary>
    private void DrawPolyline(IEnumerable<Vector3D> vertices, Color? strokeColor, Color? fillColor, EEvdaniaLaengsschnittLinientyp? lineType, EEvdaniaLaengsschnittSchraffurTyp? schraffurType, EvdaniaObjektDO entity = null)
    {
        // Convert 3D points to WPF points
        var poly = new Polyline();
        foreach (var v in vertices)
        {
            poly.Points.Add(new Point(v.X * DocScale, InvertY(v.Y * DocScale)));
        }

        if (!strokeColor.HasValue)
        {
            strokeColor = Colors.DarkGray;
        }
        poly.Stroke = GetFrozenBrush(strokeColor.Value);

        if (lineType.HasValue && lineType != EEvdaniaLaengsschnittLinientyp.Keiner)
        {
            poly.StrokeDashArray = GetStrokeDashArray(lineType.Value);
        }

        if (fillColor.HasValue)
        {
            // EvenOdd fills self-overlapping parts alternately instead of filling every enclosed
            // area.
            poly.FillRule = FillRule.EvenOdd;
            // A missing or Keine hatch type gives a solid fill; any other type is handed to
            // GetHatchBrush.
            if (schraffurType is null or EEvdaniaLaengsschnittSchraffurTyp.Keine)
            {
                poly.Fill = GetFrozenBrush(fillColor.Value);
            }
            else
            {
                poly.Fill = GetHatchBrush(fillColor.Value, schraffurType);
            }
        }

        if (entity is not null)
        {
            poly.Tag = new ObjectTag()
            {
                Objekt = entity
            };
        }
        Children.Add(poly);
    }

    /// <summary>
    /// Builds a tiled brush whose cells are in absolute canvas units: Schraffur45 draws one
    /// diagonal per 8-unit cell, SchraffurKreuzLinkeRand draws the top and left edges of each
    /// 8-unit cell to form a square grid, and SchraffurFragezeichenLinkeRand tiles 3-unit cells
    /// with a short diagonal from (0,1) to (1,0). Any other type returns null, which leaves the
    /// polyline without a fill.
    /// </summary>
    private DrawingBrush GetHatchBrush(Color fillColor, EEvdaniaLaengsschnittSchraffurTyp? schraffurType)
    {
        // The hatch lines use the fill color with a 1.0-wide pen.
        var pen = new Pen(GetFrozenBrush(fillColor), 1.0);

        DrawingBrush brush = null;

        // Diagonal hatch (45 degrees) using DrawingBrush
        // Create a DrawingBrush that contains a DrawingGroup.
        // Viewport sets the cell size.
        // TileMode is set to Tile so it repeats.
        if (schraffurType == EEvdaniaLaengsschnittSchraffurTyp.Schraffur45)
        {
            brush = new DrawingBrush
            {
                TileMode = TileMode.Tile,
                Viewport = new Rect(0, 0, 8, 8),
                ViewportUnits = BrushMappingMode.Absolute,
                Viewbox = new Rect(0, 0, 8, 8),
                ViewboxUnits = BrushMappingMode.Absolute,
                Stretch = Stretch.UniformToFill,
            };

            // A line from bottom-left to top-right inside the cell
            var drawingGroup = new DrawingGroup();
            using (var gdc = drawingGroup.Open())
            {
                gdc.DrawLine(pen, new Point(0, 8), new Point(8, 0));
            }

            brush.Drawing = drawingGroup;
        }
        else if (schraffurType == EEvdaniaLaengsschnittSchraffurTyp.SchraffurKreuzLinkeRand)
        {
            // Create the drawing group
            var drawingGroup = new DrawingGroup();
            using (var gdc = drawingGroup.Open())
            {
                gdc.DrawLine(pen, new Point(0, 0), new Point(8, 0));
                gdc.DrawLine(pen, new Point(0, 0), new Point(0, 8));
            }
            drawingGroup.Freeze();

            // Create the DrawingBrush and tile it
            var brush2 = new DrawingBrush
            {
                Drawing = drawingGroup
            };
            brush2.TileMode = TileMode.Tile;
            brush2.Viewport = new Rect(0, 0, 8, 8);
            brush2.ViewportUnits = BrushMappingMode.Absolute;
            brush2.Viewbox = new Rect(0, 0, 8, 8);
            brush2.ViewboxUnits = BrushMappingMode.Absolute;
            brush2.Stretch = Stretch.None;
            brush2.AlignmentX = AlignmentX.Left;
            brush2.AlignmentY = AlignmentY.Top;

            brush = brush2;

            brush.Drawing = drawingGroup;
        }
        else if (schraffurType == EEvdaniaLaengsschnittSchraffurTyp.SchraffurFragezeichenLinkeRand)
        {
            brush = new DrawingBrush()
            {
                TileMode = TileMode.Tile,
                Viewport = new Rect(0, 0, 3, 3),
                ViewportUnits = BrushMappingMode.Absolute,
                Viewbox = new Rect(0, 0, 3, 3),
                ViewboxUnits = BrushMappingMode.Absolute,
                Stretch = Stretch.UniformToFill
            };

            // A line from bottom-left to top-right inside the cell
            var drawingGroup = new DrawingGroup();
            using (var gdc = drawingGroup.Open())
            {
                gdc.DrawLine(pen, new Point(0, 1), new Point(1, 0));
            }

            brush.Drawing = drawingGroup;
        }

        return brush;
    }

    /// <summary>
    /// WPF dash lengths are multiples of the stroke thickness, so with thickness 2 Gestrichelt
    /// gives 12-unit dashes with 2-unit gaps and Strichpunkt gives 2-unit dots with 12-unit gaps;
    /// other types return null for a solid line.
    /// </summary>
    private DoubleCollection GetStrokeDashArray(EEvdaniaLaengsschnittLinientyp linientyp)
    {
        if (linientyp == EEvdaniaLaengsschnittLinientyp.Strichpunkt)
        {
            var dc = new DoubleCollection();
            dc.Add(1.0);
            dc.Add(6.0);
            return dc;
        }

        if (linientyp == EEvdaniaLaengsschnittLinientyp.Gestrichelt)
        {
            var dc = new DoubleCollection();
            dc.Add(6.0);
            dc.Add(1.0);
            return dc;
        }

        return null;
    }

    /// <summary>
    /// Draws the outline in strokeColor, always solid, and fills it with hatchColor using the
    /// pattern for schraffurTyp.
    /// </summary>
    public void DrawHatch(EEvdaniaLaengsschnittSchraffurTyp schraffurTyp, List<Vector3D> vertices, Color strokeColor, Color hatchColor, EvdaniaObjektDO entity = null)
    {
        DrawPolyline(vertices, strokeColor, hatchColor, EEvdaniaLaengsschnittLinientyp.Keiner, schraffurTyp, entity);
    }

    /// <summary>
    /// Uses the font most recently set by SetFont; without a color the TextBlock keeps its
    /// inherited foreground.
    /// </summary>
    private FrameworkElement CreateStaticText(string textContent, Color? color)
    {
        var tb = new TextBlock
        {
            FontSize = FontSize,
            FontFamily = FontFamily,
            Text = textContent
        };
        if (color.HasValue)
        {
            tb.Foreground = GetFrozenBrush(color.Value);
        }
        return tb;
    }

    /// <summary>
    /// Only double and string properties get an editor; for any other type null is returned and
    /// DrawText draws nothing for that call.
    /// </summary>
    private FrameworkElement CreateBoundText(EvdaniaObjektDO entity, PropertyInfo propertyInfo, Color? color)
    {
        TextBox tb = null;

        if (propertyInfo.PropertyType == typeof(double))
        {
            tb = new DoubleTextBox();
        }
        else if (propertyInfo.PropertyType == typeof(string))
        {
            tb = new TextBox();
        }

        if (tb is null)
        {
            return null;
        }

        // The validation error template is removed and DataContext cleared, so only the explicit
        // binding Source below supplies data.
        tb.SetValue(Validation.ErrorTemplateProperty, null);
        tb.DataContext = null;
        tb.BorderThickness = new Thickness(0);
        tb.FontFamily = FontFamily;
        tb.FontSize = FontSize;
        // Styling, including the color, is applied only when the box is created; a cached box that
        // is reused later keeps its first color.
        tb.Background = ActiveTextHighlightBrush;
        if (color.HasValue)
        {
            tb.Foreground = GetFrozenBrush(color.Value);
        }

        if (propertyInfo.PropertyType == typeof(double))
        {
            // Bind to the entity's property so changes propagate
            tb.SetBinding(DoubleTextBox.ValueProperty, new Binding(propertyInfo.Name)
            {
                Source = entity,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.LostFocus
            });
        }
        else if (propertyInfo.PropertyType == typeof(string))
        {
            tb.SetBinding(TextBox.TextProperty, new Binding(propertyInfo.Name)
            {
                Source = entity,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.LostFocus
            });
        }

        return tb;
    }

    /// <summary>
    /// Positions a static TextBlock, or a cached editable box when both entity and propertyInfo are
    /// given, with its top-left corner at the flipped insertion point.
    /// </summary>
    public void DrawText(Vector3D insertionPoint, Vector3D? centerPoint, string textContent, int textAngle,
        Color? color, EvdaniaObjektDO entity = null, PropertyInfo propertyInfo = null)
    {
        FrameworkElement uiControl;

        // Check if this is a bound property control
        if (entity is not null && propertyInfo is not null)
        {
            uiControl = GetOrCreateBoundText(entity, propertyInfo, color);
        }
        else
        {
            uiControl = CreateStaticText(textContent, color);
        }

        if (uiControl is null)
        {
            return;
        }
        // Apply rotation for positive angles
        if (textAngle > 0)
        {
            // The angle is negated because a positive WPF rotation turns clockwise on the downward
            // Y axis, e.g. 90 becomes -90 and the text reads bottom to top; zero and negative
            // angles leave the text unrotated, and rotation pivots on the top-left corner.
            uiControl.RenderTransform = new RotateTransform(-textAngle);
        }

        // Positioning: we store Left/Top in Canvas so measure/arrange places it automatically
        Canvas.SetLeft(uiControl, insertionPoint.X * DocScale);
        Canvas.SetTop(uiControl, InvertY(insertionPoint.Y * DocScale)); 

        // A reused bound control is already a child, and adding it again would throw; removing and
        // re-adding also moves it to the end so it is drawn above the shapes of this pass.
        if (Children.Contains(uiControl))
        {
            Children.Remove(uiControl);  // Remove first if already a child
        }
        Children.Add(uiControl);
    }

    /// <summary>
    /// Marks the key as in use before the lookup, so a reused control survives
    /// RemoveUnusedBoundControls; a null result is not cached and is tried again on the next build.
    /// </summary>
    private FrameworkElement GetOrCreateBoundText(EvdaniaObjektDO entity, PropertyInfo propertyInfo, Color? color)
    {
        var key = (entity, propertyInfo.Name);

        // Mark this binding as in use during the current build pass
        _boundControlsInUse?.Add(key);

        // Check if we already have this control
        if (_boundControls.TryGetValue(key, out var existing))
        {
            return existing;
        }

        // Not found: create a new control and remember it
        var newControl = CreateBoundText(entity, propertyInfo, color);
        if (newControl is not null)
        {
            _boundControls[key] = newControl;
        }
        return newControl;
    }

    // Subscribe to model changes to refresh visuals
    private void Entity_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // If we're on a different thread, marshal to UI thread
        if (!CheckAccess())
        {
            Dispatcher.BeginInvoke(new Action(() => Entity_PropertyChanged(sender, e)));
            return;
        }
        if (_inLayoutPass)
        {
            return;
        }

        Invalidate();
    }

    // Helper invalidation
    private void Invalidate()
    {
        if (_building)
        {
            _invalidatePending = true;
            return;
        }

        if (_inLayoutPass)
        {
            _invalidatePending = true;
            // Defer until layout completes
            Dispatcher.BeginInvoke(DispatcherPriority.Render, new Action(() =>
            {
                if (_invalidatePending)
                {
                    _needsRebuild = true;
                    InvalidateMeasure();
                    InvalidateVisual();   // in case visuals must be re-laid out but not rebuilt
                }
            }));
            return;
        }

        _needsRebuild = true; // force rebuild on next measure to reflect latest content
        InvalidateMeasure();
        InvalidateVisual();
    }

    /// <summary>
    /// The given x and y, after the Y flip, become the top-left corner of the bounding box, with
    /// the two diameters as width and height; the stroke is DarkGray.
    /// </summary>
    public void DrawEllipsis(double x, double y, double durchmesserX, double durchmesserY, Color? color)
    {
        var ellip = new Ellipse
        {
            Width = durchmesserX * DocScale,
            Height = durchmesserY * DocScale,
            Stroke = GetFrozenBrush(Colors.DarkGray)
        };
        Canvas.SetLeft(ellip, x * DocScale);
        Canvas.SetTop(ellip, InvertY(y * DocScale));
        Children.Add(ellip);
    }

    // Font settings for text
    private double FontSize { get; set;}
    private FontFamily FontFamily { get; set; }
    /// <summary>
    /// The size is BaseFontSize scaled by the factor, e.g. a factor of 1.5 gives 1.5 times
    /// BaseFontSize, and it applies only to text created afterwards.
    /// </summary>
    public void SetFont(string fontFamily, double textHoehenFaktor)
    {
        FontSize = CanvasMeasureAdapter.BaseFontSize * textHoehenFaktor;
        FontFamily = new FontFamily(fontFamily);
    }
    #endregion

    #region Background grid with labels

    private const double GridSpacing = 25.0;
    private const double LabelStep = 100.0;
    private const double LineThickness = 1.0;

    // Converts a document Y coordinate into canvas coordinates (canvas Y axis points down)
    private double InvertY(double y) => LaengsschnittExtents.Height - y;

    private void DrawGrid()
    {
        double width = ActualWidth;
        double height = ActualHeight;
        if (width <= 0 || height <= 0)
        {
            return;
        }

        // Draw vertical lines
        for (double x = 0; x <= width; x += GridSpacing)
        {
            var line = new Line
            {
                X1 = x, Y1 = 0, X2 = x, Y2 = height,
                Stroke = GridBrush, StrokeThickness = LineThickness
            };
            Children.Add(line);

            // Add label every 100 units
            if (x % LabelStep == 0)
            {
                AddLabel(x, 2, $"{(int)x}");
            }
        }

        // Draw horizontal lines
        for (double y = 0; y <= height; y += GridSpacing)
        {
            var line = new Line
            {
                X1 = 0, Y1 = y, X2 = width, Y2 = y, Stroke = GridBrush, StrokeThickness = LineThickness
            };
            Children.Add(line);

            // Add label every 100 units
            if (y % LabelStep == 0)
            {
                AddLabel(2, y, $"{(int)y}");
            }
        }
    }

    private void AddLabel(double left, double top, string text)
    {
    }
    #endregion

    /// <summary>
    /// Releases only the entity subscriptions; the bound controls and cached brushes remain in
    /// place.
    /// </summary>
    public void Dispose()
    {
        UnsubscribeAllEntities();
    }
}
