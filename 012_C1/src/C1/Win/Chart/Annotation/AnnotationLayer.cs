using System;
using System.Windows.Forms;
using System.Drawing;
using C1.Win.Chart.Render;
using llbl = C1.Win.Chart.Localization;
using System.ComponentModel;
using System.Collections.ObjectModel;
using C1.Chart;
using C1.Chart.Annotation;

namespace C1.Win.Chart.Annotation
{
  /// <summary>
  /// Layer in FlexChart which contains annotations.
  /// </summary>
  public class AnnotationLayer : IAnnotationLayer
  {
    FlexChart _fch;
    AnnotationRenderer _render;
    ChartToolTip _toolTip;
    /// <summary>
    /// Last mouse location where a tooltip was shown; it stops the tooltip from being shown again
    /// while the pointer stays still.
    /// </summary>
    Point _prevPointLocation = new Point(0, 0);
    ObservableCollection<IAnnotationBase> _annotations;
    bool _drawOnTop = true;

    /// <summary>
    /// Gets the collection of annotation elements in the AnnotationLayer.
    /// </summary>
    [llbl.C1Description("Annotation.AnnotationLayer.Annotations", "Gets the collection of annotation elements in the AnnotationLayer.")]
    public ObservableCollection<IAnnotationBase> Annotations
    {
      get
      {
        return _annotations;
      }
    }

    /// <summary>
    /// Gets or sets a value which indicates whether to draw annotaions on the top of the chart.
    /// </summary>
    [DefaultValue(true)]
    [llbl.C1Description("Annotation.AnnotationLayer.DrawOnTop", "Gets or sets a value which indicates whether to draw annotaions on the top of the chart.")]
    public bool DrawOnTop
    {
      get
      {
        return _drawOnTop;
      }
      set
      {
        _drawOnTop = value;
        Redraw();
      }
    }

    /// <summary>
    /// Initializes a new instance of the AnnotationLayer class.
    /// </summary>
    /// <param name="chart">FlexChart object this layer will be added to.</param>
    public AnnotationLayer(FlexChart chart)
    {
      if (chart == null)
      {
        throw new ArgumentNullException();
      }

      _fch = chart;

      // initializes to AnnotationRender
      _render = new AnnotationRenderer(chart);
      // The two render hooks let DrawOnTop choose whether annotations are drawn before or after
      // the chart's own content.
      _fch.Rendering += FChRendering;
      _fch.Rendered += _fch_Rendered;

      // initializes to Annotations collection
      _annotations = new ObservableCollection<IAnnotationBase>();
      // appends _Layers_CollectionChanged function that called when an event is happened in Annotations collection
      Annotations.CollectionChanged += _Layers_CollectionChanged;

      _toolTip = new ChartToolTip(chart);
      _fch.MouseMove += _chart_MouseMove;
    }

    /// <summary>
    /// Remove annotation from the FlexChart Control.
    /// </summary>
    public void Remove()
    {
      // Detaching the handlers and clearing each annotation's chart reference stops further
      // drawing and tooltips; the final Invalidate repaints the chart without them.
      _fch.Rendering -= FChRendering;
      _fch.Rendered -= _fch_Rendered;
      _fch.MouseMove -= _chart_MouseMove;

      // The cast assumes that every item in the collection derives from AnnotationBase.
      foreach (AnnotationBase annotation in Annotations)
      {
        annotation._fch = null;
      }

      _fch.Invalidate();
    }

    private void _chart_MouseMove(object sender, MouseEventArgs e)
    {
      var annotation = _render.HitTest(new _Point(e.X, e.Y), 0);
      if(annotation != null && !string.IsNullOrEmpty(annotation.TooltipText))
      {
        if (_prevPointLocation != e.Location)
        {
          var size = System.Windows.Forms.TextRenderer.MeasureText(annotation.TooltipText, SystemFonts.DefaultFont);
          // The tooltip is raised above the cursor by the text height plus 11 pixels; for example,
          // a 13-pixel-high line is shown 24 pixels above the pointer.
          int offset = size.Height + 11;
          _toolTip.Show(annotation.TooltipText, _fch, e.X, e.Y - offset);
          _prevPointLocation = e.Location;
          // Chart selection is paused while the pointer is over an annotation with a tooltip and
          // resumed when it leaves.
          _fch._selecting = false;
        }
      }
      else
      {
        _toolTip.Hide(_fch);
        _prevPointLocation = Point.Empty;
        _fch._selecting = true;
      }
    }

    private void _Layers_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
      // Added items are subscribed and attached to this chart; removed items are only unsubscribed
      // and keep their chart reference.
      if (e.NewItems != null)
      {
        foreach (AnnotationBase cre in e.NewItems)
        {
          cre.PropertyChanged += _aLayerItem_PropertyChanged;
          cre._fch = _fch;
        }
      }
      if (e.OldItems != null)
      {
        foreach (var cre in e.OldItems)
        {
          ((AnnotationBase)cre).PropertyChanged -= _aLayerItem_PropertyChanged;

        }
      }
      // update view whenever collection is changed
      Redraw();
    }

    void Redraw()
    {
      // The null-conditional call tolerates a missing chart.
      _fch?.Redraw();
    }

    private void _aLayerItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // update view whenever a property of item in Annotations collection is changed
      Redraw();
    }

    private void FChRendering(object sender, RenderEventArgs e)
    {
      // When drawing below the chart, annotations render in the Rendering event, before the
      // chart's own content is drawn.
      if(!DrawOnTop)
        _render.Render(this, e.Engine);
    }

    private void _fch_Rendered(object sender, RenderEventArgs e)
    {
      // When drawing on top, annotations render in the Rendered event, after the chart's own
      // content.
      if (DrawOnTop)
        _render.Render(this, e.Engine);
    }
  }
}
