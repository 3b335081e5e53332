/*
 * Renders a longitudinal section into a canvas whose geometries all share one scale transform, so
 * they follow the control's size without being touched again. Texts cannot be scaled that way, so
 * each is kept in a list with its unscaled position. On every resize the texts are removed,
 * repositioned through the current transform and re-added. Text height comes from the first text's
 * height factor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Evdania.Laengsschnitt
{
    /// <summary>
    /// Interaction logic for EvdaniaLaengsschnittVisual.xaml
    /// </summary>
    public partial class EvdaniaLaengsschnittVisual : UserControl, IEnumerable<UIElement>
    {
        public Canvas TheCanvas { get { return this.canvas; } }

        public double Width { get; set; }
        public double Height { get; set; }

        Size _aspectRatio;
        const double _baseTextHeight = 0.005208;

        /// <summary>
        /// Fixed by the first AddText call and reused for every later text, whatever that text's
        /// own factor.
        /// </summary>
        Point? _defaultTextHeight = null;

        public Size AspectRatio
        {
            get { return _aspectRatio; }
            set { _aspectRatio = value; Width = Width; Height = Height; } 
        }

        ScaleTransform _scaleTransform = new ScaleTransform(1, 1);

        List<TextShape> _textShapes = new List<TextShape>();

         
        public EvdaniaLaengsschnittVisual()
        {
            InitializeComponent();

            this.Background = Brushes.White;
            this.VisualEdgeMode = EdgeMode.Aliased;
            this.SnapsToDevicePixels = true;
        }

        public void AddUIElementAndGeometry(Path element, Geometry geometry)
        {
            geometry.Transform = _scaleTransform;
            element.Data = geometry;
            element.SetValue(RenderOptions.EdgeModeProperty, EdgeMode.Aliased);
            canvas.Children.Add(element);
            canvas.InvalidateVisual();
        }

        private void Grid_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Both axes scale by the control's height, and x is further divided by the aspect
            // height; with a landscape ratio such as (2, 1) and ActualHeight 400, normalized x 0.5
            // lands at 200 and y 0.5 at 200.
            _scaleTransform.ScaleX = this.ActualHeight / AspectRatio.Height;
            _scaleTransform.ScaleY = this.ActualHeight;
            RemoveTextShapesFromCanvas();
            InvalidateVisual();
            ReAddScaledTexts();
            InvalidateVisual();
        }

        public void AddText(TextShape ts)
        {
            if (!_defaultTextHeight.HasValue)
            {
                _defaultTextHeight = new Point(0, _baseTextHeight * ts.TextHeightFactor);
            }
            _textShapes.Add(ts);
            AddScaledText(ts);
            canvas.InvalidateVisual();
		}

        private void RemoveTextShapesFromCanvas()
        {
            foreach (var t in _textShapes)
            {
                canvas.Children.Remove(t);
            }
        }

        private void ReAddScaledTexts()
        {
            foreach (var t in _textShapes)
            {
                AddScaledText(t);
            }
        }

        private void AddScaledText(TextShape ts)
        {
            var tb = new Point(ts.OriginalX, ts.OriginalY);
            
            // Only the y of the (0, height) point carries a value; with factor 1 and ScaleY 400
            // the text height becomes about 2.08.
            var sc4 = _scaleTransform.Transform(_defaultTextHeight.Value);

            // Positions are computed from the stored originals each time, so repeated resizes do
            // not compound the scaling.
            var transf = _scaleTransform.Transform(tb);
            ts.X = transf.X;
            ts.Y = transf.Y;
            ts.TextHeight = sc4;
            
            canvas.Children.Add(ts);
		}

        public IEnumerator<UIElement> GetEnumerator()
        {
            // Children is a non-generic collection, hence the cast through object.
            return canvas.Children.Cast<object>().Cast<UIElement>().GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
